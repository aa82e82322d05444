/*
 * Holds one employee's attendance record for a single schedule date as plain read-write
 * properties, pairing the shift's planned arrival and departure with the actual ones. It computes
 * nothing, so WorkedHours and the tags hold whatever the caller stores.
 */
using System;

namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    public class MyAttendanceSchema
    {
        #region Public Properties

        public int ID { get; set; }
        public string EmployeeID { get; set; }
        public int PeriodID { get; set; }
        public DateTime ScheduleDate { get; set; }
        public string ShiftID { get; set; }
        public DateTime ShiftArrivalTime { get; set; }
        public DateTime ShiftDepartureTime { get; set; }
        public DateTime ActualArrivalTime { get; set; }
        public DateTime ActualDepartureTime { get; set; }
        public decimal WorkedHours { get; set; }
        /// <summary>
        /// The tags are plain ints, so nothing here limits them to 0 or 1 or stops several from
        /// being set at once.
        /// </summary>
        public int EarlyInTag { get; set; }
        public int EarlyOutTag { get; set; }
        public int LateInTag { get; set; }
        public int LateOutTag { get; set; }
        public int InMissTag { get; set; }
        public int OutMissTag { get; set; }
        public int Status { get; set; }
        public string LeaveTypeID { get; set; }
        public string Remarks { get; set; }
	
        #endregion
    }
}
