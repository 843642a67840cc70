/*
 * Searches orders for a sales manager across two sources: pending back orders from the remote
 * back-order service, limited to the last 60 days, and orders in the local database. Each
 * filled-in criterion runs its own queries and overwrites the lists and total left by an earlier
 * one, so only the last non-empty criterion decides the result. The two current-page lists are
 * merged into SearchOrderPro rows, each flagged through the warehouse stock-out lookup, and
 * rendered as one page of a PagingModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Help888.WebFramework;
using ElreVio.Models;
using ElreVio.Models.Order;
using ElreVio.OrderService;
using ElreVio.BackOrderService;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {

        [SalesManager.AuthFilter]//订单搜索
        public ActionResult OrderSearch()
        {
            // This cutoff is applied only to back-order queries; local orders are searched with no
            // date limit.
            var since = DateTime.Now.AddDays(-60);//当前时间减去60天的时间
            var orderSN = Server.HtmlDecode((Request["txtOrderSN"] ?? "").Trim());//订单
            var buyer = Server.HtmlDecode((Request["txtBuyer"] ?? "").Trim());//购买人
            var consignee = Server.HtmlDecode((Request["txtConsignee"] ?? "").Trim());//收货人
            var phone = Server.HtmlDecode((Request["phone"] ?? "").Trim());//收货人电话
            string tel = "";
            // A 12-character phone has its first character dropped, so "012345678901" becomes
            // "12345678901"; any other length is used as typed.
            if (phone.Length == 12)
            {
                tel = phone.Substring(1, phone.Length - 1);
            }
            else
            {
                tel = phone;
            }
            var brandName = Server.HtmlDecode((Request["brandName"] ?? "").Trim());//商品名称

            // These values are handed to the paging model, so page links repeat the same search;
            // the phone entry carries the trimmed tel, not the raw input.
            var searchlink = new Dictionary<string, string>();//定义连接
            searchlink.Add("txtOrderSN", orderSN);
            searchlink.Add("txtBuyer", buyer);
            searchlink.Add("txtConsignee", consignee);
            searchlink.Add("phone", tel);
            searchlink.Add("brandName", brandName);
            int currPage = 0;//当前页
            // A missing or empty page means page 1; any other value goes through Convert.ToInt32,
            // which throws on non-numeric text.
            string pageint = Request["page"];
            if (pageint == "" || pageint == null)
            {
                currPage = 1;
            }
            else
            {
                currPage = Convert.ToInt32(pageint);
            }
            List<BackOrder> shopOrders = new List<BackOrder>();//已成交（待确认）
            List<ElreVio.Models.Order.SearchOrderPro> results = new List<ElreVio.Models.Order.SearchOrderPro>();//临时合并列表
            List<Order> localOrders = new List<Order>();//已成交(已确认，付未款)
            int maxCount = 0;//总数量

            BackOrderEntities servicebackorder = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            CoreBusinessEntities dataDb = new CoreBusinessEntities();
            int sn;
            // An order number that is not a valid int skips this search, so the result stays empty
            // unless another criterion is set. The results here are not paged, and maxCount is the
            // sum of both lists.
            if (orderSN != "" && orderSN != null && int.TryParse(orderSN, out sn))//订单搜索（非整数的订单号查无订单）
            {
                localOrders = dataDb.Order.Where(o => o.OrderSN == sn).ToList();
                shopOrders = servicebackorder.BackOrder.Where(o => o.OrderSN == sn && o.OrderStatus == "待确认" && o.AddTime >= since).ToList();
                maxCount = shopOrders.Count() + localOrders.Count();
            }
            if (consignee != "" && consignee != null)//关键词搜索
            {
                // Paging is done separately in each source: with pSize 10, page 2 skips 10 and
                // takes up to 10 from each, so one page can hold up to 20 rows while maxCount is
                // the combined total.
                maxCount = servicebackorder.BackOrder.Where(o => o.Consignee == consignee && o.OrderStatus == "待确认" && o.AddTime >= since).Count() + dataDb.Order.Where(o => o.Consignee == consignee).Count();
                localOrders = dataDb.Order.Where(o => o.Consignee == consignee).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
                shopOrders = servicebackorder.BackOrder.Where(o => o.Consignee == consignee && o.OrderStatus == "待确认" && o.AddTime >= since).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
            }
            if (buyer != "" && buyer != null)//购买人搜索
            {
                // A digits-only buyer that fits in an int is matched against both the buyer name
                // and the UserID; anything else, including numbers too large for int, matches the
                // name only.
                string reg = @"^\d*$";
                int uid;
                if (System.Text.RegularExpressions.Regex.IsMatch(buyer, reg) && int.TryParse(buyer, out uid))
                {
                    maxCount = servicebackorder.BackOrder.Where(o => o.OrderStatus == "待确认" && o.AddTime >= since && (o.buyer == buyer || o.UserID == uid)).Count() + dataDb.Order.Where(o => (o.buyer == buyer || o.UserID == uid)).Count();
                    localOrders = dataDb.Order.Where(o => (o.buyer == buyer || o.UserID == uid)).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
                    shopOrders = servicebackorder.BackOrder.Where(o => o.OrderStatus == "待确认" && o.AddTime >= since && (o.buyer == buyer || o.UserID == uid)).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
                   
                }
                else
                {
                    maxCount = servicebackorder.BackOrder.Where(o => o.buyer == buyer && o.OrderStatus == "待确认" && o.AddTime >= since).Count() + dataDb.Order.Where(o => o.buyer == buyer).Count();
                    localOrders = dataDb.Order.Where(o => o.buyer == buyer).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
                    shopOrders = servicebackorder.BackOrder.Where(o => o.buyer == buyer && o.OrderStatus == "待确认" && o.AddTime >= since).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
                    
                }
            }
            if (tel != "" && tel != null)//手机号搜索
            {
                // The phone matches Tel exactly or appears anywhere inside Mobile.
                maxCount = servicebackorder.BackOrder.Where(o => o.OrderStatus == "待确认" && o.AddTime >= since && (o.Tel == tel || o.Mobile.Contains(tel))).Count() + dataDb.Order.Where(o => (o.Tel == tel || o.Mobile.Contains(tel))).Count();
                localOrders = dataDb.Order.Where(o => (o.Tel == tel || o.Mobile.Contains(tel))).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
                shopOrders = servicebackorder.BackOrder.Where(o => o.OrderStatus == "待确认" && o.AddTime >= since && (o.Tel == tel || o.Mobile.Contains(tel))).OrderByDescending(b => b.OrderID).Skip((currPage - 1) * pSize).Take(pSize).ToList();
            }
            
            if (brandName != "" && brandName != null)//商品名称搜索
            {
                var newBOrder = new List<BackOrder>();
                // All pending back orders in the 60-day window are loaded first, then their
                // details are queried one order at a time.
                var pendingOrders = servicebackorder.BackOrder.Where(a => a.OrderStatus == "待确认" && a.AddTime >= since).ToList();
                foreach (var item in pendingOrders)
                {
                    try
                    {
                        // An order is kept if any detail line's goods name contains the text; an
                        // exception for one order is ignored and that order is left out.
                        var detail = servicebackorder.BackOrderDetail.Where(c => c.OrderSN == item.OrderSN && c.GoodsName.Contains(brandName)).FirstOrDefault();
                        if (detail != null) newBOrder.Add(item);
                    }
                    catch (Exception ex1)
                    {

                    }

                }
                // This branch replaces only shopOrders and the total, so localOrders from an
                // earlier criterion still appear on the page but are not counted in maxCount.
                maxCount = newBOrder.Count();
                // Paging here is done in memory over the matched list.
                shopOrders = newBOrder.Skip((currPage - 1) * pSize).Take(pSize).ToList();
            }
            // A total of zero, including the case where no criterion was entered, sends the user
            // to a message page instead of the view.
            if (maxCount == 0)
            {
                return Redirect("/TipInfo/Message/此查询条件没有找到订单记录");
            }
            else
            {
                // Only the order numbers on the current page of both lists are sent to the
                // warehouse service.
                int[] allsn = shopOrders.Select(o => o.OrderSN).Concat(localOrders.Select(o => o.OrderSN)).ToArray();
                //调仓库服务
                List<int> stockoutSNs = GoodsStock.RemoteStockOutOrderSN(allsn);

                //合并集合
                results = new List<SearchOrderPro>();
                // This in-memory filter drops rows after maxCount was computed, so the total is
                // not adjusted for them.
                shopOrders = shopOrders.Where(b => b.AddTime.Value >= since).ToList();//再次筛选订单时间
                // Back orders are added first, so they appear above local orders on the page.
                foreach (var o in shopOrders)
                {
                    results.Add(new SearchOrderPro()
                    {
                        Address = o.Address,
                        AddTime = o.AddTime,
                        Consignee = o.Consignee,
                        Mobile = o.Mobile,
                        OrderAmount = o.OrderAmount,
                        OrderID = o.OrderID,
                        OrderSN = o.OrderSN,
                        OrderStatus = o.OrderStatus,
                        PayName = o.PayName,
                        RunningNumber = o.RunningNumber,
                        Tel = o.Tel,                        
                        stockout = stockoutSNs.Where(a => a == o.OrderSN).Count() > 0 ? true : false
                    });
                }
                foreach (var o in localOrders)
                {
                    results.Add(new SearchOrderPro()
                    {
                        Address = o.Address,
                        AddTime = o.AddTime,
                        Consignee = o.Consignee,
                        Mobile = o.Mobile,
                        OrderAmount = o.OrderAmount,
                        OrderID = o.OrderID,
                        OrderSN = o.OrderSN,
                        OrderStatus = o.OrderStatus,
                        PayName = o.PayName,
                        RunningNumber = o.RunningNumber,
                        Tel = o.Tel,                        
                        stockout = stockoutSNs.Where(a => a == o.OrderSN).Count() > 0 ? true : false
                    });
                }
                // maxCount, not results.Count, drives the page count; currPage and pSize select
                // which page the links mark as current.
                PagingModel<SearchOrderPro> pm = new PagingModel<SearchOrderPro>(results, currPage, maxCount, pSize, "/Order/OrderSearch/", searchlink);
                return View(pm);
            }
        }
    }
}
