namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class Bookmark
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgCriteriaColumn;
        protected global::System.Web.UI.WebControls.LinkButton btnCriteriaColumn;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgback;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.WebControls.Label lbl_Title;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.Label lbl_Document;
        protected global::Telerik.Web.UI.RadComboBox ddlEntities;
        protected global::Telerik.Web.UI.RadEditor txt_document;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdSelectedNodeValue;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdParentNodeValue;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdBookMark;
        protected global::System.Web.UI.WebControls.TreeView trEntities;
        protected global::System.Web.UI.WebControls.ListBox lbExternalRefrences;
    }
}
