using System;

namespace ElreVio.Models.FinOrder
{
    /// <summary>
    /// 揽件单上的一个订单
    /// </summary>
    public class TakeOrderDetail
    {
        /// <summary>
        /// 订单号（条码图片名）
        /// </summary>
        public string orderImage { get; set; }
        public string Consignee { get; set; }
        public string address { get; set; }
        public string phone { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// 订单金额加运费
        /// </summary>
        public string orderAmount { get; set; }
        /// <summary>
        /// 已用现金券
        /// </summary>
        public decimal cashAmount { get; set; }
        /// <summary>
        /// 已付 / 空
        /// </summary>
        public string PayStatus { get; set; }
        /// <summary>
        /// 揽件时间
        /// </summary>
        public DateTime addTime { get; set; }
    }
}
