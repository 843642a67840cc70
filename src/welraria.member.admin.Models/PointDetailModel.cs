/*
 * Holds a list of PointOperDetail records for a view.
 */
using System.Collections.Generic;
using System.Web;
using ElreVio.GiftService;

namespace welraria.member.admin.Models
{
    public class PointDetailModel
    {
         public List<ElreVio.PointOperDetail> listPoint { get; set; }
    }
}
