/*
 * Extends ICRUDOperations with stage activation and lookups by plan, stage, schedule and
 * supervisor level. Most lookups take an IEnvelope. GetAssessorAndJobPosition and GetByPlanStageId
 * take string ids instead.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentPlanStage</remarks>
    public interface IDBAssessmentPlanStage : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
       IEnvelope GetPlanStageByPlanID(IEnvelope _envelope);
       IEnvelope GetStagesByPlanID(IEnvelope _envelope);
       /// <summary>
       /// The System import is here for String. Both the candidate id and the stage id are passed
       /// as text.
       /// </summary>
       IEnvelope GetAssessorAndJobPosition(String _CandidateID,string _StageID);
       IEnvelope GetPlanStagesFromAsmntSch(IEnvelope _envelope);
       IEnvelope GetSupervisorLevel(IEnvelope _envelope);
       IEnvelope GetSupervisorLevelById(IEnvelope _envelope);
        /// <summary>
        /// Takes the plan stage id as a string, not an int.
        /// </summary>
        IEnvelope GetByPlanStageId(string _id);
    }
}
