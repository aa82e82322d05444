namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class EmployeeClearance
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
        protected global::Telerik.Web.UI.RadComboBox txt_CardNo;
        protected global::System.Web.UI.WebControls.TextBox txt_Designation;
        protected global::System.Web.UI.WebControls.TextBox txt_Department;
        protected global::System.Web.UI.WebControls.TextBox txt_City;
        protected global::System.Web.UI.WebControls.TextBox txt_Country;
        protected global::Telerik.Web.UI.RadMaskedTextBox txtEmpNic;
        protected global::Telerik.Web.UI.RadDatePicker rdpEmpJoiningDate;
        protected global::Telerik.Web.UI.RadDatePicker Rdp_ResignationDate;
        protected global::Telerik.Web.UI.RadDatePicker Rdp_LastWorkingDay;
        protected global::System.Web.UI.WebControls.DropDownList ddl_ReasonForLeaving;
        protected global::System.Web.UI.WebControls.CheckBox chk_WithoutNoticePeriod;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.ListBox lsbEmployee;
    }
}
