// Stand-in client of the shop's member service (MemberManager), which cannot be had here: its sets
// are tables of the program's database (see ServiceContext).
using System;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.GiftService
{
    public class MemberManagerEntities : ServiceContext
    {
        public MemberManagerEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<MemberLevel> MemberLevel { get { return CreateQuery<MemberLevel>("MemberLevel"); } }
        public IQueryable<LevelConfig> LevelConfig { get { return CreateQuery<LevelConfig>("LevelConfig"); } }

        public void AddToMemberLevel(MemberLevel memberLevel)
        {
            AddObject("MemberLevel", memberLevel);
        }
    }

    /// <summary>会员的等级</summary>
    [DataServiceKey("MemberID")]
    public class MemberLevel
    {
        public int MemberID { get; set; }
        public int LevelCode { get; set; }
        public string LevelName { get; set; }
    }

    /// <summary>等级：一年消费满 MinAmount 可升到此级</summary>
    [DataServiceKey("LevelCode")]
    public class LevelConfig
    {
        public int LevelCode { get; set; }
        public string LevelName { get; set; }
        public decimal MinAmount { get; set; }
    }
}
