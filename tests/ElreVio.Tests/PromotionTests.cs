/*
 * Tests the special-price and VerticalReduction web forms and the order data import page. Each
 * page is driven through Site.Page with posted fields and a button. The tests then check the
 * redirect, the GridView rows, the stored rows, and the price that UpdateOrder.getAllLocal gives
 * for an order line. The constructor resets the database and lists two goods, '1004' at 50 and
 * '1002' at 30; every price expectation builds on these two.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Xunit;

namespace ElreVio.Tests
{
    public class PromotionTests
    {
        public PromotionTests()
        {
            Site.FreshDatabase();
            Site.Sql("INSERT INTO Goods VALUES ('1004', '奶粉', 50), ('1002', '奶瓶', 30)");
        }

        static string Value(System.Web.UI.Page page, string id)
        {
            return Site.Control<HtmlInputText>(page, id).Value;
        }

        /// <summary>
        /// Prices a single line of count units through getAllLocal for order 5001; with no
        /// promotion, 2 units of '1004' give 2 × 50 = 100.
        /// </summary>
        static decimal Price(string goodsSn, int count)
        {
            var line = new OrderDetail { GoodsSn = goodsSn, GoodsNumber = count };
            return UpdateOrder.getAllLocal(new List<OrderDetail> { line }, 5001);
        }

        [Fact]
        public void SpecialPriceIsAddedListedEditedAndDeletedAndPricesOrderLines()
        {
            var add = new WebApplication1.SpecialSpeciaDetails();
            // A special price of 25, active from yesterday to tomorrow, redirects to the list once
            // saved and prices 2 units at 2 × 25 = 50.
            Site.Page(add, "/WebForm/SpecialSpeciaDetails.aspx", "Button1", new NameValueCollection
            {
                { "txtGoodsSN", "1004" }, { "txtPrice", "25" }, { "txtStartTime", DateTime.Now.AddDays(-1).ToString() },
                { "txtEndTime", DateTime.Now.AddDays(1).ToString() }, { "txtMaxCount", "10" }
            });
            Assert.EndsWith("SpecialSpecial.aspx", add.Response.RedirectLocation);
            Assert.Equal(2 * 25, Price("1004", 2));

            var list = new WebApplication1.SpecialSpecial();
            Site.Page(list, "/WebForm/SpecialSpecial.aspx");
            var row = Assert.Single(Site.Control<GridView>(list, "GridView1").Rows);
            Assert.Contains(((GridViewRow)row).Cells.Cast<TableCell>(), c => c.Text == "奶粉");

            long id = (long)Site.Scalar("SELECT ID FROM SpecialSpecial");
            var edit = new WebApplication1.SpecialSpeciaDetails();
            // Editing loads the stored row by id, so only the price is posted. The goods field
            // still reads '1004', and the line now costs 2 × 20 = 40.
            Site.Page(edit, "/WebForm/SpecialSpeciaDetails.aspx?id=" + id, "Button1", new NameValueCollection { { "txtPrice", "20" } });
            Assert.Equal("1004", Value(edit, "txtGoodsSN"));
            Assert.Equal(2 * 20, Price("1004", 2));

            // Requesting the list with an id deletes that row, after which the base price of 50
            // applies again.
            Site.Page(new WebApplication1.SpecialSpecial(), "/WebForm/SpecialSpecial.aspx?id=" + id);
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM SpecialSpecial"));
            Assert.Equal(2 * 50, Price("1004", 2));
        }

        [Fact]
        public void MistypedDatesAndEmptyPricesAreNotSaved()
        {
            // One valid special price exists beforehand, so the test can check that it is still
            // the only row after the failed save.
            Site.Sql("INSERT INTO SpecialSpecial (GoodsSN, Price, StartTime, EndTime, MaxCount) VALUES ('1004', 25, @p0, @p1, 10)", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
            // the failed save reaches the user as an error, not as the list a save leads to
            Assert.ThrowsAny<Exception>(() => Site.Page(new WebApplication1.SpecialSpeciaDetails(), "/WebForm/SpecialSpeciaDetails.aspx", "Button1", new NameValueCollection
            {
                { "txtGoodsSN", "1002" }, { "txtPrice", "20" }, { "txtStartTime", "2026-12-01" }, { "txtEndTime", "2026-12-3l" }, { "txtMaxCount", "10" }
            }));
            // The list and the line price are unchanged: one row, and 2 × 25.
            var list = new WebApplication1.SpecialSpecial();
            Site.Page(list, "/WebForm/SpecialSpecial.aspx");
            Assert.Single(Site.Control<GridView>(list, "GridView1").Rows);
            Assert.Equal(2 * 25, Price("1004", 2));

            // An empty meet price also makes the VerticalReduction save throw, and no row is
            // stored.
            Assert.ThrowsAny<Exception>(() => Site.Page(new WebApplication1.VerticalReductionDetails(), "/WebForm/VerticalReductionDetails.aspx", "Button1", new NameValueCollection
            {
                { "txtGoodsSN", "1002" }, { "txtMeetPrice", "" }, { "txtMeetCount", "3" }, { "txtReductionPrice", "5" }, { "txtStartTime", "2026-12-01" }, { "txtEndTime", "2026-12-31" }
            }));
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM VerticalReduction"));
        }

        [Fact]
        public void EditFormShowsTheGoodsSnOfASpecialPriceWhoseGoodsIsNotListed()
        {
            // Goods '9999' has no Goods row. The edit form must still show the goods number taken
            // from the special price row.
            Site.Sql("INSERT INTO SpecialSpecial (GoodsSN, Price, StartTime, EndTime, MaxCount) VALUES ('9999', 5, @p0, @p0, 1)", DateTime.Now);
            var edit = new WebApplication1.SpecialSpeciaDetails();
            Site.Page(edit, "/WebForm/SpecialSpeciaDetails.aspx?id=1");
            Assert.Equal("9999", Value(edit, "txtGoodsSN"));
        }

        [Fact]
        public void VerticalReductionIsAddedListedEditedAndDeletedAndReducesOrderLines()
        {
            var add = new WebApplication1.VerticalReductionDetails();
            // Goods '1002' gets a reduction of 5 at a meet price of 50 and a meet count of 3. Two
            // units make 60, which reaches the meet price but not the count, and are reduced to
            // 55. One unit makes 30, meets neither, and stays 30.
            Site.Page(add, "/WebForm/VerticalReductionDetails.aspx", "Button1", new NameValueCollection
            {
                { "txtGoodsSN", "1002" }, { "txtMeetPrice", "50" }, { "txtMeetCount", "3" }, { "txtReductionPrice", "5" },
                { "txtStartTime", DateTime.Now.AddDays(-1).ToString() }, { "txtEndTime", DateTime.Now.AddDays(1).ToString() }
            });
            Assert.EndsWith("VerticalReduction.aspx", add.Response.RedirectLocation);
            Assert.Equal(2 * 30 - 5, Price("1002", 2));
            Assert.Equal(30, Price("1002", 1));

            var list = new WebApplication1.VerticalReduction();
            Site.Page(list, "/WebForm/VerticalReduction.aspx");
            Assert.Single(Site.Control<GridView>(list, "GridView1").Rows);

            var edit = new WebApplication1.VerticalReductionDetails();
            // Editing posts only a new reduction of 8 and keeps the stored fields, so 2 units now
            // cost 60 − 8 = 52.
            Site.Page(edit, "/WebForm/VerticalReductionDetails.aspx?id=1", "Button1", new NameValueCollection { { "txtReductionPrice", "8" } });
            Assert.Equal("50", Value(edit, "txtMeetPrice"));
            Assert.Equal(2 * 30 - 8, Price("1002", 2));

            Site.Page(new WebApplication1.VerticalReduction(), "/WebForm/VerticalReduction.aspx?id=1");
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM VerticalReduction"));
        }

        [Fact]
        public void OrderDataToolImportsShopOrdersWithTheirLinesAndCountsThem()
        {
            // 5001 is '待确认' and 6001 is '已确认' with integral 150. Only 6001 is imported, into
            // today's first batch, with its two lines, the GoodsView bar code for '1004', and its
            // gift.
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, OrderStatus, Consignee, Integral, invoice) VALUES (1, 5001, '待确认', '张三', 0, 0), (2, 6001, '已确认', '王五', 150, 1)");
            Site.Sql("INSERT INTO BackOrderDetail VALUES (9101, 6001, '奶粉', '1004', 2, 50, 2), (9102, 6001, '奶瓶', '1002', 1, 30, 1)");
            Site.Sql("INSERT INTO BackOrderBrandPresent VALUES (9201, 6001, '2001', '围兜', 1)");
            Site.Sql("INSERT INTO GoodsOrg VALUES ('1004', '001', 5, 0); INSERT INTO GoodsView VALUES ('1004', '6900000001004')");

            Assert.Contains("导入成功", Site.Page(new OrderDataIni(), "/WebForm/OrderDataIni.aspx", "Button1"));
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd") + "01", Site.Scalar("SELECT BatchNumber FROM [Order] WHERE OrderSN = 6001"));
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM [Order] WHERE OrderSN = 5001"));
            Assert.Equal(150L, Site.Scalar("SELECT Integral FROM [Order] WHERE OrderSN = 6001"));
            Assert.Equal("6900000001004", Site.Scalar("SELECT BarCode FROM OrderDetail WHERE ItemID = 9101"));
            Assert.Equal(2L, Site.Scalar("SELECT GoodsNumber FROM OrderDetail WHERE ItemID = 9101"));
            Assert.Equal("围兜", Site.Scalar("SELECT PresentName FROM OrderBrandPresent WHERE OrderSN = 6001"));

            // Button7 with TextBox1 = 6001 reports counts in a text that the test matches only on
            // the fragment '3!=01!=0'.
            Assert.Contains("3!=01!=0", Site.Page(new OrderDataIni(), "/WebForm/OrderDataIni.aspx", "Button7", new NameValueCollection { { "TextBox1", "6001" } }));
        }

        [Fact]
        public void OrderDataToolImportsShopOrdersThatHaveNoLines()
        {
            // Order 6001 has a gift but no lines, and the import must still bring the gift over.
            // Button2 with TextBox1 = 6000 then imports again, after which the gift is still
            // present exactly once.
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, OrderStatus, Consignee) VALUES (2, 6001, '已确认', '王五')");
            Site.Sql("INSERT INTO BackOrderBrandPresent VALUES (9201, 6001, '2001', '围兜', 1)");

            Assert.Contains("导入成功", Site.Page(new OrderDataIni(), "/WebForm/OrderDataIni.aspx", "Button1"));
            Assert.Equal("围兜", Site.Scalar("SELECT PresentName FROM OrderBrandPresent WHERE OrderSN = 6001"));
            Assert.Contains("导入成功", Site.Page(new OrderDataIni(), "/WebForm/OrderDataIni.aspx", "Button2", new NameValueCollection { { "TextBox1", "6000" } }));
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM OrderBrandPresent"));
        }
    }
}
