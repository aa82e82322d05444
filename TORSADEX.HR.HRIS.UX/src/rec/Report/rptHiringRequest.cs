namespace TORSADEX.HR.HRIS.UX.rec.Report
{
    /// <summary>Typed wrapper for the hiring request report, which ReportsArea fills from one request.</summary>
    public class rptHiringRequest : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public override string ResourceName { get { return "rptHiringRequest.rpt"; } set { } }
        public override string FullResourceName { get { return "TORSADEX.HR.HRIS.UX.rec.Report.rptHiringRequest.rpt"; } set { } }
    }
}
