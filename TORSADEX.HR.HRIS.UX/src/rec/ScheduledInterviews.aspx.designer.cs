namespace TORSADEX.HR.HRIS.UX.rec
{
    public partial class ScheduledInterviews
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager manager1;
        protected global::System.Web.UI.WebControls.Repeater rptPostedJobs;
        protected global::System.Web.UI.WebControls.LinkButton LnkPrevious;
        protected global::System.Web.UI.WebControls.Repeater rptPages;
        protected global::System.Web.UI.WebControls.LinkButton LnkNext;
    }
}
