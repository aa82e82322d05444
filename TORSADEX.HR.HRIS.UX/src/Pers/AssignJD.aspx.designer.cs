namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class AssignJD
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnUpdate;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label lbl_EmplyeeJD;
        protected global::System.Web.UI.WebControls.CheckBox chk_EmplyeeJD;
        protected global::System.Web.UI.WebControls.Label lbl_Grade;
        protected global::Telerik.Web.UI.RadComboBox ddl_Grade;
        protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;
        protected global::Telerik.Web.UI.RadTextBox Employe_Code;
        protected global::System.Web.UI.WebControls.Label lbl_SalaryGroup;
        protected global::Telerik.Web.UI.RadComboBox ddl_SalaryGroup;
        protected global::System.Web.UI.WebControls.Label Department;
        protected global::Telerik.Web.UI.RadComboBox ddl_EmployeeDept;
        protected global::System.Web.UI.WebControls.Label lbl_Location;
        protected global::Telerik.Web.UI.RadComboBox ddl_Location;
        protected global::System.Web.UI.WebControls.Label lbl_Section;
        protected global::Telerik.Web.UI.RadComboBox ddl_Section;
        protected global::System.Web.UI.WebControls.Label lbl_Shift;
        protected global::Telerik.Web.UI.RadComboBox ddl_Shift;
        protected global::System.Web.UI.WebControls.Label lbl_Designation;
        protected global::Telerik.Web.UI.RadComboBox ddl_Designation;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img4;
        protected global::System.Web.UI.WebControls.Label lbl_Jobpostion;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddll_Jobpostion;
        protected global::System.Web.UI.WebControls.Label LblFuncTo;
        protected global::Telerik.Web.UI.RadComboBox ddl_ReportTo;
        protected global::System.Web.UI.WebControls.Label LblAdminTo;
        protected global::Telerik.Web.UI.RadComboBox ddl_AdminTo;
        protected global::System.Web.UI.WebControls.Button Btn_ApplyJD;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlreportingtype;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlreportinglevel;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid gvJobPosition;
    }
}
