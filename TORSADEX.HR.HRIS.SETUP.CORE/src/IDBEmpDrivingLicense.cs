/*
 * Declares a contract extending ICRUDOperations whose added members each return an int; all take
 * an IEnvelope except the sequence lookup, which takes an employee id string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpDrivingLicense : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSequenceNumber(string employeeId);
        int DeleteDriving(IEnvelope _envelope);
    }
}
