/*
 * Data-layer contract with Activate, Deactivate and a select by stage id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBWFStageActions : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByWFStageID(string _wsg_ID);
    }
}
