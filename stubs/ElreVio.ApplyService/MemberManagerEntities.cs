// Stand-in client of the shop's member service as the return and exchange pages reach it
// (ApplyService), which cannot be had here: its ExchangeOrder set, the members' return and exchange
// applications, is the ShopExchangeOrder table of the program's database (the local exchange orders
// hold the name ExchangeOrder there); see ServiceContext.
using System;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.ApplyService
{
    public class MemberManagerEntities : ServiceContext
    {
        public MemberManagerEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<ExchangeOrder> ExchangeOrder { get { return CreateQuery<ExchangeOrder>("ShopExchangeOrder"); } }
    }

    /// <summary>会员的退换货申请：the members of GiftService.ExchangeOrder</summary>
    [DataServiceKey("ID")]
    public class ExchangeOrder : ElreVio.GiftService.ExchangeOrder
    {
    }
}
