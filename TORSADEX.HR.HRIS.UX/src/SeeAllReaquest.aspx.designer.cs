namespace TORSADEX.HR.HRIS.UX
{
    public partial class SeeAllReaquest
    {
        protected global::Telerik.Web.UI.RadComboBox cmbSearchDepartment;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Repeater rptPostedJobs;

        protected global::System.Web.UI.WebControls.LinkButton LnkPrevious;

        protected global::System.Web.UI.WebControls.Repeater rptPages;

        protected global::System.Web.UI.WebControls.LinkButton LnkNext;
    }
}
