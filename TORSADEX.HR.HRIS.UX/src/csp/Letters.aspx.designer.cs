namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class Letters
    {
        protected global::Telerik.Web.UI.RadComboBox ddlReportGroup;
        protected global::Telerik.Web.UI.RadGrid grdTemplate;
    }
}
