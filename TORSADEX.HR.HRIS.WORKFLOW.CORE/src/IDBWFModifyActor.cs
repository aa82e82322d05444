/*
 * Data-layer contract with Activate, Deactivate and an envelope-driven modify-actor select.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBWFModifyActor : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectForWFModifyActor(IEnvelope _envelope);
    }
}
