/*
 * Closes out allotting for an order batch and serves related order lookups. CompleteAllot sorts
 * each still-open order in the batch as fully allotted or short. For short orders it copies detail
 * and present rows into the temp tables, then marks the batch and saves everything in one call.
 * Only after that save does it push each order's status to a remote updater, and any failed push
 * redirects to a message page. The other actions list take-goods rows per dispatch area, read
 * order lines through an Entity SQL IN list that SafeOrderSNs rebuilds, and query or call a remote
 * back-order data service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.Models;
using ElreVio.OrderService;
using System.Data.Objects;
using System.Data.Common;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
        /// <summary>
        /// 完成配货上架
        /// </summary>
        /// <returns></returns>
        /// 
       [SalesManager.AuthFilter]
        public ActionResult CompleteAllot()
        {
            string bNum = Request["bNum"];
            bool synced = true;
            CoreBusinessEntities db = new CoreBusinessEntities();
            try
            {
                // Opening the connection explicitly keeps it open across all the queries and the
                // save below, instead of reopening it per query.
                db.Connection.Open();
                // Orders already in the completed, stockout-before-picking or cancelled status are
                // skipped. An order left in the partial-stockout status by an earlier run is
                // re-evaluated.
                var ordList = (from o in db.Order where o.BatchNumber == bNum && o.OrderStatus != "配货完成" && o.OrderStatus != "未拣货缺货" && o.OrderStatus != "取消" select o).ToList();
                foreach (Order ord in ordList)
                {
                    var details = ((from od in db.OrderDetail where od.OrderSN == ord.OrderSN select od).ToList() );
                    var presents = ((from p in db.OrderBrandPresent where p.OrderSN == ord.OrderSN select p ).ToList() );
                        // Both goods and presents must be fully covered. For example, GoodsNumber
                        // 3+2=5 against AllotItemCount 3+1=4 gives 5<=4, which is false, so the
                        // order goes to the stockout branch. Empty lists sum to 0, so an order
                        // with no details and no presents counts as complete.
                        if (details.Sum(t => t.GoodsNumber) <= details.Sum(t => t.AllotItemCount) && presents.Sum(t => t.Amount) <= presents.Sum(t => t.AllotItemCount))
                        {//完全已配货完成
                            ord.OrderStatus = "配货完成";
                            try
                            {
                                // Failures of the remote operation log are swallowed, so one
                                // logging error does not stop the remaining orders from being
                                // processed.
                                OrderOpeHelper.Remote_Add(ord.OrderSN, "", 0, "系统", "", "AllotingComplete", DateTime.Now);
                            }
                            catch { }
                        }
                        else
                        {//部分配货缺货 进入配货缺货表
                            foreach (OrderDetail od in details)
                            {
                                // The lookup by ItemID stops reruns from inserting a second temp
                                // row for the same line. An existing temp row keeps its earlier
                                // AllotItemCount and is not refreshed.
                                var tmpOd = ((from t in db.TempOrderDetail where t.ItemID == od.ItemID select t).FirstOrDefault() );
                                if (tmpOd == null)
                                {
                                    tmpOd = new TempOrderDetail { BarCode = od.BarCode, GoodsName = od.GoodsName, GoodsNumber = od.GoodsNumber, GoodsSn = od.GoodsSn, ItemID = od.ItemID, Integral = od.Integral, BatchNumber = od.BatchNumber, OrderSN = od.OrderSN, ShopPrice = od.ShopPrice, StockStatus = od.StockStatus, AllotItemCount = od.AllotItemCount };
                                    db.AddToTempOrderDetail(tmpOd);
                                }
                            }

                            foreach (OrderBrandPresent p in presents)
                            {
                                // Same duplicate guard for presents, keyed on OrderBrandPresentID.
                                var tmpO = ((from t in  db.TempOrderBrandPresent where t.OrderBrandPresentID == p.OrderBrandPresentID select t ).FirstOrDefault());
                                if (tmpO == null)
                                {
                                    tmpO = new TempOrderBrandPresent { Amount = p.Amount, BarCode = p.BarCode, BatchNumber = p.BatchNumber, Goodssn = p.Goodssn, OrderBrandPresentID = p.OrderBrandPresentID, OrderSN = p.OrderSN, PresentName = p.PresentName, AllotItemCount = p.AllotItemCount };
                                    db.AddToTempOrderBrandPresent(tmpO);
                                }
                            }
                            ord.OrderStatus = "已配货缺货";
                            try
                            {
                                OrderOpeHelper.Remote_Add(ord.OrderSN, "", 0, "系统", "", "AllotingStockout", DateTime.Now);
                            }
                            catch { }
                        }

                }

                var batch = (from bt in db.Batch where bt.BatchNumber== bNum select bt).FirstOrDefault ();
                batch.BatchStatus = "配货完成";
                // A single SaveChanges commits the order statuses, the new temp rows and the batch
                // status together. It runs before the remote sync so the pushed statuses match
                // what is stored.
                db.SaveChanges();
                try
                {
                    // This re-reads every order in the batch, including the ones skipped above. So
                    // each order's current status, even a cancelled one, is sent.
                    var ordList2 = (from o in db.Order where o.BatchNumber == bNum select o).ToList();
                    foreach (Order od in ordList2)
                    {
                        try
                        {
                            // An empty string result means success. Once any call returns text or
                            // throws, synced stays false, while the loop still tries the remaining
                            // orders.
                            synced &= ElreVio.UpdateOrder.Update_RemoteOrderStatus(od.OrderSN, od.OrderStatus) == "";
                        }
                        catch { synced = false; }
                    }
                }
                catch { }
                db.Connection.Dispose();
            }
            finally
            {
                // The finally disposes the context even when a query or the save throws.
                if (db != null)
                    db.Dispose();
            }
            // Because of the status filter and the duplicate guards, repeating the action mostly
            // re-sends statuses rather than reprocessing completed orders.
            if (!synced)
                return Redirect("/TipInfo/Message/同步订单状态出错，请重复操作。");
            return RedirectToAction("ImportData");

        }
        [SalesManager.AuthFilter]
        public ActionResult Warehouse()
        {
            string bNum = Request["bNum"];
            CoreBusinessEntities db = new CoreBusinessEntities();
            try
            {
                // Only take-goods rows whose dispatch area equals "C001" are listed, ordered by
                // BrandID.
                List<TakeGoods> tgList = (from tg in db.TakeGoods where tg.BatchNumber == bNum && tg.DispatctArea == "C001" orderby tg.BrandID select tg).ToList();
                return View(tgList);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }
        [SalesManager.AuthFilter]
        public ActionResult Outlet()
        {

            string bNum = Request["bNum"];
            CoreBusinessEntities db = new CoreBusinessEntities();
            try
            {
                // Same query as Warehouse but for dispatch area "001".
                List<TakeGoods> tgList = (from tg in db.TakeGoods where tg.BatchNumber == bNum && tg.DispatctArea == "001" orderby tg.BrandID select tg).ToList();
                return View(tgList);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds a comma-separated list of order numbers from input text. Tokens are trimmed of
        /// spaces and single quotes, and any token that does not parse as an int is dropped. For
        /// example, " '12', 7x ,'5'" becomes "12,5", and null or empty input becomes "".
        /// </summary>
        private static string SafeOrderSNs(string OrderSNs)
        {
            List<string> ids = new List<string>();
            foreach (string s in (OrderSNs ?? "").Split(','))
            {
                int sn;
                if (int.TryParse(s.Trim().Trim('\''), out sn))
                    ids.Add(sn.ToString());
            }
            return string.Join(",", ids);
        }

        public List<OrderDetail> GetOrderDetailList(string OrderSNs)
        {
            CoreBusinessEntities entities = new CoreBusinessEntities();
            // The sanitized numbers are spliced into an Entity SQL set literal, so only integers
            // reach the query text. Only the projected columns are read, so the returned
            // OrderDetail objects are filled only partly.
            string esqlQuery = "select a.ItemID, a.GoodsName,a.GoodsNumber,a.GoodsSn,a.ShopPrice,a.OrderSN from CoreBusinessEntities.OrderDetail as a where a.OrderSN in {"+SafeOrderSNs(OrderSNs)+"} ";
            List<DbDataRecord> data = entities.CreateQuery<DbDataRecord>(esqlQuery).ToList();
            // The context can be disposed here because ToList has already materialized the
            // records.
            entities.Dispose();
            List<OrderDetail> list = new List<OrderDetail>();
            foreach (DbDataRecord record in data) 
            {
                list.Add(new OrderDetail() 
                { 
                     GoodsNumber =Convert.ToInt32( record["GoodsNumber"]),
                     GoodsName =record["GoodsName"].ToString(),
                     GoodsSn =record["GoodsSn"].ToString(),
                     ItemID =Convert.ToInt32( record["ItemID"]),
                     OrderSN =Convert.ToInt32( record["OrderSN"]),
                     ShopPrice =Convert.ToDecimal( record["ShopPrice"]),
                });
            }
            return list;
        }
        public List<OrderBrandPresent> GetOrderBrandPresentList(string OrderSNs)
        {

            CoreBusinessEntities entities = new CoreBusinessEntities();
            // Same pattern as GetOrderDetailList, projecting the present columns for the given
            // orders.
            string esqlQuery = "select a.OrderSN,a.Amount, a.GoodsSN,a.OrderBrandPresentID,a.PresentName from CoreBusinessEntities.OrderBrandPresent as a where a.OrderSN in {" + SafeOrderSNs(OrderSNs) + "} ";
            List<DbDataRecord> data = entities.CreateQuery<DbDataRecord>(esqlQuery).ToList();
            entities.Dispose(); List<OrderBrandPresent> list = new List<OrderBrandPresent>();
            foreach (DbDataRecord record in data)
            {
                list.Add(new OrderBrandPresent()
                {
                    Amount = Convert.ToInt32(record["Amount"]),
                    Goodssn = record["Goodssn"].ToString(),
                    OrderBrandPresentID = Convert.ToInt32(record["OrderBrandPresentID"]),
                    OrderSN = Convert.ToInt32(record["OrderSN"]),
                    PresentName = record["PresentName"].ToString(),
                });
            }
            return list;
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult RemoteOrderDel(int id)
        {
            // The data service client is created for its Execute call. FirstOrDefault enumerates
            // the result, which is what sends the DelOrder request. The returned string is
            // ignored.
            BackOrderService.BackOrderEntities entity = new BackOrderService.BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            entity.Execute<string>(new Uri("http://service.order.example/backOrderService.svc/DelOrder?OrderSN='" + id + "'")).FirstOrDefault();
            return RedirectToAction("NewOrderList");
        }

        #region 跟踪日志
        /// <summary>
        /// 订单操作日志
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult OrderOpeList(int id)
        {
            BackOrderService.BackOrderEntities entity = new BackOrderService.BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            // On a data service query the Where filter is sent to the service, so only this
            // order's operation log rows are returned.
            var opeList = entity.BackOrderOpe.Where(o=>o.OrderSN==id).ToList();
            return View(opeList);
        }

        public ActionResult AddOrderRemark(int orderSn)
        {
            return View();
        }
        #endregion
        #region 会员订单查询
        /// <summary>
        /// 会员订单查询
        /// </summary>
        /// <returns></returns>
        public ActionResult SerchOrderByOL(string orderSn)
        {
            return View();
        }
        #endregion

        #region 新建订单
        /// <summary>
        /// 通过会员信息生成订单
        /// </summary>
        /// <returns></returns>
        public ActionResult NewOrderByMember()
        {
            DateTime today = DateTime.Now.Date;
            // A failed TryParse leaves today at its default value, so it is reset to the current
            // date.
            if (!DateTime.TryParse(Request["nowTime"], out today))
                today = DateTime.Now.Date;
            // The window covers the chosen day from 00:00:01 to 23:59:59. An order added exactly
            // at midnight falls outside it.
            DateTime beginTime = Convert.ToDateTime(today.Date.ToString("yyyy-MM-dd") + " 00:00:01");
            DateTime endTime = Convert.ToDateTime(today.Date.ToString("yyyy-MM-dd") + " 23:59:59");
            BackOrderService.BackOrderEntities entity = new BackOrderService.BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));

            // The filter is applied by the back-order service, and the results are materialized
            // into a list.
            var backOrders = entity.BackOrder.Where(c => c.AddTime >= beginTime & c.AddTime <= endTime).ToList();
            if (backOrders != null && backOrders.Count() != 0)
            {
                foreach (var backOrder in backOrders)
                { 
                    
                }
            }
            return View();
        }
        #endregion
    }
}
