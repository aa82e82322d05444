/*
 * Extends the shared IBLOperations members with a single lookup keyed by an int parameter id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLDefineTargetAttachment : IBLOperations
    {
        IEnvelope GetByParamID(int PID);
    }
}
