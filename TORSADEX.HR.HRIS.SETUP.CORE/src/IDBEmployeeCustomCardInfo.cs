/*
 * Declares a contract extending ICRUDOperations in which DeleteByEmpAndSeqNO takes only an
 * envelope, while SelectMaxSequenceNumber takes the employee id as a plain string and returns an
 * int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeCustomCardInfo : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int DeleteByEmpAndSeqNO(IEnvelope _envelope);
        int SelectMaxSequenceNumber(string employeeId);
    }
}
