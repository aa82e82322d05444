/*
 * Holds one attendance dashboard record with the same nineteen fields, in the same order and with
 * the same names and types, as the first nineteen of AttendanceScheduleSchema. It is a separate
 * class that declares no base type and defines no conversion to or from that schema. Every
 * property is a plain pass-through to its backing field with no checks, and unset fields keep
 * their C# defaults.
 */
using System;

namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{
    /// <summary>
    /// Because this type and AttendanceScheduleSchema are unrelated, one cannot be cast to the
    /// other, and shared values have to be copied property by property.
    /// </summary>
    public class AttenendanceDashBoardSchema
    {
        private int _ID;
        private string _EmployeeID;
        private int _PeriodID;
        /// <summary>
        /// ScheduleDate and the four arrival and departure times read as DateTime.MinValue until
        /// they are set.
        /// </summary>
        private DateTime _ScheduleDate;
        private string _ShiftID;
        private DateTime _ShiftArrivalTime;
        private DateTime _ShiftDepartureTime;
        private DateTime _ActualArrivalTime;
        private DateTime _ActualDepartureTime;
        /// <summary>
        /// WorkedHours is not computed from the times here; it holds whatever value a caller last
        /// stored.
        /// </summary>
        private decimal _WorkedHours;
        /// <summary>
        /// The tags and Status below are unchecked ints, so any integer is accepted.
        /// </summary>
        private int _EarlyInTag;
        private int _EarlyOutTag;
        private int _LateInTag;
        private int _LateOutTag;
        private int _InMissTag;
        private int _OutMissTag;
        private int _Status;
        private string _LeaveTypeID;
        private string _Remarks;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }
        public int PeriodID
        {
            get { return _PeriodID; }
            set { _PeriodID = value; }
        }
        public DateTime ScheduleDate
        {
            get { return _ScheduleDate; }
            set { _ScheduleDate = value; }
        }
        public string ShiftID
        {
            get { return _ShiftID; }
            set { _ShiftID = value; }
        }
        public DateTime ShiftArrivalTime
        {
            get { return _ShiftArrivalTime; }
            set { _ShiftArrivalTime = value; }
        }
        public DateTime ShiftDepartureTime
        {
            get { return _ShiftDepartureTime; }
            set { _ShiftDepartureTime = value; }
        }
        public DateTime ActualArrivalTime
        {
            get { return _ActualArrivalTime; }
            set { _ActualArrivalTime = value; }
        }
        public DateTime ActualDepartureTime
        {
            get { return _ActualDepartureTime; }
            set { _ActualDepartureTime = value; }
        }
        public decimal WorkedHours
        {
            get { return _WorkedHours; }
            set { _WorkedHours = value; }
        }
        public int EarlyInTag
        {
            get { return _EarlyInTag; }
            set { _EarlyInTag = value; }
        }
        public int EarlyOutTag
        {
            get { return _EarlyOutTag; }
            set { _EarlyOutTag = value; }
        }
        public int LateInTag
        {
            get { return _LateInTag; }
            set { _LateInTag = value; }
        }
        public int LateOutTag
        {
            get { return _LateOutTag; }
            set { _LateOutTag = value; }
        }
        public int InMissTag
        {
            get { return _InMissTag; }
            set { _InMissTag = value; }
        }
        public int OutMissTag
        {
            get { return _OutMissTag; }
            set { _OutMissTag = value; }
        }
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public string LeaveTypeID
        {
            get { return _LeaveTypeID; }
            set { _LeaveTypeID = value; }
        }
        /// <summary>
        /// Remarks may be null, since a string field starts as null and the setter accepts null.
        /// </summary>
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }        
    }
}
