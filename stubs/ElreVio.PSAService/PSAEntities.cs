// Stand-in client of the shop's area service (PSAService.svc), which cannot be had here: its
// District set is the District table of the program's database (see ServiceContext).
using System;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.PSAService
{
    public class PSAEntities : ServiceContext
    {
        public PSAEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<District> District { get { return CreateQuery<District>("District"); } }
    }

    /// <summary>省、市、区</summary>
    [DataServiceKey("AreaCode")]
    public class District
    {
        public string AreaCode { get; set; }
        public string AreaName { get; set; }
    }
}
