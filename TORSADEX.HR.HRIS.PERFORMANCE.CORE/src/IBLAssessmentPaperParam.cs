/*
 * Adds to IBLOperations three queries that take and return an IEnvelope, plus GetMaxId, which
 * returns an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
   public interface IBLAssessmentPaperParam: IBLOperations
    {
        int GetMaxId();
        IEnvelope GetPaperParamBySection(IEnvelope _envelope);
        IEnvelope Assessment_GetPaperParamBySection(IEnvelope _envelope);
        IEnvelope GetByPlanSecId(IEnvelope _envelope);
    }
}
