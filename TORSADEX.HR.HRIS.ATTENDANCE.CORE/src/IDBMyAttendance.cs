/*
 * Declares an attendance data-access contract over ICRUDOperations. Every member except
 * SelectMyAttendanceByLoginUser also appears with the same signature on IDBAttendanceSchedule.
 */
namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    using System;
    using TORSADEX.HR.HRIS.CORE;

    public interface IDBMyAttendance : ICRUDOperations
    {
        int SelectMaxIdNumber();

        int Activate(IEnvelope _envelope);

        int Deactivate(IEnvelope _envelope);

        IEnvelope SelectByEmpID(string _empID, string _cri);

        IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt);

        IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt);

        IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt);

        IEnvelope SelectTeamAttendaceByCri(string _cri);

        IEnvelope SelectAttendanceReport(string _cri);

        IEnvelope SelectAllEmployeesAttendance(string _dt);

        int UpdateTeamManualAttendance(IEnvelope _envelope);

        IEnvelope SelectMyAttendanceByLoginUser(string _empid, string _dt);

        /// <summary>
        /// Takes one DateTime _schdate with the employee id, whereas the Select methods here take
        /// dates as _dt strings.
        /// </summary>
        int DeleteByEmpIdAndDates(string _emp, DateTime _schdate);

        IEnvelope SelectLeaveTypeByEmpId(string _emp);
    }
}
