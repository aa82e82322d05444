/*
 * Business-layer pass-through for performance reports. Each query method casts the report object
 * from PerformanceDataFactory to IDBReports, hands the caller's envelope to the data-layer method
 * of the same name, and returns that method's envelope as is. Nothing here inspects, validates or
 * alters input or output, so report parameters and result shape are settled entirely in the data
 * layer. The class keeps no fields, so report calls share no state and can be made in any order or
 * combination.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to this assembly.
    /// </summary>
    class Reports: IBLReports
    {
        public int Insert( IEnvelope _envelope )
        {
            return 0;
        }

        public int Edit( IEnvelope _envelope )
        {
            return 0;
        }

        public int Remove( IEnvelope _envelope )
        {
            return 0;
        }

        public IEnvelope GetByID( IEnvelope _envelope )
        {
            return null;
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            return null;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if the factory's object does not implement
        /// IDBReports. The same cast-and-forward pattern repeats in every report method below, so a
        /// change to how the data object is obtained must be made in each one.
        /// </summary>
        public IEnvelope GetAssessmentGanttChartReportData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAssessmentGanttChartReportData(_envelope);
        }

        public IEnvelope GetHrActionReportData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetHrActionReportData(_envelope);
        }

        public IEnvelope GetCapabilityReviewReportData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetCapabilityReviewReportData(_envelope);
        }

        public IEnvelope GetDepartmentComparisonReportData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetDepartmentComparisonReportData(_envelope);
        }

        public IEnvelope GetTransactionStatusReportData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetTransactionStatusReportData(_envelope);
        }

        /// <summary>
        /// Within-budget and out-of-budget transactions come from two separate data-layer calls. A
        /// caller wanting both makes two requests, and nothing here merges or compares their
        /// results.
        /// </summary>
        public IEnvelope GetTransactionWithinBudget(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetTransactionWithinBudget(_envelope);
        }

        public IEnvelope GetTransactionOutOfBudget(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetTransactionOutOfBudget(_envelope);
        }

        /// <summary>
        /// The envelope goes through untouched, so any selection the data layer expects must
        /// already be set by the caller.
        /// </summary>
        public IEnvelope GetEmployeeData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetEmployeeData(_envelope);
        }

        public IEnvelope GetPRFMOBJData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetPRFMOBJData(_envelope);
        }

        public IEnvelope GetAsmntPaperScore(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAsmntPaperScore(_envelope);
        }

        public IEnvelope GetAsmntSummaryData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAsmntSummaryData(_envelope);
        }

        public IEnvelope GetTrngReqData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetTrngReqData(_envelope);
        }

        /// <summary>
        /// Comments, scale levels and sections of an assessment are each fetched by their own call.
        /// A report that shows them together has to gather the three envelopes itself.
        /// </summary>
        public IEnvelope GetAsmntCommentsData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAsmntCommentsData(_envelope);
        }

        public IEnvelope GetAsmntScalelevels(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAsmntScalelevels(_envelope);
        }

        public IEnvelope GetAsmntSectionsData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAsmntSectionsData(_envelope);
        }


        /// <summary>
        /// These GetAll_ variants take an envelope rather than a RecordStatus, so any filtering
        /// they do depends on what the caller puts in that envelope.
        /// </summary>
        public IEnvelope GetAll_RptAsmntPlan(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAll_RptAsmntPlan(_envelope);
        }

        public IEnvelope GetAll_RptAsmntTraining(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAll_RptAsmntTraining(_envelope);
        }

        public IEnvelope GetAll_RptTargetStatus(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAll_RptTargetStatus(_envelope);
        }

        public IEnvelope GetAll_RptComment(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAll_RptComment(_envelope);
        }

        public IEnvelope GetAll_EmpTraining(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetAll_EmpTraining(_envelope);
        }

        /// <summary>
        /// Employee info, increment and recommendation for an appraisal are three independent
        /// calls. Nothing here ties their results together or checks that they refer to the same
        /// record.
        /// </summary>
        public IEnvelope Appraisal_EmpInfo(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.Appraisal_EmpInfo(_envelope);
        }

        public IEnvelope Appraisal_Increment(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.Appraisal_Increment(_envelope);
        }

        public IEnvelope Appraisal_Recommendation(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.Appraisal_Recommendation(_envelope);
        }

        public IEnvelope EmployeeStrenght_EmployeeCount(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmployeeStrenght_EmployeeCount(_envelope);
        }

        /// <summary>
        /// Leaves and utilized figures are fetched by separate calls, each returning its own
        /// envelope from the data layer.
        /// </summary>
        public IEnvelope Employee_Leaves(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.Employee_Leaves(_envelope);
        }

        public IEnvelope Employee_Utilized(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.Employee_Utilized(_envelope);
        }

        public IEnvelope GetPrfmSmryData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetPrfmSmryData(_envelope);
        }

        /// <summary>
        /// The only report taking plain strings instead of an envelope. EmpIDs, Year and Status go
        /// through unparsed and unchecked, so null, empty or badly formed values reach the data
        /// layer as they are.
        /// </summary>
        public IEnvelope GetPerformanceTargets(string EmpIDs,string Year,string Status)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.GetPerformanceTargets(EmpIDs,Year,Status);
        }

        /// <summary>
        /// Each section of the employee profile has its own call, from employee data through
        /// training history. A caller building a full profile makes one request per section, each
        /// with whatever envelope that section needs.
        /// </summary>
        public IEnvelope EmpProfile_EmpData(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_EmpData(_envelope);
        }

        public IEnvelope EmpProfile_Qualification(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_Qualification(_envelope);
        }

        public IEnvelope EmpProfile_EmploymentHistory(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_EmploymentHistory(_envelope);
        }

        public IEnvelope EmpProfile_PromotionHistory(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_PromotionHistory(_envelope);
        }

        public IEnvelope EmpProfile_SalaryRevisionHistory(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_SalaryRevisionHistory(_envelope);
        }

        public IEnvelope EmpProfile_PostingHistory(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_PostingHistory(_envelope);
        }

        public IEnvelope EmpProfile_PerformanceHistory(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_PerformanceHistory(_envelope);
        }

        /// <summary>
        /// Like the other profile sections, this returns the data layer's envelope unchanged,
        /// including null if that is what comes back.
        /// </summary>
        public IEnvelope EmpProfile_TrainingHistory(IEnvelope _envelope)
        {
            IDBReports db = (IDBReports)PerformanceDataFactory.GetReports();
            return db.EmpProfile_TrainingHistory(_envelope);
        }
    }
}
