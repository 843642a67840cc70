/*
 * Serves the home page to requests that pass AuthFilter, putting the "phone" request value into
 * the view model, or an empty string when it is absent.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SalesManager;

namespace ElreVio.Controllers
{
    [HandleError]
    public class HomeController : Controller
    {
        [AuthFilter]
        public ActionResult Index()
        {
            Models.Home.IndexModel model = new Models.Home.IndexModel();
            model.Phone = Request["phone"]??"";
            return View(model);
        }
    }
}
