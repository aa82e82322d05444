/*
 * Business-layer access to schedule assessor records. The standard create, update, delete and
 * select calls use the factory result through ICRUDOperations, while GetMaxId and the
 * schedule-detail and reassignment calls cast it to IDBScheduleAssessor to reach the extra
 * members. No method validates its input, and no state is kept between calls.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class ScheduleAssessor : IBLScheduleAssessor
    {
        #region IBLScheduleAssessor Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations ScheduleAssessorData = PerformanceDataFactory.GetScheduleAssessor();
            ScheduleAssessorSchema ScheduleAssessor = ((ScheduleAssessorSchema)(_envelope.GetMaster()));
            return ScheduleAssessorData.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations ScheduleAssessorData = PerformanceDataFactory.GetScheduleAssessor();
            ScheduleAssessorSchema ScheduleAssessor = ((ScheduleAssessorSchema)(_envelope.GetMaster()));
            return ScheduleAssessorData.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations ScheduleAssessorData = PerformanceDataFactory.GetScheduleAssessor();
            // Deletion is delegated with no check on the envelope; which record goes is decided by
            // the data layer.
            return ScheduleAssessorData.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations ScheduleAssessorData = PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.SelectByID(_envelope);
        }

        /// <summary>
        /// Ignores _status and always reads All records.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations ScheduleAssessorData = PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.SelectAll(RecordStatus.All);
        }

        public int GetMaxId()
        {
            // The explicit cast throws InvalidCastException if the factory's object does not
            // implement IDBScheduleAssessor; the methods below rely on the same cast.
            IDBScheduleAssessor ScheduleAssessorData = (IDBScheduleAssessor)PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.GetMaxId();
        }
        #endregion

        public int DeleteByScheduleDetailId(IEnvelope _envelope)
        {
            // Removes assessor rows by their schedule detail rather than by their own ID; the int
            // returned comes straight from the data layer.
            IDBScheduleAssessor ScheduleAssessorData = (IDBScheduleAssessor)PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.DeleteByScheduleDetailId(_envelope);
        }

        public IEnvelope SelectByScheduleDetailId(IEnvelope _envelope)
        {
            IDBScheduleAssessor ScheduleAssessorData = (IDBScheduleAssessor)PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.SelectByScheduleDetailId(_envelope);
        }

        public int UpdateByScheduleDetailId(IEnvelope _envelope)
        {
            // Update keyed by schedule detail ID, matching the rows that SelectByScheduleDetailId
            // reads.
            IDBScheduleAssessor ScheduleAssessorData = (IDBScheduleAssessor)PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.UpdateByScheduleDetailId(_envelope);
        }

        public int UpdateAssessorByScheduledAssessorId(IEnvelope _envelope)
        {
            IDBScheduleAssessor ScheduleAssessorData = (IDBScheduleAssessor)PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.UpdateAssessorByScheduledAssessorId(_envelope);
        }

        public int BulkUpdateAssessorByScheduledAssessorId(string AssessorID, string  SchAssessorIDs)
        {
            // Both arguments are strings passed on unchanged; how SchAssessorIDs carries several
            // IDs is left to the data layer, and nothing here checks for null or empty values.
            IDBScheduleAssessor ScheduleAssessorData = (IDBScheduleAssessor)PerformanceDataFactory.GetScheduleAssessor();
            return ScheduleAssessorData.BulkUpdateAssessorByScheduledAssessorId(AssessorID,SchAssessorIDs);
        }
    }
}
