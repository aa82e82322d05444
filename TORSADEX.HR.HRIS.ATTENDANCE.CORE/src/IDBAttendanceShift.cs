/*
 * Declares shift lookups beyond ICRUDOperations; all return an IEnvelope except
 * SelectNonWorkingShift, which returns a single string.
 */
namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    using TORSADEX.HR.HRIS.CORE;

    public interface IDBAttendanceShift : ICRUDOperations
    {
        IEnvelope SelectOTType();

        IEnvelope SelectLeaveType();

        IEnvelope SelectBySearchCri(IEnvelope _envelope);

        IEnvelope SelectAllShifts();

        string SelectNonWorkingShift();

        IEnvelope SelectAllShift();
    }
}
