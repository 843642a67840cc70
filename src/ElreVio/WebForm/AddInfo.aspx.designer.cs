namespace ElreVio.WebForm
{
    public partial class AddInfo
    {
        protected global::System.Web.UI.WebControls.TextBox OrderId;

        protected global::System.Web.UI.WebControls.TextBox RefundAmount;

        protected global::System.Web.UI.WebControls.TextBox TransDate;

        protected global::System.Web.UI.WebControls.Button refund_sub;
    }
}
