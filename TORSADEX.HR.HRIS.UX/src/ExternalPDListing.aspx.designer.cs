namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExternalPDListing
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnClear;
        protected global::System.Web.UI.WebControls.Label lblSearchCriteria;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label lblContactName;
        protected global::Telerik.Web.UI.RadTextBox txtContactName;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::Telerik.Web.UI.RadTextBox txtCompanyName;
        protected global::System.Web.UI.WebControls.Label lblPhone1;
        protected global::Telerik.Web.UI.RadTextBox txtPhone1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblPhone2;
        protected global::Telerik.Web.UI.RadTextBox txtPhone2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.Label lblCellNo;
        protected global::Telerik.Web.UI.RadTextBox txtCellNo;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.Label lblExt;
        protected global::Telerik.Web.UI.RadTextBox txtExt;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::Telerik.Web.UI.RadTextBox ddlDesignation;
        protected global::System.Web.UI.WebControls.Label lblCity;
        protected global::Telerik.Web.UI.RadTextBox ddlCity;
        protected global::System.Web.UI.WebControls.Label lblCountry;
        protected global::Telerik.Web.UI.RadTextBox ddlCountry;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid PDGrid;
    }
}
