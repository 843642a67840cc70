/*
 * Serves order-management pages: three list actions show one page of recent orders in a given
 * status, and two actions move a single order into the open picking batch. Each list action counts
 * matching orders added in the last 60 days, redirects to a message page when there are none, and
 * otherwise loads one page in descending OrderID order into a PagingModel. The two batch actions
 * find or create the batch with status "未配货", add the order's counts to it, stamp its batch number
 * on the order and its OrderDetail and OrderBrandPresent rows, save, and redirect to a stock-out
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.Models.Help;
using Help888.WebFramework;
using ElreVio.Models.Order;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
        #region 配送订单列表
        /// <summary>
        /// Lists orders whose status is "配货完成" or "快递中" and that were added within the last 60
        /// days, one page at a time.
        /// </summary>
        [SalesManager.AuthFilter]
        public ActionResult ShippingOrderList()
        {
            // The cutoff is computed once so the count and the page query use the same instant;
            // the comparison is strict, so an order added exactly at the cutoff is excluded.
            DateTime since = DateTime.Now.AddDays(-60);
            CoreBusinessEntities db = new CoreBusinessEntities();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            int pageIndex = 0;
            // A missing or empty page parameter means page 1; any other value is parsed with
            // Convert.ToInt32, which throws for non-numeric text.
            string page = Request["page"];
            if (page == "" || page == null)
            {
                pageIndex = 1;
            }
            else
            {
                pageIndex = Convert.ToInt32(page);
            }
            int totalCount = 0;
            List<OrderPro> list = new List<OrderPro>();
            // The count uses the same filter as the page query below so the total matches the rows
            // being paged; the two must be changed together.
            totalCount = db.Order.Where(o => (o.OrderStatus == "配货完成" || o.OrderStatus == "快递中") && o.AddTime > since).Count();
            //获取此条件下数据数量
            if (totalCount == 0)
            {
                db.Dispose();
                // With no matching orders no view is rendered; the context is disposed before
                // redirecting to the message page.
                return Redirect("/TipInfo/Message/此项目下，没有订单记录");
            }
            else
            {
                // Skip((pageIndex - 1) * pSize).Take(pSize) selects the page: with page 3 and
                // pSize 20 it skips 40 rows and returns rows 41 to 60. LINQ to Entities requires
                // the OrderByDescending before Skip.
                List<Order> orders = db.Order.Where(o => (o.OrderStatus == "配货完成" || o.OrderStatus == "快递中") && o.AddTime > since).OrderByDescending(b => b.OrderID).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();
                foreach (Order order in orders)
                {
                    // Every order on these pages is wrapped with stockout set to false.
                    list.Add(new OrderPro() { order = order, stockout = false });
                }
                // The dictionary is passed empty, and the base URL is this action's own route.
                PagingModel<OrderPro> model = new PagingModel<OrderPro>(list, pageIndex, totalCount, pSize, "/Order/ShippingOrderList/", dictionary);
                db.Dispose();
                return View(model);
            }
        }
        #endregion
        #region 未配货出库单去配货
        /// <summary>
        /// Puts an order into the open "未配货" batch, sets the order's status to "未配货", and returns
        /// to the not-picked stock-out list.
        /// </summary>
        [SalesManager.AuthFilter]
        public ActionResult NoPickingOrderGoAllo(int id)
        {
            using (CoreBusinessEntities dbme = new CoreBusinessEntities())
            {
                // Opening the connection explicitly keeps one connection open across the queries,
                // the two store commands and SaveChanges, rather than letting the context open and
                // close it per operation.
                dbme.Connection.Open();
                // Only one batch in "未配货" status is used; if several exist, FirstOrDefault picks
                // one with no ordering applied.
                Batch batch = dbme.Batch.Where(b => b.BatchStatus == "未配货").FirstOrDefault();
                string BatchNumber = "";
                // With no open batch, a new one starts from this order alone: both order counts
                // are 1 and the goods counts are this order's OrderDetail and OrderBrandPresent
                // row counts.
                if (batch == null)
                {
                    BatchNumber = BatchNumberHelp.getBatchNumber();//调用批号服务
                    batch = new Batch();
                    batch.BatchDate = DateTime.Now;
                    batch.BatchNumber = BatchNumber;
                    batch.BatchStatus = "未配货";
                    batch.ImportDate = DateTime.Now;
                    batch.OrderCount = 1;
                    batch.ImportOrderCount = 1;
                    batch.GoodsCount = dbme.OrderDetail.Where(od => od.OrderSN == id).Count();
                    batch.ImportGoodsCount = dbme.OrderBrandPresent.Where(p => p.OrderSN == id).Count();
                    batch.Operater = "";
                    // The new batch is only inserted when SaveChanges runs.
                    dbme.AddToBatch(batch);
                }
                else
                {
                    // An existing batch accumulates counts: OrderCount 4 with an order holding 3
                    // detail rows and 1 present row becomes OrderCount 5, with GoodsCount up 3 and
                    // ImportGoodsCount up 1.
                    BatchNumber = batch.BatchNumber;
                    batch.OrderCount = batch.OrderCount + 1;
                    batch.ImportOrderCount = batch.ImportOrderCount + 1;
                    batch.GoodsCount = batch.GoodsCount + dbme.OrderDetail.Where(od => od.OrderSN == id).Count();
                    batch.ImportGoodsCount = batch.ImportGoodsCount + dbme.OrderBrandPresent.Where(p => p.OrderSN == id).Count();
                }
                // FirstOrDefault returns null when no order has this OrderSN; the order and batch
                // changes are tracked and written together by SaveChanges.
                Order order = dbme.Order.Where(o => o.OrderSN == id).FirstOrDefault();
                order.OrderStatus = "未配货";
                order.BatchNumber = BatchNumber;
                // ExecuteStoreCommand runs at once against the database with {0} and {1} sent as
                // parameters, so the detail and present rows get the batch number before
                // SaveChanges writes the batch and order.
                dbme.ExecuteStoreCommand("Update orderdetail set batchNumber={0} where ordersn={1}", BatchNumber, id);
                dbme.ExecuteStoreCommand("Update OrderBrandPresent set batchNumber={0} where ordersn={1}", BatchNumber, id);
                dbme.SaveChanges();
                dbme.Connection.Dispose();
            }
            return RedirectToAction("NotPickingStockoutOrderList");
        }
        #endregion
        #region 配货中出库单去配货
        /// <summary>
        /// Follows the same steps as the not-picked action, except that the order status becomes
        /// "二次配货" and the redirect goes to the picking stock-out list.
        /// </summary>
        [SalesManager.AuthFilter]
        public ActionResult PickingOrderGoAllo(int id)
        {
            using (CoreBusinessEntities dbme = new CoreBusinessEntities())
            {
                dbme.Connection.Open();
                Batch batch = dbme.Batch.Where(b => b.BatchStatus == "未配货").FirstOrDefault();
                string BatchNumber = "";
                if (batch == null)
                {
                    BatchNumber = BatchNumberHelp.getBatchNumber();//调用批号服务
                    batch = new Batch();
                    batch.BatchDate = DateTime.Now;
                    batch.BatchNumber = BatchNumber;
                    batch.BatchStatus = "未配货";
                    batch.ImportDate = DateTime.Now;
                    batch.OrderCount = 1;
                    batch.ImportOrderCount = 1;
                    batch.GoodsCount = dbme.OrderDetail.Where(od => od.OrderSN == id).Count();
                    batch.ImportGoodsCount = dbme.OrderBrandPresent.Where(p => p.OrderSN == id).Count();
                    batch.Operater = "";
                    dbme.AddToBatch(batch);
                }
                else
                {
                    BatchNumber = batch.BatchNumber;
                    batch.OrderCount = batch.OrderCount + 1;
                    batch.ImportOrderCount = batch.ImportOrderCount + 1;
                    batch.GoodsCount = batch.GoodsCount + dbme.OrderDetail.Where(od => od.OrderSN == id).Count();
                    batch.ImportGoodsCount = batch.ImportGoodsCount + dbme.OrderBrandPresent.Where(p => p.OrderSN == id).Count();
                }
                Order order = dbme.Order.Where(o => o.OrderSN == id).FirstOrDefault();
                // This status value and the redirect are the only differences from the not-picked
                // action, so changes to batch handling must be made in both actions.
                order.OrderStatus = "二次配货";
                order.BatchNumber = BatchNumber;
                dbme.ExecuteStoreCommand("Update orderdetail set batchNumber={0} where ordersn={1}", BatchNumber, id);
                dbme.ExecuteStoreCommand("Update OrderBrandPresent set batchNumber={0} where ordersn={1}", BatchNumber, id);
                dbme.SaveChanges();
                dbme.Connection.Dispose();
            }
            return RedirectToAction("PickingStockoutOrderList");
        }
        #endregion
        #region 完成订单列表
        /// <summary>
        /// Uses the same paging as the shipping list, filtered to status "完成" within the last 60
        /// days.
        /// </summary>
        [SalesManager.AuthFilter]
        public ActionResult CompleteOrderList()
        {
            DateTime since = DateTime.Now.AddDays(-60);
            CoreBusinessEntities db = new CoreBusinessEntities();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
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
            int totalCount = 0;
            List<OrderPro> list = new List<OrderPro>();
            // Must stay identical to the page query filter below so the total page count is
            // correct.
            totalCount = db.Order.Where(o => o.OrderStatus=="完成" && o.AddTime > since).Count();
            //获取此条件下数据数量
            if (totalCount == 0)
            {
                db.Dispose();
                return Redirect("/TipInfo/Message/此项目下，没有订单记录");
            }
            else
            {
                // A page number beyond the last page returns an empty list and still renders the
                // view, because the total count is above zero.
                List<Order> orders = db.Order.Where(o => o.OrderStatus == "完成" && o.AddTime > since).OrderByDescending(b => b.OrderID).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();
                foreach (Order order in orders)
                {
                    list.Add(new OrderPro() { order = order, stockout = false });
                }
                PagingModel<OrderPro> model = new PagingModel<OrderPro>(list, pageIndex, totalCount, pSize, "/Order/CompleteOrderList/", dictionary);
                db.Dispose();
                return View(model);
            }
        }
        #endregion
        #region 取消订单列表
        /// <summary>
        /// Uses the same paging again, filtered to status "取消" within the last 60 days.
        /// </summary>
        [SalesManager.AuthFilter]
        public ActionResult CancelOrderList()
        {
            DateTime since = DateTime.Now.AddDays(-60);
            CoreBusinessEntities db = new CoreBusinessEntities();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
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
            int totalCount = 0;
            List<OrderPro> list = new List<OrderPro>();
            // Counts with the same filter as the page query below; the two must change together.
            totalCount = db.Order.Where(o => o.OrderStatus == "取消" && o.AddTime > since).Count();
            //获取此条件下数据数量
            if (totalCount == 0)
            {
                db.Dispose();
                return Redirect("/TipInfo/Message/此项目下，没有订单记录");
            }
            else
            {
                // Cancelled orders come newest OrderID first, pSize per page, offset by (pageIndex
                // - 1) * pSize.
                List<Order> orders = db.Order.Where(o => o.OrderStatus == "取消" && o.AddTime > since).OrderByDescending(b => b.OrderID).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();
                foreach (Order order in orders)
                {
                    list.Add(new OrderPro() { order = order, stockout = false });
                }
                // The base URL given to the paging model is this action's route, so page links
                // return here.
                PagingModel<OrderPro> model = new PagingModel<OrderPro>(list, pageIndex, totalCount, pSize, "/Order/CancelOrderList/", dictionary);
                db.Dispose();
                return View(model);
            }
        }
        #endregion
    }
}
