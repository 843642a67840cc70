/*
 * Registers URL routes, which MVC tries from top to bottom, so the two specific patterns must stay
 * ahead of the default one.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace ElreVio
{
    public partial class MvcApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // {*tip} catches the rest of the path, slashes included, as one tip value.
            routes.MapRoute(
                "TipInfo", // 提示信息在路径中
                "TipInfo/Message/{*tip}",
                new { controller = "TipInfo", action = "Message" }
            );

            // The third segment binds to orderSn, not to id.
            routes.MapRoute(
                "FinishOrders", // 送货员或订单号在第三段
                "FinishOrders/{action}/{orderSn}",
                new { controller = "FinishOrders", orderSn = UrlParameter.Optional }
            );

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
