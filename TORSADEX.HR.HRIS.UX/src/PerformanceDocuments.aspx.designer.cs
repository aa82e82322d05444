namespace TORSADEX.HR.HRIS.UX
{
    public partial class PerformanceDocuments
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;
        protected global::System.Web.UI.WebControls.LinkButton btnUpload;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.RadioButton rbAllEmp;
        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam;
        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddlEmployees;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAddDoc;
        protected global::System.Web.UI.WebControls.Label lblUploader;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::System.Web.UI.WebControls.FileUpload fuDoc;
        protected global::System.Web.UI.WebControls.Label Label23;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HQueryString;
        protected global::System.Web.UI.WebControls.Label Label26;
        protected global::System.Web.UI.WebControls.Label Label27;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label Label28;
        protected global::System.Web.UI.WebControls.RadioButton rbNone;
        protected global::System.Web.UI.WebControls.RadioButton rbEmployee;
        protected global::System.Web.UI.WebControls.RadioButton rbAdmin;
        protected global::System.Web.UI.WebControls.RadioButton rbBoth;
        protected global::System.Web.UI.WebControls.Repeater rptDocument;
    }
}
