/*
 * Wraps a single GiftService.MemberExchange in a model class.
 */
namespace ElreVio.Models.ExchangeGift
{
    /// <summary>
    /// 积分兑换礼品的详细
    /// </summary>
    public class ExchangeDetail
    {
        public GiftService.MemberExchange exchange { get; set; }
    }
}
