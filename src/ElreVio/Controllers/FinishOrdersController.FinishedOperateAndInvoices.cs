/*
 * Completes delivered orders and exports dispatched orders to text files. FinishedOperate runs a
 * fixed sequence against one order: it sets the remote status, pays a referral rebate, logs an
 * operation record, adds member points, opens goods for evaluation and recalculates the member
 * level. Most of these stages sit in their own try/catch that appends to App_Data/a.txt, so a
 * failed stage is logged and the later ones still run. LoadInvoice and LoadOneInvoice select
 * FinishOrder rows and pass their order numbers to setInvoice, which writes one tab-separated text
 * file per call. CheckRecommend and Rebates reach the member tables directly through ADO.NET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Configuration;
using System.Data.SqlClient;
using ElreVio.BackOrderService;
using ElreVio.PSAService;
using level.welraria.helper;
using ElreVio.EvaluateService;
using ElreVio.ServiceComment;

namespace ElreVio.Controllers
{
    [HandleError]
    public partial class FinishOrdersController : Controller
    {
        /// <summary>
        /// ordersn is the order number as text and edsn is stored as the status on the operation
        /// record; the core context opened here stays in use until the Dispose call at the end.
        /// </summary>
        public void FinishedOperate(string ordersn, string edsn)
        {
            var db = new CoreBusinessEntities();
            // This conversion is outside any try block, so a non-numeric ordersn throws
            // FormatException before any stage runs.
            var oid = Convert.ToInt32(ordersn);
            var hasOrders = db.Order.Where(c => c.OrderSN == oid).FirstOrDefault();
            // When the setting is "1", both the referral rebate and the member's own points are
            // doubled; any other value, or no value, keeps single points.
            var isDouble = ConfigurationManager.AppSettings["IsDouble"];
            try
            {
                //修改对应订单状态
                UpdateOrder.Update_RemoteOrderStatus(oid, "完成");
                // CheckRecommend returns 0 when there is no recommender or the lookup fails, and
                // then no rebate is paid.
                var recommmendId = CheckRecommend(Convert.ToInt32(hasOrders.UserID));
                if (recommmendId != 0)
                {
                    var operpoint = 0;
                    //遍历订单获得可以获得的积分（购物积分*商品数量）
                    var details = db.OrderDetail.Where(c => c.OrderSN == hasOrders.OrderSN).ToList();
                    foreach (var item in details)
                    {
                        // Rebate points are summed per line as Integral times GoodsNumber; for
                        // example, lines of 5×2 and 3×1 give 13, and Rebates writes 26 when
                        // doubling is on.
                        operpoint = operpoint + (Convert.ToInt32(item.Integral) * Convert.ToInt32(item.GoodsNumber));
                    }
                    //调用操作积分的方法
                    Rebates(recommmendId, hasOrders.OrderSN, Convert.ToInt32(hasOrders.UserID), operpoint, isDouble);
                }
            }
            catch (Exception ex)
            {
                System.IO.File.AppendAllText(Server.MapPath("~/App_Data/a.txt"), "完成远程订单出错" + ordersn + ex.ToString() + "\r\n");
            }
            //将该订单的操作流水表里添加一条记录
            var entityOpe = new BackOrderEntities(new Uri("http://service.order.shop.example/BackOrderService.svc/"));
            var bckModel = new BackOrderOpe();
            bckModel.OpeUser_id = 789;
            bckModel.OpeUser_name = "李华";
            bckModel.OpeUser_Phone = "13800000000";
            bckModel.OrderOpeTime = System.DateTime.Now;
            bckModel.OrderSN = oid;
            bckModel.OrderStatus = edsn;
            bckModel.StepName = "Complete";
            bckModel.Note = "已完成配送，感谢您对本店的支持，欢迎您再次光临!";
            entityOpe.AddToBackOrderOpe(bckModel);
            try
            {
                // The operation record is saved before the points and evaluation stages, and a
                // save failure is only logged.
                entityOpe.SaveChanges();
            }
            catch
            {
                System.IO.File.AppendAllText(Server.MapPath("~/App_Data/a.txt"), "添加操作流水出错" + ordersn + "\r\n");
            }
            //累加该会员的积分
            try
            {
                var addPoint = 0;
                if (isDouble == "1")
                {
                    // The member's own points come from the order-level Integral rather than the
                    // line sum; for example, 40 becomes 80 when doubling is on.
                    addPoint = Convert.ToInt32(hasOrders.Integral) * 2;
                }
                else
                {
                    addPoint = Convert.ToInt32(hasOrders.Integral);
                }
                OrderHelper.AddScores(Convert.ToInt32(hasOrders.UserID), addPoint, "订单：" + hasOrders.OrderSN + (isDouble == "1" ? "的双倍购物积分" : "的购物积分"));
            }
            catch
            {
                System.IO.File.AppendAllText(Server.MapPath("~/App_Data/a.txt"), "累加积分出错" + ordersn + "\r\n");
            }
            //获取订单内的所有商品列表
            var goods = db.OrderDetail.Where(od => od.OrderSN == hasOrders.OrderSN).ToList();
            //可评价清单表添加记录
            var entity = new MemberEvaluateEntities(new Uri("http://service.comment.shop.example/EvaluateDataService.svc/"));
            //更改可评价清单的流水号连接
            var conn = new SqlDBEntities(new Uri("http://comment.shop.example/ProduceDataService.svc/"));
            // Evaluation IDs are taken from a counter row named EvaluateAllowable instead of being
            // generated by the store.
            var tableInfo = conn.SqlTableGrowth.Where(tg => tg.TableName == "EvaluateAllowable").FirstOrDefault();

            var codeNo = Convert.ToInt32(tableInfo.Number);
            foreach (var item in goods)
            {
                var model = new EvaluateAllowable();
                model.AchieveTime = Convert.ToDateTime(hasOrders.AddTime);
                // IDs are handed out consecutively from the counter; for example, with Number 100
                // and three goods the rows get 100, 101 and 102.
                model.eaid = codeNo;
                model.MemberID = Convert.ToInt32(hasOrders.UserID);
                model.OrderID = hasOrders.OrderSN;
                model.GoodsID = item.GoodsSn;
                entity.AddToEvaluateAllowable(model);
                codeNo++;
            }
            try
            {
                entity.SaveChanges();
                // The counter is advanced only after the evaluation rows have saved, which in the
                // example above sets Number to 103; if that save throws, the counter keeps its old
                // value.
                tableInfo.Number = codeNo;
                conn.UpdateObject(tableInfo);
                conn.SaveChanges();
            }
            catch
            {
                System.IO.File.AppendAllText(Server.MapPath("~/App_Data/a.txt"), "添加可评价的商品出错" + ordersn + "\r\n");
            }
            //更新会员等级
            //先统计过去的12个月的消费总金额。
            var nowTime = DateTime.Now;
            // The spend window covers the twelve months up to now and is used to recompute the
            // member level.
            var startTime = nowTime.AddYears(-1);
            //得到订单消费总金额
            var orderEntities = new OrderService.OrderEntities(new Uri("http://service.order.shop.example/orderservice.svc/"));
            // The service operation receives the user ID and both window ends as quoted query
            // values, and it returns the spend total as a single decimal.
            var uri = new Uri("http://service.order.shop.example/orderservice.svc/GetOrderAmount?"+"uid='"+ hasOrders.UserID.ToString()+"'&&sDate='"+startTime+"'&&eDate='"+nowTime+"'");
            try
            {
                var amountTotal = orderEntities.Execute<decimal>(uri).First();
                var lManager = new LevelManager();
                lManager.LevelUp(Convert.ToInt32(hasOrders.UserID), amountTotal);
            }
            catch (Exception ex)
            {
                System.IO.File.AppendAllText(Server.MapPath("~/App_Data/a.txt"), "升级出错" + ordersn + ex.ToString() + "\r\n");
            }
            db.Dispose();
        }
        //处理返回的订单集合
        public List<int> getIntArray(string[] strArray)
        {
            List<int> intList = new List<int>();
            foreach(string orderStr in strArray)
            {
                intList.Add(Convert.ToInt32(orderStr));
            }
            return intList;
        }
        /// <summary>
        /// 导出完成订单
        /// 输出TXT文件到d:/目录下
        /// </summary>
        public ActionResult LoadInvoiceHelp()
        {
            return View();
        }
        /// <summary>
        /// orderSn is compared with DriversName, so it is a driver name, not an order number.
        /// </summary>
        public ActionResult LoadInvoice(string orderSn)
        {
            using (var db = new CoreBusinessEntities())
            {
                //得到当天时间的订单
                var nowTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 00:00:00");
                //当天可供导出的订单集合比对
                //相关命令返回的结果，内部封装到集合类型
                var orderList = db.FinishOrder.Where(c => c.DriversName == orderSn && c.GetTime > nowTime && c.State == "快递中").ToList();
                //得到Int32类型的数组
                var ordersin = orderList.Select(h => h.OrderSN).ToArray();
                // With no matching orders, the method redirects to the message page and no file is
                // created.
                if(ordersin.Count()==0)
                {
                    //提示“没有可供导出的订单”
                    return Redirect("/TipInfo/Message/没有可供导出的订单");
                }
                setInvoice(ordersin,orderSn);
            }
            //提示用户导出成功
            return Redirect("/TipInfo/Message/订单导出成功");
        }
        /// <summary>
        /// 导出未完成的补导订单
        /// </summary>
        public ActionResult LoadOneInvoiceHelp()
        {
            return View();
        }
        public ActionResult LoadOneInvoice(string orderSn)
        {
            var oid = 0;
            // If parsing fails, oid stays 0, the lookup most likely finds nothing, and the
            // no-orders message is shown.
            Int32.TryParse(orderSn, out oid);
            using (var db = new CoreBusinessEntities())
            {
                //当天可供导出的订单集合比对
                //相关命令返回的结果，内部封装到集合类型
                var finishOrder = db.FinishOrder.Where(c => c.OrderSN == oid && c.State == "快递中").FirstOrDefault();
                if(finishOrder==null)
                {
                    //提示“没有可供导出的订单”
                    return Redirect("/TipInfo/Message/没有可供导出的订单");
                }
                // The single order number is wrapped in an array so it fits setInvoice's Contains
                // filter, and the fixed label in the next call takes the place of a driver name in
                // the file name.
                var ordersin = new Int32?[]{finishOrder.OrderSN};
                setInvoice(ordersin, "补导");
            }
            //提示用户导出成功
            return Redirect("/TipInfo/Message/订单导出成功");
        }
        //单个订单输出方法
        public void setInvoice(Int32?[] sn,string dirverName)
        {
            //获得文件名的时间戳。
            var tname = DateTime.Now.ToFileTime().ToString();
            //地址查询分站
            var psaRemote = new PSAEntities(new Uri("http://service.psa.shop.example/PSAService.svc/"));
            var conn = new CoreBusinessEntities();
            //选择订单主表对应的订单
            var list = conn.Order.Where(c => sn.Contains(c.OrderSN)).ToList();

            var fileName = Server.MapPath("~/App_Data/")+dirverName + tname + ".txt";
            foreach (var item in list)
            {
                //得到相应的订单商品明细
                var goodlist = conn.OrderDetail.Where(c => c.OrderSN == item.OrderSN).ToList();
                //获得省市区地址
                var proviceName = psaRemote.District.Where(d => d.AreaCode == item.provinceID).Select(d => d.AreaName).FirstOrDefault();
                // Spaces are stripped so that the province, city and district names join into one
                // address string.
                proviceName = proviceName.Replace(" ", "");
                var cityName = psaRemote.District.Where(d => d.AreaCode == item.cityID).Select(d => d.AreaName).FirstOrDefault();
                cityName = cityName.Replace(" ", "");
                var areaName = psaRemote.District.Where(d => d.AreaCode == item.areaID).Select(d => d.AreaName).FirstOrDefault();
                areaName = areaName.Replace(" ", "");
                //把主订单的信息输出到指定的文档内
                System.IO.File.AppendAllText(fileName, item.OrderSN + "\t" + proviceName + cityName + areaName + item.Address +"\t" + item.Tel + "/" + item.Mobile +"\t"+item.Consignee + "\r\n", System.Text.Encoding.Default);
                System.IO.File.AppendAllText(fileName, "商品名称\t货号\t数量\t价格\t金额\r\n", System.Text.Encoding.Default);
                //再对商品进行统计输出到文件
                foreach (var goodItem in goodlist)
                {
                    // The amount column is GoodsNumber times ShopPrice; for example, 2 at 9.50
                    // gives 19.00.
                    System.IO.File.AppendAllText(fileName, goodItem.GoodsName + "\t" + goodItem.GoodsSn + "\t" + goodItem.GoodsNumber + "\t" + goodItem.ShopPrice + "\t" + goodItem.GoodsNumber * goodItem.ShopPrice + "\r\n", System.Text.Encoding.Default);
                }
                // Text is written in the system's default ANSI code page rather than UTF-8.
                System.IO.File.AppendAllText(fileName, "\r\n\r\n", System.Text.Encoding.Default);
            }
            conn.Dispose();
        }
        private int CheckRecommend(int uid)
        {
            var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString"].ConnectionString);
            try
            {
                // The inner query returns the buyer's Recommend account only while the buyer's
                // RebateCount is above 0, and the outer query resolves that account to the
                // recommender's MemberID.
                var sql = "select MemberID from MembersInfo where Account = (select Recommend from MembersInfo where MemberID =@uid and RebateCount>0)";
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@uid", uid);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);
                conn.Close();
                // The first matching MemberID is returned; an empty result or any exception gives
                // 0, which callers treat as no recommender.
                if(ds!=null&&ds.Tables[0].Rows.Count>0)
                    return Int32.Parse(ds.Tables[0].Rows[0]["MemberID"].ToString());
                return 0;
            }
            catch
            {
                conn.Close();
                return 0;
            }
            
        }
        //返利
        private void Rebates(int uid,int orderSN, int tid, int operpoint,string isDouble)
        {
            // Rebates returns without doing anything for a recommender ID of 0 or less.
            if (uid > 0)
            {
                var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString"].ConnectionString);
                try
                {
                    var sql = "";
                    var points = operpoint;
                    if (isDouble == "1")
                    {
                        points = operpoint * 2;
                        // One batch inserts the point record for the recommender and decrements
                        // the buyer's RebateCount; this limits how many completed orders can pay a
                        // rebate, because CheckRecommend requires a count above 0.
                        sql = "insert into pointoperdetail ([detailtime] ,[operpoint],[operstate],[handler],[operremark],[memberid]) values (@detailtime,@operpoint,1,0,'推荐获得双倍积分',@memberid);update MembersInfo set RebateCount=RebateCount-1 where MemberID=@tid;";
                    }
                    else
                    {
                        sql = "insert into pointoperdetail ([detailtime] ,[operpoint],[operstate],[handler],[operremark],[memberid]) values (@detailtime,@operpoint,1,0,'推荐获得积分',@memberid);update MembersInfo set RebateCount=RebateCount-1 where MemberID=@tid;";
                    }
                    
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@detailtime", DateTime.Now);
                    cmd.Parameters.AddWithValue("@operpoint", points);
                    cmd.Parameters.AddWithValue("@memberid", uid);
                    cmd.Parameters.AddWithValue("@tid", tid);
                    // Both statements run in a single ExecuteNonQuery call, and any error is
                    // swallowed after the connection is closed.
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
                catch
                {
                    conn.Close();
                }
            }
        }
    }
}
