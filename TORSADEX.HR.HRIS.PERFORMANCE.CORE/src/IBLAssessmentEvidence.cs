/*
 * Adds one lookup by an int parameter id to the shared IBLOperations members.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentEvidence : IBLOperations
    {
        IEnvelope GetByParamID(int PID);
    }
}
