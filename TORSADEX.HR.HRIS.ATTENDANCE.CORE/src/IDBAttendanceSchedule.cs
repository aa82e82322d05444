namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    using System;
    using TORSADEX.HR.HRIS.CORE;

    /// <summary>
    /// Storage contract for attendance schedules; approving or cancelling a schedule also changes
    /// leave balances and roster records through the posting members below.
    /// </summary>
    public interface IDBAttendanceSchedule : ICRUDOperations
    {
        int SelectMaxIdNumber();

        int Activate(IEnvelope _envelope);

        int Deactivate(IEnvelope _envelope);

        /// <summary>
        /// The filter goes in as a raw criteria string, while the range queries further down take
        /// typed start and end dates.
        /// </summary>
        IEnvelope SelectByEmpID(string _empID, string _cri);

        IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt);

        IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt);

        IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt);

        IEnvelope SelectTeamAttendaceByCri(string _cri);

        IEnvelope SelectAttendanceReport(string _cri);

        IEnvelope SelectAllEmployeesAttendance(string _dt);

        IEnvelope SelectEmployee(IEnvelope _envelope);

        int UpdateTeamManualAttendance(IEnvelope _envelope);

        IEnvelope SelectAttendancebyCri(string _cri, DateTime _startdate, DateTime _enddate);

        /// <summary>
        /// Takes one schedule date, not a range, so clearing a span needs one call per day.
        /// </summary>
        int DeleteByEmpIdAndDates(string _emp, DateTime _schdate);

        IEnvelope SelectLeaveTypeByEmpId(string _emp);

        IEnvelope SelectSchedulesbyDateAndEmp(string _emp, DateTime _startdate, DateTime _enddate);

        int UpdateScheduleByDateAndEmpId(IEnvelope _envelope);

        /// <summary>
        /// Same shape as SelectAttendancebyCri, but also filters on an int status value.
        /// </summary>
        IEnvelope SelectSchedulesbyCri(string _cri, DateTime _startdate, DateTime _enddate, int _status);

        /// <summary>
        /// Update Leave  Type Base On Appr Status.
        /// (Increment(appr) / Decrement(cancel) Scheduled Leaves in leavedetail)
        /// </summary>
        int UpdateLeaveTypeOnPosting(IEnvelope _envelope);

        /// <summary>
        /// Update Timeout (if timeout=0.001) & Timein Base On Appr Status.
        /// </summary>
        int UpdateScheduleTimeInOutOnPosting(IEnvelope _envelope);

        /// <summary>
        /// Both lookups read their keys from the envelope, so the envelope must already carry them.
        /// </summary>
        IEnvelope SelectByIdAndDate(IEnvelope _envelope);

        IEnvelope SelectLeaveCodeByID(IEnvelope _envelope);

        #region Leave tables updation on Posting (Approve, Cancel) // for Roster

        /// <summary>
        /// Start Update Leave Detail(Sec,Admin: Sec,Leave Type, Period)
        /// </summary>
        int SelectFromLeaveDetail(IEnvelope _envelope);

        /// <summary>
        /// Update LeavesInLeaveDetailOnPosting
        /// </summary>
        int UpdateLeavesInLeaveDetailOnPosting(IEnvelope _envelope);

        /// <summary>
        /// Create LeavesInLeaveDetailOnPosting.
        /// </summary>
        int CreateLeavesInLeaveDetailOnPosting(IEnvelope _envelope);

        /// <summary>
        /// CreateLeavesInRosterOnPosting.
        /// </summary>
        int CreateLeavesInRosterOnPosting(IEnvelope _envelope);

        /// <summary>
        /// Select From Hr Roster Detail
        /// </summary>
        int SelectFromHRRosterDetail(IEnvelope _envelope);

        /// <summary>
        /// Update LeavesInHrRosterDetailOnPosting
        /// </summary>
        int UpdateLeavesInHrRosterDetailOnPosting(IEnvelope _envelope);

        /// <summary>
        /// The roster methods in this region take no flag, so nothing in their signatures ties them
        /// to this payroll setting.
        /// </summary>
        bool CheckRosterEnabledonPayroll();

        #endregion
    }
}
