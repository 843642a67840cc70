/*
 * Runs a SOAP web service for warehouse batch work: operator login, finding the active batch,
 * picking goods into TakeGoods rows, allotting picked goods to order lines or brand-present lines,
 * closing orders and batches, and handing finished orders to drivers. Every web method opens its
 * own CoreBusinessEntities context and saves before disposing it, so calls share state only
 * through the database. Many methods begin with GetActiveBatch, and the batch it returns sets the
 * scope for picking and allotment. An allot is refused unless the batch's picked total covers what
 * is already allotted plus the new count. SetDriverOrders accepts an order only after both the
 * order and its batch are in status "配货完成".
 */
namespace ElreVio
{
    using ElreVio.BackOrderService;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web;
    using System.Web.Services;
    using ConvertInt;

    /// <summary>
    /// Stateless service class: no fields, and each method reads and writes through a fresh entity
    /// context.
    /// </summary>
    [WebService(Namespace="http://tempuri.org/"), WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1), ToolboxItem(false)]
    public class Allo : WebService
    {
        /// <summary>
        /// Finds an operator whose name and password both match. It returns "Err" when none
        /// matches; otherwise it returns the id and RealName joined by a pipe, for example "7|"
        /// followed by the real name.
        /// </summary>
        [WebMethod]
        public string Login(string uName, string pwd)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                Operator user = entities.Operator.Where<Operator>(p => (p.op_name == uName) && (p.op_pwd == pwd)).FirstOrDefault<Operator>();
                if (user == null)
                {
                    return "Err";
                }
                return (user.id + "|" + user.RealName);
            }
        }

        /// <summary>
        /// Returns the BatchNumber of the first batch in status "配货中", or null when there is none.
        /// The query has no ordering, so if several batches match, which one is returned depends on
        /// the database.
        /// </summary>
        [WebMethod]
        public string GetActiveBatch()
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                return entities.Batch.Where(b => b.BatchStatus == "配货中").Select(b => b.BatchNumber).FirstOrDefault();
            }
        }

        /// <summary>
        /// Stamps the batch with the current time and the operator, and sets status "配货完成". That
        /// status is the batch check SetDriverOrders makes before a driver can take an order.
        /// </summary>
        [WebMethod]
        public void CompleteBatch(string bNum, string opera)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                Batch batch = entities.Batch.Where(b => b.BatchNumber == bNum).FirstOrDefault<Batch>();
                batch.BatchDate = DateTime.Now;
                batch.Operater = opera;
                batch.BatchStatus = "配货完成";
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the pick rows for one batch and dispatch area that are not yet fully taken. A
        /// row drops out once TakeItemCount reaches ItemCount.
        /// </summary>
        [WebMethod]
        public List<TakeGoods> GetTakeGoods(string bNum, string DispatctArea)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                return entities.TakeGoods.Where(tg => ((tg.ItemCount != tg.TakeItemCount) && (tg.BatchNumber == bNum)) && (tg.DispatctArea == DispatctArea)).ToList<TakeGoods>();
            }
        }

        /// <summary>
        /// Adds a scanned quantity to a pick row and returns "ok", or a message when the row is not
        /// found or the quantity is too large.
        /// </summary>
        [WebMethod]
        public string Picking(string bNum, string areaCode, string barcode, int itemCount)
        {
            string result = "ok";
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                // Only rows that are still short match here. Once a row is fully picked, further
                // scans of that barcode in the same area get the not-found message.
                TakeGoods goods = entities.TakeGoods.Where(tg => ((tg.BatchNumber == bNum) && (tg.BarCode == barcode) && (tg.DispatctArea == areaCode) && (tg.ItemCount != tg.TakeItemCount))).FirstOrDefault<TakeGoods>();
                if (goods == null)
                {
                    return "拣货表中无此商品";
                }
                // Example: ItemCount 10 and TakeItemCount 8. A scan of 3 gives 11 > 10 and is
                // refused. A scan of 2 is accepted, and the row reaches 10 and leaves the open
                // list.
                if ((itemCount + goods.TakeItemCount) > goods.ItemCount)
                {
                    return "数量取多了";
                }
                // The taken status is set on any accepted scan, including partial ones.
                goods.TGStatus = "已取";
                goods.TakeItemCount += itemCount;
                entities.SaveChanges();
            }
            return result;
        }

        /// <summary>
        /// Same update as CompleteBatch, but it marks the batch "拣货完成" instead.
        /// </summary>
        [WebMethod]
        public void CompletePicking(string bNum, string opera)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                Batch batch = entities.Batch.Where(b => b.BatchNumber == bNum).FirstOrDefault<Batch>();
                batch.BatchDate = DateTime.Now;
                batch.Operater = opera;
                batch.BatchStatus = "拣货完成";
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Returns an order's lines with its brand-present rows appended as extra OrderDetail
        /// objects. Amount maps to GoodsNumber and PresentName to GoodsName. Price, integral and
        /// ItemID are set to zero.
        /// </summary>
        [WebMethod]
        public List<OrderDetail> GetAlloOrderDetail(int orderSN)
        {
            CoreBusinessEntities entities = new CoreBusinessEntities();
            try
            {
                List<OrderDetail> list = (from od in entities.OrderDetail
                    where od.OrderSN == orderSN
                    select od).ToList<OrderDetail>();
                List<OrderBrandPresent> presents = (from pre in entities.OrderBrandPresent
                    where pre.OrderSN == orderSN
                    select pre).ToList<OrderBrandPresent>();
                if (presents.Count > 0)
                {
                    foreach (OrderBrandPresent present in presents)
                    {
                        list.Add(new OrderDetail
                        {
                            AllotItemCount = present.AllotItemCount,
                            BarCode = present.BarCode,
                            BatchNumber = present.BatchNumber,
                            GoodsName = present.PresentName,
                            GoodsNumber = present.Amount,
                            GoodsSn = present.Goodssn,
                            Integral = 0,
                            ItemID = 0,
                            OrderSN = present.OrderSN,
                            ShopPrice = 0,
                            StockStatus = present.StockStatus
                        });
                    }
                }
                return list;
            }
            finally
            {
                // The context is disposed in finally, so it is released on both return and
                // exception, the same as a using block.
                if (entities != null)
                {
                    entities.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the order with this number, or null when it does not exist.
        /// </summary>
        [WebMethod]
        public Order GetOrder(int orderSN)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                return entities.Order.Where(o => o.OrderSN == orderSN).FirstOrDefault<Order>();
            }
        }

        /// <summary>
        /// Finds orders in the active batch that contain the barcode. Orders in the two shortage
        /// statuses or cancelled are excluded. Present rows are searched only when no order line
        /// matches. The method returns null, not an empty list, when nothing matches.
        /// </summary>
        [WebMethod]
        public List<Order> GetOrderListByGoodsSN(string barcode)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                string bNum = this.GetActiveBatch();
                // The candidate orders are loaded into memory first. Their numbers are then used
                // both in the detail query and in the final in-memory filter.
                List<Order> list = (from o in entities.Order
                    where (o.BatchNumber == bNum) && ((o.OrderStatus != "未拣货缺货") && (o.OrderStatus != "已配货缺货")) && (o.OrderStatus != "取消")
                    select o).ToList<Order>();
                int[] sn = (from o in list
                    select o.OrderSN).ToArray<int>();
                List<int> orderSNList = (from od in entities.OrderDetail
                    where sn.Contains<int>(od.OrderSN) && (od.BarCode == barcode)
                    select od.OrderSN).Distinct<int>().ToList<int>();
                if (orderSNList.Count == 0)
                {
                    orderSNList = (from p in entities.OrderBrandPresent
                        where sn.Contains<int>(p.OrderSN) && (p.BarCode == barcode)
                        select p.OrderSN).Distinct<int>().ToList<int>();
                }
                if (orderSNList.Count == 0)
                {
                    return null;
                }
                return (from o in list
                    where orderSNList.Contains(o.OrderSN)
                    select o).ToList<Order>();
            }
        }

        [WebMethod]
        public List<Order> GetOrderListByBatchNum(string BatchNum)
        {
            // Only an empty string is replaced with the active batch; a null BatchNum is passed
            // through to the query unchanged.
            if (BatchNum == "")
            {
                BatchNum = this.GetActiveBatch();
            }
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                // Returns orders in either allotment status, "配货中" or "二次配货".
                return entities.Order.Where(o => ((o.BatchNumber == BatchNum) && ((o.OrderStatus == "配货中") || (o.OrderStatus == "二次配货")))).ToList<Order>();
            }
        }

        /// <summary>
        /// Allots itemCount of a barcode to one order in the active batch. The checks run in order:
        /// the order is in the batch; the barcode is on an order line, otherwise on a present row;
        /// the line's ordered quantity is not exceeded; the batch's picked total covers the
        /// allotment. The first failed check returns its message.
        /// </summary>
        [WebMethod]
        public string Alloing(int orderSN, string barcode, int itemCount, int ope_uid, string ope_name)
        {
            string result = "ok";
            string bNum = this.GetActiveBatch();
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                Order order = entities.Order.Where(o => ((o.OrderSN == orderSN) && (o.BatchNumber == bNum))).FirstOrDefault<Order>();
                if (order == null)
                {
                    return "此订单不在此配货任务中";
                }
                // These are the batch's orders still in status "配货中". The already-allotted total
                // below is summed only over their order lines.
                int[] sn = (from o in entities.Order
                    where (o.BatchNumber == bNum) && (o.OrderStatus == "配货中")
                    select o.OrderSN).ToArray<int>();
                OrderDetail detail = entities.OrderDetail.Where(od => ((od.OrderSN == orderSN) && (od.BarCode == barcode))).FirstOrDefault<OrderDetail>();
                if (detail == null)
                {
                    OrderBrandPresent present = entities.OrderBrandPresent.Where(p => ((p.OrderSN == orderSN) && (p.BarCode == barcode))).FirstOrDefault<OrderBrandPresent>();
                    if (present == null)
                    {
                        return "订单中未找到此商品";
                    }
                    if ((itemCount + present.AllotItemCount) > present.Amount)
                    {
                        return "数量放多了";
                    }
                    // The sum runs over nullable ints, so a barcode with no pick rows gives null,
                    // and the result becomes 0 instead of throwing.
                    int picked = entities.TakeGoods.Where(tg => (tg.BarCode == barcode) && (tg.BatchNumber == bNum)).Sum<TakeGoods>(tg => (int?)tg.TakeItemCount) ?? 0;
                    int allotted = 0;
                    // With no orders in status "配货中", the allotted total stays 0, and only picked
                    // against itemCount is compared.
                    if (sn.Length > 0)
                    {
                        List<int> allottedList = (from od in entities.OrderDetail
                            where sn.Contains<int>(od.OrderSN) && (od.BarCode == barcode)
                            select od.AllotItemCount).ToList<int>();
                        if (allottedList.Count > 0)
                        {
                            allotted = allottedList.Sum();
                        }
                    }
                    // Example: 12 picked across the batch, 10 already allotted, and a request of
                    // 3. Since 12 < 13, the request is refused until more is picked.
                    if (picked < allotted + itemCount)
                    {
                        return "配货数量大于拣货数量，请先拣货";
                    }
                    // Present path: increases the present's allotted count and marks it allotted.
                    present.AllotItemCount += itemCount;
                    present.StockStatus = "已配";
                    entities.SaveChanges();
                    // The remote log call runs after the save. Any exception from it is swallowed,
                    // so "ok" is returned whenever the save succeeded.
                    try
                    {
                        OrderOpeHelper.Remote_Add(orderSN, "", ope_uid, ope_name, "", "AllotingStart", DateTime.Now);
                        return result;
                    }
                    catch
                    {
                        return result;
                    }
                }
                // Order-line path: the same rules as the present path, with GoodsNumber as the
                // ordered quantity.
                if ((itemCount + detail.AllotItemCount) > detail.GoodsNumber)
                {
                    return "数量放多了";
                }
                int pickedCount = entities.TakeGoods.Where(tg => (tg.BarCode == barcode) && (tg.BatchNumber == bNum)).Sum<TakeGoods>(tg => (int?)tg.TakeItemCount) ?? 0;
                int allottedCount = 0;
                if (sn.Length > 0)
                {
                    List<int> allottedCounts = (from od in entities.OrderDetail
                        where sn.Contains<int>(od.OrderSN) && (od.BarCode == barcode)
                        select od.AllotItemCount).ToList<int>();
                    if (allottedCounts.Count > 0)
                    {
                        allottedCount = allottedCounts.Sum();
                    }
                }
                if (pickedCount < allottedCount + itemCount)
                {
                    return "配货数量大于拣货数量，请先拣货";
                }
                detail.AllotItemCount += itemCount;
                detail.StockStatus = "已配";
                entities.SaveChanges();
                try
                {
                    OrderOpeHelper.Remote_Add(orderSN, "", ope_uid, ope_name, "", "AllotingStart", DateTime.Now);
                    return result;
                }
                catch
                {
                    return result;
                }
            }
        }

        /// <summary>
        /// Runs the same checks and updates as Alloing. Apart from the order-not-in-batch case,
        /// each failure is stored in result instead of returned early. After the context closes,
        /// the order is marked complete when every line is fully allotted.
        /// </summary>
        [WebMethod]
        public string AlloingAndComplete(int orderSN, string barcode, int itemCount, int ope_uid, string ope_name)
        {
            string result = "ok";
            string bNum = this.GetActiveBatch();
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                Order order = entities.Order.Where(o => ((o.OrderSN == orderSN) && (o.BatchNumber == bNum))).FirstOrDefault<Order>();
                if (order == null)
                {
                    return "此订单不在此配货任务中";
                }
                int[] sn = (from o in entities.Order
                    where (o.BatchNumber == bNum) && (o.OrderStatus == "配货中")
                    select o.OrderSN).ToArray<int>();
                OrderDetail detail = entities.OrderDetail.Where(od => ((od.OrderSN == orderSN) && (od.BarCode == barcode))).FirstOrDefault<OrderDetail>();
                if (detail == null)
                {
                    OrderBrandPresent present = entities.OrderBrandPresent.Where(p => ((p.OrderSN == orderSN) && (p.BarCode == barcode))).FirstOrDefault<OrderBrandPresent>();
                    if (present == null)
                    {
                        result = "订单中未找到此商品";
                    }
                    else if ((itemCount + present.AllotItemCount) > present.Amount)
                    {
                        result = "数量放多了";
                    }
                    else
                    {
                        int picked = entities.TakeGoods.Where(tg => (tg.BarCode == barcode) && (tg.BatchNumber == bNum)).Sum<TakeGoods>(tg => (int?)tg.TakeItemCount) ?? 0;
                        int allotted = 0;
                        if (sn.Length > 0)
                        {
                            List<int> allottedList = (from od in entities.OrderDetail
                                where sn.Contains<int>(od.OrderSN) && (od.BarCode == barcode)
                                select od.AllotItemCount).ToList<int>();
                            if (allottedList.Count > 0)
                            {
                                allotted = allottedList.Sum();
                            }
                        }
                        if (picked < allotted + itemCount)
                        {
                            result = "配货数量大于拣货数量，请先拣货";
                        }
                        else
                        {
                            present.AllotItemCount += itemCount;
                            present.StockStatus = "已配";
                            entities.SaveChanges();
                            try
                            {
                                OrderOpeHelper.Remote_Add(orderSN, "", ope_uid, ope_name, "", "AllotingStart", DateTime.Now);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
                    if ((itemCount + detail.AllotItemCount) > detail.GoodsNumber)
                    {
                        result = "数量放多了";
                    }
                    else
                    {
                        int pickedCount = entities.TakeGoods.Where(tg => (tg.BarCode == barcode) && (tg.BatchNumber == bNum)).Sum<TakeGoods>(tg => (int?)tg.TakeItemCount) ?? 0;
                        int allottedCount = 0;
                        if (sn.Length > 0)
                        {
                            List<int> allottedCounts = (from od in entities.OrderDetail
                                where sn.Contains<int>(od.OrderSN) && (od.BarCode == barcode)
                                select od.AllotItemCount).ToList<int>();
                            if (allottedCounts.Count > 0)
                            {
                                allottedCount = allottedCounts.Sum();
                            }
                        }
                        if (pickedCount < allottedCount + itemCount)
                        {
                            result = "配货数量大于拣货数量，请先拣货";
                        }
                        else
                        {
                            detail.AllotItemCount += itemCount;
                            detail.StockStatus = "已配";
                            entities.SaveChanges();
                            try
                            {
                                OrderOpeHelper.Remote_Add(orderSN, "", ope_uid, ope_name, "", "AllotingStart", DateTime.Now);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            // IsComplete runs whatever result holds. An order that was already fully allotted is
            // therefore completed even when this call's quantity was refused.
            if (this.IsComplete(orderSN))
            {
                this.AllotOrder(orderSN, ope_uid, ope_name);
            }
            return result;
        }

        /// <summary>
        /// Sets the order to "配货完成", the order status SetDriverOrders requires. It then logs
        /// "AllotingComplete" remotely and ignores any failure. It returns an empty string in every
        /// case where no exception escapes.
        /// </summary>
        [WebMethod]
        public string AllotOrder(int orderSn, int ope_uid, string ope_name)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                Order order = entities.Order.Where(o => o.OrderSN == orderSn).FirstOrDefault<Order>();
                order.OrderStatus = "配货完成";
                entities.SaveChanges();
                try
                {
                    OrderOpeHelper.Remote_Add(order.OrderSN, "", ope_uid, ope_name, "", "AllotingComplete", DateTime.Now);
                }
                catch
                {
                }
            }
            return "";
        }

        /// <summary>
        /// Hands a finished order to a driver. It records a FinishOrder row, moves the order to
        /// "快递中" and creates an unpaid bill, all inside one transaction. It returns "1" when the
        /// order is not in "配货完成", "2" when its batch is missing or not complete, a message naming
        /// the current driver if the order was already taken, and an empty string on success.
        /// </summary>
        [WebMethod]
        public string SetDriverOrders(string name, string phone, string orderSN, string expressSN, int ope_uid, string ope_name)
        {
            DateTime now = DateTime.Now;
            string driverName = Server.UrlDecode(name);
            int orderNumber = ConvertToInt.GetInt(orderSN, 0);
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                // The connection is opened explicitly so that the transaction begun on it covers
                // the SaveChanges call below.
                entities.Connection.Open();
                string result = "";
                System.Data.Common.DbTransaction transaction = entities.Connection.BeginTransaction();
                try
                {
                    FinishOrder finishOrder = entities.FinishOrder.Where(c => c.OrderSN == orderNumber).FirstOrDefault<FinishOrder>();
                    if (finishOrder == null)
                    {
                        FinishOrder orderDistributionModel = new FinishOrder
                        {
                            DriversName = driverName,
                            EDSN = ((expressSN == null) || (expressSN == "")) ? orderNumber.ToString() : expressSN.Trim(),
                            OrderSN = orderNumber,
                            State = "快递中",
                            GetTime = now,
                            DriversPhone = phone
                        };
                        // Added to the context but not saved yet. The early returns "1" and "2"
                        // leave it unsaved, and the uncommitted transaction is disposed in
                        // finally.
                        entities.AddToFinishOrder(orderDistributionModel);
                        try
                        {
                            Order order = entities.Order.Where(c => (c.OrderSN == orderNumber) && (c.OrderStatus == "配货完成")).FirstOrDefault<Order>();
                            if (order == null)
                            {
                                return "1";
                            }
                            Batch batch = entities.Batch.Where(c => c.BatchNumber == order.BatchNumber).FirstOrDefault<Batch>();
                            if ((batch == null) || (batch.BatchStatus != "配货完成"))
                            {
                                return "2";
                            }
                            order.OrderStatus = "快递中";
                            // AllAccount is OrderAmount plus ShippingFee; for example, 100 plus 8
                            // gives 108.
                            OrderBill bill = new OrderBill
                            {
                                State = "未收款",
                                OrderSN = order.OrderSN,
                                PayTime = now,
                                FarePrice = order.ShippingFee,
                                AllTotal = Convert.ToDecimal(order.OrderAmount),
                                Consignee = order.Consignee,
                                AddTime = Convert.ToDateTime(order.AddTime),
                                DriverName = driverName,
                                AllAccount = Convert.ToDecimal(order.OrderAmount) + order.ShippingFee
                            };
                            entities.AddToOrderBill(bill);
                            entities.SaveChanges();
                            // Everything after the commit is outside the transaction: the remote
                            // status update, the back-order service record and the OrderOpeDetail
                            // insert. Their failures are swallowed, and the result is still
                            // returned.
                            transaction.Commit();
                            try
                            {
                                UpdateOrder.Update_RemoteOrderStatus(orderNumber, "快递中");
                            }
                            catch
                            {
                            }
                            try
                            {
                                BackOrderEntities backOrderEntities = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
                                BackOrderOpe entity = new BackOrderOpe
                                {
                                    OpeUser_id = ope_uid,
                                    OpeUser_name = ope_name,
                                    OpeUser_Phone = phone,
                                    OrderOpeTime = System.DateTime.Now,
                                    OrderSN = orderNumber,
                                    OrderStatus = orderDistributionModel.EDSN,
                                    StepName = "Shipping",
                                    Note = "快递人员已出发，请您准备收货." + "快递单号：" + orderDistributionModel.EDSN + ",快递：" + driverName + ",电话：" + phone
                                };
                                backOrderEntities.AddToBackOrderOpe(entity);
                                backOrderEntities.SaveChanges();
                                string connectionString = ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString;
                                using (SqlConnection connection = new SqlConnection(connectionString))
                                {
                                    connection.Open();
                                    // The insert names no columns, so it depends on
                                    // OrderOpeDetail's column order: order, driver, time, express
                                    // number. The time is sent as text from now.ToString().
                                    SqlCommand command = new SqlCommand("insert into OrderOpeDetail values(@OrderSN,@DriverName,@OpeTime,@EDSN)", connection);
                                    command.Parameters.AddWithValue("@OrderSN", orderNumber);
                                    command.Parameters.AddWithValue("@DriverName", driverName ?? "");
                                    command.Parameters.AddWithValue("@OpeTime", now.ToString());
                                    command.Parameters.AddWithValue("@EDSN", orderDistributionModel.EDSN);
                                    command.ExecuteNonQuery();
                                }
                                return result;
                            }
                            catch
                            {
                                return result;
                            }
                        }
                        catch
                        {
                            // Reached when reading, saving or committing fails. The insert of
                            // FinishOrder and the bill is rolled back, and the caller is asked to
                            // repeat.
                            transaction.Rollback();
                            return "出错了，请重复操作！";
                        }
                    }
                    // Reached when a FinishOrder row already exists for this order, so a second
                    // driver cannot take it.
                    return ("此订单已被" + finishOrder.DriversName + "拿走");
                }
                finally
                {
                    // Disposing the transaction here also covers the early-return paths, which
                    // never commit.
                    if (transaction != null)
                    {
                        transaction.Dispose();
                    }
                }
            }
        }

        [WebMethod]
        public List<Operator> GetDriversName()
        {
            CoreBusinessEntities entities = new CoreBusinessEntities();
            // Drivers are the operators whose op_limit is "1". The list is materialized before the
            // context is disposed.
            var list = entities.Operator.Where(c => c.op_limit == "1").ToList<Operator>();
            entities.Dispose();
            return list;
        }

        [WebMethod]
        public List<FinishOrder> GetFinishOrders(string name)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                // Returns the driver's orders still in state "快递中", the state SetDriverOrders
                // gives each new FinishOrder row.
                var list = entities.FinishOrder.Where(c => (c.DriversName == name) && (c.State == "快递中")).ToList<FinishOrder>();
                entities.Dispose();
                return list;
            }
        }

        /// <summary>
        /// Returns "false" only when the driver's TakeHelp row has IsTrue "false" and NowTime
        /// equals today's short date string. Otherwise it returns "true", including when there is
        /// no row.
        /// </summary>
        [WebMethod]
        public string isTrue(string name)
        {
            string result;
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                result = "true";
                TakeHelp help = entities.TakeHelp.Where(c => c.DriverName == name).FirstOrDefault<TakeHelp>();
                // The date is compared as text. NowTime matches only if it was stored in the same
                // short-date format that this server's culture produces.
                string today = DateTime.Now.ToShortDateString();
                if ((help != null) && ((help.IsTrue == "false") && (help.NowTime == today)))
                {
                    result = "false";
                }
                entities.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Under the same condition as isTrue, flips the driver's flag to "true", so isTrue returns
        /// "true" afterwards.
        /// </summary>
        [WebMethod]
        public void SetPrintAgain(string name)
        {
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                TakeHelp help = entities.TakeHelp.Where(c => c.DriverName == name).FirstOrDefault<TakeHelp>();
                string today = DateTime.Now.ToShortDateString();
                if ((help != null) && ((help.IsTrue == "false") && (help.NowTime == today)))
                {
                    help.IsTrue = "true";
                    entities.SaveChanges();
                }
            }
        }

        [WebMethod]
        public List<OrderRecord> SerchOrder(string orderSN)
        {
            CoreBusinessEntities entities = new CoreBusinessEntities();
            // Returns the order's records in which nowNum differs from oldNum. The order number is
            // matched as a string.
            var list = entities.OrderRecord.Where(c => (c.orderSn == orderSN) && (c.nowNum != c.oldNum)).ToList<OrderRecord>();
            entities.Dispose();
            return list;
        }

        /// <summary>
        /// Decides whether an order is fully allotted. When the order has any OrderDetail rows,
        /// only those are checked, and each GoodsNumber must equal its AllotItemCount. Present rows
        /// are checked only when the order has no detail rows.
        /// </summary>
        private bool IsComplete(int orderSN)
        {
            bool complete = true;
            using (CoreBusinessEntities entities = new CoreBusinessEntities())
            {
                List<OrderDetail> list = entities.OrderDetail.Where(od => od.OrderSN == orderSN).ToList<OrderDetail>();
                if (list.Count > 0)
                {
                    foreach (OrderDetail detail in list)
                    {
                        if (detail.GoodsNumber != detail.AllotItemCount)
                        {
                            complete = false;
                            break;
                        }
                    }
                    return complete;
                }
                List<OrderBrandPresent> presents = entities.OrderBrandPresent.Where(p => p.OrderSN == orderSN).ToList<OrderBrandPresent>();
                foreach (OrderBrandPresent present in presents)
                {
                    if (present.Amount != present.AllotItemCount)
                    {
                        complete = false;
                        break;
                    }
                }
            }
            // With no detail rows and no present rows, complete stays true, so an empty order
            // counts as complete.
            return complete;
        }
    }
}
