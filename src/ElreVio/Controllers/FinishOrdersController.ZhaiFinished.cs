/*
 * Settles the day's outstanding orders for one fixed courier driver name in a single run.
 * ZhaiFinished refuses to run if that driver already has a checkout record added since the start
 * of today. Otherwise it loads the driver's FinishOrder rows that are waiting to be completed or
 * cancelled and moves each one to its final state, along with its Order and unpaid OrderBill. It
 * then writes one CheckOutOrder summary and saves all of these changes in a single serializable
 * transaction. Only after the commit does it notify other systems about each settled order,
 * through FinishedOperate for completions and EndOrder for cancellations; SuccessOrder then shows
 * the newest checkout for the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Objects;
using SalesManager;

namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {
         [AuthFilter()]
        public ActionResult ZhaiFinished()
        {
            CoreBusinessEntities db = new CoreBusinessEntities();
            DateTime now = DateTime.Now;
            // The newest checkout for this driver decides whether today is already settled.
            // setBTime and setETime derive today's start and end bounds from the short date
            // string.
            CheckOutOrder co = db.CheckOutOrder.Where(c => c.DriversName == "宅急送").OrderByDescending(c => c.AddTime).FirstOrDefault();
            DateTime xianTime = setBTime(now.ToShortDateString());//当天开始时间
            DateTime endTIme = setETime(now.ToShortDateString());
            // Runs when there is no earlier checkout or the latest one is older than today's
            // start. For example, a checkout added yesterday evening lets the run proceed, while
            // one added this morning sends the user to the already-settled message.
            if (co == null || co.AddTime < xianTime)
            {
                List<FinishOrder> edList = db.FinishOrder.Where(c => c.DriversName == "宅急送" && (c.State == "待取消" || c.State == "待完成")).ToList();
                if (edList != null && edList.Count() > 0)
                {
                    int ordercount = 0;
                    int allcount = 0;
                    allcount = edList.Count();
                    int cancelOrderCount = 0;
                    // ShouldAccept is built from the goods amount plus shipping of every fetched
                    // order, including the ones that will be cancelled.
                    int?[] intList = edList.Select(c => c.OrderSN).ToArray();
                    decimal zhaiAmount = Convert.ToDecimal(db.Order.Where(c => intList.Contains(c.OrderSN)).Sum(c => c.OrderAmount + c.ShippingFee));
                    decimal OrderAmount = 0;//商品实收总价
                    decimal EDAmount = 0;
                    List<SettledOrder> settledList = new List<SettledOrder>();

                    //修改订单状态
                    db.Connection.Open();
                    decimal alipayCount = 0;
                    decimal weixianCount = 0;
                    decimal daiCount = 0;
                    decimal xianCount = 0;
                    // The finish rows, orders, bills and the checkout record are all written by
                    // the single SaveChanges below under serializable isolation, so a failure
                    // leaves none of them saved.
                    using (System.Data.Common.DbTransaction trans = db.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var item in edList)
                        {
                            int osn = Convert.ToInt32(item.OrderSN);
                            // The FinishOrder row is marked complete in every case, but the Order,
                            // the bill and the settled list change only when the order is still in
                            // the in-delivery status.
                            if (item.State == "待完成")
                            {
                                item.State = "完成";
                                item.CrossTime = DateTime.Now;
                                Order ord = db.Order.Where(c => c.OrderSN == osn).FirstOrDefault();
                                if (ord != null && ord.OrderStatus == "快递中")
                                {
                                    SettledOrder settled = new SettledOrder();
                                    settled.orderSn = item.OrderSN.ToString();
                                    settled.eoSN = item.EDSN;
                                    settled.orderState = "完成";
                                    settledList.Add(settled);
                                    // coAmount is the full amount due. For example, 100 in goods
                                    // plus 10 shipping adds 110 to both daiCount and OrderAmount.
                                    decimal coAmount = Convert.ToDecimal(ord.OrderAmount + ord.ShippingFee);
                                    daiCount += coAmount;

                                    //实收
                                    OrderAmount += coAmount;
                                    ordercount++;

                                    EDAmount += Convert.ToDecimal(ord.OrderAmount + ord.ShippingFee) - coAmount;
                                    ord.OrderStatus = "完成";
                                    // Only an unpaid bill under the same driver name is settled.
                                    // If none is found, the order still completes.
                                    OrderBill bill = db.OrderBill.Where(c => c.OrderSN == osn && c.State == "未收款" && c.DriverName == item.DriversName).FirstOrDefault();
                                    if (bill != null)
                                    {
                                        bill.AllTotal = Convert.ToDecimal(ord.OrderAmount);
                                        bill.FarePrice = ord.ShippingFee;
                                        bill.AllAccount = Convert.ToDecimal(ord.OrderAmount) + ord.ShippingFee;
                                        bill.ActualTotal = coAmount;
                                        bill.ReMark = "";
                                        bill.State = "已收款";
                                        bill.PayTime = now;
                                    }
                                }
                            }
                            else if (item.State == "待取消")
                            {
                                // The cancel path looks up the order by the nullable OrderSN
                                // directly. It adds the cancelled order's full amount to EDAmount
                                // and writes that amount to the bill's ActualTotal.
                                Order ord = db.Order.Where(c => c.OrderSN == item.OrderSN).FirstOrDefault();
                                decimal coAmount = Convert.ToDecimal(ord.OrderAmount + ord.ShippingFee);
                                item.State = "取消";
                                item.CrossTime = DateTime.Now;
                                OrderBill bill = db.OrderBill.Where(c => c.OrderSN == osn && c.State == "未收款" && c.DriverName == item.DriversName).FirstOrDefault();
                                cancelOrderCount++;
                                EDAmount += coAmount;
                                SettledOrder settled = new SettledOrder();
                                settled.orderSn = item.OrderSN.ToString();
                                settled.eoSN = item.EDSN;
                                settled.orderState = "取消";
                                settledList.Add(settled);
                                //取消订单
                                UpdateOrder.OrderCancel(osn, db);
                                if (bill != null)
                                {
                                    bill.ActualTotal = coAmount;
                                    bill.State = "已取消";
                                    bill.PayTime = DateTime.Now;
                                }
                            }
                        }


                       //结账
                        CheckOutOrder checkOrder = new CheckOutOrder();
                        checkOrder.AddTime = now;
                        checkOrder.CancelNumber = cancelOrderCount;
                        checkOrder.DaiJinPrice = 0;
                        checkOrder.DriversName = "宅急送";
                        // The exchange total counts only finished take-exchange rows whose
                        // CrossTime falls strictly between today's bounds.
                        List<TakeExchangeOrder> takeExchange = db.TakeExchangeOrder.Where(c => c.CrossTime > xianTime && c.CrossTime < endTIme && c.DriverName == "宅急送" && c.State == "已完").ToList();
                        if (takeExchange != null)
                        {
                            checkOrder.ExchangePrice = Convert.ToDecimal(takeExchange.Sum(c => c.ActualTotal));
                        }
                        else
                        {
                            checkOrder.ExchangePrice = 0;
                        }
                        checkOrder.HuanPay = weixianCount;
                        checkOrder.AliPay = alipayCount;
                        checkOrder.PosPrice = 0;
                        // Because DaiJinPrice is set to 0, RealAccept equals OrderAmount.
                        // CancelPrice is the shortfall from ShouldAccept: for example, 500
                        // expected and 380 collected gives 120.
                        checkOrder.RealAccept = OrderAmount + checkOrder.DaiJinPrice;
                        checkOrder.RealNumber = ordercount;
                        checkOrder.ShouldAccept = zhaiAmount;
                        checkOrder.ShouldNumber = allcount;
                        checkOrder.XianPrice = 0;
                        checkOrder.chinaPayPrice = xianCount;
                        checkOrder.daiPayPrice = daiCount;
                        checkOrder.CancelPrice = zhaiAmount - checkOrder.RealAccept;
                        db.AddToCheckOutOrder(checkOrder);
                        // On failure the transaction is rolled back and the user is asked to
                        // settle again. The finally block disposes the connection and the context
                        // on both paths, so later steps must not use db.
                        try
                        {
                            db.SaveChanges();
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                            TempData["message"] = "结账保存失败，请重新结账";
                            return RedirectToAction("Message");
                        }
                        finally { db.Connection.Dispose(); db.Dispose(); }
                        // Notifications go out only after a successful commit, one call per
                        // settled order, so the local settlement is already saved whatever happens
                        // in these calls.
                        foreach (var settled in settledList)
                        {

                            if (settled.orderState == "完成")
                            {
                                FinishedOperate(settled.orderSn, settled.eoSN);
                            }
                            else if (settled.orderState == "取消")
                            {
                                EndOrder(settled.orderSn);
                            }

                        }
                        // The route value is the driver name, which SuccessOrder uses to find the
                        // checkout just written.
                        return Redirect("/FinishOrders/SuccessOrder/宅急送");
                    }
                }
                else
                {
                    db.Dispose();
                    TempData["message"] = "今天已结帐，没有可结账的订单";
                    return RedirectToAction("Message");
                }
            }
            else
            {
                db.Dispose();
                TempData["message"] = "今天已结帐，请明天再结";
                return RedirectToAction("Message");
            }
        }

        /// <summary>
        /// Returns the newest checkout record whose driver name equals the route value. If no such
        /// record exists, the view receives null.
        /// </summary>
        public ActionResult SuccessOrder(string ordersn)
        {
            CoreBusinessEntities db = new CoreBusinessEntities();
            CheckOutOrder co = db.CheckOutOrder.Where(c => c.DriversName == ordersn).OrderByDescending(c => c.AddTime).FirstOrDefault();
            db.Dispose();
            return View(co);
        }

        /// <summary>
        /// Marks the order as cancelled remotely through UpdateOrder, then records a Cancel step
        /// with a fixed operator in the back-order data service. Any exception is caught, so the
        /// caller's loop goes on with the remaining settled orders.
        /// </summary>
        public void EndOrder(string ordersn)
        {
            try
            {
                UpdateOrder.Update_RemoteOrderStatus(Convert.ToInt32(ordersn), "取消");
                BackOrderService.BackOrderEntities ent = new BackOrderService.BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
                BackOrderService.BackOrderOpe ope = new BackOrderService.BackOrderOpe();
                ope.OpeUser_id = 789;
                ope.OpeUser_name = "王明";
                ope.OpeUser_Phone = "13800000000";
                ope.OrderOpeTime = DateTime.Now;
                ope.OrderSN = Convert.ToInt32(ordersn);
                ope.OrderStatus = "";
                ope.StepName = "Cancel";
                ope.Note = "订单已取消!";
                ent.AddToBackOrderOpe(ope);
                ent.SaveChanges();
            }
            catch
            {
                // Each failure appends one line holding the order number to a text file under
                // App_Data.
                System.IO.File.AppendAllText(Server.MapPath("~/App_Data/a.txt"), "取消远程订单出错" + ordersn + "\r\n");
            }
       
        }


    }
}
