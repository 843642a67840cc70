/*
 * Admin pages for member exchange records, read and written through a data service client built
 * from the DataServiceUri setting. List filters the records by State, sorts them newest first and
 * shows one page, using skip as the page size through GetBPPageIndex. Detail and Print load one
 * record by id. Change sets a record's fare, and Confirm moves a record from state "0" to "1";
 * both redirect back to List. Every action carries SalesManager.AuthFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Services.Client;
using ElreVio.GiftService;
using ElreVio.Models.ExchangeGift;
using System.Configuration;

namespace ElreVio.Controllers
{
    public class ExchangeGiftController : Controller
    {
        // GET: /ExchangeGift/
        private int skip = 10;
        private String svc = ConfigurationManager.AppSettings["DataServiceUri"].ToString();
        /// <summary>
        /// The client is created per controller instance from the app setting; a missing setting
        /// makes ToString throw while the controller is built.
        /// </summary>
        private MemberManagerEntities db = new MemberManagerEntities(new Uri(ConfigurationManager.AppSettings["DataServiceUri"].ToString()));
        [SalesManager.AuthFilter]
        public ActionResult List()
        {
            int count = 0;
              int currpage = 1;
            //返回Model
            ExchangeModel model = new ExchangeModel();
            int[] paging = new int[2];
            // A missing or blank PageIndex leaves currpage at 1.
            string pageindex = (Request["PageIndex"] ?? "").Trim();//显示第几页
            string Type = Request["Type"];
            // A missing or empty Type falls back to "0", which is also what the model reports back
            // to the view.
            if (Type == null || Type == "")
            {
                Type = "0";
            }
            if (pageindex != "")
            {
                currpage = ConvertInt.ConvertToInt.GetInt(pageindex, 1);
            }
            // All matching records are loaded here, and paging happens afterwards in memory, so
            // the count covers the whole filtered set.
            List<MemberExchange> listExchange = db.MemberExchange.Where(c => c.State == Type).OrderByDescending(c => c.AddTime).ToList();
            count = listExchange.Count();
            paging = GetBPPageIndex(currpage, count);
            model.listGift = listExchange.Skip(paging[0]).Take(skip).ToList();
            model.AllPage = paging[1];
            model.CurrentlyPage = currpage;
            model.Type = Type;
            return View(model);
        }
        /// <summary>
        /// Returns {offset, page count}, with the count rounded up. For example, 25 records with
        /// skip 10 give 2 full pages plus a remainder of 5, so 3 pages; p = 3 gives offset 20. p is
        /// not clamped: p = 0 gives offset -10, which Skip treats as 0, and a p past the last page
        /// yields an empty list.
        /// </summary>
        private int[] GetBPPageIndex(int p, int count)
        {
            int countPage = count / skip;
            int remainder = count % skip;
            if (remainder != 0)
            {
                countPage++;
            }
            int[] paging = new int[2];
            paging[0] = (p - 1) * skip;
            paging[1] = countPage;
            return paging;
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult Detail(string id)
        {
            ExchangeDetail model = new ExchangeDetail();
            int gid = ConvertInt.ConvertToInt.GetInt(id, 0);
            // When no record has this ID, model.exchange is left unset and the view still renders.
            MemberExchange memberOut = db.MemberExchange.Where(c => c.ID == gid).FirstOrDefault();
            if (memberOut != null)
            {
                model.exchange = memberOut;
            }
            return View(model);
        }
        /// <summary>
        /// 修改运费
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Change()
        {
            int gid = ConvertInt.ConvertToInt.GetInt(Request["id"], 0);
            decimal Fare;
            // A missing or unparsable Fare becomes -1, which the check below treats as "no
            // change"; a fare of 0 is accepted.
            if (!decimal.TryParse(Request["Fare"], out Fare)) Fare = -1;
            MemberExchange memberOut = db.MemberExchange.Where(c => c.ID == gid).FirstOrDefault();
            if (memberOut != null)
            {
                if (Fare >= 0)
                {
                    memberOut.Fare = Fare;
                    // UpdateObject marks the entity as modified so that SaveChanges sends it to
                    // the service.
                    db.UpdateObject(memberOut);
                    db.SaveChanges();
                }
            }
            return RedirectToAction("List");
        }
        /// <summary>
        /// 确认发货
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult Confirm(string id)
        {
            int gid = ConvertInt.ConvertToInt.GetInt(id, 0);
            MemberExchange memberOut = db.MemberExchange.Where(c => c.ID == gid).FirstOrDefault();
            // Only a record in state "0" is moved to "1"; calling this again on the same record
            // changes nothing.
            if (memberOut != null && memberOut.State == "0")
            {
                memberOut.State = "1";
                db.UpdateObject(memberOut);
                db.SaveChanges();
            }
            return RedirectToAction("List");
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult Print(string id)
        {
            PrintModel model = new PrintModel();
            int gid = ConvertInt.ConvertToInt.GetInt(id, 0);
            // As in Detail, an unknown ID leaves model.exchange unset.
            MemberExchange memberOut = db.MemberExchange.Where(c => c.ID == gid).FirstOrDefault();
            if (memberOut != null)
            {
                model.exchange = memberOut;
            }
            return View(model);
        }
    }
}
