/*
 * Adds a section query and getMaxID to IBLOperations; getMaxID is spelled with a lower-case g,
 * unlike in the sibling interfaces.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentParam : IBLOperations
    {
        int getMaxID();
        IEnvelope GetAssessmentParamBySectionID(IEnvelope _envelope);
    }
}
