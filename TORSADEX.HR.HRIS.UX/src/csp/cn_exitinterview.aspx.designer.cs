namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class ExitInterview
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SaveInProgress;
        protected global::Telerik.Web.UI.RadGrid gvWF;
        protected global::Telerik.Web.UI.RadComboBox txt_CardNo;
        protected global::System.Web.UI.WebControls.TextBox txt_EmpId;
        protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
        protected global::System.Web.UI.WebControls.TextBox txt_Designation;
        protected global::System.Web.UI.WebControls.TextBox txt_Department;
        protected global::System.Web.UI.WebControls.TextBox txt_EmailAddress;
        protected global::Telerik.Web.UI.RadDatePicker rdpEmpJoiningDate;
        protected global::Telerik.Web.UI.RadDatePicker Rdp_ResignationDate;
        protected global::Telerik.Web.UI.RadDatePicker Rdp_LastWorkingDay;
    }
}
