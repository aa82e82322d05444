// The report classes (Crystal report wrappers) and typed data sets ViewReport loads that stand nowhere in the
// project: each report names its .rpt file beside it (ResourceName); the data sets are plain, their tables added.
namespace TORSADEX.HR.HRIS.UX.Disciplinary.Report
{
    public partial class AdminReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The getter always returns the same bare file name, and the empty setter discards any
        /// assignment, so the name cannot be changed at run time.
        /// </summary>
        public override string ResourceName { get { return "AdminReport.rpt"; } set { } }
    }
}
namespace TORSADEX.HR.HRIS.UX.Ess.DataSets
{
    public partial class Ds_Leaves : global::System.Data.DataSet { }
}
namespace TORSADEX.HR.HRIS.UX.Ess.Report
{
    public partial class Attendance : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The name carries no folder, so a caller must prefix the Ess report folder itself, as the
        /// ViewReport methods do with Server.MapPath.
        /// </summary>
        public override string ResourceName { get { return "Attendance.rpt"; } set { } }
    }
    public partial class BenefitsInfo : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// BindEmpBenefitsInformation joins this with "~/Ess/Report/", so the file must sit in that
        /// folder under exactly this name.
        /// </summary>
        public override string ResourceName { get { return "BenefitsInfo.rpt"; } set { } }
    }
    public partial class EmployementInfo : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; writes to ResourceName are silently ignored.
        /// </summary>
        public override string ResourceName { get { return "EmployementInfo.rpt"; } set { } }
    }
    public partial class Passport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// PassportInformation resolves this to "~/Ess/Report/Passport.rpt" before loading it.
        /// </summary>
        public override string ResourceName { get { return "Passport.rpt"; } set { } }
    }
    public partial class PlacementInfo : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; callers have to add the module's report folder in front of it.
        /// </summary>
        public override string ResourceName { get { return "PlacementInfo.rpt"; } set { } }
    }
    public partial class PrimaryContact : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// PrimaryContactEmployee appends this to the mapped "~/Ess/Report/" folder, so renaming
        /// the file breaks that report.
        /// </summary>
        public override string ResourceName { get { return "PrimaryContact.rpt"; } set { } }
    }
    public partial class rpt_LeaveInformation : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name with no path; assigning ResourceName has no effect.
        /// </summary>
        public override string ResourceName { get { return "rpt_LeaveInformation.rpt"; } set { } }
    }
    public partial class ProvidentFund : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; any folder has to come from the caller.
        /// </summary>
        public override string ResourceName { get { return "ProvidentFund.rpt"; } set { } }
    }
    public partial class FamilyInfo : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// FamilyInformation loads "~/Ess/Report/FamilyInfo.rpt" through this name.
        /// </summary>
        public override string ResourceName { get { return "FamilyInfo.rpt"; } set { } }
    }
    public partial class Qualification : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// QualificationInformation builds its template path from this name under the Ess report
        /// folder.
        /// </summary>
        public override string ResourceName { get { return "Qualification.rpt"; } set { } }
    }
    public partial class SecondaryContacts : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// SecondaryContactEmployee appends this to "~/Ess/Report/", so the file name must match
        /// exactly.
        /// </summary>
        public override string ResourceName { get { return "SecondaryContacts.rpt"; } set { } }
    }
    public partial class TemplateStatus : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; the empty setter ignores any value written to it.
        /// </summary>
        public override string ResourceName { get { return "TemplateStatus.rpt"; } set { } }
    }
}
namespace TORSADEX.HR.HRIS.UX.Pers.DS
{
    public partial class EmpTraining : global::System.Data.DataSet { }
    public partial class DeploymentStatus : global::System.Data.DataSet { }
}
namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    public partial class rptEmployee : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// EmployeeIdentification_Report looks for this file under "~/Pers/Report/", not the Ess
        /// folder.
        /// </summary>
        public override string ResourceName { get { return "rptEmployee.rpt"; } set { } }
    }
}
namespace TORSADEX.HR.HRIS.UX.csp.DataSets
{
    public partial class dsAllDocuments : global::System.Data.DataSet { }
}
namespace TORSADEX.HR.HRIS.UX.jp.Reports
{
    public partial class rptJobPosition : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// JobProfile_Report loads this from "~/jp/Reports/"; the template must contain the five
        /// named subreports and the detail sections that method fills or suppresses.
        /// </summary>
        public override string ResourceName { get { return "rptJobPosition.rpt"; } set { } }
    }
    public partial class rptJdHierarchy : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; the caller has to prefix the jp reports folder.
        /// </summary>
        public override string ResourceName { get { return "rptJdHierarchy.rpt"; } set { } }
    }
    public partial class rptJdDetail : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; assignments to ResourceName are discarded.
        /// </summary>
        public override string ResourceName { get { return "rptJdDetail.rpt"; } set { } }
    }
}
namespace TORSADEX.HR.HRIS.UX.pem.DataSets
{
    public partial class dshraction : global::System.Data.DataSet { }
    public partial class dsTransactionStatus : global::System.Data.DataSet { }
    public partial class dsTargetStatus : global::System.Data.DataSet { }
    public partial class dsEmployeeProfile : global::System.Data.DataSet { }
    public partial class dsEmployeeComparison : global::System.Data.DataSet { }
    public partial class dsDeptComparison : global::System.Data.DataSet { }
    public partial class dsComment : global::System.Data.DataSet { }
    public partial class dsAsmntTraining : global::System.Data.DataSet { }
    public partial class dsAsmntSumary : global::System.Data.DataSet { }
    public partial class dsAsmntPlan : global::System.Data.DataSet { }
    public partial class dsAsmntMain : global::System.Data.DataSet { }
    public partial class dsAppraisal : global::System.Data.DataSet { }
    public partial class dsAppGanttChart : global::System.Data.DataSet { }
}
namespace TORSADEX.HR.HRIS.UX.pem.Reports
{
    public partial class rptAppGanttChart : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name with no folder; the empty setter keeps it fixed.
        /// </summary>
        public override string ResourceName { get { return "rptAppGanttChart.rpt"; } set { } }
    }
    public partial class rptAppraisal : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; callers supply the folder.
        /// </summary>
        public override string ResourceName { get { return "rptAppraisal.rpt"; } set { } }
    }
    public partial class rptAsmntMain : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; writes to ResourceName have no effect.
        /// </summary>
        public override string ResourceName { get { return "rptAsmntMain.rpt"; } set { } }
    }
    public partial class rptAsmntTraining : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; the folder has to be prefixed by whoever loads it.
        /// </summary>
        public override string ResourceName { get { return "rptAsmntTraining.rpt"; } set { } }
    }
    public partial class rptDeptComparison : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; the setter discards any value.
        /// </summary>
        public override string ResourceName { get { return "rptDeptComparison.rpt"; } set { } }
    }
    public partial class rptEmployeeComparison : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name, never altered by assignment.
        /// </summary>
        public override string ResourceName { get { return "rptEmployeeComparison.rpt"; } set { } }
    }
    public partial class rptEvalutionSummery : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Returns this exact spelling, so the file on disk must match it.
        /// </summary>
        public override string ResourceName { get { return "rptEvalutionSummery.rpt"; } set { } }
    }
    public partial class rptPerformanceTargets : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; callers supply the folder.
        /// </summary>
        public override string ResourceName { get { return "rptPerformanceTargets.rpt"; } set { } }
    }
    public partial class rptTargetStatus : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; the empty setter ignores assignments.
        /// </summary>
        public override string ResourceName { get { return "rptTargetStatus.rpt"; } set { } }
    }
    public partial class rptTransactionStatus : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name with no path.
        /// </summary>
        public override string ResourceName { get { return "rptTransactionStatus.rpt"; } set { } }
    }
    public partial class rpthraction : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; the caller has to add the folder.
        /// </summary>
        public override string ResourceName { get { return "rpthraction.rpt"; } set { } }
    }
    public partial class rptAsmntSumry : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// This spelling differs from rptAsmntSummary-style names, and the file must match it
        /// exactly as written here.
        /// </summary>
        public override string ResourceName { get { return "rptAsmntSumry.rpt"; } set { } }
    }
    public partial class rptAsmntPlan : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; writes to ResourceName are dropped.
        /// </summary>
        public override string ResourceName { get { return "rptAsmntPlan.rpt"; } set { } }
    }
    public partial class rptAsmntMain_WWF : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name that is distinct from rptAsmntMain.rpt, so the two templates load
        /// separately.
        /// </summary>
        public override string ResourceName { get { return "rptAsmntMain_WWF.rpt"; } set { } }
    }
    public partial class rptEmployeeProfile : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; the folder comes from the caller.
        /// </summary>
        public override string ResourceName { get { return "rptEmployeeProfile.rpt"; } set { } }
    }
}
namespace TORSADEX.HR.HRIS.UX.rec.Report
{
    public partial class rptCandidateComparison : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// CandidateComparison_Report joins this with "~/rec/Report/" before loading it.
        /// </summary>
        public override string ResourceName { get { return "rptCandidateComparison.rpt"; } set { } }
    }
    public partial class rptCandidateListing : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name; the caller must prefix the rec report folder.
        /// </summary>
        public override string ResourceName { get { return "rptCandidateListing.rpt"; } set { } }
    }
    public partial class rptJoiningReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// JoiningReport_Report resolves this to "~/rec/Report/rptJoiningReport.rpt".
        /// </summary>
        public override string ResourceName { get { return "rptJoiningReport.rpt"; } set { } }
    }
}
namespace TORSADEX.HR.HRIS.UX.tnd.DS
{
    public partial class DS_TrainingNomination : global::System.Data.DataSet { }
}
namespace TORSADEX.HR.HRIS.UX.tnd.Reports
{
    public partial class rptTrainingNomination : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; assignments are discarded by the empty setter.
        /// </summary>
        public override string ResourceName { get { return "rptTrainingNomination.rpt"; } set { } }
    }
    public partial class rptTrainingPlan : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant file name with no folder part.
        /// </summary>
        public override string ResourceName { get { return "rptTrainingPlan.rpt"; } set { } }
    }
    public partial class rptDepartmentWiseTrainingProgram : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// A constant bare name; whoever loads it supplies the tnd reports folder.
        /// </summary>
        public override string ResourceName { get { return "rptDepartmentWiseTrainingProgram.rpt"; } set { } }
    }
}
