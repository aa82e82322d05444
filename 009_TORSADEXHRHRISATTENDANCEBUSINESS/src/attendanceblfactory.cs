using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Each getter builds a new handler on every call, so callers never share state through this
    /// factory.
    /// </summary>
    public static class AttendanceBLFactory
    {
        #region Attendance Shift

        public static IBLOperations GetAttendanceShift()
        {
            return new AttendanceShift();
        }

        public static IBLOperations GetAttendanceSchedule()
        {
            return new AttendanceSchedule();
        }

        #endregion Attendance Shift

        /// <summary>
        /// The dashboard handler only implements queries; its IBLOperations members throw
        /// NotImplementedException, so cast the result before use.
        /// </summary>
        public static IBLOperations GetAttendanceDashboard()
        {
            return new AttendanceDashboard();
        }

        #region My Attendance Information

        public static IBLOperations GetMyAttendance()
        {
            return new MyAttendance();
        }

        #endregion My Attendance Information
    }
}
