/*
 * View model for an order print page, holding an Order, its OrderDetail lines, two separate
 * OrderBrandPresent lists and count, id, remark and cash price values. It has no logic: each
 * property only reads or writes its backing field. Every member therefore stays null or zero until
 * a controller fills it.
 */
using System.Collections.Generic;
using System.Web;

namespace ElreVio.Models.FinOrder
{
    public class OrdersPrintModel
    {
        ElreVio.Order _order;

        public ElreVio.Order order
        {
            get { return _order; }
            set { _order = value; }
        }
        List<OrderDetail> _list;

        public List<OrderDetail> list
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// pList and listPresent share a type but are independent fields, so setting one leaves the
        /// other untouched.
        /// </summary>
        List<OrderBrandPresent> _pList;

        public List<OrderBrandPresent> pList
        {
            get { return _pList; }
            set { _pList = value; }
        }
        int _buyCount;

        public int buyCount
        {
            get { return _buyCount; }
            set { _buyCount = value; }
        }
        int _oid;

        public int oid
        {
            get { return _oid; }
            set { _oid = value; }
        }
        List<OrderBrandPresent> _listPresent;

        public List<OrderBrandPresent> listPresent
        {
            get { return _listPresent; }
            set { _listPresent = value; }
        }
        string _sheng;

        public string sheng
        {
            get { return _sheng; }
            set { _sheng = value; }
        }
        string _shi;

        public string shi
        {
            get { return _shi; }
            set { _shi = value; }
        }
        string _xian;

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
        /// Nullable, so an unset cash price stays null and can be told apart from a price of 0.
        /// </summary>
        decimal? _cashPrice;

        public decimal? cashPrice
        {
            get { return _cashPrice; }
            set { _cashPrice = value; }
        }

    }
}
