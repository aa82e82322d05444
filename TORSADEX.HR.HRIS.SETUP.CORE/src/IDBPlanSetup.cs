/*
 * Extends ICRUDOperations with activation, a name-to-id string lookup and a read of all plan
 * setups.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBPlanSetup : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectPlanSetupIDbyName(string Name);
        IEnvelope SelectAllPlanSetup();
    }//IDBPlanSetup
}//Ns1
