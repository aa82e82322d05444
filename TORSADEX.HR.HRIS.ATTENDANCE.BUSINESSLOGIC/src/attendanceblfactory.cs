/*
 * Hands out business-logic handlers for the attendance module. Each Get method builds a new
 * instance on every call, so callers share no state through the factory.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;

namespace TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC
{
    public static class AttendanceBLFactory
    {
        #region Attendance Shift

        public static IBLAttendanceShift GetAttendanceShift()
        {
            return new AttendanceShift();
        }

        public static IBLAttendanceSchedule GetAttendanceSchedule()
        {
            return new AttendanceSchedule();
        }

        #endregion Attendance Shift

        /// <summary>
        /// The dashboard handler only implements queries; its IBLOperations members throw
        /// NotImplementedException.
        /// </summary>
        public static IBLAttendanceDashboard GetAttendanceDashboard()
        {
            return new AttendanceDashboard();
        }

        #region My Attendance Information

        /// <summary>
        /// Typed only as IBLOperations, so callers reach MyAttendance through that shared interface
        /// rather than a module-specific one.
        /// </summary>
        public static IBLOperations GetMyAttendance()
        {
            return new MyAttendance();
        }

        #endregion My Attendance Information
    }
}
