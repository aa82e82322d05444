namespace TORSADEX.HR.HRIS.UX
{
    public partial class RequestTracking
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblWF;
        protected global::System.Web.UI.WebControls.Label lblCurrentStage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton NewRequest;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.Label lbl_RequestID;
        protected global::Telerik.Web.UI.RadNumericTextBox TXT_REQID;
        protected global::System.Web.UI.WebControls.Label lbl_Location;
        protected global::Telerik.Web.UI.RadComboBox ddlLocation;
        protected global::System.Web.UI.WebControls.Label lbl_Section;
        protected global::Telerik.Web.UI.RadComboBox ddlSection;
        protected global::System.Web.UI.WebControls.Label lbl_EmployeeType;
        protected global::Telerik.Web.UI.RadComboBox ddlEmployeeType;
        protected global::System.Web.UI.WebControls.Label lbl_Department;
        protected global::Telerik.Web.UI.RadComboBox ddlDepartment;
        protected global::System.Web.UI.WebControls.Label lbl_JobDescription;
        protected global::Telerik.Web.UI.RadComboBox ddlJobPosition;
        protected global::System.Web.UI.WebControls.Label lbl_RequestStatus;
        protected global::Telerik.Web.UI.RadComboBox ddlRequestStatus;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.CheckBox chkMyActions;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trMyActions;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.RadioButton rdbMyCurrent;
        protected global::System.Web.UI.WebControls.RadioButton rdbMyHistory;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDatePicker rdpActionDateForm;
        protected global::Telerik.Web.UI.RadDatePicker rdpActionDateTo;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
