/*
 * Detail page model for a shop order, built like OrderInfo but on BackOrderService types. It holds
 * the BackOrder, its place names, the member's completed-order count and its remarks, which use
 * the same OrderRemark type as local orders. Each item and gift comes with outlet stock, warehouse
 * stock and a stock-out flag.
 */
using System.Collections.Generic;
using ElreVio.BackOrderService;

namespace ElreVio.Models.Order
{
    /// <summary>
    /// 商城订单详细
    /// </summary>
    public class RemoteOrderInfo
    {
        public BackOrder order { get; set; }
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
        public List<RemoteOrderDetailPro> list { get; set; }
        public List<RemotePresentPro> pList { get; set; }
        public List<OrderRemark> listRemark { get; set; }
    }

    /// <summary>
    /// 商城订单商品及库存
    /// </summary>
    public class RemoteOrderDetailPro
    {
        /// <summary>
        /// Lines are the service's BackOrderDetail, so this model cannot share OrderDetailPro.
        /// </summary>
        public BackOrderDetail detail { get; set; }
        public int outlet_stock { get; set; }
        public int warehouse_stock { get; set; }
        public bool stockout { get; set; }
    }

    /// <summary>
    /// 商城订单赠品及库存
    /// </summary>
    public class RemotePresentPro
    {
        public BackOrderBrandPresent present { get; set; }
        public int outlet_stock { get; set; }
        public int warehouse_stock { get; set; }
        public bool stockout { get; set; }
    }
}
