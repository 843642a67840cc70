/*
 * Three view models for delivery and bookkeeping pages; they hold data only. CrossOrderModel joins
 * one order with its detail lines and the couriers it may be passed to. SearchOrderModel carries
 * an income search's period, state and courier filters, together with the resulting bills, a total
 * and paging counts. SetReportModel gathers two name lists, the report rows and an AllReportModel
 * for the daily report.
 */
using System.Collections.Generic;

namespace ElreVio.Models.FinOrder
{
    /// <summary>
    /// 快递中的订单：送货员、订单、商品，可换的送货员
    /// </summary>
    public class CrossOrderModel
    {
        public string name { get; set; }
        public ElreVio.Order orders { get; set; }
        public List<OrderDetail> listOrderDetail { get; set; }
        public List<Operator> listOperator { get; set; }
    }

    /// <summary>
    /// 进账查询
    /// </summary>
    public class SearchOrderModel
    {
        /// <summary>
        /// The period bounds stay as raw strings, so any parsing is left to the code that reads
        /// them.
        /// </summary>
        public string BTime { get; set; }
        public string ETime { get; set; }
        /// <summary>
        /// 账单状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 送货员
        /// </summary>
        public string name { get; set; }
        public int orderSn { get; set; }
        public decimal allTotal { get; set; }
        public List<OrderBill> listBill { get; set; }
        public int pageIndex { get; set; }
        public int allPage { get; set; }
        public int allCount { get; set; }
        public List<Operator> listOperator { get; set; }
    }

    /// <summary>
    /// 日报表：各送货员的揽件与结算
    /// </summary>
    public class SetReportModel
    {
        public List<string> listTakeName { get; set; }
        public List<string> listCrossName { get; set; }
        public List<ReportModel> listReport { get; set; }
        public AllReportModel allReport { get; set; }
    }
}
