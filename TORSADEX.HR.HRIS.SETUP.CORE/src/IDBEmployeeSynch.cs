/*
 * Extends ICRUDOperations with Activate, Deactivate and one envelope-in, envelope-out read of
 * employees for synchronisation.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeSynch : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectSynchEmp(IEnvelope _env);
    }//IDBEmployeeSynch
}//Ns1
