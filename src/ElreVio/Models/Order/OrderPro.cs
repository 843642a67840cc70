using ElreVio.BackOrderService;

namespace ElreVio.Models.Order
{
    /// <summary>
    /// 本地订单及其缺货标记
    /// </summary>
    public class OrderPro
    {
        public ElreVio.Order order { get; set; }
        public bool stockout { get; set; }
    }

    /// <summary>
    /// 商城的未确认订单
    /// </summary>
    public class RemoteOrderPro
    {
        public BackOrder order { get; set; }
        /// <summary>
        /// 现金价
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 该会员已完成的订单数
        /// </summary>
        public int newOrder { get; set; }
        public bool stockout { get; set; }
    }
}
