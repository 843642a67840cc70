/*
 * Serves the screens for orders that are out for delivery ("快递中"). It shows one order with its
 * driver, items and operator list, and lets a user remove an item. It can also cancel or complete
 * the order, updating its bill in a serializable transaction, and it sums a driver's bills paid
 * today. A helper loads gift records for a comma-separated list of order numbers through Entity
 * SQL. Each action creates and disposes its own CoreBusinessEntities context; cancel and complete
 * redirect to CrossOrders, or to Message with a TempData text when saving fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ConvertInt;
using ElreVio.Models.FinOrder;
using SalesManager;

/// <summary>
/// 快递中的控制器
/// </summary>
namespace ElreVio.Controllers
{
    [HandleError]
    public partial class FinishOrdersController : Controller
    {
        [AuthFilter]
        public ActionResult CrossOrders(string orderSn)
        {
            // The model is always returned to the view. Its order fields stay unset unless the
            // order, its FinishOrder record and at least one detail line are all found.
            CrossOrderModel model = new CrossOrderModel();
            if (orderSn != "" && orderSn != null)
            {
                // orderSn is converted with 0 passed as the fallback argument, and every lookup
                // below uses the converted number.
                int orderSn_Num = ConvertToInt.GetInt(orderSn, 0);
                CoreBusinessEntities entities = new CoreBusinessEntities();
                //获得订单的基本信息
                Order order = entities.Order.Where(c => c.OrderSN == orderSn_Num && c.OrderStatus == "快递中").FirstOrDefault();
                // Both the Order and the FinishOrder must still be in the "快递中" state, so a
                // completed or cancelled order gives a model with no order data.
                if (order != null)
                {
                    FinishOrder finishOrder = entities.FinishOrder.Where(c => c.OrderSN == orderSn_Num && c.State == "快递中").FirstOrDefault();
                    if (finishOrder != null)
                    {
                        //订单中的商品
                        List<OrderDetail> OrderDetaillist = entities.OrderDetail.Where(c => c.OrderSN == orderSn_Num).ToList();
                        // ToList never returns null, so the Count test is the check that matters:
                        // an order with no detail lines is shown as empty.
                        if (OrderDetaillist != null && OrderDetaillist.Count != 0)
                        {
                            model.name = finishOrder.DriversName;
                            model.orders = order;
                            model.listOrderDetail = OrderDetaillist;
                        }
                    }
                }
                // 获得OP列表 用于修改操作员
                var operators = entities.Operator.Where(c => c.op_limit == "1");
                // The operator list is filled in both branches, whether or not an order was found.
                model.listOperator = operators.ToList();
                entities.Dispose();
            }
            else
            {
                CoreBusinessEntities entities = new CoreBusinessEntities();
                // 获得OP列表 用于修改操作员
                var operators = entities.Operator.Where(c => c.op_limit == "1");
                model.listOperator = operators.ToList();
                entities.Dispose();
            }
            return View(model);
        }


        //订单中的附送用的方法
        public List<OrderBrandPresent> GetOrderBrandPresentList(string OrderSNs)
        {
            CoreBusinessEntities entities = new CoreBusinessEntities();//实例化
            // Keeps only the comma-separated pieces that parse as int before they are spliced into
            // the query text, for example "12, 7,x" becomes "12,7".
            string safeOrderSNs = string.Join(",", (OrderSNs ?? "").Split(',').Select(s => s.Trim()).Where(s => { int n; return int.TryParse(s, out n); }).ToArray());
            //附送
            string sql = "select a.OrderSN,a.Amount, a.GoodsSN,a.OrderBrandPresentID,a.PresentName from CoreBusinessEntities.OrderBrandPresent as a where a.OrderSN in {" + safeOrderSNs + "} ";
            System.Collections.Generic.List<System.Data.Common.DbDataRecord> records;
            // ToList reads every record before the context is disposed on the next line; the
            // records cannot be read after that.
            records = entities.CreateQuery<System.Data.Common.DbDataRecord>(sql).ToList();//订单快递中附送的记录集合
            entities.Dispose();//注销实例
            System.Collections.Generic.List<OrderBrandPresent> orderbrandpresentList = new System.Collections.Generic.List<OrderBrandPresent>();
            foreach (System.Data.Common.DbDataRecord dbr in records)
            {
                OrderBrandPresent present = new OrderBrandPresent()
                {
                    Amount = Convert.ToInt32(dbr["Amount"]),
                    Goodssn = dbr["Goodssn"].ToString(),
                    OrderBrandPresentID = Convert.ToInt32(dbr["OrderBrandPresentID"]),
                    OrderSN = Convert.ToInt32(dbr["OrderSN"]),
                    PresentName = dbr["PresentName"].ToString(),
                };//用此集合来装dbr里面的属性
                orderbrandpresentList.Add(present);
            }
            return orderbrandpresentList;
        }

        /// <summary>
        /// 移除订单商品
        /// </summary>
        [AuthFilter]
        public ActionResult RemoveOrderItem(string orderSn, string goodSn)
        {
            int OrderSN_Num = ConvertToInt.GetInt(orderSn, 0);
            // Nothing is removed unless the order number converts to non-zero and a goods number
            // is given.
            if (OrderSN_Num != 0 && goodSn != null && goodSn != "")
            {
                //获得订单单品
                CoreBusinessEntities entities = new CoreBusinessEntities();
                OrderDetail has_OrderDetail = entities.OrderDetail.Where(c => c.GoodsSn == goodSn && c.OrderSN == OrderSN_Num).FirstOrDefault();

                if (has_OrderDetail != null)
                {
                    // Only the first detail line that matches the goods number is removed, by its
                    // ItemID, first locally and then through the remote call.
                    UpdateOrder.RemoveOrderItem(has_OrderDetail.ItemID);
                    UpdateOrder.RemoveRemoteOrderItem(has_OrderDetail.ItemID);
                }

                entities.Dispose();
            }

            // Returns to the same order page whether or not anything was removed.
            return RedirectToAction("CrossOrders", new { orderSn = orderSn });
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        [AuthFilter]
        public ActionResult CancelOrder(string orderSn)
        {
            int OrderSN_Num = ConvertToInt.GetInt(orderSn, 0);

            CoreBusinessEntities entities = new CoreBusinessEntities();
            // The connection is opened by hand so that one transaction covers the status changes,
            // the OrderCancel call that gets this same context, and SaveChanges.
            entities.Connection.Open();
            using (var scope = entities.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable))
            {
                FinishOrder has_FOrder = entities.FinishOrder.Where(c => c.OrderSN == OrderSN_Num).FirstOrDefault();
                // Only an order still in delivery is cancelled; for any other state nothing is
                // saved and the user is simply redirected.
                if (has_FOrder != null && has_FOrder.State == "快递中")
                {
                    has_FOrder.State = "取消";
                    has_FOrder.CrossTime = DateTime.Now;

                    // The bill must belong to this order, still be unpaid ("未收款"), and carry the
                    // same driver name as the FinishOrder record.
                    OrderBill has_OrderBill = entities.OrderBill.Where(c => c.OrderSN == OrderSN_Num && c.State == "未收款" && c.DriverName == has_FOrder.DriversName).FirstOrDefault();
                    if (has_OrderBill != null)
                    {
                        has_OrderBill.ActualTotal = Convert.ToDecimal(0);
                        has_OrderBill.ConAccount = Convert.ToDecimal(0);
                        has_OrderBill.State = "已取消";
                        has_OrderBill.PayTime = DateTime.Now;
                    }
                    try
                    {
                        // If OrderCancel or SaveChanges throws, the whole transaction is rolled
                        // back, including the FinishOrder and bill changes.
                        UpdateOrder.OrderCancel(OrderSN_Num, entities);
                        entities.SaveChanges();
                        scope.Commit();
                    }
                    catch
                    {
                        scope.Rollback();
                        // On failure the connection and context are released here because the
                        // method returns early.
                        entities.Connection.Dispose();
                        entities.Dispose();
                        TempData["message"] = "取消订单保存失败，请重试";
                        return RedirectToAction("Message");
                    }
                }
            }
            entities.Connection.Dispose();
            entities.Dispose();
            return RedirectToAction("CrossOrders");
        }

        /// <summary>
        /// 完成
        /// </summary>
        [AuthFilter]
        [HttpPost]
        public ActionResult DefineOrder()
        {
            string orSN;
            // The order number comes from the posted form field orSN, not from a route value.
            orSN = Request["orSN"];
            int OrderSN = ConvertToInt.GetInt(orSN, 0);
            CoreBusinessEntities entities = new CoreBusinessEntities();
            entities.Connection.Open();
            using (var scope = entities.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable))
            {
                FinishOrder hasOrder = entities.FinishOrder.Where(c => c.OrderSN == OrderSN).FirstOrDefault();
                if (hasOrder != null && hasOrder.State == "快递中")
                {
                    hasOrder.State = "完成";
                    hasOrder.CrossTime = DateTime.Now;

                    Order has_Order = entities.Order.Where(c => c.OrderSN == OrderSN).FirstOrDefault();
                    // If FinishOrder is in delivery but the Order is not, SaveChanges is never
                    // reached, so the FinishOrder change is dropped.
                    if (has_Order != null && has_Order.OrderStatus == "快递中")
                    {
                        has_Order.OrderStatus = "完成";
                        OrderBill hasorderbill = entities.OrderBill.Where(c => c.OrderSN == OrderSN && c.State == "未收款" && c.DriverName == hasOrder.DriversName).FirstOrDefault();
                        if (hasorderbill != null)
                        {
                            hasorderbill.AllTotal = Convert.ToDecimal(has_Order.OrderAmount);
                            hasorderbill.FarePrice = has_Order.ShippingFee;
                            // The bill total is the order amount plus the shipping fee, for
                            // example 100 + 10 gives AllAccount 110.
                            hasorderbill.AllAccount = Convert.ToDecimal(has_Order.OrderAmount) + has_Order.ShippingFee;
                            // ActualTotal and ConAccount come from the posted form: a missing
                            // field converts to 0, and text that is not a number throws a
                            // FormatException.
                            hasorderbill.ActualTotal = Convert.ToDecimal(Request["ActualTotal"]);
                            hasorderbill.ConAccount = Convert.ToDecimal(Request["ConAccount"]);
                            hasorderbill.ReMark = Request["ReMark"];
                            hasorderbill.State = "已收款";
                            hasorderbill.PayTime = DateTime.Now;
                        }
                        try
                        {
                            entities.SaveChanges();
                            scope.Commit();
                        }
                        catch
                        {
                            scope.Rollback();
                            entities.Connection.Dispose();
                            entities.Dispose();
                            TempData["message"] = "完成订单保存失败，请重试";
                            return RedirectToAction("Message");
                        }
                    }
                }
            }
            entities.Connection.Dispose();
            entities.Dispose();
            return RedirectToAction("CrossOrders");
        }

        /// <summary>
        /// 统计totel总额
        /// </summary>
        [AuthFilter]
        public ActionResult DriverAllTotel(string orderSn)
        {
            CoreBusinessEntities entities = new CoreBusinessEntities();
            string createTime = DateTime.Now.ToShortDateString();
            // Start of today is rebuilt as the short date string plus " 00:00:01". PayTime must be
            // strictly later than this, so bills paid in the first second of the day are not
            // counted.
            DateTime nowDateTIme = Convert.ToDateTime(createTime + " 00:00:01");
            // The parameter named orderSn is compared with DriverName. Casting to decimal? makes
            // the sum null when no bill matches, and ?? turns that into 0.
            decimal totelSumDeposit = entities.OrderBill
                .Where(c => c.DriverName == orderSn && c.PayTime > nowDateTIme)
                .Sum(c => (decimal?)c.AllAccount) ?? 0;
            entities.Dispose();
            ViewData["totelSumDeposit"] = totelSumDeposit;
            return View();

        }


    }
}
