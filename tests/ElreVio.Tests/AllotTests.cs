/*
 * Tests the picking scanners' service and the allot pages against one small batch 'B1' that the
 * constructor stores before each test. The first tests walk the scanner flow: sign-in, picking
 * against the pick list, and allotting picked goods to orders until an order is complete. Later
 * tests cover drivers taking finished orders, the daily reprint flag, and the sheets and labels
 * that AllotController renders. Results are read back with SQL, so the assertions check stored
 * rows as well as returned strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ElreVio.Controllers;
using ElreVio.Models.Order;
using Xunit;

namespace ElreVio.Tests
{
    /// <summary>The picking scanners' service Allo, the allot pages and handlers.</summary>
    public class AllotTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own service and runs
        /// against the database the constructor has just rebuilt.
        /// </summary>
        readonly Allo service = new Allo();

        public AllotTests()
        {
            // Everything below depends on an empty database, so this must come before the inserts.
            Site.FreshDatabase();
            Site.Sql("INSERT INTO Batch (BatchNumber, BatchStatus, BatchDate, ImportDate) VALUES ('B1', '配货中', @p0, @p0)", DateTime.Now);
            // Order 5001 has full area codes and PayStatus 22. Order 5002 has empty area codes and
            // status '二次配货'. Later tests rely on both differences.
            Site.Sql("INSERT INTO [Order] (OrderID, OrderSN, UserID, OrderStatus, Consignee, Address, AddTime, BatchNumber, ShippingName, OrderAmount, provinceID, cityID, areaID, PayStatus, PaymentForGoods, Fare, Coupons, ShippingFee) "
                + "VALUES (101, 5001, 7, '配货中', '张三', '香港路1号', @p0, 'B1', '中通速递', 120, '37', '370200', '370211', 22, 0, 0, 0, 6), "
                + "(102, 5002, 8, '二次配货', '李四', '台东路2号', @p0, 'B1', '中通速递', 50, '', '', '', 0, 0, 0, 0, 0)", DateTime.Now);
            // Both order lines carry barcode '690001' of goods '1001', for 2 + 1 = 3 items. The
            // TakeGoods row below has ItemCount 3, so the pick list covers exactly what the orders
            // need.
            Site.Sql("INSERT INTO OrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral, BatchNumber, AllotItemCount, StockStatus, BarCode) "
                + "VALUES (9001, 5001, '奶粉', '1001', 2, 50, 1, 'B1', 0, '未配', '690001'), (9002, 5002, '奶粉', '1001', 1, 50, 1, 'B1', 0, '未配', '690001')");
            Site.Sql("INSERT INTO OrderBrandPresent (OrderBrandPresentID, OrderSN, Goodssn, PresentName, Amount, BatchNumber, AllotItemCount, StockStatus, BarCode) VALUES (7001, 5001, '1003', '玩具', 1, 'B1', 0, '未配', '690003')");
            Site.Sql("INSERT INTO TakeGoods (GoodsSn, GoodsName, BrandID, TopCategoryID, BatchNumber, TGStatus, DispatctArea, BarCode, ItemCount, CategoryID, TakeItemCount) "
                + "VALUES ('1001', '奶粉', 1, 1, 'B1', '待取', 'C001', '690001', 3, 1, 0)");
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, OrderStatus) VALUES (101, 5001, '配货中')");
            Site.Sql("INSERT INTO District (AreaCode, AreaName) VALUES ('37', '山东省'), ('370200', '青岛市'), ('370211', '黄岛区')");
        }

        /// <summary>
        /// SQLite hands integers back as long, which is why the asserts compare with 0L, 2L and so
        /// on.
        /// </summary>
        static object Scalar(string sql)
        {
            return Site.Scalar(sql);
        }

        [Fact]
        public void ScannersSignInAndPickTheBatch()
        {
            Site.Sql("INSERT INTO Operator (op_name, op_pwd, op_limit, RealName) VALUES ('picker', 'pw', '0', '拣货员')");
            Assert.Equal("1|拣货员", service.Login("picker", "pw"));
            Assert.Equal("Err", service.Login("picker", "bad"));
            Assert.Equal("B1", service.GetActiveBatch());
            Assert.Single(service.GetTakeGoods("B1", "C001"));

            // Dispatch area '001' does not match the row's 'C001', so the goods are not found,
            // even though the barcode and batch match.
            Assert.Equal("拣货表中无此商品", service.Picking("B1", "001", "690001", 1));
            // 4 is more than the 3 on the pick list, so the pick is refused. Picking exactly 3 is
            // accepted and empties the list for that area.
            Assert.Equal("数量取多了", service.Picking("B1", "C001", "690001", 4));
            Assert.Equal("ok", service.Picking("B1", "C001", "690001", 3));
            Assert.Empty(service.GetTakeGoods("B1", "C001"));

            service.CompletePicking("B1", "拣货员");
            Assert.Equal("拣货完成", Scalar("SELECT BatchStatus FROM Batch"));
            service.CompleteBatch("B1", "拣货员");
            Assert.Equal("配货完成", Scalar("SELECT BatchStatus FROM Batch"));
        }

        [Fact]
        public void AllottingNeedsPickedGoodsStopsAtTheOrderedCountAndCompletesTheOrder()
        {
            Assert.Equal(new[] { 5001, 5002 }, service.GetOrderListByGoodsSN("690001").Select(o => o.OrderSN).OrderBy(n => n));
            Assert.Null(service.GetOrderListByGoodsSN("999"));
            // Nothing has been picked yet, so allotting even 1 item is refused.
            Assert.Equal("配货数量大于拣货数量，请先拣货", service.AlloingAndComplete(5001, "690001", 1, 1, "拣货员"));

            service.Picking("B1", "C001", "690001", 3);
            // Order 5001 wants 2 of this item. After 1 is allotted the order is still '配货中'.
            Assert.Equal("ok", service.AlloingAndComplete(5001, "690001", 1, 1, "拣货员"));
            Assert.Equal("配货中", Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = 5001"));
            // 1 already allotted + 2 = 3, which is more than the 2 ordered, so the request is
            // refused. Adding the last 1 is accepted and completes the order.
            Assert.Equal("数量放多了", service.AlloingAndComplete(5001, "690001", 2, 1, "拣货员"));
            Assert.Equal("ok", service.AlloingAndComplete(5001, "690001", 1, 1, "拣货员"));
            Assert.Equal("配货完成", Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = 5001"));
            Assert.Equal("AllotingComplete", Scalar("SELECT StepName FROM BackOrderOpe ORDER BY OpeID DESC LIMIT 1"));

            Assert.Equal("订单中未找到此商品", service.Alloing(5001, "123", 1, 1, "拣货员"));
            Assert.Equal(new[] { "1001", "1003" }, service.GetAlloOrderDetail(5001).Select(d => d.GoodsSn));
            // An empty batch number lists only 5002, the order in status '二次配货'.
            Assert.Equal(new[] { 5002 }, service.GetOrderListByBatchNum("").Select(o => o.OrderSN));
        }

        [Fact]
        public void AllottingSeveralAtOnceStopsAtThePickedCount()
        {
            // Only 1 item is picked here, so both allotting calls for 2 below are refused.
            service.Picking("B1", "C001", "690001", 1);
            Assert.Equal("配货数量大于拣货数量，请先拣货", service.Alloing(5001, "690001", 2, 1, "拣货员"));
            Assert.Equal("配货数量大于拣货数量，请先拣货", service.AlloingAndComplete(5001, "690001", 2, 1, "拣货员"));
            // The refused calls left no partial count behind.
            Assert.Equal(0L, Scalar("SELECT AllotItemCount FROM OrderDetail WHERE ItemID = 9001"));
            Assert.Equal("ok", service.Alloing(5001, "690001", 1, 1, "拣货员"));
        }

        [Fact]
        public void DriverTakesACompletedOrderOfACompletedBatchOnce()
        {
            Site.Sql("UPDATE [Order] SET OrderStatus = '配货完成' WHERE OrderSN = 5001");
            // Each call runs inside Site.InRequest and takes order 5001 for the named driver.
            Func<string, string> take = name => Site.InRequest(() => service.SetDriverOrders(name, "132", "5001", "", 2, name));
            // The batch is still '配货中', so the call answers "2" and records nothing.
            Assert.Equal("2", take("司机甲"));
            Assert.Equal(0L, Scalar("SELECT count(*) FROM FinishOrder"));

            Site.Sql("UPDATE Batch SET BatchStatus = '配货完成'");
            Assert.Equal("", take("司机甲"));
            Assert.Equal("快递中", Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = 5001"));
            Assert.Equal("快递中", Scalar("SELECT OrderStatus FROM BackOrder WHERE OrderSN = 5001"));
            // The expected 126 equals the order's amount 120 plus its shipping fee 6.
            Assert.Equal("未收款:126", Scalar("SELECT State || ':' || AllAccount FROM OrderBill"));
            Assert.Equal("司机甲", Scalar("SELECT DriverName FROM OrderOpeDetail WHERE OrderSN = 5001"));
            // A second driver is refused with a message that names the driver who took the order.
            Assert.Equal("此订单已被司机甲拿走", take("司机乙"));
            Assert.Equal(5001, service.GetFinishOrders("司机甲").Single().OrderSN);
        }

        [Fact]
        public void DriverTakingIsKeptWhenTheShopLacksTheOrderAndRefusedWhenItCannotBeSaved()
        {
            Site.Sql("UPDATE [Order] SET OrderStatus = '配货完成'");
            // Order 5002 is given a NULL consignee, so saving its taking fails later in this test.
            Site.Sql("UPDATE [Order] SET Consignee = NULL WHERE OrderSN = 5002");
            Site.Sql("UPDATE Batch SET BatchStatus = '配货完成'");
            // With no BackOrder rows, taking 5001 still succeeds and still logs a 'Shipping' step.
            Site.Sql("DELETE FROM BackOrder");
            Assert.Equal("", Site.InRequest(() => service.SetDriverOrders("司机甲", "132", "5001", "", 2, "司机甲")));
            Assert.Equal("司机甲", Scalar("SELECT DriverName FROM OrderOpeDetail WHERE OrderSN = 5001"));
            Assert.Equal("Shipping", Scalar("SELECT StepName FROM BackOrderOpe WHERE OrderSN = 5001"));

            // The failed save returns the retry message and leaves no FinishOrder row.
            Assert.Equal("出错了，请重复操作！", Site.InRequest(() => service.SetDriverOrders("司机甲", "132", "5002", "", 2, "司机甲")));
            Assert.Equal(0L, Scalar("SELECT count(*) FROM FinishOrder WHERE OrderSN = 5002"));
        }

        [Fact]
        public void PrintAgainIsRefusedForTheDayUntilItIsReset()
        {
            // The row is dated with today's short date string, so the flag applies to today.
            Site.Sql("INSERT INTO TakeHelp (DriverName, NowTime, IsTrue) VALUES ('司机甲', @p0, 'false')", DateTime.Now.ToShortDateString());
            Assert.Equal("false", service.isTrue("司机甲"));
            Assert.Equal("false", Site.Handle(new AjaxService.IsTrue(), "/AjaxService/IsTrue.ashx?name=司机甲"));
            service.SetPrintAgain("司机甲");
            Assert.Equal("true", Site.Handle(new AjaxService.IsTrue(), "/AjaxService/IsTrue.ashx?name=司机甲"));
        }

        [Fact]
        public void OrderSheetLabelAndSecondAllotting()
        {
            var session = Site.SignedIn();
            // Two remarks two hours apart. The sheet must show the newer one.
            Site.Sql("INSERT INTO OrderRemark (CustomerName, AddTime, OrderContent, OrderSn) VALUES ('客服', @p0, '旧备注', 5001), ('客服', @p1, '新备注', 5001)", DateTime.Now.AddHours(-2), DateTime.Now);
            // otherMark holds the order number as text, which links this 15 to order 5001 as its
            // cash price.
            Site.Sql("INSERT INTO GoodsInfos (MemberID, Price, otherMark, Addtime) VALUES (7, 15, '5001', @p0)", DateTime.Now);
            var sheet = (OrderPrintModel)((ViewResult)Site.Invoke(new AllotController(), "OPrint", session, id: "5001")).Model;
            // Expects the names of province code '37' and city code '370200' joined together.
            Assert.Equal("山东省青岛市", sheet.sheng);
            Assert.Equal("新备注", sheet.orderRemark);
            Assert.Equal(15m, sheet.cashPrice);
            Assert.Single(sheet.listPresent);

            var label = (OrderBarcode)((ViewResult)Site.Invoke(new AllotController(), "BPrint", session, id: "5001")).Model;
            Assert.Equal("黄岛区", label.Area);
            Assert.Equal("已付", label.PayStatus);
            // Order 5002 has empty area codes, so its label falls back to '未知区域'.
            label = (OrderBarcode)((ViewResult)Site.Invoke(new AllotController(), "BPrint", session, id: "5002")).Model;
            Assert.Equal("未知区域", label.Area);

            var second = (List<Order>)((ViewResult)Site.Invoke(new AllotController(), "SecAllotPrint", session, query: new System.Collections.Specialized.NameValueCollection { { "bNum", "B1" } })).Model;
            Assert.Equal(new[] { 5002 }, second.Select(o => o.OrderSN));
            Assert.IsType<ViewResult>(Site.Invoke(new AllotController(), "SupplementPrint", session));
            // AllotCargo renders a view even for a session that has not signed in.
            Assert.IsType<ViewResult>(Site.Invoke(new AllotController(), "AllotCargo", new FakeSession()));
        }
    }
}
