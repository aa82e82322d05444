namespace TORSADEX.HR.HRIS.UX
{
    public partial class CandidateParameterForm
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;

        protected global::System.Web.UI.WebControls.Label lblDepartment;

        protected global::Telerik.Web.UI.RadComboBox rdc_Department;

        protected global::System.Web.UI.WebControls.Label lblLocation;

        protected global::Telerik.Web.UI.RadComboBox rdc_City;

        protected global::System.Web.UI.WebControls.Label lblJobPosition;

        protected global::Telerik.Web.UI.RadComboBox rdc_JobPosition;

        protected global::System.Web.UI.WebControls.Label lblExpectedDate;

        protected global::Telerik.Web.UI.RadDatePicker rdpExpectedDate;

        protected global::System.Web.UI.WebControls.Label lblRequestNo;

        protected global::Telerik.Web.UI.RadTextBox txtRequestNo;

        protected global::System.Web.UI.WebControls.Label lblRequestStatus;

        protected global::Telerik.Web.UI.RadComboBox rdc_ReqStatus;

        protected global::System.Web.UI.WebControls.Button btnView;
    }
}
