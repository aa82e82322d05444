/*
 * Contract built on ICRUDOperations for schedule evaluation queries, each taking and returning an
 * IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBScheduleEvaluation : ICRUDOperations
    {
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);
        IEnvelope GetSechduleCustomely(IEnvelope _envelope);
        IEnvelope GetPreviousStageStatus(IEnvelope _envelope);
        /// <summary>
        /// Differs from GetSechduleCustomely only by the ByCurrentUser flag, whose effect the
        /// implementation sets.
        /// </summary>
        IEnvelope GetSechduleCustomelyConditionedByAssessor(IEnvelope _envelope,bool ByCurrentUser);
    }
}
