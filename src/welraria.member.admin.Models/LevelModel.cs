/*
 * Pairs a MemberLevel record with a memberIntegral count.
 */
using ElreVio.GiftService;

namespace welraria.member.admin.Models
{
    public class LevelModel
    {
        public ElreVio.GiftService.MemberLevel memberLevel { get; set; }
        public int memberIntegral { get; set; }
    }
}
