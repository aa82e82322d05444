/*
 * Extends ICRUDOperations with activation and an envelope-in, envelope-out read by nature.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBModule : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetByNature(IEnvelope _envelope);

    }//IDBModule
}//Ns1
