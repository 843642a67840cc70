/*
 * Serves two pages for finished orders: a paged, filtered list of order bills and a per-driver
 * settlement report for one day. SearchOrderBill reads query-string filters and narrows an
 * OrderBill query step by step. It then counts and sums the filtered set and takes one page, using
 * GetBPPageIndex and the shared pageSize. Both actions turn plain date strings into day bounds
 * through setBTime and setETime. The report action groups FinishOrder rows by driver, reads each
 * driver's CheckOutOrder row for the day and totals them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;
using SalesManager;
using ElreVio.Models.FinOrder;
using ConvertInt;
using System.Data.Objects.DataClasses;
using System.Data;

namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {
        [AuthFilter]
        public ActionResult SearchOrderBill()
        {
            // An empty UType falls back to the "已收款" state further down.
            var state = Request["UType"] ?? "";

            var model = new SearchOrderModel();

            var pageIndex = 1;
            var index = new int[2];

            if ((Request["PageIndex"] ?? "") != "")
            {
                pageIndex = Convert.ToInt32(Request["PageIndex"]);
            }
            var name = Request["Uname"] ?? "";
            // A value of 0 means no order-number filter is applied.
            var orderSn = ConvertToInt.GetInt(Request["orderSn"], 0); 
            var bTime = Request["bTime"] ?? "";
            var eTime = Request["eTime"] ?? "";
           
            var core = new CoreBusinessEntities();
            IQueryable<OrderBill> result = null;
            result = core.OrderBill;
            // Only when both dates are given is the ten-day limit checked. Otherwise the range
            // starts at setBTime(bTime) and ends today; an empty bTime parses as a bare time,
            // which falls on today.
            if (bTime != "" & eTime != "")
            {
                var nowTime = setBTime(bTime);
                var endTime = setETime(eTime);

                var now = System.DateTime.Now.AddDays(-10);
                // With now at the 20th, a start date of the 9th is older than the 10th and
                // redirects to the message page instead of querying.
                if (nowTime < now)
                {
                    return Redirect("/TipInfo/Message/记录已删除，无法查看");
                }

                result = core.OrderBill.Where(c => c.PayTime >= nowTime & c.PayTime <= endTime);
                // The model keeps the dates without zero padding, e.g. "2024-3-5", so the view can
                // echo the range back.
                model.BTime = nowTime.Year + "-" + nowTime.Month + "-" + nowTime.Day;
                model.ETime = endTime.Year + "-" + endTime.Month + "-" + endTime.Day;
            }
            else
            {
                var endTime = System.DateTime.Now.ToShortDateString();
                var StartTime = setBTime(bTime);
                var EndTIme = setETime(endTime);

                result = core.OrderBill.Where(c => c.PayTime >= StartTime & c.PayTime <= EndTIme);
                model.BTime = StartTime.Year + "-" + StartTime.Month + "-" + StartTime.Day;
                model.ETime = EndTIme.Year + "-" + EndTIme.Month + "-" + EndTIme.Day;
            }

            if (state != "")
            {
                result = result.Where(c => c.State == state);
                model.state = state;
            }
            else
            {
                result = result.Where(c=>c.State=="已收款");
                model.state = "已收款";
            }

            // "全部" acts as the all-drivers choice, the same as an empty name.
            if (name != "" & name != "全部")
            {
                result = result.Where(c => c.DriverName == name);
            }
            if (orderSn != 0)
            {
                result = result.Where(c=>c.OrderSN == orderSn);
            }

            int allcount = result.Count();
           // The guard keeps Sum off an empty set, since LINQ to Entities throws when summing a
           // non-nullable decimal over no rows.
           if(result != null && result.Count() != 0)
            {
                model.allTotal = result.Sum(c => c.AllAccount);
            }
            else
            {
                model.allTotal = new decimal(0);
            }
            index = GetBPPageIndex(pageIndex, allcount);
            
            // LINQ to Entities needs the OrderByDescending before Skip. The newest payments come
            // first, and the offset comes from GetBPPageIndex.
            var list = result.Select(mm => mm).OrderByDescending(mm => mm.PayTime).Skip(index[0]).Take(pageSize).ToList();
            model.listBill = list; 
            if(name != "")
            {
                model.name = name;
            }
            else
            {
                model.name = "全部";
            }
            model.allPage = index[1]; 
            model.pageIndex = pageIndex;
            model.allCount = allcount;

            // Only operators whose op_limit is "1" are offered as driver choices in the view.
            model.listOperator = core.Operator.Where(c => c.op_limit =="1").ToList();
            if(orderSn != 0)
            {
                model.orderSn = orderSn;
            }
            core.Dispose();
            return View(model);
        }
         //根据得到分页记录的开始位置和对应要显示的页数
         private int[] GetBPPageIndex(int p, int count)
         {
             // Index[0] is the row offset for Skip and Index[1] is the total page count. Example:
             // count 45 and pageSize 20 give 2 full pages plus a remainder of 5, so 3 pages; p = 3
             // gives offset 40. A count of 0 gives 0 pages.
             var Index = new int[2];
             var pageCount = count / pageSize;
             var remainder = count % pageSize;
             if (remainder != 0)
             {
                 pageCount = pageCount + 1;
             }
             var index = (p - 1) * pageSize;
             Index[0] = index;
             Index[1] = pageCount;
             return Index;
         }
         public DateTime setBTime(string bTime)
         {
             // The day's lower bound is 00:00:01. Convert.ToDateTime parses with the current
             // culture and throws FormatException on an unparsable date.
             return Convert.ToDateTime(bTime + " 00:00:01");
         }

         public DateTime setETime(string eTime)
         {
             // Pairs with setBTime to span one whole day down to the last full second.
             return Convert.ToDateTime(eTime + " 23:59:59");
         }

        [AuthFilter]
        public ActionResult SetReport()
        {
            // An empty list lets the view render before any date has been posted.
            var rmodel = new SetReportModel();
            var relist = new List<ReportModel>(); 
            rmodel.listReport = relist;
            return View(rmodel);
        }

        [HttpPost]
        [AuthFilter]
        public ActionResult SetReport(FormCollection formValues)
        {
            // Report dates older than 30 days are refused, a wider window than the bill search
            // uses.
            var time = System.DateTime.Now.AddDays(-30);
            var core = new CoreBusinessEntities();
            var now = System.DateTime.Now;
            var re = formValues["reStr"] ?? "";
            var nowTime = "";
            if (re != "")
            {
                nowTime = re;
            }
            else
            {
                nowTime = now.ToShortDateString(); 
            } 
            // Both bounds come from the same date string, so the report always covers exactly one
            // day.
            var endTIme = setETime(nowTime);
            var beginTIme = setBTime(nowTime);
            if (beginTIme < time)
            {
                return Redirect("/TipInfo/Message/记录已删除，无法查看");
            }

            var model = new SetReportModel(); 
             // Drivers with an order still in "快递中" or crossed after the start of the day are
             // grouped by name. Each group key becomes one driver.
             var result = core.FinishOrder.Where(c => c.State=="快递中" || (c.CrossTime > beginTIme)).GroupBy(c=>c.DriversName);
             var listTN = new List<string>();
             var listCN = new List<string>();
             var list = new List<ReportModel>();
            foreach(var item in result)
            {
                var DName = item.Key;

                // Both branches add the driver to listTN, so it holds every grouped driver. listCN
                // only collects drivers with no order crossed within the day.
                var crossedOrder = core.FinishOrder.Where(c=>(c.CrossTime >= beginTIme & c.CrossTime <= endTIme) & c.DriversName == DName).FirstOrDefault();
                if(crossedOrder != null)
                {
                    listTN.Add(DName);
                }
                else
                {
                    listTN.Add(DName);
                    listCN.Add(DName);
                }
              
            }

            foreach (var driverName in listTN)
            { 
                 // This runs one query per driver, and the AddTime range excludes the exact start
                 // instant. A driver with no checkout row that day gets no report line.
                 var checkOut = core.CheckOutOrder.Where(c => (c.AddTime > beginTIme & c.AddTime <= endTIme) & c.DriversName == driverName).FirstOrDefault();
                 if(checkOut != null)
                 { 
                     var rModel = new ReportModel();
                     rModel.AliPayMoney = checkOut.AliPay;
                     rModel.CancelMoney = checkOut.CancelPrice;
                     rModel.CancelNumber = checkOut.CancelNumber;
                     rModel.CashMoney = checkOut.XianPrice;
                     rModel.DName = checkOut.DriversName;
                     rModel.HuanMoney = checkOut.HuanPay;
                     rModel.MustMoney = checkOut.ShouldAccept;
                     // MustRealMoney and RealMoney both take RealAccept.
                     rModel.MustRealMoney = checkOut.RealAccept;
                     rModel.MustSendNumber = checkOut.ShouldNumber;
                     rModel.ExchangePrice = checkOut.ExchangePrice;
                     rModel.PosMoney = checkOut.PosPrice;
                     rModel.RealMoney = checkOut.RealAccept;
                     rModel.RealSendNumber = checkOut.RealNumber;
                     rModel.Vouchers = checkOut.DaiJinPrice;

                     // Example: 50 should-send, 3 cancelled and 45 delivered leave 2 remaining.
                     rModel.RemainingNumber = checkOut.ShouldNumber - checkOut.CancelNumber - checkOut.RealNumber;

                     rModel.daiPayPrice = checkOut.daiPayPrice;
                     rModel.chinaPayPrice = checkOut.chinaPayPrice;
                     rModel.cashPayPrice = checkOut.cashPayPrice;
                     list.Add(rModel);
                 }
            }

            model.listTakeName = listTN;
            model.listCrossName = listCN;

            
            var allReport = new AllReportModel();
           
            // The totals are LINQ to Objects sums over the built rows, so an empty list yields
            // zeros rather than an exception.
            allReport.MustSendNumber = list.Sum(c=>c.MustSendNumber);
            allReport.MustMoney = list.Sum(c => c.MustMoney);
            allReport.RealSendNumber = list.Sum(c => c.RealSendNumber);
            allReport.RealMoney = list.Sum(c => c.RealMoney);
            allReport.RemainingNumber = list.Sum(c => c.RemainingNumber);
            allReport.CancelNumber = list.Sum(c => c.CancelNumber);
            allReport.CancelMoney = list.Sum(c => c.CancelMoney);
            // BuildTime carries the date string as posted, or today's short date when none was
            // given.
            allReport.BuildTime = nowTime;
            allReport.Vouchers = list.Sum(x=>x.Vouchers);
            allReport.PosMoney = list.Sum(x=>x.PosMoney);
            allReport.AliPayMoney = list.Sum(x=>x.AliPayMoney);
            allReport.HuanMoney = list.Sum(x=>x.HuanMoney);
            allReport.CashMoney = list.Sum(x=>x.CashMoney);

            allReport.allcashPayPrice = list.Sum(x=>x.cashPayPrice);
            allReport.ExchangePrice = list.Sum(x=>x.ExchangePrice);
            allReport.chinaPayPrice = list.Sum(x=>x.chinaPayPrice) ;
            allReport.daiPayPrice = list.Sum(x=>x.daiPayPrice);
           
            model.allReport = allReport;
            model.listReport = list;
            return View(model); 
        }
    }
}
