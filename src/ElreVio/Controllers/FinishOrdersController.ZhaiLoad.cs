/*
 * Totals the order value for finished orders that carry a fixed driver name and are in one of two
 * pending states, for display in the view. It loads the matching FinishOrder rows and splits their
 * order numbers by state, then fetches the matching Order rows in three queries. It sums amount
 * plus shipping fee into three totals on the ZhaiLoad model.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.Models;
using ElreVio.Models.FinOrder;
using System.Data.Objects;
using System.Data;
using System.ServiceModel.Channels;
using System.ServiceModel;


namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {

        /// <summary>
        /// 宅急送订单数据
        /// </summary>
        /// <returns></returns>
        public ActionResult ZhaiLoad()
        {
            CoreBusinessEntities db = new CoreBusinessEntities();

            var li = (from c in db.FinishOrder
                      where c.DriversName == "宅急送" && (c.State == "待完成" || c.State == "待取消")
                  select c).ToList();
            ZhaiLoad model = new ZhaiLoad();
            // When no row matches, the model goes to the view with its totals left unset.
            if (li != null && li.Count() != 0)
            {
                // The query already limited states, so this array holds every loaded order number.
                var orderSnArray = li.Where(c => c.State == "待取消" || c.State == "待完成").Select(c => c.OrderSN).ToArray();
                var canclArray = li.Where(c => c.State == "待取消").Select(c => c.OrderSN).ToArray();
                var realArray = li.Where(c => c.State == "待完成").Select(c => c.OrderSN).ToArray();
                var shouldOrders = db.Order.Where(c => orderSnArray.Contains(c.OrderSN)).ToList();
                var cancelOrders = db.Order.Where(c => canclArray.Contains(c.OrderSN)).ToList();
                var realOrders = db.Order.Where(c => realArray.Contains(c.OrderSN)).ToList();
                // If either field is null, that order's sum is null and Sum skips it. For example,
                // a pending-cancel order of 100 plus 10 and a pending-complete order of 200 plus 0
                // give 310, 110 and 200.
                decimal? should = shouldOrders.Sum(c => c.OrderAmount + c.ShippingFee);
                decimal? cancel = cancelOrders.Sum(c => c.OrderAmount + c.ShippingFee);
                decimal? real = realOrders.Sum(c => c.OrderAmount + c.ShippingFee);
                model.shoudPrice = should;
                model.canclPrice = cancel;
                model.realPrice = real;
            }
            db.Dispose();
            return View(model);
        }
    }
}
