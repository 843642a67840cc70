/*
 * Covers the evaluation and consultation admin pages, the online payment confirmation pages, and
 * the ChinaPay refund web forms. Each test rebuilds the database and signs in a session, and most
 * then drive a controller action through Site.Invoke with query or form values and inspect the
 * model or redirect that comes back. Gateways puts an HTTP listener on the payment gateways'
 * configured address so that FinanceController.AutoPosting gets real HTTP answers. Those answers
 * come either from the stub Alipay handler, which reads the static PaymentGateways.Paid set, or
 * from fixed Alipay and IPS XML. The refund tests check the redirect URLs that the entry pages
 * build, and what the submit and return pages show.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using ElreVio.Controllers;
using Xunit;
using EvaluateModels = welraria.evaluate.admin.Models.EvaluateModel;
using ConsultModels = welraria.evaluate.admin.Models.ConsultModel;

namespace ElreVio.Tests
{
    /// <summary>Evaluations, consultations and online payments.</summary>
    public class CommunityTests
    {
        /// <summary>
        /// Signed in anew for each test. Only the test that checks the login redirect passes an
        /// unsigned FakeSession instead.
        /// </summary>
        readonly FakeSession session;

        public CommunityTests()
        {
            Site.FreshDatabase();
            session = Site.SignedIn();
        }

        /// <summary>
        /// Passes this test's signed-in session, so the tests only need to give the action name and
        /// its values.
        /// </summary>
        ActionResult Invoke(Controller controller, string action, NameValueCollection query = null, NameValueCollection form = null, string id = null)
        {
            return Site.Invoke(controller, action, session, id, query, form);
        }

        static object Scalar(string sql)
        {
            return Site.Scalar(sql);
        }

        [Fact]
        public void EvaluationsAreFilteredByScoreRepliedAndDeleted()
        {
            Site.Sql("INSERT INTO Evaluate (eid, MemberID, OrderId, GoodsID, GoodsScore, Content, CommentTime) VALUES (1, 7, 5001, 'G1', 5, '好', @p0), (2, 7, 5001, 'G2', 3, '一般', @p0), (3, 8, 5002, 'G1', 1, '差', @p0)", DateTime.Now);
            // Lists the eids that EvaluatesShow returns for a CType value, sorted so the
            // comparison does not depend on row order.
            Func<string, int[]> byScore = type => ((EvaluateModels.EvaluateShowModel)((ViewResult)Invoke(new EvaluatesController(), "EvaluatesShow", new NameValueCollection { { "CType", type } })).Model).listItem.Select(e => e.eid).OrderBy(n => n).ToArray();
            // With the rows above, "1" gives the score-5 row, "0" the score-3 row and "11" the
            // score-1 row. An empty CType gives all three.
            Assert.Equal(new[] { 1 }, byScore("1"));
            Assert.Equal(new[] { 2 }, byScore("0"));
            Assert.Equal(new[] { 3 }, byScore("11"));
            Assert.Equal(new[] { 1, 2, 3 }, byScore(""));

            Assert.Equal(3, ((EvaluateModels.CanReplyModel)((ViewResult)Invoke(new EvaluatesController(), "CanReply")).Model).listEvaluate.Count);
            Assert.Equal("好", ((EvaluateModels.EvaluateIdModel)((ViewResult)Invoke(new EvaluatesController(), "AddReply", new NameValueCollection { { "eid", "1" } })).Model).evaluate.Content);
            // Without form values the action shows the evaluation. With eid and ReplyContent
            // posted it stores the reply and shows the 'Success' view.
            var done = (ViewResult)Invoke(new EvaluatesController(), "AddReply", form: new NameValueCollection { { "eid", "1" }, { "ReplyContent", "谢谢" } });
            Assert.Equal("Success", done.ViewName);
            Assert.Equal("2:谢谢", Scalar("SELECT rid || ':' || ReplyContent FROM WelraRiaReplys WHERE eid = 1"));
            // The replied evaluation drops out of the list waiting for a reply, leaving 2 of 3.
            Assert.Equal(2, ((EvaluateModels.CanReplyModel)((ViewResult)Invoke(new EvaluatesController(), "CanReply")).Model).listEvaluate.Count);

            Invoke(new EvaluatesController(), "DeleteReply", new NameValueCollection { { "eid", "1" } });
            Assert.Equal(0L, Scalar("SELECT count(*) FROM WelraRiaReplys"));
            Invoke(new EvaluatesController(), "DeleteEvaluate", new NameValueCollection { { "eid", "3" } });
            Assert.Equal(2L, Scalar("SELECT count(*) FROM Evaluate"));
            Assert.IsType<ViewResult>(Invoke(new EvaluatesController(), "Index"));
        }

        [Fact]
        public void ReplyPostedWithoutSignInGoesToTheLoginAndIsNotStored()
        {
            Site.Sql("INSERT INTO Evaluate (eid, MemberID, OrderId, GoodsID, GoodsScore, Content, CommentTime) VALUES (1, 7, 5001, 'G1', 5, '好', @p0)", DateTime.Now);
            // An unsigned session is redirected to AdminLogin, and the count below shows the
            // posted reply was not stored.
            var result = (RedirectToRouteResult)Site.Invoke(new EvaluatesController(), "AddReply", new FakeSession(), form: new NameValueCollection { { "eid", "1" }, { "ReplyContent", "谢谢" } });
            Assert.Equal("AdminLogin", result.RouteValues["action"]);
            Assert.Equal(0L, Scalar("SELECT count(*) FROM WelraRiaReplys"));
        }

        [Fact]
        public void EvaluationsAndConsultationsShowTheRowsAsTheyAreNow()
        {
            Site.Sql("INSERT INTO Evaluate (eid, MemberID, OrderId, GoodsID, GoodsScore, Content, CommentTime) VALUES (1, 7, 5001, 'G1', 5, '好', @p0)", DateTime.Now);
            Site.Sql("INSERT INTO Consult (ConsultID, MemberID, GoodsID, Content, ConsultTime, State) VALUES (1, 7, 'G1', '有货吗', @p0, 0)", DateTime.Now);
            // Both are functions so that every call runs the action again and reads the rows as
            // they are at that moment.
            Func<string> content = () => ((EvaluateModels.EvaluateShowModel)((ViewResult)Invoke(new EvaluatesController(), "EvaluatesShow")).Model).listItem.Single().Content;
            Func<int> waiting = () => ((ConsultModels.CanReplyModel)((ViewResult)Invoke(new ConsultsController(), "CanReply")).Model).listConsult.Count;
            Assert.Equal("好", content());
            Assert.Equal(1, waiting());
            // the member changes the evaluation, and the consultation is answered, in the shop's services
            Site.Sql("UPDATE Evaluate SET Content = '很好' WHERE eid = 1");
            Site.Sql("UPDATE Consult SET State = 1 WHERE ConsultID = 1");
            Assert.Equal("很好", content());
            Assert.Equal(0, waiting());
        }

        [Fact]
        public void MallScoresAreListedAndDeleted()
        {
            Site.Sql("INSERT INTO MallScores (sid, MemberID, Score, Content, Created) VALUES (1, 7, 5, '不错', @p0), (2, 8, 2, '慢', @p0)", DateTime.Now);
            Assert.Equal(2, ((EvaluateModels.ScoreShowModel)((ViewResult)Invoke(new EvaluatesController(), "ScoreShow")).Model).listScores.Count);
            // Deleting a score redirects back to the ScoreShow list.
            Assert.Equal("ScoreShow", ((RedirectToRouteResult)Invoke(new EvaluatesController(), "DeleteScore", new NameValueCollection { { "sid", "2" } })).RouteValues["action"]);
            Assert.Equal(1L, Scalar("SELECT count(*) FROM MallScores"));
        }

        [Fact]
        public void ConsultationsAreListedWithRepliesAnsweredAndDeleted()
        {
            Site.Sql("INSERT INTO Consult (ConsultID, MemberID, GoodsID, Content, ConsultTime, State) VALUES (1, 7, 'G1', '有货吗', @p0, 0), (2, 8, 'G2', '几天到', @p0, 0)", DateTime.Now);
            Assert.Equal(2, ((ConsultModels.CanReplyModel)((ViewResult)Invoke(new ConsultsController(), "CanReply")).Model).listConsult.Count);
            // A GET with cid shows that consultation. The POST below with ReplyContent stores the
            // answer and sets its State to 1.
            Assert.Equal(1, ((ConsultModels.ConsultDetailModel)((ViewResult)Invoke(new ConsultsController(), "AddConsults", new NameValueCollection { { "cid", "1" } })).Model).consult.ConsultID);
            Assert.Equal("ConsultSuccess", ((ViewResult)Invoke(new ConsultsController(), "AddConsults", form: new NameValueCollection { { "cid", "1" }, { "ReplyContent", "有货" } })).ViewName);
            Assert.Equal(1L, Scalar("SELECT State FROM Consult WHERE ConsultID = 1"));
            Assert.Single(((ConsultModels.CanReplyModel)((ViewResult)Invoke(new ConsultsController(), "CanReply")).Model).listConsult);

            var list = (ConsultModels.ConsultShowModel)((ViewResult)Invoke(new ConsultsController(), "List")).Model;
            // The list pairs each consultation with its reply. Consultation 2 has none, so its
            // consultReply is null.
            Assert.Equal("有货", list.listItem.Single(i => i.consult.ConsultID == 1).consultReply.ReplyContent);
            Assert.Null(list.listItem.Single(i => i.consult.ConsultID == 2).consultReply);

            Invoke(new ConsultsController(), "DeleteReply", new NameValueCollection { { "cid", "1" } });
            Assert.Equal(0L, Scalar("SELECT count(*) FROM ConsultReply"));
            Invoke(new ConsultsController(), "DeleteConsult", new NameValueCollection { { "cid", "2" } });
            Assert.Equal(1L, Scalar("SELECT count(*) FROM Consult"));
        }

        [Fact]
        public void OnlinePaymentsAreListedAndConfirmedByHandWithALog()
        {
            // Of the three orders, 5001 is paid online but not confirmed (PayStatus 0), 5002 is
            // paid online and confirmed (22), and 5003 is cash on delivery. The two lists below
            // each take one online order, and neither takes 5003.
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, UserID, OrderStatus, PayStatus, PayName, AddTime) VALUES (1, 5001, 7, '待确认', 0, '在线支付', @p0), (2, 5002, 8, '待确认', 22, '在线支付', @p0), (3, 5003, 9, '待确认', 0, '货到付款', @p0)", DateTime.Now);
            var unconfirmed = (Help888.WebFramework.PagingModel<Models.Order.RemoteOrderPro>)((ViewResult)Invoke(new FinanceController(), "OnlinePaymentNotCheck")).Model;
            Assert.Equal(new[] { 5001 }, unconfirmed.Items.Select(o => o.order.OrderSN));
            var confirmed = (Help888.WebFramework.PagingModel<Models.Order.RemoteOrderPro>)((ViewResult)Invoke(new FinanceController(), "OnlinePaymentCheck")).Model;
            Assert.Equal(new[] { 5002 }, confirmed.Items.Select(o => o.order.OrderSN));

            // Confirming by hand sets PayStatus to 22 and returns to the unconfirmed list.
            var back = (RedirectToRouteResult)Invoke(new FinanceController(), "PostingToAccounts", id: "5001");
            Assert.Equal("OnlinePaymentNotCheck", back.RouteValues["action"]);
            Assert.Equal(22L, Scalar("SELECT PayStatus FROM BackOrder WHERE OrderSN = 5001"));
            // The log line is tab-separated and goes into log.txt in the database's folder.
            Assert.Contains("\tadmin\t人工到账确认，订单号是5001", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Stubs.Store.FilePath), "log.txt")));
        }

        /// <summary>Answers the calls to 127.0.0.1:8080, the gateways' address in Web.config, while the action runs.</summary>
        static void Gateways(Func<string, string> answer, Action action)
        {
            // The listener is closed in the finally block, so the next test can bind the same
            // address.
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8080/");
            listener.Start();
            // Set to null first so that the lambda can refer to itself and start the wait for the
            // next request.
            AsyncCallback serve = null;
            serve = ar =>
            {
                System.Net.HttpListenerContext call;
                // EndGetContext throws once the listener is closed, which ends the chain of waits.
                try { call = listener.EndGetContext(ar); } catch (Exception) { return; }
                // Waits for the next request before answering this one, so several gateway calls
                // within one action are each served.
                listener.BeginGetContext(serve, null);
                call.Response.ContentType = "text/xml";
                // The answer function gets the raw path and query of the request, which lets one
                // listener serve several gateways.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(answer(call.Request.RawUrl));
                call.Response.OutputStream.Write(bytes, 0, bytes.Length);
                call.Response.Close();
            };
            listener.BeginGetContext(serve, null);
            try
            {
                action();
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void AutoPostingConfirmsAnOrderTheAlipayGatewayReportsPaid()
        {
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, OrderStatus, PayStatus, PayName) VALUES (1, 5001, '待确认', 0, '在线支付')");
            // Marks 5001 paid in the static set that the stub Alipay gateway reads. The finally
            // block removes it so that other tests do not see it.
            Stubs.PaymentGateways.Paid.Add("5001");
            try
            {
                // the Alipay trade query, at the address Web.config gives it
                Gateways(url => Site.Handle(new Stubs.AlipayGateway(), url), () =>
                    Assert.Equal("/Order/RemoteOrderDetail/5001", ((RedirectResult)Invoke(new FinanceController(), "AutoPosting", id: "5001")).Url));
            }
            finally
            {
                Stubs.PaymentGateways.Paid.Remove("5001");
            }
            // Once the gateway reports the trade paid, PayStatus becomes 21 and OnlinePayType
            // records '支付宝' with the trade number.
            Assert.Equal(21L, Scalar("SELECT PayStatus FROM BackOrder WHERE OrderSN = 5001"));
            Assert.Equal("支付宝 20265001", Scalar("SELECT OnlinePayType FROM BackOrder WHERE OrderSN = 5001"));
        }

        [Fact]
        public void AutoPostingLeavesAnOrderWhoseAlipayTradeIsClosedUnpaid()
        {
            Site.Sql("INSERT INTO BackOrder (OrderID, OrderSN, OrderStatus, PayStatus, PayName) VALUES (1, 5001, '待确认', 0, '在线支付')");
            // the Alipay trade query answers that the trade was closed, then the IPS query finds no payment
            Gateways(url => url.StartsWith("/AlipayGateway.ashx")
                    ? "<alipay><is_success>T</is_success><response><trade><out_trade_no>5001</out_trade_no><trade_status>TRADE_CLOSED</trade_status><trade_no>20265001</trade_no><gmt_last_modified_time>2026-12-10 10:00:00</gmt_last_modified_time><buyer_email>buyer@example.com</buyer_email></trade></response></alipay>"
                    : "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><GetOrderByNoResponse xmlns=\"http://webservice.ips.com.cn\"><GetOrderByNoResult><ErrCode>0000</ErrCode><OrderRecords><OrderRecord><OrderNo>5001</OrderNo><Flag>0</Flag></OrderRecord></OrderRecords></GetOrderByNoResult></GetOrderByNoResponse></soap:Body></soap:Envelope>",
                () => Assert.Equal("/Order/RemoteOrderDetail/5001", ((RedirectResult)Invoke(new FinanceController(), "AutoPosting", id: "5001")).Url));
            // Neither gateway reports a payment, so PayStatus stays 0, yet the action still
            // redirects to the order's detail page.
            Assert.Equal(0L, Scalar("SELECT PayStatus FROM BackOrder WHERE OrderSN = 5001"));
        }

        [Fact]
        public void FetchHelperOfFinanceIsNoAction()
        {
            // FindAction returns null, so no request can reach Get_Http as an action.
            Assert.Null(new ReflectedControllerDescriptor(typeof(FinanceController)).FindAction(new ControllerContext(), "Get_Http"));
        }

        [Fact]
        public void RefundEntryOfASignedInUserGoesToTheSubmitPageOfItsMerchant()
        {
            var entry = new ElreVio.WebForm.AddInfo();
            Site.Page(entry, "/WebForm/AddInfo.aspx", "refund_sub", new NameValueCollection { { "OrderId", "5001" }, { "RefundAmount", "12.50" }, { "TransDate", "20261210" } }, Site.SignedIn());
            // RefundAmount "12.50" becomes 1250 in cents, padded to 12 digits. The order number
            // follows a fixed prefix of nine digits that belongs to this page.
            Assert.Equal("/WebForm/netpayclient_refund_submit.aspx?OrderId=0000048115001&&RefundAmount=000000001250&&TransDate=20261210", entry.Response.RedirectLocation);
            entry = new ElreVio.WebForm.AddInfo();
            Site.Page(entry, "/WebForm/AddInfo.aspx", "refund_sub", new NameValueCollection { { "OrderId", "5001" }, { "RefundAmount", "12" }, { "TransDate", "20261210" } }, Site.SignedIn());
            // A whole amount is padded the same way: "12" becomes 000000001200.
            Assert.Equal("/WebForm/netpayclient_refund_submit.aspx?OrderId=0000048115001&&RefundAmount=000000001200&&TransDate=20261210", entry.Response.RedirectLocation);
            var other = new ElreVio.WebForm.NoAddInfo();
            Site.Page(other, "/WebForm/NoAddInfo.aspx", "refund_sub", new NameValueCollection { { "OrderId", "5001" }, { "RefundAmount", "12.5" }, { "TransDate", "20261210" } }, Site.SignedIn());
            // NoAddInfo sends to its own submit page and puts a different prefix before the order
            // number. "12.5" gives the same 1250 cents.
            Assert.Equal("/WebForm/nonetpayclient_refund_submit.aspx?OrderId=0000066965001&&RefundAmount=000000001250&&TransDate=20261210", other.Response.RedirectLocation);
            // Without a session the page's output contains the admin login path.
            Assert.Contains("/Login/AdminLogin/", Site.Page(new ElreVio.WebForm.NoAddInfo(), "/WebForm/NoAddInfo.aspx"));
        }

        [Fact]
        public void RefundSubmitPageTakesTheQueryAndTheReturnPageReportsTheGatewayResult()
        {
            var submit = new ElreVio.WebForm.nonetpayclient_refund_submit();
            Site.Page(submit, "/WebForm/nonetpayclient_refund_submit.aspx?OrderId=0000048115001&RefundAmount=000000001250&TransDate=20261210");
            // The submit page fills its RefundAmount box from the query, and puts the full OrderId
            // into Priv1.
            Assert.Equal("000000001250", Site.Control<System.Web.UI.WebControls.TextBox>(submit, "RefundAmount").Text);
            Assert.Equal("0000048115001", Site.Control<System.Web.UI.WebControls.TextBox>(submit, "Priv1").Text);
            // Status=1 in the gateway's return makes the return page report that the refund was
            // submitted.
            Assert.Contains("退款提交成功", Site.Page(new ElreVio.WebForm.netpayclient_refund_back(), "/WebForm/netpayclient_refund_back.aspx?MerID=808080&OrderId=0000048115001&Status=1"));
        }
    }
}
