namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class EmployeeCard
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.WebControls.Label lblCandidate;
        protected global::Telerik.Web.UI.RadComboBox rdc_employee;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
    }
}
