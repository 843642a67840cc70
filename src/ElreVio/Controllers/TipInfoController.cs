/*
 * Shows the Message view with the "tip" request value passed through ViewData["tip"].
 */
using System.Web;
using System.Web.Mvc;

namespace ElreVio.Controllers
{
    public class TipInfoController : Controller
    {
        // GET: /TipInfo/

        public ActionResult Message(string tip)
        {
            ViewData["tip"] = tip;
            return View();
        }

    }
}
