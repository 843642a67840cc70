/*
 * Copies orders, their line items and their brand presents from a remote order data service into a
 * local CoreBusiness database, using page buttons that each run a different variant of the import.
 * The full-import handlers read remote orders whose status is not "待确认" and fetch their line items
 * and presents through two service operations, 200 order numbers per call. They then add local
 * Order rows only for order numbers not yet stored, and replace line items and presents inside one
 * SQL transaction using bulk copy. Other handlers fill in only missing line items, upsert orders
 * with a fixed status, rebuild one order, copy orders in "配货中" into temp tables, or compare
 * ordered and allotted totals for one order. The handlers share no state: each opens its own
 * contexts and reads TextBox1 when it needs an order number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Samples.EntityDataReader;
using System.Data.Services.Client;
using ElreVio.BackOrderService;
using System.Data.SqlClient;

namespace ElreVio
{
    public partial class OrderDataIni : System.Web.UI.Page
    {
        /// <summary>
        /// Empty: all work happens in the button handlers, and each one runs only on its own
        /// postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Full import of every remote order not in "待确认". The steps run in a fixed order: fetch
        /// remote data, save new Order rows, look up barcodes, then replace line items and presents
        /// in a SQL transaction. Order rows are saved by the entity context before that transaction
        /// starts, so a failed bulk insert rolls back only line items and presents, and the orders
        /// stay stored.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The catch block below replaces this text with the failure message. It therefore
            // reports only the outcome of the SQL transaction, not of the earlier order save.
            string strmessage = "导入成功";

            // This remote context serves both the LINQ query on BackOrder and the raw
            // service-operation URIs built in the batch loop.
            BackOrderEntities ctx = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
            // The status filter is part of the query sent to the service. ToList loads every
            // matching order into memory, and the rest of the handler works on that list.
            List<BackOrder> list = ctx.BackOrder.Where(o => o.OrderStatus != "待确认").Select(o => o).ToList();
            // An empty result returns before any local context or SQL connection is opened, so
            // nothing is written.
            if (list.Count == 0)
            {
                Response.Write("没有新订单");
                return;
            }
            // Order numbers go into the query string of each service call 200 at a time, which
            // keeps each URI bounded.
            int step = 200;
            // Ceiling division by 200. For 450 orders, (449 / 200) + 1 = 3 batches, covering items
            // 0–199, 200–399 and 400–449. For exactly 200 orders, (199 / 200) + 1 = 1 batch. The
            // count is at least 1 here because the empty case has already returned.
            int loop = ((list.Count - 1) / step) + 1;
            List<BackOrderDetail> odlist = new List<BackOrderDetail>();
            List<BackOrderBrandPresent> pslist = new List<BackOrderBrandPresent>();
            for (int i = 0; i < loop; i++)
            {
                // Batch i skips i*200 order numbers and joins up to 200 of them with commas, for
                // example "1001,1002,1003". The URI wraps the whole list in single quotes, so the
                // service receives it as one string parameter.
                string orderlist = string.Join(",", list.Select(o => o.OrderSN.ToString()).Skip(i * step).Take(step).ToArray());
                // Execute yields the service result as a sequence whose first element is the list
                // of line items for every order in the batch; FirstOrDefault takes that list.
                List<BackOrderDetail> itemList = ctx.Execute<List<BackOrderDetail>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderDetailList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                // Line items from all batches accumulate here and are written together after the
                // orders are saved.
                odlist.AddRange(itemList);
                // Same call pattern, for the brand presents of the same batch of order numbers.
                List<BackOrderBrandPresent> presentList = ctx.Execute<List<BackOrderBrandPresent>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderBrandPresentList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                // Only non-empty present lists are appended, so pslist stays empty when no order
                // has presents. Several later steps depend on that count.
                if (presentList.Count > 0)
                {
                    pslist.AddRange(presentList);
                }
            }
            // This local context stays open until the end of the handler. It supplies the batch
            // number, the per-order existence check and both SaveChanges calls.
            CoreBusinessEntities localCtx = new CoreBusinessEntities();
            // Calls the AutoBatchNumber function import once. Every order, line item and present
            // written in this run gets the same value, which ties them together as one import.
            string strBatch = localCtx.AutoBatchNumber().FirstOrDefault().ToString();
            // Walks the remote orders in the order the service returned them. Each one is checked
            // against the local Order table individually.
            foreach (BackOrder remoteOrder in list)
            {
                // Runs one local query per remote order. An OrderSN that is already stored locally
                // is skipped, so this handler never updates existing orders.
                Order order = localCtx.Order.Where(lo => lo.OrderSN == remoteOrder.OrderSN).FirstOrDefault();
                if (order == null)
                {

                    // Copies the remote order field by field. The buyer field is assigned twice
                    // with the same value.
                    order = new Order();
                    order.Address = remoteOrder.Address;
                    order.AddTime = remoteOrder.AddTime;
                    order.areaID = remoteOrder.areaID;
                    order.BasicFee = remoteOrder.BasicFee;
                    order.BestTime = remoteOrder.BestTime;
                    order.buyer = remoteOrder.buyer;
                    order.cityID = remoteOrder.cityID;
                    order.ConfirmTime = remoteOrder.ConfirmTime;
                    order.Consignee = remoteOrder.Consignee;
                    // If the remote value is null, Convert.ToDecimal returns 0, so a missing
                    // coupon amount is stored as zero. Fare, PaymentForGoods and ShippingFee below
                    // follow the same rule.
                    order.Coupons = Convert.ToDecimal(remoteOrder.Coupons);
                    order.credits = remoteOrder.credits;
                    order.Email = remoteOrder.Email;
                    order.Fare = Convert.ToDecimal(remoteOrder.Fare);
                    order.Integral = remoteOrder.Integral;
                    order.invoice = remoteOrder.invoice;
                    order.Mobile = remoteOrder.Mobile;
                    order.OnlinePayType = remoteOrder.OnlinePayType;
                    order.OnlinePayUrl = remoteOrder.OnlinePayUrl;
                    order.OpLog = remoteOrder.OpLog;
                    order.OrderAmount = remoteOrder.OrderAmount;
                    order.OrderID = remoteOrder.OrderID;
                    order.OrderSN = remoteOrder.OrderSN;
                    // The remote status is copied as is, so it can be any status except "待确认".
                    order.OrderStatus = remoteOrder.OrderStatus;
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
                    // Stamps the new order with this run's batch number, which its line items and
                    // presents also carry.
                    order.BatchNumber = strBatch;
                    // PayTime is copied only when OnlinePayType is neither null nor empty.
                    // Otherwise the new order keeps the default PayTime.
                    if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                    {
                        order.PayTime = remoteOrder.PayTime;
                    }
                    // Only queued in the context; nothing reaches the database until SaveChanges
                    // below.
                    localCtx.AddToOrder(order);
                }
            }
            // Writes all new orders in one SaveChanges call, before and outside the SQL
            // transaction that follows.
            localCtx.SaveChanges();

            // GoodsSn values are de-duplicated within the line items and within the presents
            // separately. A code that appears in both lists is therefore sent twice to the barcode
            // lookup.
            List<string> barcodelist = odlist.Select(od => od.GoodsSn).Distinct().ToList();
            barcodelist.AddRange(pslist.Select(p => p.Goodssn).Distinct().ToList());
            // A single lookup covers all codes. The barcode list is then searched in memory for
            // each row instead of being queried per row.
            List<GoodsBarcode> barcodes = GoodsStock.GetBarcodeList(barcodelist.ToArray());



            List<OrderDetail> detaillist = new List<OrderDetail>();
            // Builds one local OrderDetail per remote line item. Each is marked "已配" with
            // AllotItemCount 0 and stamped with the run's batch number.
            foreach (BackOrderDetail od in odlist)
            {
                // BarCode takes the first GoodsBarcode whose GoodsSN equals the item's GoodsSn, or
                // "" if none matches. The Where runs twice per row, scanning the whole barcode
                // list each time.
                detaillist.Add(new OrderDetail()
                {
                    BatchNumber = strBatch,
                    GoodsName = od.GoodsName,
                    GoodsNumber = Convert.ToInt32(od.GoodsNumber),
                    GoodsSn = od.GoodsSn,
                    Integral = Convert.ToInt32(od.Integral),
                    ItemID = od.ItemID,
                    OrderSN = Convert.ToInt32(od.OrderSN),
                    ShopPrice = Convert.ToDecimal(od.ShopPrice),
                    BarCode = barcodes.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault() != null ? barcodes.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault().Barcode : "",
                    AllotItemCount = 0,
                    StockStatus = "已配"
                });
            }

            // Presents are converted the same way: run batch number, barcode looked up by Goodssn,
            // AllotItemCount 0 and status "已配".
            List<OrderBrandPresent> psentlist = new List<OrderBrandPresent>();

            // Amount goes through Convert.ToInt32, so a null remote amount becomes 0.
            foreach (BackOrderBrandPresent p in pslist)
            {
                psentlist.Add(new OrderBrandPresent()
                {
                    BatchNumber = strBatch,
                    OrderSN = p.OrderSN,
                    Amount = Convert.ToInt32(p.Amount),
                    Goodssn = p.Goodssn,
                    OrderBrandPresentID = p.OrderBrandPresentID,
                    PresentName = p.PresentName,
                    BarCode = barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault() != null ? barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault().Barcode : "",
                    AllotItemCount = 0,
                    StockStatus = "已配"
                });
            }

            //插入数据库
            SqlConnection cn = new SqlConnection("");
            // Open and BeginTransaction run before the try block, so an exception from either of
            // them bypasses the rollback and the failure message below.
            cn.Open();
            SqlCommand cmd = cn.CreateCommand();
            // Both deletes and both bulk copies run in this one transaction, so they commit or
            // roll back together.
            SqlTransaction sqltrans = cn.BeginTransaction();
            // Removes every stored line item whose itemID is at or above the smallest incoming
            // ItemID; rows with lower ids are kept. Rerunning the import therefore replaces that
            // id range instead of adding it a second time.
            string strcmd = "delete from Orderdetail where itemID>=@minItemID";
            // Min over int? returns null for an empty odlist. The null is sent as DBNull, and in
            // SQL "itemID >= NULL" matches no row, so nothing is deleted. Example: ItemIDs 5003,
            // 5001 and 5002 give @minItemID 5001.
            cmd.Parameters.AddWithValue("@minItemID", (object)odlist.Min(od => (int?)od.ItemID) ?? DBNull.Value);
            // The present delete is added only when presents exist, because Min over the
            // non-nullable OrderBrandPresentID throws on an empty list.
            if (pslist.Count > 0)
            {
                // Appended to the same command text, so both deletes run in a single
                // ExecuteNonQuery round trip.
                strcmd += ";delete from OrderBrandPresent where OrderBrandPresentID>=@minPresentID";
                cmd.Parameters.AddWithValue("@minPresentID", pslist.Min(p => p.OrderBrandPresentID));
            }
            cmd.CommandText = strcmd;
            // SqlClient requires a command to be enlisted in the connection's pending transaction.
            // Without this line ExecuteNonQuery throws.
            cmd.Transaction = sqltrans;
            try
            {
                // The deletes run first so that the bulk insert that follows lands in the cleared
                // id range.
                cmd.ExecuteNonQuery();
                // The bulk copy is bound to the same transaction, so its rows disappear if a later
                // step fails.
                SqlBulkCopy sbc = new SqlBulkCopy(cn, SqlBulkCopyOptions.Default, sqltrans);
                // Rows are sent to the server 100 at a time within the one transaction.
                sbc.BatchSize = 100;
                sbc.DestinationTableName = "orderdetail";
                // AsDataReader exposes the list as an IDataReader for SqlBulkCopy. No column
                // mappings are set, so SqlBulkCopy matches columns by position, and the reader's
                // column order must line up with the orderdetail table.
                var reader = detaillist.AsDataReader();
                sbc.WriteToServer(reader);
                // The present bulk copy is skipped when there are no presents, which is the same
                // case in which the present delete was skipped.
                if (psentlist.Count > 0)
                {
                    SqlBulkCopy sbc2 = new SqlBulkCopy(cn, SqlBulkCopyOptions.Default, sqltrans);
                    sbc2.BatchSize = 100;
                    sbc2.DestinationTableName = "OrderBrandPresent";
                    var reader2 = psentlist.AsDataReader();
                    sbc2.WriteToServer(reader2);
                }
                // Commit makes both deletes and both inserts visible together.
                sqltrans.Commit();
            }
            catch (System.Exception)
            {
                // Any exception from the deletes or either bulk copy ends up here. Rollback
                // restores the deleted rows and drops the inserted ones, and the page reports
                // failure.
                sqltrans.Rollback();
                strmessage = "导入数据失败，请重新导入";
            }
            // The catch swallows the exception, so this cleanup runs on both the success and the
            // failure path.
            sqltrans.Dispose();
            cmd.Dispose();
            cn.Close();
            cn.Dispose();
            // The orders were already saved above. This call flushes anything still pending before
            // the context is disposed.
            localCtx.SaveChanges();
            localCtx.Dispose();
            // Writes the outcome, followed by a line break and "初始化完成".
            Response.Write(strmessage);
            Response.Write("<br/>初始化完成");
        }
        /// <summary>
        /// Same flow as Button1_Click, limited to remote orders whose OrderSN is greater than the
        /// number typed into TextBox1. It opens its SQL connection with its own connection string.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            string strmessage = "导入成功";
            // Convert.ToInt32 throws FormatException if TextBox1 is empty or not numeric, before
            // any remote call is made.
            int sn = Convert.ToInt32(TextBox1.Text);
            BackOrderEntities ctx = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
            // The bound is exclusive: entering 1000 imports order 1001 and above, still excluding
            // "待确认" orders.
            List<BackOrder> list = ctx.BackOrder.Where(o => o.OrderStatus != "待确认" && o.OrderSN > sn).Select(o => o).ToList();
            if (list.Count == 0)
            {
                Response.Write("没有新订单");
                return;
            }
            int step = 200;
            // Same ceiling division as in Button1_Click; for example, 201 orders give (200 / 200)
            // + 1 = 2 batches.
            int loop = ((list.Count - 1) / step) + 1;
            List<BackOrderDetail> odlist = new List<BackOrderDetail>();
            List<BackOrderBrandPresent> pslist = new List<BackOrderBrandPresent>();
            for (int i = 0; i < loop; i++)
            {
                // Comma-joined order numbers for batch i, wrapped in quotes in the service URI.
                string orderlist = string.Join(",", list.Select(o => o.OrderSN.ToString()).Skip(i * step).Take(step).ToArray());
                List<BackOrderDetail> itemList = ctx.Execute<List<BackOrderDetail>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderDetailList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                odlist.AddRange(itemList);
                List<BackOrderBrandPresent> presentList = ctx.Execute<List<BackOrderBrandPresent>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderBrandPresentList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                // As above, only non-empty present lists are appended, so pslist.Count is 0 when
                // no present exists.
                if (presentList.Count > 0)
                {
                    pslist.AddRange(presentList);
                }
            }
            CoreBusinessEntities localCtx = new CoreBusinessEntities();
            // One batch number for the whole run, shared by orders, line items and presents.
            string strBatch = localCtx.AutoBatchNumber().FirstOrDefault().ToString();
            foreach (BackOrder remoteOrder in list)
            {
                // An OrderSN already stored locally is skipped, so this handler does not refresh
                // existing orders either.
                Order order = localCtx.Order.Where(lo => lo.OrderSN == remoteOrder.OrderSN).FirstOrDefault();
                if (order == null)
                {

                    order = new Order();
                    order.Address = remoteOrder.Address;
                    order.AddTime = remoteOrder.AddTime;
                    order.areaID = remoteOrder.areaID;
                    order.BasicFee = remoteOrder.BasicFee;
                    order.BestTime = remoteOrder.BestTime;
                    order.buyer = remoteOrder.buyer;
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
                    order.OpLog = remoteOrder.OpLog;
                    order.OrderAmount = remoteOrder.OrderAmount;
                    order.OrderID = remoteOrder.OrderID;
                    order.OrderSN = remoteOrder.OrderSN;
                    order.OrderStatus = remoteOrder.OrderStatus;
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
                    order.BatchNumber = strBatch;
                    // PayTime is copied only for orders with a non-empty OnlinePayType.
                    if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                    {
                        order.PayTime = remoteOrder.PayTime;
                    }
                    localCtx.AddToOrder(order);
                }
            }
            // Orders are saved here, before the SQL transaction, so a later rollback leaves them
            // stored.
            localCtx.SaveChanges();

            List<string> barcodelist = odlist.Select(od => od.GoodsSn).Distinct().ToList();
            barcodelist.AddRange(pslist.Select(p => p.Goodssn).Distinct().ToList());
            // One barcode lookup for all codes from line items and presents.
            List<GoodsBarcode> barcodes = GoodsStock.GetBarcodeList(barcodelist.ToArray());



            // Builds the line items to insert: AllotItemCount 0, status "已配", and barcode or ""
            // from the in-memory lookup.
            List<OrderDetail> detaillist = new List<OrderDetail>();
            foreach (BackOrderDetail od in odlist)
            {
                detaillist.Add(new OrderDetail()
                {
                    BatchNumber = strBatch,
                    GoodsName = od.GoodsName,
                    GoodsNumber = Convert.ToInt32(od.GoodsNumber),
                    GoodsSn = od.GoodsSn,
                    Integral = Convert.ToInt32(od.Integral),
                    ItemID = od.ItemID,
                    OrderSN = Convert.ToInt32(od.OrderSN),
                    ShopPrice = Convert.ToDecimal(od.ShopPrice),
                    BarCode = barcodes.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault() != null ? barcodes.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault().Barcode : "",
                    AllotItemCount = 0,
                    StockStatus = "已配"
                });
            }

            // Presents are built the same way, keyed to the barcode list by Goodssn.
            List<OrderBrandPresent> psentlist = new List<OrderBrandPresent>();

            foreach (BackOrderBrandPresent p in pslist)
            {
                psentlist.Add(new OrderBrandPresent()
                {
                    BatchNumber = strBatch,
                    OrderSN = p.OrderSN,
                    Amount = Convert.ToInt32(p.Amount),
                    Goodssn = p.Goodssn,
                    OrderBrandPresentID = p.OrderBrandPresentID,
                    PresentName = p.PresentName,
                    BarCode = barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault() != null ? barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault().Barcode : "",
                    AllotItemCount = 0,
                    StockStatus = "已配"
                });
            }

            //插入数据库
            SqlConnection cn = new SqlConnection("Data Source=.;Initial Catalog=CoreBusiness;User ID=<db-user>;Password=<db-password>;");
            cn.Open();
            SqlCommand cmd = cn.CreateCommand();
            // The deletes and bulk inserts below share this one transaction.
            SqlTransaction sqltrans = cn.BeginTransaction();
            string strcmd = "delete from Orderdetail where itemID>=@minItemID";
            // A null minimum for an empty odlist becomes DBNull, and the comparison with NULL
            // deletes no line item.
            cmd.Parameters.AddWithValue("@minItemID", (object)odlist.Min(od => (int?)od.ItemID) ?? DBNull.Value);
            // Guard needed because Min over a non-nullable id throws on an empty list.
            if (pslist.Count > 0)
            {
                strcmd += ";delete from OrderBrandPresent where OrderBrandPresentID>=@minPresentID";
                cmd.Parameters.AddWithValue("@minPresentID", pslist.Min(p => p.OrderBrandPresentID));
            }
            cmd.CommandText = strcmd;
            // Enlisting the command is required while the connection has a pending transaction.
            cmd.Transaction = sqltrans;
            try
            {
                // The deletes run first, then the bulk copies refill the cleared id ranges.
                cmd.ExecuteNonQuery();
                SqlBulkCopy sbc = new SqlBulkCopy(cn, SqlBulkCopyOptions.Default, sqltrans);
                sbc.BatchSize = 100;
                sbc.DestinationTableName = "orderdetail";
                // Columns are matched by position, because no column mappings are given to
                // SqlBulkCopy.
                var reader = detaillist.AsDataReader();
                sbc.WriteToServer(reader);
                if (psentlist.Count > 0)
                {
                    SqlBulkCopy sbc2 = new SqlBulkCopy(cn, SqlBulkCopyOptions.Default, sqltrans);
                    sbc2.BatchSize = 100;
                    sbc2.DestinationTableName = "OrderBrandPresent";
                    var reader2 = psentlist.AsDataReader();
                    sbc2.WriteToServer(reader2);
                }
                sqltrans.Commit();
            }
            catch (System.Exception)
            {
                // Rollback undoes the deletes and inserts. The orders saved earlier through the
                // entity context remain.
                sqltrans.Rollback();
                strmessage = "导入数据失败，请重新导入";
            }
            sqltrans.Dispose();
            cmd.Dispose();
            cn.Close();
            cn.Dispose();
            // Flushes any pending entity changes and releases the local context before the result
            // is written.
            localCtx.SaveChanges();
            localCtx.Dispose();
            Response.Write(strmessage);
            Response.Write("<br/>初始化完成");
        }
        /// <summary>
        /// Fills in only the line items and presents that are missing locally, for remote orders
        /// above OrderSN 1190271. It never inserts Order rows or deletes anything. Existing rows
        /// are recognised by ItemID and by OrderBrandPresentID.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            string strmessage = "导入成功";

            BackOrderEntities ctx = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
            // The usual status filter plus a fixed lower bound: only OrderSN values greater than
            // 1190271 are read.
            List<BackOrder> list = ctx.BackOrder.Where(o => o.OrderStatus != "待确认" && o.OrderSN>1190271).Select(o => o).ToList();
            if (list.Count == 0)
            {
                Response.Write("没有新订单");
                return;
            }
            int step = 200;
            // Same batching into groups of 200 order numbers as the full imports.
            int loop = ((list.Count - 1) / step) + 1;
            List<BackOrderDetail> odlist = new List<BackOrderDetail>();
            List<BackOrderBrandPresent> pslist = new List<BackOrderBrandPresent>();
            for (int i = 0; i < loop; i++)
            {
                // OrderSN is joined without ToString here; string.Join formats each value itself,
                // which gives the same comma-separated list.
                string orderlist = string.Join(",", list.Select(o => o.OrderSN).Skip(i*step).Take(step).ToArray());
                List<BackOrderDetail> itemList = ctx.Execute<List<BackOrderDetail>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderDetailList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                odlist.AddRange(itemList);
                List<BackOrderBrandPresent> presentList = ctx.Execute<List<BackOrderBrandPresent>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderBrandPresentList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                if (presentList.Count > 0)
                {
                    pslist.AddRange(presentList);
                }
            }
            // No batch number is requested in this handler; rows added here get the literal "123"
            // instead.
            CoreBusinessEntities localCtx = new CoreBusinessEntities();
            List<string> barcodelist = odlist.Select(od => od.GoodsSn).Distinct().ToList();
            barcodelist.AddRange(pslist.Select(p => p.Goodssn).Distinct().ToList());
            // The barcode lookup is built the same way as in the full imports.
            List<GoodsBarcode> barcodes = GoodsStock.GetBarcodeList(barcodelist.ToArray());
            foreach (BackOrderDetail od in odlist)
            {
                // Runs one local query per remote line item. An ItemID already stored is skipped,
                // so existing rows keep their old values.
                if (localCtx.OrderDetail.Where(d => d.ItemID == od.ItemID).FirstOrDefault() == null)
                {
                    // BatchNumber and StockStatus are the literal "123" and AllotItemCount is 0
                    // for every row added here.
                    OrderDetail localod = new OrderDetail()
                    {
                        BatchNumber = "123",
                        GoodsName = od.GoodsName,
                        GoodsNumber = Convert.ToInt32(od.GoodsNumber),
                        GoodsSn = od.GoodsSn,
                        Integral = Convert.ToInt32(od.Integral),
                        ItemID = od.ItemID,
                        OrderSN = Convert.ToInt32(od.OrderSN),
                        ShopPrice = Convert.ToDecimal(od.ShopPrice),
                        BarCode = barcodes.Where(b=>b.GoodsSN==od.GoodsSn).FirstOrDefault()!=null ? barcodes.Where(b=>b.GoodsSN==od.GoodsSn).FirstOrDefault().Barcode :"",
                        AllotItemCount = 0,
                        StockStatus = "123",
                    };
                    localCtx.AddToOrderDetail(localod);
                    // SaveChanges runs after each inserted row, so every row is committed
                    // separately. If a later row fails, the earlier ones stay saved.
                    localCtx.SaveChanges();
                }
            }
            // Presents follow the same pattern, keyed by OrderBrandPresentID.
            foreach (BackOrderBrandPresent p in pslist)
            {
                if (localCtx.OrderBrandPresent.Where(pre => pre.OrderBrandPresentID == p.OrderBrandPresentID).FirstOrDefault() == null)
                {
                    OrderBrandPresent orderPresent = new OrderBrandPresent()
                    {
                        BatchNumber = "123",
                        OrderSN = p.OrderSN,
                        Amount = Convert.ToInt32(p.Amount),
                        Goodssn = p.Goodssn,
                        OrderBrandPresentID = p.OrderBrandPresentID,
                        PresentName = p.PresentName,
                        BarCode = barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault() != null ? barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault().Barcode : "",
                        AllotItemCount = 0,
                        StockStatus = "123",
                    };
                    localCtx.AddToOrderBrandPresent(orderPresent);
                    // Committed one present at a time, like the line items above.
                    localCtx.SaveChanges();
                }
            }
            localCtx.Dispose();
            // strmessage is never changed in this handler, so the success text is always written.
            Response.Write(strmessage);
            Response.Write("<br/>初始化完成");
        }
        /// <summary>
        /// Upserts Order rows only, for remote orders above OrderSN 1190271; line items and
        /// presents are not fetched. New orders are copied with status "配货完成" and batch "123".
        /// Existing orders get their OrderAmount refreshed and their status set to "配货完成".
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            string strmessage = "导入成功";

            BackOrderEntities ctx = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
            List<BackOrder> list = ctx.BackOrder.Where(o => o.OrderStatus != "待确认" && o.OrderSN > 1190271).Select(o => o).ToList();
            if (list.Count == 0)
            {
                Response.Write("没有新订单");
                return;
            }

            CoreBusinessEntities localCtx = new CoreBusinessEntities();
            foreach (BackOrder remoteOrder in list)
            {
                // Runs one local query per remote order to decide between insert and update.
                Order order = localCtx.Order.Where(lo => lo.OrderSN == remoteOrder.OrderSN).FirstOrDefault();
                if (order == null)
                {
                    order = new Order();
                    order.Address = remoteOrder.Address;
                    order.AddTime = remoteOrder.AddTime;
                    order.areaID = remoteOrder.areaID;
                    order.BasicFee = remoteOrder.BasicFee;
                    order.BestTime = remoteOrder.BestTime;
                    order.buyer = remoteOrder.buyer;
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
                    order.OpLog = remoteOrder.OpLog;
                    order.OrderAmount = remoteOrder.OrderAmount;
                    order.OrderID = remoteOrder.OrderID;
                    order.OrderSN = remoteOrder.OrderSN;
                    // The status is forced to "配货完成" instead of being copied from the remote
                    // order.
                    order.OrderStatus = "配货完成";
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
                    order.BatchNumber = "123";
                    // PayTime is copied only when OnlinePayType is non-empty.
                    if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                    {
                        order.PayTime = remoteOrder.PayTime;
                    }
                    localCtx.AddToOrder(order);
                }
                else
                {
                    // For an existing order only OrderAmount and OrderStatus change; every other
                    // field keeps its local value.
                    order.OrderAmount = remoteOrder.OrderAmount;
                    order.OrderStatus = "配货完成";
                }
            }
          
            // Writes all inserts and updates in one SaveChanges call.
            localCtx.SaveChanges();
         
            Response.Write(strmessage);
            Response.Write("<br/>初始化完成");
        }
        /// <summary>
        /// Copies the line items and presents of every local order in status "配货中" into
        /// TempOrderDetail and TempOrderBrandPresent, saving them in one SaveChanges call. It
        /// writes nothing to the response.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
            CoreBusinessEntities ctx = new CoreBusinessEntities();

            // Collects the order numbers first. In the next two queries, LINQ to Entities
            // translates sns.Contains into an IN list, so the filtering happens in the database.
            // An empty sns yields no rows, and SaveChanges then has nothing to write.
            int[] sns = ctx.Order.Where(o => o.OrderStatus == "配货中").Select(o => o.OrderSN).ToArray();
            var ods = ctx.OrderDetail.Where(od => sns.Contains(od.OrderSN)).ToList();
            var presents = ctx.OrderBrandPresent.Where(p => sns.Contains(p.OrderSN)).ToList();
            foreach (var detail in ods)
            {
                // Nothing checks whether the temp table already holds a row, so running the
                // handler a second time queues the same line items again.
                var tempDetail = new TempOrderDetail()
                {
                    BarCode = detail.BarCode,
                    GoodsName = detail.GoodsName,
                    GoodsNumber = detail.GoodsNumber,
                    GoodsSn = detail.GoodsSn,
                    ItemID = detail.ItemID,
                    Integral = detail.Integral,
                    BatchNumber = detail.BatchNumber,
                    OrderSN = detail.OrderSN,
                    ShopPrice = detail.ShopPrice,
                    StockStatus = detail.StockStatus
                };
                // Each temp row is only queued here; all of them are written at the single
                // SaveChanges below.
                ctx.AddToTempOrderDetail(tempDetail);
            }
            foreach (var present in presents)
            {
                // Unlike the line-item copy, StockStatus is not carried over to the temp present.
                var tempPresent = new TempOrderBrandPresent()
                {
                    Amount = present.Amount,
                    BarCode = present.BarCode,
                    BatchNumber = present.BatchNumber,
                    Goodssn = present.Goodssn,
                    OrderBrandPresentID = present.OrderBrandPresentID,
                    OrderSN = present.OrderSN,
                    PresentName = present.PresentName,
                };
                ctx.AddToTempOrderBrandPresent(tempPresent);
            }
            // Saves every queued temp row together, then disposes the context.
            ctx.SaveChanges();
            ctx.Dispose();

        }
        /// <summary>
        /// Rebuilds one order, 1194286. It fetches the order, upserts its Order row with status
        /// "快递中", and replaces each of its line items and presents with fresh copies marked as
        /// fully allotted.
        /// </summary>
        protected void Button6_Click(object sender, EventArgs e)
        {
            string strmessage = "导入成功";

            // The service-operation calls use this array, while the Order upsert uses the list
            // queried on the next line; both name the same order number.
            int[] sns = new int[] { 1194286 };
            BackOrderEntities ctx = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
            List<BackOrder> list = ctx.BackOrder.Where(o => o.OrderSN == 1194286).ToList();
            int step = 200;
            // The list holds at most one order, so loop is 1. Even when the order is missing, (0 -
            // 1) / 200 truncates to 0 in C#, and 0 + 1 = 1.
            int loop = ((list.Count - 1) / step) + 1;
            List<BackOrderDetail> odlist = new List<BackOrderDetail>();
            List<BackOrderBrandPresent> pslist = new List<BackOrderBrandPresent>();
            for (int i = 0; i < loop; i++)
            {
                // With one element, Skip(0).Take(200) yields just "1194286" for the service URI.
                string orderlist = string.Join(",", sns.Skip(i * step).Take(step).ToArray());
                List<BackOrderDetail> itemList = ctx.Execute<List<BackOrderDetail>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderDetailList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                odlist.AddRange(itemList);
                List<BackOrderBrandPresent> presentList = ctx.Execute<List<BackOrderBrandPresent>>(new Uri("http://service.order.shop.example/backOrderService.svc/GetOrderBrandPresentList?OrderSNs='" + orderlist + "'")).FirstOrDefault();
                if (presentList.Count > 0)
                {
                    pslist.AddRange(presentList);
                }
            }

            CoreBusinessEntities localCtx = new CoreBusinessEntities();
            foreach (BackOrder remoteOrder in list)
            {
                // A missing order is inserted and an existing order is updated below.
                Order order = localCtx.Order.Where(lo => lo.OrderSN == remoteOrder.OrderSN).FirstOrDefault();
                if (order == null)
                {
                    order = new Order();
                    order.Address = remoteOrder.Address;
                    order.AddTime = remoteOrder.AddTime;
                    order.areaID = remoteOrder.areaID;
                    order.BasicFee = remoteOrder.BasicFee;
                    order.BestTime = remoteOrder.BestTime;
                    order.buyer = remoteOrder.buyer;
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
                    order.OpLog = remoteOrder.OpLog;
                    order.OrderAmount = remoteOrder.OrderAmount;
                    order.OrderID = remoteOrder.OrderID;
                    order.OrderSN = remoteOrder.OrderSN;
                    // The status is forced to "快递中" on insert, and again on update below.
                    order.OrderStatus = "快递中";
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
                    order.BatchNumber = "123";
                    if (remoteOrder.OnlinePayType != null && remoteOrder.OnlinePayType != "")
                    {
                        order.PayTime = remoteOrder.PayTime;
                    }
                    localCtx.AddToOrder(order);
                }
                else
                {
                    // An existing order keeps all other fields; only the amount and the status
                    // change.
                    order.OrderAmount = remoteOrder.OrderAmount;
                    order.OrderStatus = "快递中";
                }
            }
            // The Order row is saved before its line items and presents are replaced.
            localCtx.SaveChanges();

            List<string> barcodelist = odlist.Select(od => od.GoodsSn).Distinct().ToList();
            barcodelist.AddRange(pslist.Select(p => p.Goodssn).Distinct().ToList());
            // The barcode lookup covers this order's line-item and present codes.
            List<GoodsBarcode> barcodes = GoodsStock.GetBarcodeList(barcodelist.ToArray());



            foreach (BackOrderDetail od in odlist)
            {
                // A stored line item with the same ItemID is marked for deletion, and a new one
                // with that ItemID is added below. Both changes are sent at the final SaveChanges.
                OrderDetail detail = localCtx.OrderDetail.Where(lod=>lod.ItemID==od.ItemID).FirstOrDefault();
                if (detail != null)
                {
                    localCtx.DeleteObject(detail);
                }
                // AllotItemCount is set equal to GoodsNumber, so the item counts as fully
                // allotted; for example, GoodsNumber 3 gives AllotItemCount 3. Button7_Click
                // compares exactly these two totals.
                OrderDetail localod = new OrderDetail()
                {
                    BatchNumber = "123",
                    GoodsName = od.GoodsName,
                    GoodsNumber = Convert.ToInt32(od.GoodsNumber),
                    GoodsSn = od.GoodsSn,
                    Integral = Convert.ToInt32(od.Integral),
                    ItemID = od.ItemID,
                    OrderSN = Convert.ToInt32(od.OrderSN),
                    ShopPrice = Convert.ToDecimal(od.ShopPrice),
                    BarCode = barcodes.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault() != null ? barcodes.Where(b => b.GoodsSN == od.GoodsSn).FirstOrDefault().Barcode : "",                   
                    AllotItemCount = Convert.ToInt32(od.GoodsNumber),
                    StockStatus = "已配"
                };
                localCtx.AddToOrderDetail(localod);
            }

            
            foreach (BackOrderBrandPresent p in pslist)
            {
                // Presents are replaced the same way, matched by OrderBrandPresentID.
                OrderBrandPresent orderpresent = localCtx.OrderBrandPresent.Where(pre=>pre.OrderBrandPresentID==p.OrderBrandPresentID).FirstOrDefault();
                if (orderpresent != null)
                {
                    localCtx.DeleteObject(orderpresent);
                }
                // AllotItemCount is set equal to Amount, marking the present as fully allotted.
                OrderBrandPresent orderPresent = new OrderBrandPresent()
                {
                    BatchNumber = "123",
                    OrderSN = p.OrderSN,
                    Amount = Convert.ToInt32(p.Amount),
                    Goodssn = p.Goodssn,
                    OrderBrandPresentID = p.OrderBrandPresentID,
                    PresentName = p.PresentName,
                    BarCode = barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault() != null ? barcodes.Where(b => b.GoodsSN == p.Goodssn).FirstOrDefault().Barcode : "",
                    AllotItemCount =Convert.ToInt32( p.Amount),
                    StockStatus = "已配"
                };
                localCtx.AddToOrderBrandPresent(orderPresent);

            }
            // One SaveChanges sends all the deletions and additions for this order.
            localCtx.SaveChanges();
            

            localCtx.Dispose();
            Response.Write(strmessage);
            Response.Write("<br/>初始化完成");
        }




        /// <summary>
        /// For the order number in TextBox1, prints the total ordered quantity against the total
        /// allotted quantity, first for line items and then for presents. Each comparison is
        /// written as "a==b" or "a!=b".
        /// </summary>
        protected void Button7_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws FormatException if TextBox1 is empty or not numeric.
            int sn = Convert.ToInt32(TextBox1.Text);

            CoreBusinessEntities ctx = new CoreBusinessEntities();

            #region 盘点

            //订单备货数量

            var detaillist = ctx.OrderDetail.Where(od => od.OrderSN == sn).ToList();
            // Both lists are loaded in full; the sums below are computed in memory.
            var presentlist = ctx.OrderBrandPresent.Where(p => p.OrderSN == sn).ToList();

            // Example: two items with GoodsNumber 2 and 3 and AllotItemCount 2 and 1 write "5!=3".
            // An order with no line items writes "0==0", because Sum over an empty sequence is 0.
            if (detaillist.Select(t => t.GoodsNumber).Sum() == detaillist.Select(t => t.AllotItemCount).Sum())
            {
                Response.Write(detaillist.Select(t => t.GoodsNumber).Sum() + "==");
                // No separator is written between the line-item result and the present result, so
                // "5==5" followed by "3!=2" appears as "5==53!=2".
                Response.Write(detaillist.Select(t => t.AllotItemCount).Sum());
            }
            else
            {
                Response.Write(detaillist.Select(t => t.GoodsNumber).Sum() + "!=");
                Response.Write(detaillist.Select(t => t.AllotItemCount).Sum());
            }

            // Presents compare Amount with AllotItemCount, using the same empty-means-0 rule.
            if(presentlist.Select(t => t.Amount).Sum() == presentlist.Select(t => t.AllotItemCount).Sum())
            {
                Response.Write(presentlist.Select(t => t.Amount).Sum() + "==");
                Response.Write(presentlist.Select(t => t.AllotItemCount).Sum());
            }
            else
            {
                Response.Write(presentlist.Select(t => t.Amount).Sum() + "!=");
                Response.Write(presentlist.Select(t => t.AllotItemCount).Sum());
            }

            // Only reads were made, so the context is disposed without saving.
            ctx.Dispose();

            #endregion
        }
    }
}
