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
            allo_WebReference.Allo ar = new allo_WebReference.Allo();
            var aord = ar.GetOrderListByBatchNum("");
            var OrderSN = String.Join(",", aord.Select(o => o.OrderSN).ToArray());
            context.Response.Write(OrderSN);
            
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
