/*
 * Declares a contract extending ICRUDOperations with envelope-in, int-out members, two lookups
 * keyed by an employee id string, and SelectAllExperienceFunctionalArea, which takes no argument
 * at all.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpExperience : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSequenceNumber(string employeeId);
        IEnvelope SelectByEmployeeId(string employeeId);
        int DeleteAll(IEnvelope _envelope);
        IEnvelope SelectAllExperienceFunctionalArea();
    }
}
