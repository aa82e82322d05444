using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ATTENDANCE.DATA
{
    /// <summary>
    ///Create factory for Attendance data.
    /// </summary>
    public static class AttendanceDataFactory
    {
        /// <summary>
        /// Gets the attendance shift.
        /// </summary>
        /// <returns>It gives attendance shift</returns>
        public static ICRUDOperations GetAttendanceShift()
        {
            // Each call builds a new instance, so callers never share state between requests.
            return new AttendanceShift();
        }

        /// <summary>
        /// Gets the schedule.
        /// </summary>
        /// <returns>It gives attendance schedule</returns>
        public static ICRUDOperations GetAttendanceSchedule()
        {
            return new AttendanceSchedule();
        }

        /// <summary>
        /// Gets the dashboard.
        /// </summary>
        /// <returns>It gives attendace dashboard</returns>
        public static ICRUDOperations GetAttendanceDashboard()
        {
            return new AttendanceDashboard();
        }

        /// <summary>
        /// Unlike the other accessors, this carries no summary; it returns a MyAttendance object
        /// through the same ICRUDOperations interface, so callers only see the standard create,
        /// read, update and delete operations.
        /// </summary>
        public static ICRUDOperations GetMyAttendance()
        {
            return new MyAttendance();
        }
    }
}
