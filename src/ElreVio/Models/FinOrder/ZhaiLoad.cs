/*
 * Declares three view models used around finished orders: ZhaiLoad with three nullable price
 * amounts, TakeOrderModel grouping a name with operator and finished-order lists, and ReportModel
 * holding one report row of counts and money totals per distribution point. They only hold data.
 * No member computes or checks another, so totals such as remaining counts or unpaid amounts are
 * whatever the caller assigns.
 */
using System;
using System.Collections.Generic;

namespace ElreVio.Models.FinOrder
{
    /// <summary>
    /// All three amounts are nullable decimals, so null means not set, which is distinct from a
    /// zero amount.
    /// </summary>
    public class ZhaiLoad
    {
        private decimal? _shoudPrice;

        public decimal? shoudPrice
        {
            get { return _shoudPrice; }
            set { _shoudPrice = value; }
        }
        private decimal? _canclPrice;

        public decimal? canclPrice
        {
            get { return _canclPrice; }
            set { _canclPrice = value; }
        }
        private decimal? _realPrice;

        public decimal? realPrice
        {
            get { return _realPrice; }
            set { _realPrice = value; }
        }
    }
    public class TakeOrderModel
    {
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Both lists are created with the object, so callers can Add to them without a null check.
        /// </summary>
        public List<Operator> listOper= new List<Operator>() ;
        public List<FinishOrder> listFinOrder = new List<FinishOrder>();
    }
    /// <summary>
    /// Counts are plain ints that default to 0, while most money fields are nullable and stay null
    /// until assigned; ExchangePrice is the exception and defaults to 0.
    /// </summary>
    public class ReportModel
    {
        private string _DName;//配货点名称

        public string DName
        {
            get { return _DName; }
            set { _DName = value; }
        }
        private int _MustSendNumber;//应配数量

        public int MustSendNumber
        {
            get { return _MustSendNumber; }
            set { _MustSendNumber = value; }
        }
        private int _RealSendNumber;//实配数量

        public int RealSendNumber
        {
            get { return _RealSendNumber; }
            set { _RealSendNumber = value; }
        }
        private int _RemainingNumber;//剩余数量

        public int RemainingNumber
        {
            get { return _RemainingNumber; }
            set { _RemainingNumber = value; }
        }
        private int _CancelNumber;//退单数量

        public int CancelNumber
        {
            get { return _CancelNumber; }
            set { _CancelNumber = value; }
        }
        private decimal? _MustMoney;//应收金额

        public decimal? MustMoney
        {
            get { return _MustMoney; }
            set { _MustMoney = value; }
        }
        private decimal? _RealMoney;//已收金额

        public decimal? RealMoney
        {
            get { return _RealMoney; }
            set { _RealMoney = value; }
        }
        private decimal? _NotMoney;//未收金额

        public decimal? NotMoney
        {
            get { return _NotMoney; }
            set { _NotMoney = value; }
        }
        private decimal? _CancelMoney;//退单金额

        public decimal? CancelMoney
        {
            get { return _CancelMoney; }
            set { _CancelMoney = value; }
        }
        private decimal? _Vouchers;//代金券

        public decimal? Vouchers
        {
            get { return _Vouchers; }
            set { _Vouchers = value; }
        }
        private decimal? _PosMoney;//POS金额

        public decimal? PosMoney
        {
            get { return _PosMoney; }
            set { _PosMoney = value; }
        }
        private decimal? _AliPayMoney;//支付宝金额

        public decimal? AliPayMoney
        {
            get { return _AliPayMoney; }
            set { _AliPayMoney = value; }
        }
        private decimal? _HuanMoney;//换汇金额

        public decimal? HuanMoney
        {
            get { return _HuanMoney; }
            set { _HuanMoney = value; }
        }
        private decimal? _CashMoney;//现金金额

        public decimal? CashMoney
        {
            get { return _CashMoney; }
            set { _CashMoney = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _BuildTime;//构建时间

	public DateTime BuildTime
	{
		get { return _BuildTime; }
		set { _BuildTime = value; }
	}
        private decimal? _MustRealMoney;//应收实际销售金额

        public decimal? MustRealMoney
        {
            get { return _MustRealMoney; }
            set { _MustRealMoney = value; }
        }
        /// <summary>
        /// CancelGoodMoney has no inline note; like the other money fields it is a nullable decimal
        /// filled by the caller.
        /// </summary>
        private decimal? _CancelGoodMoney;

        public decimal? CancelGoodMoney
        {
            get { return _CancelGoodMoney; }
            set { _CancelGoodMoney = value; }
        }

        private decimal _ExchangePrice;

        public decimal ExchangePrice
        {
            get { return _ExchangePrice; }
            set { _ExchangePrice = value; }
        }

        private decimal? _daiPayPrice;

        public decimal? daiPayPrice
        {
            get { return _daiPayPrice; }
            set { _daiPayPrice = value; }
        }
        private decimal? _chinaPayPrice;

        public decimal? chinaPayPrice
        {
            get { return _chinaPayPrice; }
            set { _chinaPayPrice = value; }
        }
        private decimal? _cashPayPrice;

        public decimal? cashPayPrice
        {
            get { return _cashPayPrice; }
            set { _cashPayPrice = value; }
        }
    }
}
