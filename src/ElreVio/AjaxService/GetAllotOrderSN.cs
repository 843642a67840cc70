/*
 * Answers an HTTP request with the order numbers that the allo web service returns for an empty
 * batch number, written as one comma-separated string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;


namespace ElreVio.AjaxService
{
    public class GetAllotOrderSN : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            allo_WebReference.Allo allo = new allo_WebReference.Allo();
            var orders = allo.GetOrderListByBatchNum("");
            var orderSNs = String.Join(",", orders.Select(o => o.OrderSN).ToArray());
            context.Response.Write(orderSNs);
            
        }

        public bool IsReusable
        {
            get
            {
                // Returning false means ASP.NET creates a new handler instance for each request.
                return false;
            }
        }
    }
}
