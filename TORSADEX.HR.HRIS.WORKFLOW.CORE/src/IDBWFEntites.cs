/*
 * Data-layer contract for workflow entities, with Activate and Deactivate.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBWFEntites : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectALLWorkFlowEntites();

        /// <summary>
        /// Returns a string, not an envelope.
        /// </summary>
        string SelectByEntityTitle(string _entityName);
    }
}
