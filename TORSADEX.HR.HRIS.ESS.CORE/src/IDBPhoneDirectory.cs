/*
 * Adds Activate, Deactivate, a directory query driven by an envelope and a search by criteria
 * string to ICRUDOperations.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBPhoneDirectory : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectAllPhoneDirectory(IEnvelope _envelope);
        IEnvelope SelectPhoneDirectoryByCriteria(string _cri);
    }
}
