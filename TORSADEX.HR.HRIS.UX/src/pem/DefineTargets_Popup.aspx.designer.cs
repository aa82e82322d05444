namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargets_Popup
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnRefresh;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsave;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Button btnShowHideSearchCriteria;
        protected global::System.Web.UI.WebControls.Label lblSearchCriteria;
        protected global::System.Web.UI.WebControls.Panel SearchCriteriaPanel;
        protected global::System.Web.UI.WebControls.Label lbl_Department;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Department;
        protected global::System.Web.UI.WebControls.Label lbl_Section;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Section;
        protected global::System.Web.UI.WebControls.Label lbl_Location;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Location;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam1;
        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam1;
        protected global::System.Web.UI.WebControls.RadioButton rbAllEmp1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Employee;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Employee1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Year;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.UpdatePanel updpnl_TotalAwards;
        protected global::Telerik.Web.UI.RadNumericTextBox txt_TotalAwards;
        protected global::System.Web.UI.WebControls.Label lbl_notes;
        protected global::System.Web.UI.WebControls.TextBox txt_Comments;
        protected global::System.Web.UI.WebControls.Label lbl_Title;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid GridView1;
    }
}
