/*
 * Looks up a finished order's driver name by order number and renders views for it.
 * SearchMasterByOrder queries FinishOrder and hands the view the name through
 * ViewData["MasterName"], using an empty string when there is no input or no match. DirCheckOut
 * renders its view with the result of getOrderByDriverName as the model.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SalesManager;
using System.Data;
using System.ServiceModel;
using System.Data.Entity;
using ElreVio.Models.FinOrder;


namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {


        /// <summary>
        /// 通过订单号查找司机名称
        /// </summary>
        /// <param name="orderSn"></param>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult SearchMasterByOrder(string orderSn)
        {
            // A null or empty order number skips the database entirely and leaves MasterName
            // empty.
            if (orderSn != null && orderSn != "")
            {
                FinishOrder modelFinish = null;
                CoreBusinessEntities db = new CoreBusinessEntities();
                // The text is converted with 0 as the fallback argument, and that integer is
                // matched against OrderSN.
                int orderSns = ConvertInt.ConvertToInt.GetInt(orderSn, 0);
                // FirstOrDefault yields null when no row matches, which selects the empty-name
                // branch below.
                modelFinish = db.FinishOrder.Where(c => c.OrderSN == orderSns).FirstOrDefault();
                if (modelFinish != null)
                {
                    ViewData["MasterName"] = modelFinish.DriversName;
                }
                else
                {
                    ViewData["MasterName"] = "";
                }
                // The name string is already in ViewData, so disposing the context here does not
                // affect rendering.
                db.Dispose();
            }
            else
            {
                ViewData["MasterName"] = "";
            }

            return View();
        }
        public ActionResult Message()
        {
            return View();
        }

        /// <summary>
        /// 司机后台打印回单
        /// </summary>
        /// <param name="orderSn"></param>
        /// <returns></returns>
        [AuthFilter]
        public ActionResult DirCheckOut(string orderSn)
        {
            // The order number is passed straight to getOrderByDriverName, and whatever that
            // returns becomes the view's model.
            return View(getOrderByDriverName(orderSn));
        }
    }
}
