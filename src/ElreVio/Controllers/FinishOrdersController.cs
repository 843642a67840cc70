/*
 * Serves three pages for a courier pickup workflow backed by the CoreBusinessEntities context.
 * TakeOrders picks a driver name, either the query value or the first operator whose op_limit is
 * "1", and lists that driver's FinishOrder rows in state "快递中". TakeOrderPrint takes the same
 * driver name, joins those rows to Order records to build print details, and adds the exchange
 * orders the driver has sent. OrderBillList lists OrderBill rows still marked "未收款". Each action
 * opens its own context and disposes it before returning the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.Models;
using System.Data.Objects;
using ElreVio.Models.FinOrder;
using System.Text.RegularExpressions;

namespace ElreVio.Controllers
{
    [HandleError]
    public partial class FinishOrdersController : Controller
    {
        // GET: /FinishOrders/

        #region 揽件登记
        [SalesManager.AuthFilter]
        public ActionResult TakeOrders(string orderSn)
        {
            CoreBusinessEntities db = new CoreBusinessEntities();
            TakeOrderModel data = new TakeOrderModel();
            string name = "";

            #region 快递公司
            List<Operator> operators = new List<Operator>();
            //取业务员
            operators = db.Operator.Where(c => c.op_limit == "1").ToList();
            data.listOper = operators;
            // With no orderSn, the name falls back to the first operator's RealName. If no
            // operator qualifies, name stays "" and the query below matches only rows whose driver
            // name is empty.
            if (orderSn == "" || orderSn == null)
            {
                if (operators.Count() != 0 && operators != null)
                {
                    name = operators.FirstOrDefault().RealName;
                }

            }
            else
            {
                name = orderSn;
            }
            #endregion

            #region 新增快递单数
            List<FinishOrder> listFinOrder = new List<FinishOrder>();
            // orderSn is compared with DriversName, so it carries a driver name rather than an
            // order number.
            listFinOrder = db.FinishOrder.Where(c => c.DriversName == name && c.State == "快递中").ToList();
            data.listFinOrder = listFinOrder;
            #endregion
            data.name = name;
            db.Dispose();
            return View(data);
        }
        #endregion

        #region 揽件登记打印
        [SalesManager.AuthFilter]
        public ActionResult TakeOrderPrint(string orderSn)
        {
            CoreBusinessEntities db = new CoreBusinessEntities();
            TakeOrderPrintModel data = new TakeOrderPrintModel();

            #region  存已揽件的订单详情
            List<TakeOrderDetail> listTakeOrderDetail = new List<TakeOrderDetail>();
            List<FinishOrder> listFi = db.FinishOrder.Where(c => c.DriversName == orderSn && c.State == "快递中").ToList();
            // The nullable order numbers are gathered into an array so that Contains becomes a
            // single IN query over Order.OrderSN.
            int?[] sn = listFi.Select(h => h.OrderSN).ToArray();
            List<Order> li = db.Order.Where(o => sn.Contains(o.OrderSN)).ToList();
            if (li != null)
            {
                foreach (var item in li)
                {
                    TakeOrderDetail detail = new TakeOrderDetail();
                    detail.Consignee = item.Consignee;
                    // The printed amount is goods plus shipping; for example, 100 and 10 print as
                    // "110".
                    detail.orderAmount = (item.OrderAmount + item.ShippingFee).ToString();
                    // Only runs of space characters are removed; tabs and line breaks stay.
                    detail.address = Regex.Replace(item.Address, @"([ ]+)", "");//去掉地址中的空格
                    detail.phone = item.Mobile + "/" + item.Tel;
                    if (item.Remark != null && item.Remark != "")
                    {
                        detail.remark = Regex.Replace(item.Remark, @"([ ]+)", "");//去掉备注中的空格
                    }
                    else
                    {
                        detail.remark = item.Remark;
                    }
                    // Only PayStatus 22 prints as "已付"; any other value leaves the column blank.
                    detail.PayStatus = item.PayStatus == 22 ? "已付" : "";
                    detail.orderImage = item.OrderSN.ToString();
                    // The pickup time comes from the matching FinishOrder row; if several rows
                    // share an order number, the first one is used.
                    detail.addTime = Convert.ToDateTime(listFi.Where(h => h.OrderSN == item.OrderSN).FirstOrDefault().GetTime);
                    listTakeOrderDetail.Add(detail);
                }
            }
            #endregion

            #region 存已换件的订单详情
            List<ExchangeOrder> listE = new List<ExchangeOrder>();
            List<TakeExchangeOrder> list = db.TakeExchangeOrder.Where(c => c.DriverName == orderSn && c.State == "已发").ToList();
            if (list != null && list.Count() != 0)
            {
                foreach (var item in list)
                {
                    // Runs one query per pickup row and keeps only exchange orders in state "2";
                    // pickup rows without such a match are skipped.
                    ExchangeOrder excOrder = db.ExchangeOrder.Where(c => c.State == "2" && c.ID == item.EID).FirstOrDefault();
                    if (excOrder != null)
                    {
                        // Builds a new ExchangeOrder holding only these six fields rather than
                        // handing the loaded entity to the view.
                        ExchangeOrder eo = new ExchangeOrder();
                        eo.Consignee = excOrder.Consignee;//收货人
                        eo.Price = excOrder.Price;
                        eo.Address = excOrder.Address;
                        eo.ExchangeID = excOrder.ExchangeID;
                        eo.ID = excOrder.ID;
                        eo.ReMark = excOrder.ReMark;
                        listE.Add(eo);
                    }
                }
            }
            #endregion
            data.listExchangeOrder = listE;
            data.listTakeOrderDetail = listTakeOrderDetail;
            data.name = orderSn;
            db.Dispose();
            return View(data);
        }
        #endregion

        #region 进账记录
        [SalesManager.AuthFilter]
        public ActionResult OrderBillList()
        {
            OrderBillModel model = new OrderBillModel();
            List<OrderBill> list = new List<OrderBill>();
            // ToList runs the query before the using block disposes the context, so the view
            // receives rows that are already loaded.
            using (var db = new CoreBusinessEntities())
            {
                list = db.OrderBill.Where(c => c.State == "未收款").ToList();
            }
            model.lilstOrderBill = list;
            return View(model);
        }
        #endregion

    }
}
