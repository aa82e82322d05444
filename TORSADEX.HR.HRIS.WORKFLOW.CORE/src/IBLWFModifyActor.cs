/*
 * Business-layer contract for the modify-actor lookup.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFModifyActor : IBLOperations
    {
        IEnvelope GetByModifyActor(IEnvelope _envelope);
    }
}
