/*
 * Wraps one GiftService.MemberExchange record, which stays null until it is assigned.
 */
namespace ElreVio.Models.ExchangeGift
{
    public class PrintModel
    {
        private GiftService.MemberExchange _exchange;
        /// <summary>
        /// 兑换信息
        /// </summary>
        public GiftService.MemberExchange exchange
        {
            get { return _exchange; }
            set { _exchange = value; }
        }
    }
}
