/*
 * Plain data holder that pairs a goods code string with a barcode string; each property simply
 * reads or writes its backing field with no checks, so null or empty values pass through
 * unchanged.
 */
using System.Web;
using System.ServiceModel;

namespace ElreVio
{
    /// <summary>
    /// 商品条码
    /// </summary>
    public class GoodsBarcode
    {
        private string _GoodsSN;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string GoodsSN
        {
            get { return _GoodsSN; }
            set { _GoodsSN = value; }
        }

        private string _Barcode;
        /// <summary>
        /// 条码
        /// </summary>
        public string Barcode
        {
            get { return _Barcode; }
            set { _Barcode = value; }
        }

    }
}
