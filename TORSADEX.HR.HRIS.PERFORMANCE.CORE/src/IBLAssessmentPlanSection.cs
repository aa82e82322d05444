/*
 * Adds two stage-based section queries to IBLOperations, both taking and returning an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
   public interface IBLAssessmentPlanSection : IBLOperations
    {
       IEnvelope GetPlanSectionByStageID(IEnvelope _envelope);

      IEnvelope GetPlanSecWeightageByStageID(IEnvelope _envelope);
    }
}
