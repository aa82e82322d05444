/*
 * Adds to IBLOperations a paper parameter save and GetMaxId, both returning an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentPaper : IBLOperations
    {
        int SaveFormPaperParam(IEnvelope _envelope);
        int GetMaxId();
    }
}
