using System.Web.Mvc;

namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {
    }
}
