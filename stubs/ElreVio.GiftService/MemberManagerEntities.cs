// Stand-in client of the shop's member service (MemberManager), which cannot be had here: its sets
// are tables of the program's database (see ServiceContext).
using System;
using System.Collections.Generic;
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

        public IQueryable<ElreVio.MembersInfo> MembersInfo { get { return CreateQuery<ElreVio.MembersInfo>("MembersInfo"); } }
        public IQueryable<MemberLevel> MemberLevel { get { return CreateQuery<MemberLevel>("MemberLevel"); } }
        public IQueryable<MemberReserve> MemberReserve { get { return CreateQuery<MemberReserve>("MemberReserve"); } }
        public IQueryable<TempMemberReserve> TempMemberReserve { get { return CreateQuery<TempMemberReserve>("TempMemberReserve"); } }
        public IQueryable<ElreVio.PointOperDetail> PointOperDetail { get { return CreateQuery<ElreVio.PointOperDetail>("PointOperDetail"); } }
        public IQueryable<MemberGifts> MemberGifts { get { return CreateQuery<MemberGifts>("MemberGifts"); } }
        public IQueryable<MemberExchange> MemberExchange { get { return CreateQuery<MemberExchange>("MemberExchange"); } }

        public void AddToMemberGifts(MemberGifts memberGifts)
        {
            AddObject("MemberGifts", memberGifts);
        }
        public IQueryable<LevelConfig> LevelConfig { get { return CreateQuery<LevelConfig>("LevelConfig"); } }

        public void AddToMemberLevel(MemberLevel memberLevel)
        {
            AddObject("MemberLevel", memberLevel);
        }

        protected override object Operation(string name, IDictionary<string, string> args)
        {
            if (name == "getSum")
            {
                // the member's point total
                int uid = Convert.ToInt32(args["uid"]);
                return PointOperDetail.Where(p => p.MemberID == uid).Sum(p => p.OperPoint ?? 0);
            }
            return base.Operation(name, args);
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

    /// <summary>会员的到货预约：state 0 新预约，1 已预订，2 已到货</summary>
    [DataServiceKey("RID")]
    public class MemberReserve
    {
        public int RID { get; set; }
        public string state { get; set; }
        public DateTime ReserveDate { get; set; }
        public int MemberId { get; set; }
        public string GoodsId { get; set; }
        public string GoodsName { get; set; }
        public int Number { get; set; }
        public string Mobile { get; set; }
    }

    /// <summary>已删除的预约</summary>
    [DataServiceKey("RID")]
    public class TempMemberReserve
    {
        public int RID { get; set; }
        public string state { get; set; }
        public DateTime ReserveDate { get; set; }
        public DateTime? AddTime { get; set; }
        public int MemberId { get; set; }
        public string GoodsId { get; set; }
        public string GoodsName { get; set; }
        public int Number { get; set; }
        public string Mobile { get; set; }
    }

    /// <summary>积分兑换的礼品</summary>
    [DataServiceKey("ID")]
    public class MemberGifts
    {
        public int ID { get; set; }
        public string GiftsName { get; set; }
        public string GiftsSN { get; set; }
        public string Type { get; set; }
        public string GiftDetail { get; set; }
        public string Condition { get; set; }
        public string ImageUrl { get; set; }
        public int GiftNum { get; set; }
        public int Integral { get; set; }
        public decimal Weight { get; set; }
    }

    /// <summary>会员用积分兑换礼品：State 0 待发货，1 已发货</summary>
    [DataServiceKey("ID")]
    public class MemberExchange
    {
        public int ID { get; set; }
        public int MemberID { get; set; }
        public string GiftsSN { get; set; }
        public string GiftsName { get; set; }
        public int Number { get; set; }
        public int Integral { get; set; }
        public string Consignee { get; set; }
        public string Address { get; set; }
        public string Mobile { get; set; }
        public string State { get; set; }
        public DateTime AddTime { get; set; }
        public decimal? Fare { get; set; }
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
