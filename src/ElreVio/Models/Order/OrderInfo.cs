/*
 * Detail page model for a local order. It holds the ElreVio.Order itself, its province/city and
 * district names, how many orders the member has completed and its remarks. Each item and each
 * gift is wrapped with its outlet stock, its warehouse stock and a stock-out flag.
 */
using System.Collections.Generic;

namespace ElreVio.Models.Order
{
    /// <summary>
    /// 本地订单详细
    /// </summary>
    public class OrderInfo
    {
        public ElreVio.Order order { get; set; }
        /// <summary>
        /// 省市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 区县
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 会员已完成的订单数
        /// </summary>
        public int buyCount { get; set; }
        public List<OrderDetailPro> list { get; set; }
        public List<PresentPro> pList { get; set; }
        public List<OrderRemark> listRemark { get; set; }
    }

    /// <summary>
    /// 订单商品及库存
    /// </summary>
    public class OrderDetailPro
    {
        public OrderDetail detail { get; set; }
        /// <summary>
        /// Outlet and warehouse stock are kept as two counts rather than one total.
        /// </summary>
        public int outlet_stock { get; set; }
        public int warehouse_stock { get; set; }
        public bool stockout { get; set; }
    }

    /// <summary>
    /// 订单赠品及库存
    /// </summary>
    public class PresentPro
    {
        public OrderBrandPresent present { get; set; }
        public int outlet_stock { get; set; }
        public int warehouse_stock { get; set; }
        public bool stockout { get; set; }
    }
}
