/*
 * Exercises the member controller's listing, editing, reservation, SMS, export and statistics
 * actions against a freshly built database. Each test starts from the constructor's seed: members
 * 7 and 8, one level row for member 7, and three point entries. It then runs actions through
 * Site.Invoke with a signed-in session. Results are checked on the returned view models and
 * redirect URLs, and also by reading tables back with Scalar, so a test sees both what an action
 * shows and what it stored.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using ElreVio.Controllers;
using welraria.member.admin.Models;
using Xunit;

namespace ElreVio.Tests
{
    public class MemberTests
    {
        /// <summary>
        /// Signed-in session shared by the action calls of one test; a few calls pass a new
        /// FakeSession instead, to show that an action answers without sign-in.
        /// </summary>
        readonly FakeSession session;

        /// <summary>
        /// xUnit makes a new instance per test, so the database is rebuilt before each one. Member
        /// 7 has point entries +1200 and -200, net 1000, and member 8 has 30. Member 7 registered
        /// two days ago and member 8 one day ago.
        /// </summary>
        public MemberTests()
        {
            Site.FreshDatabase();
            session = Site.SignedIn();
            Site.Sql("INSERT INTO MembersInfo (MemberID, Account, PassWord, Email, Mobile, Price, RegisterTime) VALUES (7, 'zhang', 'pw', 'z@x', '138', 0, @p0), (8, 'li', 'pw', 'l@x', '139', 0, @p1)", DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1));
            Site.Sql("INSERT INTO MemberLevel (MemberID, LevelCode, LevelName) VALUES (7, 1, '银卡')");
            Site.Sql("INSERT INTO PointOperDetail (MemberID, OperPoint, OperState, OperRemark, DetailTime) VALUES (7, 1200, '1', '购物', @p0), (7, -200, '0', '兑换', @p0), (8, 30, '1', '购物', @p0)", DateTime.Now);
        }

        /// <summary>
        /// Runs an action on a new MemberController with the shared session; id is the route id,
        /// while query and form carry the request values.
        /// </summary>
        ActionResult Invoke(string action, string id = null, NameValueCollection query = null, NameValueCollection form = null)
        {
            return Site.Invoke(new MemberController(), action, session, id, query, form);
        }

        static object Scalar(string sql)
        {
            return Site.Scalar(sql);
        }

        /// <summary>
        /// The brand argument is written to the MemberId column, which is where CategoryList and
        /// the other brand-keyed calls find it. GoodsName is built from the goods id, and Number is
        /// always 1.
        /// </summary>
        static void Reserve(int rid, string state, string goodsId, int brand, string mobile, DateTime date)
        {
            Site.Sql("INSERT INTO MemberReserve (RID, state, ReserveDate, MemberId, GoodsId, GoodsName, Number, Mobile) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1, @p6)",
                rid, state, date, brand, goodsId, "商品" + goodsId, mobile);
        }

        [Fact]
        public void MembersAreFoundByAccountOrIdWithPointsAndLevel()
        {
            // Member 7's total of 1000 is the sum of both its entries, 1200 + (-200), whatever
            // their OperState.
            var all = (MemberInfoModel)((ViewResult)Invoke("MemberShow")).Model;
            Assert.Equal(new[] { "li", "zhang" }, all.listMemberInfo.Select(m => m.memberInfo.Account));
            var zhang = all.listMemberInfo.Single(m => m.memberInfo.MemberID == 7);
            Assert.Equal(1000, zhang.point);
            Assert.Equal("银卡", zhang.levelName);

            // A numeric search text matches the member id.
            var byId = (MemberInfoModel)((ViewResult)Invoke("MemberShow", query: new NameValueCollection { { "SearchQuery", "8" } })).Model;
            Assert.Equal(new[] { "li" }, byId.listMemberInfo.Select(m => m.memberInfo.Account));

            // Member 1 is added so that the account search has a third member it must leave out.
            Site.Sql("INSERT INTO MembersInfo (MemberID, Account, PassWord, Email, Mobile, Price, RegisterTime) VALUES (1, 'wang', 'pw', 'w@x', '136', 0, @p0)", DateTime.Now.AddDays(-3));
            // Non-numeric text matches by account.
            var byAccount = (MemberInfoModel)((ViewResult)Invoke("MemberShow", query: new NameValueCollection { { "SearchQuery", "li" } })).Model;
            Assert.Equal(new[] { "li" }, byAccount.listMemberInfo.Select(m => m.memberInfo.Account));
        }

        [Fact]
        public void MemberIsEditedAndDeletedWithItsLevel()
        {
            // The member to update is found by Account, not by an id; Phone is posted empty.
            var form = new NameValueCollection { { "Account", "zhang" }, { "PassWord", "new" }, { "RealName", "张三" }, { "Sex", "男" }, { "Email", "z@y" }, { "Mobile", "137" }, { "Phone", "" }, { "PostCode", "266000" }, { "Address", "香港路" } };
            var saved = (ViewResult)Invoke("MemberDetails", form: form);
            Assert.Equal("MemberMessage", saved.ViewName);
            Assert.Equal("更新成功!!!", saved.ViewData["Message"]);
            // Reading the saved values back shows that the form reached member 7's row.
            Assert.Equal("张三:137", Scalar("SELECT RealName || ':' || Mobile FROM MembersInfo WHERE MemberID = 7"));
            // An account with no row gets the not-found message instead of an update.
            form["Account"] = "nobody";
            Assert.Equal("没有此会员!!!", ((ViewResult)Invoke("MemberDetails", form: form)).ViewData["Message"]);

            Assert.Equal("删除成功!!!", ((ViewResult)Invoke("DeleteMember", query: new NameValueCollection { { "MemberID", "7" } })).ViewData["Message"]);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM MembersInfo WHERE MemberID = 7"));
            // Deleting the member also removes its MemberLevel row, the only one seeded, so the
            // whole table ends up empty.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM MemberLevel"));
            // MemberMessage returns a view even for a new, signed-out session.
            Assert.IsType<ViewResult>(Site.Invoke(new MemberController(), "MemberMessage", new FakeSession()));
        }

        [Fact]
        public void ReservationsAreHandledDeletedAndKept()
        {
            // Reservation 1 is new and reservation 2 is four months old; type 0 lists both, so the
            // list does not filter by age.
            Reserve(1, "0", "G1", 5, "131", DateTime.Now);
            Reserve(2, "0", "G2", 5, "132", DateTime.Now.AddMonths(-4));
            var fresh = (MemberReserveModel)((ViewResult)Invoke("ReserveList", query: new NameValueCollection { { "type", "0" } })).Model;
            Assert.Equal(2, fresh.listReserves.Count);

            // sid sets the state: reservation 1 moves from 0 to 1, and the redirect goes to the
            // list of type 1.
            var back = (RedirectResult)Invoke("HandleReserve", query: new NameValueCollection { { "rid", "1" }, { "sid", "1" } });
            Assert.Equal("http://127.0.0.1:8080/Member/ReserveList?type=1", back.Url);
            Assert.Equal("1", Scalar("SELECT state FROM MemberReserve WHERE RID = 1"));

            // DeleteReserve takes no parameters and removes one of the two rows. DelReserve then
            // removes RID 1 and leaves none, so the row DeleteReserve removed is the older RID 2.
            Invoke("DeleteReserve");
            Assert.Equal(1L, Scalar("SELECT count(*) FROM MemberReserve"));
            Invoke("DelReserve", query: new NameValueCollection { { "rid", "1" } });
            Assert.Equal(0L, Scalar("SELECT count(*) FROM MemberReserve"));

            // DeleteView for today still lists both removed reservations, so deletion keeps a
            // record of them.
            var deleted = (DeleteModel)((ViewResult)Invoke("DeleteView", query: new NameValueCollection { { "begintime", DateTime.Now.ToString("yyyy-MM-dd") } })).Model;
            Assert.Equal(new[] { 1, 2 }, deleted.listReserves.Select(r => r.RID).OrderBy(n => n));
        }

        [Fact]
        public void BookedReservationsAreGroupedNoticedAndCleared()
        {
            // Brands 5 and 6; all three reservations have state 1, two of them on goods G1 under
            // brand 5 and one on G2 under brand 6.
            Site.Sql("INSERT INTO Brand (BrandID, BrandName) VALUES (5, '美赞臣'), (6, '雅培')");
            Reserve(1, "1", "G1", 5, "131", DateTime.Now);
            Reserve(2, "1", "G1", 5, "132", DateTime.Now);
            Reserve(3, "1", "G2", 6, "133", DateTime.Now);
            // The brand list covers every brand, while resList holds only brand 5's goods grouped
            // by goods: G1 with its two reservations.
            var byBrand = (CategoryModel)((ViewResult)Invoke("CategoryList", "5")).Model;
            Assert.Equal(new[] { "美赞臣", "雅培" }, byBrand.cateList.Select(c => c.name).OrderBy(n => n));
            Assert.Equal("G1:2", byBrand.resList.Single().GoodSN + ":" + byBrand.resList.Single().MemberNum);

            // Both mobiles of the G1 reservations under brand 5.
            var phones = (PhoneModel)((ViewResult)Invoke("ReservePhone", query: new NameValueCollection { { "gid", "G1" }, { "cid", "5" } })).Model;
            Assert.Equal(new[] { "131", "132" }, phones.listSend);

            // The stub records sent messages in sms.txt beside the store file.
            var sms = Path.Combine(Path.GetDirectoryName(Stubs.Store.FilePath), "sms.txt");
            // The posted phone list ends with a comma; the recorded line ends with the phones,
            // without that comma, and the text, separated by tabs.
            var sent = (RedirectResult)Invoke("PhoneSender", form: new NameValueCollection { { "MemberPhone", "131,132," }, { "MText", "到货了" }, { "cid", "5" } });
            Assert.Equal("/Member/SendSuccess?cid=5", sent.Url);
            Assert.EndsWith("\t131,132\t到货了", File.ReadAllText(sms).Trim());
            // SendSuccess hands cid back in its model and needs no sign-in.
            Assert.Equal("5", ((ResultModel)((ViewResult)Site.Invoke(new MemberController(), "SendSuccess", new FakeSession(), query: new NameValueCollection { { "cid", "5" } })).Model).cid);

            // Changing G1 under brand 5 to state 2 removes its reservations.
            Invoke("BatchChange", query: new NameValueCollection { { "gid", "G1" }, { "sid", "2" }, { "cid", "5" } });
            Assert.Equal(0L, Scalar("SELECT count(*) FROM MemberReserve WHERE GoodsId = 'G1'"));
        }

        [Fact]
        public void PhoneListIsDownloadedAsAFile()
        {
            // SetMemberExcel writes its file under the Excel folder of the base directory, which
            // has to exist first.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Excel"));
            var controller = new MemberController();
            // The phone key appears twice, giving two values.
            Site.Invoke(controller, "SetMemberExcel", session, query: new NameValueCollection { { "phone", "131" }, { "phone", "132" } });
            var response = (FakeResponse)controller.HttpContext.Response;
            // The file holds one mobile per line in GB2312 encoding and is sent as an attachment.
            Assert.Equal(new[] { "131", "132" }, File.ReadAllLines(response.WrittenFile, System.Text.Encoding.GetEncoding("gb2312")));
            Assert.StartsWith("attachment;filename=", response.Appended["Content-Disposition"]);
        }

        [Fact]
        public void LevelPointsOrdersAndStatistics()
        {
            // Member 7 has a level row and 1000 points; member 8 has no level row and gets the
            // message instead.
            var level = (ViewResult)Invoke("MemberLevel", form: new NameValueCollection { { "uid", "7" } });
            Assert.Equal("银卡:1000", ((LevelModel)level.Model).memberLevel.LevelName + ":" + ((LevelModel)level.Model).memberIntegral);
            Assert.Equal("没有此会员的信息", ((ViewResult)Invoke("MemberLevel", form: new NameValueCollection { { "uid", "8" } })).ViewData["Message"]);

            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, UserID, OrderStatus, AddTime) VALUES (1, 5001, 7, '完成', @p0), (2, 5002, 7, '待确认', @p0), (3, 5003, 8, '配货中', @p0)", DateTime.Now);
            // Of member 7's two orders only 5001 is listed, and 5002 differs from it only in
            // status; order 3 belongs to member 8.
            var orders = (OrderModel)((ViewResult)Invoke("MemberOrders", query: new NameValueCollection { { "MemberID", "7" } })).Model;
            Assert.Equal(new[] { 5001 }, orders.listOrder.Select(o => o.OrderSN));

            // Sixteen level codes, 0 to 15, with minimum amounts 0, 100 and so on up to 1500.
            for (int code = 0; code <= 15; code++)
                Site.Sql("INSERT INTO LevelConfig (LevelCode, LevelName, MinAmount) VALUES (@p0, @p1, @p2)", code, "L" + code, code * 100);
            var levels = (MemberLevelModel)((ViewResult)Invoke("getAllMemberLevel")).Model;
            // Every configured level is returned, and code 1 counts one member, member 7.
            Assert.Equal(16, levels.memberLevelItem.Count);
            Assert.Equal(1, levels.memberLevelItem.Single(l => l.LevelCode == 1).LevelNum);

            var bands = (MemberPointModel)((ViewResult)Invoke("getAllMemberPoint")).Model;
            // Four point bands, with one member in each of the first two and none in the last two.
            Assert.Equal(new[] { 1, 1, 0, 0 }, bands.listMemberPointItem.Select(b => b.PointNum));

            // Member 7's history holds both of its entries, and member 8's entry is left out.
            var history = (PointDetailModel)((ViewResult)Invoke("PointDetail", "7")).Model;
            Assert.Equal(2, history.listPoint.Count);
        }
    }
}
