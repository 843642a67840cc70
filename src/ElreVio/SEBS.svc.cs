/*
 * Exposes the CoreBusinessEntities model as a WCF data service and adds three GET operations that
 * move orders from a remote back-order service into local warehouse tables and allocate shelf
 * stock to them. ImportData fetches confirmable orders with their detail lines and presents from
 * the remote service in pages of 200 order numbers. It upserts them locally under one open batch
 * number, then creates or refreshes the matching 未配货 batch. Allo works on what an import left: it
 * refuses to start while a batch is 配货中 and takes the first 未配货 batch. It reserves stock order by
 * order through HaveStock against an in-memory list of shelf counts, saves the pick list in a
 * serializable transaction, and only then reports status changes back to the remote service.
 * PickingStockOut marks one order as short and snapshots its lines into temporary tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Services;
using System.Data.Services.Common;
using System.Linq;
using System.Data.Objects;
using System.ServiceModel.Web;
using System.Web;
using ElreVio.BackOrderService;
using System.Configuration;
using ElreVio.wwwService;
using ElreVio.Models.Help;

namespace ElreVio
{
    /// <summary>
    /// The WebGet methods are independent service operations with no instance fields; Allo and
    /// HaveStock share state only through the StockGoods list that Allo passes in and HaveStock
    /// decrements.
    /// </summary>
    public class SEBS : DataService<CoreBusinessEntities>
    {
        // 这个方法在服务第一次启动的时候被调用。请使用它
        public static void InitializeService(DataServiceConfiguration config)
        {
            // Every entity set gets full read and write rights. Every service operation, including
            // the three WebGet methods below, is granted read access and so can be called with an
            // HTTP GET.
            config.SetEntitySetAccessRule("*", EntitySetRights.All);
            config.SetServiceOperationAccessRule("*", ServiceOperationRights.AllRead);
            // 设置服务版本
            config.DataServiceBehavior.MaxProtocolVersion = DataServiceProtocolVersion.V2;
        }

        /// <summary>
        /// Returns 导入成功 after an import or 没有新订单 when the remote filter matches nothing. Only the
        /// remote logging calls are wrapped in try/catch, so any other remote or database error
        /// propagates to the caller.
        /// </summary>
        [WebGet]
        public string ImportData()
        {
            string result = "导入成功";
            //支付状态为在线支付且已支付
            byte payStatus = 22;
            // The client turns the LINQ filter on the next line into a query against the remote
            // data service and runs it when ToList enumerates it. Only orders in 待确认 are fetched,
            // and those paid online must also carry the status code above.
            BackOrderEntities context = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
            List<BackOrder> lst = context.BackOrder.Where(o => o.OrderStatus == "待确认" && (o.PayName != "在线支付" || (o.PayName == "在线支付" && o.PayStatus == payStatus))).ToList();
            // An empty result ends the call before a local context is opened, so no batch is
            // created or touched.
            if (lst.Count == 0)
            {
                result = "没有新订单";
                return result;
            }
            //每次返回200条订单详细
            int pageSize = 200;
            //得到导入数据总共循环次数
            int recordCount = (lst.Count - 1) / pageSize + 1;
            // lod and lsp gather the details and presents of every page, so the local writes below
            // run once after all remote calls have finished.
            List<BackOrderDetail> lod = new List<BackOrderDetail>();
            List<BackOrderBrandPresent> lsp = new List<BackOrderBrandPresent>();
            // recordCount is the ceiling of lst.Count / 200. For example, 450 orders give 449 /
            // 200 + 1 = 3, so this loop sends pages of 200, 200 and 50 order numbers.
            for (int i = 0; i < recordCount; i++)
            {
                //得到OrderSN
                string OrderSNs = string.Join(",", lst.Select(o => o.OrderSN.ToString()).Skip(i * pageSize).Take(pageSize).ToArray());
                // Each page is sent as a quoted, comma-separated list of OrderSN values. Execute
                // yields the operation's single list result, and FirstOrDefault unwraps it.
                List<BackOrderDetail> odl = context.Execute<List<BackOrderDetail>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderDetailList?OrderSNs='" + OrderSNs + "'")).FirstOrDefault();
                lod.AddRange(odl);
                List<BackOrderBrandPresent> obp = context.Execute<List<BackOrderBrandPresent>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderBrandPresentList?OrderSNs='" + OrderSNs + "'")).FirstOrDefault();
                // A page may have no presents, so only a non-empty list is appended.
                if (obp.Count > 0)
                {
                    lsp.AddRange(obp);
                }
            }
            // All local writes go through this one context. Orders are saved first, then each
            // detail, then each present, and the batch row last.
            using (CoreBusinessEntities cbe = new CoreBusinessEntities())
            {
                //获取可用的批次
                Batch batch = cbe.Batch.Where(b => b.BatchStatus == "未配货").FirstOrDefault();
                // Every row inserted by this import is stamped with batchNumber. It is the first
                // open 未配货 batch's number when one exists, otherwise a newly generated number that
                // the batch row created at the end of the method will carry.
                string batchNumber = "";
                if (batch == null)
                {
                    batchNumber = ElreVio.Models.Help.BatchNumberHelp.getBatchNumber();
                }
                else
                {
                    batchNumber = batch.BatchNumber;
                }
                foreach (var remoteOrder in lst)
                {
                    //记录远程服务器的订单操作日志
                    try
                    {
                        // The remote log entry is written before the local upsert of each order.
                        // Any exception it throws is swallowed, so a failed log never stops the
                        // import.
                        OrderOpeHelper.Remote_Add(remoteOrder.OrderSN, "", 0, "系统", "", "NewOrder", System.DateTime.Now);
                    }
                    catch (Exception)
                    {
                        //记录操作日志旧错误，但不影响程序的继续执行
                    }

                    // Orders are matched by OrderSN, so importing the same order again updates the
                    // existing row instead of adding a second one.
                    Order o = cbe.Order.Where(lo => lo.OrderSN == remoteOrder.OrderSN).FirstOrDefault();
                    if (o == null)
                    {
                        //新增订单，未配货
                        o = new Order();
                        o.Address = remoteOrder.Address;
                        o.AddTime = remoteOrder.AddTime;
                        o.areaID = remoteOrder.areaID;
                        o.BasicFee = remoteOrder.BasicFee;
                        o.BestTime = remoteOrder.BestTime;
                        o.cityID = remoteOrder.cityID;
                        o.ConfirmTime = remoteOrder.ConfirmTime;
                        o.Consignee = remoteOrder.Consignee;
                        o.Coupons = Convert.ToDecimal(remoteOrder.Coupons);
                        o.credits = remoteOrder.credits;
                        o.Email = remoteOrder.Email;
                        o.Fare = Convert.ToDecimal(remoteOrder.Fare);
                        o.Integral = remoteOrder.Integral;
                        o.invoice = remoteOrder.invoice;
                        o.Mobile = remoteOrder.Mobile;
                        o.OnlinePayType = remoteOrder.OnlinePayType;
                        o.OnlinePayUrl = remoteOrder.OnlinePayUrl;
                        o.OrderAmount = remoteOrder.OrderAmount;
                        o.OrderID = remoteOrder.OrderID;
                        o.OrderSN = remoteOrder.OrderSN;
                        // New orders always start locally in 未配货 whatever their remote status,
                        // which is the status Allo later selects through the batch.
                        o.OrderStatus = "未配货";
                        o.PayName = remoteOrder.PayName;
                        o.PaymentForGoods = Convert.ToDecimal(remoteOrder.PaymentForGoods);
                        o.PayStatus = remoteOrder.PayStatus;
                        o.PostScript = remoteOrder.PostScript;
                        o.provinceID = remoteOrder.provinceID;
                        o.Remark = remoteOrder.Remark;
                        o.ShippingFee = Convert.ToDecimal(remoteOrder.ShippingFee);
                        o.RunningNumber = remoteOrder.RunningNumber;
                        o.ShippingName = remoteOrder.ShippingName;
                        o.ShippingStatus = remoteOrder.ShippingStatus;
                        o.ShippingTime = remoteOrder.ShippingTime;
                        o.StepFee = remoteOrder.StepFee;
                        o.Tel = remoteOrder.Tel;
                        o.UseBalance = remoteOrder.UseBalance;
                        o.UserID = remoteOrder.UserID;
                        o.buyer = remoteOrder.buyer;
                        o.Zipcode = remoteOrder.Zipcode;
                        o.BatchNumber = batchNumber;
                        // PayTime is copied only when an online payment type is present; orders
                        // paid another way keep the default value.
                        if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                        {
                            o.PayTime = remoteOrder.PayTime;
                        }
                        cbe.AddToOrder(o);
                    }
                    else
                    {
                        // A re-imported order gets its remote fields refreshed but keeps its local
                        // OrderStatus, BatchNumber, UserID and buyer. An order already under
                        // allocation therefore stays in its batch and status.
                        o.Address = remoteOrder.Address;
                        o.AddTime = remoteOrder.AddTime;
                        o.areaID = remoteOrder.areaID;
                        o.BasicFee = remoteOrder.BasicFee;
                        o.BestTime = remoteOrder.BestTime;
                        o.cityID = remoteOrder.cityID;
                        o.ConfirmTime = remoteOrder.ConfirmTime;
                        o.Consignee = remoteOrder.Consignee;
                        o.Coupons = Convert.ToDecimal(remoteOrder.Coupons);
                        o.credits = remoteOrder.credits;
                        o.Email = remoteOrder.Email;
                        o.Fare = Convert.ToDecimal(remoteOrder.Fare);
                        o.Integral = remoteOrder.Integral;
                        o.invoice = remoteOrder.invoice;
                        o.Mobile = remoteOrder.Mobile;
                        o.OnlinePayType = remoteOrder.OnlinePayType;
                        o.OnlinePayUrl = remoteOrder.OnlinePayUrl;
                        o.OrderAmount = remoteOrder.OrderAmount;
                        o.OrderID = remoteOrder.OrderID;
                        o.PayName = remoteOrder.PayName;
                        o.PaymentForGoods = Convert.ToDecimal(remoteOrder.PaymentForGoods);
                        o.PayStatus = remoteOrder.PayStatus;
                        o.PostScript = remoteOrder.PostScript;
                        o.provinceID = remoteOrder.provinceID;
                        o.Remark = remoteOrder.Remark;
                        o.ShippingFee = Convert.ToDecimal(remoteOrder.ShippingFee);
                        o.RunningNumber = remoteOrder.RunningNumber;
                        o.ShippingName = remoteOrder.ShippingName;
                        o.ShippingStatus = remoteOrder.ShippingStatus;
                        o.ShippingTime = remoteOrder.ShippingTime;
                        o.StepFee = remoteOrder.StepFee;
                        o.Tel = remoteOrder.Tel;
                        o.UseBalance = remoteOrder.UseBalance;
                        o.Zipcode = remoteOrder.Zipcode;
                        if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                        {
                            o.PayTime = remoteOrder.PayTime;
                        }
                    }
                }
                // One save persists all new and changed orders before any detail or present row is
                // written.
                cbe.SaveChanges();
                // Distinct is applied to each source separately, so an SN that appears both as a
                // detail and as a present is passed twice to the barcode lookup.
                List<string> goodsSnList = lod.Select(od => od.GoodsSn).Distinct().ToList();
                goodsSnList.AddRange(lsp.Select(p => p.Goodssn).Distinct().ToList());
                //得到所有商品SN列表对应的条码Barcode
                List<GoodsBarcode> gbl = GoodsStock.GetBarcodeList(goodsSnList.ToArray());
                //逐条插入订单详细
                foreach (BackOrderDetail od in lod)
                {
                    // Detail lines are matched by ItemID. An existing line only has its quantity
                    // refreshed, which leaves its AllotItemCount and StockStatus from earlier
                    // allocation as they were.
                    OrderDetail o = cbe.OrderDetail.Where(d => d.ItemID == od.ItemID).FirstOrDefault();
                    if (o == null)
                    {
                        //新增订单详细
                        o = new OrderDetail();
                        o.BatchNumber = batchNumber;
                        o.GoodsName = od.GoodsName;
                        o.GoodsNumber = Convert.ToInt32(od.GoodsNumber);
                        o.GoodsSn = od.GoodsSn;
                        o.Integral = Convert.ToInt32(od.Integral);
                        o.ItemID = od.ItemID;
                        o.OrderSN = Convert.ToInt32(od.OrderSN);
                        o.ShopPrice = Convert.ToDecimal(od.ShopPrice);
                        // The barcode is taken from the first GoodsBarcode with the same SN, or is
                        // an empty string when the lookup returned none for it.
                        o.BarCode = gbl.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault() != null ? gbl.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault().Barcode : "";
                        // AllotItemCount 0 marks the whole quantity as still to allocate. Allo
                        // only loads lines whose GoodsNumber exceeds AllotItemCount.
                        o.AllotItemCount = 0;
                        o.StockStatus = "未配";
                        cbe.AddToOrderDetail(o);
                        // Each new line is saved at once, so a failure part way through leaves the
                        // earlier lines committed.
                        cbe.SaveChanges();
                    }
                    else
                    {
                        // Saving only when the quantity differs avoids a database round trip for
                        // unchanged lines.
                        if (o.GoodsNumber != Convert.ToInt32(od.GoodsNumber))
                        {
                            o.GoodsNumber = Convert.ToInt32(od.GoodsNumber);
                            cbe.SaveChanges();
                        }
                    }
                }
                //逐条插入订单赠品
                foreach (BackOrderBrandPresent p in lsp)
                {                    
                    // Presents are matched by the remote OrderBrandPresentID. That ID is copied
                    // into the new row below, so a later import finds the same row again.
                    OrderBrandPresent o = cbe.OrderBrandPresent.Where(pp => pp.OrderBrandPresentID == p.OrderBrandPresentID).FirstOrDefault();
                    if (o == null)
                    {
                        //新增订单赠品
                        o = new OrderBrandPresent();
                        o.BatchNumber = batchNumber;
                        o.OrderSN = p.OrderSN;
                        o.Amount = Convert.ToInt32(p.Amount);
                        o.Goodssn = p.Goodssn;
                        o.OrderBrandPresentID = p.OrderBrandPresentID;
                        o.PresentName = p.PresentName;
                        o.BarCode = gbl.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault() != null ? gbl.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault().Barcode : "";
                        o.AllotItemCount = 0;
                        o.StockStatus = "未配";
                        cbe.AddToOrderBrandPresent(o);
                        cbe.SaveChanges();
                    }
                    else
                    {                        
                        // As with detail lines, an existing present only has its Amount refreshed;
                        // its allocation fields stay unchanged.
                        if (o.Amount != Convert.ToInt32(p.Amount))
                        {
                            o.Amount = Convert.ToInt32(p.Amount);
                            cbe.SaveChanges();
                        }
                    }
                }
                //记录批次，批次编号来自导入数据
                Batch importBatch = cbe.Batch.Where(b => b.BatchStatus == "未配货").FirstOrDefault();
                // The open batch is queried again rather than reusing the earlier result. When
                // none existed, the generated batchNumber becomes a new 未配货 batch with zero picked
                // counts.
                if (importBatch == null)
                {
                    importBatch = new Batch();
                    importBatch.ImportDate = System.DateTime.Now;
                    importBatch.BatchDate = System.DateTime.Now;
                    importBatch.BatchNumber = batchNumber;
                    importBatch.BatchStatus = "未配货";
                    // ImportGoodsCount sums GoodsNumber over every fetched detail line, including
                    // lines that already existed locally. Presents are not counted.
                    importBatch.ImportGoodsCount = Convert.ToInt32(lod.Sum(od => od.GoodsNumber));
                    importBatch.ImportOrderCount = lst.Count;
                    importBatch.Operater = "";
                    importBatch.OrderCount = 0;
                    importBatch.GoodsCount = 0;
                    cbe.AddToBatch(importBatch);
                }
                else
                {
                    // An existing open batch has its dates and import counts replaced, not added
                    // to. After two imports into the same batch, the counts reflect only the later
                    // one.
                    importBatch.ImportDate = System.DateTime.Now;
                    importBatch.BatchDate = System.DateTime.Now;
                    importBatch.ImportGoodsCount = Convert.ToInt32(lod.Sum(od => od.GoodsNumber));
                    importBatch.ImportOrderCount = lst.Count;
                }
                cbe.SaveChanges();
                cbe.Dispose();
                return result;
            }
        }

        /// <summary>
        /// 自动配货
        /// </summary>
        /// <returns></returns>
        [WebGet]
        public string Allo()
        {
            // Returns a message string in every case: one of three refusal messages, a save-error
            // message, or 自动配货完毕 once allocation and the remote updates have run.
            using (CoreBusinessEntities ctx = new CoreBusinessEntities())
            {
                // The connection is opened explicitly so that the transaction begun on it near the
                // end covers that SaveChanges call.
                ctx.Connection.Open();
                // Only one batch may be 配货中 at a time, so an unfinished batch blocks a new run.
                if (ctx.Batch.Where(b => b.BatchStatus == "配货中").Count() > 0)
                {
                    ctx.Connection.Dispose();
                    ctx.Dispose();
                    return "批次任务有未完成的配货。请完成“配货中”的批次后。重新点击“开始配货”";
                }
                
                // When several batches are 未配货, the first one the query returns is used.
                Batch batch = ctx.Batch.Where(b => b.BatchStatus == "未配货").FirstOrDefault();
                if (batch == null)
                {
                    ctx.Connection.Dispose();
                    ctx.Dispose();
                    return "没有可供配货的批次任务。";
                }
                //提取订单
                List<Order> lo = ctx.Order.Where(o => o.BatchNumber == batch.BatchNumber).ToList();
                //没订单，则退出
                if (lo.Count == 0)
                {
                    ctx.Connection.Dispose();
                    ctx.Dispose();
                    return "没有可供配货的订单，请导入订单后重试！";
                }
                int[] OrderSNs = lo.Select(o => o.OrderSN).ToArray();
                // Only lines with quantity still unallocated are loaded. For example, GoodsNumber
                // 3 with AllotItemCount 1 stays in, with 2 still needed.
                List<OrderDetail> lod = ctx.OrderDetail.Where(od => OrderSNs.Contains(od.OrderSN) && od.GoodsNumber > od.AllotItemCount ).ToList();
                List<OrderBrandPresent> lop = ctx.OrderBrandPresent.Where(ob => OrderSNs.Contains(ob.OrderSN) && ob.Amount > ob.AllotItemCount).ToList();
                //得到需出库的商品列表
                List<OutGoods> outGoodsList = GoodsStock.GetOutGoodsAmount(lod, lop);
                // The SNs derived from those lines decide which shelf rows GetRealStock loads into
                // sourceList.
                string[] goodsSns = outGoodsList.Select(og => og.GoodsSn).ToArray();
                //查询需要出去的商品货架库存数量
                DataSet ds = GoodsStock.GetRealStock(goodsSns);
                // sourceList holds the shelf counts that HaveStock decrements as it reserves
                // units. Reservations made by one order therefore reduce what later orders in the
                // loop can take.
                List<StockGoods> sourceList = GoodsStock.DataSetToStockGoods(ds);
                // oldtakeList holds the current order's tentative takes; resltList holds the
                // merged takes of every order that could be fully served.
                List<TakeGoods> oldtakeList = new List<TakeGoods>();
                List<TakeGoods> resltList = new List<TakeGoods>();
                //提取待取货品清单
                foreach (Order o in lo)
                {
                    //得到订单详细清单
                    List<OrderDetail> od = lod.Where(ol => ol.OrderSN == o.OrderSN && ol.GoodsNumber > ol.AllotItemCount).ToList();
                    //得到订单赠品
                    List<OrderBrandPresent> op = ctx.OrderBrandPresent.Where(pre => pre.OrderSN == o.OrderSN && pre.Amount > pre.AllotItemCount ).ToList();
                    if (op.Count > 0)
                    {
                        foreach (OrderBrandPresent p in op)
                        {
                            // Each present is queried per order and appended as a detail line with
                            // ItemID 0 and price 0, so HaveStock handles a gift like any other
                            // item.
                            od.Add(new OrderDetail
                            {
                                AllotItemCount = p.AllotItemCount,
                                BarCode = p.BarCode,
                                BatchNumber = p.BatchNumber,
                                GoodsName = p.PresentName,
                                GoodsNumber = p.Amount,
                                GoodsSn = p.Goodssn,
                                Integral = 0,
                                ItemID = 0,
                                OrderSN = p.OrderSN,
                                ShopPrice = 0,
                                StockStatus = p.StockStatus
                            });
                        }
                    }
                    //判断，当前订单是否需要跳过。即出货商品没有可用的转数
                    bool havegoods = true;
                    // An order is served all or nothing. The first line HaveStock cannot cover
                    // stops the check, and the earlier lines of that order have already reduced
                    // sourceList.
                    foreach (OrderDetail item in od)
                    {
                        List<TakeGoods> lstg = HaveStock(sourceList, item);
                        if (lstg == null)//，则退出查询，反之相反
                        {
                            havegoods = false;
                            break;
                        }
                        else//有可用转数，则把旧待取商品加入到者已配清单
                        {
                            oldtakeList.AddRange(lstg);
                        }
                    }//逐件商品判断是否有可用转数

                    //如果该订单可以配货
                    if (havegoods)
                    {
                        //把可用的待取商品加入到已配清单
                        foreach (TakeGoods tg in oldtakeList)
                        {
                            // Takes are merged by SN and dispatch area. For example, two orders
                            // each taking 2 of one SN from C001 end as one entry with ItemCount 4.
                            // The first take added is itself the stored entry, so later merges
                            // change that object.
                            TakeGoods t = resltList.Where(t1 => t1.GoodsSn == tg.GoodsSn && t1.DispatctArea == tg.DispatctArea)
                                            .Select(t2 => t2).FirstOrDefault();
                            if (t == null)
                            {
                                resltList.Add(tg);
                            }
                            else
                            {
                                t.ItemCount += tg.ItemCount;
                            }
                        }
                        // A fully covered 未配货 order becomes 配货中; an order in any other prior
                        // status becomes 二次配货.
                        o.OrderStatus = o.OrderStatus == "未配货" ? "配货中" : "二次配货";
                        //记录远程服务器的订单操作日志
                        try
                        {
                            OrderOpeHelper.Remote_Add(o.OrderSN, "", 0, "系统", "", "AutoAlloting", System.DateTime.Now);
                        }
                        catch (Exception)
                        {
                            //记录操作日志旧错误，但不影响程序的继续执行
                        }
                    }
                    else//订单无法配货
                    {
                        //退回此订单前面商品已占用的货架数量
                        foreach (TakeGoods tg in oldtakeList)
                        {
                            // Returning each tentative take to its matching shelf row restores the
                            // counts. Stock held by a partly covered order then stays available to
                            // later orders in the loop.
                            sourceList.Where(s => s.GoodsSn == tg.GoodsSn && s.DispatctArea == tg.DispatctArea).First().RtCount += tg.ItemCount;
                        }
                        // An uncovered 未配货 order becomes 未拣货缺货; an order in any other prior status
                        // becomes 二次配货.
                        o.OrderStatus = o.OrderStatus == "未配货" ? "未拣货缺货" : "二次配货";
                        //记录远程服务器的订单操作日志
                        try
                        {
                            OrderOpeHelper.Remote_Add(o.OrderSN, "", 0, "系统", "", "PickingStockout", System.DateTime.Now);
                        }
                        catch (Exception)
                        {
                            //记录操作日志旧错误，但不影响程序的继续执行
                        }
                    }
                    // Clearing the list keeps one order's takes from being merged or returned
                    // together with the next order's.
                    oldtakeList.Clear();
                }//完成订单循环
                    //设置批次状态，并记录批次配货日期为当前日期
                    batch.BatchStatus = "配货中";
                    // The batch is marked 配货中 even if no order could be served. The check at the
                    // top then blocks further runs until this batch is finished.
                    batch.BatchDate = System.DateTime.Now;
                  
                    // Only the merged takes of served orders are added. They are saved together
                    // with the order and batch status changes.
                    foreach (TakeGoods tg in resltList)
                    {
                        ctx.AddToTakeGoods(tg);
                    }

                    // Serializable isolation on the connection opened earlier makes the save all
                    // or nothing. On failure the rollback discards the takes and every status
                    // change, and the method returns before any remote update is made.
                    using (IDbTransaction trs = ctx.Connection.BeginTransaction(IsolationLevel.Serializable))
                    {
                        try
                        {
                              ctx.SaveChanges();
                              trs.Commit();
                        }
                        catch (Exception e)
                        {
                            e.ToString();
                            trs.Rollback();
                            ctx.Connection.Close();
                            return "配货保存出错，请重新点击“开始配货”";
                        }
                    }
                    ctx.Connection.Close();
                //订单配货按状态分类
                int[] allottingOrderSNs = lo.Where(o => o.OrderStatus == "配货中").Select(o => o.OrderSN).ToArray();
                int[] stockoutOrderSNs = lo.Where(o => o.OrderStatus == "未拣货缺货").Select(o => o.OrderSN).ToArray();
                BackOrderEntities context = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
                if (allottingOrderSNs.Length > 0)
                {
                    // The Chinese status text is URL-encoded before it goes into the query string.
                    // The order numbers are sent as a quoted, comma-separated list.
                    string strStatus = System.Web.HttpContext.Current.Server.UrlEncode("配货中");
                    string result = context.Execute<string>(new Uri("http://service.order.shop.example/backOrderService.svc/UpdateOrderStatus?OrderSNs='" + string.Join(",", allottingOrderSNs) + "'&strStatus='" + strStatus + "'")).FirstOrDefault();
                }
                if (stockoutOrderSNs.Length > 0)
                {
                    string strStatus = System.Web.HttpContext.Current.Server.UrlEncode("未拣货缺货");
                    string result = context.Execute<string>(new Uri("http://service.order.shop.example/backOrderService.svc/UpdateOrderStatus?OrderSNs='" + string.Join(",", stockoutOrderSNs) + "'&strStatus='" + strStatus + "'")).FirstOrDefault();
                }
            }
            return "自动配货完毕";
        }

        /// <summary>
        /// 缺货订单
        /// </summary>
        /// <param name="OrderSN"></param>
        /// <returns></returns>
        [WebGet]
        public string PickingStockOut(int OrderSN)
        {
            // result stays empty on success and becomes Remote_Err only when the save fails.
            string result = "";
            using (CoreBusinessEntities ctx = new CoreBusinessEntities())
            {
                ctx.Connection.Open();
                //获取订单
                Order r = ctx.Order.Where(o => o.OrderSN == OrderSN).FirstOrDefault();
                // The status change and the temporary copies below are saved together in the
                // transaction further down.
                r.OrderStatus = "已配货缺货";
                //提取订单明细
                var lod = ctx.OrderDetail.Where(od => od.OrderSN == OrderSN).ToList();
                //将订单明细复制到临时订单
                foreach(var od in lod)
                {
                    // Every detail line of the order is copied, including AllotItemCount, so the
                    // temporary rows record how much had been allocated when the order was marked
                    // short.
                    ctx.AddToTempOrderDetail(new TempOrderDetail()
                    {
                        BatchNumber = od.BatchNumber,
                        GoodsName = od.GoodsName,
                        GoodsNumber = od.GoodsNumber,
                        GoodsSn = od.GoodsSn,
                        Integral = od.Integral,
                        ItemID = od.ItemID,
                        OrderSN = od.OrderSN,
                        ShopPrice = od.ShopPrice,
                        StockStatus = od.StockStatus,
                        BarCode = od.BarCode,
                        AllotItemCount = od.AllotItemCount
                    });
                }
                var lop = ctx.OrderBrandPresent.Where(p => p.OrderSN == OrderSN).ToList();
                //将赠品复制到临时赠品
                foreach (var p in lop)
                {
                    // Presents are copied with their remote OrderBrandPresentID and
                    // AllotItemCount, in the same way as the detail lines.
                    ctx.AddToTempOrderBrandPresent(new TempOrderBrandPresent()
                    {
                        BatchNumber = p.BatchNumber,
                        OrderSN = p.OrderSN,
                        Amount = p.Amount,
                        Goodssn = p.Goodssn,
                        OrderBrandPresentID = p.OrderBrandPresentID,
                        PresentName = p.PresentName,
                        BarCode = p.BarCode,
                        AllotItemCount = p.AllotItemCount
                    });
                }

                // Serializable isolation on the connection opened above commits the status change
                // and all copies together or rolls all of them back.
                using (IDbTransaction trs = ctx.Connection.BeginTransaction(IsolationLevel.Serializable))
                {
                    try
                    {
                        ctx.SaveChanges();
                        trs.Commit();
                    }
                    catch (Exception)
                    {
                        result = "Remote_Err";
                        trs.Rollback();
                    }
                }
                ctx.Connection.Close();
            }
            return result;
        }
        /// <summary>
        /// 判断订单商品在货架是否有库存
        /// </summary>
        /// <param name="sourceList"></param>
        /// <param name="od"></param>
        /// <returns></returns>
        private List<TakeGoods> HaveStock(List<StockGoods> sourceList, OrderDetail od)
        {
            // Returns the takes that cover the line's unallocated quantity, drawing from area C001
            // first and from area 001 for the rest, and decrements RtCount in sourceList as it
            // goes. When both areas together hold too little, it returns null without changing any
            // count.
            string strWWWconn = ConfigurationManager.AppSettings["wwwServiceUriConnString"];
            //得到主事区货架满足订单的商品条码，SN，在架数量
            //得到辅助区区货架满足订单的商品条码，SN，在架数量
            //满足条件提取指定商品
            StockGoods mainStockGoods = sourceList.Where(s => s.GoodsSn == od.GoodsSn && s.DispatctArea == "C001").FirstOrDefault();
            StockGoods auxiliaryStockGoods = sourceList.Where(s => s.GoodsSn == od.GoodsSn && s.DispatctArea == "001").FirstOrDefault();
            // For example, a need of 5 with C001 holding 3 and 001 holding 4 gives a pool of 7, so
            // the line is covered; a need of 8 would return null.
            int poolCount = (mainStockGoods == null ? 0 : mainStockGoods.RtCount) + (auxiliaryStockGoods == null ? 0 : auxiliaryStockGoods.RtCount);
            // Only the unallocated remainder is requested, which matches the filter Allo used when
            // loading the lines.
            int totalItemCount = od.GoodsNumber - od.AllotItemCount;
            if (totalItemCount <= poolCount)
            {
                List<TakeGoods> tgList = new List<TakeGoods>();
                //根据SN查询获取商品的详细资料
                wwwEntities wwwcontext = new wwwEntities(new Uri(strWWWconn));
                // A failed or empty goods lookup is tolerated; the takes then carry 0 for
                // TopCategoryID, BrandID and CategoryID.
                BasicGoods basicGoods = null;
                try
                {
                    basicGoods = wwwcontext.BasicGoodsList.Where(g => g.GoodsSN == od.GoodsSn).FirstOrDefault();
                }
                catch (Exception)
                {
                }
                // When a C001 row exists and its count is large enough, one take from C001 covers
                // the whole line.
                if (mainStockGoods != null)
                {
                    //如果主货架的数量大于等于需求数量
                    if (mainStockGoods.RtCount >= totalItemCount)
                    {
                        tgList.Add(new TakeGoods
                        {
                            BarCode = mainStockGoods.BarCode,
                            BatchNumber = od.BatchNumber,
                            TopCategoryID = basicGoods == null ? 0 : basicGoods.TopCategoryID,
                            BrandID = basicGoods == null ? 0 : basicGoods.BrandID,
                            CategoryID = basicGoods == null ? 0 : basicGoods.CategoryID,
                            DispatctArea = "C001",
                            GoodsName = od.GoodsName,
                            TGStatus = "待取",
                            GoodsSn = od.GoodsSn,
                            ItemCount = totalItemCount,
                            TakeItemCount = 0
                        });
                        mainStockGoods.RtCount -= totalItemCount;
                    }
                    else//如果小于需求数量，则要从辅助区货架获得。
                    {
                        // Continuing the example, 3 units come from C001, so pickingCount is 3 and
                        // C001 drops to 0. The remaining 2 come from 001, which drops from 4 to 2.
                        // A C001 count of 0 skips the first take, and 001 supplies everything.
                        int pickingCount = 0;
                        if (mainStockGoods.RtCount > 0)
                        {
                            tgList.Add(new TakeGoods
                            {
                                BarCode = mainStockGoods.BarCode,
                                BatchNumber = od.BatchNumber,
                                TopCategoryID = basicGoods == null ? 0 : basicGoods.TopCategoryID,
                                BrandID = basicGoods == null ? 0 : basicGoods.BrandID,
                                CategoryID = basicGoods == null ? 0 : basicGoods.CategoryID,
                                DispatctArea = "C001",
                                GoodsName = od.GoodsName,
                                TGStatus = "待取",
                                GoodsSn = od.GoodsSn,
                                ItemCount = mainStockGoods.RtCount,
                                TakeItemCount = 0
                            });
                            pickingCount = mainStockGoods.RtCount;
                            mainStockGoods.RtCount = 0;
                        }
                        tgList.Add(new TakeGoods
                        {
                            BarCode = mainStockGoods.BarCode,
                            BatchNumber = od.BatchNumber,
                            TopCategoryID = basicGoods == null ? 0 : basicGoods.TopCategoryID,
                            BrandID = basicGoods == null ? 0 : basicGoods.BrandID,
                            CategoryID = basicGoods == null ? 0 : basicGoods.CategoryID,
                            DispatctArea = "001",
                            GoodsName = od.GoodsName,
                            TGStatus = "待取",
                            GoodsSn = od.GoodsSn,
                            ItemCount = totalItemCount - pickingCount,
                            TakeItemCount = 0
                        });
                        auxiliaryStockGoods.RtCount -= (totalItemCount - pickingCount);
                    }
                }
                else
                {
                    // Without a C001 row the pool is just the 001 count, so 001 supplies the whole
                    // quantity in one take.
                    tgList.Add(new TakeGoods
                    {
                        BarCode = auxiliaryStockGoods.BarCode,
                        BatchNumber = od.BatchNumber,
                        TopCategoryID = basicGoods == null ? 0 : basicGoods.TopCategoryID,
                        BrandID = basicGoods == null ? 0 : basicGoods.BrandID,
                        CategoryID = basicGoods == null ? 0 : basicGoods.CategoryID,
                        DispatctArea = "001",
                        GoodsName = od.GoodsName,
                        TGStatus = "待取",
                        GoodsSn = od.GoodsSn,
                        ItemCount = totalItemCount,
                        TakeItemCount = 0
                    });
                    auxiliaryStockGoods.RtCount -= totalItemCount;
                }
                return tgList;
            }
            else
            {
                // null, not an empty list, is how Allo tells that this line cannot be covered and
                // the whole order must be returned.
                return null;
            }
        }
    }
}
