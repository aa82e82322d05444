/*
 * Adds to ICRUDOperations only an int max sequence number lookup per employee id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBInsuranceplan : ICRUDOperations
    {
        int SelectMaxSequenceNumber(string employeeId);
    }
}
