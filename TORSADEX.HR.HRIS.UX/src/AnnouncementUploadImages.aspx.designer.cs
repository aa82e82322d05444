namespace TORSADEX.HR.HRIS.UX
{
    public partial class AnnouncementUploadImages
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbUpload;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblAncId;
        protected global::System.Web.UI.WebControls.Label lblUploader;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.FileUpload fuDoc;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbMsg;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
