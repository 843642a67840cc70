/*
 * Shows and edits orders that live in two stores: a local CoreBusinessEntities database and a
 * remote back-order data service reached through a WCF Data Services client. The detail view reads
 * the remote order and adds region names, a completed-order count, per-item stock and local
 * remarks. Address edits write the local order first and then the remote one. Item adds and
 * cancellations call the remote side first and touch the local side only if the remote step did
 * not report failure. Failures go to /TipInfo/Message with the message text in the path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.Models.Order;
using ElreVio.BackOrderService;
using System.Data.Services.Client;
using SalesManager;
using ElreVio.PSAService;
using ElreVio;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
        /// <summary>
        /// Builds a RemoteOrderInfo from the remote order with this OrderSN. It adds region names
        /// from the PSA service, one stock-annotated entry per detail line and per brand present,
        /// and the order's remarks from the local database.
        /// </summary>
        [AuthFilter]
        public ActionResult RemoteOrderDetail(int id)
        {
            RemoteOrderInfo oInfo = new RemoteOrderInfo();

            BackOrderEntities bOrder = new BackOrderEntities(new Uri("http://orders.example/BackOrderService.svc/"));
            oInfo.order = bOrder.BackOrder.Where(o => o.OrderSN == id).FirstOrDefault();
            // City is set to empty when any of the three region codes is null or trims to "0".
            // AreaName is then left unset.
            if (oInfo.order.areaID == null || oInfo.order.provinceID == null || oInfo.order.cityID == null || oInfo.order.areaID.Trim() == "0" || oInfo.order.provinceID.Trim() == "0" || oInfo.order.cityID.Trim() == "0")
            {
                oInfo.City = "";
            }
            else
            {
                PSAEntities psa = new PSAEntities(new Uri("http://regions.example/PSAService.svc/"));
                // City joins the province name and the city name with no separator. A code with no
                // matching district gives null, which string concatenation treats as empty.
                oInfo.City = psa.District.Where(d => d.AreaCode == oInfo.order.provinceID).Select(d => d.AreaName).FirstOrDefault() + psa.District.Where(d => d.AreaCode == oInfo.order.cityID).Select(d => d.AreaName).FirstOrDefault();
                oInfo.AreaName = psa.District.Where(d => d.AreaCode == oInfo.order.areaID).Select(d => d.AreaName).FirstOrDefault();
            }
            // Counts every remote order of the same user whose status is "完成". This order is
            // included if it has that status.
            oInfo.buyCount = bOrder.BackOrder.Where(o => o.UserID == oInfo.order.UserID && o.OrderStatus == "完成").Count();

            List<BackOrderDetail> listOD = bOrder.BackOrderDetail.Where(od => od.OrderSN == id).ToList();
            List<BackOrderBrandPresent> listBP = bOrder.BackOrderBrandPresent.Where(p => p.OrderSN == id).ToList();
            // Detail lines and presents are merged into one goods list so real stock is queried
            // once for all goods numbers. The loops below then filter stockList in memory.
            List<OutGoods> outG = GoodsStock.GetOutGoodsAmount(listOD, listBP);
            string[] GoodsSn = outG.Select(og => og.GoodsSn).ToArray();
            List<StockGoods> stockList = GoodsStock.DataSetToStockGoods(GoodsStock.GetRealStock(GoodsSn));

            List<RemoteOrderDetailPro> rOrderDetailProList = new List<RemoteOrderDetailPro>();
            List<RemotePresentPro> rPresentProList = new List<RemotePresentPro>();
            foreach (var od in listOD)
            {
                // Stock rows are told apart by DispatctArea: "001" feeds outlet_stock and "C001"
                // feeds warehouse_stock. A missing row counts as 0.
                var outlet = stockList.Where(sg => sg.GoodsSn == od.GoodsSn && sg.DispatctArea == "001").Select(sg => sg).FirstOrDefault();
                var warehouse = stockList.Where(sg => sg.GoodsSn == od.GoodsSn && sg.DispatctArea == "C001").Select(sg => sg).FirstOrDefault();
                RemoteOrderDetailPro rOrderDetailPro = new RemoteOrderDetailPro();
                rOrderDetailPro.detail = od;
                rOrderDetailPro.outlet_stock = outlet != null ? outlet.RtCount : 0;
                rOrderDetailPro.warehouse_stock = warehouse != null ? warehouse.RtCount : 0;
                // Example: GoodsNumber 5 with outlet 2 and warehouse 2 gives 5 > 4, so stockout is
                // true. With warehouse 3 the sum is 5, and stockout is false.
                rOrderDetailPro.stockout = od.GoodsNumber > (rOrderDetailPro.outlet_stock + rOrderDetailPro.warehouse_stock) ? true : false;
                rOrderDetailProList.Add(rOrderDetailPro);
            }

            oInfo.list = rOrderDetailProList;

            foreach (var p in listBP)
            {
                // Presents use the same matching and stockout rule, keyed on Goodssn and compared
                // against Amount.
                var outlet = stockList.Where(sg => sg.GoodsSn == p.Goodssn && sg.DispatctArea == "001").Select(sg => sg).FirstOrDefault();
                var warehouse = stockList.Where(sg => sg.GoodsSn == p.Goodssn && sg.DispatctArea == "C001").Select(sg => sg).FirstOrDefault();
                RemotePresentPro rPresentPro = new RemotePresentPro();
                rPresentPro.present = p;
                rPresentPro.outlet_stock = outlet != null ? outlet.RtCount : 0;
                rPresentPro.warehouse_stock = warehouse != null ? warehouse.RtCount : 0;
                rPresentPro.stockout = p.Amount > (rPresentPro.outlet_stock + rPresentPro.warehouse_stock) ? true : false;
                rPresentProList.Add(rPresentPro);
            }
            oInfo.pList = rPresentProList;

            CoreBusinessEntities db = new CoreBusinessEntities();
            // The local context is disposed as soon as the remarks list is materialised by ToList.
            oInfo.listRemark = db.OrderRemark.Where(c => c.OrderSn == id).ToList();
            db.Dispose();

            return View(oInfo);
        }

        /// <summary>
        /// Here id is the order item, and the order number for the redirect comes from the sn
        /// request value. The local removal runs only when the remote call did not return
        /// "Remote_Err".
        /// </summary>
        [AuthFilter]
        public ActionResult RemoveOrderItem(int id)
        {
            string orderSn = Request["sn"];
            //remove remote
            string result1 = ElreVio.UpdateOrder.RemoveRemoteOrderItem(id);
            if (result1 == "Remote_Err")
            {
                return Redirect("/TipInfo/Message/操作出错，请重复操作。");
            }
            string result = ElreVio.UpdateOrder.RemoveOrderItem(id);
            if (result == "Local_Err")
            {
                return Redirect("/TipInfo/Message/操作出错，请重复操作。");
            }
            return RedirectToAction("OrderDetail", new { id = orderSn });
        }

        /// <summary>
        /// Removes the item on the remote side only, then returns to the remote detail page for the
        /// order number in sn.
        /// </summary>
        [AuthFilter]
        public ActionResult RemoveRemoteOrderItem(int id)
        {
            string orderSn = Request["sn"];
            //remove remote
            ElreVio.UpdateOrder.RemoveRemoteOrderItem(id);
            return RedirectToAction("RemoteOrderDetail", new { id = orderSn });
        }

        /// <summary>
        /// Overwrites contact, shipping and payment fields of the remote order with the posted form
        /// values. areaID is replaced only when the stored cityID is "370200", so other orders keep
        /// their area.
        /// </summary>
        [AuthFilter]
        [HttpPost]
        public ActionResult UpdateRemoteOrder(int id)
        {
            BackOrderEntities bOrder = new BackOrderEntities(new Uri("http://orders.example/BackOrderService.svc/"));
            BackOrder backOrderInfo = bOrder.BackOrder.Where(o => o.OrderSN == id).FirstOrDefault();
            backOrderInfo.Consignee = Request["Consignee"];
            backOrderInfo.Address = Request["Address"];
            backOrderInfo.Mobile = Request["Mobile"];
            backOrderInfo.Tel = Request["Tel"];
            backOrderInfo.Zipcode = Request["Zipcode"];
            if (backOrderInfo.cityID == "370200")
            {
                backOrderInfo.areaID = Request["areaID"];
            }
            backOrderInfo.PostScript = Request["PostScript"];
            backOrderInfo.BestTime = Request["BestTime"];
            backOrderInfo.PayName = Request["PayName"];
            backOrderInfo.ShippingName = Request["ShippingName"];
            // Convert.ToDecimal returns 0 for a missing (null) ShippingFee and throws
            // FormatException for non-numeric text.
            backOrderInfo.ShippingFee = Convert.ToDecimal(Request["ShippingFee"]);

            
            bOrder.UpdateObject(backOrderInfo);
            // ReplaceOnUpdate sends the whole entity as a replacement rather than a merge, so
            // every property of the loaded order is written back.
            bOrder.SaveChanges(SaveChangesOptions.ReplaceOnUpdate);
            return RedirectToAction("RemoteOrderDetail", new { id = id });
        }

        /// <summary>
        /// Applies the same form fields to the local order and then to the remote one. Only the
        /// local OrderStatus is checked: the four listed statuses block the edit before anything is
        /// saved on either side.
        /// </summary>
        [AuthFilter]
        [HttpPost]
        public ActionResult UpdateOrder(int id)
        {
            //local
            CoreBusinessEntities db = new CoreBusinessEntities();
            Order orderInfo = db.Order.Where(o => o.OrderSN == id).FirstOrDefault();
            if (orderInfo.OrderStatus == "配货中" || orderInfo.OrderStatus == "配货完成" || orderInfo.OrderStatus == "快递中" || orderInfo.OrderStatus == "完成")
            {
                db.Dispose();
                return Redirect("/TipInfo/Message/此订单已经配货，不允许修改订单信息。");
            }
            orderInfo.Consignee = Request["Consignee"];
            orderInfo.Address = Request["Address"];
            orderInfo.Mobile = Request["Mobile"];
            orderInfo.Tel = Request["Tel"];
            orderInfo.Zipcode = Request["Zipcode"];
            if (orderInfo.cityID == "370200")
            {
                orderInfo.areaID = Request["areaID"];
            }
            orderInfo.PostScript = Request["PostScript"];
            orderInfo.BestTime = Request["BestTime"];
            orderInfo.PayName = Request["PayName"];
            orderInfo.ShippingName = Request["ShippingName"];
            orderInfo.ShippingFee = Convert.ToDecimal(Request["ShippingFee"]);
            // The local change is committed before the remote order is even loaded, so a failure
            // in the remote part leaves the local edit in place.
            db.SaveChanges();
            db.Dispose();

            //remote
            BackOrderEntities bOrder = new BackOrderEntities(new Uri("http://orders.example/BackOrderService.svc/"));
            BackOrder backOrderInfo = bOrder.BackOrder.Where(o => o.OrderSN == id).FirstOrDefault();
            backOrderInfo.Consignee = Request["Consignee"];
            backOrderInfo.Address = Request["Address"];
            backOrderInfo.Mobile = Request["Mobile"];
            backOrderInfo.Tel = Request["Tel"];
            backOrderInfo.Zipcode = Request["Zipcode"];
            if (backOrderInfo.cityID == "370200")
            {
                backOrderInfo.areaID = Request["areaID"];
            }
            backOrderInfo.PostScript = Request["PostScript"];
            backOrderInfo.BestTime = Request["BestTime"];
            backOrderInfo.PayName = Request["PayName"];
            backOrderInfo.ShippingName = Request["ShippingName"];
            backOrderInfo.ShippingFee = Convert.ToDecimal(Request["ShippingFee"]);

            bOrder.UpdateObject(backOrderInfo);
            bOrder.SaveChanges(SaveChangesOptions.ReplaceOnUpdate);
            return RedirectToAction("OrderDetail", new { id = id });
        }

        /// <summary>
        /// Same steps as UpdateOrder, including the local status check. The only difference is that
        /// it returns to PickingOrderDetail.
        /// </summary>
        [HttpPost]
        [AuthFilter]
        public ActionResult UpdatePickingOrder(int id)
        {
            //local
            CoreBusinessEntities db = new CoreBusinessEntities();
            Order orderInfo = db.Order.Where(o => o.OrderSN == id).FirstOrDefault();
            if (orderInfo.OrderStatus == "配货中" || orderInfo.OrderStatus == "配货完成" || orderInfo.OrderStatus == "快递中" || orderInfo.OrderStatus == "完成")
            {
                db.Dispose();
                return Redirect("/TipInfo/Message/此订单已经配货，不允许修改订单信息。");
            }
            orderInfo.Consignee = Request["Consignee"];
            orderInfo.Address = Request["Address"];
            orderInfo.Mobile = Request["Mobile"];
            orderInfo.Tel = Request["Tel"];
            orderInfo.Zipcode = Request["Zipcode"];
            if (orderInfo.cityID == "370200")
            {
                orderInfo.areaID = Request["areaID"];
            }
            orderInfo.PostScript = Request["PostScript"];
            orderInfo.BestTime = Request["BestTime"];
            orderInfo.PayName = Request["PayName"];
            orderInfo.ShippingName = Request["ShippingName"];
            orderInfo.ShippingFee = Convert.ToDecimal(Request["ShippingFee"]);
            db.SaveChanges();
            db.Dispose();

            //remote
            BackOrderEntities bOrder = new BackOrderEntities(new Uri("http://orders.example/BackOrderService.svc/"));
            BackOrder backOrderInfo = bOrder.BackOrder.Where(o => o.OrderSN == id).FirstOrDefault();
            backOrderInfo.Consignee = Request["Consignee"];
            backOrderInfo.Address = Request["Address"];
            backOrderInfo.Mobile = Request["Mobile"];
            backOrderInfo.Tel = Request["Tel"];
            backOrderInfo.Zipcode = Request["Zipcode"];
            if (backOrderInfo.cityID == "370200")
            {
                backOrderInfo.areaID = Request["areaID"];
            }
            backOrderInfo.PostScript = Request["PostScript"];
            backOrderInfo.BestTime = Request["BestTime"];
            backOrderInfo.PayName = Request["PayName"];
            backOrderInfo.ShippingName = Request["ShippingName"];
            backOrderInfo.ShippingFee = Convert.ToDecimal(Request["ShippingFee"]);

            bOrder.UpdateObject(backOrderInfo);
            bOrder.SaveChanges(SaveChangesOptions.ReplaceOnUpdate);
            return RedirectToAction("PickingOrderDetail", new { id = id });
        }

        /// <summary>
        /// ValidateInput(false) lets request values containing markup through. The goods name is
        /// URL-encoded before it is handed to the remote add.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Get)]
        [AuthFilter]
        [ValidateInput(false)]
        public ActionResult AddRemoteOrderItem()
        {
            string goodsName = Server.UrlEncode(Request["goodsname"]);
            string goodsSn = Request["goodssn"];
            string goodsPrice = Request["price"];
            string goodsIntegral = Request["integral"];
            string itemCount = Request["itemcount"];
            string orderSn = Request["ordersn"];
            string remoteResult = ElreVio.UpdateOrder.Add_RemoteOrderDetail(goodsName,goodsSn,goodsPrice,goodsIntegral,itemCount,orderSn);
            if (remoteResult == "Remote_Err")
            {
                return Redirect("/TipInfo/Message/操作出错，请重复操作。");
            }
            return Redirect("/Order/RemoteOrderDetail/" + orderSn.ToString());
        }

        /// <summary>
        /// Adds the item remotely first, then locally. Both paths end on the remote detail page for
        /// ordersn.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Get)]
        [AuthFilter]
        [ValidateInput(false)]
        public ActionResult AddOrderItem()
        {
            string goodsName = Server.UrlEncode(Request["goodsname"]);
            string goodsSn = Request["goodssn"];
            string goodsPrice = Request["price"];
            string goodsIntegral = Request["integral"];
            string itemCount = Request["itemcount"];
            string orderSn = Request["ordersn"];
            string remoteResult = ElreVio.UpdateOrder.Add_RemoteOrderDetail(goodsName, goodsSn, goodsPrice, goodsIntegral, itemCount, orderSn);
            if (remoteResult == "Remote_Err")
            {
                return Redirect("/TipInfo/Message/操作出错，请重复操作。Remote_Err");
            }
            // The string returned by the remote add, known here not to be "Remote_Err", is passed
            // to the local add as its last argument.
            string localResult = ElreVio.UpdateOrder.Add_LocalOrderDetail(goodsName, goodsSn, goodsPrice, goodsIntegral, itemCount, orderSn,remoteResult);
            if (localResult == "Local_Err")
            {
                return Redirect("/TipInfo/Message/操作出错，请重复操作。Local_Err");
            }
            return Redirect("/Order/RemoteOrderDetail/" + orderSn.ToString());
        }

        /// <summary>
        /// An empty string from a cancel call means success. The local cancel runs only after an
        /// empty remote result. Example: if the remote call returns "X", the message is "X
        /// 订单取消出错。请重新操作". If both calls return empty, the success text is shown.
        /// </summary>
        [AuthFilter]
        public ActionResult OrderCancel(int id)
        {
            string result = ElreVio.UpdateOrder.RemoteOrderCancel(id);
            if (result == "")
            {
                result = ElreVio.UpdateOrder.OrderCancel(id);
            }
            if (result == "")
            {
                result = "订单已取消,请返回";
            }
            else
            {
                result += " 订单取消出错。请重新操作";
            }
            return Redirect("/TipInfo/Message/" + result);
            
        }

        /// <summary>
        /// Cancels on the remote side only and returns to NewOrderList, whatever the call returned.
        /// </summary>
        [AuthFilter]
        public ActionResult RemoteOrderCancel(int id)
        {
            ElreVio.UpdateOrder.RemoteOrderCancel(id);
            return RedirectToAction("NewOrderList");
        }
    }
}
