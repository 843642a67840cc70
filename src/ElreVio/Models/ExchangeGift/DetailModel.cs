/*
 * Wraps one ElreVio.GiftService.MemberGifts value in a plain read-write property, with no checks
 * or defaults.
 */
namespace ElreVio.Models.ExchangeGift
{
    public class DetailModel
    {
        private ElreVio.GiftService.MemberGifts _gift;
        public ElreVio.GiftService.MemberGifts gift
        {
            get { return _gift; }
            set { _gift = value; }
        }
    }
}
