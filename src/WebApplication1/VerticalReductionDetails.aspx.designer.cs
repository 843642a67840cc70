namespace WebApplication1
{
    public partial class VerticalReductionDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoodsSN;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMeetPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMeetCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtReductionPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtStartTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEndTime;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
