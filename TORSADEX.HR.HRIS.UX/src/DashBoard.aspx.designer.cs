namespace TORSADEX.HR.HRIS.UX
{
    public partial class DashBoard
    {
        protected global::Telerik.Web.UI.RadComboBox cmbSearchDepartment;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Repeater rptSchedule;

        protected global::System.Web.UI.WebControls.Label lblNoSchInterview;

        protected global::System.Web.UI.WebControls.Repeater rptPostedJobs;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor aRecritSeeAll;

        protected global::System.Web.UI.WebControls.Repeater rpt_Candidates;
    }
}
