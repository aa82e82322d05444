/*
 * Assessment summary operations in the business layer. Each method resolves the summary data
 * object through PerformanceDataFactory, casts it to IDBAssessmentSummary and forwards the call.
 * Insert and Edit both refuse a master record with ID 0 before writing, while Remove, the lookups,
 * the by-assessment-and-stage methods and the reports pass their input through unchecked. The two
 * report methods take a criteria string instead of an envelope. No state is held between calls.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    class AssessmentSummary : IBLAssessmentSummary
    {
        #region IBLAssessmentSummary Members

        public int Insert(IEnvelope _envelope)
        {
            // The data object is fetched before validation, so a factory or cast failure surfaces
            // ahead of the ID check.
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            AssessmentSummarySchema AssessmentSummary = ((AssessmentSummarySchema)(_envelope.GetMaster()));
            // ID 0 counts as missing; because the value is compared only with 0, a negative ID is
            // accepted and sent to Create.
            if (AssessmentSummary.ID == 0)
            {
                throw new Exception("ID can't be zero");
            }
            return AssessmentSummaryData.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            AssessmentSummarySchema AssessmentSummary = ((AssessmentSummarySchema)(_envelope.GetMaster()));
            // Edit applies the same zero check as Insert, so no update is attempted through a
            // record whose ID is 0.
            if (AssessmentSummary.ID == 0)
            {
                throw new Exception("ID cannot be empty");
            }
            return AssessmentSummaryData.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            // Deletion is delegated with no ID check; which rows go is decided by the data layer
            // from the envelope.
            return AssessmentSummaryData.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return AssessmentSummaryData.SelectByID(_envelope);
        }

        /// <summary>
        /// Ignores _status and always reads All records.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return AssessmentSummaryData.SelectAll(RecordStatus.All);
        }
        #endregion

        public int GetMaxID()
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return AssessmentSummaryData.GetMaxID();
        }


        public IEnvelope GetSummaryByAsmntNPlanStageID(IEnvelope _envelope)
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return AssessmentSummaryData.GetSummaryByAsmntNPlanStageID(_envelope);
        }

        public IEnvelope GetSummaryByAsmntID(IEnvelope _envelope)
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return AssessmentSummaryData.GetSummaryByAsmntID(_envelope);
        }

        public IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope)
        {
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return AssessmentSummaryData.RetrieveByAsmnt_and_StgId(_envelope);
        }

        public int Update_ByAsmnt_and_StgId(IEnvelope _envelope)
        {
            // This update is keyed by assessment and stage rather than by ID, so Edit's zero check
            // does not apply on this path.
            IDBAssessmentSummary AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return AssessmentSummaryData.Update_ByAsmnt_and_StgId(_envelope);
        }
        #region Evalution Summery Report
        /// <summary>
        /// to get evaluation summary report for the given criteria
        /// </summary>
        public IEnvelope EvalutionSummeryReport(string _cri)
        {
            // The criteria string is passed to the data layer verbatim; this layer neither parses
            // nor checks it, so null or an empty string is forwarded as is.
            IDBAssessmentSummary _AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return _AssessmentSummaryData.EvalutionSummeryReport(_cri);
        }
        #endregion


        #region Evalution Detail Report
        /// <summary>
        /// to get evaluation detail report for the given criteria
        /// </summary>
        public IEnvelope EvalutionDetailReport(string _cri)
        {
            // Forwards the criteria string the same way as the summary report, but to the detail
            // report call.
            IDBAssessmentSummary _AssessmentSummaryData = (IDBAssessmentSummary)PerformanceDataFactory.GetAssessmentSummary();
            return _AssessmentSummaryData.EvalutionDetailReport(_cri);
        }
        #endregion
    }
}
