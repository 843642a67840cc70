/*
 * Settles a driver's submitted delivery orders from a posted form. For an ordinary driver it
 * allows one settlement per day, judged by the AddTime of that driver's latest CheckOutOrder.
 * Inside a serializable transaction it marks each listed in-delivery FinishOrder as completed or
 * cancelled, updates the matching Order and unpaid OrderBill, totals collected amounts per payment
 * mode and saves a CheckOutOrder summary. Only after the commit does it call FinishedOperate or
 * EndOrder for each settled order. For the special driver name tested at the start, listed orders
 * only move to pending states, and this is refused while earlier pending ones remain.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using SalesManager;
using System.Data.Common;
using System.Data.Objects;
using System.Linq.Expressions;
using System.Linq;
namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {


        /// <summary>
        /// Reads CheckOrderSn as comma-separated order numbers. For each number n it reads
        /// "State"+n, "Real"+n, "PayStatus"+n and "Remark"+n, and it reads the driver from the
        /// DirverName key. Every path ends in a redirect: to Message with a TempData text on
        /// refusal or save failure, otherwise to SuccessOrder or ZhaiLoad.
        /// </summary>
        [AuthFilter]
        [HttpPost]
        public ActionResult FinishedOrder(FormCollection formValues)
        {
            CoreBusinessEntities entities = new CoreBusinessEntities();
            // A missing driver name becomes an empty string, which takes the ordinary-driver path.
            string DriversName = formValues["DirverName"] ?? "";
            if (DriversName != "宅急送")
            {
                DateTime now = DateTime.Now;
                // The newest CheckOutOrder of this driver gives the time of the last settlement;
                // with none, checkTime stays at one day before now.
                var checkOutOrder = entities.CheckOutOrder.Where(c => c.DriversName == DriversName).OrderByDescending(c => c.AddTime).FirstOrDefault();
                DateTime checkTime = DateTime.Now.AddDays(-1);
                if (checkOutOrder != null)
                {
                    checkTime = checkOutOrder.AddTime;
                }
                DateTime BTime = setBTime(now.ToShortDateString());
                DateTime ETime = setETime(now.ToShortDateString());

                // Settlement goes ahead only when the last one predates BTime, which setBTime
                // derives from today's date, so a second submission on the same day falls to the
                // refusal branch.
                if (checkTime < BTime)
                {
                    string CheckOrderSnList = formValues["CheckOrderSn"];
                    string[] osList = CheckOrderSnList.Split(',');
                    int realNumber = 0;//实收单量
                    int shouldNumber = 0;//应收单量
                    //宅急送的订单状态是快递中
                    shouldNumber = entities.FinishOrder.Where(c => c.DriversName == DriversName && c.State == "快递中").Count();
                    int cancelNumber = 0;
                    decimal? shouldAccept = new decimal(0);
                    decimal realAccept = new decimal(0);
                    decimal cancel = new decimal(0);
                    List<int> intList = getIntArray(osList);
                    shouldAccept = entities.Order.Where(c => intList.Contains(c.OrderSN)).Sum(c => c.OrderAmount + c.ShippingFee);

                    List<SettledOrder> settledList = new List<SettledOrder>();
                    // Opening the connection explicitly keeps the context on this one connection,
                    // so the transaction begun below spans the loop's work and the final
                    // SaveChanges.
                    entities.Connection.Open();

                    decimal payModeA = 0;//支付宝
                    decimal payModeB = 0; //微信
                    decimal payModeC = 0; //银联
                    decimal payModeD = 0; //带金
                    decimal cashPayPrice = 0;
                    // A missing or unparsable cashPayPrice leaves zero, because TryParse sets its
                    // out value to zero on failure.
                    decimal.TryParse(formValues["cashPayPrice"], out cashPayPrice);
                    DbTransaction trans = entities.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable);
                    try
                    {
                        foreach (string od in osList)
                        {
                            var osn = Convert.ToInt32(od);
                            string state = formValues["State" + od] ?? "";
                            if (state == "完成")
                            {
                                var hasOrder = entities.FinishOrder.Where(c => c.OrderSN == osn).FirstOrDefault();
                                // Only records still in delivery (快递中) are settled, so an already
                                // completed or cancelled number in the list is skipped without a
                                // message.
                                if (hasOrder != null && hasOrder.State == "快递中")
                                {

                                    hasOrder.State = "完成";
                                    hasOrder.CrossTime = DateTime.Now;
                                    var order = entities.Order.Where(c => c.OrderSN == osn).FirstOrDefault();

                                    // The FinishOrder state and CrossTime have already changed at
                                    // this point; if the Order is missing or not in delivery,
                                    // nothing is counted, collected or billed for it.
                                    if (order != null && order.OrderStatus == "快递中")
                                    {
                                        SettledOrder settled = new SettledOrder();
                                        settled.orderSn = od;
                                        settled.eoSN = hasOrder.EDSN;
                                        settled.orderState = "完成";
                                        settledList.Add(settled);
                                        // Convert.ToDecimal turns a missing Real field into zero.
                                        decimal realOrderPrice = Convert.ToDecimal(formValues["Real" + od]);

                                        // Only orders whose PayStatus equals 22 put their real
                                        // amount into a payment-mode bucket; all others add to
                                        // realAccept only and so end up in XianPrice.
                                        if (order.PayStatus == 22)
                                        {
                                            string payMode = formValues["PayStatus" + od];
                                            if (payMode == "1")
                                            {
                                                payModeA = payModeA + realOrderPrice;
                                            }
                                            else if (payMode == "2")
                                            {
                                                payModeB = payModeB + realOrderPrice;
                                            }
                                            else if (payMode == "3")
                                            {
                                                payModeC = payModeC + realOrderPrice;
                                            }
                                            else if (payMode == "4")
                                            {
                                                payModeD = payModeD + realOrderPrice;
                                            }
                                        }

                                        realNumber++;
                                        realAccept = realAccept + realOrderPrice;
                                        // A short payment adds its shortfall to cancel:
                                        // OrderAmount 100 plus ShippingFee 10 collected as 95 adds
                                        // 15.
                                        cancel = cancel + (Convert.ToDecimal(order.OrderAmount + order.ShippingFee) - realOrderPrice);

                                        order.OrderStatus = "完成";
                                        // The bill must match the order number, the unpaid state
                                        // and the same driver; if none matches, the order still
                                        // completes without a bill update.
                                        var ob = entities.OrderBill.Where(c => c.OrderSN == osn && c.State == "未收款" && c.DriverName == hasOrder.DriversName).FirstOrDefault();
                                        if (ob != null)
                                        {
                                            ob.AllTotal = Convert.ToDecimal(order.OrderAmount);
                                            ob.FarePrice = order.ShippingFee;
                                            ob.AllAccount = Convert.ToDecimal(order.OrderAmount) + order.ShippingFee;
                                            ob.ActualTotal = realOrderPrice;
                                            ob.ReMark = formValues["Remark" + od];
                                            ob.State = "已收款";
                                            ob.PayTime = now;
                                        }


                                    }
                                }

                            }
                            else if (state == "取消")
                            {
                                var has_FOrder = entities.FinishOrder.Where(c => c.OrderSN == osn).FirstOrDefault();
                                if (has_FOrder != null && has_FOrder.State == "快递中")
                                {
                                    // For a cancelled order the whole posted real amount is added
                                    // to cancel, and the order counts toward neither realNumber
                                    // nor realAccept.
                                    decimal realOrderPrice = Convert.ToDecimal(formValues["Real" + od]);
                                    has_FOrder.State = "取消";
                                    has_FOrder.CrossTime = DateTime.Now;
                                    var obb = entities.OrderBill.Where(c => c.OrderSN == osn && c.State == "未收款" && c.DriverName == has_FOrder.DriversName).FirstOrDefault();
                                    cancelNumber++;
                                    cancel = cancel + realOrderPrice;
                                    SettledOrder settled = new SettledOrder();
                                    settled.orderSn = od;
                                    settled.eoSN = has_FOrder.EDSN;
                                    settled.orderState = "取消";
                                    settledList.Add(settled);
                                    // UpdateOrder.OrderCancel receives this same context, not a
                                    // new one.
                                    UpdateOrder.OrderCancel(osn, entities);
                                    if (obb != null)
                                    {
                                        obb.ActualTotal = realOrderPrice;
                                        obb.State = "已取消";
                                        obb.PayTime = DateTime.Now;
                                    }
                                }
                            }
                        }

                        //计算出 订单总额 实收订单金额 宅急送支出订单金额
                        CheckOutOrder checkOrder = new CheckOutOrder();
                        checkOrder.AddTime = now;
                        checkOrder.CancelNumber = cancelNumber;
                        checkOrder.DaiJinPrice = Convert.ToDecimal(formValues["DaiJinPrice"]);//代金劵
                        checkOrder.DriversName = DriversName;
                        // Exchange orders finished (已完) by this driver strictly between BTime and
                        // ETime add their ActualTotal to ExchangePrice.
                        var takeExchange = entities.TakeExchangeOrder.Where(c => c.CrossTime > BTime && c.CrossTime < ETime && c.DriverName == DriversName && c.State == "已完").ToList();
                        if (takeExchange != null)
                        {
                            checkOrder.ExchangePrice = Convert.ToDecimal(takeExchange.Sum(c => c.ActualTotal));
                        }
                        else
                        {
                            checkOrder.ExchangePrice = new decimal(0);
                        }
                        checkOrder.HuanPay = payModeB;
                        checkOrder.AliPay = payModeA;
                        checkOrder.chinaPayPrice = payModeC;
                        checkOrder.daiPayPrice = payModeD;
                        checkOrder.PosPrice = Convert.ToDecimal(formValues["PosPrice"]);
                        // RealAccept includes the voucher amount: realAccept 300 with DaiJinPrice
                        // 20 gives 320, and with shouldAccept 350 the CancelPrice below is 30.
                        checkOrder.RealAccept = realAccept + checkOrder.DaiJinPrice;
                        checkOrder.RealNumber = realNumber;

                        // A null sum converts to zero here.
                        checkOrder.ShouldAccept = Convert.ToDecimal(shouldAccept);
                        checkOrder.ShouldNumber = shouldNumber;
                        // XianPrice is the cash remainder: realAccept 300 minus Alipay 100, WeChat
                        // 50, POS 20 and zero for the other modes gives 130. The voucher is not
                        // subtracted because realAccept here excludes it.
                        checkOrder.XianPrice = realAccept - payModeA - payModeB - checkOrder.PosPrice - payModeC - payModeD;
                        checkOrder.CancelPrice = Convert.ToDecimal(shouldAccept) - checkOrder.RealAccept;
                        checkOrder.cashPayPrice = cashPayPrice;
                        entities.AddToCheckOutOrder(checkOrder);
                        try
                        {
                            // One call saves every tracked change, including FinishOrder, Order,
                            // OrderBill and the new CheckOutOrder, and then the transaction
                            // commits. On any failure the rollback undoes them all and the user is
                            // asked to settle again.
                            entities.SaveChanges();
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                            TempData["message"] = "结账保存失败，请重新结账";
                            return RedirectToAction("Message");
                        }
                        finally
                        {
                            // The context is disposed here on success and failure alike, so the
                            // loop that follows cannot use entities.
                            entities.Connection.Dispose();
                            entities.Dispose();
                        }

                        // These calls run after the commit and outside the transaction, using the
                        // order numbers and EDSN values collected during the loop.
                        foreach (SettledOrder settled in settledList)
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
                        return Redirect("/FinishOrders/SuccessOrder/" + DriversName);
                    }
                    finally
                    {
                        // The transaction is disposed on every exit, including the early return
                        // after a rollback.
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        
                    }
                }
                else
                {
                    // The refusal path disposes the context itself, since no finally block covers
                    // it.
                    entities.Dispose();
                    TempData["message"] = "今天已结帐，请明天再结";
                    return RedirectToAction("Message");
                }
            }
            else
            {
                // A new batch for this driver is refused while any record still waits as 待完成 or
                // 待取消, so no batch is added on top of unresolved ones.
                var pending = entities.FinishOrder.Where(c => c.DriversName == "宅急送" && (c.State == "待完成" || c.State == "待取消")).FirstOrDefault();
                if (pending == null)
                {
                    string CheckOrderSnList = formValues["CheckOrderSn"];
                    string[] osList = CheckOrderSnList.Split(',');
                    List<int> intList = getIntArray(osList);

                    entities.Connection.Open();
                    DbTransaction trans = entities.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable);
                    try
                    {
                        foreach (string od in osList)
                        {
                            var osn = Convert.ToInt32(od);
                            string state = formValues["State" + od] ?? "";
                            // This path records intent only: it changes FinishOrder state, leaves
                            // Order and OrderBill alone, writes no CheckOutOrder and has no daily
                            // limit.
                            if (state == "完成")
                            {
                                var hasOrder = entities.FinishOrder.Where(c => c.OrderSN == osn).FirstOrDefault();
                                if (hasOrder != null)
                                {
                                    if (hasOrder.State == "快递中")
                                    {
                                        hasOrder.State = "待完成";
                                    }
                                }

                            }
                            else if (state == "取消")
                            {
                                var has_FOrder = entities.FinishOrder.Where(c => c.OrderSN == osn).FirstOrDefault();
                                if (has_FOrder != null)
                                {
                                    if (has_FOrder.State == "快递中")
                                    {
                                        has_FOrder.State = "待取消";
                                    }
                                }
                            }
                        }
                        try
                        {
                            entities.SaveChanges();
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                            TempData["message"] = "宅急送订单保存失败，请重新提交";
                            return RedirectToAction("Message");
                        }
                        return Redirect("/FinishOrders/ZhaiLoad");
                    }
                    finally 
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        // Unlike the first path, this finally also disposes the connection and the
                        // context, on success and on rollback.
                        entities.Connection.Dispose();
                        entities.Dispose();
                    }
                }
                else
                {
                    entities.Dispose();
                    TempData["message"] = "还有未结账的订单，请先结账";
                    return RedirectToAction("Message");
                }
            }
        }
    }
}
