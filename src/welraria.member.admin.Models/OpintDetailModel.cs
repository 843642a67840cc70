using System.Collections.Generic;
using System.Web;
using ElreVio.GiftService;

namespace welraria.member.admin.Models
{
    public class OpintDetailModel
    {
         public List<ElreVio.PointOperDetail> listPoint { get; set; }
    }
}
