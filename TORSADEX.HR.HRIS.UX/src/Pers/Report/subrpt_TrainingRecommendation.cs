namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// The subrpt_TrainingRecommendation report; the screens load its layout by ResourceName and set its data source.
    /// </summary>
    public class subrpt_TrainingRecommendation : ReportClass
    {
        public override string ResourceName
        {
            get { return "subrpt_TrainingRecommendation.rpt"; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "TORSADEX.HR.HRIS.UX.Pers.Report.subrpt_TrainingRecommendation.rpt"; }
            set { }
        }
    }
}
