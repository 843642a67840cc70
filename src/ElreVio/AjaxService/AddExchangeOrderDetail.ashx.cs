/*
 * Adds a line item to an open exchange order and raises the order's totals by the item's total,
 * writing "1" to the response on success and "0" otherwise. It opens the context's connection and
 * starts a serializable transaction before reading, so the lookup, the new detail row and the
 * changed totals are saved and committed as one unit. A failed save rolls everything back. The
 * finally block disposes the transaction, connection and context whether or not an order was
 * found.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Data;
using System.Data.SqlClient;

namespace ElreVio.AjaxService
{
    public class AddExchangeOrderDetail : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            string val = "0";
            string eid = context.Request["eid"];
            CoreBusinessEntities db = new CoreBusinessEntities();
            db.Connection.Open();
            System.Data.Common.DbTransaction  tran = db.Connection.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // Only an order with this ExchangeID and State "0" is changed; any other state, or
                // no match, leaves val at "0" and saves nothing.
                var ex = (from c in db.ExchangeOrder where c.ExchangeID == eid && c.State == "0" select c).FirstOrDefault();
                if (ex != null)
                {
                    ExchangeOrderDetail exd = new ExchangeOrderDetail();
                    exd.TGoodsName = context.Request["goods_name"];
                    exd.TGoodsNumber = ConvertInt.ConvertToInt.GetInt(context.Request["itemCount"], 1);
                    exd.TGoodsSn = context.Request["goods_sn"];
                    // Convert.ToDecimal turns a missing price into 0 but throws on text it cannot
                    // parse; that throw is outside the inner try, so the finally block still
                    // cleans up and nothing is written to the response.
                    exd.TPrice = Convert.ToDecimal(context.Request["price"]);
                    exd.TType = "2";
                    exd.State = "0";
                    exd.ApplyId = 0;
                    // The line total is unit price times count, e.g. price 12.5 and itemCount 3
                    // give 37.5.
                    exd.TAllTotal = exd.TPrice * exd.TGoodsNumber;
                    exd.EID = eid;
                    //修改兑换单价格
                    ex.AllTotal += exd.TAllTotal;
                    // Price grows by the same line total as AllTotal, so both fields move
                    // together.
                    ex.Price += exd.TAllTotal;
                    db.AddToExchangeOrderDetail(exd);
   
                    try
                    {
                        db.SaveChanges();
                        // Commit runs only after SaveChanges succeeds; if anything in the save
                        // throws, the catch rolls back and val stays "0".
                        tran.Commit();
                        val = "1";
                    }
                    catch
                    {
                        tran.Rollback();
                    }
                }
            }
            finally
            {
                if (tran != null) tran.Dispose();
                db.Connection.Dispose();
                db.Dispose();
            }
            context.Response.Write(val);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
