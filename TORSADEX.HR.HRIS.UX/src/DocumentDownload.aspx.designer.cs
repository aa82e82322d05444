namespace TORSADEX.HR.HRIS.UX
{
    public partial class DocumentDownload
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.Label lblSearchCriteria;
        protected global::System.Web.UI.WebControls.Label lblDocName;
        protected global::Telerik.Web.UI.RadTextBox txtDocName;
        protected global::System.Web.UI.WebControls.Label lblCategory;
        protected global::Telerik.Web.UI.RadComboBox ddlDocCategory;
        protected global::System.Web.UI.WebControls.Label lblDesc;
        protected global::Telerik.Web.UI.RadTextBox txtDesc;
        protected global::Telerik.Web.UI.RadGrid DLGrid;
    }
}
