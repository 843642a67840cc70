/*
 * Action filter: when the session has no UserLoginModel under "LoginUser", it sets a redirect to
 * Login/AdminLogin as the result, so the action itself does not run.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace SalesManager
{
    /// <summary>
    /// 登录验证：没有登录的用户转到登录页
    /// </summary>
    public class AuthFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (!(filterContext.HttpContext.Session["LoginUser"] is ElreVio.Help.UserLoginModel))
            {
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary(new { controller = "Login", action = "AdminLogin" }));
            }
        }
    }
}
