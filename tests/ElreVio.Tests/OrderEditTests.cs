/*
 * Drives the order controller, the UpdateOrder helpers and an Ajax handler through edits of an
 * order that exists at the shop (BackOrder tables) and, once taken over, locally ([Order] tables).
 * Order seeds order 5001 on the shop side and, when given a status, copies it to the local side
 * with batch B1, so a test can check that each change reaches one side or both. Shop and Local
 * read a value back from either side, and Fields and Item build the posted contact form and order
 * line. The constructor seeds the goods, barcodes and three district levels that every test relies
 * on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using ElreVio.Controllers;
using ElreVio.Models.Order;
using Help888.WebFramework;
using Xunit;

namespace ElreVio.Tests
{
    public class OrderEditTests
    {
        /// <summary>
        /// Signed-in session shared by every action call of one test.
        /// </summary>
        readonly FakeSession session;

        /// <summary>
        /// Goods 1001, 1002 and 1004 have shop prices 50, 20 and 30; 1003, the present, has a
        /// barcode but no Goods row. District codes run from province 37 to city 370200 to area
        /// 370211.
        /// </summary>
        public OrderEditTests()
        {
            Site.FreshDatabase();
            session = Site.SignedIn();
            Site.Sql("INSERT INTO Goods (GoodsSN, GoodsName, ShopPrice) VALUES ('1001', '奶粉', 50), ('1002', '尿裤', 20), ('1004', '奶瓶', 30)");
            Site.Sql("INSERT INTO GoodsView (PluCode, MainBarCode) VALUES ('1001', '690001'), ('1002', '690002'), ('1003', '690003'), ('1004', '690004')");
            Site.Sql("INSERT INTO District (AreaCode, AreaName) VALUES ('37', '山东省'), ('370200', '青岛市'), ('370211', '黄岛区')");
        }

        /// <summary>Order 5001 at the shop with two lines and a present; local too when a status is given.</summary>
        static void Order(string localStatus = null)
        {
            // Shop order amount 120 is 2 x 50 + 20 for the two lines below.
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, UserID, OrderStatus, Consignee, Address, Mobile, AddTime, PayName, ShippingName, OrderAmount, provinceID, cityID, areaID, ShippingFee, buyer) "
                + "VALUES (101, 5001, 7, '待确认', '张三', '香港路1号', '13800000001', @p0, '货到付款', '中通速递', 120, '37', '370200', '370211', 0, 'zhang')", DateTime.Now);
            Site.Sql("INSERT INTO BackOrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral) VALUES (9001, 5001, '奶粉', '1001', 2, 50, 1), (9002, 5001, '尿裤', '1002', 1, 20, 0)");
            Site.Sql("INSERT INTO BackOrderBrandPresent (OrderBrandPresentID, OrderSN, Goodssn, PresentName, Amount) VALUES (7001, 5001, '1003', '玩具', 1)");
            // Without a status, only the shop side exists.
            if (localStatus == null) return;
            // The shop status is set to the local one, so both sides agree.
            Site.Sql("UPDATE BackOrder SET OrderStatus = @p0", localStatus);
            Site.Sql("INSERT INTO [Order] (OrderID, OrderSN, UserID, OrderStatus, Consignee, Address, AddTime, BatchNumber, provinceID, cityID, areaID, PaymentForGoods, Fare, Coupons, ShippingFee) "
                + "VALUES (101, 5001, 7, @p0, '张三', '香港路1号', @p1, 'B1', '37', '370200', '370211', 0, 0, 0, 0)", localStatus, DateTime.Now);
            Site.Sql("INSERT INTO OrderDetail (ItemID, OrderSN, GoodsName, GoodsSn, GoodsNumber, ShopPrice, Integral, BatchNumber, AllotItemCount, StockStatus, BarCode) "
                + "VALUES (9001, 5001, '奶粉', '1001', 2, 50, 1, 'B1', 2, '未配', '690001'), (9002, 5001, '尿裤', '1002', 1, 20, 0, 'B1', 0, '未配', '690002')");
            Site.Sql("INSERT INTO OrderBrandPresent (OrderBrandPresentID, OrderSN, Goodssn, PresentName, Amount, BatchNumber, AllotItemCount, StockStatus, BarCode) VALUES (7001, 5001, '1003', '玩具', 1, 'B1', 0, '未配', '690003')");
        }

        /// <summary>
        /// Reads one value of order 5001 from the shop tables; the column, table and condition are
        /// spliced into the SQL.
        /// </summary>
        static object Shop(string column, string table = "BackOrder", string where = "OrderSN = 5001")
        {
            return Site.Scalar("SELECT " + column + " FROM " + table + " WHERE " + where);
        }

        /// <summary>
        /// Same as Shop, but defaulting to the local order table.
        /// </summary>
        static object Local(string column, string table = "[Order]", string where = "OrderSN = 5001")
        {
            return Site.Scalar("SELECT " + column + " FROM " + table + " WHERE " + where);
        }

        ActionResult Invoke(string action, string id = null, NameValueCollection query = null, NameValueCollection form = null)
        {
            return Site.Invoke(new OrderController(), action, session, id, query, form);
        }

        /// <summary>
        /// Contact and shipping fields as posted by the edit forms, with area 370211 and shipping
        /// fee 8.
        /// </summary>
        static NameValueCollection Fields(string address)
        {
            return new NameValueCollection { { "Consignee", "张三丰" }, { "Address", address }, { "Mobile", "139" }, { "Tel", "0532" }, { "Zipcode", "266000" }, { "areaID", "370211" },
                { "PostScript", "快" }, { "BestTime", "上午" }, { "PayName", "货到付款" }, { "ShippingName", "中通速递" }, { "ShippingFee", "8" } };
        }

        /// <summary>
        /// One line posted for order 5001 at price 30 and integral 1; goodsname stays the same
        /// whatever goodsSn is.
        /// </summary>
        static NameValueCollection Item(string goodsSn, int count)
        {
            return new NameValueCollection { { "goodsname", "奶瓶" }, { "goodssn", goodsSn }, { "price", "30" }, { "integral", "1" }, { "itemcount", count.ToString() }, { "ordersn", "5001" } };
        }

        [Fact]
        public void SearchFindsShopAndLocalOrdersOfABuyer()
        {
            Order();
            // Order 4001 exists only locally and 5001 only at the shop; searching for buyer id 7
            // returns both.
            Site.Sql("INSERT INTO [Order] (OrderID, OrderSN, UserID, OrderStatus, AddTime, PaymentForGoods, Fare, Coupons, ShippingFee) VALUES (100, 4001, 7, '完成', @p0, 0, 0, 0, 0)", DateTime.Now);
            var model = (PagingModel<SearchOrderPro>)((ViewResult)Invoke("OrderSearch", query: new NameValueCollection { { "txtBuyer", "7" } })).Model;
            Assert.Equal(new[] { 4001, 5001 }, model.Items.Select(o => o.OrderSN).OrderBy(n => n));

            // A search with no match redirects to a message page rather than showing an empty
            // list.
            var none = (RedirectResult)Invoke("OrderSearch", query: new NameValueCollection { { "txtConsignee", "无名" } });
            Assert.StartsWith("/TipInfo/Message/", none.Url);
        }

        PagingModel<SearchOrderPro> Search(string field, string value)
        {
            return (PagingModel<SearchOrderPro>)((ViewResult)Invoke("OrderSearch", query: new NameValueCollection { { field, value } })).Model;
        }

        [Fact]
        public void SearchTrimsItsFieldsAndTakesNumbersBeyondAnIdAsNoOrderOrAName()
        {
            Order();
            // Buyer now holds a mobile number; 13800000001 is above int.MaxValue (2147483647), so
            // it cannot be a user id and is matched as a buyer name.
            Site.Sql("UPDATE BackOrder SET buyer = '13800000001'");
            // The consignee is padded with spaces and still matches.
            Assert.Equal(5001, Search("txtConsignee", " 张三 ").Items.Single().OrderSN);
            Assert.Equal(5001, Search("txtBuyer", "13800000001").Items.Single().OrderSN);
            // A non-numeric order number finds no order.
            var none = (RedirectResult)Invoke("OrderSearch", query: new NameValueCollection { { "txtOrderSN", "abc" } });
            Assert.StartsWith("/TipInfo/Message/", none.Url);
        }

        [Fact]
        public void SearchCountsWhatItListsPartOfAMobileAndShopOrdersOfSixtyDays()
        {
            Order();
            // 5002 is 61 days old and 5003 has no AddTime; neither shop order is listed, although
            // both match the consignee.
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, OrderStatus, Consignee, Mobile, AddTime) VALUES (102, 5002, '待确认', '张三', '13800000002', @p0), (103, 5003, '待确认', '张三', '13800000003', NULL)", DateTime.Now.AddDays(-61));
            Site.Sql("INSERT INTO [Order] (OrderID, OrderSN, UserID, OrderStatus, Consignee, Mobile, AddTime, PaymentForGoods, Fare, Coupons, ShippingFee) VALUES (100, 4001, 7, '完成', '李四', '13900000009', @p0, 0, 0, 0, 0)", DateTime.Now);
            var model = Search("txtConsignee", "张三");
            Assert.Equal(new[] { 5001 }, model.Items.Select(o => o.OrderSN));
            // TotalCount equals the one listed order, so the two left-out orders are not counted.
            Assert.Equal(1, model.TotalCount);
            // A trailing part of the local order's mobile is enough to find it.
            Assert.Equal(4001, Search("phone", "0000009").Items.Single().OrderSN);
        }

        [Fact]
        public void ShopOrderDetailShowsStockPerAreaDistrictsAndRemarks()
        {
            Order();
            // Stock of 1001 is 4 in org 001 and 1 in C001; 1002 has a C001 row with 0, and the
            // present 1003 has no stock row.
            Site.Sql("INSERT INTO GoodsOrg (PluCode, OrgCode, GCount, CCount) VALUES ('1001', 'C001', 1, 0), ('1001', '001', 4, 0), ('1002', 'C001', 0, 0)");
            Site.Sql("INSERT INTO OrderRemark (CustomerName, AddTime, OrderContent, OrderSn) VALUES ('客服', @p0, '请尽快发货', 5001)", DateTime.Now);
            var info = (RemoteOrderInfo)((ViewResult)Invoke("RemoteOrderDetail", "5001")).Model;
            // City joins the province and city names; AreaName comes from the area code.
            Assert.Equal("山东省青岛市", info.City);
            Assert.Equal("黄岛区", info.AreaName);
            var milk = info.list.Single(l => l.detail.GoodsSn == "1001");
            // Org 001 feeds outlet_stock and C001 feeds warehouse_stock. The order needs 2 of
            // 1001, so that line is not short, while 1002 with 0 in stock and the present with no
            // row are.
            Assert.Equal(4, milk.outlet_stock);
            Assert.Equal(1, milk.warehouse_stock);
            Assert.False(milk.stockout);
            Assert.True(info.list.Single(l => l.detail.GoodsSn == "1002").stockout);
            Assert.True(info.pList.Single().stockout);
            Assert.Equal("请尽快发货", info.listRemark.Single().OrderContent);
        }

        [Fact]
        public void ShopOrderIsSavedItsLinesAddedMergedRemovedAndRepriced()
        {
            Order();
            // An active special price of 25 for 1004 replaces the posted 30.
            Site.Sql("INSERT INTO SpecialSpecial (GoodsSN, Price, StartTime, EndTime, MaxCount) VALUES ('1004', 25, @p0, @p1, 10)", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
            // Saving the shop order stores the new address and the posted fee of 8, then returns
            // to its detail.
            var saved = (RedirectToRouteResult)Invoke("UpdateRemoteOrder", "5001", form: Fields("香港路9号"));
            Assert.Equal("RemoteOrderDetail", saved.RouteValues["action"]);
            Assert.Equal("香港路9号", Shop("Address"));
            Assert.Equal(8.0, Convert.ToDouble(Shop("ShippingFee")));

            Assert.Equal("/Order/RemoteOrderDetail/5001", ((RedirectResult)Invoke("AddRemoteOrderItem", query: Item("1004", 2))).Url);
            // Adding 1004 again merges into the same line: 2 + 1 = 3.
            Invoke("AddRemoteOrderItem", query: Item("1004", 1));
            Assert.Equal(3L, Shop("GoodsNumber", "BackOrderDetail", "GoodsSn = '1004'"));
            // Amount 2 x 50 + 20 + 3 x 25 = 195, using the special price.
            Assert.Equal(2 * 50 + 20 + 3 * 25, Convert.ToInt32(Shop("OrderAmount")));
            // Integral is the sum of line integral times count: 2 x 1 + 1 x 0 + 3 x 1 = 5.
            Assert.Equal(5L, Shop("Integral"));

            Invoke("RemoveRemoteOrderItem", "9001", query: new NameValueCollection { { "sn", "5001" } });
            Assert.Equal(0L, Shop("count(*)", "BackOrderDetail", "ItemID = 9001"));
            Assert.Equal(20 + 75, Convert.ToInt32(Shop("OrderAmount")));
            Assert.Equal(6.0, Convert.ToDouble(Shop("ShippingFee")));

            // Cancelling sets the shop status and returns to the new-order list.
            Assert.Equal("NewOrderList", ((RedirectToRouteResult)Invoke("RemoteOrderCancel", "5001")).RouteValues["action"]);
            Assert.Equal("取消", Shop("OrderStatus"));
        }

        [Fact]
        public void ShopOrderContactIsSavedByTheRemoteUpdate()
        {
            Order();
            // Only the contact fields and the fee are set. The empty string returned means
            // success, and the stored status is left as it was.
            var changed = new BackOrderService.BackOrder { OrderSN = 5001, Consignee = "张三丰", Address = "香港路9号", Mobile = "139", ShippingFee = 8 };
            Assert.Equal("", UpdateOrder.Update_RemoteOrder(changed));
            Assert.Equal("香港路9号", Shop("Address"));
            Assert.Equal("待确认", Shop("OrderStatus"));
        }

        [Fact]
        public void LocalOrderIsUpdatedOnBothSidesUnlessItIsAllotted()
        {
            // With a local copy in the unallotted state, the local detail lists both lines and the
            // area name.
            Order("未配货");
            var info = (OrderInfo)((ViewResult)Invoke("OrderDetail", "5001")).Model;
            Assert.Equal(2, info.list.Count);
            Assert.Equal("黄岛区", info.AreaName);

            // The update writes the address to both the local and the shop order, then redirects
            // to the detail with the id as an int.
            var result = (RedirectToRouteResult)Invoke("UpdateOrder", "5001", form: Fields("香港路10号"));
            Assert.Equal("OrderDetail", result.RouteValues["action"]);
            Assert.Equal(5001, result.RouteValues["id"]);
            Assert.Equal("香港路10号", Local("Address"));
            Assert.Equal("香港路10号", Shop("Address"));

            // Once the local order is being picked, UpdatePickingOrder refuses with a message in
            // the redirect URL and leaves the address alone.
            Site.Sql("UPDATE [Order] SET OrderStatus = '配货中'");
            var refused = (RedirectResult)Invoke("UpdatePickingOrder", "5001", form: Fields("别处"));
            Assert.Contains("不允许修改", refused.Url);
            Assert.Equal("香港路10号", Local("Address"));
        }

        [Fact]
        public void LocalAndPickingOrderDetailsShowStockPerArea()
        {
            Order("未配货");
            Site.Sql("UPDATE OrderDetail SET GoodsNumber = 6 WHERE ItemID = 9001");
            Site.Sql("INSERT INTO GoodsOrg (PluCode, OrgCode, GCount, CCount) VALUES ('1001', '001', 4, 0), ('1001', 'C001', 1, 0)");
            var milk = ((OrderInfo)((ViewResult)Invoke("OrderDetail", "5001")).Model).list.Single(l => l.detail.ItemID == 9001);
            Assert.Equal(new[] { 4, 1 }, new[] { milk.outlet_stock, milk.warehouse_stock });
            Assert.True(milk.stockout);
            var picking = ((OrderInfo)((ViewResult)Invoke("PickingOrderDetail", "5001")).Model).list.Single(l => l.detail.ItemID == 9001);
            Assert.Equal(new[] { 4, 1 }, new[] { picking.outlet_stock, picking.warehouse_stock });
        }

        [Fact]
        public void LinesAreAddedAndRemovedOnBothSidesWithARecord()
        {
            Order("未配货");
            // Stock for 1004 in org 001.
            Site.Sql("INSERT INTO GoodsOrg (PluCode, OrgCode, GCount, CCount) VALUES ('1004', '001', 9, 0)");
            // The new line gets the same ItemID on both sides and takes its barcode from
            // GoodsView. The local amount uses the posted price 30: 100 + 20 + 60 = 180.
            Invoke("AddOrderItem", query: Item("1004", 2));
            long itemId = (long)Shop("ItemID", "BackOrderDetail", "GoodsSn = '1004'");
            Assert.Equal(itemId, Local("ItemID", "OrderDetail", "GoodsSn = '1004'"));
            Assert.Equal("690004", Local("BarCode", "OrderDetail", "GoodsSn = '1004'"));
            Assert.Equal(2 * 50 + 20 + 2 * 30, Convert.ToInt32(Local("OrderAmount")));

            var result = (RedirectToRouteResult)Invoke("RemoveOrderItem", "9001", query: new NameValueCollection { { "sn", "5001" } });
            Assert.Equal("OrderDetail", result.RouteValues["action"]);
            Assert.Equal(0L, Shop("count(*)", "BackOrderDetail", "ItemID = 9001"));
            Assert.Equal(0L, Local("count(*)", "OrderDetail", "ItemID = 9001"));
            Assert.Equal("5001:2:0", Local("orderSn || ':' || oldNum || ':' || nowNum", "OrderRecord", "goodsSn = '1001'"));
            Assert.Equal(20 + 2 * 30, Convert.ToInt32(Local("OrderAmount")));
        }

        [Fact]
        public void CancelOnBothSides()
        {
            Order("未配货");
            // The local cancel redirects to a message page and sets the status on both sides.
            Assert.Contains("/TipInfo/Message/", ((RedirectResult)Invoke("OrderCancel", "5001")).Url);
            Assert.Equal("取消", Local("OrderStatus"));
            Assert.Equal("取消", Shop("OrderStatus"));
        }

        [Fact]
        public void PickingOrderFlagsLinesNotFullyAllotted()
        {
            // Under this status a line is flagged unless it is fully allotted: 9001 has 2 of 2 and
            // 9002 has 0 of 1. Editing is also allowed under this status.
            Order("已配货缺货");
            var info = (OrderInfo)((ViewResult)Invoke("PickingOrderDetail", "5001")).Model;
            Assert.False(info.list.Single(l => l.detail.ItemID == 9001).stockout);
            Assert.True(info.list.Single(l => l.detail.ItemID == 9002).stockout);

            Assert.Equal("PickingOrderDetail", ((RedirectToRouteResult)Invoke("UpdatePickingOrder", "5001", form: Fields("香港路11号"))).RouteValues["action"]);
            Assert.Equal("香港路11号", Local("Address"));
        }

        [Fact]
        public void QuantityChangeReachesShopAndLocalLinesAndPresents()
        {
            Order("未配货");
            // Buy-more price 45 applies to 1001 from 3 units.
            Site.Sql("INSERT INTO BuyMorePreferential (GoodsSN, MeetCount, PreferentialPrice, StartTime, EndTime) VALUES ('1001', 3, 45, @p0, @p1)", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
            // The handler answers with an empty body on success; osn, gsn and itemCount name the
            // order, the goods and the new count. It updates both sides, sets the local amount to
            // 3 x 45 + 20 = 155 and records the new count of 3.
            Assert.Equal("", Site.Handle(new AjaxService.UpdateOrderDetailItem(), "/AjaxService/UpdateOrderDetailItem.ashx?osn=5001&gsn=1001&itemCount=3"));
            Assert.Equal(3L, Shop("GoodsNumber", "BackOrderDetail", "ItemID = 9001"));
            Assert.Equal(3L, Local("GoodsNumber", "OrderDetail", "ItemID = 9001"));
            Assert.Equal(3 * 45 + 20, Convert.ToInt32(Local("OrderAmount")));
            Assert.Equal(3L, Local("nowNum", "OrderRecord", "goodsSn = '1001'"));

            // Goods 1003 is the present, so the count goes to the present rows on both sides.
            Site.Handle(new AjaxService.UpdateOrderDetailItem(), "/AjaxService/UpdateOrderDetailItem.ashx?osn=5001&gsn=1003&itemCount=2");
            Assert.Equal(2L, Shop("Amount", "BackOrderBrandPresent", "OrderBrandPresentID = 7001"));
            Assert.Equal(2L, Local("Amount", "OrderBrandPresent", "OrderBrandPresentID = 7001"));
        }

        [Fact]
        public void PricesFollowSpecialBuyMoreVerticalAndCashRules()
        {
            Order("未配货");
            DateTime from = DateTime.Now.AddDays(-1), to = DateTime.Now.AddDays(1);
            // 1002's special window starts and ends at the same past moment, so it is not applied;
            // A1005 shows that a goods code with letters is priced too.
            Site.Sql("INSERT INTO SpecialSpecial (GoodsSN, Price, StartTime, EndTime, MaxCount) VALUES ('1004', 25, @p0, @p1, 10), ('1002', 1, @p0, @p0, 10), ('A1005', 12, @p0, @p1, 10)", from, to);
            // 1004 also has a buy-more rule from 4 units, but with 2 units the special price 25 is
            // used.
            Site.Sql("INSERT INTO BuyMorePreferential (GoodsSN, MeetCount, PreferentialPrice, StartTime, EndTime) VALUES ('1001', 3, 45, @p0, @p1), ('1004', 4, 1, @p0, @p1)", from, to);
            // 1002 is reduced by 5 once 2 units reach 40, and 2 x 20 = 40 qualifies.
            Site.Sql("INSERT INTO VerticalReduction (GoodsSN, MeetPrice, MeetCount, ReductionPrice, StartTime, EndTime) VALUES ('1002', 40, 2, 5, @p0, @p1)", from, to);
            // Cash of 10 paid by member 7, with a remark naming order 5001, is subtracted from
            // that order's total.
            Site.Sql("INSERT INTO GoodsInfos (MemberID, Price, Remarks, Addtime) VALUES (7, 10, '支付订单5001', @p0)", DateTime.Now);
            var lines = new List<OrderDetail>
            {
                new OrderDetail { GoodsSn = "1004", GoodsNumber = 2 },
                new OrderDetail { GoodsSn = "1001", GoodsNumber = 2 },
                new OrderDetail { GoodsSn = "1002", GoodsNumber = 2 },
            };
            // special price 25 each; 1001 below the buy-more count at 50; 1002 reduced by 5 on 2 x 20; less the cash paid
            Assert.Equal(2 * 25 + 2 * 50 + (2 * 20 - 5) - 10, UpdateOrder.getAllLocal(lines, 5001));
            // The first total is 50 + 100 + 35 - 10 = 175; three of 1001 reach the buy-more count,
            // giving 50 + 135 + 35 - 10 = 210.
            lines[1].GoodsNumber = 3;
            Assert.Equal(2 * 25 + 3 * 45 + (2 * 20 - 5) - 10, UpdateOrder.getAllLocal(lines, 5001));
            // another product's buy-more rule does not price this one
            lines[1].GoodsNumber = 4;
            // Four of 1001 stay at 45, even though 1004's rule starts at 4 with price 1: 50 + 180
            // + 35 - 10 = 255.
            Assert.Equal(2 * 25 + 4 * 45 + (2 * 20 - 5) - 10, UpdateOrder.getAllLocal(lines, 5001));
            // a goods code with letters
            Assert.Equal(12, UpdateOrder.getAllLocal(new List<OrderDetail> { new OrderDetail { GoodsSn = "A1005", GoodsNumber = 1 } }, 5002));
        }

        [Fact]
        public void BatchLabelsAndPrintsAndAllotCheck()
        {
            // The order is in the picking state, in batch B1.
            Order("配货中");
            // Labels for batch B1 take the area name from District and carry a pay status; an
            // image named after the order number is written under BarcodeImg.
            var labels = (List<OrderBarcode>)((ViewResult)Invoke("BarCodePrint", query: new NameValueCollection { { "bNum", "B1" } })).Model;
            Assert.Equal("黄岛区", labels.Single().Area);
            Assert.Equal("未付", labels.Single().PayStatus);
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BarcodeImg", "5001.jpg")));

            // The print model holds both lines and the present, while an unknown batch redirects
            // to a message.
            var prints = (List<OrderPrintModel>)((ViewResult)Invoke("OrderPrint", query: new NameValueCollection { { "bNum", "B1" } })).Model;
            Assert.Equal(new[] { "1001", "1002" }, prints.Single().list.Select(d => d.GoodsSn).OrderBy(s => s));
            Assert.Equal("1003", prints.Single().listPresent.Single().Goodssn);
            Assert.StartsWith("/TipInfo/Message/", ((RedirectResult)Invoke("OrderPrint", query: new NameValueCollection { { "bNum", "B2" } })).Url);

            var incomplete = (List<int>)((ViewResult)Invoke("CompleteAllotInfo", query: new NameValueCollection { { "bNum", "B1" } })).Model;
            Assert.Equal(new[] { 5001 }, incomplete);

            // An area code missing from District gives a fixed area name.
            Site.Sql("UPDATE [Order] SET areaID = '370299'");
            labels = (List<OrderBarcode>)((ViewResult)Invoke("BarCodePrint", query: new NameValueCollection { { "bNum", "B1" } })).Model;
            Assert.Equal("未知区域", labels.Single().Area);
        }
    }
}
