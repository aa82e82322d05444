/*
 * Serves reads of scheduled evaluations from the data object returned by
 * PerformanceDataFactory.GetScheduleEvaluation, fetched anew in each method that uses it. GetByID
 * and GetAll go through ICRUDOperations, while the custom schedule queries and the previous-stage
 * status need IDBScheduleEvaluation.
 */
using System.Linq;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class ScheduledEvaluations : IBLScheduledEvaluation, IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            return 0;
        }

        public int Edit(IEnvelope _envelope)
        {
            return 0;
        }

        public int Remove(IEnvelope _envelope)
        {
            return 0;
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetScheduleEvaluation();
            return _cp.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetScheduleEvaluation();
            return _cp.SelectAll(RecordStatus.All);
        }

        #endregion

        public IEnvelope GetSechduleCustomely(IEnvelope _envelope)
        {
            // As in the other custom queries, the as cast yields null if the factory object lacks
            // IDBScheduleEvaluation, and the call then throws NullReferenceException.
            IDBScheduleEvaluation _cp = PerformanceDataFactory.GetScheduleEvaluation() as IDBScheduleEvaluation;
            return _cp.GetSechduleCustomely(_envelope);
        }

        /// <summary>
        /// ByCurrentUser is forwarded unchanged; how it narrows the assessor filter is decided by
        /// the data object.
        /// </summary>
        public IEnvelope GetSechduleCustomelyConditionedByAssessor(IEnvelope _envelope, bool ByCurrentUser)
        {
            IDBScheduleEvaluation _cp = PerformanceDataFactory.GetScheduleEvaluation() as IDBScheduleEvaluation;
            return _cp.GetSechduleCustomelyConditionedByAssessor(_envelope, ByCurrentUser);
        }

        public IEnvelope GetPreviousStageStatus(IEnvelope _envelope)
        {
            IDBScheduleEvaluation _cp = PerformanceDataFactory.GetScheduleEvaluation() as IDBScheduleEvaluation;
            return _cp.GetPreviousStageStatus(_envelope);
        }
    }
}
