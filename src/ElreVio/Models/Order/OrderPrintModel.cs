/*
 * Gathers what a printed order needs into one object: the order itself, its product lines, two
 * separate gift lists, a count, an id and several strings. Every property is a plain get/set over
 * a private field with no validation. Nothing here keeps oid, order and the lists consistent with
 * each other, and each list stays null until a caller assigns it.
 */
using System.Collections.Generic;

namespace ElreVio.Models.Order
{
    public class OrderPrintModel
    {
        private ElreVio.Order _order;
        /// <summary>
        /// 订单信息
        /// </summary>
        public ElreVio.Order order
        {
            get { return _order; }
            set { _order = value; }
        }

        private List<OrderDetail> _list;
        /// <summary>
        /// 商品列表
        /// </summary>
        public List<OrderDetail> list
        {
            get { return _list; }
            set { _list = value; }
        }

        private List<OrderBrandPresent> _pList;
        /// <summary>
        /// 赠品列表
        /// </summary>
        public List<OrderBrandPresent> pList
        {
            get { return _pList; }
            set { _pList = value; }
        }

      

        /// <summary>
        /// Stored exactly as given and never computed from list, so it can disagree with the
        /// product lines.
        /// </summary>
        private int _buyCount;
        /// <summary>
        /// 购买数量
        /// </summary>
        public int buyCount
        {
            get { return _buyCount; }
            set { _buyCount = value; }
        }


        private int _oid;

        public int oid
        {
            get { return _oid; }
            set { _oid = value; }
        }

        /// <summary>
        /// A second OrderBrandPresent list kept apart from pList; assigning one leaves the other
        /// unchanged.
        /// </summary>
        private List<OrderBrandPresent> _listPresent;

        /// <summary>
        /// 订单内页赠品集合
        /// </summary>
        public List<OrderBrandPresent> listPresent
        {
            get { return _listPresent; }
            set { _listPresent = value; }
        }
        /// <summary>
        /// sheng, shi and xian are three independent strings with no format checks, and each is
        /// null until set.
        /// </summary>
        string _sheng;
        string _shi;
        string _xian;
        public string sheng
        {
            get { return _sheng; }
            set { _sheng = value; }
        }

        public string shi
        {
            get { return _shi; }
            set { _shi = value; }
        }
        public string xian
        {
            get { return _xian; }
            set { _xian = value; }
        }
        string _orderRemark;
        public string orderRemark
        {
            get { return _orderRemark; }
            set { _orderRemark = value; }
        }
        /// <summary>
        /// 成交价
        /// </summary>
        decimal? _cashPrice;
        /// <summary>
        /// Nullable, so null means no price was assigned, which is different from a price of zero.
        /// </summary>
        public decimal? cashPrice
        {
            get { return _cashPrice; }
            set { _cashPrice = value; }
        }

    }
}
