namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    public partial class ReportViewer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
    }
}
