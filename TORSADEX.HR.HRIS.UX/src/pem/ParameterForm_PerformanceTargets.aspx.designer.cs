namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ParameterForm_PerformanceTargets
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.LinkButton btn_preview;
        protected global::System.Web.UI.WebControls.Panel TargetsPanel;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam1;
        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam1;
        protected global::System.Web.UI.WebControls.RadioButton rbAllEmp1;
        protected global::System.Web.UI.WebControls.Label lbl_Status;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::Telerik.Web.UI.RadComboBox ddlb_status;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Employee;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Employee1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Year;
    }
}
