/*
 * Exercises the order pages of OrderController and the SEBS service paths against a database
 * seeded with only the rows each test needs. The static helpers insert shop orders (BackOrder,
 * BackOrderDetail), stock per goods and area (GoodsView, GoodsOrg) and local orders ([Order],
 * OrderDetail). A test then invokes an action or a service path through Site. It reads the outcome
 * back from the view model, from the redirect, or with SQL through Site.Scalar. Rows must be
 * seeded before the action that reads them, because every call works only on what is in the
 * database at that moment.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using ElreVio.Controllers;
using ElreVio.Models.Order;
using Help888.WebFramework;
using Xunit;

namespace ElreVio.Tests
{
    public class OrderTests
    {
        /// <summary>
        /// Signed-in session that List and every controller call in this class pass along.
        /// </summary>
        readonly FakeSession session;

        /// <summary>
        /// xUnit builds a new instance for each test, so the database reset and the sign-in run
        /// before every test and no rows carry over between tests.
        /// </summary>
        public OrderTests()
        {
            Site.FreshDatabase();
            session = Site.SignedIn();
        }

        /// <summary>
        /// Inserts one shop order in state '待确认' for user 7, with OrderID = orderSN + 1000 (5001
        /// gives 6001), an AddTime one hour ago, province '37' and city '3702'. The caller picks
        /// the shipping name and the area code, which the import tests vary. Payment name and
        /// status default to '货到付款' and 0.
        /// </summary>
        static void ShopOrder(int orderSN, string shipping, string area, string payName = "货到付款", int payStatus = 0)
        {
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, UserID, OrderStatus, PayStatus, Consignee, Address, AddTime, PayName, ShippingName, OrderAmount, provinceID, cityID, areaID, buyer) "
                + "VALUES (@p0, @p1, 7, '待确认', @p2, '张三', '香港路1号', @p3, @p4, @p5, 120, '37', '3702', @p6, 'zhang')",
                orderSN + 1000, orderSN, payStatus, DateTime.Now.AddHours(-1), payName, shipping, area);
        }

        /// <summary>
        /// Adds one line to a shop order at a fixed price of 50 and integral 1; itemID is the key
        /// that later assertions look up, such as ItemID = 1.
        /// </summary>
        static void ShopLine(int itemID, int orderSN, string goodsSn, int number)
        {
            Site.Sql("INSERT INTO BackOrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral) VALUES (@p0, @p1, '奶粉', @p2, @p3, 50, 1)", itemID, orderSN, goodsSn, number);
        }

        /// <summary>
        /// Stocks count units of goodsSn in one area and maps the goods to bar code '69' + goodsSn,
        /// so G1 becomes 69G1. INSERT OR IGNORE lets a second call for the same goods in another
        /// area skip a conflicting GoodsView row instead of failing.
        /// </summary>
        static void Stock(string goodsSn, string area, int count)
        {
            Site.Sql("INSERT OR IGNORE INTO GoodsView (PluCode, MainBarCode) VALUES (@p0, @p1)", goodsSn, "69" + goodsSn);
            Site.Sql("INSERT INTO GoodsOrg (PluCode, OrgCode, GCount, CCount) VALUES (@p0, @p1, @p2, 0)", goodsSn, area, count);
        }

        static void LocalOrder(int orderSN, string status, string batch, DateTime added, int number = 1, int allotted = 0)
        {
            Site.Sql("INSERT INTO [Order] (OrderID, OrderSN, UserID, OrderStatus, AddTime, BatchNumber, PaymentForGoods, Fare, Coupons, ShippingFee) VALUES (@p0, @p1, 7, @p2, @p3, @p4, 0, 0, 0, 0)",
                orderSN + 1000, orderSN, status, added, batch);
            Site.Sql("INSERT INTO OrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral, BatchNumber, AllotItemCount, StockStatus, BarCode) VALUES (@p0, @p1, '奶粉', 'G1', @p2, 50, 1, @p3, @p4, '未配', '69G1')",
                orderSN + 9000, orderSN, number, batch, allotted);
        }

        /// <summary>
        /// Reads back the state of a local order, which the workflow tests compare after each
        /// action.
        /// </summary>
        static string Status(int orderSN)
        {
            return (string)Site.Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = @p0", orderSN);
        }

        /// <summary>
        /// Unwraps the model of a list view; the direct casts throw if the action redirects
        /// instead, as an empty list does.
        /// </summary>
        PagingModel<OrderPro> List(string action)
        {
            return (PagingModel<OrderPro>)((ViewResult)Site.Invoke(new OrderController(), action, session)).Model;
        }

        [Fact]
        public void OrderListsShowTheirStatesOfTheLastSixtyDaysAndAnEmptyListGoesToTheMessage()
        {
            // Orders 1 and 2 fall within sixty days. Order 3, at 61 days, falls outside. Order 4
            // has a different state. So the shipping list must hold only 2 and 1.
            LocalOrder(1, "配货完成", "B1", DateTime.Now.AddDays(-1));
            LocalOrder(2, "快递中", "B1", DateTime.Now.AddDays(-2));
            LocalOrder(3, "快递中", "B1", DateTime.Now.AddDays(-61));
            LocalOrder(4, "完成", "B1", DateTime.Now);
            // The test does not check the order in which the list returns its items; sorting
            // descending keeps the comparison independent of that order.
            Assert.Equal(new[] { 2, 1 }, List("ShippingOrderList").Items.Select(o => o.order.OrderSN).OrderByDescending(n => n));
            Assert.Equal(new[] { 4 }, List("CompleteOrderList").Items.Select(o => o.order.OrderSN));

            // No order is in a cancel state, so the empty list redirects to the message page
            // instead of rendering a view.
            var empty = (RedirectResult)Site.Invoke(new OrderController(), "CancelOrderList", session);
            Assert.StartsWith("/TipInfo/Message/", empty.Url);
        }

        [Fact]
        public void ShortageListsFlagOrdersTheStockCannotServe()
        {
            // Order 1 wants 3 of G1 and order 2 wants 1, while 'C001' and '001' hold 1 each. Three
            // exceeds what either area or both together hold, while 1 fits, so only order 1 is
            // flagged.
            LocalOrder(1, "未拣货缺货", "B1", DateTime.Now, number: 3);
            LocalOrder(2, "未拣货缺货", "B1", DateTime.Now, number: 1);
            Stock("G1", "C001", 1);
            Stock("G1", "001", 1);
            var model = List("NotPickingStockoutOrderList");
            Assert.True(model.Items.Single(o => o.order.OrderSN == 1).stockout);
            Assert.False(model.Items.Single(o => o.order.OrderSN == 2).stockout);
        }

        [Fact]
        public void AllottingListChecksStockOfFullyAllottedOrdersToo()
        {
            // A fully allotted order (2 of 2) with 5 in stock must still get a computed stockout
            // flag, and that flag must be false.
            LocalOrder(1, "配货中", "B1", DateTime.Now, number: 2, allotted: 2);
            Stock("G1", "C001", 5);
            Assert.False(List("AlloOrderList").Items.Single().stockout);
        }

        [Fact]
        public void ShortageOrderGoesBackIntoANewOpenBatch()
        {
            LocalOrder(1, "未拣货缺货", "B1", DateTime.Now);
            // id is the OrderSN. The action moves the shortage order into the open batch and
            // redirects back to the list it was started from.
            var result = (RedirectToRouteResult)Site.Invoke(new OrderController(), "NoPickingOrderGoAllo", session, id: "1");
            Assert.Equal("NotPickingStockoutOrderList", result.RouteValues["action"]);
            // With no batch for today yet, the new batch number is today's date as yyyyMMdd
            // followed by '01'.
            string batch = DateTime.Now.ToString("yyyyMMdd") + "01";
            Assert.Equal("未配货", Status(1));
            Assert.Equal(batch, Site.Scalar("SELECT BatchNumber FROM OrderDetail WHERE OrderSN = 1"));
            Assert.Equal("未配货", Site.Scalar("SELECT BatchStatus FROM Batch WHERE BatchNumber = @p0", batch));

            // A second shortage order from another batch goes through PickingOrderGoAllo and joins
            // the batch created above, as its order count of 2 shows. It gets state '二次配货' rather
            // than '未配货'.
            LocalOrder(2, "已配货缺货", "B0", DateTime.Now);
            result = (RedirectToRouteResult)Site.Invoke(new OrderController(), "PickingOrderGoAllo", session, id: "2");
            Assert.Equal("PickingStockoutOrderList", result.RouteValues["action"]);
            Assert.Equal("二次配货", Status(2));
            Assert.Equal(2L, Site.Scalar("SELECT OrderCount FROM Batch WHERE BatchNumber = @p0", batch));
        }

        [Fact]
        public void BatchNumbersCountUpWithinADay()
        {
            // A batch number is the day as yyyyMMdd plus a two-digit sequence. With today + '07'
            // present, the next number is today + '08'. Once the only batch carries another day's
            // number, the sequence starts again at '01'.
            string today = DateTime.Now.ToString("yyyyMMdd");
            Site.Sql("INSERT INTO Batch (BatchNumber, BatchStatus, BatchDate, ImportDate) VALUES (@p0, '配货完成', @p1, @p1)", today + "07", DateTime.Now);
            Assert.Equal(today + "08", Models.Help.BatchNumberHelp.getBatchNumber());
            Site.Sql("UPDATE Batch SET BatchNumber = '2020010107'");
            Assert.Equal(today + "01", Models.Help.BatchNumberHelp.getBatchNumber());
        }

        [Fact]
        public void NewShopOrdersShowPriceCompletedOrdersDistrictsAndStockout()
        {
            // Order 5001 wants 2 of G1 while '001' holds 1, so it is flagged stockout. The
            // District rows let the address be prefixed with province, city and area names. The
            // GoodsInfos row for member 7 with otherMark '5001' holds the price of 30. With one
            // completed local order for user 7, newOrder is expected to be 1.
            ShopOrder(5001, "中通速递", "370211");
            ShopLine(1, 5001, "G1", 2);
            Stock("G1", "001", 1);
            Site.Sql("INSERT INTO District (AreaCode, AreaName) VALUES ('37', '山东省'), ('3702', '青岛市'), ('370211', '黄岛区')");
            Site.Sql("INSERT INTO GoodsInfos (MemberID, Price, otherMark, Addtime) VALUES (7, 30, '5001', @p0)", DateTime.Now);
            LocalOrder(1, "完成", "B1", DateTime.Now);

            var model = (PagingModel<RemoteOrderPro>)((ViewResult)Site.Invoke(new OrderController(), "NewOrderList", session)).Model;
            var item = model.Items.Single();
            Assert.Equal(30m, item.price);
            Assert.Equal(1, item.newOrder);
            Assert.True(item.stockout);
            Assert.Equal("山东省青岛市黄岛区香港路1号", item.order.Address);
        }

        [Fact]
        public void ShopOrderListPagedPastItsEndIsEmpty()
        {
            ShopOrder(5001, "中通速递", "370211");
            ShopLine(1, 5001, "G1", 2);
            // Page 50 lies far past a single order; the page comes back empty rather than failing
            // or showing the last page.
            var model = (PagingModel<RemoteOrderPro>)((ViewResult)Site.Invoke(new OrderController(), "NewOrderList", session, query: new NameValueCollection { { "page", "50" } })).Model;
            Assert.Empty(model.Items);
        }

        [Fact]
        public void QuickImportTakesExpressOrdersOutsideTheCityIntoTheOpenBatch()
        {
            // Only 5001, shipped '中通速递' to area '370211', is expected in [Order]. 5002 ('E邮宝' to
            // '370203') and 5003 ('送货上门') are left out.
            ShopOrder(5001, "中通速递", "370211");
            ShopOrder(5002, "E邮宝", "370203");
            ShopOrder(5003, "送货上门", "370211");
            ShopLine(1, 5001, "G1", 2);
            Site.Sql("INSERT INTO BackOrderBrandPresent (OrderBrandPresentID, OrderSN, Goodssn, PresentName, Amount) VALUES (7, 5001, 'G3', '玩具', 1)");
            Stock("G1", "001", 5);

            var result = (RedirectResult)Site.Invoke(new OrderController(), "KuaiImport", session);
            Assert.Equal("/TipInfo/Message/导入成功", result.Url);
            // group_concat over all local orders yields one value; converting it to long checks
            // that 5001 is the only OrderSN imported.
            Assert.Equal(new object[] { 5001L }, new[] { Site.Scalar("SELECT group_concat(OrderSN) FROM [Order]") }.Select(v => (object)Convert.ToInt64(v)));
            Assert.Equal("69G1", Site.Scalar("SELECT BarCode FROM OrderDetail WHERE ItemID = 1"));
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM OrderBrandPresent WHERE OrderSN = 5001"));
            Assert.Equal("NewOrder", Site.Scalar("SELECT StepName FROM BackOrderOpe WHERE OrderSN = 5001"));
            // The batch counts 2, the GoodsNumber of the one imported line, so the gift's amount
            // of 1 is not added in.
            Assert.Equal(2L, Site.Scalar("SELECT ImportGoodsCount FROM Batch WHERE BatchStatus = '未配货'"));
        }

        [Fact]
        public void ServiceImportsUnconfirmedOrdersAndAllotsThemByStock()
        {
            // 5001 wants 2 of G1, with 1 in 'C001' and 4 in '001'. 5002 wants G2, which has a bar
            // code but no stock. 5003 has no lines and is paid '在线支付' with PayStatus 0.
            ShopOrder(5001, "送货上门", "370203");
            ShopLine(1, 5001, "G1", 2);
            ShopOrder(5002, "送货上门", "370203");
            ShopLine(2, 5002, "G2", 1);
            ShopOrder(5003, "送货上门", "370203", "在线支付", 0);
            Stock("G1", "C001", 1);
            Stock("G1", "001", 4);
            Site.Sql("INSERT INTO GoodsView (PluCode, MainBarCode) VALUES ('G2', '69G2')");

            Assert.Contains(">导入成功<", Site.Handle(new SEBS(), "/SEBS.svc/ImportData"));
            // Only two of the three orders become '未配货'; 5003 is not imported.
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM [Order] WHERE OrderStatus = '未配货'"));

            // Allotting takes 5001's 2 units as 1 from 'C001' and 1 from '001', as the TakeGoods
            // rows in id order show. 5002 has no stock and becomes '未拣货缺货'. Both states are also
            // written back to BackOrder.
            Assert.Contains(">自动配货完毕<", Site.Handle(new SEBS(), "/SEBS.svc/Allo"));
            Assert.Equal("配货中", Status(5001));
            Assert.Equal("未拣货缺货", Status(5002));
            Assert.Equal("配货中", Site.Scalar("SELECT OrderStatus FROM BackOrder WHERE OrderSN = 5001"));
            Assert.Equal("未拣货缺货", Site.Scalar("SELECT OrderStatus FROM BackOrder WHERE OrderSN = 5002"));
            Assert.Equal("C001:1,001:1", Site.Scalar("SELECT group_concat(DispatctArea || ':' || ItemCount) FROM (SELECT * FROM TakeGoods ORDER BY id)"));
            Assert.Equal("配货中", Site.Scalar("SELECT BatchStatus FROM Batch"));

            // A second allot run is refused while a batch is '配货中', and a second import reports no
            // new orders.
            Assert.Contains("请完成“配货中”的批次", Site.Handle(new SEBS(), "/SEBS.svc/Allo"));
            Assert.Contains(">没有新订单<", Site.Handle(new SEBS(), "/SEBS.svc/ImportData"));
        }

        [Fact]
        public void StockAnOrderCouldNotUseIsLeftForTheNextOrder()
        {
            // Order 1 wants G1 and G2, but only G1 has stock; order 2 wants only G1. The single G1
            // unit goes to order 2 because order 1 cannot be served in full. Order 1 therefore
            // becomes '未拣货缺货', and the only TakeGoods row is one G1.
            LocalOrder(1, "未配货", "B1", DateTime.Now);
            Site.Sql("INSERT INTO OrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral, BatchNumber, AllotItemCount, StockStatus, BarCode) VALUES (9101, 1, '尿裤', 'G2', 1, 20, 0, 'B1', 0, '未配', '69G2')");
            LocalOrder(2, "未配货", "B1", DateTime.Now);
            Site.Sql("INSERT INTO Batch (BatchNumber, BatchStatus, BatchDate, ImportDate) VALUES ('B1', '未配货', @p0, @p0)", DateTime.Now);
            Stock("G1", "C001", 1);

            Assert.Contains(">自动配货完毕<", Site.Handle(new SEBS(), "/SEBS.svc/Allo"));
            Assert.Equal("未拣货缺货", Status(1));
            Assert.Equal("配货中", Status(2));
            Assert.Equal("G1:1", Site.Scalar("SELECT group_concat(GoodsSn || ':' || ItemCount) FROM TakeGoods"));
        }

        [Fact]
        public void PickingStockOutCopiesTheOrderIntoTheTemporaryTables()
        {
            // Order 1 has 1 of 2 G1 allotted plus an unallotted gift G3. PickingStockOut marks it
            // '已配货缺货' and copies its line, with AllotItemCount 1, into TempOrderDetail.
            LocalOrder(1, "配货中", "B1", DateTime.Now, number: 2, allotted: 1);
            Site.Sql("INSERT INTO OrderBrandPresent (OrderBrandPresentID, OrderSN, Goodssn, PresentName, Amount, BatchNumber, AllotItemCount, StockStatus, BarCode) VALUES (7, 1, 'G3', '玩具', 1, 'B1', 0, '未配', '69G3')");
            Site.Sql("INSERT INTO Batch (BatchNumber, BatchStatus, BatchDate, ImportDate) VALUES ('B1', '配货中', @p0, @p0)", DateTime.Now);
            Site.Handle(new SEBS(), "/SEBS.svc/PickingStockOut?OrderSN=1");
            Assert.Equal("已配货缺货", Status(1));
            Assert.Equal("9001:69G1:1", Site.Scalar("SELECT ItemID || ':' || BarCode || ':' || AllotItemCount FROM TempOrderDetail WHERE OrderSN = 1"));

            // After batch B1 is closed, the gift row is found in TempOrderBrandPresent with its
            // bar code.
            Site.Invoke(new OrderController(), "CompleteAllot", session, query: new NameValueCollection { { "bNum", "B1" } });
            Assert.Equal("配货完成", Site.Scalar("SELECT BatchStatus FROM Batch"));
            Assert.Equal("69G3", Site.Scalar("SELECT BarCode FROM TempOrderBrandPresent"));
        }

        [Fact]
        public void ClosingABatchCompletesAllottedOrdersAndParksTheRest()
        {
            LocalOrder(1, "配货中", "B1", DateTime.Now, number: 2, allotted: 2);
            LocalOrder(2, "配货中", "B1", DateTime.Now, number: 2, allotted: 1);
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, OrderStatus) VALUES (1, 1, '配货中'), (2, 2, '配货中')");
            Site.Sql("INSERT INTO Batch (BatchNumber, BatchStatus, BatchDate, ImportDate) VALUES ('B1', '配货中', @p0, @p0)", DateTime.Now);

            var result = (RedirectToRouteResult)Site.Invoke(new OrderController(), "CompleteAllot", session, query: new NameValueCollection { { "bNum", "B1" } });
            Assert.Equal("ImportData", result.RouteValues["action"]);
            Assert.Equal("配货完成", Status(1));
            Assert.Equal("已配货缺货", Status(2));
            Assert.Equal(9002L, Site.Scalar("SELECT ItemID FROM TempOrderDetail"));
            Assert.Equal("配货完成", Site.Scalar("SELECT BatchStatus FROM Batch"));
            Assert.Equal("已配货缺货", Site.Scalar("SELECT OrderStatus FROM BackOrder WHERE OrderSN = 2"));
        }

        [Fact]
        public void BatchesAndPickingListsByArea()
        {
            Site.Sql("INSERT INTO Batch (BatchNumber, BatchStatus, BatchDate, ImportDate) VALUES ('B1', '配货中', @p0, @p0)", DateTime.Now);
            // G1 in 'C001' and G2 in '001' belong to B1, and G3 belongs to B2. For the requested
            // batch, Warehouse lists the 'C001' row and Outlet lists the '001' row, so G3 appears
            // in neither.
            Site.Sql("INSERT INTO TakeGoods (GoodsSn, GoodsName, BarCode, TGStatus, BatchNumber, DispatctArea, ItemCount, BrandID) VALUES ('G1', '奶粉', '69G1', '待取', 'B1', 'C001', 1, 2), ('G2', '尿裤', '69G2', '待取', 'B1', '001', 1, 1), ('G3', '玩具', '69G3', '待取', 'B2', 'C001', 1, 1)");
            var batches = (PagingModel<Batch>)((ViewResult)Site.Invoke(new OrderController(), "ImportData", session)).Model;
            Assert.Equal("B1", batches.Items.Single().BatchNumber);

            var query = new NameValueCollection { { "bNum", "B1" } };
            var warehouse = (List<TakeGoods>)((ViewResult)Site.Invoke(new OrderController(), "Warehouse", session, query: query)).Model;
            var outlet = (List<TakeGoods>)((ViewResult)Site.Invoke(new OrderController(), "Outlet", session, query: query)).Model;
            Assert.Equal(new[] { "G1" }, warehouse.Select(t => t.GoodsSn));
            Assert.Equal(new[] { "G2" }, outlet.Select(t => t.GoodsSn));
        }

        [Fact]
        public void ShopOrderLogAndDeletion()
        {
            ShopOrder(5001, "中通速递", "370211");
            ShopLine(1, 5001, "G1", 1);
            // A 'NewOrder' step for 5001 appears in the log with a fixed note text. Deleting the
            // shop order then removes both the order and its lines.
            OrderOpeHelper.Remote_Add(5001, "", 0, "系统", "", "NewOrder", DateTime.Now);
            var log = (List<BackOrderService.BackOrderOpe>)((ViewResult)Site.Invoke(new OrderController(), "OrderOpeList", session, id: "5001")).Model;
            Assert.Equal("您提交了订单,请等待系统确认", log.Single().Note);

            var result = (RedirectToRouteResult)Site.Invoke(new OrderController(), "RemoteOrderDel", session, id: "5001");
            Assert.Equal("NewOrderList", result.RouteValues["action"]);
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM BackOrder"));
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM BackOrderDetail"));
        }

        [Fact]
        public void PlainPagesShowTheirView()
        {
            // These actions render with no seeded rows; AddOrderRemark only takes an orderSn from
            // the query.
            foreach (var action in new[] { "SerchBrand", "SerchOrderByOL", "NewOrderByMember" })
                Assert.IsType<ViewResult>(Site.Invoke(new OrderController(), action, session));
            Assert.IsType<ViewResult>(Site.Invoke(new OrderController(), "AddOrderRemark", session, query: new NameValueCollection { { "orderSn", "1" } }));
        }
    }
}
