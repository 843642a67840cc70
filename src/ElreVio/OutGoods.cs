/*
 * Plain data holder for a goods name, a goods code and an integer number; every property reads and
 * writes its backing field directly, with no validation.
 */
using System.Web;
using System.ServiceModel;

namespace ElreVio
{
    /// <summary>
    /// 缺货商品
    /// </summary>
    public class OutGoods
    {
        private string _GoodsName;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName
        {
            get { return _GoodsName; }
            set { _GoodsName = value; }
        }

        private string _GoodsSn;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string GoodsSn
        {
            get { return _GoodsSn; }
            set { _GoodsSn = value; }
        }

        private int _GoodsNumber;

        /// <summary>
        /// No range check, so zero or negative counts are kept as given, and a new instance starts
        /// at zero.
        /// </summary>
        public int GoodsNumber
        {
            get { return _GoodsNumber; }
            set { _GoodsNumber = value; }
        }
    }
}
