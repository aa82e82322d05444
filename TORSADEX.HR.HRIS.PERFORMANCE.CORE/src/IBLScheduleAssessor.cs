/*
 * Extends IBLOperations with assessor calls keyed by schedule detail or scheduled-assessor id.
 * Writes return an int and the one read returns an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for BLScheduleAssessor</remarks>	
    public interface IBLScheduleAssessor : IBLOperations
    {
        int DeleteByScheduleDetailId(IEnvelope _envelope);
        int UpdateByScheduleDetailId(IEnvelope _envelope);
        IEnvelope SelectByScheduleDetailId(IEnvelope _envelope);
        int GetMaxId();
        int UpdateAssessorByScheduledAssessorId(IEnvelope _envelope);
        /// <summary>
        /// This bulk variant takes AssessorID and SchAssessorIDs as plain strings rather than an
        /// envelope, so any set of ids travels as one text value.
        /// </summary>
        int BulkUpdateAssessorByScheduledAssessorId(string AssessorID, string SchAssessorIDs);
    }
}
