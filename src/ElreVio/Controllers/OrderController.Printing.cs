/*
 * Builds the printing and allocation-check pages for one batch of orders. Each action reads the
 * batch number from the "bNum" request value and queries that batch's orders by status through
 * CoreBusinessEntities. BarCodePrint turns orders in the allocating status into label rows, looks
 * up area names through a remote PSA service context and writes one barcode JPEG per order.
 * OrderPrint fetches detail and present lines for the whole batch in one call each, then splits
 * them per order. CompleteAllotInfo returns the order numbers whose allotted counts do not yet
 * match the ordered counts.
 */
using System.Web;
using System.Web.Mvc;
using System.Linq;
using System.Collections.Generic;
using System;
using ElreVio.Models;
using ElreVio.Models.Order;
using System.Data.SqlClient;
using System.Data;

namespace ElreVio.Controllers
{
    public partial class OrderController : Controller
    {
        //
        // GET: /Order/

        /// <summary>
        /// 条码打印
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult BarCodePrint()
        {
            var bNum = Request["bNum"];
            // The PSA context is used only for the district lookup below, one query for each order
            // with a usable areaID.
            var context = new PSAService.PSAEntities(new Uri("http://service.psa.example/PSAService.svc/"));
            // 条码图片的服务端存储路径
            string storageRoot = Server.MapPath("~/BarcodeImg");
            List<OrderBarcode> list = new List<OrderBarcode>();
            using (var core = new CoreBusinessEntities())
            {
                var orders = core.Order.Where(o => o.OrderStatus == "配货中" && o.BatchNumber == bNum).ToList();
                foreach (var order in orders)
                {
                    var orderbarcode = new OrderBarcode();
                    orderbarcode.Address = order.Address;
                    orderbarcode.Consignee = order.Consignee;
                    orderbarcode.Mobile = order.Mobile;
                    orderbarcode.OrderSN = order.OrderSN.ToString();
                    orderbarcode.Tel = order.Tel;
                    orderbarcode.ShippingName = order.ShippingName;
                    // Only a PayStatus of exactly 22 prints the paid label; any other value prints
                    // the unpaid label.
                    orderbarcode.PayStatus = order.PayStatus == 22 ? "已付" : "未付";
					// A null, empty or "0" (after trimming) area code skips the remote lookup. The
					// null test runs before Trim, so a null never reaches Trim. A code with no
					// matching district falls back to the same unknown-area label through the ??
					// below.
					if (order.areaID == "" || order.areaID == null || order.areaID.Trim() == "0")
					{
						orderbarcode.Area = "未知区域";
					}
					else
					{
						orderbarcode.Area = (context.District.Where(d => d.AreaCode == order.areaID).Select(d => d.AreaName).FirstOrDefault() ?? "未知区域").Trim();
					}
					
					
                    list.Add(orderbarcode);
                }
            }
            // Images are written after the database context is closed, one file per order named by
            // its OrderSN, e.g. 1001 goes to BarcodeImg\1001.jpg.
            foreach (var item in list)
            {
                BarCodeHelper.getImage(item.OrderSN, storageRoot + "\\" + item.OrderSN + ".jpg");
            }
            return View(list);

        }

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult OrderPrint()
        {
            var bNum = Request["bNum"];
            List<OrderPrintModel> list = new List<OrderPrintModel>();
            using (var core = new CoreBusinessEntities())
            {
                var ordersList = core.Order.Where(o => (o.OrderStatus == "配货中" || o.OrderStatus == "配货完成") && o.BatchNumber == bNum).ToList();
                if (ordersList.Count == 0)
                {
                    // If bNum matches no order in either status, the action redirects to a message
                    // page instead of rendering an empty view.
                    return Redirect("/TipInfo/Message/没有可供打印的订单");
                }
                // Order numbers are joined as "1001,1002,…" so the batch's details and presents
                // are fetched in one call each, then filtered per order in the loop.
                string orderSNs = String.Join(",", ordersList.Select(o => o.OrderSN).ToArray());
                var details = GetOrderDetailList(orderSNs);
                var presents = GetOrderBrandPresentList(orderSNs);
                int num = 0;
                foreach (var o in ordersList)
                {
                    var orderPrint = new OrderPrintModel();
                    orderPrint.order = o;
                    orderPrint.list = details.Where(od => od.OrderSN == o.OrderSN).ToList();
                    orderPrint.pList = presents.Where(p => p.OrderSN == o.OrderSN).ToList();
					// oid is the order's zero-based position in the batch, e.g. the third order
					// gets 2.
					orderPrint.oid = num;
					num++;
                    // listPresent comes from a direct query for this order, separate from pList,
                    // which is filtered from the batch-wide fetch.
                    var lp = core.OrderBrandPresent.Where(c => c.OrderSN == o.OrderSN).ToList();
					orderPrint.listPresent = lp;
                    list.Add(orderPrint);
                }

            }
            return View(list);
        }

        /// <summary>
        /// 判断当前批次号是否已经完成配货
        /// </summary>
        /// <returns></returns>
        public ActionResult CompleteAllotInfo()
        {
            var bNum = Request["bNum"];
            var incomplete = new List<int>();
            using (var core = new CoreBusinessEntities())
            {
                // Orders whose status is completed, out of stock before picking or cancelled are
                // excluded. Every other order in the batch is checked.
                var ordList = core.Order.Where(o => o.BatchNumber == bNum && o.OrderStatus != "配货完成" && o.OrderStatus != "未拣货缺货" && o.OrderStatus != "取消" ).ToList();
                foreach (var ord in ordList)
                {
                    var details = core.OrderDetail.Where(od => od.OrderSN == ord.OrderSN).ToList();
                    var presents = core.OrderBrandPresent.Where(p => p.OrderSN == ord.OrderSN).ToList();
                    // An order counts as complete only when both totals match. For example, goods
                    // of 3+2 with 5 allotted plus one present with 0 allotted is still incomplete.
                    // With no present rows, both present sums are 0, so the goods totals alone
                    // decide.
                    if (!(details.Sum(t => t.GoodsNumber) == details.Sum(t => t.AllotItemCount) && presents.Sum(t => t.Amount) == presents.Sum(t => t.AllotItemCount)))
                    {
                        incomplete.Add(ord.OrderSN);
                    }
                }
            }
            return View(incomplete);
        }
    }
}
