/*
 * Declares a contract extending ICRUDOperations in which SelectByEmployeeId and
 * SelectSkilsByEmployeeId share one signature, so implementers provide two distinct lookups from
 * an employee id string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpSkills : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSequenceNumber(string employeeId);
        IEnvelope SelectByEmployeeId(string employeeId);
        int DeleteAll(IEnvelope _envelope);
        IEnvelope SelectSkilsByEmployeeId(string employeeId);
    }
}
