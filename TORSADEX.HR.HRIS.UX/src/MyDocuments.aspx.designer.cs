namespace TORSADEX.HR.HRIS.UX
{
    public partial class MyDocuments
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAddDoc;
        protected global::System.Web.UI.WebControls.Label Label23;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HQueryString;
        protected global::System.Web.UI.WebControls.Label lblUploader;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::System.Web.UI.WebControls.FileUpload fuDoc;
        protected global::System.Web.UI.WebControls.Button btnUpload;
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
