/*
 * Tests sign-in, sign-out, the home page, route parsing for the message and take-orders paths, and
 * the replacing of account permissions, each against a freshly reset database. Controllers run
 * through Site.Invoke with a FakeSession whose 'LoginUser' entry is the signed-in state that the
 * tests read and expect cleared. PathContext gives the routing table nothing but an app-relative
 * path to match.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using ElreVio.Controllers;
using ElreVio.Help;
using Xunit;

namespace ElreVio.Tests
{
    public class SignInTests
    {
        public SignInTests()
        {
            Site.FreshDatabase();
        }

        [Fact]
        public void RightAccountIsStoredWithItsPermissionsAndGoesHome()
        {
            // Uid 1 is linked to permission 2 only, so after 'admin' signs in, the stored
            // permissions are just 'orders'.
            Site.Sql("INSERT INTO LoginPermissions (pid, pname, Description) VALUES (1, 'addinfo', '添加信息'), (2, 'orders', '订单')");
            Site.Sql("INSERT INTO UserPermRelation (uid, pid) VALUES (1, 2)");
            var session = new FakeSession();
            var result = (RedirectToRouteResult)Site.Invoke(new LoginController(), "AdminLogin", session,
                form: new NameValueCollection { { "account", "admin" }, { "password", "admin" } });
            Assert.Equal("Home", result.RouteValues["controller"]);
            var login = (UserLoginModel)session["LoginUser"];
            Assert.Equal("admin", login.loginUser.Account);
            Assert.Equal(new List<string> { "orders" }, login.loginPerm);
        }

        [Fact]
        public void WrongPasswordShowsTheFormAgain()
        {
            var session = new FakeSession();
            var result = Site.Invoke(new LoginController(), "AdminLogin", session,
                form: new NameValueCollection { { "account", "admin" }, { "password", "wrong" } });
            Assert.IsType<ViewResult>(result);
            // A failed sign-in leaves no 'LoginUser' in the session.
            Assert.Null(session["LoginUser"]);
        }

        [Fact]
        public void PageWithoutLoginGoesToTheForm()
        {
            // A session without 'LoginUser' is redirected to Login/AdminLogin.
            var result = (RedirectToRouteResult)Site.Invoke(new HomeController(), "Index", new FakeSession());
            Assert.Equal("Login", result.RouteValues["controller"]);
            Assert.Equal("AdminLogin", result.RouteValues["action"]);
        }

        [Fact]
        public void SignOutClearsTheLogin()
        {
            var session = Site.SignedIn();
            Site.Invoke(new LoginController(), "LoginOut", session);
            Assert.Null(session["LoginUser"]);
            // After sign-out, ChangePassWord redirects instead of showing its view.
            Assert.IsType<RedirectToRouteResult>(Site.Invoke(new LoginController(), "ChangePassWord", session));
        }

        [Fact]
        public void HomeShowsThePhone()
        {
            var result = (ViewResult)Site.Invoke(new HomeController(), "Index", Site.SignedIn(), query: new NameValueCollection { { "phone", "800-123" } });
            Assert.Equal("800-123", ((Models.Home.IndexModel)result.Model).Phone);
        }

        [Fact]
        public void MessageReceivesTheTextFromThePath()
        {
            var routes = new System.Web.Routing.RouteCollection();
            MvcApplication.RegisterRoutes(routes);
            // The text after the route prefix, including full-width punctuation, must reach the
            // action as the 'tip' value; the same holds for 'orderSn' on the take-orders path.
            var data = routes.GetRouteData(new PathContext("~/TipInfo/Message/操作出错，请重复操作。"));
            Assert.Equal("操作出错，请重复操作。", data.Values["tip"]);
            data = routes.GetRouteData(new PathContext("~/FinishOrders/TakeOrders/张三"));
            Assert.Equal("张三", data.Values["orderSn"]);

            var result = (ViewResult)Site.Invoke(new TipInfoController(), "Message", new FakeSession(), query: new NameValueCollection { { "tip", "已完成" } });
            Assert.Equal("已完成", result.ViewData["tip"]);
        }

        [Fact]
        public void PermissionsOfAnAccountAreReplaced()
        {
            // Account 7 starts with permission 1. Posting checkpid '2,3' replaces it with 2 and 3,
            // as the check flags in pid order show. Posting no checkpid then removes all its
            // permissions.
            Site.Sql("INSERT INTO LoginUser (uid, Account, PassWord, userType) VALUES (7, 'agent', 'pw', 1)");
            Site.Sql("INSERT INTO LoginPermissions (pid, pname, Description) VALUES (1, 'addinfo', '添加信息'), (2, 'orders', '订单'), (3, 'bills', '账单')");
            Site.Sql("INSERT INTO UserPermRelation (uid, pid) VALUES (7, 1)");
            var session = Site.SignedIn();

            var list = (List<SalesManager.DAL.LoginUser>)((ViewResult)Site.Invoke(new AdminManagerController(), "List", session)).Model;
            // The list holds the one account 'agent'.
            Assert.Equal(new[] { "agent" }, list.Select(u => u.Account));

            var result = Site.Invoke(new AdminManagerController(), "AddUserAccount", session,
                form: new NameValueCollection { { "uid", "7" }, { "checkpid", "2,3" } });
            Assert.Equal("List", ((RedirectToRouteResult)result).RouteValues["action"]);

            var model = (Models.AdminManager.AdminManagerModel)((ViewResult)Site.Invoke(new AdminManagerController(), "AddUserAccount", session, id: "7")).Model;
            Assert.Equal(new[] { false, true, true }, model.allPre.OrderBy(p => p.pid).Select(p => p.isCheck == true));

            Site.Invoke(new AdminManagerController(), "AddUserAccount", session, form: new NameValueCollection { { "uid", "7" } });
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM UserPermRelation WHERE uid = 7"));
        }
    }

    /// <summary>
    /// Minimal HttpContextBase for RouteCollection.GetRouteData. Only Request is overridden. That
    /// request answers the given app-relative path and an empty PathInfo, the two values that route
    /// matching reads.
    /// </summary>
    class PathContext : System.Web.HttpContextBase
    {
        readonly System.Web.HttpRequestBase request;

        public PathContext(string path)
        {
            request = new PathRequest(path);
        }

        public override System.Web.HttpRequestBase Request { get { return request; } }

        class PathRequest : System.Web.HttpRequestBase
        {
            readonly string path;

            public PathRequest(string path)
            {
                this.path = path;
            }

            public override string AppRelativeCurrentExecutionFilePath { get { return path; } }
            public override string PathInfo { get { return ""; } }
        }
    }
}
