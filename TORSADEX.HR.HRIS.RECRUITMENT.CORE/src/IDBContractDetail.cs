/*
 * Extends ICRUDOperations with Activate, Deactivate and a max lookup that takes an employee id and
 * a period id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBContractDetail:ICRUDOperations
    {

        #region Custome Methods

        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSerialNumber(string _empId, int _periodId); 
        #endregion

    }
}
