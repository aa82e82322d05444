/*
 * Extends ICRUDOperations with activation and a lookup by name that returns the id as an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBHRMSTable:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectHRMSTableIDbyName(string Name);
    }//IDBHRMSTable
}//Ns1
