/*
 * Controller actions that build view models for delivery and printing pages by reading orders from
 * CoreBusinessEntities and cash amounts from ExamineEntities. A cash amount is matched by
 * comparing a goods record's otherMark with the order serial number as text, and defaults to 0
 * when no record matches. The month-report actions pass a one-item list holding a control code to
 * the view. PrintOrderByBatch loads the detail and present rows for the whole batch once, then
 * groups them per order in memory.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Data;
using ElreVio.PSAService;
using System.Linq;
using System;
using SalesManager;
using ElreVio.Models.FinOrder;
using System.Data.Objects;

namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {
        private int pageSize = 20;

        [AuthFilter]
        public TakeOrderPrintModel getOrderByDriverName(string driverName)
        {
            using (var db = new CoreBusinessEntities())
            {
                List<Operator> operators = db.Operator.Where(c => c.op_limit == "1").ToList();
                TakeOrderPrintModel orderModel = new TakeOrderPrintModel();
                orderModel.listOperator = operators;
                Operator person = operators.Where(o => o.op_name == driverName).FirstOrDefault();
                List<TakeOrderDetail> listTakeOrderDetail = new List<TakeOrderDetail>();
                if (person != null)
                {
                    // Only finish orders for this driver in the given delivery state are used, and
                    // their serial numbers select the matching Order rows, newest serial number
                    // first.
                    var finishOrders = db.FinishOrder.Where(c => c.DriversName == driverName && c.State == "快递中").ToList();
                    var sn = finishOrders.Select(h => h.OrderSN).ToArray();
                    var orders = db.Order.Where(o => sn.Contains(o.OrderSN)).OrderByDescending(c => c.OrderSN).ToList();
                    if (orders != null)
                    {
                        using (var de = new ExamineEntities())
                        {
                            foreach (var o in orders)
                            {
                                TakeOrderDetail od = new TakeOrderDetail();
                                od.Consignee = o.Consignee;
                                // The displayed amount is the order amount plus the shipping fee,
                                // turned into text.
                                od.orderAmount = (o.OrderAmount + o.ShippingFee).ToString();
                                od.orderImage = o.OrderSN.ToString();
                                // A PayStatus of 22 shows the paid label; any other value shows an
                                // empty string.
                                od.PayStatus = o.PayStatus == 22 ? "已付" : "";
                                string cashStr = o.OrderSN + "";
                                // The first GoodsInfos row whose otherMark equals the serial
                                // number as text gives the cash amount.
                                var cash = de.GoodsInfos.Where(c => c.otherMark == cashStr).FirstOrDefault();
                                if (cash != null)
                                {
                                    od.cashAmount = cash.Price;
                                }
                                else
                                {
                                    od.cashAmount = 0;
                                }
                                listTakeOrderDetail.Add(od);
                            }
                        }
                    }
                    orderModel.name = driverName;
                }
                orderModel.listTakeOrderDetail = listTakeOrderDetail;
                return orderModel;
            }
        }

        /// <summary>
        /// 按月销售清单
        /// </summary>
        /// <returns></returns>
        public ActionResult MonthReport(){
            // The GET view always receives the control code "0".
            List<string> colList = new List<string>();
            string monControl = "0";
            colList.Add(monControl);
            return View(colList);
        }

        /// <summary>
        /// 按月销售清单
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult MonthReport(FormCollection formValues)
        {
            string MonthReport = (formValues["MonthReport"] ?? "");
            List<string> colList = new List<string>();
            string monControl = "0";
            // Only the three listed values set a code, taken from the last digit, so "201104"
            // gives "4". Any other or missing value keeps "0".
            switch (MonthReport)
            {
                case "201103":
                    monControl = "3";
                    break;
                case "201104":
                    monControl = "4";
                    break;
                case "201105":
                    monControl = "5";
                    break;
                default:
                    break;
            }
            colList.Add(monControl);
            return View(colList);
        }

        /// <summary>
        /// 批量打印按钮视图页
        /// </summary>
        /// <returns></returns>
        public ActionResult PrintByBatch()
        {
            return View();
        }


        /// <summary>
        /// 按批次号打印订单
        /// </summary>
        /// <returns></returns>
        public ActionResult PrintOrderByBatch()
        {
            // A missing batchnumber becomes the empty string, which then matches only orders whose
            // BatchNumber is empty.
            var batchnumber = Request["batchnumber"] ?? "";
            List<OrdersPrintModel> colList = new List<OrdersPrintModel>();
            using (var db = new CoreBusinessEntities())
            {
                // The query is not materialised here. It is run again by the serial-number
                // projection, by Count and by the foreach.
                var ord = db.Order.Where(c => c.BatchNumber == batchnumber && c.OrderStatus == "配货完成");
                var sn = ord.Select(c => c.OrderSN).ToArray();
                if (ord.Count() == 0)
                    return Redirect("/TipInfo/Message/没有可供打印的订单");
                // The serial numbers are joined with commas so the detail and present rows for the
                // whole batch are fetched in two calls instead of one call per order.
                var orderSns = string.Join(",", sn);
                List<OrderDetail> listDetail = GetOrderDetailList(orderSns);
                List<OrderBrandPresent> presentList = GetOrderBrandPresentList(orderSns);
                int i = 0;
                foreach (var o in ord)
                {
                    OrdersPrintModel model = new OrdersPrintModel();
                    // If any of the province, city or area ids is null or "0", sheng becomes empty
                    // and xian is left unset.
                    if (o.areaID == null || o.provinceID == null || o.cityID == null || o.areaID.Trim() == "0" || o.provinceID.Trim() == "0" || o.cityID.Trim() == "0")
                    {
                        model.sheng = "";
                    }
                    else
                    {
                        PSAEntities psa = new PSAEntities(new Uri("http://psa-service.example/PSAService.svc/"));
                        // sheng is the province name followed by the city name. A code with no
                        // match gives null, which the concatenation treats as empty text.
                        model.sheng = psa.District.Where(d => d.AreaCode == o.provinceID).Select(d => d.AreaName).FirstOrDefault() + psa.District.Where(d => d.AreaCode == o.cityID).Select(d => d.AreaName).FirstOrDefault();
                        model.xian = psa.District.Where(d => d.AreaCode == o.areaID).Select(d => d.AreaName).FirstOrDefault();
                    }
                    model.order = o;
                    model.list = listDetail.Where(c => c.OrderSN == o.OrderSN).ToList<OrderDetail>();
                    model.pList = presentList.Where(c => c.OrderSN == o.OrderSN).ToList<OrderBrandPresent>();
                    // oid numbers the orders in the order they are enumerated, starting at 0.
                    model.oid = i;
                    // buyCount counts every order from the same user that is in the completed
                    // status, not just orders in this batch.
                    model.buyCount = db.Order.Where(ord2 => ord2.UserID == o.UserID && ord2.OrderStatus == "完成").Count();
                    i += 1;
                    model.listPresent = db.OrderBrandPresent.Where(c => c.OrderSN == o.OrderSN).ToList();
                    //订单备注
                    var remark = db.OrderRemark.Where(c => c.OrderSn == o.OrderSN).OrderByDescending(c => c.AddTime).FirstOrDefault();
                    if (remark != null)
                    {
                        model.orderRemark = remark.OrderContent;
                    }

                    //代收信息
                    using (var de = new ExamineEntities())
                    {
                        string orderS = o.OrderSN + "";
                        var cash = de.GoodsInfos.Where(c => c.otherMark == orderS).FirstOrDefault() ;
                        if (cash != null)
                        {
                            model.cashPrice = cash.Price;
                        }
                        else
                        {
                            model.cashPrice = 0;
                        }
                    }
                    colList.Add(model);

                }
            }
            return View(colList);
        }
    }
}
