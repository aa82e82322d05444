namespace TORSADEX.HR.HRIS.UX.jp.Reports
{
    /// <summary>The job position report's detail sections: one for each sub-report (sections, qualifications,
    /// skills, experience, languages), which ReportsArea suppresses when the job has none.</summary>
    public partial class rptJobPosition
    {
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection1 { get { return this.ReportDefinition.Sections[2]; } }
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection2 { get { return this.ReportDefinition.Sections[3]; } }
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection3 { get { return this.ReportDefinition.Sections[4]; } }
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection4 { get { return this.ReportDefinition.Sections[5]; } }
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection5 { get { return this.ReportDefinition.Sections[6]; } }
    }
}
