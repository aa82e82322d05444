namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class JDListing
    {
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton NewJD;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.Label lblSearchCriteria;
        protected global::System.Web.UI.WebControls.Label lblDepartment;
        protected global::Telerik.Web.UI.RadComboBox ddlDepartments;
        protected global::System.Web.UI.WebControls.Label lblSection;
        protected global::Telerik.Web.UI.RadComboBox ddlSection;
        protected global::System.Web.UI.WebControls.Label lblFuncArea;
        protected global::Telerik.Web.UI.RadComboBox ddlFunctionalArea;
        protected global::System.Web.UI.WebControls.Label lblJobTitle;
        protected global::Telerik.Web.UI.RadComboBox ddlJobTitle;
        protected global::System.Web.UI.WebControls.Label lblJDStatus;
        protected global::Telerik.Web.UI.RadComboBox ddlJDStatus;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::Telerik.Web.UI.RadComboBox ddlLocation;
        protected global::System.Web.UI.WebControls.Label lblJobCode;
        protected global::Telerik.Web.UI.RadTextBox txtJDCode;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divExport;
        protected global::System.Web.UI.WebControls.LinkButton btnWordExport;
        protected global::System.Web.UI.WebControls.LinkButton btnPdfExport;
        protected global::System.Web.UI.WebControls.LinkButton btnExcelExport;
        protected global::System.Web.UI.WebControls.LinkButton btnCsvExport;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
