namespace ElreVio.WebForm
{
    public partial class nonetpayclient_refund_submit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm myform;

        protected global::System.Web.UI.WebControls.TextBox MerId;

        protected global::System.Web.UI.WebControls.TextBox TransType;

        protected global::System.Web.UI.WebControls.TextBox OrderId;

        protected global::System.Web.UI.WebControls.TextBox RefundAmount;

        protected global::System.Web.UI.WebControls.TextBox TransDate;

        protected global::System.Web.UI.WebControls.TextBox Version;

        protected global::System.Web.UI.WebControls.TextBox ReturnURL;

        protected global::System.Web.UI.WebControls.TextBox Priv1;

        protected global::System.Web.UI.WebControls.Button refund_sub;
    }
}
