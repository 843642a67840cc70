/*
 * Edits orders kept in two stores: a local entity context (CoreBusinessEntities) and a remote data
 * service (BackOrderEntities) reached over HTTP. Each edit loads the order or line, applies the
 * change and saves it. When quantities change, it reloads every line of that order and rebuilds
 * OrderAmount and Integral from them. getAll and getAllLocal price each line by trying a special
 * price, then a buy-more tier, then a vertical reduction, using tables fetched by small ADO.NET
 * helpers, and finally subtract a voucher amount from getByCash. Local quantity changes also
 * upsert an OrderRecord row holding the old and new count, and most public methods report a failed
 * save as a returned string, with "" meaning success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
namespace ElreVio
{
    /// <summary>
    /// Has no fields, so the only shared state is the database and service behind each call; most
    /// methods build their own SqlConnection or entity context and release or drop it before
    /// returning.
    /// </summary>
    public class UpdateOrder
    {
        /// <summary>
        /// 错误日志，在网站的 App_Data 下
        /// </summary>
        private static string LogFile
        {
            // Computed on every access: uses the AppDomain's DataDirectory value when one is set,
            // otherwise BaseDirectory\App_Data, and always the file name a.txt. Writers append to
            // it with File.AppendAllText, and only getByCash ends its entry with a line break.
            get { return System.IO.Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory") ?? System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"), "a.txt"); }
        }

        /// <summary>
        /// 获取特殊特价表
        /// </summary>
        public static DataTable GetSpecialSpecial()
        {
            // The connection is created before the try so both the normal path and the catch can
            // close it; a missing connection-string entry fails here, outside the try, and
            // propagates to the caller.
            SqlConnection myCon = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                // Keeps rows whose window contains the current server time (the bounds are strict,
                // so a row is excluded at exactly its start or end) and whose maxcount is still
                // above zero.
                string cmdtext = " select * from SpecialSpecial where starttime<getdate() and endtime >getdate() and maxcount >0 ";
                myCon.Open();
                SqlCommand myCmd = new SqlCommand(cmdtext, myCon);
                SqlDataAdapter mySda = new SqlDataAdapter(myCmd);
                DataSet ds = new DataSet();
                mySda.Fill(ds);
                myCon.Close();
                // The catch returns null instead of a table; getAll and getAllLocal check for null
                // and then skip the special-price step for every line.
                return ds.Tables[0];
            }
            catch
            {
                myCon.Close();
                return null;
            }
        }

        public void UpdateSpecialSpecial(int count)
        {

        }
        /// <summary>
        /// 纵向优惠
        /// </summary>
        private static decimal CheckVerticalReduction(string goodsSn, decimal MeetPrice, int MeetCount)
        {
            SqlConnection myCon = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                // A row matches when either threshold is met: the passed amount reaches MeetPrice,
                // or the passed count reaches MeetCount, for the given goods.
                string cmdtext = " select * from VerticalReduction where starttime<getdate() and endtime >getdate()  and(MeetPrice<=@MeetPrice or MeetCount<=@MeetCount) and GoodsSN=@GoodsSN";
                myCon.Open();
                SqlCommand myCmd = new SqlCommand(cmdtext, myCon);
                myCmd.Parameters.AddWithValue("@MeetPrice", MeetPrice);
                myCmd.Parameters.AddWithValue("@MeetCount", MeetCount);
                // A null goods code is sent as an empty string, so the parameter always has a
                // value.
                myCmd.Parameters.AddWithValue("@GoodsSN", goodsSn ?? "");
                SqlDataAdapter mySda = new SqlDataAdapter(myCmd);
                DataSet ds = new DataSet();
                mySda.Fill(ds);
                myCon.Close();
                // Only the first returned row is used. MeetPrice here is the whole line total, so
                // the result is also a line total: for a line total of 200 and a ReductionPrice of
                // 30 the method returns 170.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                    return MeetPrice - (decimal)ds.Tables[0].Rows[0]["ReductionPrice"];
                return MeetPrice;
            }
            catch
            {
                myCon.Close();
                // Any error leaves the amount unreduced rather than failing the pricing of the
                // order.
                return MeetPrice;
            }
        }
        /// <summary>
        /// 纵向优惠
        /// </summary>
        private static DataTable GetVerticalReduction()
        {
            SqlConnection myCon = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                // Returns every active vertical-reduction row; getAll filters it in memory per
                // line before calling CheckVerticalReduction for the exact amount.
                string cmdtext = " select * from VerticalReduction where starttime<getdate() and endtime >getdate();";
                myCon.Open();
                SqlCommand myCmd = new SqlCommand(cmdtext, myCon);
                SqlDataAdapter mySda = new SqlDataAdapter(myCmd);
                DataSet ds = new DataSet();
                mySda.Fill(ds);
                myCon.Close();
                return ds.Tables[0];
            }
            catch
            {
                myCon.Close();
                return null;
            }
        }

        /// <summary>
        /// 买多优惠
        /// </summary>
        private static DataTable GetBuyMorePreferential()
        {
            SqlConnection myCon = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                // Returns every active buy-more row, used by getAll only as an in-memory prefilter
                // before CheckBuyMorePreferential queries the best tier.
                string cmdtext = " select * from BuyMorePreferential where starttime<getdate() and endtime >getdate();";
                myCon.Open();
                SqlCommand myCmd = new SqlCommand(cmdtext, myCon);
                SqlDataAdapter mySda = new SqlDataAdapter(myCmd);
                DataSet ds = new DataSet();
                mySda.Fill(ds);
                myCon.Close();
                return ds.Tables[0];
            }
            catch
            {
                myCon.Close();
                return null;
            }
        }
        /// <summary>
        /// 买多优惠
        /// </summary>
        private static decimal CheckBuyMorePreferential(string goodsSn, decimal Price, int MeetCount)
        {
            SqlConnection myCon = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                // Picks the tier with the largest MeetCount that does not exceed the quantity.
                // With tiers at 2 and 5 and a quantity of 4, the PreferentialPrice of the 2 tier
                // is returned. The value is a unit price, not a line total.
                string cmdtext = " select top 1 PreferentialPrice from BuyMorePreferential where starttime<getdate() and endtime >getdate() and MeetCount<=" + MeetCount + " and GoodsSN=@GoodsSN order by MeetCount desc;";
                myCon.Open();
                SqlCommand myCmd = new SqlCommand(cmdtext, myCon);
                myCmd.Parameters.AddWithValue("@GoodsSN", goodsSn ?? "");
                SqlDataAdapter mySda = new SqlDataAdapter(myCmd);
                DataSet ds = new DataSet();
                mySda.Fill(ds);
                myCon.Close();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                    return (decimal)ds.Tables[0].Rows[0]["PreferentialPrice"];
                // With no matching tier, or on error below, the passed unit price is returned
                // unchanged.
                return Price;

            }
            catch
            {
                myCon.Close();
                return Price;
            }
        }

        /// <summary>
        /// 通过线下接口更新订单
        /// </summary>
        public static string Update_LocalOrder(Order local_Order, string orderStatus = "")
        {
            // The context is disposed by hand on both the early-return path and the normal path.
            CoreBusinessEntities db = new CoreBusinessEntities();
            Order myOrder = db.Order.Where(o => o.OrderSN == local_Order.OrderSN).FirstOrDefault();
            // An order already in one of these four statuses is left untouched and the caller gets
            // a message instead of an empty string.
            if (myOrder.OrderStatus == "配货中" || myOrder.OrderStatus == "配货完成" || myOrder.OrderStatus == "快递中" || myOrder.OrderStatus == "完成")
            {
                db.Dispose();
                return "订单已经配货，不允许修改订单信息";
            }

            // Only contact, note, payment and shipping fields are copied; amounts, points and
            // lines are not recomputed here.
            myOrder.Consignee = local_Order.Consignee;
            myOrder.Address = local_Order.Address;
            myOrder.Mobile = local_Order.Mobile;
            myOrder.Tel = local_Order.Tel;
            myOrder.Zipcode = local_Order.Zipcode;
            myOrder.Remark = local_Order.Remark;
            myOrder.PostScript = local_Order.PostScript;
            myOrder.BestTime = local_Order.BestTime;
            myOrder.PayName = local_Order.PayName;
            myOrder.ShippingName = local_Order.ShippingName;
            // Convert.ToDecimal of a null boxed value yields 0, so a missing fee is stored as 0.
            myOrder.ShippingFee = Convert.ToDecimal(local_Order.ShippingFee);
            // The empty default means "keep the current status"; any other value overwrites it.
            if (orderStatus != "")
            {
                myOrder.OrderStatus = orderStatus;
            }

            String result = "";
            try
            {
                db.SaveChanges();
            }
            catch (Exception e)
            {
                // A save failure is returned as "Local_Err" instead of being thrown.
                result = "Local_Err";
            }
            db.Dispose();
            return result;
        }



        /// <summary>
        /// The default status doubles as the "no change" marker: passing exactly that value leaves
        /// the remote status as it is, so this method cannot set an order to it.
        /// </summary>
        public static string Update_RemoteOrder(ElreVio.BackOrderService.BackOrder remote_Order, string orderStatus = "待确认")
        {
            ElreVio.BackOrderService.BackOrderEntities remote_DB = new ElreVio.BackOrderService.BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            ElreVio.BackOrderService.BackOrder myOrder = remote_DB.BackOrder.Where(o => o.OrderSN == remote_Order.OrderSN).FirstOrDefault();
            myOrder.Consignee = remote_Order.Consignee;
            myOrder.Address = remote_Order.Address;
            myOrder.Mobile = remote_Order.Mobile;
            myOrder.Tel = remote_Order.Tel;
            myOrder.Zipcode = remote_Order.Zipcode;
            myOrder.Remark = remote_Order.Remark;
            myOrder.PostScript = remote_Order.PostScript;
            myOrder.BestTime = remote_Order.BestTime;
            myOrder.PayName = remote_Order.PayName;
            myOrder.ShippingName = remote_Order.ShippingName;
            myOrder.ShippingFee = Convert.ToDecimal(remote_Order.ShippingFee);
            if (orderStatus != "待确认")
            {
                myOrder.OrderStatus = orderStatus;
            }
            // The data-service context sends only entities marked with UpdateObject, so without
            // this call SaveChanges would send none of the field changes above.
            remote_DB.UpdateObject(myOrder);

            String result = "";
            try
            {
                remote_DB.SaveChanges();
            }
            catch (Exception e)
            {
                // Failure is reported as a readable message rather than the "Remote_Err" code used
                // elsewhere.
                result = "出错了，请重复操作！";
            }
            return result;
        }


        /// <summary>
        /// 接收订单修改信息，替换远程订单
        /// </summary>
        public static string Update_RemoteOrderDetail(int OrderSN, string GoodsSN, int itemCount)
        {
            string result = "";
            ElreVio.BackOrderService.BackOrderEntities db = new ElreVio.BackOrderService.BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
           
            ElreVio.BackOrderService.BackOrderDetail entity = db.BackOrderDetail.Where(od => od.OrderSN == OrderSN && od.GoodsSn == GoodsSN).FirstOrDefault();
            // When no regular line matches, the goods code is looked up among the order's gift
            // rows instead.
            if (entity == null)//没有找到是买多优惠
            {
                ElreVio.BackOrderService.BackOrderBrandPresent entityPresent = db.BackOrderBrandPresent.Where(p => p.OrderSN == OrderSN && p.Goodssn == GoodsSN).FirstOrDefault();
                // Finding neither a line nor a gift row returns "", the same value as success.
                if (entityPresent == null) return result;
                // A gift row only gets its Amount changed; order totals, points and fee are not
                // recomputed on this path.
                entityPresent.Amount = itemCount;
                db.UpdateObject(entityPresent);
            }
            else
            {
                entity.GoodsNumber = itemCount;
                db.UpdateObject(entity);
                

                // The new quantity is saved before the order's lines are queried again, so getAll
                // prices the list with the new count.
                db.SaveChanges();
                ElreVio.BackOrderService.BackOrder remote_Order = db.BackOrder.Where(o => o.OrderSN == OrderSN).FirstOrDefault();
                List<ElreVio.BackOrderService.BackOrderDetail> odList = db.BackOrderDetail.Where(od => od.OrderSN == OrderSN).ToList();

                decimal price = getAll(odList, OrderSN);
                // GoodsNumber and Integral are nullable here; a line with either value null
                // contributes nothing to the sum.
                int integral = odList.Sum(od => od.GoodsNumber * od.Integral) ?? 0;

                remote_Order.OrderAmount = price;
                remote_Order.Integral = Convert.ToInt32(integral);
                // An amount under 99 sets the fee to 6; at 99 or more the existing fee is left as
                // it is. For example 80 gives a fee of 6, 120 keeps the stored fee.
                if (remote_Order.OrderAmount < 99 && remote_Order.OrderAmount != null)
                {
                    remote_Order.ShippingFee = 6;
                }
                db.UpdateObject(remote_Order);
            }
            try
            {
                // ReplaceOnUpdate sends each marked entity whole, replacing the stored one instead
                // of merging only changed properties.
                db.SaveChanges(System.Data.Services.Client.SaveChangesOptions.ReplaceOnUpdate);
            }
            catch (Exception e)
            {
                result = "Remote_Err";
            }
            return result;
        }


        /// <summary>
        /// 接收订单修改信息，替换线下订单
        /// </summary>
        public static string Update_LocalOrderDetail(int OrderSN, string GoodsSN, int itemCount)
        {
            string result = "";
            // The using block disposes the context on every exit, including the early return for
            // an unknown goods code.
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                OrderDetail entity = db.OrderDetail.Where(od => od.OrderSN == OrderSN && od.GoodsSn == GoodsSN).FirstOrDefault();//查询先前记录的数量
                // For regular lines this is filled from AllotItemCount, not GoodsNumber; gift rows
                // keep 0 and empty name and barcode in the record.
                int oldGoodsNum = 0;//先前记录的数量
                string goodsName = "";
                string barCode = "";
                // The connection is opened explicitly so the transaction below can be started on
                // it and the later SaveChanges calls run on that same connection.
                db.Connection.Open();
                if (entity == null)//没有找到是买多优惠
                {
                    OrderBrandPresent entityPresent = db.OrderBrandPresent.Where(p => p.OrderSN == OrderSN && p.Goodssn == GoodsSN).FirstOrDefault();
                    if (entityPresent == null) return result;
                    // The gift amount is saved later, together with the OrderRecord row, inside
                    // the transaction.
                    entityPresent.Amount = itemCount;

                }
                else
                {
                    oldGoodsNum = entity.AllotItemCount;
                    goodsName = entity.GoodsName;
                    barCode = entity.BarCode;
                    entity.GoodsNumber = itemCount;
                    // This save runs before the transaction below begins, so the new quantity is
                    // stored on its own and is not part of the later rollback.
                    db.SaveChanges();
                    Order local_Order = db.Order.Where(o => o.OrderSN == OrderSN).FirstOrDefault();
                    List<OrderDetail> odList = db.OrderDetail.Where(od => od.OrderSN == OrderSN).ToList();

                    // getAllLocal also rewrites ShopPrice on each tracked line; the SaveChanges
                    // inside the transaction stores those prices with the order totals. Unlike the
                    // remote version, ShippingFee is not changed here.
                    decimal price = getAllLocal(odList, OrderSN);
                    int integral = odList.Sum(od => od.GoodsNumber * od.Integral);

                    local_Order.OrderAmount = price;
                    local_Order.Integral = integral;
                }

                // Serializable isolation applies to the record write and the final save of totals.
                var tran = db.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable);
                try
                {
                    // The record is added to the same context, so the following SaveChanges writes
                    // it together with the order changes.
                    AddToRecordByUpdate(db, OrderSN.ToString(), GoodsSN, oldGoodsNum, itemCount, goodsName, barCode);
                    db.SaveChanges();
                    tran.Commit();
                }
                catch (Exception e)
                {
                    result = "Local_Err";
                    // On failure the transaction is rolled back and the caller gets "Local_Err".
                    tran.Rollback();
                }
                finally
                {
                    if (tran != null) tran.Dispose();
                }
                // Closes the connection opened above; the using block then disposes the context.
                db.Connection.Close();
            }
            return result;
        }


        /// <summary>
        /// 从服务器商品明细合计价格
        /// </summary>
        public static decimal getAll(List<ElreVio.BackOrderService.BackOrderDetail> odList, int ordersn)
        {
            // The three promotion tables are fetched once per call and reused for every line; any
            // of them may be null, in which case its step is skipped.
            decimal total = 0;
            DataTable dt = GetSpecialSpecial();
            DataTable tableVertical = GetVerticalReduction();
            DataTable tableBuyMore = GetBuyMorePreferential();
            foreach (ElreVio.BackOrderService.BackOrderDetail od in odList)
            {
                // One query per line; getRealPrice rethrows database errors, so a failure there
                // leaves getAll by exception.
                decimal realPrice = getRealPrice(od.GoodsSn);

                // The value 99999 is priced as 0.
                if (realPrice == 99999)
                {
                    realPrice = 0;
                }
                // ShopPrice on the passed entity is overwritten with the current price, and
                // possibly again by a promotion below.
                od.ShopPrice = realPrice;

                // Order of precedence per line: special price, then buy-more tier, then vertical
                // reduction, then the plain current price; each branch adds to the total and moves
                // to the next line.
                if (dt != null && dt.Select("GoodsSN='" + od.GoodsSn + "'").Length > 0)
                {
                    od.ShopPrice = (decimal)dt.Select("GoodsSN='" + od.GoodsSn + "'")[0]["Price"];
                    // If GoodsNumber is null the product is null and Convert.ToDecimal adds 0.
                    total += Convert.ToDecimal(od.ShopPrice * od.GoodsNumber);
                    continue;
                }
                //否则执行买多优惠，如果没买多优惠就执行纵向优惠
                if (tableBuyMore != null && tableBuyMore.Select("GoodsSN='" + od.GoodsSn + "' and MeetCount<=" + od.GoodsNumber).Length > 0)
                {
                    od.ShopPrice = CheckBuyMorePreferential(od.GoodsSn, Convert.ToDecimal(od.ShopPrice), od.GoodsNumber.Value);
                    total += Convert.ToDecimal(od.ShopPrice * od.GoodsNumber);
                    continue;
                }

                // Matches when the line total reaches MeetPrice or the quantity reaches MeetCount.
                if (tableVertical != null && tableVertical.Select("GoodsSN='" + od.GoodsSn + "' and(MeetPrice<=" + od.GoodsNumber * od.ShopPrice + " or MeetCount<=" + od.GoodsNumber + ")").Length > 0)
                {
                    // The line total is passed in and the reduced line total comes back, so
                    // ShopPrice now holds a line total. For 2 items at 100 and a reduction of 30
                    // it becomes 170.
                    od.ShopPrice = CheckVerticalReduction(od.GoodsSn, (decimal)od.GoodsNumber * od.ShopPrice.Value, od.GoodsNumber.Value);
                    // Added without multiplying by the quantity, because the value is already a
                    // line total.
                    total += Convert.ToDecimal(od.ShopPrice);
                    continue;
                }

                total += Convert.ToDecimal(realPrice * od.GoodsNumber);
            }
            // A positive voucher amount is subtracted from the sum of all lines: 150 with a
            // voucher of 20 gives 130.
            decimal cash = getByCash(ordersn);
            if (cash > 0)
            {
                total -= cash;
            }
            return total;
        }


        /// <summary>
        /// Same pricing rules as getAll for local lines, whose quantity is not nullable. The lines
        /// are tracked by the caller's context, so the ShopPrice values set here are stored by that
        /// context's next SaveChanges.
        /// </summary>
        public static decimal getAllLocal(List<OrderDetail> odList, int ordersn)
        {
            decimal total = 0;
            DataTable dt = GetSpecialSpecial();
            DataTable tableVertical = GetVerticalReduction();
            DataTable tableBuyMore = GetBuyMorePreferential();
            foreach (OrderDetail od in odList)
            {
                decimal realPrice = getRealPrice(od.GoodsSn);
                if (realPrice == 99999)
                {
                    realPrice = 0;
                }
                od.ShopPrice = realPrice;

                if (dt != null && dt.Select("GoodsSN='" + od.GoodsSn + "'").Length > 0)
                {
                    od.ShopPrice = (decimal)dt.Select("GoodsSN='" + od.GoodsSn + "'")[0]["Price"];
                    total += Convert.ToDecimal(od.ShopPrice * od.GoodsNumber);
                    continue;
                }
                //否则执行买多优惠，如果没买多优惠就执行纵向优惠
                if (tableBuyMore != null && tableBuyMore.Select("GoodsSN='" + od.GoodsSn + "' and MeetCount<=" + od.GoodsNumber).Length > 0)
                {
                    // Returns the unit price of the best tier; the caller's total multiplies it by
                    // the quantity.
                    od.ShopPrice = CheckBuyMorePreferential(od.GoodsSn, Convert.ToDecimal(od.ShopPrice), od.GoodsNumber);
                    total += Convert.ToDecimal(od.ShopPrice * od.GoodsNumber);
                    continue;
                }

                if (tableVertical != null && tableVertical.Select("GoodsSN='" + od.GoodsSn + "' and(MeetPrice<=" + od.GoodsNumber * od.ShopPrice + " or MeetCount<=" + od.GoodsNumber + ")").Length > 0)
                {
                    // As in getAll, the value passed and returned is a whole line total, so no
                    // multiplication follows.
                    od.ShopPrice = CheckVerticalReduction(od.GoodsSn, od.GoodsNumber * od.ShopPrice, od.GoodsNumber);
                    total += Convert.ToDecimal(od.ShopPrice);
                    continue;
                }
                // At this point ShopPrice still equals the current price, so this matches the
                // plain-price step of getAll.
                total += Convert.ToDecimal(od.ShopPrice * od.GoodsNumber);
            }
            decimal cash = getByCash(ordersn);
            if (cash > 0)
            {
                total -= cash;
            }
            return total;
        }
        /// <summary>
        /// 服务器商品添加
        /// </summary>
        public static string Add_RemoteOrderDetail(string goodsname, string goodssn, string price, string integral, string itemcount, string ordersn)
        {
            // Quantities and prices arrive as text; the conversions below run before the try, so
            // malformed text throws to the caller rather than producing "Remote_Err".
            string result = "";
            // The text "99999" is stored as a price of 0.
            if (price == "99999")
            {
                price = "0";
            }
            ElreVio.BackOrderService.BackOrderDetail odItem = new ElreVio.BackOrderService.BackOrderDetail();
            // Uses HttpContext.Current, so this method must run inside a web request.
            odItem.GoodsName = HttpContext.Current.Server.UrlDecode(goodsname);
            odItem.GoodsSn = goodssn;
            odItem.ShopPrice = Convert.ToDecimal(price);
            odItem.Integral = Convert.ToInt32(integral);
            odItem.GoodsNumber = Convert.ToInt32(itemcount);
            odItem.OrderSN = Convert.ToInt32(ordersn);
            int osn = Convert.ToInt32(ordersn);
            ElreVio.BackOrderService.BackOrderEntities db = new ElreVio.BackOrderService.BackOrderEntities(new Uri("http://service.order.example/backOrderService.svc/"));
            // If the order already has a line for this goods code, only its quantity grows; the
            // price and points passed in are not applied to it.
            var entity = db.BackOrderDetail.Where(od => od.GoodsSn == odItem.GoodsSn && od.OrderSN == odItem.OrderSN).FirstOrDefault();
            if (entity == null)
            {
                db.AddToBackOrderDetail(odItem);
            }
            else
            {
                entity.GoodsNumber += odItem.GoodsNumber;
                db.UpdateObject(entity);
            }

            try
            {
                db.SaveChanges();

                ElreVio.BackOrderService.BackOrder remote_Order = db.BackOrder.Where(o => o.OrderSN == osn).FirstOrDefault();
                List<ElreVio.BackOrderService.BackOrderDetail> odList = db.BackOrderDetail.Where(od => od.OrderSN == osn).ToList();

                int integralTemp = odList.Sum(od => od.GoodsNumber * od.Integral) ?? 0;

                // The whole order is repriced, which also replaces the ShopPrice values of the
                // listed lines in memory.
                remote_Order.OrderAmount = getAll(odList, odItem.OrderSN);
                remote_Order.Integral = Convert.ToInt32(integralTemp);

                // Reaching 99 clears the shipping fee; below 99 the fee is not changed by this
                // method.
                if (remote_Order.OrderAmount >= 99 && remote_Order.OrderAmount != null)
                {
                    remote_Order.ShippingFee = 0;
                }
                db.UpdateObject(remote_Order);
                db.SaveChanges();
                // On success the id of the added line (as filled in by the save) or of the
                // existing line is returned, not "".
                result = entity == null ? odItem.ItemID.ToString() : entity.ItemID.ToString();
            }
            catch (Exception e)
            {
                result = "Remote_Err";
            }

            return result;
        }




        /// <summary>
        /// 线下商品添加
        /// </summary>
        public static string Add_LocalOrderDetail(string goodsname, string goodssn, string price, string integral, string itemcount, string ordersn, string ItemID)
        {
            // Unlike the remote add, the line id is supplied by the caller and the success result
            // is "".
            string result = "";
            if (price == "99999")
            {
                price = "0";
            }
            OrderDetail odItem = new OrderDetail();
            odItem.GoodsName = HttpContext.Current.Server.UrlDecode(goodsname);
            odItem.GoodsSn = goodssn;
            odItem.ShopPrice = Convert.ToDecimal(price);
            odItem.Integral = Convert.ToInt32(integral);
            odItem.GoodsNumber = Convert.ToInt32(itemcount);
            odItem.OrderSN = Convert.ToInt32(ordersn);
            odItem.ItemID = Convert.ToInt32(ItemID);
            // New local lines start with this fixed stock status and an empty batch number.
            odItem.StockStatus = "未配";
            var barcodes = GoodsStock.GetBarcodeList(new string[]{odItem.GoodsSn});
            if (barcodes.Count > 0)
            {
                // Takes the first barcode returned for the goods code, or an empty barcode if
                // there is none.
                odItem.BarCode = barcodes.FirstOrDefault().Barcode;
            }
            else
            {
                odItem.BarCode = "";
            }
            
            odItem.BatchNumber = "";

            int osn = Convert.ToInt32(ordersn);
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                // An existing line for the same goods code is updated instead of a second line
                // being added; the new item, and the ItemID passed in, are then not used.
                var entity = db.OrderDetail.Where(od => od.GoodsSn == odItem.GoodsSn && od.OrderSN == odItem.OrderSN).FirstOrDefault();

                db.Connection.Open();
                if (entity == null)
                {
                    db.AddToOrderDetail(odItem);
                }
                else
                {
                    entity.GoodsNumber += odItem.GoodsNumber;
                }

                // Both saves below share this transaction, so the line change and the recalculated
                // totals commit or roll back together.
                var tran = db.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable);
                try
                {
                    db.SaveChanges();

                    Order local_Order = db.Order.Where(o => o.OrderSN == osn).FirstOrDefault();
                    List<OrderDetail> odList = db.OrderDetail.Where(od => od.OrderSN == osn).ToList();

                    decimal price1 = getAllLocal(odList, osn);
                    int integralTemp = odList.Sum(od => od.GoodsNumber * od.Integral);

                    local_Order.OrderAmount = price1;
                    local_Order.Integral = Convert.ToInt32(integralTemp);

                    // Reaching 99 clears the shipping fee; lower amounts keep the stored fee.
                    if (local_Order.OrderAmount >= 99)
                    {
                        local_Order.ShippingFee = 0;
                    }
                    db.SaveChanges();
                    tran.Commit();
                }
                catch (Exception e)
                {
                    // The exception is written to the log file before the rollback; the caller
                    // only sees "Local_Err".
                    System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:Add_LocalOrderDetail" + e.ToString());
                    result = "Local_Err";
                    tran.Rollback();
                }
                finally
                {
                    if (tran != null) tran.Dispose();
                }
                db.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// 获取商品现价
        /// </summary>
        public static decimal getRealPrice(string goodsSn)
        {
            decimal realPrice = 0;
            // Reads from a different connection string than the promotion helpers.
            SqlConnection myCon = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionStringOrder"].ConnectionString);
            try
            {
                string cmdtext = "select shopprice from goods where goodssn=@goodssn";
                myCon.Open();
                SqlCommand myCmd = new SqlCommand(cmdtext, myCon);
                myCmd.Parameters.AddWithValue("@goodssn", goodsSn ?? "");
                // Appending "" turns a missing row or a database null into an empty string, which
                // TryParse leaves at 0; a goods code with no row is therefore priced 0.
                string returnValue = myCmd.ExecuteScalar() + "";
                decimal.TryParse(returnValue, out realPrice);
                myCon.Close();
            }
            catch
            {
                myCon.Close();
                // The connection is closed and the exception rethrown, so pricing errors reach
                // getAll and its callers.
                throw;
            }
            return realPrice;
        }



        /// <summary>
        /// 获取订单代金券抵扣额
        /// </summary>
        public static decimal getByCash(int ordersn)
        {
            decimal byCash = 0;
            // Reads from yet another connection string, the one named connectionString.
            SqlConnection myCon = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString"].ConnectionString);
            try
            {
                // Looks for a remark containing the fixed text followed by the order number;
                // ExecuteScalar takes the price of the first returned row.
                string cmdtext = "select price from [goodsinfos] where remarks like '%支付订单" + ordersn + "%'";
                myCon.Open();
                SqlCommand myCmd = new SqlCommand(cmdtext, myCon);
                string returnValue = myCmd.ExecuteScalar() + "";
                // No row, a null price or text that does not parse gives 0, and callers then
                // subtract nothing.
                decimal.TryParse(returnValue, out byCash);
                myCon.Close();
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so pricing goes on with a voucher of 0.
                System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:getByCash" + e.ToString() + "\r\n");
                myCon.Close();
            }
            return byCash;
        }

        /// <summary>
        /// 删除远程订单商品
        /// </summary>
        /// <param name="ItemID"></param>
        /// <returns>返回为"",则无错</returns>
        public static string RemoveRemoteOrderItem(int ItemID)
        {
            string result = "";
            ElreVio.BackOrderService.BackOrderEntities db = new ElreVio.BackOrderService.BackOrderEntities(new Uri("http://service.order.example/backOrderService.svc/"));
            try
            {
                // An unknown ItemID skips the delete and returns "".
                ElreVio.BackOrderService.BackOrderDetail odItem = db.BackOrderDetail.Where(od => od.ItemID == ItemID).Select(c => c).FirstOrDefault();
                if (odItem != null)
                {
                    db.DeleteObject(odItem);
                    // The delete is saved first so the requery below returns only the remaining
                    // lines.
                    db.SaveChanges();

                    ElreVio.BackOrderService.BackOrder remote_Order = db.BackOrder.Where(o => o.OrderSN == odItem.OrderSN).FirstOrDefault();
                    List<ElreVio.BackOrderService.BackOrderDetail> odList = db.BackOrderDetail.Where(od => od.OrderSN == odItem.OrderSN).ToList();

                    int integral = odList.Sum(od => od.GoodsNumber * od.Integral) ?? 0;


                    remote_Order.OrderAmount = getAll(odList, odItem.OrderSN);
                    remote_Order.Integral = Convert.ToInt32(integral);
                    if (remote_Order.OrderAmount < 99 && remote_Order.OrderAmount != null)
                    {
                        // After removal, an amount under 99 sets the fee to 6; higher amounts keep
                        // the stored fee.
                        remote_Order.ShippingFee = 6;
                    }

                    db.UpdateObject(remote_Order);

                    db.SaveChanges();
                    // Success returns the removed line's id rather than "".
                    result = odItem.ItemID.ToString();
                }
            }
            catch (Exception e)
            {
                System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:RemoveRemoteOrderItem" + e.ToString());
                result = "Remote_Err";
            }
            return result;
        }

        public static string RemoveOrderItem(int ItemID)
        {
            String result = "";
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                // Filled from AllotItemCount and written to the record as the old count, with 0 as
                // the new count.
                int oldGoodsNum = 0;//先前发货位置对应的商品数
                string orderSn = "";
                string goodsSn = "";
                string goodsName = "";
                string barCode = "";
                db.Connection.Open();
                // The transaction is started before the line is read, so the delete and both saves
                // run inside it.
                var tran = db.Connection.BeginTransaction(System.Data.IsolationLevel.Serializable);
                try
                {
                    var odItem = db.OrderDetail.Where(od => od.ItemID == ItemID).FirstOrDefault();
                    if (odItem != null)
                    {
                        oldGoodsNum = odItem.AllotItemCount;
                        orderSn = odItem.OrderSN + "";
                        goodsSn = odItem.GoodsSn ?? "";
                        goodsName = odItem.GoodsName ?? "";
                        barCode = odItem.BarCode ?? "";
                    }
                    db.DeleteObject(odItem);
                    db.SaveChanges();

                    // Requeried after the delete is saved, so the removed line is not in odList
                    // and the amount is rebuilt from the rest.
                    Order local_Order = db.Order.Where(o => o.OrderSN == odItem.OrderSN).FirstOrDefault();
                    List<OrderDetail> odList = db.OrderDetail.Where(od => od.OrderSN == odItem.OrderSN).ToList();


                    decimal price1 = getAllLocal(odList, odItem.OrderSN);
                    int integral = odList.Sum(od => od.GoodsNumber * od.Integral);

                    local_Order.OrderAmount = price1;
                    local_Order.Integral = Convert.ToInt32(integral);
                    if (local_Order.OrderAmount < 99 && local_Order.OrderAmount != null)
                    {
                        local_Order.ShippingFee = 6;
                    }

                    // AddToRecordByDelete opens its own context and saves at once, so the record
                    // row is written independently of this transaction.
                    AddToRecordByDelete(orderSn, goodsSn, oldGoodsNum, goodsName, barCode);
                    db.SaveChanges();
                    tran.Commit();
                }
                catch (Exception e)
                {
                    System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:RemoveOrderItem" + e.ToString());
                    result = "Local_Err";
                    tran.Rollback();
                }
                finally
                {
                    if (tran != null) tran.Dispose();
                }
                db.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Delegates to Update_RemoteOrderStatus with a fixed cancel status.
        /// </summary>
        public static string RemoteOrderCancel(int id)
        {
            return Update_RemoteOrderStatus(id, "取消");
        }

        /// <summary>
        /// Sets the cancel status and saves it. Unlike Update_LocalOrder, it does not check the
        /// current status first.
        /// </summary>
        public static string OrderCancel(int id)
        {
            String result = "";
            CoreBusinessEntities db = new CoreBusinessEntities();

            try
            {
                Order order = db.Order.Where(o => o.OrderSN == id).FirstOrDefault();

                order.OrderStatus = "取消";
                try
                {
                    db.SaveChanges();
                }
                catch (Exception e)
                {
                    System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:OrderCancel" + e.ToString());
                    result = "Local_Err";
                }
            }
            finally
            {
                // The context is disposed in finally, so it is released even if the lookup or save
                // throws.
                if (db != null) db.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Only changes the tracked order in the given context; the caller must call SaveChanges on
        /// that context for the cancel to be stored.
        /// </summary>
        public static void OrderCancel(int id, CoreBusinessEntities db)
        {
            var order = db.Order.Where(o => o.OrderSN == id).FirstOrDefault();
            order.OrderStatus = "取消";
        }

        /// <summary>
        /// Overwrites the remote status with whatever text is passed; UpdateObject marks the order
        /// so SaveChanges sends the change.
        /// </summary>
        public static string Update_RemoteOrderStatus(int OrderSN, string orderStatus)
        {
            string result = "";
            ElreVio.BackOrderService.BackOrderEntities db = new ElreVio.BackOrderService.BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            ElreVio.BackOrderService.BackOrder order = db.BackOrder.Where(o => o.OrderSN == OrderSN).FirstOrDefault();
            order.OrderStatus = orderStatus;
            db.UpdateObject(order);

            try
            {
                db.SaveChanges();
            }
            catch (Exception e)
            {
                System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:Update_RemoteOrderStatus" + e.ToString());
                result = "Remote_Err";
            }
            return result;
        }
        /// <summary>
        /// Upserts one record per order and goods code in the caller's context without saving; the
        /// caller's SaveChanges writes it. An existing row keeps its first AddTime, name and
        /// barcode, and only its counts change.
        /// </summary>
        public static void AddToRecordByUpdate(CoreBusinessEntities db, string orderSn, string goodsSn, int oldNum, int nowNum, string goodsName, string barCode)
        {
            var entity = db.OrderRecord.Where(c => c.orderSn == orderSn && c.goodsSn == goodsSn).FirstOrDefault();
            if (entity != null)
            {
                entity.nowNum = nowNum;
                entity.oldNum = oldNum;
            }
            else
            {
                OrderRecord newEntity = new OrderRecord();
                newEntity.oldNum = oldNum;
                newEntity.nowNum = nowNum;
                newEntity.goodsSn = goodsSn;
                newEntity.orderSn = orderSn;
                newEntity.AddTime = DateTime.Now;
                newEntity.goodsName = goodsName;
                newEntity.barCode = barCode;

                db.AddToOrderRecord(newEntity);
            }
        }


        /// <summary>
        /// Same upsert as AddToRecordByUpdate with the new count fixed at 0, but it uses its own
        /// context and saves before returning.
        /// </summary>
        public static void AddToRecordByDelete(string orderSn, string goodsSn, int oldNum, string goodsName, string barCode)
        {
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                var entity = db.OrderRecord.Where(c => c.orderSn == orderSn && c.goodsSn == goodsSn).FirstOrDefault();
                if (entity != null)
                {
                    entity.nowNum = 0;
                    entity.oldNum = oldNum;
                }
                else
                {
                    OrderRecord newEntity = new OrderRecord();
                    newEntity.oldNum = oldNum;
                    newEntity.nowNum = 0;
                    newEntity.goodsSn = goodsSn;
                    newEntity.orderSn = orderSn;
                    newEntity.goodsName = goodsName;
                    newEntity.barCode = barCode;
                    newEntity.AddTime = DateTime.Now;
                    db.AddToOrderRecord(newEntity);
                }
                db.SaveChanges();
            }
        }



        /// <summary>
        /// Repeats the steps of Add_RemoteOrderDetail against the service address given here,
        /// without turning 99999 into 0. It returns nothing, so a failure is visible only in the
        /// log file.
        /// </summary>
        public void AddOrderItem(string goodsname, string goodssn, string price, string integral, string itemcount, string ordersn)
        {
            string result = "";
            ElreVio.BackOrderService.BackOrderDetail odItem = new ElreVio.BackOrderService.BackOrderDetail();
            odItem.GoodsName = HttpContext.Current.Server.UrlDecode(goodsname);
            odItem.GoodsSn = goodssn;
            odItem.ShopPrice = Convert.ToDecimal(price);
            odItem.Integral = Convert.ToInt32(integral);
            odItem.GoodsNumber = Convert.ToInt32(itemcount);
            odItem.OrderSN = Convert.ToInt32(ordersn);
            int osn = Convert.ToInt32(ordersn);
            // Any existing line for the same goods code is merged by adding the quantity, as in
            // Add_RemoteOrderDetail.
            ElreVio.BackOrderService.BackOrderEntities db = new ElreVio.BackOrderService.BackOrderEntities(new Uri("http://service.order.welraria-inc.com/BackOrderService.svc/"));
            var entity = db.BackOrderDetail.Where(od => od.GoodsSn == odItem.GoodsSn && od.OrderSN == odItem.OrderSN).FirstOrDefault();
            if (entity == null)
            {
                db.AddToBackOrderDetail(odItem);
            }
            else
            {
                entity.GoodsNumber += odItem.GoodsNumber;
                db.UpdateObject(entity);
            }

            try
            {
                db.SaveChanges();

                ElreVio.BackOrderService.BackOrder remote_Order = db.BackOrder.Where(o => o.OrderSN == osn).FirstOrDefault();
                List<ElreVio.BackOrderService.BackOrderDetail> odList = db.BackOrderDetail.Where(od => od.OrderSN == osn).ToList();

                decimal price1 = getAll(odList, osn);

                int integralTemp = odList.Sum(od => od.GoodsNumber * od.Integral) ?? 0;

                remote_Order.OrderAmount = price1;
                remote_Order.Integral = Convert.ToInt32(integralTemp);

                // Reaching 99 clears the remote shipping fee; lower amounts keep the stored fee.
                if (remote_Order.OrderAmount >= 99 && remote_Order.OrderAmount != null)
                {
                    remote_Order.ShippingFee = 0;
                }
                db.UpdateObject(remote_Order);
                db.SaveChanges();
                result = entity == null ? odItem.ItemID.ToString() : entity.ItemID.ToString();

            }
            catch (Exception e)
            {
                result = "Remote_Err";
                System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:AddOrderItem" + e.ToString());
            }
        }

        /// <summary>
        /// Repeats RemoveRemoteOrderItem against the service address given here; it returns
        /// nothing, and an unknown ItemID does nothing.
        /// </summary>
        public void RemoveOrderItemOne(int ItemID)
        {
            string result = "";
            ElreVio.BackOrderService.BackOrderEntities db = new ElreVio.BackOrderService.BackOrderEntities(new Uri("http://service.order.welraria-inc.com/BackOrderService.svc/"));
            try
            {
                ElreVio.BackOrderService.BackOrderDetail odItem = db.BackOrderDetail.Where(od => od.ItemID == ItemID).FirstOrDefault();
                if (odItem != null)
                {
                    db.DeleteObject(odItem);
                    // The delete is saved before the remaining lines are reloaded and repriced.
                    db.SaveChanges();

                    ElreVio.BackOrderService.BackOrder remote_Order = db.BackOrder.Where(o => o.OrderSN == odItem.OrderSN).FirstOrDefault();
                    List<ElreVio.BackOrderService.BackOrderDetail> odList = db.BackOrderDetail.Where(od => od.OrderSN == odItem.OrderSN).ToList();

                    int integral = odList.Sum(od => od.GoodsNumber * od.Integral) ?? 0;

                    decimal price = getAll(odList, odItem.OrderSN);
                    remote_Order.OrderAmount = price;
                    remote_Order.Integral = Convert.ToInt32(integral);
                    // After removal an amount under 99 sets the fee to 6.
                    if (remote_Order.OrderAmount < 99 && remote_Order.OrderAmount != null)
                    {
                        remote_Order.ShippingFee = 6;
                    }

                    db.UpdateObject(remote_Order);

                    db.SaveChanges();
                    result = odItem.ItemID.ToString();
                }
            }
            catch (Exception e)
            {
                result = "Remote_Err";
                // A failure here is only recorded in the log file, since the method has no return
                // value.
                System.IO.File.AppendAllText(LogFile, "时间:" + DateTime.Now + "方法:RemoveOrderItemOne" + e.ToString());
            }
        }
    }
}
