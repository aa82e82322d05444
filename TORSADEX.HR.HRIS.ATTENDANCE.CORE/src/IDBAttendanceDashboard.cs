/*
 * Declares an attendance data-access contract on top of ICRUDOperations. Activate and Deactivate
 * take an IEnvelope and return an int, and every query returns its rows wrapped in an IEnvelope.
 */
namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    using TORSADEX.HR.HRIS.CORE;
    public interface IDBAttendanceDashboard : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        //for team attendance grid
        IEnvelope SelectTeamAttendanceOfLoginUser(string _empId, string _clpId);

        //employee attendance summary
        IEnvelope SelectAttendanceSummary(string _empId, int _clpid);

        /// <summary>
        /// _clpid is a string here, while SelectAttendanceSummary and SelectSummaryByLoginUser take
        /// _clpId as an int.
        /// </summary>
        IEnvelope SelectAttendanceDetailByClpIdAndEmpId(string _clpid, string _empid, string LeaveType);

        IEnvelope SelectPeriodsByCurrentYear();

        IEnvelope SelectDepartment();

        /// <summary>
        /// Takes loginEmployee separately from _empId, alongside the _dptId and _secId filters.
        /// </summary>
        IEnvelope SelectDptAverageAttendance(string _empId, string _clpId, string loginEmployee, string _dptId, string _secId);

        IEnvelope SelectEmpBySecIdandDptId(string _dptId, string _secId);

        IEnvelope SelectAllLeaveType(IEnvelope _envelope);

        IEnvelope SelectByLoginUser(string _empId, string _clpId);

        //For myschedule view
        IEnvelope SelectSummaryByLoginUser(string _empId, int _clpId);

        IEnvelope SelectAttendanceDetailByLoginUserAndClpId(string _clpid, string _empId);

        IEnvelope SelectEmpByDptId(string _dpt);
    }
}
