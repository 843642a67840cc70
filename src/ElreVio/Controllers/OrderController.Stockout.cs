/*
 * Two admin actions list orders in one of two stockout statuses, one page at a time. Each action
 * counts the matching orders and loads the requested page newest first. It then asks GoodsStock
 * once for the whole page's order numbers and marks each order as stockout when its number comes
 * back. The marked orders are wrapped in a PagingModel for the view. If no order matches, the
 * action redirects to a message page instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.Models;
using Help888.WebFramework;
using ElreVio.Models.Order;
using System.Data.Objects.DataClasses;
using System.Security.Cryptography;
using System.Data.Objects;
using System.Transactions;

namespace ElreVio.Controllers
{     
	 public partial class OrderController : Controller
    { 
		 /// <summary>
            /// 未拣货缺货
            /// </summary>
            /// <returns></returns>
            [SalesManager.AuthFilter]
            public ActionResult NotPickingStockoutOrderList()
            {
                var core = new CoreBusinessEntities();
                Dictionary<string, string> searchDic = new Dictionary<string, string>();
                int currentPage = 0;
                string page = Request["page"];
                // A missing or empty page parameter means page 1. Any other text goes to
                // Convert.ToInt32, which throws on non-numeric input.
                if (page == "" || page == null)
                {
                    currentPage = 1;
                }
                else
                {
                    currentPage = Convert.ToInt32(page);
                }

                int count = 0;

                    // The query is deferred, so it runs twice against the database: once in Count
                    // and once in ToList.
                    var items = core.Order.Where(o => o.OrderStatus == "未拣货缺货");

                    // This is the total across all pages, not just the current one, so the paging
                    // model can work out how many pages there are.
                    count = items.Count();
                    if (count == 0)
                    {
                        // The context is created without a using block, so each return path
                        // disposes it itself.
                        core.Dispose();
                        return Redirect("/TipInfo/Message/此项目下，没有订单记录");
                    }
                    else
                    {
                        // LINQ to Entities needs an ordering before Skip. For example, with page 3
                        // and a pSize of 20, this skips 40 rows and takes the next 20.
                        var data = items.OrderByDescending(b => b.OrderID).Skip((currentPage - 1) * pSize).Take(pSize).ToList();

                        // One batched lookup for the page's order numbers avoids a stock query per
                        // order.
                        var stockoutSNs = GoodsStock.StockOutOrderSN(data.Select(o => o.OrderSN).ToArray());
                        List<OrderPro> list = new List<OrderPro>();
                        
                        foreach (var o in data)
                        {
                            // An order is flagged as stockout when its number appears at least
                            // once in the returned list.
                            list.Add(new OrderPro { order = o, stockout = (stockoutSNs.Where(sn => sn == o.OrderSN).Count() == 0 ? false : true) });
                        }

                        PagingModel<OrderPro> pm = new PagingModel<OrderPro>(list, currentPage, count, pSize, "/Order/NotPickingStockoutOrderList/", searchDic);

                        // The data was already materialised by ToList, so the view does not need
                        // the context.
                        core.Dispose();

                        return View(pm);
                    }
            }

    
    
            /// <summary>
            ///已配货缺货
            /// </summary>
            /// <returns></returns>
            [SalesManager.AuthFilter]
            public ActionResult PickingStockoutOrderList()
            {
                var core = new CoreBusinessEntities();
                Dictionary<string, string> searchDic = new Dictionary<string, string>();
                int currentPage = 0;
                string page = Request["page"];
                if (page == "" || page == null)
                {
                    currentPage = 1;
                }
                else
                {
                    currentPage = Convert.ToInt32(page);
                }

                int count = 0;

                    // This action matches the one above and differs only in the status value and
                    // the paging URL.
                    var items = core.Order.Where(o => o.OrderStatus == "已配货缺货");

                    count = items.Count();
                    if (count == 0)
                    {
                        core.Dispose();
                        return Redirect("/TipInfo/Message/此项目下，没有订单记录");
                    }
                    else
                    {
                        var data = items.OrderByDescending(b => b.OrderID).Skip((currentPage - 1) * pSize).Take(pSize).ToList();

                        var stockoutSNs = GoodsStock.StockOutOrderSN(data.Select(o => o.OrderSN).ToArray());
                        List<OrderPro> list = new List<OrderPro>();
       
                        foreach (var o in data)
                        {
                            list.Add(new OrderPro { order = o, stockout = (stockoutSNs.Where(sn => sn == o.OrderSN).Count() == 0 ? false : true) });
                        }

                        PagingModel<OrderPro> pm = new PagingModel<OrderPro>(list, currentPage, count, pSize, "/Order/PickingStockoutOrderList/", searchDic);

                        core.Dispose();

                        return View(pm);
                    }
            }
       }
}
