/*
 * Imports pending orders from a remote order service into the local business database and groups
 * them under one batch. KuaiImport asks the remote service for orders awaiting confirmation that
 * match certain shipping or online-payment conditions. It drops orders whose area ID is in a fixed
 * list, then fetches line items and brand present items in pages of 200 order numbers. It reuses
 * the open batch number or makes a new one, then upserts orders, details and presents in that
 * order, and finally creates or refreshes the batch row with import counts. The result is reported
 * by redirecting to a message page with the text appended to the path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Configuration;
using ElreVio.Models;
using ElreVio.Models.Help;
using ElreVio.BackOrderService;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
        /// <summary>
        /// Both values are read from app settings when a controller instance is created; a missing
        /// key gives null rather than an error.
        /// </summary>
        private string SEBSServiceUriConnString = ConfigurationManager.AppSettings["SEBSServiceUriConnString"];
        private string wwwServiceUriConnString = ConfigurationManager.AppSettings["wwwServiceUriConnString"];

        [SalesManager.AuthFilter]
        public ActionResult KuaiImport()
        {
            //导入新订单
            string message = "导入成功";
            // Pay status that, together with the online PayName, admits paid online orders in the
            // remote query below.
            int payStatus = 22;
            // Compared by exact string match against each order's areaID; matching orders are
            // neither imported nor counted in the batch totals.
            string[] area = {"370202", "370203", "370205", "370212", "370213"};
            // Declared outside the try so finally can dispose it; it is still null when the method
            // fails or returns before the local context is created, hence the null check there.
            CoreBusinessEntities cbe = null;
            try
            {
                // The LINQ query below runs against this remote context; ToList pulls every
                // matching order, and the area filter then runs in memory.
                BackOrderEntities backOrderService = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
                List<BackOrder> backOrders = (from o in backOrderService.BackOrder
                                           where o.OrderStatus == "待确认" && (o.ShippingName == "中通速递" || o.ShippingName == "E邮宝" || (o.PayName == "在线支付" && o.PayStatus == payStatus) || o.ShippingName == "宅急送")
                                           select o).ToList();//支持在线支付或邮政速递

                //过滤掉青岛中心城区配送区域的订单
                List<BackOrder> outsideOrders = backOrders.Where(o=>!area.Contains(o.areaID)).ToList();
                
                // The early return still passes through finally, where cbe is still null.
                if (outsideOrders.Count == 0)
                {
                    message = "没有新订单";
                    return Redirect("/TipInfo/Message/" + message);
                }
                int pageSize = 200; //每次请求数
                // Ceiling division. For example, 401 orders give (401-1)/200+1 = 3 pages of 200,
                // 200 and 1, and exactly 200 orders give 1 page.
                int pages=(outsideOrders.Count-1)/pageSize+1;
                List<BackOrderDetail> details = new List<BackOrderDetail>();
                List<BackOrderBrandPresent> presents = new List<BackOrderBrandPresent>();
                for (int i = 0; i < pages; i++)
                {
                    // Skip and Take walk the same list, so each order number lands in exactly one
                    // page; the joined list is sent inside single quotes in the query string.
                    string orderSNs = string.Join(",", outsideOrders.Select(o => o.OrderSN.ToString()).Skip(i*pageSize).Take(pageSize).ToArray());
                    // Execute yields a sequence whose first element is the list; each page is
                    // appended so the later loops see details from every page.
                    List<BackOrderDetail> detail = backOrderService.Execute<List<BackOrderDetail>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderDetailList?OrderSNs='" + orderSNs + "'")).FirstOrDefault();
                    details.AddRange(detail);
                    //品牌中的商品
                    List<BackOrderBrandPresent> presentList = backOrderService.Execute<List<BackOrderBrandPresent>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderBrandPresentList?OrderSNs='" + orderSNs + "'")).FirstOrDefault();
                    // Only the present list is checked for emptiness before it is appended.
                    if (presentList.Count > 0)
                    {
                        presents.AddRange(presentList);
                    }
                }
                //本系统的entities
                cbe = new CoreBusinessEntities();
                // An existing batch in the unallocated status is reused, so repeated imports
                // accumulate into it; otherwise a new number comes from BatchNumberHelp. The batch
                // row itself is only written at the end.
                Batch batch = cbe.Batch.Where(bt => bt.BatchStatus == "未配货").FirstOrDefault();
                string batchnumber = "";
                if (batch == null)
                {
                    batchnumber = BatchNumberHelp.getBatchNumber();
                }
                else
                {
                    batchnumber = batch.BatchNumber;
                }
                foreach (var remoteOrder in outsideOrders)
                {
                    try
                    {
                        // Logs a NewOrder operation per remote order; any exception from it is
                        // swallowed, so the order is still upserted.
                        OrderOpeHelper.Remote_Add(remoteOrder.OrderSN, "", 0, "系统", "", "NewOrder", DateTime.Now);
                    }
                    catch { }

                    // Upsert keyed by OrderSN.
                    Order order = cbe.Order.Where(lo => lo.OrderSN == remoteOrder.OrderSN).FirstOrDefault();
                    if (order == null)
                    {
                        // New orders get the local unallocated status and the current batch
                        // number.
                        order = new Order();
                        order.Address = remoteOrder.Address;
                        order.AddTime = remoteOrder.AddTime;
                        order.areaID = remoteOrder.areaID;
                        order.BasicFee = remoteOrder.BasicFee;
                        order.BestTime = remoteOrder.BestTime;
                        order.cityID = remoteOrder.cityID;
                        order.ConfirmTime = remoteOrder.ConfirmTime;
                        order.Consignee = remoteOrder.Consignee;
                        order.Coupons = Convert.ToDecimal(remoteOrder.Coupons);
                        order.credits = remoteOrder.credits;
                        order.Email = remoteOrder.Email;
                        order.Fare = Convert.ToDecimal(remoteOrder.Fare);
                        order.Integral = remoteOrder.Integral;
                        order.invoice = remoteOrder.invoice;
                        order.Mobile = remoteOrder.Mobile;
                        order.OnlinePayType = remoteOrder.OnlinePayType;
                        order.OnlinePayUrl = remoteOrder.OnlinePayUrl;
                        order.OrderAmount = remoteOrder.OrderAmount;
                        order.OrderID = remoteOrder.OrderID;
                        order.OrderSN = remoteOrder.OrderSN;
                        order.OrderStatus = "未配货";
                        order.PayName = remoteOrder.PayName;
                        order.PaymentForGoods = Convert.ToDecimal(remoteOrder.PaymentForGoods);
                        order.PayStatus = remoteOrder.PayStatus;
                        order.PostScript = remoteOrder.PostScript;
                        order.provinceID = remoteOrder.provinceID;
                        order.Remark = remoteOrder.Remark;
                        order.ShippingFee = Convert.ToDecimal(remoteOrder.ShippingFee);
                        order.RunningNumber = remoteOrder.RunningNumber;
                        order.ShippingName = remoteOrder.ShippingName;
                        order.ShippingStatus = remoteOrder.ShippingStatus;
                        order.ShippingTime = remoteOrder.ShippingTime;
                        order.StepFee = remoteOrder.StepFee;
                        order.Tel = remoteOrder.Tel;
                        order.UseBalance = remoteOrder.UseBalance;
                        order.UserID = remoteOrder.UserID;
                        order.buyer = remoteOrder.buyer;
                        order.Zipcode = remoteOrder.Zipcode;
                        order.BatchNumber = batchnumber;
                        // PayTime is copied only when OnlinePayType is non-empty; both branches
                        // add the order either way.
                        if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                        {
                            order.PayTime = remoteOrder.PayTime;
                            cbe.AddToOrder(order);
                        }
                        else
                        {
                            cbe.AddToOrder(order);
                        }
                    }
                    else
                    {
                        // Existing orders are refreshed from the remote copy but keep their local
                        // OrderStatus, BatchNumber, UserID, buyer and OrderSN, so re-importing
                        // does not move an order into another batch or reset its status.
                        order.Address = remoteOrder.Address;
                        order.AddTime = remoteOrder.AddTime;
                        order.areaID = remoteOrder.areaID;
                        order.BasicFee = remoteOrder.BasicFee;
                        order.BestTime = remoteOrder.BestTime;
                        order.cityID = remoteOrder.cityID;
                        order.ConfirmTime = remoteOrder.ConfirmTime;
                        order.Consignee = remoteOrder.Consignee;
                        order.Coupons = Convert.ToDecimal(remoteOrder.Coupons);
                        order.credits = remoteOrder.credits;
                        order.Email = remoteOrder.Email;
                        order.Fare = Convert.ToDecimal(remoteOrder.Fare);
                        order.Integral = remoteOrder.Integral;
                        order.invoice = remoteOrder.invoice;
                        order.Mobile = remoteOrder.Mobile;
                        order.OnlinePayType = remoteOrder.OnlinePayType;
                        order.OnlinePayUrl = remoteOrder.OnlinePayUrl;
                        order.OrderAmount = remoteOrder.OrderAmount;
                        order.OrderID = remoteOrder.OrderID;
                        order.PayName = remoteOrder.PayName;
                        order.PaymentForGoods = Convert.ToDecimal(remoteOrder.PaymentForGoods);
                        order.PayStatus = remoteOrder.PayStatus;
                        order.PostScript = remoteOrder.PostScript;
                        order.provinceID = remoteOrder.provinceID;
                        order.Remark = remoteOrder.Remark;
                        order.ShippingFee = Convert.ToDecimal(remoteOrder.ShippingFee);
                        order.RunningNumber = remoteOrder.RunningNumber;
                        order.ShippingName = remoteOrder.ShippingName;
                        order.ShippingStatus = remoteOrder.ShippingStatus;
                        order.ShippingTime = remoteOrder.ShippingTime;
                        order.StepFee = remoteOrder.StepFee;
                        order.Tel = remoteOrder.Tel;
                        order.UseBalance = remoteOrder.UseBalance;
                        order.Zipcode = remoteOrder.Zipcode;
                        if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                        {
                            order.PayTime = remoteOrder.PayTime;
                        }
                    }
                }
                // Saves all order inserts and updates in one call before details are processed.
                cbe.SaveChanges();
                List<string> barcodes = details.Select(od => od.GoodsSn).Distinct().ToList();
                // Each Distinct applies to its own list, so a goods number found in both details
                // and presents can appear twice in the lookup array.
                barcodes.AddRange(presents.Select(p => p.Goodssn).Distinct().ToList());//加上促销品中商品的货号
                // One bulk barcode lookup serves both loops below; each item takes the first entry
                // with a matching goods number and a non-empty barcode, or an empty string if
                // there is none.
                List<GoodsBarcode> goodsBarcodes = GoodsStock.GetBarcodeList(barcodes.ToArray());
                foreach (var od in details)
                {
                    // Details are matched by ItemID, and each new one is saved right away.
                    OrderDetail orderDetail = cbe.OrderDetail.Where(d => d.ItemID == od.ItemID).FirstOrDefault();
                    if (orderDetail == null)
                    {
                        orderDetail = new OrderDetail()
                        {
                            BatchNumber = batchnumber,
                            GoodsName = od.GoodsName,
                            GoodsNumber = Convert.ToInt32(od.GoodsNumber),
                            GoodsSn = od.GoodsSn,
                            Integral = Convert.ToInt32(od.Integral),
                            ItemID = od.ItemID,
                            OrderSN = Convert.ToInt32(od.OrderSN),
                            ShopPrice = Convert.ToDecimal(od.ShopPrice),
                            BarCode = goodsBarcodes.Where(g => g.GoodsSN == od.GoodsSn && g.Barcode != "").FirstOrDefault() != null ? goodsBarcodes.Where(g => g.GoodsSN == od.GoodsSn && g.Barcode != "").FirstOrDefault().Barcode : "",
                            AllotItemCount=0,
                            StockStatus="未配",
                        };
                        cbe.AddToOrderDetail(orderDetail);
                        cbe.SaveChanges();
                    }
                    else
                    {
                        // For an existing detail only the quantity changes, and only when it
                        // differs; barcode, price and stock status stay as stored.
                        if (orderDetail.GoodsNumber != Convert.ToInt32(od.GoodsNumber))
                        {
                            orderDetail.GoodsNumber = Convert.ToInt32(od.GoodsNumber);
                            cbe.SaveChanges();
                        }
                    }
                }

                foreach (var p in presents)
                {
                    // Same pattern as details, keyed by OrderBrandPresentID: insert with the batch
                    // number, or update only Amount when it differs.
                    OrderBrandPresent obp = cbe.OrderBrandPresent.Where(pp => pp.OrderBrandPresentID == p.OrderBrandPresentID).FirstOrDefault();
                    if (obp == null)
                    {
                        obp = new OrderBrandPresent()
                        {
                            BatchNumber = batchnumber,
                            OrderSN = p.OrderSN,
                            Amount = Convert.ToInt32(p.Amount),
                            Goodssn = p.Goodssn,
                            OrderBrandPresentID = p.OrderBrandPresentID,
                            PresentName = p.PresentName,
                            BarCode = goodsBarcodes.Where(g => g.GoodsSN == p.Goodssn && g.Barcode != "").FirstOrDefault() != null ? goodsBarcodes.Where(g => g.GoodsSN == p.Goodssn && g.Barcode != "").FirstOrDefault().Barcode : "",
                            AllotItemCount=0,
                            StockStatus="未配",
                        };
                        cbe.AddToOrderBrandPresent(obp);
                        cbe.SaveChanges();
                    }
                    else
                    {
                        if (obp.Amount != Convert.ToInt32(p.Amount))
                        {
                            obp.Amount = Convert.ToInt32(p.Amount);
                            cbe.SaveChanges();
                        }
                    }
                }

                // Queried again instead of reusing the lookup from above; if no open batch exists,
                // the row is created with the batch number chosen earlier.
                Batch b = cbe.Batch.Where(bt => bt.BatchStatus == "未配货").FirstOrDefault();
                if (b == null)
                {
                    b = new Batch()
                    {
                        ImportDate = DateTime.Now,
                        BatchDate = DateTime.Now,
                        BatchNumber = batchnumber,
                        BatchStatus = "未配货",
                        ImportGoodsCount = Convert.ToInt32(details.Sum(od => od.GoodsNumber)),
                        ImportOrderCount = outsideOrders.Count,
                        Operater = "",
                        OrderCount = 0,
                        GoodsCount = 0
                    };
                    cbe.AddToBatch(b);
                }
                else
                {
                    // Counts on an open batch are overwritten, not added to. For example, a batch
                    // showing 50 imported goods that receives a run with 30 ends up showing 30.
                    b.ImportDate = DateTime.Now;
                    b.BatchDate = DateTime.Now;
                    b.ImportGoodsCount = Convert.ToInt32(details.Sum(od => od.GoodsNumber));
                    b.ImportOrderCount = outsideOrders.Count;
                }
                cbe.SaveChanges();
            }
            catch 
            {
                // Any exception turns the result into a failure message; changes saved by earlier
                // SaveChanges calls stay committed.
                message = "导入失败";
            }
            finally
            {
                // Disposal runs on success, on failure and on the early return.
                if (cbe != null)
                    cbe.Dispose();
            }
            return Redirect("/TipInfo/Message/" + message);
        }

        public ActionResult SerchBrand()
        {
            // Returns the default view with no model.
            return View();
        }
    }
}
