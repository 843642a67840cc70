/*
 * Serves the member administration pages of an ASP.NET MVC site: searching and editing members,
 * listing reservations and changing their state, sending notices to members with bookings, and
 * showing level, point and order statistics. Most actions read and write through one data-service
 * context, created with each controller instance from the DataServiceUri setting. Orders come from
 * a second context, and brands come from a third one built inside CategoryList. The listing
 * actions follow one pattern: count the filtered rows, pass the count and the requested page to
 * GetBPPageIndex, then Skip and Take ten rows and give the page numbers to the view. Edits are
 * queued with UpdateObject or DeleteObject and reach the service only when SaveChanges runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.GiftService;
using welraria.member.admin;
using welraria.member.admin.Models;
using ServiceHelper.psaService;
using ElreVio.OrderService;
using SalesManager;
using System.Configuration;
using System.Data.Services.Client;
using System.Data;

namespace ElreVio.Controllers
{
    public class MemberController : Controller
    {
        /// <summary>
        /// Page size for every paged list and for the page arithmetic in GetBPPageIndex. Changing
        /// it changes both the rows per page and the page totals.
        /// </summary>
        private int skip = 10;
      

        /// <summary>
        /// Base address of the member data service, kept as a string so that service operations
        /// such as getSum can be called by appending a path and query to it.
        /// </summary>
        string svc = ConfigurationManager.AppSettings["DataServiceUri"].ToString();
        /// <summary>
        /// Context for members, levels, reservations, level config and point records. It tracks the
        /// entities loaded through it, so an action can load an object, update or delete it, and
        /// save it through this same instance.
        /// </summary>
        ElreVio.GiftService.MemberManagerEntities db = new ElreVio.GiftService.MemberManagerEntities(new Uri(ConfigurationManager.AppSettings["DataServiceUri"].ToString()));
        /// <summary>
        /// Separate context for the order service, read only by MemberOrders.
        /// </summary>
        ElreVio.OrderService.OrderEntities odb = new ElreVio.OrderService.OrderEntities(new Uri(ConfigurationManager.AppSettings["OrderServiceUriConnString"].ToString()));
        /// <summary>
        /// Root address of the product service that CategoryList reads brands from.
        /// </summary>
        string url =  "http://service.product.example/wwwservice.svc/";
        /// <summary>
        /// Lists members newest first, ten per page, optionally filtered by SearchQuery, and adds
        /// each member's point total and level name. The search text is matched as a substring of
        /// Account, and its GetInt conversion is compared with MemberID. Each listed member adds
        /// one getSum call and one level query, so a full page makes up to twenty extra round
        /// trips.
        /// </summary>
        [AuthFilter]
        public ActionResult MemberShow()
        {
            MemberInfoModel memberInfoModel = new MemberInfoModel();
            int count = 0;
            int pageIndex = 1;
            
            List<MembersInfo> MembersInfolst = new List<MembersInfo>();

            // PageIndex stays 1 when it is absent or blank; otherwise it goes through GetInt with
            // 1 as the second argument.
            string tempCurrentPage = (Request["PageIndex"] ?? "").Trim();
            if (tempCurrentPage !="")
            {
                pageIndex =ConvertInt.ConvertToInt.GetInt(tempCurrentPage, 1);
            }

            string Sort = (Request["SearchQuery"] ?? "").Trim();
            if (Sort != "")
            {
                int sorts = ConvertInt.ConvertToInt.GetInt(Sort, 0);

                // The same query object is both counted and paged, so the page total and the rows
                // shown come from one filter and one ordering.
                var query = db.MembersInfo
                        .Where(s => s.Account.IndexOf(Sort)>=0 || s.MemberID == sorts)
                        .OrderByDescending(mm => mm.RegisterTime);
                // Count runs as its own request before paging, because both the page offset and
                // the page total depend on it.
                count = query.Count();
                int[] bpindex = GetBPPageIndex(pageIndex, count);
                MembersInfolst = query.Skip(bpindex[0]).Take(skip).ToList();
            }
            else
            {
                var query = db.MembersInfo
                        .Select(s => s)
                        .OrderByDescending(mm => mm.RegisterTime);
                count = query.Count();
                int[] bpindex = GetBPPageIndex(pageIndex, count);
                MembersInfolst = query.Skip(bpindex[0]).Take(skip).ToList();
            }

            List<MemberItem> memberItem = new List<MemberItem>();
            MemberItem itemMember;
           
            foreach (var item in MembersInfolst)
            {//这里是循环去会员的等级和积分
                itemMember = new MemberItem();
                itemMember.memberInfo = item;


                //会员积分
                Uri url =                 new Uri(svc+"getSum?uid='" + item.MemberID + "'");
                // getSum is a service operation called by URI. The member ID goes into the query
                // string inside single quotes, and the first integer in the response becomes the
                // point total.
                itemMember.point = db.Execute < int>(url).First();
                   
                //会员等级
                MemberLevel memberLevel = db.MemberLevel.Where(c => c.MemberID ==item.MemberID).FirstOrDefault();
                // A member without a level row keeps a null levelName.
                if (memberLevel != null)
                {
                    itemMember.levelName = memberLevel.LevelName;
                }
                    
                memberItem.Add(itemMember);
            }
            memberInfoModel.listMemberInfo = memberItem;

            memberInfoModel.Sort = Sort;
            // Recomputed here because each branch keeps its paging array local. Index 1 holds the
            // page total.
            memberInfoModel.AllPage = GetBPPageIndex(pageIndex, count)[1];
            memberInfoModel.CurrentlyPage = pageIndex;

            return View(memberInfoModel);
          
        }

        /// <summary>
        /// 获取驱动页面分页信息
        /// </summary>
        /// <param name="p">当前页码</param>
        /// <param name="count">总记录数</param>
        /// <returns>分页数据</returns>
        private int[] GetBPPageIndex(int p, int count)
        {
            // The page total is the ceiling of count divided by skip: 23 rows give 2 full pages
            // plus a remainder of 3, so 3 pages; 20 rows give exactly 2; 0 rows give 0.
            int pagesize = count / skip;
            int mod = count % skip;

            if (mod != 0)
            {
                pagesize++;
            }

            int[] bpPageIndex = new int[2];

            // The offset is not checked against the page total. Page 2 gives 10, and a page past
            // the end still gives an offset, which then returns an empty page.
            int start = (p - 1) * skip;

            bpPageIndex[0] = start;
            bpPageIndex[1] = pagesize;

            return bpPageIndex;

        }

        /// <summary>
        /// Overwrites the profile fields of the member whose Account equals the posted Account. A
        /// field missing from the form is stored as an empty string, not left unchanged. The
        /// outcome is shown on the shared MemberMessage view through ViewData.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        [AuthFilter]
        public ActionResult MemberDetails(FormCollection  formValue)
        {
            //会员View
            string account = formValue["Account"] ?? String.Empty;
            MembersInfo mem = db.MembersInfo.Where(s => s.Account == account).FirstOrDefault();
            if (mem != null)
            {
                mem.PassWord = formValue["PassWord"] ?? String.Empty;
                mem.RealName = formValue["RealName"] ?? String.Empty;
                mem.Sex = formValue["Sex"] ?? String.Empty;
                mem.Email = formValue["Email"] ?? String.Empty;
                mem.Mobile = formValue["Mobile"] ?? String.Empty;
                mem.Phone = formValue["Phone"] ?? String.Empty;
                mem.PostCode = formValue["PostCode"] ?? String.Empty;
                mem.Address = formValue["Address"] ?? String.Empty;
                // UpdateObject marks the tracked entity as modified; nothing is sent until
                // SaveChanges.
                db.UpdateObject(mem);
                db.SaveChanges();

                ViewData["Message"] = "更新成功!!!";
            }
            else
            {
                ViewData["Message"] = "没有此会员!!!";
            }

            return View("MemberMessage");
        }

        /// <summary>
        /// Deletes the member given by MemberID together with the first level row that has the same
        /// ID. Both deletions are queued before the single SaveChanges call.
        /// </summary>
        [AuthFilter]
        /// <summary>
        /// 会员管理-删除会员
        /// </summary>
        /// <returns></returns>
        public ActionResult DeleteMember()
        {
            int mId = ConvertInt.ConvertToInt.GetInt(Request["MemberID"] ?? "", 0);
                
            MembersInfo mem = db.MembersInfo.Where(s => s.MemberID == mId).FirstOrDefault();
            if (mem != null)
            {

                db.DeleteObject(mem);

                MemberLevel memberLevel = new MemberLevel();
                // Only the first matching level row is queued for deletion.
                memberLevel = db.MemberLevel.Where(c => c.MemberID == mId).FirstOrDefault();
                if (memberLevel != null)
                {
                    db.DeleteObject(memberLevel);
                }

                db.SaveChanges();
                ViewData["Message"] = "删除成功!!!";
            }
            else
            {
                ViewData["Message"] = "没有此会员!!!";
            }

            return View("MemberMessage");
        }


        /// <summary>
        /// 会员管理-提示页面
        /// </summary>
        /// <returns></returns>

        public ActionResult MemberMessage()
        {
            // Renders the message page directly. The update and delete actions reuse this view
            // with ViewData set.
            return View();
        }

        #region  预约结束
        /// <summary>
        /// 预约列表
        /// </summary>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult ReserveList()
        {
            // Lists reservations by state: type 1 and type 2 select those states, and any other
            // value, including none, selects state 0. When begintime is given, the list is
            // narrowed to that one calendar day.
            string type = Request["type"];
            string pageindex = Request["pageindex"];
            string BeginTime = Request["begintime"];

            DateTime? nowBTime = new DateTime?();
            DateTime? nowETime = new DateTime?();

            if (BeginTime != "" && BeginTime != null)
            {
                // Appending these times to the date string gives the first and last second of that
                // day, and the filters below include both ends.
                nowBTime = Convert.ToDateTime(BeginTime + " 00:00:00");
                nowETime = Convert.ToDateTime(BeginTime + " 23:59:59");
            }

            int count = 0;
            int pageIndex = 1;
            MemberReserveModel mrm = new MemberReserveModel();
           
            int[] bpindex = new int[2];

            if (pageindex != "" && pageindex != null)
            {
                // A non-numeric pageindex makes Convert.ToInt32 throw a FormatException.
                pageIndex = Convert.ToInt32(pageindex);
            }

            //已预约
            if (type == "1")
            {
                if (BeginTime != "" && BeginTime != null)
                {
                    // The count uses the same filter as the page query below, so AllPage matches
                    // the rows being paged.
                    var countQuery = db.MemberReserve
                     .Where(c => c.state == "1" && c.ReserveDate >= nowBTime && c.ReserveDate <= nowETime);
                    count = countQuery.Count();
                  bpindex = GetBPPageIndex(pageIndex, count);


                    var  query = db.MemberReserve
                     .Where(c => c.state == "1" && c.ReserveDate >= nowBTime && c.ReserveDate <= nowETime)
                     .OrderByDescending(mm => mm.ReserveDate)
                     .Skip(bpindex[0]).Take(skip).ToList();


                     mrm.listReserves = query;
                }
                else
                {
                    var memberReseve = db.MemberReserve.Where(c => c.state == "1");
                    count = memberReseve.Count();
                    bpindex = GetBPPageIndex(pageIndex, count);


                    var query = memberReseve.OrderByDescending(mm => mm.ReserveDate)
                        .Skip(bpindex[0]).Take(skip).ToList();

                    mrm.listReserves = query;
                }
                // The model returns type, page and date so the view gets the same filter it was
                // built from.
                mrm.type = "1";
                mrm.AllPage = bpindex[1];
                mrm.CurrentlyPage = pageIndex;
                mrm.BeginTime = BeginTime;
                return View(mrm);

            }
            //已送达
            else if (type == "2")
            {
                
                if (BeginTime != "" && BeginTime != null)
                {
                    var countQuery = db.MemberReserve
                      .Where(c => c.state == "2" && c.ReserveDate >= nowBTime
                        && c.ReserveDate <= nowETime);
                    count = countQuery.Count();
                    bpindex = GetBPPageIndex(pageIndex, count);


                    var query = db.MemberReserve
                      .Where(c => c.state == "2" && c.ReserveDate >= nowBTime
                        && c.ReserveDate <= nowETime)
                        .OrderByDescending(mm => mm.ReserveDate)
                    .Skip(bpindex[0]).Take(skip).ToList();

                    mrm.listReserves = query;
                }
                else
                {
                    var memberReseve =
                        db.MemberReserve.Where(c => c.state == "2");
                    count = memberReseve.Count();
                    bpindex = GetBPPageIndex(pageIndex, count);

                    var query = memberReseve
                        .OrderByDescending(mm => mm.ReserveDate)
                        .Skip(bpindex[0]).Take(skip).ToList();

                    mrm.listReserves = query;
                }
                mrm.type = "2";
                mrm.AllPage = bpindex[1];
                mrm.CurrentlyPage = pageIndex;
                mrm.BeginTime = BeginTime;
                return View(mrm);
            }
            else
            {
                if (BeginTime != "" && BeginTime != null)
                {
                    var countQuery = db.MemberReserve
                       .Where(c => c.state == "0" && c.ReserveDate >= nowBTime && c.ReserveDate <= nowETime);


                    count = countQuery.Count();
                    bpindex = GetBPPageIndex(pageIndex, count);

                    var query = db.MemberReserve
                    .Where(c => c.state == "0" && c.ReserveDate >= nowBTime && c.ReserveDate <= nowETime)
                     .OrderByDescending(mm => mm.ReserveDate)
                    .Skip(bpindex[0]).Take(skip).ToList();

                    mrm.listReserves = query;
                }
                else
                {
                    var memberReseve = db.MemberReserve.Where(c => c.state == "0");
                    count = memberReseve.Count();
                    bpindex = GetBPPageIndex(pageIndex, count);

                    var query = memberReseve
                        .OrderByDescending(mm => mm.ReserveDate)
                        .Skip(bpindex[0]).Take(skip).ToList();

                    mrm.listReserves = query;
                }
                // Requests whose type is neither 1 nor 2 are reported back as type 0.
                mrm.type = "0";
                mrm.AllPage = bpindex[1];
                mrm.CurrentlyPage = pageIndex;
                mrm.BeginTime = BeginTime;
                return View(mrm);
            }

        }

        /// <summary>
        /// 会员处理预约
        /// </summary>
        /// <param name="rid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult HandleReserve(string rid, string sid)
        {

            // Changes the state of one reservation, but only while it is still in state 0.
            // Reservations already in another state are left as they are, and the action just
            // redirects. rid goes through GetInt with 1 as the second argument.
            MemberReserve mr = db.MemberReserve.Where(c => c.RID == ConvertInt.ConvertToInt.GetInt(rid, 1)).FirstOrDefault();
            if (mr != null)
            {
                if (mr.state == "0")
                {
                    switch (sid)
                    {
                        case "1": mr.state = "1"; break;
                        case "2": mr.state = "2"; break;
                        case "10": mr.state ="10"; break;
                        default: mr.state = "0"; break;
                    }
                    // This assignment runs after the switch, so the stored state always ends up
                    // equal to sid as given, whatever branch the switch took.
                    mr.state = sid;
                    db.UpdateObject(mr);
                    db.SaveChanges();
                }
            }
            // The redirect is built from the current request's host and port, over http, and opens
            // the list for the state just chosen.
            string url=Request.Url.Authority;

            return Redirect("http://" + url + "/Member/ReserveList?type=" + sid);
        }
        /// <summary>
        /// 删除预约
        /// </summary>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult DeleteReserve()
        {

            // Removes every reservation dated on or before the cutoff from getDate. Each deletion
            // is only queued inside the loop, and all of them are sent by the one SaveChanges
            // after it.
            var query = db.MemberReserve.Where(c => c.ReserveDate <= getDate());
            foreach (var item in query)
            {
                db.DeleteObject(item);
            }
            db.SaveChanges();
            return RedirectToAction("ReserveList");
        }


        /// <summary>
        /// Returns midnight of the same day three months earlier, clamping the day to the length of
        /// the target month. From day 31 of month 5, the target is month 2, which has 28 or 29
        /// days, so the day becomes 28 or 29.
        /// </summary>
        public DateTime getDate()
        {
            DateTime nowtime = DateTime.Now;
            int nowyear = nowtime.Year;
            int nowmonth = nowtime.Month;
            int nowday = nowtime.Day;
            int pastMonth = nowmonth - 3;
            // A result of zero or less means the target falls in the previous year: month 1 minus
            // 3 gives -2, and adding 12 gives month 10 of the year before.
            if (pastMonth > 0)
            {
                // Convert.ToDateTime parses the year-month-day string, and the resulting time of
                // day is 00:00.
                return Convert.ToDateTime(nowyear + "-" + pastMonth + "-" + Math.Min(nowday, DateTime.DaysInMonth(nowyear, pastMonth)));
            }
            else
            {
                return Convert.ToDateTime((nowyear - 1) + "-" + (pastMonth + 12) + "-" + Math.Min(nowday, DateTime.DaysInMonth(nowyear - 1, pastMonth + 12)));
            }
        }
        #endregion

        #region 预约通知
        /// <summary>
        /// Summarises booked reservations (state 1) by goods, either for all of them or for the
        /// single category chosen by id. The category list is built from the MemberId values of
        /// booked reservations, matched against BrandID in the product service. As a result, only
        /// brands that have at least one booked reservation appear.
        /// </summary>
        [AuthFilter]
        public ActionResult CategoryList(string id)
        {
            // Context for the product service, created on each call from the url field.
            wwwService.wwwEntities db2 = new wwwService.wwwEntities(new Uri(url));

            var model = new CategoryModel();
            var cateLst = new List<Categorys>();
            var resList = new List<Reservers>();
            
            int cid = ConvertInt.ConvertToInt.GetInt(id, 0);

            var bookedReserves = db.MemberReserve.Where(c => c.state == "1").ToList();
            
            var brandIdList=bookedReserves.Select(cc => cc.MemberId).ToList();
            int [] brandIds=brandIdList.Distinct().ToArray();

            // All brands are downloaded with ToList and then filtered in memory against the
            // distinct IDs.
            var brand = db2.Brand.ToList().Where(o => brandIds.Contains(o.BrandID));

            foreach (var item in brand)
            {
                Categorys c=new Categorys();
                c.id = Convert.ToString(item.BrandID);
                c.name = item.BrandName;
                cateLst.Add(c);
            }

            // An id that is not among the listed brands resets cid to 0 and leaves the goods list
            // empty, rather than showing all goods.
            if (cid != 0)
            {
                var bran = cateLst.Where(c => c.id == Convert.ToString(cid)).FirstOrDefault();
                if(bran != null)
                {  
                    var reserves=db.MemberReserve.Where(c=>c.MemberId==cid && c.state=="1").ToList();
                    // Each group is one goods item. GoodNum is the sum of Number, MemberNum counts
                    // the reservation rows, and dateTime is the earliest ReserveDate as text.
                    // Three rows with Numbers 2, 1 and 4 give GoodNum 7 and MemberNum 3.
                    var goodsGroups = reserves.GroupBy(c => c.GoodsId);
                    foreach (var item in goodsGroups)
                    {
                        Reservers rs = new Reservers();
                        rs.GoodName = item.FirstOrDefault().GoodsName;
                        rs.GoodSN = item.FirstOrDefault().GoodsId;
                        rs.GoodNum = item.Sum(c => c.Number);
                        rs.dateTime = item.OrderBy(c => c.ReserveDate).FirstOrDefault().ReserveDate.ToString();
                        rs.MemberNum = item.Count();
                        resList.Add(rs);
                    }
                    // Goods with the largest booked quantity come first.
                    resList = resList.OrderByDescending(c => c.GoodNum).ToList();
                }
                else
                {
                    cid = 0;
                   
                }
            }
            else
            {
                 // With no category chosen, every booked reservation is grouped in the same way.
                 var reserves = db.MemberReserve.Where(c => c.state == "1").ToList();
                 var goodsGroups = reserves.GroupBy(c => c.GoodsId);
                 foreach (var item in goodsGroups)
                 {
                    Reservers rs = new Reservers();
                    rs.GoodName = item.FirstOrDefault().GoodsName;
                    rs.GoodSN = item.FirstOrDefault().GoodsId;
                    rs.GoodNum = item.Sum(c => c.Number);
                    rs.dateTime = item.OrderBy(c => c.ReserveDate).FirstOrDefault().ReserveDate.ToString();
                    rs.MemberNum = item.Count();
                    resList.Add(rs);
                 }
                resList = resList.OrderByDescending(c => c.GoodNum).ToList();

            }


            model.cateList = cateLst;
            model.resList = resList;
            model.cid = cid.ToString();

            return View(model);
        }

        /// <summary>
        /// Deletes every booked reservation for goods gid, calling SaveChanges after each deletion.
        /// It then opens the SendSuccess page with cid passed along.
        /// </summary>
        [AuthFilter]
        public ActionResult BatchChange(string gid,string sid,string cid)
        {
            List<MemberReserve> query = db.MemberReserve.Where(c => c.state == "1" && c.GoodsId == gid).ToList();

            if (query != null && query.Count() != 0)
            {
                foreach (var item in query)
                {
                    db.DeleteObject(item);
                    db.SaveChanges();
                }

            }
            return Redirect("/Member/SendSuccess?cid="+cid);
            
        }



        /// <summary>
        /// Collects the mobile numbers from booked reservations of goods gid for the phone view,
        /// and puts cid into goodsName. When nothing matches, the model is returned without a list.
        /// </summary>
        [AuthFilter]
        public ActionResult ReservePhone(string gid,string cid)
        {
            var pmodel = new PhoneModel();

            List<MemberReserve> query = db.MemberReserve.Where(c =>  c.GoodsId == gid && c.state=="1").ToList();
            if(query != null && query.Count() > 0)
            {
                var lstPhone = new List<string>();
                foreach(var item in query)
                {
                     // One entry per reservation row, so a number with two bookings appears twice.
                     lstPhone.Add(item.Mobile);
                }
                pmodel.listSend = lstPhone;
                pmodel.goodsName = cid;
            }
          return View(pmodel);
        }
        /// <summary>
        /// Writes the given phone numbers, one per line, to a new text file under ~/Excel. It then
        /// streams that file back as a download and ends the response. The file name is today's
        /// date as yyyyMMdd followed by a random number below 10000.
        /// </summary>
        [AuthFilter]
        public void SetMemberExcel(List<string> phone)
        {
            //获取绝对路径
                string path =Server.MapPath("~/Excel/") + DateTime.Today.ToString("yyyyMMdd") + new Random(DateTime.Now.Millisecond).Next(10000).ToString() + ".txt";

            //组件一个流 指向 path 文件
                System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                Response.Clear();
                // With buffering off, output goes to the client as it is written.
                Response.Buffer = false;
                Response.ContentEncoding = System.Text.Encoding.UTF8;
                Response.AppendHeader("Content-Disposition", "attachment;filename=" + Server.UrlEncode(path));
                Response.ContentType = "text/plain";
            //创建一个以fs为指向的StreamWriter
            System.IO.StreamWriter writer = new System.IO.StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
                        // The writer created above encodes each line as gb2312.
                        foreach (String str in phone)
                        {
                            writer.WriteLine(str);
                        }
                // Closing the writer also closes the file stream. This must happen before
                // WriteFile reads the file back.
                writer.Close();
                Response.WriteFile(path);
                // Response.End stops the request after the file is sent. In ASP.NET this raises a
                // ThreadAbortException, which the runtime handles.
                Response.End();
           
        }
        #endregion



        

        /// <summary>
        /// 删除预约
        /// </summary>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult DelReserve(string rid)
        {
            // rid goes through GetInt with 0 as the second argument. When no reservation matches,
            // nothing is deleted and the list is shown again.
            int rids = ConvertInt.ConvertToInt.GetInt(rid, 0);
            MemberReserve mr = db.MemberReserve.Where(c => c.RID == rids).FirstOrDefault();

            if(mr != null)
            {
                db.DeleteObject(mr);
                db.SaveChanges();
            }
            return RedirectToAction("ReserveList");
        }



        /// <summary>
        /// 群发短信
        /// </summary>
        /// <returns></returns>
        [ValidateInput(false)]
        [AcceptVerbs(HttpVerbs.Post)]
        [AuthFilter]
        public ActionResult PhoneSender()
        {
            
            //获取发送短信的会员
            List<string> listMobile = new List<string>();
            // Sends MText to the comma-separated numbers in MemberPhone. ValidateInput(false)
            // turns off ASP.NET request validation for this post, so the text may contain
            // characters that validation would otherwise reject.
            List<string> error = new List<string>();
            string MemberPhone = Request["MemberPhone"];
            string MText = Request["MText"];
            string cid = Request["cid"];
            // Empty pieces from leading, trailing or doubled commas are dropped: "a,,b," yields a
            // and b.
            string[] strLst = MemberPhone.Split(',');
            foreach(string sr in strLst)
            {
                if (sr != null && sr != "")
                {
                    listMobile.Add(sr);
                }
            }

            SendObject send=new SendObject();
            // The list and the text go to SendObject unchanged. cid is only carried through to the
            // confirmation page.
            send.SendMessage(listMobile, MText);

            return Redirect("/Member/SendSuccess?cid="+cid);
        }

        /// <summary>
        /// Confirmation page used after sending or after batch deletion. cid is passed on, as an
        /// empty string when it is absent.
        /// </summary>
        public ActionResult SendSuccess()
        {
            ResultModel result = new ResultModel();
            result.cid = Request["cid"] ?? String.Empty;
            return View(result);
        }

        /// <summary>
        /// Pages through TempMemberReserve rows, optionally limited to those added on the begintime
        /// day. The filter uses AddTime, while the ordering uses ReserveDate, newest first.
        /// </summary>
        [AuthFilter]
        public ActionResult DeleteView()
        {
            string BeginTime = Request["begintime"];
            string pageindex = Request["pageindex"];
            int count = 0;
            int pageIndex = 1;
            #region 判断时间
            DateTime? nowBTime = new DateTime?();
            DateTime? nowETime = new DateTime?();

            if (BeginTime != "" && BeginTime != null)
            { 
                nowBTime=Convert.ToDateTime(BeginTime+" 00:00:00");
                nowETime=Convert.ToDateTime(BeginTime+" 23:59:59");
            }
            #endregion
            DeleteModel memberInfoModel = new DeleteModel();
            int[] bpindex = new int[2];

            if (pageindex != "" && pageindex != null)
            {
                // As in ReserveList, a non-numeric pageindex makes Convert.ToInt32 throw.
                pageIndex = Convert.ToInt32(pageindex);
            }

            if (BeginTime != "" && BeginTime != null)//时间存在
            {
                var countQuery = db.TempMemberReserve.Where(c => c.AddTime >= nowBTime && c.AddTime <=nowETime);
                count = countQuery.Count();
                bpindex = GetBPPageIndex(pageIndex, count);

                var query = db.TempMemberReserve.Where(c => c.AddTime >= nowBTime && c.AddTime <=nowETime)
                     .OrderByDescending(mm => mm.ReserveDate).Skip(bpindex[0]).Take(skip);


                List<TempMemberReserve> tReserves = query.ToList();
                memberInfoModel.listReserves = tReserves;
            }
            else
            {
                var temp = db.TempMemberReserve;
                count = temp.Count();
                bpindex = GetBPPageIndex(pageIndex, count);

                var query = temp.OrderByDescending(mm => mm.ReserveDate).Skip(bpindex[0]).Take(skip);
                List<TempMemberReserve> tReserves = query.ToList();
                memberInfoModel.listReserves = tReserves;
            }
            memberInfoModel.AllPage = bpindex[1];
            memberInfoModel.CurrentlyPage = pageIndex;
            memberInfoModel.BeginTime = BeginTime;
            return View(memberInfoModel);
        }

        #region  会员等级
        /// <summary>
        /// Shows an empty level model for the search form; the POST overload below fills it.
        /// </summary>
        [AuthFilter]
        public ActionResult MemberLevel()
        {
            LevelModel lm = new LevelModel();
            return View(lm);
        }

        /// <summary>
        /// 查询会员等级
        /// </summary>
        /// <returns></returns>
        [AuthFilter]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult MemberLevel(FormCollection formValues)
        {
            // Looks up the level row for the posted uid and gets its point total from getSum. A
            // uid of 0, or a uid with no level row, leaves the model empty and sets the message.
            LevelModel lm = new LevelModel();
            MemberLevel ml = new MemberLevel();
            int uid = ConvertInt.ConvertToInt.GetInt(formValues["uid"], 0);
            if (uid == 0)
            {
                ViewData["Message"] = "没有此会员的信息";
            }
            else
            {
                
                    ml = db.MemberLevel.Where(c => c.MemberID == uid).FirstOrDefault();
                
                
                if (ml == null)
                {
                    ViewData["Message"] = "没有此会员的信息";
                }
                else
                {
                    lm.memberLevel = ml;

                    // Same getSum call as in MemberShow, with the ID inside single quotes.
                    Uri url = new Uri(svc+"getSum?uid='" + uid + "'");
                    lm.memberIntegral = db.Execute < int>(url).First();
                }
            }
            return View(lm);
        }

        /// <summary>
        /// 查询会员交易记录
        /// </summary>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult MemberOrders()
        {
            // Lists a member's orders that have either of the two status values, newest AddTime
            // first, ten per page.
            OrderModel models = new OrderModel();
            string tempuid = (Request["MemberID"]??"").Trim();
            // Convert.ToInt32 throws on an empty or non-numeric MemberID, so this action needs the
            // parameter.
            int uid =Convert.ToInt32(tempuid);
            models.MemberID = tempuid;

            int count = 0;
            int pageIndex = 1;

            int[] bpindex = new int[2];
            string tempCurrentPage = (Request["PageIndex"] ?? "").Trim();
            if (tempCurrentPage != "")
            {
                pageIndex =ConvertInt.ConvertToInt.GetInt(tempCurrentPage, 1);
            }

            var order = odb.Order.Where(c => c.UserID == uid)
               .Where(mm => mm.OrderStatus == "配货中" || mm.OrderStatus == "完成")
                .OrderByDescending(c => c.AddTime);
            count = order.Count();
            bpindex = GetBPPageIndex(pageIndex, count);


            var query = order
                .Skip(bpindex[0]).Take(skip);

            List<Order> listOrder = query.ToList();
           

            models.listOrder = listOrder;
            models.AllPage = bpindex[1];
            models.CurrentlyPage = pageIndex;
            return View(models);
        }

        /// <summary>
        /// Counts members per level code. All level rows are loaded and grouped in memory. Codes 0
        /// through 15 that have no rows are then added with a count of 0 and the name from
        /// LevelConfig. The view therefore always gets these sixteen codes, plus any other codes
        /// found in the data, sorted by code.
        /// </summary>
        [AuthFilter]
        public ActionResult getAllMemberLevel()
        {
            MemberLevelModel memberLevel = new MemberLevelModel();
            var query = db.MemberLevel.ToList().GroupBy(c=>c.LevelCode).ToList();
            List<MemberLevelItem> listItem = new List<MemberLevelItem>();
            MemberLevelItem item;
            foreach(var group in query)
            {
                item = new MemberLevelItem();
                item.LevelNum = group.Count();
                // Name and code come from the first row of each group, so rows sharing a code are
                // treated as sharing a name.
                item.LevelCode = group.FirstOrDefault().LevelCode;
                item.LevelName = group.FirstOrDefault().LevelName;
                listItem.Add(item);
            }
            for (int i = 0; i <= 15; i++)
            {
                var levelItem = listItem.Where(c => c.LevelCode == i).FirstOrDefault();
                if (levelItem == null)
                {
                    item = new MemberLevelItem();
                    item.LevelNum = 0;
                    item.LevelCode = i;
                    // Every missing code needs a LevelConfig row. Without one, FirstOrDefault
                    // returns null and reading LevelName throws.
                    item.LevelName = db.LevelConfig.Where(c => c.LevelCode == i).FirstOrDefault().LevelName;
                    listItem.Add(item);
                }
            }
            listItem=listItem.OrderBy(c=>c.LevelCode).ToList();
            memberLevel.memberLevelItem = listItem;
            return View(memberLevel);
        }
        #endregion

        #region  会员统计
        /// <summary>
        /// 会员统计
        /// </summary>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult getAllMemberPoint()
        {
            // Buckets members by point total. All PointOperDetail rows are loaded, summed per
            // MemberID, and counted into four ranges.
            MemberPointModel memberPoint = new MemberPointModel();



            List<MemberPointItem> listItem = new List<MemberPointItem>();

            MemberPointItem point1 = new MemberPointItem();
            MemberPointItem point2 = new MemberPointItem();
            MemberPointItem point3 = new MemberPointItem();
            MemberPointItem point4 = new MemberPointItem();
            var query = db.PointOperDetail.ToList().GroupBy(c=>c.MemberID);
            List<int?> memberPoints = new List<int?>();
            foreach (var group in query)
            {
                memberPoints.Add(group.Sum(c=>c.OperPoint));
            }
            // Each range includes its lower bound and excludes its upper one: 999 counts in the
            // first, 1000 in the second, 4999 in the third and 5000 in the last. Members whose
            // operations total below 1, including zero or negative totals, fall into no range.
            point1.PointNum = memberPoints.Where(c => c >= 1 && c < 1000).Count();
            point1.PointName = "1-1000积分会员数";
            listItem.Add(point1);

            point2.PointNum = memberPoints.Where(c => c >= 1000 && c < 2000).Count();
            point2.PointName = "1000-2000积分会员数";
            listItem.Add(point2);

            point3.PointNum = memberPoints.Where(c => c >= 2000 && c < 5000).Count();
            point3.PointName = "2000-5000积分会员数";
            listItem.Add(point3);

            point4.PointNum = memberPoints.Where(c => c >= 5000).Count();
            point4.PointName = "5000以上积分会员数";
            listItem.Add(point4);
            memberPoint.listMemberPointItem = listItem;
            return View(memberPoint);
        }

        #endregion


        /// <summary>
        /// 积分明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult PointDetail(string id)
        {

            // Lists every point operation of member id, with no paging. Convert.ToInt32 gives 0
            // for a null id and throws for non-numeric text.
            PointDetailModel model = new PointDetailModel();

            int uids=Convert.ToInt32(id);
            var lst=new List<PointOperDetail>();
            lst=db.PointOperDetail.Where(c=>c.MemberID==uids).ToList();
            model.listPoint=lst;
            return View(model);

        }

    }
}
