/*
 * Extends ICRUDOperations with activation, a name-to-id string lookup and a read of all marital
 * statuses.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBMaritalStatus : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectMaritalStatusIDbyName(string Name);
        IEnvelope SelectAllMaritalStatus();

    }//IDBMaritalStatus
}//Ns1
