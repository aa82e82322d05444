namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpAttachEvidence
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbUpload;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblEmpId;
        protected global::System.Web.UI.WebControls.Label lblEmpRefNo;
        protected global::System.Web.UI.WebControls.Label lblSyncId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HQueryString;
        protected global::System.Web.UI.WebControls.Label lblUploader;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.FileUpload fuDoc;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbMsg;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbOpenEvdence;
        protected global::System.Web.UI.WebControls.Repeater rptEvidence;
        protected global::System.Web.UI.WebControls.Repeater rptViewEvidence;
    }
}
