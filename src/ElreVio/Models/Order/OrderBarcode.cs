/*
 * Fields for an order's seal barcode label, all as strings: order number, consignee, address,
 * landline and mobile, shipping method, paid state and area.
 */
namespace ElreVio.Models.Order
{
    /// <summary>
    /// 订单封签条码
    /// </summary>
    public class OrderBarcode
    {
        public string OrderSN { get; set; }
        public string Consignee { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public string ShippingName { get; set; }
        /// <summary>
        /// 已付 / 未付
        /// </summary>
        public string PayStatus { get; set; }
        public string Area { get; set; }
    }
}
