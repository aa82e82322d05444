namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class AssessorManagementBox
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager manager1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblDescription;
        protected global::System.Web.UI.WebControls.HiddenField hfLoginUserId;
        protected global::System.Web.UI.WebControls.Label lblAssessors;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.ListBox lsbEmployees;
        protected global::AjaxControlToolkit.ListSearchExtender lseEmp;
        protected global::System.Web.UI.WebControls.Label lblRemarks;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.LinkButton btnNo;
        protected global::System.Web.UI.WebControls.LinkButton btnYes;
    }
}
