/*
 * Three item classes with the same shape: a name, a serial string, a nullable count, a nullable
 * unit price and a nullable total. Each holds plain get/set properties over fields and has no
 * logic. SendChangeModel keeps one list of each type.
 */
namespace ElreVio.Models.Exchange
{
    /// <summary>
    /// This is a separate type from NaChangeModel and HuanChangeModel even though the members
    /// match, so their lists cannot be mixed without copying the values across.
    /// </summary>
    public class TuiChangeModel
    {
        private string _GoodsName;
        private string _GoodsSn;
        /// <summary>
        /// The count is nullable, so a count that was never given stays distinct from zero.
        /// </summary>
        private int? _GoodsNumber;
        private decimal? _GoodsPrice;
        /// <summary>
        /// AllTotal is stored as given and not computed. With a count of 3 and a price of 2.50, the
        /// caller must set 7.50 itself.
        /// </summary>
        private decimal? _AllTotal;

        public string GoodsName
        {
            get { return _GoodsName; }
            set { _GoodsName = value; }
        }

        public string GoodsSn
        {
            get { return _GoodsSn; }
            set { _GoodsSn = value; }
        }

        public int? GoodsNumber
        {
            get { return _GoodsNumber; }
            set { _GoodsNumber = value; }
        }

        public decimal? GoodsPrice
        {
            get { return _GoodsPrice; }
            set { _GoodsPrice = value; }
        }

        public decimal? AllTotal
        {
            get { return _AllTotal; }
            set { _AllTotal = value; }
        }
    }

    /// <summary>
    /// The members match TuiChangeModel; only the type tells the goods lists apart.
    /// </summary>
    public class NaChangeModel
    {
        private string _GoodsName;
        private string _GoodsSn;
        private int? _GoodsNumber;
        private decimal? _GoodsPrice;
        private decimal? _AllTotal;

        public string GoodsName
        {
            get { return _GoodsName; }
            set { _GoodsName = value; }
        }

        public string GoodsSn
        {
            get { return _GoodsSn; }
            set { _GoodsSn = value; }
        }

        public int? GoodsNumber
        {
            get { return _GoodsNumber; }
            set { _GoodsNumber = value; }
        }

        public decimal? GoodsPrice
        {
            get { return _GoodsPrice; }
            set { _GoodsPrice = value; }
        }

        public decimal? AllTotal
        {
            get { return _AllTotal; }
            set { _AllTotal = value; }
        }
    }

    /// <summary>
    /// This is the third item type, with the same members as the other two.
    /// </summary>
    public class HuanChangeModel
    {
        private string _GoodsName;
        private string _GoodsSn;
        private int? _GoodsNumber;
        private decimal? _GoodsPrice;
        private decimal? _AllTotal;

        public string GoodsName
        {
            get { return _GoodsName; }
            set { _GoodsName = value; }
        }

        public string GoodsSn
        {
            get { return _GoodsSn; }
            set { _GoodsSn = value; }
        }

        public int? GoodsNumber
        {
            get { return _GoodsNumber; }
            set { _GoodsNumber = value; }
        }

        public decimal? GoodsPrice
        {
            get { return _GoodsPrice; }
            set { _GoodsPrice = value; }
        }

        public decimal? AllTotal
        {
            get { return _AllTotal; }
            set { _AllTotal = value; }
        }
    }
}
