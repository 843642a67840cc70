/*
 * Plain data holder for one stock record: goods code, barcode, an area string and an integer
 * count. Every property reads and writes its backing field directly, so nulls, empty strings and
 * any count value pass through unchanged.
 */
using System.Web;
using System.ServiceModel;

namespace ElreVio
{
    /// <summary>
    /// 库存商品
    /// </summary>
    public class StockGoods
    {
        private string _GoodsSn;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string GoodsSn
        {
            get { return _GoodsSn; }
            set { _GoodsSn = value; }
        }

        private string _BarCode;
        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode
        {
            get { return _BarCode; }
            set { _BarCode = value; }
        }

        private string _DispatctArea;
        /// <summary>
        /// 库位
        /// </summary>
        public string DispatctArea
        {
            get { return _DispatctArea; }
            set { _DispatctArea = value; }
        }

        private int _RtCount;
        /// <summary>
        /// 库存数量
        /// </summary>
        public int RtCount
        {
            // Defaults to zero on a new instance and accepts negative values, since nothing checks
            // the range.
            get { return _RtCount; }
            set { _RtCount = value; }
        }

    }
}
