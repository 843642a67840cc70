// Stand-in client of the shop's consultation service, which cannot be had here: its sets are tables
// of the program's database (see ServiceContext).
using System;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.ConsultService
{
    public class MemberConsultEntities : ServiceContext
    {
        public MemberConsultEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<Consult> Consult { get { return CreateQuery<Consult>("Consult"); } }
        public IQueryable<ConsultReply> ConsultReply { get { return CreateQuery<ConsultReply>("ConsultReply"); } }

        public void AddToConsultReply(ConsultReply consultReply)
        {
            AddObject("ConsultReply", consultReply);
        }
    }

    /// <summary>会员的商品咨询：State 0 待回复，1 已回复</summary>
    [DataServiceKey("ConsultID")]
    public class Consult
    {
        public int ConsultID { get; set; }
        public int MemberID { get; set; }
        public string GoodsID { get; set; }
        public string Content { get; set; }
        public DateTime ConsultTime { get; set; }
        public int State { get; set; }
    }

    /// <summary>对咨询的回复</summary>
    [DataServiceKey("RID")]
    public class ConsultReply
    {
        public int RID { get; set; }
        public int CID { get; set; }
        public string ReplyContent { get; set; }
        public DateTime ReplyTime { get; set; }
    }
}
