/*
 * Holds one summary row of a financial order report: counts of orders to send, sent, remaining and
 * cancelled, their money totals, sums per payment method, and the build time as text.
 */
namespace ElreVio.Models.FinOrder
{
    public class AllReportModel
    {
        public int MustSendNumber { get; set; }
        public int RealSendNumber { get; set; }
        public int RemainingNumber { get; set; }
        public int CancelNumber { get; set; }
        /// <summary>
        /// Most money fields are nullable and can be null rather than 0; ExchangePrice and the four
        /// counts cannot.
        /// </summary>
        public decimal? MustMoney { get; set; }
        public decimal? RealMoney { get; set; }
        public decimal? NotMoney { get; set; }
        public decimal? CancelMoney { get; set; }
        public decimal? Vouchers { get; set; }
        public decimal? PosMoney { get; set; }
        public decimal? AliPayMoney { get; set; }
        public decimal? HuanMoney { get; set; }
        public decimal? CashMoney { get; set; }
        public string BuildTime { get; set; }
        public decimal? CancelGoodMoney { get; set; }
        public decimal ExchangePrice { get; set; }
        public decimal? daiPayPrice { get; set; }
        public decimal? chinaPayPrice { get; set; }
        public decimal? allcashPayPrice { get; set; }
    }
}
