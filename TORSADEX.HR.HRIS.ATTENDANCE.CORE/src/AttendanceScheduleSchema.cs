/*
 * Holds one attendance schedule record as a mutable set of properties with no logic of its own.
 * Every getter returns its backing field and every setter stores the given value unchanged, so
 * nothing is validated, normalized or computed here. Callers fill and read the values, and any
 * relation between fields, such as between scheduled and actual times, is kept only by the code
 * that sets them. Fields never assigned keep their C# defaults: 0 for numbers, null for strings
 * and DateTime.MinValue for times.
 */
using System;

namespace TORSADEX.HR.HRIS.ATTENDANCE.CORE
{    
    /// <summary>
    /// With no constructor declared, the class gets a public parameterless one, so an instance
    /// starts empty and is filled property by property; separate instances share no state.
    /// </summary>
    public class AttendanceScheduleSchema
    {
        /// <summary>
        /// Backing fields from here to _LateMinutes carry an underscore prefix, while the ones
        /// after them use lowercase names; each field has exactly one property that reads and
        /// writes it.
        /// </summary>
        private int _ID;
        private string _EmployeeID;
        private int _PeriodID;
        private DateTime _ScheduleDate;
        private string _ShiftID;
        /// <summary>
        /// The shift and actual times are full DateTime values, and an unset one reads as
        /// DateTime.MinValue, which cannot be told apart from a minimum value stored on purpose.
        /// </summary>
        private DateTime _ShiftArrivalTime;
        private DateTime _ShiftDepartureTime;
        private DateTime _ActualArrivalTime;
        private DateTime _ActualDepartureTime;
        /// <summary>
        /// WorkedHours is stored as given and is never derived here from the arrival and departure
        /// times, so it can disagree with them if a caller changes one without the other.
        /// </summary>
        private decimal _WorkedHours;
        /// <summary>
        /// The tag fields are plain ints with no range check, so any integer, including a negative
        /// one, is accepted and kept.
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
        private int _LateInAllowed;
        /// <summary>
        /// The field is spelled _EarlOutAllowed and its property EarlOutAllowed matches it, so any
        /// code referring to either must use that exact spelling.
        /// </summary>
        private int _EarlOutAllowed;
        private DateTime _GraceTimeLateIn;
        private DateTime _GraceTimeEarlyOut;
        private string _oldShift;
        private int _DisasterTag;
        private int _DisasterValue;
        private int _NonWorkingShift;
        /// <summary>
        /// LateMinutes is decimal while NoOfLeaves below is double, so moving a value between them
        /// needs an explicit conversion in either direction.
        /// </summary>
        private decimal _LateMinutes;
        /// <summary>
        /// These remaining fields drop the underscore prefix, and empCode is exposed under the
        /// different name EmployeeCode.
        /// </summary>
        private string loginUserId;
        private string empCode;
        private string leaveTypeCode;
        private int leaveYear;
        private double noOfLeaves;
        private int rosterIday;
        private int rosterSerialNumber;
        private int halfLeave;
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
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        public int LateInAllowed
        {
            get { return _LateInAllowed; }
            set { _LateInAllowed = value; }
        }
        /// <summary>
        /// Stores and returns the value with no link to GraceTimeEarlyOut; setting one does not
        /// change the other.
        /// </summary>
        public int EarlOutAllowed
        {
            get { return _EarlOutAllowed; }
            set { _EarlOutAllowed = value; }
        }
        public DateTime GraceTimeLateIn
        {
            get { return _GraceTimeLateIn; }
            set { _GraceTimeLateIn = value; }
        }
        public DateTime GraceTimeEarlyOut
        {
            get { return _GraceTimeEarlyOut; }
            set { _GraceTimeEarlyOut = value; }
        }
        /// <summary>
        /// Unlike its neighbours this property name starts with a lowercase letter, matching its
        /// field minus the underscore.
        /// </summary>
        public string oldShift
        {
            get { return _oldShift; }
            set { _oldShift = value; }
        }
        public int DisasterTag
        {
            get { return _DisasterTag; }
            set { _DisasterTag = value; }
        }
        public int DisasterValue
        {
            get { return _DisasterValue; }
            set { _DisasterValue = value; }
        }
        public int NonWorkingShift
        {
            get { return _NonWorkingShift; }
            set { _NonWorkingShift = value; }
        }
        public decimal LateMinutes
        {
            get { return _LateMinutes; }
            set { _LateMinutes = value; }
        }       
        public string LoginUserId
        {
            get { return loginUserId; }
            set { loginUserId = value; }
        }
        /// <summary>
        /// EmployeeCode is a separate string from EmployeeID, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public string EmployeeCode
        {
            get { return empCode; }
            set { empCode = value; }
        }
        public string LeaveTypeCode
        {
            get { return leaveTypeCode; }
            set { leaveTypeCode = value; }
        }
        public int LeaveYear
        {
            get { return leaveYear; }
            set { leaveYear = value; }
        }
        public double NoOfLeaves
        {
            get { return noOfLeaves; }
            set { noOfLeaves = value; }
        }
        public int RosterIday
        {
            get { return rosterIday; }
            set { rosterIday = value; }
        }
        public int RosterSerialNumber
        {
            get { return rosterSerialNumber; }
            set { rosterSerialNumber = value; }
        }
        /// <summary>
        /// HalfLeave is an int held independently of NoOfLeaves, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public int HalfLeave
        {
            get { return halfLeave; }
            set { halfLeave = value; }
        }
    }
}
