/*
 * Serves the admin pages for member consultations: listing consults with their replies, listing
 * the ones still waiting for a reply, deleting a consult or only its reply, and posting a reply.
 * Every action reads and writes through the db context built from the ConsultUriConnString app
 * setting. Both list actions page the same way: an optional begintime day filter, a PageIndex
 * request value, a total count, and GetBPPageIndex turning page and count into a row offset and a
 * page total, with the static skip as page size. Posting a reply sets the consult's State to 1,
 * which drops it from the CanReply list that shows only State 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Configuration;
using welraria.evaluate.admin.Models.ConsultModel;
using ElreVio.ConsultService;
using SalesManager;
using ConvertInt;

namespace ElreVio.Controllers
{
    public class ConsultsController : Controller
    {
        /// <summary>
        /// Page size for both list actions and for GetBPPageIndex; as a public static, a change
        /// here affects every request at once.
        /// </summary>
        public static int skip = 10;
        private static string consultServiceUriConnString = ConfigurationManager.AppSettings["ConsultUriConnString"];
        /// <summary>
        /// Each controller instance opens its own context, so deletes, adds and updates queued here
        /// are sent only by this instance's SaveChanges.
        /// </summary>
        public MemberConsultEntities db = new MemberConsultEntities(new Uri(consultServiceUriConnString));

        [AuthFilter]
        public ActionResult List()
        {
            ConsultShowModel consultShowModel = new ConsultShowModel();
            string beginTime = Request["begintime"];
            DateTime? nowBTime = null;
            DateTime? nowETime = null;
            // An empty or missing begintime leaves both bounds null and the filter off; otherwise
            // the whole given day is covered, from 00:00:00 to 23:59:59.
            if (beginTime != "" && beginTime != null)
            {
                nowBTime = Convert.ToDateTime(beginTime + " 00:00:00");
                nowETime = Convert.ToDateTime(beginTime + " 23:59:59");
            }
            
            int allCount = 0;
            int pageIndex = 1;
            int[] arrBPPageIndex = new int[2];
            if ((Request["PageIndex"] ?? "") != "")
            {
                pageIndex = ConvertToInt.GetInt(Request["PageIndex"], 0);
            }
            List<Consult> listc = new List<Consult>();
            List<ConsultItem> listitem = new List<ConsultItem>();
            IQueryable<Consult> tabc = db.Consult;
            if (beginTime != "" && beginTime != null)
            {
                tabc = tabc.Where(c => c.ConsultTime >= nowBTime && c.ConsultTime <= nowETime);
            }
            // The count is taken after the date filter, so the page total matches the filtered
            // rows.
            allCount = tabc.Count();
            arrBPPageIndex = GetBPPageIndex(pageIndex, allCount);
            consultShowModel.PageNumber = arrBPPageIndex[1];
            consultShowModel.CurrentPage = pageIndex;
            // Newest first; the offset from GetBPPageIndex plus Take(skip) picks one page, e.g.
            // page 3 with skip 10 reads rows 20 to 29.
            listc = tabc.OrderByDescending(c => c.ConsultTime).Skip(arrBPPageIndex[0]).Take(skip).ToList<Consult>();
            if (listc != null)
            {
                foreach (Consult item in listc)
                {
                    ConsultItem citem = new ConsultItem();
                    citem.consult = item;
                    // Each consult on the page costs one more query for its reply; only the first
                    // match is used, and consultReply stays unset when there is none.
                    ConsultReply reply = db.ConsultReply.Where(r => r.CID == item.ConsultID).FirstOrDefault<ConsultReply>();
                    if (reply != null)
                    {
                        citem.consultReply = reply;
                    }
                    listitem.Add(citem);
                }
                consultShowModel.listItem = listitem;
            }
            consultShowModel.BeginTime = beginTime;
            return View(consultShowModel);
        }

        [AuthFilter]
        public ActionResult DeleteConsult()
        {
            int cid = ConvertToInt.GetInt(Request["cid"], 0);
            Consult consult = db.Consult.Where(c => c.ConsultID == cid).FirstOrDefault<Consult>();
            if (consult != null)
            {
                // The reply is queued for deletion together with its consult and both go out in
                // the one SaveChanges; when no consult has this cid, nothing is deleted.
                ConsultReply reply = db.ConsultReply.Where(c => c.CID == cid).FirstOrDefault<ConsultReply>();
                if (reply != null)
                {
                    db.DeleteObject(reply);
                }
                db.DeleteObject(consult);
                db.SaveChanges();
            }
            ViewData["Messages"] = "删除成功!!";
            return View("ConsultSuccess");
        }

        [AuthFilter]
        public ActionResult DeleteReply()
        {
            int cid = ConvertToInt.GetInt(Request["cid"], 0);
            // Removes only the reply and keeps the consult; its State is not changed here, so it
            // stays out of the CanReply list.
            ConsultReply reply = db.ConsultReply.Where(c => c.CID == cid).FirstOrDefault<ConsultReply>();
            if (reply != null)
            {
                db.DeleteObject(reply);
                db.SaveChanges();
            }
            ViewData["Messages"] = "删除成功!!";
            return View("ConsultSuccess");
        }

        [AuthFilter]
        public ActionResult CanReply()
        {
            string beginTime = Request["begintime"];
            DateTime? nowBTime = null;
            DateTime? nowETime = null;
            if (beginTime != "" && beginTime != null)
            {
                nowBTime = Convert.ToDateTime(beginTime + " 00:00:00");
                nowETime = Convert.ToDateTime(beginTime + " 23:59:59");
            }
            int allCount = 0;
            int pageIndex = 1;
            int[] arrBPPageIndex = new int[2];
            if ((Request["PageIndex"] ?? "") != "")
            {
                // Parsed with Convert.ToInt32, which throws FormatException on non-numeric text.
                pageIndex = Convert.ToInt32(Request["PageIndex"]);
            }
            // Same day filter and paging as List, but the model gets the bare consults with no
            // reply lookups.
            CanReplyModel canReplyModel = new CanReplyModel();
            var tabc = db.Consult.Where(c => c.State == 0);
            if (beginTime != "" && beginTime != null)
            {
                tabc = tabc.Where(c => c.ConsultTime >= nowBTime && c.ConsultTime <= nowETime);
            }
            allCount = tabc.Count();
            arrBPPageIndex = GetBPPageIndex(pageIndex, allCount);
            canReplyModel.PageNumber = arrBPPageIndex[1];
            canReplyModel.CurrentPage = pageIndex;
            canReplyModel.listConsult = tabc.OrderByDescending(s => s.ConsultTime).Skip(arrBPPageIndex[0]).Take(skip).ToList<Consult>();
            canReplyModel.BeginTime = beginTime;
            return View(canReplyModel);
        }

        [AuthFilter]        
        public ActionResult AddConsults()
        {
            ConsultDetailModel consultDetailModel = new ConsultDetailModel();
            // The ?? turns a missing cid into an empty string before parsing; the model's consult
            // is null when no row matches.
            int cid = ConvertToInt.GetInt(Request["cid"] ?? "", 0);
            consultDetailModel.cid = cid;
            consultDetailModel.consult = (from s in db.Consult
                                          where s.ConsultID == cid
                                          select s).FirstOrDefault<Consult>();
            return View(consultDetailModel);
        }

        [HttpPost, AuthFilter]
        public ActionResult AddConsults(FormCollection formValues)
        {
            int cid = ConvertToInt.GetInt(Request["cid"] ?? "", 0);
            if (cid != 0)
            {
                ConsultReply reply = db.ConsultReply.Where(r => r.CID == cid).FirstOrDefault<ConsultReply>();
                // A reply is added only when the consult has none, so repeated posts keep the
                // first reply's content.
                if (reply == null)
                {
                    ConsultReply newre = new ConsultReply();
                    newre.CID = cid;
                    newre.ReplyContent = Request["ReplyContent"] ?? "";
                    newre.ReplyTime = DateTime.Now;
                    db.AddToConsultReply(newre);
                    Consult consult = db.Consult.Where(r => r.ConsultID == cid).FirstOrDefault<Consult>();
                    if (consult != null)
                    {
                        // The State change and the new reply are sent together by the SaveChanges
                        // below.
                        consult.State = 1;
                        db.UpdateObject(consult);
                    }
                    db.SaveChanges();
                }
            }
            ViewData["Messages"] = "回复成功";
            return View("ConsultSuccess");
        }

        public ActionResult ConsultSuccess()
        {
            return View();
        }

        private int[] GetBPPageIndex(int p, int count)
        {
            int[] bpPageIndex = new int[2];
            
            // Index 0 of the result is the row offset, index 1 the page total. Worked: count 23
            // with skip 10 gives 2 full pages and remainder 3, so 3 pages, and page 2 starts at
            // offset 10; a count of 0 gives 0 pages.
            int pageCount = count / skip;
            int mod = count % skip;
            if (mod != 0)
            {
                pageCount++;
            }
            int start = (p - 1) * skip;
            bpPageIndex[0] = start;
            bpPageIndex[1] = pageCount;
            return bpPageIndex;
        }
    }
}
