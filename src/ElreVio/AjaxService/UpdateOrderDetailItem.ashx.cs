/*
 * Changes the item count of one order line. The remote order detail is updated first, and the
 * local copy is updated only when that call returns an empty error string. The error string, which
 * may be empty, is then written back as the response text.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace ElreVio.AjaxService
{
    /// <summary>
    /// UpdateOrderDetailItem 修改订单数量
    /// </summary>
    public class UpdateOrderDetailItem : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {

            // Convert.ToInt32 gives 0 for a missing parameter and throws on non-numeric text.
            int osn = Convert.ToInt32(context.Request["osn"]);
            string gsn = context.Request["gsn"];
            int itemCount = Convert.ToInt32(context.Request["itemCount"]);
            string err = UpdateOrder.Update_RemoteOrderDetail(osn, gsn, itemCount);
            if (err == "")
            {
                UpdateOrder.Update_LocalOrderDetail(osn, gsn, itemCount);
            }
            context.Response.Write(err);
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
