namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// The References report; the screens load its layout by ResourceName and set its data source.
    /// </summary>
    public class References : ReportClass
    {
        public override string ResourceName
        {
            get { return "References.rpt"; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "TORSADEX.HR.HRIS.UX.Pers.Report.References.rpt"; }
            set { }
        }
    }
}
