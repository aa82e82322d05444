namespace TORSADEX.HR.HRIS.UX
{
    public partial class Recommendation
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.Label pagetitle;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hRecommdationId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hDeleteAnyOne;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlImage img2;
        protected global::System.Web.UI.WebControls.LinkButton btnSubmit;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtRecomId;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::Telerik.Web.UI.RadComboBox ddlPriority;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::Telerik.Web.UI.RadDatePicker rdpRequestDate;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label Label22;
        protected global::Telerik.Web.UI.RadComboBox ddlWorkflow;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.Label Label23;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam;
        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam;
        protected global::System.Web.UI.WebControls.RadioButton rbAllEmp;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::Telerik.Web.UI.RadComboBox ddlEmpCodes;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::Telerik.Web.UI.RadComboBox ddlDepartment;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::Telerik.Web.UI.RadComboBox ddlDesignation;
        protected global::Telerik.Web.UI.RadListBox lstEmployee;
        protected global::System.Web.UI.WebControls.Button btnAddEmpAll;
        protected global::System.Web.UI.WebControls.Button btnRemoveEmp;
        protected global::System.Web.UI.WebControls.Button btnAddEmp;
        protected global::System.Web.UI.WebControls.Button btnRemoveAllEmp;
        protected global::Telerik.Web.UI.RadListBox lstSelectedEmp;
        protected global::Telerik.Web.UI.RadListBox lstCourses;
        protected global::System.Web.UI.WebControls.Button btnAddAllCourse;
        protected global::System.Web.UI.WebControls.Button btnRemoveCourse;
        protected global::System.Web.UI.WebControls.Button btnAddCourse;
        protected global::System.Web.UI.WebControls.Button btnRemoveAllCourse;
        protected global::Telerik.Web.UI.RadListBox lstSelectedCourses;
        protected global::System.Web.UI.WebControls.Panel PrePopup;
        protected global::System.Web.UI.WebControls.Label lblDupRcom;
        protected global::System.Web.UI.WebControls.ImageButton btnOk;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Telerik.Web.UI.RadGrid gvPreRcom;
        protected global::System.Web.UI.WebControls.Button btnModelPopup;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupPreRcom;
    }
}
