namespace TORSADEX.HR.HRIS.UX
{
    public partial class ListPendingCandidates
    {
        protected global::System.Web.UI.WebControls.Repeater rptPostedJobs;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor aRecritSeeAll;

        protected global::System.Web.UI.WebControls.Repeater rpt_Candidates;
    }
}
