/*
 * Serves the warehouse allocation pages. It scans a barcode to find candidate orders and sends the
 * chosen order to the remote allocation service. It also builds the printable waybill, the seal
 * label and the list of orders in second allocation. FindOrder and AlloingAndComplete go through
 * the remote Allo service. The print actions read orders directly from CoreBusinessEntities and
 * turn region codes into names through the PSA data service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.Models.Allot;
using ElreVio.Models.Order;
using ElreVio.allo_WebReference;
using Help888;

namespace ElreVio.Controllers
{
    public class AllotController : Controller
    {
        /// <summary>
        /// 配货出库
        /// </summary>
        /// <returns></returns>
        public ActionResult AllotCargo()
        {
            return View();
        }
        /// <summary>
        /// 匹配前台扫描的条形码是否存在，并返回相应的订单号
        /// </summary>
        /// <returns></returns>
        public ActionResult FindOrder()
        {
            FindOrderModel fodm = new FindOrderModel();
            string barCode = Request["barcode"];
            allo_WebReference.Allo alloService = new allo_WebReference.Allo();
            allo_WebReference.Order[] listOrder = alloService.GetOrderListByGoodsSN(barCode);
            // A null result and an empty result are handled the same way: both give the not-found
            // message and a null listOrderSN. Otherwise listOrderSN holds each matching order's
            // OrderSN, in the order the service returned them.
            if (listOrder == null)
            {
                fodm.msg = "所有需要配货的订单中无此货物";
                fodm.listOrderSN = null;
            }
            else if (listOrder.Count() == 0)
            {
                fodm.msg = "所有需要配货的订单中无此货物";
                fodm.listOrderSN = null;
            }
            else
            {
                fodm.msg = "此货物属于以下订单，请选择放入的订单或关闭窗口";
                fodm.listOrderSN = listOrder.Select(o => o.OrderSN).ToList();
            }
            // BarCode is set in every branch, including the not-found one.
            fodm.BarCode = barCode;
            return View(fodm);
        }
        /// <summary>
        /// 配货出库订单并修改订单状态
        /// </summary>
        /// <returns></returns>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AlloingAndComplete()
        {
            string barCode = Request["barcode"];
            // Convert.ToInt32 returns 0 when selOrderSN is absent, and it throws FormatException
            // on text that is not a number.
            int orderSn = Convert.ToInt32(Request["selOrderSN"]);
            allo_WebReference.Allo alloService = new allo_WebReference.Allo();
            string msg = alloService.AlloingAndComplete(orderSn, barCode, 1);
            // The string returned by the service is passed through unchanged, both as
            // ViewData["msg"] and as the view model.
            ViewData["msg"] = msg;
            return View(ViewData["msg"]);
        }

        public ActionResult SupplementPrint()
        {
            return View();
        }


        /// <summary>
        /// 打印面单
        /// </summary>
        /// <param name="id">订单号</param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult OPrint(int id)
        {
            OrderPrintModel opm = new Models.Order.OrderPrintModel();
            using (CoreBusinessEntities cbes = new CoreBusinessEntities())
            {

                // FirstOrDefault can give null, but order is used below without a check, so id
                // must name an existing order.
                Order order = cbes.Order.Where(o => o.OrderSN == id).FirstOrDefault();
                List<OrderDetail> details = cbes.OrderDetail.Where(od => od.OrderSN == id).ToList();
                opm.order = order;
                opm.list = details;

                //1产生省份信息,支持二次配货打印

                if (opm.order.areaID == null || opm.order.provinceID == null || opm.order.cityID == null || opm.order.areaID.Trim() == "0" || opm.order.provinceID.Trim() == "0" || opm.order.cityID.Trim() == "0")
                {
                    opm.sheng = "";
                }
                else
                {
                    PSAService.PSAEntities psa = new PSAService.PSAEntities(new Uri("http://psa-service.example/PSAService.svc/"));
                    opm.sheng = psa.District.Where(d => d.AreaCode == opm.order.provinceID).Select(d => d.AreaName).FirstOrDefault()
                              + psa.District.Where(d => d.AreaCode == opm.order.cityID).Select(d => d.AreaName).FirstOrDefault();
                    opm.xian = psa.District.Where(d => d.AreaCode == opm.order.areaID).Select(d => d.AreaName).FirstOrDefault();
                }
                //1加备注
                var remark = cbes.OrderRemark.Where(c => c.OrderSn == id).OrderByDescending(c => c.AddTime).FirstOrDefault();

                if (remark != null)
                {
                    opm.orderRemark = remark.OrderContent;
                }
                //2加入品牌赠品单信息
                opm.listPresent = cbes.OrderBrandPresent.Where(c => c.OrderSN == id).ToList();
                using (ExamineEntities examine = new ExamineEntities())
                {
                    // GoodsInfos refers to orders through otherMark, which holds the order number
                    // as text, so the number is converted before the query. With no match, the
                    // cash price is 0.
                    string orderS = order.OrderSN.ToString();
                    GoodsInfos goodsInfo = examine.GoodsInfos.Where(c => c.otherMark == orderS).FirstOrDefault();
                    if (goodsInfo != null)
                    {
                        opm.cashPrice = goodsInfo.Price;
                    }
                    else
                    {
                        opm.cashPrice = 0;
                    }
                }
            }
            return View(opm);
        }

        /// <summary>
        /// 封签打印
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>    
        [SalesManager.AuthFilter]
        public ActionResult BPrint(int id)
        {
            PSAService.PSAEntities psa = new PSAService.PSAEntities(new Uri("http://psa-service.example/PSAService.svc/"));
            OrderBarcode ob = new OrderBarcode();
            using (CoreBusinessEntities cbe = new CoreBusinessEntities())
            {
                Order order = cbe.Order.Where(o => o.OrderSN == id).FirstOrDefault();

                ob.Address = order.Address;
                ob.Consignee = order.Consignee;
                ob.Mobile = order.Mobile;
                ob.OrderSN = order.OrderSN.ToString();
                ob.Tel = order.Tel;
                ob.ShippingName = order.ShippingName;
                // Only PayStatus 22 gives the paid label; every other status leaves it blank.
                ob.PayStatus = order.PayStatus == 22 ? "已付" : "";
                // Unlike OPrint, only the area code is checked here. A null code, a "0" code and a
                // code with no District entry all print the unknown-area text, trimmed.
                if (order.areaID == null || order.areaID.Trim() == "0")
                {
                    ob.Area = "未知区域";
                }
                else
                {
                    ob.Area = (psa.District.Where(d => d.AreaCode == order.areaID).Select(d => d.AreaName).FirstOrDefault() ?? "未知区域").Trim();
                }
                BarCodeHelper.getImage(order.OrderSN.ToString(), "");
            }
            return View(ob);
        }


        /// <summary>
        /// 查找二次配订单
        /// </summary>
        /// <returns></returns>        
        [SalesManager.AuthFilter]
        public ActionResult SecAllotPrint()
        {
            string bNum = Request["bNum"];
            using (CoreBusinessEntities cbe = new CoreBusinessEntities())
            {
                // An order must have the second-allocation status and the requested batch number.
                // ToList runs the query before the context is disposed.
                var order = cbe.Order.Where(o => o.OrderStatus == "二次配货" && o.BatchNumber == bNum).ToList();
                return View(order);
            }
        }
    }
}
