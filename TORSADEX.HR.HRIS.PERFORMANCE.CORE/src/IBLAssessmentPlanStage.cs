/*
 * Adds plan stage queries to IBLOperations. Most take an IEnvelope, but GetAssessorAndJobPosition
 * and GetByPlanStageId take string ids, and InsertCopy returns an int.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
  public interface IBLAssessmentPlanStage : IBLOperations
    {

        IEnvelope GetPlanStageByPlanID(IEnvelope _envelope);
        IEnvelope GetStagesByPlanID(IEnvelope _envelope);
        /// <summary>
        /// The candidate id comes first and the stage id second; both are strings, so the compiler
        /// cannot catch them being swapped.
        /// </summary>
        IEnvelope GetAssessorAndJobPosition(String _CandidateID, String _StageID);
        IEnvelope GetPlanStagesFromAsmntSch(IEnvelope _envelope);
        IEnvelope GetSupervisorLevel(IEnvelope _envelope);
        IEnvelope GetSupervisorLevelById(IEnvelope _envelope);
       IEnvelope GetByPlanStageId(string _id);
        int InsertCopy(IEnvelope _envelope);
    }
}
