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
        public IQueryable<Evaluate> Evaluate { get { return CreateQuery<Evaluate>("Evaluate"); } }
        public IQueryable<MallScores> MallScores { get { return CreateQuery<MallScores>("MallScores"); } }
        public IQueryable<WelraRiaReplys> WelraRiaReplys { get { return CreateQuery<WelraRiaReplys>("WelraRiaReplys"); } }

        public void AddToWelraRiaReplys(WelraRiaReplys welraRiaReplys)
        {
            AddObject("WelraRiaReplys", welraRiaReplys);
        }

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

    /// <summary>会员对商品的评价，GoodsScore 1-5 分</summary>
    [DataServiceKey("eid")]
    public class Evaluate
    {
        public int eid { get; set; }
        public int MemberID { get; set; }
        public int OrderId { get; set; }
        public string GoodsID { get; set; }
        public int GoodsScore { get; set; }
        public string Content { get; set; }
        public DateTime CommentTime { get; set; }
    }

    /// <summary>会员对商城的评分</summary>
    [DataServiceKey("sid")]
    public class MallScores
    {
        public int sid { get; set; }
        public int MemberID { get; set; }
        public int Score { get; set; }
        public string Content { get; set; }
        public DateTime Created { get; set; }
    }

    /// <summary>对评价的回复</summary>
    [DataServiceKey("rid")]
    public class WelraRiaReplys
    {
        public int rid { get; set; }
        public int eid { get; set; }
        public string ReplyContent { get; set; }
        public DateTime ReplyTime { get; set; }
    }
}
