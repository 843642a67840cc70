/*
 * Web Forms page that admits only logged-in users and requires type-1 users to hold the "addinfo"
 * permission. It turns the refund form into a redirect to the refund submit page, with the amount
 * given as a twelve-digit count of hundredths.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ElreVio.WebForm
{
    public partial class NoAddInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["LoginUser"] == null)
            {
                // The script navigates the top window, so the login page also replaces any
                // enclosing frame. Response.End stops the request before any further page
                // processing.
                Response.Write("<script>top.location.href='/Login/AdminLogin/'</script>");
                Response.End();
            }
            else if (Session["LoginUser"] != null)
            {
                ElreVio.Help.UserLoginModel loginUser = Session["LoginUser"] as ElreVio.Help.UserLoginModel;
                // Only type-1 users are checked against their permission list; users of any other
                // type pass without a check.
                if (loginUser.loginUser.userType == 1)
                {
                    // The permission name is compared in lower case, so only an entry stored
                    // exactly as "addinfo" matches.
                    if (loginUser.loginPerm.Where(a => a == "AddInfo".ToLower()).ToList().Count == 0)
                    {
                        Response.Write("对不起，您没有操作此功能的权限");
                        Response.End();
                    }
                }
            }
        }

        protected void refund_sub_Click(object sender, EventArgs e)
        {
            // A fixed prefix is prepended to the order number that was entered.
            string OrderId = "000006696" + this.OrderId.Text.Trim();
            string RefundAmount = this.RefundAmount.Text.Trim();
            string TransDate = this.TransDate.Text.Trim();

            // For example, "12.5" becomes 1250 and then "000000001250". InvariantCulture requires
            // a dot as the decimal separator. The "0" format rounds away any fraction of a
            // hundredth, and non-numeric input throws a FormatException.
            RefundAmount = (Convert.ToDecimal(RefundAmount, System.Globalization.CultureInfo.InvariantCulture) * 100).ToString("0");
            RefundAmount = RefundAmount.PadLeft(12, '0');

            Response.Redirect("/WebForm/nonetpayclient_refund_submit.aspx?OrderId=" + OrderId + "&&RefundAmount=" + RefundAmount + "&&TransDate=" + TransDate);
        }
    }
}
