namespace TORSADEX.HR.HRIS.UX
{
    public partial class AttachDocument
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbOpen;

        protected global::System.Web.UI.WebControls.Button btnOpenAttach;

        protected global::System.Web.UI.WebControls.Button btnRemoveAttach;

        protected global::System.Web.UI.WebControls.Label lblUploader;

        protected global::System.Web.UI.WebControls.FileUpload fuDoc;

        protected global::System.Web.UI.WebControls.Button btnUpload;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
