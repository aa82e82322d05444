namespace TORSADEX.HR.HRIS.UX.Ess.Report
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Template detail report (Cachedrpttemplatedetail creates it; ViewReports loads it by ResourceName).
    /// </summary>
    public class rpttemplatedetail : ReportClass
    {
        public override string ResourceName
        {
            get { return "rpttemplatedetail.rpt"; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "TORSADEX.HR.HRIS.UX.Ess.Report.rpttemplatedetail.rpt"; }
            set { }
        }
    }
}
