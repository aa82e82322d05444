namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// The SynchReport report; the screens load its layout by ResourceName and set its data source.
    /// </summary>
    public class SynchReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "SynchReport.rpt"; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "TORSADEX.HR.HRIS.UX.Pers.Report.SynchReport.rpt"; }
            set { }
        }
    }
}
