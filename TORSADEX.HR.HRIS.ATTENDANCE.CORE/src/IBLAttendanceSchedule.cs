/*
 * Declares the attendance schedule contract on top of IBLOperations. Queries mostly return an
 * IEnvelope, while inserts, edits, removals, GetNextMaxIdNumber and GetFromLeaveDetail return an
 * int. The roster-planning group mixes envelope-based calls with DateTime ranges, whereas the
 * earlier query methods pass dates as strings.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    public interface IBLAttendanceSchedule : IBLOperations
    {
        int GetNextMaxIdNumber();
        int InsertAttendanceSchedule(IEnvelope _envelope);
        /// <summary>
        /// Takes a single DateTime despite the plural name.
        /// </summary>
        int RemoveByEmpIdAndDates(string _emp, DateTime _schdate);
        IEnvelope GetByEmpID(string _empId, string _cri);
        IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByDate(string _empId, string _dt);
        IEnvelope GetTeamAttendaceByCri(string _cri);
        IEnvelope GetAttendanceReport(string _cri);
        IEnvelope GetAllEmployeesAttendance(string _dt);
        int EditTeamManualAttendance(IEnvelope _envelope);
        IEnvelope GetLeaveTypeByEmpId(string _emp);


        #region for Roster Planning

        IEnvelope GetSchedulesbyDateAndEmp(string _emp, DateTime _startdate, DateTime _enddate);

        int EditScheduleByDateAndEmpId(IEnvelope _envelope);

        int UpdateBulkSchedule(IEnvelope _envelope);

        int DeleteBulkSchedule(IEnvelope _envelope);

        /// <summary>
        /// Unlike GetSchedulesbyDateAndEmp, this takes a criteria string and an int status in place
        /// of one employee id.
        /// </summary>
        IEnvelope GetSchedulesbyCri(string _cri, DateTime _startdate, DateTime _enddate,int _status);

        IEnvelope SelectAttendancebyCri(string _cri, DateTime _startdate, DateTime _enddate);

        IEnvelope GetEmployee(IEnvelope _envelope);

        int UpdateLeavesOnPosting(IEnvelope _envelope);

        int EditScheduleTimeInOutOnPosting(IEnvelope _envelope);

        IEnvelope GetByIdAndDate(IEnvelope _envelope);

        IEnvelope GetLeaveCodeByID(IEnvelope _envelope);

        int GetFromLeaveDetail(IEnvelope _envelope);

        int EditLeavesInLeaveDetailOnPosting(IEnvelope _envelope);

        int InsertLeavesInLeaveDetailOnPosting(IEnvelope _envelope);

        /// <summary>
        /// The only member of this interface that returns a bool.
        /// </summary>
        bool CheckRosterEnabledonPayroll();
        #endregion
    }
}
