/*
 * Extends ICRUDOperations with activation and an int max period lookup per employee id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBPayRollSalMaster : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxPeriod(string employeeId);
    }//IDBPayRollSalMaster
}//Ns1
