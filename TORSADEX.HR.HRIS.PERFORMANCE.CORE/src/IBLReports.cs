/*
 * Extends IBLOperations with calls that fetch report data. Every member returns an IEnvelope, and
 * all but one take a single IEnvelope. Callers put the criteria into one envelope and read the
 * result from the envelope that comes back. There is no shared state or required call order
 * between members, so each call stands alone.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for IBLReports</remarks>
    public interface IBLReports : IBLOperations
    {
        /// <summary>
        /// Seven calls for transaction, budget, review and comparison reports, all with the same
        /// envelope-in, envelope-out shape.
        /// </summary>
        IEnvelope GetAssessmentGanttChartReportData(IEnvelope _envelope);
        IEnvelope GetHrActionReportData(IEnvelope _envelope);
        IEnvelope GetCapabilityReviewReportData(IEnvelope _envelope);
        IEnvelope GetDepartmentComparisonReportData(IEnvelope _envelope);
        IEnvelope GetTransactionStatusReportData(IEnvelope _envelope);
        IEnvelope GetTransactionWithinBudget(IEnvelope _envelope);
        IEnvelope GetTransactionOutOfBudget(IEnvelope _envelope);

        /// <summary>
        /// Fourteen calls for employee, objective, assessment, training and comment data, again one
        /// envelope in and one out.
        /// </summary>
        IEnvelope GetEmployeeData(IEnvelope _envelope);
        IEnvelope GetPRFMOBJData(IEnvelope _envelope);
        IEnvelope GetAsmntPaperScore(IEnvelope _envelope);
        IEnvelope GetAsmntSummaryData(IEnvelope _envelope);
        IEnvelope GetTrngReqData(IEnvelope _envelope);
        IEnvelope GetAsmntCommentsData(IEnvelope _envelope);
        IEnvelope GetAsmntScalelevels(IEnvelope _envelope);
        IEnvelope GetAsmntSectionsData(IEnvelope _envelope);
        IEnvelope GetAll_RptAsmntPlan(IEnvelope _envelope);
        IEnvelope GetAll_RptAsmntTraining(IEnvelope _envelope);
        IEnvelope GetAll_RptTargetStatus(IEnvelope _envelope);
        IEnvelope GetAll_RptComment(IEnvelope _envelope);
        IEnvelope GetPrfmSmryData(IEnvelope _envelope);
        IEnvelope GetAll_EmpTraining(IEnvelope _envelope);

        /// <summary>
        /// This is the one member that takes plain strings instead of an envelope. The year and
        /// status arrive as text, so the caller must convert any numeric value before calling.
        /// </summary>
        IEnvelope GetPerformanceTargets(string EmpIDs, string Year, string Status);

        /// <summary>
        /// Three Appraisal_ calls that share the envelope signature and are distinguished only by
        /// name.
        /// </summary>
        IEnvelope Appraisal_EmpInfo(IEnvelope _envelope);
        IEnvelope Appraisal_Increment(IEnvelope _envelope);
        IEnvelope Appraisal_Recommendation(IEnvelope _envelope);

        /// <summary>
        /// Eight EmpProfile_ calls, each covering one part of an employee's history through the
        /// same envelope signature.
        /// </summary>
        IEnvelope EmpProfile_EmpData(IEnvelope _envelope);
        IEnvelope EmpProfile_Qualification(IEnvelope _envelope);
        IEnvelope EmpProfile_EmploymentHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_PromotionHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_SalaryRevisionHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_PostingHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_PerformanceHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_TrainingHistory(IEnvelope _envelope);

        /// <summary>
        /// A single count-style report, still returned as an envelope rather than as an int.
        /// </summary>
        IEnvelope EmployeeStrenght_EmployeeCount(IEnvelope _envelope);

        /// <summary>
        /// Two Employee_ calls with the same envelope signature.
        /// </summary>
        IEnvelope Employee_Leaves(IEnvelope _envelope);
        IEnvelope Employee_Utilized(IEnvelope _envelope);
    }
}
