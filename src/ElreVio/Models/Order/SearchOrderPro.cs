/*
 * One row of an order search list; a local order or a shop order awaiting confirmation is
 * flattened into these columns. OrderAmount and AddTime are nullable, so a row may carry neither.
 */
using System;

namespace ElreVio.Models.Order
{
    /// <summary>
    /// 订单搜索结果（本地订单和商城待确认订单）
    /// </summary>
    public class SearchOrderPro
    {
        public int OrderID { get; set; }
        public int OrderSN { get; set; }
        public string OrderStatus { get; set; }
        public string Consignee { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public string PayName { get; set; }
        public string RunningNumber { get; set; }
        public decimal? OrderAmount { get; set; }
        public DateTime? AddTime { get; set; }
        public bool stockout { get; set; }
    }
}
