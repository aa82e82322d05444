/*
 * Extends ICRUDOperations with activation, a name-to-id string lookup and a parameterless int max
 * code.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBWorkingFrom : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectWorkingFromIDbyName(string Name);
        int SelectMaxCode();
    }//IDBWorkingFrom
}//Ns1
