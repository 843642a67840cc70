/*
 * Admin controller that lists, replies to and deletes customer evaluations, and lists and deletes
 * score records, all through one data-service context built per controller instance from a
 * configured URI. The three listing actions share the same flow: read PageIndex, count the
 * filtered rows, pass page and count to GetBPPageIndex for the offset and page count, then take
 * one page of at most skip rows ordered newest first. Mutating actions look a row up by an id read
 * from Request, save only when it exists, and then either render the shared Success view with a
 * message or redirect back to the score list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.EvaluateService;
using ConvertInt;

namespace ElreVio.Controllers
{
    public class EvaluatesController : Controller
    {
        /// <summary>
        /// Page size used by every listing action and by GetBPPageIndex; being static and public, a
        /// change here applies to all requests at once.
        /// </summary>
        public static int skip = 10;
        #region 数据源
        private static string commentServiceUriConnString = System.Configuration.ConfigurationManager.AppSettings["CommentUriConnString"];
        /// <summary>
        /// Each controller instance gets its own context, so objects loaded in one request are
        /// tracked only by that request's context.
        /// </summary>
        public MemberEvaluateEntities db = new MemberEvaluateEntities(new Uri(commentServiceUriConnString));
        #endregion

        /// <summary>
        /// 评价管理
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult EvaluatesShow()
        {           
            welraria.evaluate.admin.Models.EvaluateModel.EvaluateShowModel model = new welraria.evaluate.admin.Models.EvaluateModel.EvaluateShowModel();
            //查询开始时间
            var beginTime = Request["begintime"];
            DateTime? nowBTime = null,nowETime=null;
            // Both bounds are set only for a non-empty begintime: nowBTime is the start of that
            // day and nowETime its last second; a value Convert.ToDateTime cannot parse throws
            // FormatException.
            if (beginTime != ""&&beginTime!=null)
            {
                nowBTime = Convert.ToDateTime(beginTime + " 00:00:00");
                nowETime = Convert.ToDateTime(beginTime + " 23:59:59");
            }
            //订单号
            var OrderSN = Request["OrderSN"];
            // An orderId of 0 from this call turns the order filter off in every branch below.
            int orderId = ConvertToInt.GetInt(OrderSN, 0);
            int count=0;
            //页
            int PageIndex = 1;
            int[] itempager = new int[2];
            if ((Request["PageIndex"] ?? "") != "")
            {
                PageIndex = ConvertToInt.GetInt(Request["PageIndex"], 1);
            }
            //分页的集合
            List<Evaluate> listItem = new List<Evaluate>();
            IQueryable<Evaluate> evtmp=null;
            string ctype = Request["CType"] ?? "";
            // CType picks the GoodsScore band: "1" above 3, "0" exactly 3, "11" below 3, anything
            // else no band; each branch then adds the same optional day and order filters.
            switch (ctype)
            {
                case "1":
                    evtmp = db.Evaluate.Where(c =>c.GoodsScore > 3);
                        if(beginTime!=""&&beginTime != null)
                            evtmp=evtmp.Where(c => c.CommentTime >= nowBTime && c.CommentTime <=nowETime);
                        if (orderId != 0)
                            evtmp = evtmp.Where(c => c.OrderId == orderId).OrderByDescending(c => c.CommentTime);
                     model.CType="1";
                    break;
                case "0":
                    evtmp = db.Evaluate.Where(c =>c.GoodsScore == 3);
                    if (beginTime != "" && beginTime != null)
                        evtmp = evtmp.Where(c => c.CommentTime >= nowBTime && c.CommentTime <= nowETime);
                    if (orderId != 0)
                        evtmp = evtmp.Where(c => c.OrderId == orderId).OrderByDescending(c => c.CommentTime);
                    model.CType = "0";
                    break;
                case "11":
                    evtmp = db.Evaluate.Where(c =>c.GoodsScore < 3);
                    if (beginTime != "" && beginTime != null)
                        evtmp = evtmp.Where(c => c.CommentTime >= nowBTime && c.CommentTime <= nowETime);
                    if (orderId != 0)
                        evtmp = evtmp.Where(c => c.OrderId == orderId).OrderByDescending(c => c.CommentTime);
                    model.CType = "11";
                    break;
                default:
                    evtmp = db.Evaluate;
                    if (beginTime != "" && beginTime != null)
                        evtmp = evtmp.Where(c => c.CommentTime >= nowBTime && c.CommentTime <= nowETime);
                    if (orderId != 0)
                        evtmp = evtmp.Where(c => c.OrderId == orderId).OrderByDescending(c => c.CommentTime);

                    // The unfiltered default reports "10" to the view, whatever CType was sent.
                    model.CType = "10";
                    break;
            }
            // Counting after all filters but before paging lets the page count match the filtered
            // set.
            count=evtmp.Count();
            itempager = GetBPPageIndex(PageIndex, count);
            model.PageNumber = itempager[1];
            // The final ordering by CommentTime descending is applied here for every branch, so
            // the page is always newest first.
            listItem = evtmp.OrderByDescending(c => c.CommentTime).Skip(itempager[0]).Take(skip).ToList();
            model.listItem = listItem;
            model.CurrentPage = PageIndex;
            model.BeginTime = beginTime;
            model.OrderSN = OrderSN;
            return View(model);
        }
        /// <summary>
        /// Returns {row offset, total pages}; p is not clamped, so a page past the last yields an
        /// empty list.
        /// </summary>
        private int[] GetBPPageIndex(int p, int count)
        {
            int[] bpPageIndex = new int[2];
            // Ceiling division: with count 25 and skip 10, 25/10 = 2 and remainder 5 raises it to
            // 3 pages; p = 3 gives offset (3-1)*10 = 20.
            int PageNumber = count / skip;
            int mod = count % skip;
            if (mod != 0)
            {
                PageNumber++;
            }
            int RealPageIndex = (p - 1) * skip;
            bpPageIndex[0] = RealPageIndex;
            bpPageIndex[1] = PageNumber;
            return bpPageIndex;
        }

        /// <summary>
        /// 积分管理
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult ScoreShow()
        {
            welraria.evaluate.admin.Models.EvaluateModel.ScoreShowModel model = new welraria.evaluate.admin.Models.EvaluateModel.ScoreShowModel();            
            int count = 0;
            //页
            int PageIndex = 1;
            int[] itempager = new int[2];
            if ((Request["PageIndex"] ?? "") != "")
            {
                PageIndex = ConvertToInt.GetInt(Request["PageIndex"], 1);
            }
            // Score records are counted unfiltered and paged newest Created first.
            count = db.MallScores.Count();
            itempager = GetBPPageIndex(PageIndex, count);
            model.PageNumber = itempager[1];
            model.CurrentPage = PageIndex;
            model.listScores = db.MallScores.OrderByDescending(s => s.Created).Skip(itempager[0]).Take(skip).ToList();
            return View(model);
        }

        /// <summary>
        /// 删除积分记录
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult DeleteScore()
        {
            // Nothing is deleted when no record has this sid; either way the user returns to the
            // score list.
            int sid = ConvertToInt.GetInt(Request["sid"] ?? "", 1);
            var s = db.MallScores.Where(c => c.sid == sid).FirstOrDefault();
            if (s != null)
            {
                db.DeleteObject(s);
                db.SaveChanges();
            }
            return RedirectToAction("ScoreShow");
        }

        /// <summary>
        /// 需要回复的评论
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult CanReply()
        {          
            int count = 0;
            //页
            int PageIndex = 1;
            int[] itempager = new int[2];
            if ((Request["PageIndex"] ?? "") != "")
            {
                PageIndex = ConvertToInt.GetInt(Request["PageIndex"], 1);
            }      
            //回复时间              
            DateTime nowTime = SetTime();
            // Only evaluations newer than the SetTime cutoff, roughly a week back, are candidates
            // for a reply.
            var evlist = db.Evaluate.Where(c => c.CommentTime > nowTime);
            List<Evaluate> listEvalute = new List<Evaluate>();
            // One reply lookup runs per candidate evaluation, and any evaluation that already has
            // a reply is dropped, so the count and paging below work on the in-memory list.
            foreach (var item in evlist)
            {
                var reply = db.WelraRiaReplys.Where(s => s.eid == item.eid).FirstOrDefault();
                if (reply == null)
                {
                    listEvalute.Add(item);
                }
            }
            welraria.evaluate.admin.Models.EvaluateModel.CanReplyModel model = new welraria.evaluate.admin.Models.EvaluateModel.CanReplyModel();
            count = listEvalute.Count();
            itempager = GetBPPageIndex(PageIndex, count);
            model.PageNumber = itempager[1];
            model.CurrentPage = PageIndex;
            model.listEvaluate = listEvalute.Where(c => c.CommentTime > nowTime).OrderByDescending(s => s.CommentTime).Skip(itempager[0]).Take(skip).ToList();
            return View(model);
        }

        /// <summary>
        /// 设置回复
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult AddReply()
        {
            welraria.evaluate.admin.Models.EvaluateModel.EvaluateIdModel model = new welraria.evaluate.admin.Models.EvaluateModel.EvaluateIdModel();
            int eid = ConvertToInt.GetInt(Request["eid"] ?? "", 0);
            model.eid = eid;
            // evaluate is null when no row has this eid, and the view receives that null.
            model.evaluate = db.Evaluate.Where(s => s.eid == eid).FirstOrDefault();
            return View(model);
        }

        /// <summary>
        /// 设置回复
        /// </summary>
        /// <param name="formValues"></param>
        /// <returns></returns>
        [HttpPost]
        [SalesManager.AuthFilter]
        public ActionResult AddReply(FormCollection formValues)
        {
            // The id comes from Request, not from formValues; 0 skips the insert but the success
            // message is still shown.
            int eid = ConvertToInt.GetInt(Request["eid"] ?? "", 0);
            if (eid != 0)
            {
                var reply = db.WelraRiaReplys.Where(r => r.eid == eid).FirstOrDefault();//查询我回复过的
                // Only one reply per evaluation is created; posting again when a reply exists
                // changes nothing.
                if (reply == null)//如果没有回复
                {
                    WelraRiaReplys sreplay = new WelraRiaReplys();
                    // The new rid is the value from getTableId plus one. updateTableId runs only
                    // after SaveChanges succeeds, so a failed save leaves the stored counter
                    // unchanged.
                    sreplay.rid = Welraria.ProduceId.Helper.ProduceManager.getTableId("WelraRiaReplys") + 1;
                    sreplay.eid = eid;//进来的时候已经赋值
                    sreplay.ReplyContent =Request["ReplyContent"] ?? "";//回复内容
                    sreplay.ReplyTime = DateTime.Now;//回复时间
                    db.AddToWelraRiaReplys(sreplay);
                    db.SaveChanges();
                    Welraria.ProduceId.Helper.ProduceManager.updateTableId("WelraRiaReplys");
                }
            }
            ViewData["Messages"] = "回复成功";
            return View("Success");
        }

        public ActionResult Success()
        {
            return View();
        }

        /// <summary>
        /// 删除评价
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult DeleteEvaluate()
        {
            // An evaluation and its first matching reply are deleted in one SaveChanges; when the
            // evaluation is missing nothing is deleted, yet the success message still appears.
            int eid = ConvertToInt.GetInt(Request["eid"] ?? "", 0);
            var evaluate = db.Evaluate.Where(c => c.eid == eid).FirstOrDefault();
            if (evaluate != null)
            {
                var reply = db.WelraRiaReplys.Where(c => c.eid == eid).FirstOrDefault();
                if (reply != null)
                {
                    db.DeleteObject(reply);
                }
                db.DeleteObject(evaluate);
                db.SaveChanges();
            }
            ViewData["Messages"] = "删除成功!!";
            return View("Success");
        }

        /// <summary>
        /// 删除评价回复
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult DeleteReply()
        {
            // Removes only the first reply found for this eid; the evaluation itself stays.
            int eid = ConvertToInt.GetInt(Request["eid"] ?? "", 0);
            var reply = db.WelraRiaReplys.Where(c => c.eid ==eid).FirstOrDefault();
            if (reply != null)
            {
                db.DeleteObject(reply);
                db.SaveChanges();
            }
            ViewData["Messages"] = "删除成功!!";
            return View("Success");
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Builds the CanReply cutoff at midnight about seven days before today.
        /// </summary>
        public DateTime SetTime()
        {
            int day = DateTime.Now.Day;
            int month = DateTime.Now.Month;
            int year = DateTime.Now.Year;
            int startDay = day - 7;
            int startMonth = month;
            int startYear = year;
            // Moving into the previous month adds 28 whatever that month's length: day 3 gives
            // startDay -4, then the 24th of the previous month, which is ten days back after a
            // 31-day month. A January date wraps to December of the previous year.
            if (startDay <= 0)
            {
                startDay = startDay + 28;
                startMonth = startMonth - 1;
                if (startMonth <= 0)
                {
                    startMonth = 12;
                    startYear = startYear - 1;
                }
            }
            // The date text is built as year-month-day without zero padding and parsed with the
            // current culture by Convert.ToDateTime, so the result has a time of midnight.
            return Convert.ToDateTime(startYear + "-" + startMonth + "-" + startDay);
        }
    }
}
