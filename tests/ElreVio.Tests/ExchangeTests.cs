/*
 * Drives the exchange and gift controllers against a fresh database per test, seeding rows with
 * raw SQL through Site and reading results back with scalar queries. The tests follow the
 * workflows: a member's application is listed, then accepted or refused, turned into an
 * ExchangeOrder, dispatched to a driver and closed. Gift exchanges are repriced and confirmed, and
 * gifts are created, edited and deleted together with their image files. Failures are forced with
 * SQLite triggers that RAISE(ABORT) on insert or update, and the tests check that the controllers
 * report them and leave no follow-on rows. One signed-in session, made in the constructor, is
 * passed to every Invoke of a test.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Mvc;
using ElreVio.Controllers;
using ElreVio.Models.Exchange;
using ElreVio.Models.ExchangeGift;
using Xunit;

namespace ElreVio.Tests
{
    /// <summary>Returns and exchanges, gift exchanges and the gift catalogue.</summary>
    public class ExchangeTests
    {
        /// <summary>
        /// Created once per test in the constructor and passed by Invoke, so every controller call
        /// in a test runs as the same signed-in operator.
        /// </summary>
        readonly FakeSession session;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts from an empty database
        /// holding only the district chain and one operator.
        /// </summary>
        public ExchangeTests()
        {
            Site.FreshDatabase();
            session = Site.SignedIn();
            // Province 37, city 3702 and district 370211 match the provinceID, cityID and areaID
            // that Application writes, which is how detail and print models resolve the district
            // name the tests assert.
            Site.Sql("INSERT INTO District (AreaCode, AreaName) VALUES ('37', '山东省'), ('3702', '青岛市'), ('370211', '黄岛区')");
            // The only operator, so the dispatch page in ExchangeOrderIsDispatchedOnceAndClosed
            // must list exactly this one.
            Site.Sql("INSERT INTO Operator (op_name, op_limit, RealName) VALUES ('甲', '1', '甲')");
        }

        /// <summary>A member's application: CType 0 return, 1 exchange.</summary>
        static void Application(int id, int orderSn, string ctype, int takeType = 1, int state = 0)
        {
            // Every application is one unit of goods 1001 at price 50 and total 50 for user 7;
            // state defaults to 0, the state the List filter and the accept actions start from.
            Site.Sql("INSERT INTO ShopExchangeOrder (ID, OrderSn, GoodsSn, GoodsName, GoodsNumber, AllTotal, TakeType, Consignee, Mobile, Phone, Address, Description, State, OID, AddTime, UserID, provinceID, cityID, areaID, CType, Price) "
                + "VALUES (@p0, @p1, '1001', '奶粉', 1, 50, @p2, '张三', '138', '', '香港路1号', '破损', @p3, 0, @p4, 7, 37, 3702, 370211, @p5, 50)", id, orderSn, takeType, state, DateTime.Now, ctype);
        }

        static object Scalar(string sql, params object[] args)
        {
            return Site.Scalar(sql, args);
        }

        /// <summary>
        /// The id argument goes to Site.Invoke as the action's id; query and form fill the request
        /// collections.
        /// </summary>
        ActionResult Invoke(Controller controller, string action, string id = null, NameValueCollection query = null, NameValueCollection form = null)
        {
            return Site.Invoke(controller, action, session, id, query, form);
        }

        /// <summary>
        /// Form posted by AgreeQuit and AgreeChange: eid is the application ID, orderSn the order
        /// it belongs to, and shippFie a shipping fee of 10 that shows up in the exchange order's
        /// Price.
        /// </summary>
        static NameValueCollection Accept(int id, int orderSn)
        {
            return new NameValueCollection { { "eid", id.ToString() }, { "orderSn", orderSn.ToString() }, { "shippFie", "10" } };
        }

        [Fact]
        public void ApplicationsAreListedByStateAndShown()
        {
            // Application 2 is seeded in state 9, so filtering by state 0 leaves only ID 1; the
            // detail then resolves areaID 370211 to the district name.
            Application(1, 5001, "0");
            Application(2, 5002, "1", state: 9);
            var open = (ListChangeModel)((ViewResult)Invoke(new ExchangeController(), "List", query: new NameValueCollection { { "state", "0" } })).Model;
            Assert.Equal(new[] { 1 }, open.listExchangeOrde.Select(e => e.ID));
            var detail = (ApplyDetailModel)((ViewResult)Invoke(new ExchangeController(), "ApplyDetail", "1")).Model;
            Assert.Equal("黄岛区", detail.addressModel.cou);
        }

        /// <summary>
        /// Two returns on order 5001 must share one ExchangeOrder. The first acceptance creates it
        /// with Price -40 (the 50 of goods less the fee of 10, negated) and moves application 1 to
        /// state 2.
        /// </summary>
        [Fact]
        public void AcceptedReturnsGoIntoTheOpenExchangeOrderOfTheirOrder()
        {
            Application(1, 5001, "0");
            Application(2, 5001, "0");
            Assert.Equal("List", ((RedirectToRouteResult)Invoke(new ExchangeController(), "AgreeQuit", form: Accept(1, 5001))).RouteValues["action"]);
            Assert.Equal(2L, Scalar("SELECT State FROM ShopExchangeOrder WHERE ID = 1"));
            Assert.Equal(-40.0, Convert.ToDouble(Scalar("SELECT Price FROM ExchangeOrder WHERE RelatedOrderID = 5001")));

            // The second acceptance adds another TType '0' line to the same exchange order instead
            // of a new one, and AllTotal becomes -100, both units of 50 negated.
            Invoke(new ExchangeController(), "AgreeQuit", form: Accept(2, 5001));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM ExchangeOrder"));
            Assert.Equal(2L, Scalar("SELECT count(*) FROM ExchangeOrderDetail WHERE TType = '0'"));
            Assert.Equal(-100.0, Convert.ToDouble(Scalar("SELECT AllTotal FROM ExchangeOrder")));
        }

        [Fact]
        public void AcceptedExchangeTakesReplacementGoods()
        {
            // CType 1 marks an exchange: AgreeChange redirects to AddExchangeOrder with the new
            // ExchangeID, whose view model is just that ID in a list.
            Application(1, 5001, "1");
            var next = (RedirectResult)Invoke(new ExchangeController(), "AgreeChange", form: Accept(1, 5001));
            string exchangeId = (string)Scalar("SELECT ExchangeID FROM ExchangeOrder");
            Assert.Equal("/Exchange/AddExchangeOrder?eid=" + exchangeId, next.Url);
            Assert.Equal(new[] { exchangeId }, (List<string>)((ViewResult)Invoke(new ExchangeController(), "AddExchangeOrder", query: new NameValueCollection { { "eid", exchangeId } })).Model);

            // The handler answers "1" after adding replacement goods as a TType '2' line: 2 items
            // at 30 give TAllTotal 60. For an eid that matches no exchange order it answers "0".
            Assert.Equal("1", Site.Handle(new AjaxService.AddExchangeOrderDetail(), "/AjaxService/AddExchangeOrderDetail.ashx?eid=" + exchangeId + "&goods_name=" + HttpUtility.UrlEncode("奶粉") + "&goods_sn=1002&itemCount=2&price=30"));
            Assert.Equal(60.0, Convert.ToDouble(Scalar("SELECT TAllTotal FROM ExchangeOrderDetail WHERE TType = '2'")));
            Assert.Equal("0", Site.Handle(new AjaxService.AddExchangeOrderDetail(), "/AjaxService/AddExchangeOrderDetail.ashx?eid=none&goods_sn=1&itemCount=1&price=1"));
        }

        /// <summary>The member service refuses to save an application, as when it cannot be reached.</summary>
        static void MemberServiceRefuses()
        {
            // Aborts every UPDATE of ShopExchangeOrder, so any state change of an application
            // fails while inserts and reads still work.
            Site.Sql("CREATE TRIGGER Refused BEFORE UPDATE ON ShopExchangeOrder BEGIN SELECT RAISE(ABORT, 'service unavailable'); END");
        }

        [Fact]
        public void AcceptedApplicationsMakeNoExchangeOrderWhenTheMemberServiceCannotSaveThem()
        {
            // With application updates blocked, AgreeQuit and AgreeChange render the Success view
            // instead of redirecting, and neither leaves an ExchangeOrder behind.
            Application(1, 5001, "0");
            Application(2, 5002, "1");
            MemberServiceRefuses();
            Assert.Equal("Success", ((ViewResult)Invoke(new ExchangeController(), "AgreeQuit", form: Accept(1, 5001))).ViewName);
            Assert.Equal("Success", ((ViewResult)Invoke(new ExchangeController(), "AgreeChange", form: Accept(2, 5002))).ViewName);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM ExchangeOrder"));
        }

        [Fact]
        public void ApplicationsAreRefusedAndReminded()
        {
            Application(1, 5001, "0");
            Application(2, 5002, "0", takeType: 3);
            // Cancel stores state 9 and the posted reason in Explained; RemindedUser, given
            // application 2 (seeded with takeType 3), sets its state to 3 and redirects back to
            // List.
            Invoke(new ExchangeController(), "Cancel", form: new NameValueCollection { { "eid", "1" }, { "Explained", "已过退货期" } });
            Assert.Equal("9:已过退货期", Scalar("SELECT State || ':' || Explained FROM ShopExchangeOrder WHERE ID = 1"));
            Assert.Equal("List", ((RedirectToRouteResult)Invoke(new ExchangeController(), "RemindedUser", query: new NameValueCollection { { "eid", "2" } })).RouteValues["action"]);
            Assert.Equal(3L, Scalar("SELECT State FROM ShopExchangeOrder WHERE ID = 2"));
        }

        [Fact]
        public void ExchangeOrderIsDispatchedOnceAndClosed()
        {
            // Full life of one return. The exchange order starts in state 0, is dispatched to a
            // driver with an express number, and is then closed with the amount actually
            // collected.
            Application(1, 5001, "0");
            Invoke(new ExchangeController(), "AgreeQuit", form: Accept(1, 5001));
            long cid = (long)Scalar("SELECT ID FROM ExchangeOrder");
            var list = (ListLocalChangeModel)((ViewResult)Invoke(new ExchangeController(), "ExchangeOrderList", query: new NameValueCollection { { "state", "0" } })).Model;
            Assert.Single(list.listExchangeOrde);
            // The print sheet resolves the district and carries the single return line created by
            // AgreeQuit.
            var sheet = (SendChangeModel)((ViewResult)Invoke(new ExchangeController(), "PrintChangeOrder", query: new NameValueCollection { { "cid", cid.ToString() } })).Model;
            Assert.Equal("黄岛区", sheet.addressModel.cou);
            Assert.Single(sheet.listTuiModel);
            Assert.Equal("甲", ((SendChangeModel)((ViewResult)Invoke(new ExchangeController(), "SendChangeOrders", query: new NameValueCollection { { "cid", cid.ToString() } })).Model).listOper.Single().RealName);

            // The orderSN key carries the exchange order's ID (cid), not the member's order
            // number.
            var dispatch = new NameValueCollection { { "orderSN", cid.ToString() }, { "dirverName", "甲" }, { "ExpressId", "K1" } };
            // Dispatch inserts a TakeExchangeOrder row marked '已发' with KID K1 and moves the
            // exchange order to state "2".
            Assert.Equal("ExchangeOrderList", ((RedirectToRouteResult)Invoke(new ExchangeController(), "SendChangeOrders", form: dispatch)).RouteValues["action"]);
            Assert.Equal("已发:K1", Scalar("SELECT State || ':' || KID FROM TakeExchangeOrder"));
            Assert.Equal("2", Scalar("SELECT State FROM ExchangeOrder"));

            // Called with only an id, DefineChangeOrder renders its page. Posted with cid and
            // ActualTotal 40, it sets the exchange order to "1", the pickup row to '已完' with 40,
            // and the application to state 1.
            Assert.IsType<ViewResult>(Invoke(new ExchangeController(), "DefineChangeOrder", cid.ToString()));
            Invoke(new ExchangeController(), "DefineChangeOrder", form: new NameValueCollection { { "cid", cid.ToString() }, { "ActualTotal", "40" } });
            Assert.Equal("1", Scalar("SELECT State FROM ExchangeOrder"));
            Assert.Equal("已完:40", Scalar("SELECT State || ':' || CAST(ActualTotal AS INTEGER) FROM TakeExchangeOrder"));
            Assert.Equal(1L, Scalar("SELECT State FROM ShopExchangeOrder WHERE ID = 1"));
            var detail = (ChangeOrderDetailModel)((ViewResult)Invoke(new ExchangeController(), "ExchangeOrderDetail", cid.ToString())).Model;
            Assert.Equal(cid, detail.exOrder.ID);
            Assert.IsType<ViewResult>(Invoke(new ExchangeController(), "Define"));
        }

        [Fact]
        public void DispatchAndPickupThatCannotBeSavedAreReported()
        {
            Application(1, 5001, "0");
            Invoke(new ExchangeController(), "AgreeQuit", form: Accept(1, 5001));
            long cid = (long)Scalar("SELECT ID FROM ExchangeOrder");
            var dispatch = new NameValueCollection { { "orderSN", cid.ToString() }, { "dirverName", "甲" }, { "ExpressId", "K1" } };
            // An insert trigger on TakeExchangeOrder makes dispatch fail: the view carries the
            // error message and the exchange order stays in state "0".
            Site.Sql("CREATE TRIGGER Full BEFORE INSERT ON TakeExchangeOrder BEGIN SELECT RAISE(ABORT, 'database or disk is full'); END");
            var failed = (ViewResult)Invoke(new ExchangeController(), "SendChangeOrders", form: dispatch);
            Assert.Equal("拿货出错！", failed.ViewData["Message"]);
            Assert.Equal("0", Scalar("SELECT State FROM ExchangeOrder"));

            Site.Sql("DROP TRIGGER Full");
            // With the trigger dropped, dispatch succeeds and the exchange order reaches state
            // "2". Both later pickups must fail without closing it.
            Invoke(new ExchangeController(), "SendChangeOrders", form: dispatch);
            var pickup = new NameValueCollection { { "cid", cid.ToString() }, { "ActualTotal", "40" } };
            // The first pickup fails on the TakeExchangeOrder update, the second on the
            // application update that MemberServiceRefuses blocks. Both render Success, and the
            // exchange order stays in state "2".
            Site.Sql("CREATE TRIGGER Full BEFORE UPDATE ON TakeExchangeOrder BEGIN SELECT RAISE(ABORT, 'database or disk is full'); END");
            Assert.Equal("Success", ((ViewResult)Invoke(new ExchangeController(), "DefineChangeOrder", form: pickup)).ViewName);
            Site.Sql("DROP TRIGGER Full");
            MemberServiceRefuses();
            Assert.Equal("Success", ((ViewResult)Invoke(new ExchangeController(), "DefineChangeOrder", form: pickup)).ViewName);
            Assert.Equal("2", Scalar("SELECT State FROM ExchangeOrder"));
        }

        [Fact]
        public void GiftExchangesAreListedRepricedConfirmedAndPrinted()
        {
            // A gift exchange in state '0' with fare 0. Change sets Fare to 12, Confirm sets State
            // to "1", and Print carries the row by ID.
            Site.Sql("INSERT INTO MemberExchange (ID, MemberID, GiftsSN, GiftsName, Number, Integral, Consignee, Address, Mobile, State, AddTime, Fare) VALUES (1, 7, 'G1', '玩具熊', 1, 800, '张三', '香港路', '138', '0', @p0, 0)", DateTime.Now);
            var list = (ExchangeModel)((ViewResult)Invoke(new ExchangeGiftController(), "List")).Model;
            Assert.Single(list.listGift);
            Assert.Equal("玩具熊", ((ExchangeDetail)((ViewResult)Invoke(new ExchangeGiftController(), "Detail", "1")).Model).exchange.GiftsName);
            Invoke(new ExchangeGiftController(), "Change", form: new NameValueCollection { { "id", "1" }, { "Fare", "12" } });
            Assert.Equal(12.0, Convert.ToDouble(Scalar("SELECT Fare FROM MemberExchange")));
            Invoke(new ExchangeGiftController(), "Confirm", "1");
            Assert.Equal("1", Scalar("SELECT State FROM MemberExchange"));
            Assert.Equal(1, ((PrintModel)((ViewResult)Invoke(new ExchangeGiftController(), "Print", "1")).Model).exchange.ID);
        }

        [Fact]
        public void AGiftEditThatFailsIsNotSavedWithTheNextAdminsEdit()
        {
            Site.Sql("INSERT INTO MemberGifts (ID, GiftsName, GiftsSN, GiftNum, Integral, Weight) VALUES (1, '玩具熊', 'G1', 5, 800, 0.5), (2, '小车', 'G2', 5, 800, 0.5)");
            // Weight '半斤' is not a number, so UpdateDetail throws FormatException before saving.
            Assert.ThrowsAny<FormatException>(() => Invoke(new GiftController(), "UpdateDetail", form: new NameValueCollection { { "ID", "1" }, { "GiftsSN", "G1" }, { "GiftsName", "大熊" }, { "GiftNum", "3" }, { "Integral", "900" }, { "Weight", "半斤" } }));
            // An unrelated edit of gift 2 must not write gift 1's rejected name and integral along
            // with its own change, so gift 1 keeps its original values.
            Invoke(new GiftController(), "UpdateCondition", form: new NameValueCollection { { "ID", "2" }, { "HelpContent", "新说明" } });
            Assert.Equal("玩具熊:800", Scalar("SELECT GiftsName || ':' || Integral FROM MemberGifts WHERE ID = 1"));
        }

        [Fact]
        public void GiftsAreAddedEditedReimagedAndDeletedWithTheirImages()
        {
            // the image service stand-in as Web.config configures it, at the address the client uses
            var host = new ServiceHost(typeof(Stubs.ProductImage), new Uri("http://127.0.0.1:8080/ProductImage.svc"));
            // The controller's image client connects to this host; host.Close in the finally block
            // frees the port even when an assertion fails.
            host.Open();
            try
            {
                // Images for gift G9 go under the folder zengG9 in the application's base
                // directory, saved as the SN plus the upload's extension: bear.png becomes G9.png.
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GoodsImg", "zengG9");
                var add = new NameValueCollection { { "GiftsSN", "G9" }, { "GiftsName", "玩具熊" }, { "GiftNum", "5" }, { "Integral", "800" }, { "Weight", "0.5" }, { "HelpContent", "说明" } };
                var files = new Dictionary<string, byte[]> { { "bear.png", new byte[] { 1, 2, 3 } } };
                // Files are handed to Site.Invoke as the uploaded files of the request.
                Assert.Equal("List", ((RedirectToRouteResult)Site.Invoke(new GiftController(), "Add", session, form: add, files: files)).RouteValues["action"]);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "G9.png")));
                long id = (long)Scalar("SELECT ID FROM MemberGifts WHERE GiftsSN = 'G9'");
                Assert.Equal("G9.png", ((DetailModel)((ViewResult)Invoke(new GiftController(), "Detail", id.ToString())).Model).gift.ImageUrl);
                // isSn reports false while gift G9 exists and true after it is deleted.
                Assert.False(new GiftController().isSn("G9"));

                // Weight 1 parses, so this edit is saved, unlike the one in
                // AGiftEditThatFailsIsNotSavedWithTheNextAdminsEdit.
                Invoke(new GiftController(), "UpdateDetail", form: new NameValueCollection { { "ID", id.ToString() }, { "GiftsSN", "G9" }, { "GiftsName", "大熊" }, { "GiftNum", "3" }, { "Integral", "900" }, { "Weight", "1" } });
                Invoke(new GiftController(), "UpdateCondition", form: new NameValueCollection { { "ID", id.ToString() }, { "HelpContent", "新说明" } });
                Assert.Equal("大熊:900:新说明", Scalar("SELECT GiftsName || ':' || Integral || ':' || GiftDetail FROM MemberGifts"));
                // UpdateImage overwrites the same G9.png with the new bytes.
                Site.Invoke(new GiftController(), "UpdateImage", session, form: new NameValueCollection { { "SN", "G9" } }, files: new Dictionary<string, byte[]> { { "bear.png", new byte[] { 9 } } });
                Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(Path.Combine(folder, "G9.png")));
                Assert.Single(((GiftModel)((ViewResult)Invoke(new GiftController(), "List")).Model).listGift);

                // Delete removes the row and the whole image folder.
                Invoke(new GiftController(), "Delete", id.ToString());
                Assert.Equal(0L, Scalar("SELECT count(*) FROM MemberGifts"));
                Assert.False(Directory.Exists(folder));
                Assert.True(new GiftController().isSn("G9"));
            }
            finally
            {
                host.Close();
            }
        }
    }
}
