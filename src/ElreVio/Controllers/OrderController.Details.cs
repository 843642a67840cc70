/*
 * Two MVC actions load one order by its serial number and build an OrderInfo model for a view. The
 * model holds the order row, district names from a remote data service, the customer's count of
 * completed orders, each order line and brand present with stock counts for two dispatch areas,
 * and the order's remarks. Both actions run the same steps inside one CoreBusinessEntities context
 * and differ only in how they set the stockout flag. Stock comes from GoodsStock:
 * GetAllGoodsAmount supplies the goods numbers, GetRealStock queries stock for them, and
 * DataSetToStockGoods turns the result into a list that the loops search in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.ServiceModel;
using System.Net.Mail;
using System.Web.Security;
using System.Data;
using System.Data.SqlClient;
using System.Data.Objects;
using ElreVio.PSAService;
using ElreVio.Models.Order;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
         /// <summary>
        /// 配货订单详细
        /// </summary>
        [SalesManager.AuthFilter]
        public ActionResult PickingOrderDetail(int id)
        {
            // The model is filled step by step and reaches the view only when the order exists.
            OrderInfo oInfo = new OrderInfo();
            //订单信息
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                // FirstOrDefault yields null when no order has this OrderSN, which triggers the
                // redirect below.
                oInfo.order = db.Order.Where(o => o.OrderSN == id).FirstOrDefault();
                if (oInfo.order == null)
                {
                    // Returning inside the using block disposes the context before the redirect
                    // result is executed.
                    return Redirect("/TipInfo/Message/没有找到此订单");
                }
                // District names are looked up only when all three codes are non-null and none is
                // "0" after trimming; otherwise City is set to empty and AreaName is left unset.
                if (oInfo.order.areaID != null && oInfo.order.provinceID != null && oInfo.order.cityID != null && oInfo.order.areaID.Trim() != "0" && oInfo.order.provinceID.Trim() != "0" && oInfo.order.cityID.Trim() != "0")
                {
                    PSAEntities psaEntities = new PSAEntities(new Uri("http://service.psa.example/PSAService.svc/"));

                    // City is the province name followed directly by the city name with no
                    // separator, so province "A" and city "B" give "AB"; a code with no matching
                    // district adds nothing, because null concatenates as an empty string.
                    oInfo.City = psaEntities.District.Where(d => d.AreaCode == oInfo.order.provinceID).Select(d => d.AreaName).FirstOrDefault() + psaEntities.District.Where(d => d.AreaCode == oInfo.order.cityID).Select(d => d.AreaName).FirstOrDefault();
                    oInfo.AreaName = psaEntities.District.Where(d => d.AreaCode == oInfo.order.areaID).Select(d => d.AreaName).FirstOrDefault();
                }
                else
                {
                    oInfo.City = "";
                }
                //购买次数
                oInfo.buyCount = db.Order.Where(o => o.UserID == oInfo.order.UserID && o.OrderStatus == "完成").Count();

                #region 商品信息

                // Lines and presents for this order are loaded fully into memory, so the loops
                // below work on lists rather than database queries.
                List<OrderDetail> lstod = db.OrderDetail.Where(od => od.OrderSN == id).ToList();
                List<OrderBrandPresent> lstop = db.OrderBrandPresent.Where(p => p.OrderSN == id).ToList();

                List<OutGoods> goods = GoodsStock.GetOutGoodsAmount(lstod, lstop);

                // Goods numbers from lines and presents go into one stock query, so a single call
                // covers every item shown.
                string[] goodsSnArray = (from og in GoodsStock.GetAllGoodsAmount(lstod, lstop) select og.GoodsSn).ToArray();
                List<StockGoods> stockList = GoodsStock.DataSetToStockGoods(GoodsStock.GetRealStock(goodsSnArray));

                List<OrderDetailPro> list = new List<OrderDetailPro>();
                List<PresentPro> pList = new List<PresentPro>();

                foreach (OrderDetail od in lstod)
                {
                   // A goods number can have one stock row per dispatch area: the "001" row feeds
                   // outlet_stock and the "C001" row feeds warehouse_stock, and the first match is
                   // used.
                   StockGoods outletGoods = (from sg in stockList where sg.GoodsSn == od.GoodsSn && sg.DispatctArea == "001" select sg).FirstOrDefault();
                   StockGoods warehouseGoods = (from sg in stockList where sg.GoodsSn == od.GoodsSn && sg.DispatctArea == "C001" select sg).FirstOrDefault();

                   OrderDetailPro detailPro = new OrderDetailPro();
                   detailPro.detail = od;
                   // A goods number with no stock row in an area counts as zero stock there.
                   detailPro.outlet_stock = outletGoods == null ? 0 : outletGoods.RtCount;
                   detailPro.warehouse_stock = warehouseGoods == null ? 0 : warehouseGoods.RtCount;
                   // In this picking view stockout compares the ordered quantity with the line's
                   // AllotItemCount, not with stock; GoodsNumber 5 and AllotItemCount 3 give true.
                   detailPro.stockout = od.GoodsNumber > od.AllotItemCount;
                   list.Add(detailPro);
                }

                oInfo.list = list;

                foreach (var p in lstop)
                {
                    StockGoods outletGoods = (from sg in stockList where sg.GoodsSn == p.Goodssn && sg.DispatctArea == "001" select sg).FirstOrDefault();
                    StockGoods warehouseGoods = (from sg in stockList where sg.GoodsSn == p.Goodssn && sg.DispatctArea == "C001" select sg).FirstOrDefault();

                    PresentPro presentPro = new PresentPro();
                    presentPro.present = p;
                    presentPro.outlet_stock = outletGoods == null ? 0 : outletGoods.RtCount;
                    presentPro.warehouse_stock = warehouseGoods == null ? 0 : warehouseGoods.RtCount;
                    // Presents follow the same rule, comparing Amount with AllotItemCount.
                    presentPro.stockout = p.Amount > p.AllotItemCount;
                    pList.Add(presentPro);
                }

                oInfo.pList = pList;

                #endregion

                #region 备注信息
                //备注信息
                oInfo.listRemark = db.OrderRemark.Where(c => c.OrderSn == id).ToList();
                #endregion
            }
            // All model data was materialised by ToList, Count or FirstOrDefault before the
            // context closed, so the view can read it after disposal.
            return View(oInfo);
        }
		
		
		 /// <summary>
        /// 订单详细
        /// </summary>
        [SalesManager.AuthFilter]
        public ActionResult OrderDetail(int id)
        {
            // This action repeats PickingOrderDetail step for step except for the stockout rule.
            OrderInfo oInfo = new OrderInfo();
            //订单信息
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                oInfo.order = db.Order.Where(o => o.OrderSN == id).FirstOrDefault();
                if (oInfo.order == null)
                {
                    return Redirect("/TipInfo/Message/没有找到此订单");
                }
                // The same rule as in the picking view: names are looked up only when all three
                // codes are present and nonzero.
                if (oInfo.order.areaID != null && oInfo.order.provinceID != null && oInfo.order.cityID != null && oInfo.order.areaID.Trim() != "0" && oInfo.order.provinceID.Trim() != "0" && oInfo.order.cityID.Trim() != "0")
                {
                    PSAEntities psaEntities = new PSAEntities(new Uri("http://service.psa.example/PSAService.svc/"));

                    oInfo.City = psaEntities.District.Where(d => d.AreaCode == oInfo.order.provinceID).Select(d => d.AreaName).FirstOrDefault() + psaEntities.District.Where(d => d.AreaCode == oInfo.order.cityID).Select(d => d.AreaName).FirstOrDefault();
                    oInfo.AreaName = psaEntities.District.Where(d => d.AreaCode == oInfo.order.areaID).Select(d => d.AreaName).FirstOrDefault();
                }
                else
                {
                    oInfo.City = "";
                }
                //购买次数
                oInfo.buyCount = db.Order.Where(o => o.UserID == oInfo.order.UserID && o.OrderStatus == "完成").Count();

                #region 商品信息

                List<OrderDetail> lstod = db.OrderDetail.Where(od => od.OrderSN == id).ToList();
                List<OrderBrandPresent> lstop = db.OrderBrandPresent.Where(p => p.OrderSN == id).ToList();

                List<OutGoods> goods = GoodsStock.GetOutGoodsAmount(lstod, lstop);

                string[] goodsSnArray = (from og in GoodsStock.GetAllGoodsAmount(lstod, lstop) select og.GoodsSn).ToArray();
                List<StockGoods> stockList = GoodsStock.DataSetToStockGoods(GoodsStock.GetRealStock(goodsSnArray));

                List<OrderDetailPro> list = new List<OrderDetailPro>();
                List<PresentPro> pList = new List<PresentPro>();

                foreach (OrderDetail od in lstod)
                {
                    StockGoods outletGoods = (from sg in stockList where sg.GoodsSn == od.GoodsSn && sg.DispatctArea == "001" select sg).FirstOrDefault();
                    StockGoods warehouseGoods = (from sg in stockList where sg.GoodsSn == od.GoodsSn && sg.DispatctArea == "C001" select sg).FirstOrDefault();

                    OrderDetailPro detailPro = new OrderDetailPro();
                    detailPro.detail = od;
                    detailPro.outlet_stock = outletGoods == null ? 0 : outletGoods.RtCount;
                    detailPro.warehouse_stock = warehouseGoods == null ? 0 : warehouseGoods.RtCount;
                    // Here stockout checks the ordered quantity against combined stock in both
                    // areas; GoodsNumber 5 with 2 in the outlet and 2 in the warehouse gives true,
                    // while 3 and 2 would give false.
                    detailPro.stockout = od.GoodsNumber > detailPro.outlet_stock + detailPro.warehouse_stock;
                    list.Add(detailPro);
                }

                oInfo.list = list;

                foreach (var p in lstop)
                {
                    StockGoods outletGoods = (from sg in stockList where sg.GoodsSn == p.Goodssn && sg.DispatctArea == "001" select sg).FirstOrDefault();
                    StockGoods warehouseGoods = (from sg in stockList where sg.GoodsSn == p.Goodssn && sg.DispatctArea == "C001" select sg).FirstOrDefault();

                    PresentPro presentPro = new PresentPro();
                    presentPro.present = p;
                    presentPro.outlet_stock = outletGoods == null ? 0 : outletGoods.RtCount;
                    presentPro.warehouse_stock = warehouseGoods == null ? 0 : warehouseGoods.RtCount;
                    // Presents use the same combined-stock rule, comparing Amount with
                    // outlet_stock plus warehouse_stock.
                    presentPro.stockout = p.Amount > presentPro.outlet_stock + presentPro.warehouse_stock;
                    pList.Add(presentPro);
                }

                oInfo.pList = pList;

                #endregion

                #region 备注信息
                //备注信息
                oInfo.listRemark = db.OrderRemark.Where(c => c.OrderSn == id).ToList();
                #endregion
            }
            // The model reaches the view only after the context is disposed, so everything the
            // view reads has already been loaded.
            return View(oInfo);
        }

       
    }
}
