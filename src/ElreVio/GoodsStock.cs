/*
 * Checks orders against live stock by combining order quantities with stock read from a SQL Server
 * database. Order lines and gift presents come from either the local entity context or a remote
 * order service and are merged per goods code into OutGoods totals. Those codes feed BuildSQL,
 * whose parameterised query GetRealStock runs, and DataSetToStockGoods turns the resulting rows
 * into StockGoods. StockOutOrderSN and RemoteStockOutOrderSN then compare each line's quantity
 * with the summed stock of org codes '001' and 'C001' and return the serials of orders that fall
 * short. GetBarcodeList reuses the same query to get code and barcode pairs. All members are
 * static and share nothing but the connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ElreVio
{
    /// <summary>
    /// 商品库存类
    /// </summary>
    public class GoodsStock
    {

        /// <summary>
        /// Read by GetRealStock and GetBarcodeList; each call opens its own SqlConnection from it,
        /// so nothing stays open between calls.
        /// </summary>
        private static string connString = "server=db.example;database=usysdb;uid=<user>;pwd=<password>";//连接字符串
        /// <summary>
        /// 取出实时库存数据
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public static DataSet GetRealStock(string[] sn)
        {
            // Created outside the try so that the filled DataSet can be returned after the
            // connection is released.
            DataSet ds = new DataSet();
            SqlConnection myConnection = new SqlConnection(connString);
            try
            {
                myConnection.Open();
                // BuildSQL writes placeholders @p0..@pN-1 in array order, and the loop below binds
                // sn[i] to "@p" + i, so both must walk sn the same way for each code to reach its
                // own placeholder.
                SqlDataAdapter adapter = new SqlDataAdapter(BuildSQL(sn), myConnection);
                for (int i = 0; i < sn.Length; i++)
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@p" + i, sn[i]);
                }
                // The result lands in the DataSet's first table, which DataSetToStockGoods and
                // GetBarcodeList read by index 0.
                adapter.Fill(ds);
                adapter.Dispose();
                myConnection.Close();
                myConnection.Dispose();
            }
            catch (Exception)
            {
                // On any failure the connection is closed and the bare throw rethrows the original
                // exception with its stack trace intact.
                myConnection.Close();
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Builds one query that yields a row per goods code and org code. RtCount is GCount +
        /// CCount, minus the summed Item quantities for that code, minus the pack quantities (item
        /// quantity times Counts for every pack that contains the code). For example, GCount 10,
        /// CCount 2, items 3 and a pack of 2 units ordered twice gives 10 + 2 - 3 - 4 = 5.
        /// </summary>
        private static String BuildSQL(string[] sn)
        {
            StringBuilder SQL = new StringBuilder();
            // isnull turns a code with no Item or pack rows into a deduction of 0 instead of a
            // null RtCount.
            SQL.Append("select distinct O.PluCode as PluCode,G.MainBarCode as BarCode,O.OrgCode,O.GCount+O.CCount-isnull(I.PluQty,0)-isnull(L.PackPluQty,0) as RtCount ");
            SQL.Append(" from GoodsOrg O left join GoodsView G on O.PluCode = G.PluCode");
            // Pack quantities are grouped by the contained PluCode and org, so a code held inside
            // several packs is deducted once per pack.
            SQL.Append(" Left join (Select I.OrgCode,P.PluCode,sum(I.PluQty*P.Counts) PackPluQty ");
            SQL.Append(" from PluPack P,Item I where P.PackCode = I.PluCode group by P.PluCode,I.OrgCode ) L ");
            SQL.Append(" on O.PluCode = L.PluCode and L.OrgCode = O.OrgCode ");
            SQL.Append(" Left join (Select OrgCode,PluCode,sum(PluQty) as PluQty from Item Group by PluCode,OrgCode) I ");
            SQL.Append(" on O.PluCode = I.PluCode and I.OrgCode = O.OrgCode ");
            // Only the org codes '001' and 'C001' are returned; the callers look up exactly these
            // two values.
            SQL.Append(" where (o.orgCode='001' or o.orgCode='C001') ");
            // With an empty sn no PluCode filter is added, so every goods row of both orgs comes
            // back.
            if (sn.Length > 0)
            {
                int ic = 0;
                foreach (string s in sn)
                {
                    // The first code opens the parenthesised group and the rest are ORed into it;
                    // for two codes this gives "and (o.PluCode=@p0 or o.PluCode=@p1)".
                    if (ic == 0)
                        SQL.Append("and (o.PluCode=@p");
                    else
                        SQL.Append(" or o.PluCode=@p");
                    SQL.Append(ic);
                    ic++;
                }
                SQL.Append(")");
            }
            return SQL.ToString();
        }

        
        /// <summary>
        /// 转换为出库的货品列表
        /// </summary>
        /// <param name="oDetailList"></param>
        /// <param name="presentList"></param>
        /// <returns></returns>
        public static List<OutGoods> GetOutGoodsAmount(List<OrderDetail> oDetailList, List<OrderBrandPresent> presentList)
        {
            List<OutGoods> outGoodsList = new List<OutGoods>();
            foreach (OrderDetail od in oDetailList)
            {
                if (od.GoodsNumber > od.AllotItemCount)
                {
                    // Both branches add a new entry when the code is not yet in the list, so the
                    // empty-list branch produces the same result as the lookup.
                    if (outGoodsList.Count > 0)
                    {
                        if (outGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).ToList().Count == 0)
                        {
                            outGoodsList.Add(new OutGoods
                            {
                                GoodsName = od.GoodsName, GoodsNumber = od.GoodsNumber - od.AllotItemCount, GoodsSn = od.GoodsSn
                            });
                        }
                        else
                        {
                            // The lookup above found a match, so FirstOrDefault is not null here
                            // and the quantity is added to the existing entry.
                            outGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).FirstOrDefault().GoodsNumber += od.GoodsNumber - od.AllotItemCount;
                        }
                    }
                    else
                    {
                        outGoodsList.Add(new OutGoods
                        {
                            GoodsName = od.GoodsName, GoodsNumber = od.GoodsNumber - od.AllotItemCount, GoodsSn = od.GoodsSn
                        });
                    }
                }
            }
            // Presents are matched on Goodssn against the GoodsSn of entries that earlier lines
            // created.
            foreach (OrderBrandPresent present in presentList)
            {
                if (present.Amount > present.AllotItemCount)
                {
                    if (outGoodsList.Count > 0)
                    {
                        if (outGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).ToList().Count == 0)
                        {
                            outGoodsList.Add(new OutGoods
                            {
                                GoodsName = present.PresentName, GoodsNumber = present.Amount - present.AllotItemCount, GoodsSn = present.Goodssn
                            });
                        }
                        else
                        {
                            outGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).FirstOrDefault()
                                .GoodsNumber += present.Amount - present.AllotItemCount;
                        }
                    }
                    else
                    {
                        outGoodsList.Add(new OutGoods
                        {
                            GoodsName = present.PresentName, GoodsNumber = present.Amount - present.AllotItemCount, GoodsSn = present.Goodssn
                        });
                    }
                }
            }
            return outGoodsList;
        }

        /// <summary>
        /// 转换为出库的货品列表
        /// </summary>
        /// <param name="oDetailList"></param>
        /// <param name="presentList"></param>
        /// <returns></returns>
        public static List<OutGoods> GetOutGoodsAmount(List<ElreVio.BackOrderService.BackOrderDetail> oDetailList, List<ElreVio.BackOrderService.BackOrderBrandPresent> presentList)
        {
            List<OutGoods> outDeliverGoodsList = new List<OutGoods>();
            foreach (ElreVio.BackOrderService.BackOrderDetail od in oDetailList)
            {
                if (outDeliverGoodsList.Count > 0)
                {
                    if (outDeliverGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).ToList().Count == 0)
                    {
                        outDeliverGoodsList.Add(new OutGoods
                        {
                            GoodsName = od.GoodsName, GoodsNumber = Convert.ToInt32 (od.GoodsNumber), GoodsSn = od.GoodsSn
                        });
                    }
                    else
                    {
                        outDeliverGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).FirstOrDefault().GoodsNumber += Convert.ToInt32(od.GoodsNumber);
                    }
                }
                else
                {
                    outDeliverGoodsList.Add(new OutGoods
                    {
                        GoodsName = od.GoodsName, GoodsNumber = Convert.ToInt32(od.GoodsNumber), GoodsSn = od.GoodsSn
                    });
                }
            }
            foreach (ElreVio.BackOrderService.BackOrderBrandPresent present in presentList)
            {
                if (outDeliverGoodsList.Count > 0)
                {
                    if (outDeliverGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).ToList().Count == 0)
                    {
                        outDeliverGoodsList.Add(new OutGoods
                        {
                            GoodsName = present.PresentName, GoodsNumber = Convert.ToInt32(present.Amount), GoodsSn = present.Goodssn
                        });
                    }
                    else
                    {
                        outDeliverGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).FirstOrDefault().GoodsNumber += Convert.ToInt32(present.Amount);
                    }
                }
                else
                {
                    outDeliverGoodsList.Add(
                        new OutGoods
                        { GoodsName = present.PresentName, GoodsNumber = Convert.ToInt32(present.Amount), GoodsSn = present.Goodssn });
                }
            }
            return outDeliverGoodsList;
        }

        /// <summary>
        /// 转换为所有OutGoods的对象列表
        /// </summary>
        /// <param name="oDetailList"></param>
        /// <param name="presentList"></param>
        /// <returns></returns>
        public static List<OutGoods> GetAllGoodsAmount(List<OrderDetail> oDetailList, List<OrderBrandPresent> presentList)
        {
            List<OutGoods> outDeliverGoodsList = new List<OutGoods>();
            foreach (OrderDetail od in oDetailList)
            {
                if (outDeliverGoodsList.Count > 0)
                {
                    if (outDeliverGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).ToList().Count == 0)
                    {
                        outDeliverGoodsList.Add(new OutGoods
                        {
                            GoodsName = od.GoodsName, GoodsNumber = od.GoodsNumber - od.AllotItemCount, GoodsSn = od.GoodsSn
                        });
                    }
                    else
                    {
                        outDeliverGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).FirstOrDefault().GoodsNumber += od.GoodsNumber - od.AllotItemCount;
                    }
                }
                else
                {
                    outDeliverGoodsList.Add(new OutGoods
                    {
                        GoodsName = od.GoodsName, GoodsNumber = od.GoodsNumber - od.AllotItemCount, GoodsSn = od.GoodsSn
                    });
                }
            }
            foreach (OrderBrandPresent present in presentList)
            {
                if (outDeliverGoodsList.Count > 0)
                {
                    if (outDeliverGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).ToList().Count == 0)
                    {
                        outDeliverGoodsList.Add(new OutGoods
                        {
                            GoodsName = present.PresentName, GoodsNumber = present.Amount - present.AllotItemCount, GoodsSn = present.Goodssn
                        });
                    }
                    else
                    {
                        outDeliverGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).FirstOrDefault()
                            .GoodsNumber += present.Amount - present.AllotItemCount;
                    }
                }
                else
                {
                    outDeliverGoodsList.Add(
                        new OutGoods
                        { GoodsName = present.PresentName, GoodsNumber = present.Amount - present.AllotItemCount, GoodsSn = present.Goodssn });
                }
            }
            return outDeliverGoodsList;
        }

        /// <summary>
        /// 转换为所有OutGoods的对象列表
        /// </summary>
        /// <param name="oDetailList"></param>
        /// <param name="presentList"></param>
        /// <returns></returns>
        public static List<OutGoods> GetAllGoodsAmount(List<ElreVio.BackOrderService.BackOrderDetail> oDetailList, List<ElreVio.BackOrderService.BackOrderBrandPresent> presentList)
        {
            List<OutGoods> outDeliverGoodsList = new List<OutGoods>();
            foreach (ElreVio.BackOrderService.BackOrderDetail od in oDetailList)
            {
                if (outDeliverGoodsList.Count > 0)
                {
                    if (outDeliverGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).ToList().Count == 0)
                    {
                        outDeliverGoodsList.Add(new OutGoods
                        {
                            GoodsName = od.GoodsName, GoodsNumber = Convert.ToInt32(od.GoodsNumber), GoodsSn = od.GoodsSn
                        });
                    }
                    else
                    {
                        outDeliverGoodsList.Where(d => d.GoodsSn == od.GoodsSn).Select(d => d).FirstOrDefault().GoodsNumber += Convert.ToInt32(od.GoodsNumber);
                    }
                }
                else
                {
                    outDeliverGoodsList.Add(new OutGoods
                    {
                        GoodsName = od.GoodsName, GoodsNumber = Convert.ToInt32(od.GoodsNumber), GoodsSn = od.GoodsSn
                    });
                }
            }
            foreach (ElreVio.BackOrderService.BackOrderBrandPresent present in presentList)
            {
                if (outDeliverGoodsList.Count > 0)
                {
                    if (outDeliverGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).ToList().Count == 0)
                    {
                        outDeliverGoodsList.Add(new OutGoods
                        {
                            GoodsName = present.PresentName, GoodsNumber = Convert.ToInt32(present.Amount), GoodsSn = present.Goodssn
                        });
                    }
                    else
                    {
                        outDeliverGoodsList.Where(d => d.GoodsSn == present.Goodssn).Select(d => d).FirstOrDefault().GoodsNumber += Convert.ToInt32(present.Amount);
                    }
                }
                else
                {
                    outDeliverGoodsList.Add(
                        new OutGoods
                        { GoodsName = present.PresentName, GoodsNumber = Convert.ToInt32(present.Amount), GoodsSn = present.Goodssn });
                }
            }
            return outDeliverGoodsList;
        }

        /// <summary>
        /// 绑定货品库存
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static List<StockGoods> DataSetToStockGoods(DataSet ds)
        {
            List<StockGoods> goodsList = new List<StockGoods>();
            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    goodsList.Add(new StockGoods
                    {
                        BarCode = dr["BarCode"].ToString().Trim(),
                        GoodsSn = dr["PluCode"].ToString().Trim(),
                        DispatctArea = dr["OrgCode"].ToString().Trim(),
                        RtCount = Convert.ToInt32 (dr["RtCount"])
                    });
                }
            }
            return goodsList;
        }

        /// <summary>
        /// 根据订单的序列返回能出库的订单序列
        /// </summary>
        /// <param name="orderSN"></param>
        /// <returns></returns>
        public static List<int> StockOutOrderSN(int[] orderSN)
        {
            CoreBusinessEntities db = new CoreBusinessEntities();
            // ToList runs both queries now, before db is disposed, so the later loops work on
            // lists that are already in memory.
            List<OrderDetail> oDetailList = db.OrderDetail.Where(od => orderSN.Contains(od.OrderSN)).ToList();
            List<OrderBrandPresent> presentList = db.OrderBrandPresent.Where(ob => orderSN.Contains( ob.OrderSN)).ToList();
            // The merged list is used only to collect the goods codes sent to the stock query. It
            // keeps only lines that are not fully allotted.
            List<OutGoods> outGoodsList = GetOutGoodsAmount(oDetailList, presentList);
            // If every line is fully allotted this array is empty and BuildSQL then returns stock
            // for all goods. Otherwise a code left out of the list finds no stock row and counts
            // as 0.
            string[] pluCode=outGoodsList.Select (og=>og.GoodsSn).ToArray ();
            List<StockGoods> goodsList = DataSetToStockGoods(GetRealStock(pluCode));
            db.Dispose();
            List<int> outSn = new List<int>();
            foreach (OrderDetail od in oDetailList)
            {
                StockGoods auxiliaryStock = goodsList.Where(sg=>sg.DispatctArea =="001" && sg.GoodsSn==od.GoodsSn).Select(sg=>sg).FirstOrDefault();
                StockGoods mainStock = goodsList.Where(sg=>sg.DispatctArea == "C001" && sg.GoodsSn==od.GoodsSn).Select(sg=>sg).FirstOrDefault() ;
                // A code with no row for an org counts 0 from it. For example, RtCount 3 at '001'
                // and 4 at 'C001' makes a total of 7, so an ordered count of 8 flags the order and
                // 7 does not.
                int auxiliaryCount = auxiliaryStock == null ? 0 : auxiliaryStock.RtCount;
                int mainCount = mainStock == null ? 0 : mainStock.RtCount;
                // The full GoodsNumber is compared here, not the ordered-minus-allotted amount
                // used to pick the codes.
                if (od.GoodsNumber > auxiliaryCount + mainCount)
                {
                    outSn.Add(od.OrderSN);//该订单不可以出库，缺少相应的货品
                }
            }
            foreach (OrderBrandPresent p in presentList)
            {
                StockGoods auxiliaryStock = goodsList.Where(sg=>sg.DispatctArea =="001" && sg.GoodsSn==p.Goodssn).Select(sg=>sg).FirstOrDefault();
                StockGoods mainStock = goodsList.Where(sg=>sg.DispatctArea == "C001" && sg.GoodsSn==p.Goodssn).Select(sg=>sg).FirstOrDefault() ;
                int auxiliaryCount = auxiliaryStock == null ? 0 : auxiliaryStock.RtCount;
                int mainCount = mainStock == null ? 0 : mainStock.RtCount;
                if (p.Amount > auxiliaryCount + mainCount)
                {
                    outSn.Add(p.OrderSN);//该订单不可以出库，缺少相应的货品
                }
            }
            // An order can fail on several lines or presents, so Distinct keeps each serial once.
            return outSn.Distinct().ToList();
        }

        /// <summary>
        /// 远程验证订单的库存数目
        /// </summary>
        /// <param name="orderSN"></param>
        /// <returns></returns>
        public static List<int> RemoteStockOutOrderSN(int[] orderSN)
        {
            ElreVio.BackOrderService.BackOrderEntities myService = new ElreVio.BackOrderService.BackOrderEntities(
                new Uri("http://service.order.example/BackOrderService.svc/"));
            // The serials are sent as one comma-separated list inside quotes; for example, {12,
            // 15} becomes '12,15'.
            string orderSnStr = string.Join(",", orderSN);
            List<ElreVio.BackOrderService.BackOrderDetail> oDetailList = myService
                .Execute<List<ElreVio.BackOrderService.BackOrderDetail>>
                (new Uri("http://service.order.example/backOrderService.svc/GetOrderDetailList?OrderSNs='" + orderSnStr + "'")).FirstOrDefault();
            List<ElreVio.BackOrderService.BackOrderBrandPresent> presentList = myService
                .Execute<List<ElreVio.BackOrderService.BackOrderBrandPresent>>
                (new Uri("http://service.order.example/backOrderService.svc/GetOrderBrandPresentList?OrderSNs='" + orderSnStr + "'")).FirstOrDefault();
            // This overload keeps every line, so all codes in the remote orders are sent to the
            // stock query.
            List<OutGoods> outGoodsList = GetOutGoodsAmount(oDetailList, presentList);
            string[] pluCode = outGoodsList.Select(og => og.GoodsSn).ToArray();
            List<StockGoods> goodsList = DataSetToStockGoods(GetRealStock(pluCode));
            List<int> outSn = new List<int>();
            foreach (ElreVio.BackOrderService.BackOrderDetail od in oDetailList)
            {
                StockGoods auxiliaryStock = goodsList.Where(sg => sg.DispatctArea == "001" && sg.GoodsSn == od.GoodsSn).Select(sg => sg).FirstOrDefault();
                StockGoods mainStock = goodsList.Where(sg => sg.DispatctArea == "C001" && sg.GoodsSn == od.GoodsSn).Select(sg => sg).FirstOrDefault();
                int auxiliaryCount = auxiliaryStock == null ? 0 : auxiliaryStock.RtCount;
                int mainCount = mainStock == null ? 0 : mainStock.RtCount;
                if (od.GoodsNumber > auxiliaryCount + mainCount)
                {
                    // Convert.ToInt32 turns the service's OrderSN into the int serial that is
                    // returned.
                    outSn.Add(Convert.ToInt32(od.OrderSN));
                }
            }
            foreach (ElreVio.BackOrderService.BackOrderBrandPresent p in presentList)
            {
                StockGoods auxiliaryStock = goodsList.Where(sg => sg.DispatctArea == "001" && sg.GoodsSn == p.Goodssn).Select(sg => sg).FirstOrDefault();
                StockGoods mainStock = goodsList.Where(sg => sg.DispatctArea == "C001" && sg.GoodsSn == p.Goodssn).Select(sg => sg).FirstOrDefault();
                int auxiliaryCount = auxiliaryStock == null ? 0 : auxiliaryStock.RtCount;
                int mainCount = mainStock == null ? 0 : mainStock.RtCount;
                if (p.Amount > auxiliaryCount + mainCount)
                {
                    outSn.Add(p.OrderSN);//该订单不可以出库，缺少相应的货品
                }
            }
            // Distinct removes repeat serials from orders that fail on more than one line or
            // present.
            return outSn.Distinct().ToList();
        }


        /// <summary>
        /// 取出条码的列表
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public static List<GoodsBarcode> GetBarcodeList(string[] sn)
        {
            DataSet ds = new DataSet();
            SqlConnection myConnection = new SqlConnection(connString);
            try
            {
                myConnection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(BuildSQL(sn), myConnection);
                for (int i = 0; i < sn.Length; i++)
                {
                    // The binding must keep the same order as the placeholders written by
                    // BuildSQL, as in GetRealStock.
                    adapter.SelectCommand.Parameters.AddWithValue("@p" + i, sn[i]);
                }
                adapter.Fill(ds);
                adapter.Dispose();
                myConnection.Close();
                myConnection.Dispose();
            }
            catch (Exception)
            {
                myConnection.Close();
                throw;
            }
            List<GoodsBarcode> barcodes = new List<GoodsBarcode>();
            // The first table is read directly, with no check that the DataSet has one, unlike
            // DataSetToStockGoods.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                barcodes.Add(new GoodsBarcode
                {
                    Barcode = dr["BarCode"].ToString().Trim(),
                    GoodsSN = dr["PluCode"].ToString().Trim()
                });
            }
            return barcodes;
        }
    }
}
