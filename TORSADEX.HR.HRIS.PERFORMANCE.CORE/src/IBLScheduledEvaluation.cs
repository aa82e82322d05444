/*
 * Extends IBLOperations with three evaluation lookups, each taking an IEnvelope and returning an
 * IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for BLScheduledEvaluation</remarks>
    public interface IBLScheduledEvaluation : IBLOperations
    {
        IEnvelope GetSechduleCustomely(IEnvelope _envelope);
        IEnvelope GetPreviousStageStatus(IEnvelope _envelope);
        /// <summary>
        /// The bool ByCurrentUser is the only input here beyond an envelope, so callers must supply
        /// it explicitly on every call.
        /// </summary>
        IEnvelope GetSechduleCustomelyConditionedByAssessor(IEnvelope _envelope, bool ByCurrentUser);
    }
}
