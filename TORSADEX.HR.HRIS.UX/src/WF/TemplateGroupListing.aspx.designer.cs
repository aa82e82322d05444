namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class TemplateGroupListing
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl show;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hide;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::Telerik.Web.UI.RadTextBox txtTitle;
        protected global::Telerik.Web.UI.RadComboBox ddlCode;
        protected global::Telerik.Web.UI.RadComboBox ddlEmployee;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
