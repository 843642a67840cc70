/*
 * Two-step refund submission page. The first load copies the request's order id, refund amount and
 * transaction date into the text boxes, with Priv1 also set to the order id. The button click
 * signs the text box values with NoSignData.sign and transfers to the refund middle page with the
 * signature in its query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ElreVio.WebForm
{
    public partial class nonetpayclient_refund_submit : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are filled only on the first load; on the postback that runs
        /// refund_sub_Click they are empty again, so the handler reads the text boxes instead.
        /// </summary>
        private string OrderIds = "";
        private string RefundAmounts = "";
        private string TransDates = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                OrderIds = Request["OrderId"] ?? "";
                RefundAmounts = Request["RefundAmount"] ?? "";
                TransDates = Request["TransDate"] ?? "";
                OrderId.Text = OrderIds;
                RefundAmount.Text = RefundAmounts;
                TransDate.Text = TransDates;
                Priv1.Text = OrderIds;
            }
        }
        protected void refund_sub_Click(object sender, EventArgs e)
        {
            string merchantId = MerId.Text;
            string transDate = TransDate.Text;
            string transType = TransType.Text;
            string orderid = OrderId.Text;
            string refundAmount = RefundAmount.Text;
            string priv1 = orderid;

            // Joined without separators in this order; priv1 repeats the order id rather than
            // reading the Priv1 box.
            String src = merchantId + transDate + transType + orderid + refundAmount + priv1;

            String chkValue = NoSignData.sign(merchantId, src);
            // A null signature, or one that is not 256 characters long, sends the user to the
            // error page instead of continuing.
            if (null == chkValue || 256 != chkValue.Length)
            {
                Response.Redirect("/WebForm/error.aspx");
                return;
            }

            Server.Transfer("/WebForm/netpayclient_refundmiddle_submit.aspx?ChkValue=" + chkValue);
           
        }
    }
}
