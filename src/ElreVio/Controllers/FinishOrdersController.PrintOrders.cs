/*
 * Builds the print view for the orders a courier is delivering today, and reassigns a single
 * in-delivery order to another courier. PrintOrders finds today's in-delivery FinishOrder rows for
 * the given courier name and loads the matching orders. For each order it gathers detail lines,
 * gift lists, region names from the remote PSA data service, the count of the user's completed
 * orders, the latest remark and a price from the Examine database. GetOrderDetailList takes the
 * comma-joined order numbers that PrintOrders builds and turns them back into integer query
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ConvertInt;
using System.Data;
using System.Data.Entity;
using System.Data.Objects;
using System.Data.Metadata;
using System.Data.Objects.DataClasses;
using System.Linq.Expressions;
using SalesManager;
using System.Data.Services.Client;
using ElreVio.PSAService;
using ElreVio.Models.FinOrder;
using ElreVio.Models.Order;
//财务确认
namespace ElreVio.Controllers
{
    public partial class FinishOrdersController : Controller
    {

        [AuthFilter]
        public ActionResult PrintOrders(string orderSn)
        {
            // Left empty only when no order matches, because that case redirects before the view
            // is returned.
            List<OrdersPrintModel> list = new List<OrdersPrintModel>();

            using (CoreBusinessEntities dbc = new CoreBusinessEntities())
            {
          
                // Rebuilds today's midnight by formatting the date and parsing it back, so the
                // filter below keeps only rows with GetTime strictly after the start of today.
                DateTime nowTime = Convert.ToDateTime(System.DateTime.Now.ToShortDateString() + " 00:00:00");
              // The orderSn argument is compared with DriversName, so callers pass the courier's
              // name here, not an order number.
              var finalOrders = dbc.FinishOrder.Where(c => c.DriversName == orderSn &&  c.GetTime > nowTime  && c.State=="快递中").ToList();
              var sn = finalOrders.Select(h => h.OrderSN).ToArray();
              var orders = dbc.Order.Where(o => sn.Contains(o.OrderSN)).ToList(); 
                if (orders.Count == 0)
                {
                    return Redirect("/TipInfo/Message/没有可供打印的订单");
                }


                // The numbers are joined with commas because GetOrderDetailList and
                // GetOrderBrandPresentList take one comma-separated string, for example 1001,1002.
                string orderSns = String.Join(",",sn);

                var orderDetail = GetOrderDetailList(orderSns);

                var presentList = GetOrderBrandPresentList(orderSns);
                // Running zero-based position of each order in the printed list; it is incremented
                // only after the model takes its value.
                var oid = 0;
                foreach (var o in orders)
                {
                    OrdersPrintModel oprint = new OrdersPrintModel();
                    //if the o.areaID or o.provinceID or prov.cityID in the orders IS 0
                    if (o.areaID== null || o.provinceID == null || o.cityID == null || o.areaID.Trim()=="0" ||  o.provinceID.Trim() == "0" || o.cityID.Trim() == "0")
                    {
                        // When any region code is missing or "0", no remote lookup is made; sheng
                        // is set to empty and xian keeps its default.
                        oprint.sheng = "";
                    }
                    else
                    {
                        PSAEntities ctx = new PSAEntities(new Uri("http://service.psa.example/PSAService.svc/"));
                        // Province and city names are concatenated into one string; a code with no
                        // match contributes nothing, because FirstOrDefault returns null and
                        // string concatenation treats null as empty.
                        oprint.sheng = ctx.District.Where(d => d.AreaCode == o.provinceID).Select(d => d.AreaName).FirstOrDefault() + ctx.District.Where(d => d.AreaCode == o.cityID).Select(d => d.AreaName).FirstOrDefault();
                        oprint.xian = ctx.District.Where(d => d.AreaCode == o.areaID).Select(d => d.AreaName).FirstOrDefault();
                    }
                 
                    oprint.order = o;
                    oprint.list = orderDetail.Where(od => od.OrderSN == o.OrderSN).ToList();
                    oprint.pList = presentList.Where(od => od.OrderSN == o.OrderSN).ToList();
                    oprint.oid = oid;
                    // Counts every order of the same user that has reached the 完成 status, across
                    // all dates, not just today.
                    oprint.buyCount = dbc.Order.Where(ord => ord.UserID == o.UserID && ord.OrderStatus == "完成").Count();
                        oid++;
                    oprint.listPresent = dbc.OrderBrandPresent.Where(c => c.OrderSN == o.OrderSN).ToList();
                    // Only the newest remark by AddTime is shown; orderRemark stays unset when
                    // there is none.
                    var orderRemark = dbc.OrderRemark.Where(c => c.OrderSn == o.OrderSN).OrderByDescending(c => c.AddTime).FirstOrDefault();
                    if (orderRemark!=null)
                    {
                        oprint.orderRemark = orderRemark.OrderContent;
                    }
                    using (ExamineEntities ware = new ExamineEntities())
                    {
                        var orderS = o.OrderSN.ToString();
                        // GoodsInfos links to the order through otherMark, which holds the order
                        // number as text, so the number is converted to a string first.
                        var cash = ware.GoodsInfos.Where(c => c.otherMark == orderS).FirstOrDefault();
                        if (cash != null)
                        {
                            oprint.cashPrice = cash.Price;
                        }
                        else
                        {
                            oprint.cashPrice = 0;
                        }
                    }
                    list.Add(oprint);

                }

            }


            return View(list);
        }



        //订单转移
        [HttpPost]
        [AuthFilter]
        public ActionResult OrderMove(FormCollection formValues)
        {
            string operatorName = formValues["OperatorName"];
            // A missing or non-numeric orderSn becomes 0.
            int orderSn = ConvertInt.ConvertToInt.GetInt(formValues["orderSn"], 0);
           
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                // The connection is opened explicitly so the transaction can be started on it
                // before the queries and SaveChanges run.
                db.Connection.Open();
                var trans = db.Connection.BeginTransaction(IsolationLevel.Serializable);
                try
                {
                    // Only an order still in the 快递中 state can be moved; otherwise nothing is
                    // changed or committed, and the action still redirects to TakeOrders.
                    var fo = db.FinishOrder.Where(c => c.OrderSN == orderSn && c.State == "快递中").FirstOrDefault();
                    if (fo != null)
                    {
                        //将快递人修改为openuid
                        fo.DriversName = operatorName;
                        // An unpaid bill for the order, if one exists, is reassigned along with it
                        // so both rows name the same courier.
                        var ob = db.OrderBill.Where(c => c.OrderSN == orderSn && c.State == "未收款").FirstOrDefault();

                        if (ob != null)
                        {
                            //将快递人修改为openuid
                            ob.DriverName = operatorName;
                        }
                        try
                        {
                           
                            // Both changes are saved together, then committed; a failure in either
                            // step rolls back and shows an error page.
                            db.SaveChanges();
                            trans.Commit(); //提交事务

                        }
                        catch
                        {
                            trans.Rollback();
                            return Redirect("/TipInfo/Message/订单转移失败");
                        }

                    }
                }
                finally
                {
                    // Disposing the transaction here also covers the no-match path, where it was
                    // never committed.
                    trans.Dispose();
                    
                }
                db.Connection.Close();
            }

            return RedirectToAction("TakeOrders");

        }

        public List<OrderDetail> GetOrderDetailList(string OrderSNs)
        {
            CoreBusinessEntities db = new CoreBusinessEntities();
            // Empty entries are dropped, and a null input becomes an empty array.
            string[] snParts = (OrderSNs ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<ObjectParameter> parameters = new List<ObjectParameter>();
            for (int i = 0; i < snParts.Length; i++)
            {
                int snValue;
                if (int.TryParse(snParts[i].Trim(), out snValue))
                {
                    // Parameter names use the entry's original index, so skipped non-numeric
                    // entries leave gaps: for "12,x,15" the parameters are p0=12 and p2=15.
                    parameters.Add(new ObjectParameter("p" + i, snValue));
                }
            }
            string inList = String.Join(",", parameters.Select(p => "@" + p.Name));
            // Entity SQL syntax; the braces form a multiset of the parameter references, for
            // example {@p0,@p2}.
            string sql = "select a.ItemID, a.GoodsName,a.GoodsNumber,a.GoodsSn,a.ShopPrice,a.OrderSN from CoreBusinessEntities.OrderDetail as a where a.OrderSN in {" + inList + "} ";
            // ToList runs the query before the context is disposed on the next line.
            List<System.Data.Common.DbDataRecord> items = db.CreateQuery<System.Data.Common.DbDataRecord>(sql, parameters.ToArray()).ToList();
            db.Dispose();

            List<OrderDetail> list = new List<OrderDetail>();
            foreach (var item in items)
            {
                list.Add(new OrderDetail()
                {
                    GoodsNumber = Convert.ToInt32(item["GoodsNumber"]),
                    GoodsName = item["GoodsName"].ToString(),
                    GoodsSn = item["GoodsSn"].ToString(),
                    ItemID = Convert.ToInt32(item["ItemID"]),
                    OrderSN = Convert.ToInt32(item["OrderSN"]),
                    ShopPrice =Convert.ToDecimal(item["ShopPrice"])
                });
            }

            return list;

        }
    }

}
