/*
 * Contract built on ICRUDOperations for fetching report data sets. Nearly every member takes an
 * IEnvelope of parameters and returns an IEnvelope of results, so a caller fills one input
 * envelope per data set and reads the returned one. GetPerformanceTargets differs by taking its
 * filters as plain strings.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBReports : ICRUDOperations
    {
        /// <summary>
        /// Declared new, so it hides an inherited member of the same signature, and callers typed
        /// as IDBReports bind to this one.
        /// </summary>
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);
        IEnvelope GetAssessmentGanttChartReportData(IEnvelope _envelope);
        IEnvelope GetHrActionReportData(IEnvelope _envelope);
        IEnvelope GetCapabilityReviewReportData(IEnvelope _envelope);
        IEnvelope GetDepartmentComparisonReportData(IEnvelope _envelope);
        //New Reports
        IEnvelope GetTransactionStatusReportData(IEnvelope _envelope);
        /// <summary>
        /// Within-budget and out-of-budget transactions are separate members, so a caller needing
        /// both makes two calls.
        /// </summary>
        IEnvelope GetTransactionWithinBudget(IEnvelope _envelope);
        IEnvelope GetTransactionOutOfBudget(IEnvelope _envelope);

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
        /// All three filters arrive as strings, so several employee ids must be packed into EmpIDs
        /// by the caller, in a format the implementation defines.
        /// </summary>
        IEnvelope GetPerformanceTargets(string EmpIDs, string Year, string Status);
        //Appraisal Reports
        IEnvelope Appraisal_EmpInfo(IEnvelope _envelope);
        /// <summary>
        /// Increment and recommendation data sit in members separate from employee info, so one
        /// appraisal view combines several returned envelopes.
        /// </summary>
        IEnvelope Appraisal_Increment(IEnvelope _envelope);
        IEnvelope Appraisal_Recommendation(IEnvelope _envelope);
        /// <summary>
        /// Each EmpProfile_ member returns one section, so a full profile needs one call per
        /// section.
        /// </summary>
        IEnvelope EmpProfile_EmpData(IEnvelope _envelope);
        IEnvelope EmpProfile_Qualification(IEnvelope _envelope);
        IEnvelope EmpProfile_EmploymentHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_PromotionHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_SalaryRevisionHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_PostingHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_PerformanceHistory(IEnvelope _envelope);
        IEnvelope EmpProfile_TrainingHistory(IEnvelope _envelope);
        IEnvelope EmployeeStrenght_EmployeeCount(IEnvelope _envelope);


        /// <summary>
        /// Leave and utilization data are likewise fetched by two separate calls.
        /// </summary>
        IEnvelope Employee_Leaves(IEnvelope _envelope);
        IEnvelope Employee_Utilized(IEnvelope _envelope);

    }
}
