/*
 * Backs three paged order-management pages and two service-triggered batch operations. ImportData
 * either asks the SEBS data service to run an import or allotment and redirects to a message page
 * with its reply, or lists stored batches. NewOrderList pages remote back orders awaiting
 * confirmation and adds a price, a completed-order count, a stock-out flag and a full address to
 * each. AlloOrderList pages local orders in either allotment status and flags stock-outs. All
 * pages share the same page-size constant and the same parsing of the "page" query value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;


using ElreVio.BackOrderService;
using ElreVio.Models;

using System.Data.Services.Client;
using Help888.WebFramework;

using ElreVio.Models.Order;
using System.Data;
using System.Web.Security;
using System.Web.Configuration;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
        /// <summary>
        /// Rows per page for all three lists: page N skips (N-1)*8 rows, so page 3 shows rows 17 to
        /// 24.
        /// </summary>
        private const int pSize = 8;

        [SalesManager.AuthFilter]
        public ActionResult ImportData()
        {
            string op = Request["op"];
            SEBSService.CoreBusinessEntities sebs = new SEBSService.CoreBusinessEntities(new Uri(SEBSServiceUriConnString));
            // Any op other than "Import" or "Allo", including a missing one, falls through to the
            // batch list.
            if (op == "Import")
            {
                // The service replies with a string that is appended to the message URL; if it
                // returns nothing, the URL ends at "/Message/".
                var result = sebs.Execute<string>(new Uri(SEBSServiceUriConnString + "/ImportData")).FirstOrDefault();
                return Redirect("/TipInfo/Message/" + result);
            }
            else if (op == "Allo")
            {
                var result = sebs.Execute<string>(new Uri(SEBSServiceUriConnString + "/Allo")).FirstOrDefault();
                return Redirect("/TipInfo/Message/" + result);
            }
            else
            {
                CoreBusinessEntities db = new CoreBusinessEntities();

                Dictionary<string, string> param = new Dictionary<string, string>();

                int pageIndex = 0;

                string page = Request["page"];

                // A missing or empty page value means page 1; any other value goes through
                // Convert.ToInt32, which throws on non-numeric text.
                if (page == "" || page == null)
                {
                    pageIndex = 1;
                }
                else
                {
                    pageIndex = Convert.ToInt32(page);
                }

                int total = 0;
                List<Batch> models = new List<Batch>();

                // The total covers every batch, not just this page, so PagingModel can build links
                // to all pages.
                total = db.Batch.Count();

                // Newest batches first by id; ToList runs the query now, before the context is
                // disposed.
                models = db.Batch.OrderByDescending(b => b.id).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();

                PagingModel<Batch> pagingModel = new PagingModel<Batch>(models, pageIndex, total, pSize, "/Order/ImportData/", param);

                db.Dispose();

                return View(pagingModel);
            }
        }

        [SalesManager.AuthFilter]
        public ActionResult NewOrderList()
        {

            BackOrderEntities backOrderService = new BackOrderEntities(new Uri("http://order.service.example/BackOrderService.svc/"));

            Dictionary<string, string> param = new Dictionary<string, string>();

            int pageIndex = 0;

            string page = Request["page"];

            if (page == "" || page == null)
            {
                pageIndex = 1;
            }
            else
            {
                pageIndex = Convert.ToInt32(page);
            }

            int total = 0;
            List<RemoteOrderPro> models = new List<RemoteOrderPro>();

            // Counts all orders with the pending status across every page; with none, the user is
            // redirected instead of seeing an empty list.
            total = backOrderService.BackOrder.Where(o => o.OrderStatus == "待确认").Count();

            if (total == 0)
            {
                return Redirect("/TipInfo/Message/此项目下，没有订单记录");
            }

            List<BackOrder> orders = backOrderService.BackOrder.Where(o => o.OrderStatus == "待确认").OrderByDescending(b => b.OrderID).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();

            // One call returns the order SNs on this page that are out of stock; each order is
            // then flagged by checking membership in that list.
            List<int> stockoutSNs = GoodsStock.RemoteStockOutOrderSN(orders.Select(o => o.OrderSN).ToArray());

            CoreBusinessEntities cbe = new CoreBusinessEntities();
            using (var examine = new ExamineEntities())
            {
                foreach (BackOrder o in orders)
                {
                    string orderS = o.OrderSN.ToString();
                    // The goods record is matched by otherMark equal to the order SN as text;
                    // without a match the price is 0.
                    GoodsInfos g = examine.GoodsInfos.Where(c => c.otherMark == orderS).FirstOrDefault();
                    models.Add(new RemoteOrderPro
                    {
                        order = o,
                        price = g == null ? 0 : g.Price,
                        newOrder = cbe.Order.Where(so => so.UserID == o.UserID && so.OrderStatus == "完成").Count(),
                        stockout = (stockoutSNs.Where(sn => sn == o.OrderSN).Count() == 0 ? false : true)
                    });
                }
            }
            // Disposed only after the loop, because each newOrder count queries this context.
            cbe.Dispose();

            foreach (RemoteOrderPro item in models)
            {
               
                PSAService.PSAEntities psas = new PSAService.PSAEntities(new Uri("http://psa.service.example/PSAService.svc/"));
                try
                {
                    // Province, city and area names are prefixed to the stored address; an
                    // unmatched code yields null, which string concatenation treats as empty.
                    item.order.Address = psas.District.Where(d => d.AreaCode == item.order.provinceID).Select(d => d.AreaName).FirstOrDefault() 
                        +psas.District.Where(d => d.AreaCode == item.order.cityID).Select(d => d.AreaName).FirstOrDefault() 
                        +psas.District.Where(d => d.AreaCode == item.order.areaID).Select(d => d.AreaName).FirstOrDefault() 
                        + item.order.Address;
                }
                catch
                {
                    // On any lookup failure the stored address is kept as it was.
                    item.order.Address = item.order.Address;
                }
               
            }
            PagingModel<RemoteOrderPro> pagingModel = new PagingModel<RemoteOrderPro>(models, pageIndex, total, pSize, "/Order/NewOrderList/", param);

            return View(pagingModel);
        }
        [SalesManager.AuthFilter]
        public ActionResult AlloOrderList()
        {

            CoreBusinessEntities db = new CoreBusinessEntities();

            Dictionary<string, string> param = new Dictionary<string, string>();

            int pageIndex = 0;

            string page = Request["page"];

            if (page == "" || page == null)
            {
                pageIndex = 1;
            }
            else
            {
                pageIndex = Convert.ToInt32(page);
            }

            int total = 0;
            List<OrderPro> models = new List<OrderPro>();

            // Orders in either of the two allotment statuses are listed together.
            total = db.Order.Where(o => (o.OrderStatus == "配货中" || o.OrderStatus == "二次配货")).Count();

            if (total == 0)
            {
                // Disposed here as well, since the redirect returns before the later Dispose.
                db.Dispose();
                return Redirect("/TipInfo/Message/此项目下，没有订单记录");
            }

            List<Order> orders = db.Order.Where(o => (o.OrderStatus == "配货中" || o.OrderStatus=="二次配货")).OrderByDescending(b => b.OrderID).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();

            // Unlike NewOrderList, the stock-out check uses the local StockOutOrderSN rather than
            // the remote one.
            List<int> stockoutSNs = GoodsStock.StockOutOrderSN(orders.Select(o => o.OrderSN).ToArray());

            foreach (Order o in orders)
            {
                models.Add(new OrderPro
                {
                    order = o,
                    stockout = (stockoutSNs.Where(sn => sn == o.OrderSN).Count() == 0 ? false : true)
                });
            }

            PagingModel<OrderPro> pagingModel = new PagingModel<OrderPro>(models, pageIndex, total, pSize, "/Order/AlloOrderList/", param);
            db.Dispose();
            return View(pagingModel);
        }
    }
}
