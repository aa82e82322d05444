/*
 * Adds assessment stage queries and status updates to IBLOperations; the update methods and
 * GetMaxID return an int, GetStageScore returns a double, and the rest return an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentStage:IBLOperations
    {
        int GetMaxID();
        IEnvelope GetStageByAssessmentNPlanStageID(IEnvelope _envelope);
        int UpdateStatus(IEnvelope _envelope);
        IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year);
        double GetStageScore(IEnvelope _envelope);
        IEnvelope GetAllStagesByAssessmentID(IEnvelope _envelope);
        IEnvelope GetPrevStageScore(IEnvelope _envelope);

        /// <summary>
        /// This overload adds a fifth string, the current user id, after the same employee, plan,
        /// stage and year strings as the four-argument overload.
        /// </summary>
        IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year, string _CurrentUserId);
        int UpdateRedoStatus(IEnvelope _envelope);

        IEnvelope GetRedoStatusOfStage(int _stageID);
        IEnvelope GetAllInteractionLevel();
        int UpdateInterationLevel(IEnvelope _envelope);
        int UpdateStatusDraftedBell(IEnvelope _envelope);
    }
}
