/*
 * Declares the shift contract on IBLOperations; every lookup returns an IEnvelope except
 * GetNonWorkingShift, which returns a plain string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    public interface IBLAttendanceShift:IBLOperations
    {
        IEnvelope GetOTType();
        IEnvelope GetLeaveType();
        IEnvelope GetBySearchCri(IEnvelope _envelope);
        IEnvelope GetAllShifts();
        string GetNonWorkingShift();

        IEnvelope GetAllShift();
    }
}
