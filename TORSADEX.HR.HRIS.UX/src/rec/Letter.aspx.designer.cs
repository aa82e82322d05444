namespace TORSADEX.HR.HRIS.UX.rec
{
    public partial class Letter
    {
        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::Telerik.Web.UI.RadComboBox ddlReportGroups;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;

        protected global::Telerik.Web.UI.RadGrid grdTemplates;
    }
}
