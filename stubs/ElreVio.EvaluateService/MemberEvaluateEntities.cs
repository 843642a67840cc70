// Stand-in client of the shop's evaluation service (EvaluateDataService.svc), which cannot be had
// here: its sets are tables of the program's database (see ServiceContext).
using System;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.EvaluateService
{
    public class MemberEvaluateEntities : ServiceContext
    {
        public MemberEvaluateEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<EvaluateAllowable> EvaluateAllowable { get { return CreateQuery<EvaluateAllowable>("EvaluateAllowable"); } }

        public void AddToEvaluateAllowable(EvaluateAllowable evaluateAllowable)
        {
            AddObject("EvaluateAllowable", evaluateAllowable);
        }
    }

    /// <summary>会员可评价的商品</summary>
    [DataServiceKey("eaid")]
    public class EvaluateAllowable
    {
        public int eaid { get; set; }
        public int MemberID { get; set; }
        public int OrderID { get; set; }
        public string GoodsID { get; set; }
        public DateTime AchieveTime { get; set; }
    }
}
