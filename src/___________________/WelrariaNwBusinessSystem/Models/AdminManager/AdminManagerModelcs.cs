using System.Collections.Generic;
using System.Web;

namespace ElreVio.Models.AdminManager
{
    public class AdminManagerModelcs
    {
        public int uid { get; set; }

        public string account { get; set; }

        public List<AllPre> allPre { get; set; }
    }
}
