namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmploymentInfo
    {
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;

        protected global::System.Web.UI.WebControls.Label lblAppDate;

        protected global::System.Web.UI.WebControls.Label lblJoinDate;

        protected global::System.Web.UI.WebControls.Label lblProDays;

        protected global::System.Web.UI.WebControls.Label lblEndOfProDays;

        protected global::System.Web.UI.WebControls.Label lblConfirDate;

        protected global::System.Web.UI.WebControls.Label Label39;

        protected global::System.Web.UI.WebControls.Label lblOutSource;

        protected global::System.Web.UI.WebControls.Label Label46;

        protected global::System.Web.UI.WebControls.Label lblContract;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rowContractStart;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.Label lblContractStart;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rowContractEnd;

        protected global::System.Web.UI.WebControls.Label Label9;

        protected global::System.Web.UI.WebControls.Label lblContractEnd;
    }
}
