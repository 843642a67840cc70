/*
 * Drives FinishOrdersController through delivery and settlement on a fresh database per test.
 * Delivery seeds one order as a set of matching rows in Order, OrderDetail, FinishOrder,
 * OrderBill, BackOrder and BackOrderDetail, and the tests check that moves, cancels, completions
 * and checkouts change each copy. Checkout builds the per-order form fields that FinishedOrder
 * reads. A driver's checkout may run only once a day, while courier orders wait on a holding page
 * until ZhaiFinished settles them. Triggers on OrderBill simulate refused writes, and the tests
 * check that nothing downstream is written.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using ElreVio.Controllers;
using ElreVio.Models.FinOrder;
using Xunit;

namespace ElreVio.Tests
{
    /// <summary>Delivery: drivers' orders, bills, the day's checkout, reports, exports and prints.</summary>
    public class FinishOrdersTests
    {
        /// <summary>
        /// Signed-in session from the constructor, passed to every controller call.
        /// </summary>
        readonly FakeSession session;

        public FinishOrdersTests()
        {
            Site.FreshDatabase();
            session = Site.SignedIn();
            // Two operators give OrderMove a driver to move orders to and make listOper hold two
            // entries.
            Site.Sql("INSERT INTO Operator (op_name, op_limit, RealName) VALUES ('甲', '1', '甲'), ('乙', '1', '乙')");
            // The city code here is 370200, matching the cityID that Delivery writes; district
            // 370211 is the name the prints and invoice exports resolve.
            Site.Sql("INSERT INTO District (AreaCode, AreaName) VALUES ('37', '山东省'), ('370200', '青岛市'), ('370211', '黄岛区')");
            // Batch B1 is named by every seeded order and detail, and PrintOrderByBatch looks it
            // up.
            Site.Sql("INSERT INTO Batch (BatchNumber, BatchStatus, BatchDate, ImportDate) VALUES ('B1', '配货完成', @p0, @p0)", DateTime.Now);
        }

        /// <summary>An order handed to a driver: order 快递中, FinishOrder, unpaid bill, shop order.</summary>
        static void Delivery(int sn, string driver, int amount = 100, int userId = 7)
        {
            Site.Sql("INSERT INTO [Order] (OrderID, OrderSN, UserID, OrderStatus, Consignee, Address, Mobile, AddTime, BatchNumber, OrderAmount, Integral, provinceID, cityID, areaID, PayStatus, PaymentForGoods, Fare, Coupons, ShippingFee) "
                + "VALUES (@p0, @p0, @p1, '快递中', '张三', '香港路1号', '138', @p2, 'B1', @p3, 5, '37', '370200', '370211', 0, 0, 0, 0, 6)", sn, userId, DateTime.Now, amount);
            // ItemID is sn + 10000 (15001 for order 5001), so detail IDs never collide with order
            // numbers or with each other across deliveries.
            Site.Sql("INSERT INTO OrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral, BatchNumber, AllotItemCount, StockStatus, BarCode) VALUES (@p0, @p1, '奶粉', '1001', 2, 50, 1, 'B1', 2, '已配', '690001')", sn + 10000, sn);
            Site.Sql("INSERT INTO FinishOrder (DriversName, DriversPhone, GetTime, State, OrderSN, EDSN) VALUES (@p0, '132', @p1, '快递中', @p2, @p3)", driver, DateTime.Now, sn, sn.ToString());
            // The bill adds a fare of 6, so AllAccount is amount + 6: the default 100 gives 106.
            // PayTime is now, so the day's totals count it.
            Site.Sql("INSERT INTO OrderBill (OrderSN, Consignee, AddTime, AllTotal, FarePrice, AllAccount, ConAccount, State, DriverName, PayTime) VALUES (@p0, '张三', @p1, @p2, 6, @p3, 0, '未收款', @p4, @p1)", sn, DateTime.Now, amount, amount + 6, driver);
            // The shop copy in BackOrder mirrors the order's status and amount; checkout and
            // cancel must move it too.
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, UserID, OrderStatus, OrderAmount, AddTime) VALUES (@p0, @p0, @p1, '快递中', @p2, @p3)", sn, userId, amount, DateTime.Now.AddMinutes(-5));
            Site.Sql("INSERT INTO BackOrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral) VALUES (@p0, @p1, '奶粉', '1001', 2, 50, 1)", sn + 10000, sn);
        }

        static object Scalar(string sql, params object[] args)
        {
            return Site.Scalar(sql, args);
        }

        ActionResult Invoke(string action, string orderSn = null, NameValueCollection query = null, NameValueCollection form = null)
        {
            // orderSn goes to Site.Invoke as its final argument; tests also pass driver names
            // through it, as in TakeOrders.
            return Site.Invoke(new FinishOrdersController(), action, session, null, query, form, orderSn);
        }

        [Fact]
        public void DriversOrdersAreListedAndMovedToAnotherDriver()
        {
            Delivery(5001, "甲");
            Delivery(5002, "乙");
            // TakeOrders lists only the named driver's FinishOrder rows, together with all
            // operators.
            var model = (TakeOrderModel)((ViewResult)Invoke("TakeOrders", "甲")).Model;
            Assert.Equal(new int?[] { 5001 }, model.listFinOrder.Select(f => f.OrderSN));
            Assert.Equal(2, model.listOper.Count);

            // OrderMove must reassign both the FinishOrder row and the bill, or the bill would
            // stay under the old driver.
            Assert.Equal("TakeOrders", ((RedirectToRouteResult)Invoke("OrderMove", form: new NameValueCollection { { "OperatorName", "乙" }, { "orderSn", "5001" } })).RouteValues["action"]);
            Assert.Equal("乙", Scalar("SELECT DriversName FROM FinishOrder WHERE OrderSN = 5001"));
            Assert.Equal("乙", Scalar("SELECT DriverName FROM OrderBill WHERE OrderSN = 5001"));
        }

        [Fact]
        public void PickUpPrintHoldsOrdersAndExchangePickUps()
        {
            Delivery(5001, "甲");
            // An exchange pickup marked '已发' for the same driver must appear on the pickup print
            // next to the ordinary order.
            Site.Sql("INSERT INTO ExchangeOrder (ID, ExchangeID, Consignee, Address, Mobile, Phone, ReMark, State, RelatedOrderID, UserID, AddTime, Price, TakeType) VALUES (3, 'E3', '李四', '台东路', '139', '', '', '2', 4001, 8, @p0, 20, '1')", DateTime.Now);
            Site.Sql("INSERT INTO TakeExchangeOrder (EID, DriverName, TakeTime, State) VALUES (3, '甲', @p0, '已发')", DateTime.Now);
            var model = (Models.FinOrder.TakeOrderPrintModel)((ViewResult)Invoke("TakeOrderPrint", "甲")).Model;
            // orderAmount is the bill's 106, the amount 100 plus the fare of 6, as a string.
            Assert.Equal("106", model.listTakeOrderDetail.Single().orderAmount);
            Assert.Equal("E3", model.listExchangeOrder.Single().ExchangeID);
        }

        [Fact]
        public void WorkbenchRemovesALineCancelsAndCompletesDeliveries()
        {
            Delivery(5001, "甲");
            Delivery(5002, "甲");
            Delivery(5003, "甲");
            Assert.Equal(3, ((OrderBillModel)((ViewResult)Invoke("OrderBillList")).Model).lilstOrderBill.Count);

            var bench = (CrossOrderModel)((ViewResult)Invoke("CrossOrders", "5001")).Model;
            Assert.Equal("甲", bench.name);
            Assert.Single(bench.listOrderDetail);

            // Goods 2002 is not on order 5001, so removing it still redirects back but leaves the
            // one line in place.
            Assert.Equal("CrossOrders", ((RedirectToRouteResult)Invoke("RemoveOrderItem", query: new NameValueCollection { { "orderSn", "5001" }, { "goodSn", "2002" } })).RouteValues["action"]);
            Assert.Equal(1L, Scalar("SELECT count(*) FROM OrderDetail WHERE OrderSN = 5001"));
            var back = (RedirectToRouteResult)Invoke("RemoveOrderItem", query: new NameValueCollection { { "orderSn", "5001" }, { "goodSn", "1001" } });
            Assert.Equal("5001", back.RouteValues["orderSn"]);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM OrderDetail WHERE OrderSN = 5001"));
            Assert.Equal(0L, Scalar("SELECT count(*) FROM BackOrderDetail WHERE OrderSN = 5001"));

            // CancelOrder writes a cancelled status into FinishOrder, OrderBill and Order, each
            // with its own wording.
            Invoke("CancelOrder", "5002");
            Assert.Equal("取消", Scalar("SELECT State FROM FinishOrder WHERE OrderSN = 5002"));
            Assert.Equal("已取消", Scalar("SELECT State FROM OrderBill WHERE OrderSN = 5002"));
            Assert.Equal("取消", Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = 5002"));

            // DefineOrder completes 5003 from the workbench: the order becomes '完成' and the bill
            // is marked paid, keeping the remark.
            Invoke("DefineOrder", form: new NameValueCollection { { "orSN", "5003" }, { "ActualTotal", "100" }, { "ConAccount", "6" }, { "ReMark", "少收" } });
            Assert.Equal("完成", Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = 5003"));
            Assert.Equal("已收款:少收", Scalar("SELECT State || ':' || ReMark FROM OrderBill WHERE OrderSN = 5003"));
        }

        [Fact]
        public void DriversDayTotalSumsTheirBillsOfToday()
        {
            Delivery(5001, "甲", 50);
            Delivery(5002, "甲", 606);
            Delivery(5003, "乙");
            // Moving 5002's payment to yesterday leaves it out of today's total.
            Site.Sql("UPDATE OrderBill SET PayTime = @p0 WHERE OrderSN = 5002", DateTime.Now.AddDays(-1));
            Delivery(5004, "甲", 606);
            // 668 = 56 for 5001 (50 + 6) plus 612 for 5004 (606 + 6); 5002 is yesterday's, and
            // 5003 belongs to the other driver.
            Assert.Equal(668m, ((ViewResult)Invoke("DriverAllTotel", "甲")).ViewData["totelSumDeposit"]);
        }

        [Fact]
        public void BillSearchFiltersAndRefusesOldDates()
        {
            Delivery(5001, "甲");
            Delivery(5002, "乙");
            // Only bills marked '已收款' are expected in the search, so all bills are marked paid
            // first.
            Site.Sql("UPDATE OrderBill SET State = '已收款'");
            string today = DateTime.Now.ToShortDateString();
            var model = (SearchOrderModel)((ViewResult)Invoke("SearchOrderBill", query: new NameValueCollection { { "Uname", "乙" }, { "bTime", today }, { "eTime", today } })).Model;
            Assert.Equal(new[] { 5002 }, model.listBill.Select(b => b.OrderSN));
            // allTotal 106 is the single matching bill's AllAccount.
            Assert.Equal(106m, model.allTotal);

            // A start date 11 days back is refused with a redirect to the message page rather than
            // a result.
            var old = (RedirectResult)Invoke("SearchOrderBill", query: new NameValueCollection { { "bTime", DateTime.Now.AddDays(-11).ToShortDateString() }, { "eTime", today } });
            Assert.StartsWith("/TipInfo/Message/", old.Url);
        }

        static NameValueCollection Checkout(string driver, params string[] states)
        {
            // Payment totals are zero, so only the per-order fields decide the outcome.
            var form = new NameValueCollection { { "DirverName", driver }, { "cashPayPrice", "0" }, { "DaiJinPrice", "0" }, { "PosPrice", "0" } };
            var sns = new List<string>();
            foreach (string s in states)
            {
                // Each entry is "sn:state:real" with all three parts; "5001:完成:100" becomes
                // State5001=完成 and Real5001=100, plus empty PayStatus5001 and Remark5001.
                string sn = s.Split(':')[0];
                sns.Add(sn);
                form.Add("State" + sn, s.Split(':')[1]);
                form.Add("Real" + sn, s.Split(':')[2]);
                form.Add("PayStatus" + sn, "");
                form.Add("Remark" + sn, "");
            }
            // CheckOrderSn lists the order numbers separated by commas, e.g. "5001,5002".
            form.Add("CheckOrderSn", string.Join(",", sns));
            return form;
        }

        [Fact]
        public void DriverCheckoutSettlesOrdersOnceADayAndRewardsTheBuyer()
        {
            Delivery(5001, "甲", 100, 7);
            Delivery(5002, "甲", 50, 8);
            // Level thresholds 0, 80 and 1000: buyer 7's completed order of 100 reaches 银卡, which
            // is at least 80 and below 1000.
            Site.Sql("INSERT INTO LevelConfig (LevelCode, LevelName, MinAmount) VALUES (0, '普通', 0), (1, '银卡', 80), (2, '金卡', 1000)");
            Assert.Equal(2, ((Models.FinOrder.TakeOrderPrintModel)((ViewResult)Invoke("DirCheckOut", "甲")).Model).listTakeOrderDetail.Count);

            // For the completed order, checkout marks BackOrder and the bill, grants points equal
            // to the order's Integral of 5, allows goods 1001 to be reviewed and sets the level.
            // The cancelled order is only marked cancelled.
            var done = (RedirectResult)Invoke("FinishedOrder", form: Checkout("甲", "5001:完成:100", "5002:取消:0"));
            Assert.Equal("/FinishOrders/SuccessOrder/甲", done.Url);
            Assert.Equal("完成", Scalar("SELECT OrderStatus FROM BackOrder WHERE OrderSN = 5001"));
            Assert.Equal("取消", Scalar("SELECT OrderStatus FROM BackOrder WHERE OrderSN = 5002"));
            Assert.Equal("已收款", Scalar("SELECT State FROM OrderBill WHERE OrderSN = 5001"));
            Assert.Equal(5L, Scalar("SELECT OperPoint FROM PointOperDetail WHERE MemberID = 7"));
            Assert.Equal("1001", Scalar("SELECT GoodsID FROM EvaluateAllowable WHERE MemberID = 7"));
            Assert.Equal("银卡", Scalar("SELECT LevelName FROM MemberLevel WHERE MemberID = 7"));

            var result = (CheckOutOrder)((ViewResult)Site.Invoke(new FinishOrdersController(), "SuccessOrder", session, orderSn: "甲")).Model;
            // The summary counts one completed and one cancelled order, with 100 actually
            // received.
            Assert.Equal("1:1:100", result.RealNumber + ":" + result.CancelNumber + ":" + Convert.ToInt32(result.RealAccept));

            Delivery(5003, "甲");
            // A second checkout for the same driver on the same day is refused with the Message
            // route.
            Assert.Equal("Message", ((RedirectToRouteResult)Invoke("FinishedOrder", form: Checkout("甲", "5003:完成:100"))).RouteValues["action"]);
        }

        [Fact]
        public void CourierOrdersWaitAndAreSettledTogether()
        {
            Delivery(5001, "宅急送", 100);
            Delivery(5002, "宅急送", 50);
            // The courier driver's checkout does not settle at once; it redirects to ZhaiLoad,
            // where the waiting orders are summed.
            Assert.Equal("/FinishOrders/ZhaiLoad", ((RedirectResult)Invoke("FinishedOrder", form: Checkout("宅急送", "5001:完成:0", "5002:取消:0"))).Url);
            var sums = (ZhaiLoad)((ViewResult)Invoke("ZhaiLoad")).Model;
            // realPrice 106 is 5001's bill (100 + 6); canclPrice 56 is 5002's (50 + 6).
            Assert.Equal(106m, sums.realPrice);
            Assert.Equal(56m, sums.canclPrice);

            // ZhaiFinished settles the waiting orders once; calling it again finds nothing to
            // settle and returns Message.
            Assert.Equal("/FinishOrders/SuccessOrder/宅急送", ((RedirectResult)Invoke("ZhaiFinished")).Url);
            Assert.Equal("完成", Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = 5001"));
            Assert.Equal("取消", Scalar("SELECT OrderStatus FROM [Order] WHERE OrderSN = 5002"));
            Assert.Equal("Message", ((RedirectToRouteResult)Invoke("ZhaiFinished")).RouteValues["action"]);
        }

        [Fact]
        public void SettlementsTheDatabaseRefusesAreReportedAndNothingFollows()
        {
            Delivery(5001, "甲");
            Delivery(5002, "宅急送");
            Delivery(5003, "甲");
            // The courier order is put on hold before the trigger exists, so ZhaiFinished has
            // something to settle when the bill update fails.
            Assert.Equal("/FinishOrders/ZhaiLoad", ((RedirectResult)Invoke("FinishedOrder", form: Checkout("宅急送", "5002:完成:0"))).Url);
            Site.Sql("CREATE TRIGGER RefuseBill BEFORE UPDATE ON OrderBill BEGIN SELECT RAISE(ABORT, 'refused'); END");

            Assert.Equal("Message", ((RedirectToRouteResult)Invoke("FinishedOrder", form: Checkout("甲", "5001:完成:106"))).RouteValues["action"]);
            Assert.Equal("Message", ((RedirectToRouteResult)Invoke("ZhaiFinished")).RouteValues["action"]);
            Assert.Equal("Message", ((RedirectToRouteResult)Invoke("DefineOrder", form: new NameValueCollection { { "orSN", "5003" }, { "ActualTotal", "106" }, { "ConAccount", "0" }, { "ReMark", "" } })).RouteValues["action"]);
            // All three refused settlements leave no checkout record, and every order stays '快递中'
            // in both Order and BackOrder.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM CheckOutOrder"));
            Assert.Equal(3L, Scalar("SELECT count(*) FROM [Order] WHERE OrderStatus = '快递中'"));
            Assert.Equal(3L, Scalar("SELECT count(*) FROM BackOrder WHERE OrderStatus = '快递中'"));
        }

        [Fact]
        public void DailyReportSumsEachDriversCheckout()
        {
            // The FinishOrder row is done the same day with CrossTime set, so the report finds
            // nothing still open.
            Site.Sql("INSERT INTO FinishOrder (DriversName, GetTime, CrossTime, State, OrderSN) VALUES ('甲', @p0, @p0, '完成', 1)", DateTime.Now);
            Site.Sql("INSERT INTO CheckOutOrder (ShouldAccept, RealAccept, PosPrice, XianPrice, DaiJinPrice, AliPay, HuanPay, CancelPrice, ExchangePrice, ShouldNumber, RealNumber, CancelNumber, DriversName, AddTime) "
                + "VALUES (300, 250, 0, 250, 0, 0, 0, 50, 0, 3, 2, 1, '甲', @p0)", DateTime.Now);
            var model = (SetReportModel)((ViewResult)Invoke("SetReport", form: new NameValueCollection { { "reStr", DateTime.Now.ToShortDateString() } })).Model;
            // RealMoney is the checkout's RealAccept of 250, and RemainingNumber 0 says no order
            // is left open.
            Assert.Equal(250m, model.allReport.RealMoney);
            Assert.Equal(0, model.allReport.RemainingNumber);
            Assert.IsType<ViewResult>(Invoke("SetReport"));
        }

        [Fact]
        public void InvoicesAreWrittenToAFile()
        {
            Delivery(5001, "甲");
            // The exports write their text files into App_Data, which must exist first.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"));
            Assert.Equal("/TipInfo/Message/订单导出成功", ((RedirectResult)Invoke("LoadInvoice", query: new NameValueCollection { { "orderSn", "甲" } })).Url);
            Assert.Equal("/TipInfo/Message/订单导出成功", ((RedirectResult)Invoke("LoadOneInvoice", query: new NameValueCollection { { "orderSn", "5001" } })).Url);
            // a.txt is left out of the search; the exported line holds the order number, a tab,
            // then the province, city and district names followed by the street.
            var files = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"), "*.txt").Where(f => !f.EndsWith("a.txt")).ToList();
            Assert.Contains(files, f => File.ReadAllText(f).Contains("5001\t山东省青岛市黄岛区香港路1号"));
            // An order number that matches nothing still redirects to the message page.
            Assert.StartsWith("/TipInfo/Message/", ((RedirectResult)Invoke("LoadOneInvoice", query: new NameValueCollection { { "orderSn", "9" } })).Url);
        }

        [Fact]
        public void PrintsLookupsAndPages()
        {
            Delivery(5001, "甲");
            var byDriver = (List<OrdersPrintModel>)((ViewResult)Invoke("PrintOrders", "甲")).Model;
            Assert.Equal("黄岛区", byDriver.Single().xian);
            Assert.Single(byDriver.Single().list);
            // The batch print picks only orders of the batch in state '配货完成', so the order is
            // moved there first.
            Site.Sql("UPDATE [Order] SET OrderStatus = '配货完成'");
            var byBatch = (List<OrdersPrintModel>)((ViewResult)Invoke("PrintOrderByBatch", query: new NameValueCollection { { "batchnumber", "B1" } })).Model;
            Assert.Equal(5001, byBatch.Single().order.OrderSN);

            Assert.Equal("甲", ((ViewResult)Invoke("SearchMasterByOrder", query: new NameValueCollection { { "orderSn", "5001" } })).ViewData["MasterName"]);
            // For form value 201104, the model is a list holding the single string "4".
            Assert.Equal("4", ((List<string>)((ViewResult)Invoke("MonthReport", form: new NameValueCollection { { "MonthReport", "201104" } })).Model).Single());
            foreach (var page in new[] { "MonthReport", "PrintByBatch", "LoadInvoiceHelp", "LoadOneInvoiceHelp", "Message" })
                Assert.IsType<ViewResult>(Invoke(page));
        }

        [Fact]
        public void ReprintPermit()
        {
            // NowTime is stored as the short date string of today, with IsTrue 'false'.
            Site.Sql("INSERT INTO TakeHelp (DriverName, NowTime, IsTrue) VALUES ('甲', @p0, 'false')", DateTime.Now.ToShortDateString());
            // SetPrintAgain, given the driver's name, flips IsTrue to 'true' on that row.
            Site.Handle(new AjaxService.SetPrintAgain(), "/AjaxService/SetPrintAgain.ashx?name=甲");
            Assert.Equal("true", Scalar("SELECT IsTrue FROM TakeHelp"));
        }
    }
}
