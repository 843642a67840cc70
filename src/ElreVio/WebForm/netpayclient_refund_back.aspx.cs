/*
 * Handles the refund return request. It reads the merchant id, process date, transaction type,
 * order id, refund amount and status, then signs them with SignData.sign. A null signature, or one
 * that is not 256 characters long, redirects to the error page. Status "1", "3" or "8" writes a
 * refund-submitted message, and any other status writes nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ElreVio.WebForm
{
    public partial class netpayclient_refund_back : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string merchantId = Request["MerID"] ?? "";
            string processDate = Request["ProcessDate"] ?? "";
            string transType = Request["TransType"] ?? "";
            string orderId = Request["OrderId"] ?? "";
            string refundAmount = Request["RefundAmout"] ?? "";
            string payResult = Request["Status"] ?? "";
            string priv1 = orderId;

            // Fields are joined with no separator, in this fixed order, with the order id repeated
            // at the end as priv1.
            String data = merchantId + processDate + transType + orderId + refundAmount + payResult+ priv1;

            String checkValue = SignData.sign(merchantId, data);
            if (null == checkValue || 256 != checkValue.Length)
            {
                Response.Redirect("/WebForm/error.aspx");
                return;
            }

            if (payResult == "1")
            {
                Response.Write("退款提交成功");

            }
            else if (payResult == "3")
            {
                Response.Write("退款提交成功");

            }
            else if (payResult == "8")
            {
                Response.Write("退款提交成功");

            }
        }
    }
}
