/*
 * Extends ICRUDOperations with stage status and redo updates, score queries, assessor lookups and
 * interaction-level calls. GetAssessorIDByStageID is overloaded, and GetStageScore returns a
 * double.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentStage</remarks>
    public interface IDBAssessmentStage : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int GetMaxID();
        IEnvelope GetStageByAssessmentNPlanStageID(IEnvelope _envelope);
        int UpdateStatus(IEnvelope _envelope);
        /// <summary>
        /// The overload below adds _CurrentUserId. Because every argument is a string, C# selects
        /// between the two overloads by argument count alone.
        /// </summary>
        IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year);
        /// <summary>
        /// Returns a double, so a stage score can be fractional.
        /// </summary>
        double GetStageScore(IEnvelope _envelope);
        IEnvelope GetAllStagesByAssessmentID(IEnvelope _envelope);
        IEnvelope GetPrevStageScore(IEnvelope _envelope);
        IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year, string _CurrentUserId);
        int UpdateRedoStatus(IEnvelope _envelope);
        /// <summary>
        /// Takes the stage id as a plain int and returns an envelope.
        /// </summary>
        IEnvelope GetRedoStatusOfStage(int _stageId);

        /// <summary>
        /// Takes no input at all.
        /// </summary>
        IEnvelope GetAllInteractionLevel();
        int UpdateInterationLevel(IEnvelope _envelope);

        /// <summary>
        /// Another int-returning status write alongside UpdateStatus and UpdateRedoStatus.
        /// </summary>
        int UpdateStatusDrafted(IEnvelope _envelope);
    }
}
