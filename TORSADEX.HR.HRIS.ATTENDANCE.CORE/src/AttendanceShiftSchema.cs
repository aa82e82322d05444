/*
 * Holds one shift definition as a flat set of public read-write properties, with no methods,
 * checks or derived values, so every rule about these fields lives in the code that fills or reads
 * them. Unset members keep the C# defaults: null for strings, zero for numbers and
 * DateTime.MinValue for times.
 */
using System;

namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    public class AttendanceShiftSchema
    {
        public string ID { get; set; }
        /// <summary>
        /// Stored as int rather than bool, so nothing here limits it to 0 or 1; the same holds for
        /// BreakDeduct, OverTime, Break, HalfDay and the seven ATS_OFFDAY members.
        /// </summary>
        public int NonWorking { get; set; }
        /// <summary>
        /// Each DateTime member carries a date as well as a time of day, and nothing here ties them
        /// to one date or orders them, so TimeStart may hold a later value than TimeEnd.
        /// </summary>
        public DateTime TimeStart { get; set; }
        public DateTime TimeEarlyIn { get; set; }
        public DateTime TimeLateIn { get; set; }
        public DateTime TimeHalfDayIn { get; set; }
        public DateTime TimeEnd { get; set; }
        public DateTime TimeLateOut { get; set; }
        public DateTime TimeEarlyOut { get; set; }
        public DateTime TimeHalfDayOut { get; set; }
        public DateTime TimeBreakStart { get; set; }
        public DateTime TimeBreakEnd { get; set; }
        public string LeaveTypeID { get; set; }
        public int ChangeDate { get; set; }
        public string DefaultLeaveType { get; set; }
        public decimal MaxBreakLimit { get; set; }
        /// <summary>
        /// No check here keeps MinHalfDayLimit at or below MaxHalfDayLimit; both accept any
        /// decimal, negatives included.
        /// </summary>
        public decimal MinHalfDayLimit { get; set; }
        public decimal MaxHalfDayLimit { get; set; }
        public int BreakDeduct { get; set; }
        public decimal WorkingHours { get; set; }
        public DateTime StartOverTime { get; set; }
        public DateTime EndOverTime { get; set; }
        public int OverTime { get; set; }
        public int Break { get; set; }
        public int HalfDay { get; set; }
        public int ShiftStatus { get; set; }
        public int Rotation { get; set; }
        public int RotationSequence { get; set; }
        public int ShiftColor { get; set; }
        public string GeneralOTType { get; set; }
        public string GazettedOTType { get; set; }
        public string OffDaysOTType { get; set; }
        public string ShortDescription { get; set; }
        public string LateLeaveType { get; set; }
        public string EarlyLeaveType { get; set; }
        public string EarlyDefault { get; set; }
        public string HalfLeaveType { get; set; }
        public string HalfDefault { get; set; }
        public int NoOfLates { get; set; }
        public int LateLeaves { get; set; }
        public int ConsecutiveMonthlyLate { get; set; }
        public int NoOfEarly { get; set; }
        public int EarlyLeaves { get; set; }
        public int ConsecutiveMonthlyEarly { get; set; }
        public int NoOfHalf { get; set; }
        public int HalfLeaves { get; set; }
        public int ConsecutiveMonthlyHalf { get; set; }
        /// <summary>
        /// The grace values are decimals with no unit fixed by this class.
        /// </summary>
        public decimal LateGrace{ get; set; }
        public decimal EarlyGrace { get; set; }
        public decimal HalfGrace { get; set; }
        public decimal MinimunOTMinutes { get; set; }
        public string DefaultLate { get; set; }
        /// <summary>
        /// A string, not a number, so any text fits here and callers must parse it themselves.
        /// </summary>
        public string ATS_NO_OF_DAYS { get; set; }
        public int ATS_OFFDAY_SAT { get; set; }
        public int ATS_OFFDAY_SUN { get; set; }
        public int ATS_OFFDAY_MON { get; set; }
        public int ATS_OFFDAY_TUE { get; set; }
        public int ATS_OFFDAY_WED { get; set; }
        public int ATS_OFFDAY_THU { get; set; }
        public int ATS_OFFDAY_FRI { get; set; }
        public int NoOfDaysWorked { get; set; }
        public DateTime DepartureTime { get; set; }
        public DateTime WaveTime { get; set; }
        public DateTime ArrivalTime { get; set; }
        public int WaveLimit { get; set; }
    }
}
