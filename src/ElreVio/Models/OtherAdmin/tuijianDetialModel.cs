/*
 * Holds a list of MembersInfo records for a view.
 */
using System.Collections.Generic;
using System.Web;
using ElreVio.GiftService;

namespace ElreVio.Models.OtherAdmin
{
    public class tuijianDetialModel
    {
        public List<MembersInfo> listMemberInfo { get; set; }
    }
}
