/*
 * Declares a contract extending ICRUDOperations with four added int-returning members; the
 * sequence lookup takes an employee id string and the other three take an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpPassport : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSequenceNumber(string employeeId);
        int DeletePassport(IEnvelope _envelope);
    }
}
