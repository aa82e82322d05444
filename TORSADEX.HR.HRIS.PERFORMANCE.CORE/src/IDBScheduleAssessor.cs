/*
 * Contract built on ICRUDOperations for schedule assessor rows, addressed either by schedule
 * detail id or by scheduled assessor id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBScheduleAssessor : ICRUDOperations
    {
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);
        int DeleteByScheduleDetailId(IEnvelope _envelope);
        int UpdateByScheduleDetailId(IEnvelope _envelope);
        IEnvelope SelectByScheduleDetailId(IEnvelope _envelope);
        int GetMaxId();
        int UpdateAssessorByScheduledAssessorId(IEnvelope _envelope);

        /// <summary>
        /// Bulk variant takes strings: one assessor id and SchAssessorIDs carrying the target ids,
        /// in a format the implementation defines.
        /// </summary>
        int BulkUpdateAssessorByScheduledAssessorId(string AssessorID, string SchAssessorIDs);
    }
}
