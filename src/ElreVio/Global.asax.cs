/*
 * Runs once at application start-up, registering all MVC areas first and then the routes that
 * RegisterRoutes adds to the global route table.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ElreVio
{
    public partial class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterRoutes(RouteTable.Routes);
        }
    }
}
