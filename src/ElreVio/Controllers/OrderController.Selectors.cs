/*
 * Static accessors for the order-entry region that read the goods serial number from a brand
 * present and the goods count from an order detail.
 */
using System.Web;
using System.Web.Mvc;
using Help888.WebFramework;
using ElreVio.OrderService;
using System.Data.Services.Client;
using System.Security.Cryptography;
using ElreVio.Models.Order;
using ElreVio.BackOrderService;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
        #region 代客下单
        /// <summary>
        /// 取促销赠品的商品编号
        /// </summary>
        private static string PresentGoodsSn(ElreVio.BackOrderService.BackOrderBrandPresent p)
        {
            return p.Goodssn;
        }
        /// <summary>
        /// 取订单明细的商品数量
        /// </summary>
        private static int? DetailGoodsNumber(ElreVio.BackOrderService.BackOrderDetail od)
        {
            return od.GoodsNumber;
        }
        /// <summary>
        /// 取订单明细的商品数量
        /// </summary>
        private static int? DetailGoodsQuantity(ElreVio.BackOrderService.BackOrderDetail od)
        {
            // Reads the same GoodsNumber field as DetailGoodsNumber, and a null count is passed
            // through unchanged.
            return od.GoodsNumber;
        }
        #endregion
    }
}
