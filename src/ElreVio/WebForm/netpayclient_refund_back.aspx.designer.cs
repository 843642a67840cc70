namespace ElreVio.WebForm
{
    public partial class netpayclient_refund_back
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
