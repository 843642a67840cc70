  /*
   * Checks the session before the refund form is used and turns the submitted form into a redirect
   * to the refund submit page. Page_Load turns away visitors who are not logged in, and userType 1
   * users who lack the permission. The click handler reformats the order id and amount, then
   * passes them with the date as query parameters.
   */
  using System;
  using System.Data;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Linq;

  namespace ElreVio.WebForm
  {
      public partial class AddInfo : System.Web.UI.Page
      {
          protected void Page_Load(object sender, EventArgs e)
          {
              if (this.Session["LoginUser"] == null)
              {
                  // Setting top.location moves the whole window, not just the current frame, to
                  // the login page.
                  Response.Write("<script>top.location.href='/Login/AdminLogin/'</script>");
                  Response.End();
              }
              else
              {
                  if (this.Session["LoginUser"] != null)
                  {
                      ElreVio.Help.UserLoginModel loginUserModel = (ElreVio.Help.UserLoginModel)this.Session["LoginUser"];
                      // Only userType 1 is checked against the permission list.
                      if (loginUserModel.loginUser.userType == 1)
                      {

                          // Only the literal is lowercased, so permission entries must be stored
                          // in lowercase to match.
                          var ifpower = loginUserModel.loginPerm.Where(au => au == "AddInfo".ToLower()).ToList();
                          if (!(ifpower.Count > 0))
                          {

                              Response.Write("对不起，您没有操作此功能的权限");
                              Response.End();

                              return;
                          }
                      }
                  }
              }
          }


          protected void refund_sub_Click(object sender, EventArgs e)
          {
              string OrderIdText = "000004811" + OrderId.Text.Trim();
              string RefundAmountText = RefundAmount.Text.Trim();
              string TransDateText = TransDate.Text.Trim();

              // Invariant culture parses "12.34" as 1234 whatever the server locale. Further
              // decimals are rounded, and text that is not a number throws.
              RefundAmountText = (Convert.ToDecimal(RefundAmountText, System.Globalization.CultureInfo.InvariantCulture) * 100).ToString("0");
              // For example, 1234 becomes "000000001234".
              RefundAmountText = RefundAmountText.PadLeft(12, '0');


              Response.Redirect("/WebForm/netpayclient_refund_submit.aspx?OrderId=" + OrderIdText + "&&RefundAmount=" + RefundAmountText + "&&TransDate=" + TransDateText);
          }
      }
  }
