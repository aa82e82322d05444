/*
 * Stores one attendance entry for an employee: the period, the date and departure date, the day,
 * the clock-in and clock-out times, the hours worked, three update markers, a status, remarks, a
 * working-from value and a leave value. Each property reads and writes its own backing field
 * directly, with no validation. No property derives its value from another, so any rule linking
 * them is up to the code that fills the object. Unset DateTime members stay at DateTime.MinValue,
 * unset numbers stay at zero and unset strings stay null.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class EmployeeAttendanceSchema
    {
        private string employeeID;
        private string empCode;
        private string periodNo;
        /// <summary>
        /// Date and DepartureDate are separate values, and nothing here requires the departure date
        /// to be on or after Date.
        /// </summary>
        private DateTime date;
        private DateTime departureDate;
        /// <summary>
        /// Day is a free string that is not computed from Date, so the two can disagree.
        /// </summary>
        private string day;
        /// <summary>
        /// TimeIn and TimeOut are full DateTime values rather than times of day, and no check keeps
        /// TimeOut later than TimeIn.
        /// </summary>
        private DateTime timeIn;
        private DateTime timeOut;
        /// <summary>
        /// WorkHours is stored exactly as given. Setting TimeIn and TimeOut does not change it.
        /// </summary>
        private decimal workHours;
        /// <summary>
        /// The three update markers and Status are plain ints, so any integer is accepted. An unset
        /// marker reads as 0.
        /// </summary>
        private int updateRecordBySync;
        private int updateRecordByHRDpt;
        private int updateRecordByImmediate;
        private int status;
        private string remarks;
        private string workingFrom;
        private string availLeave;



        public string EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; }
        }
        public string EmpCode
        {
            get { return empCode; }
            set { empCode = value; }
        }
        public string PeriodNo
        {
            get { return periodNo; }
            set { periodNo = value; }
        }
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        public DateTime DepartureDate
        {
            get { return departureDate; }
            set { departureDate = value; }
        }
        public string Day
        {
            get { return day; }
            set { day = value; }
        }
        public DateTime TimeIn
        {
            get { return timeIn; }
            set { timeIn = value; }
        }
        public DateTime TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }
        public decimal WorkHours
        {
            get { return workHours; }
            set { workHours = value; }
        }
        public int UpdateRecordBySync
        {
            get { return updateRecordBySync; }
            set { updateRecordBySync = value; }
        }
        public int UpdateRecordByHRDpt
        {
            get { return updateRecordByHRDpt; }
            set { updateRecordByHRDpt = value; }
        }
        public int UpdateRecordByImmediate
        {
            get { return updateRecordByImmediate; }
            set { updateRecordByImmediate = value; }
        }
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }
        public string WorkingFrom
        {
            get { return workingFrom; }
            set { workingFrom = value; }
        }
        public string AvailLeave
        {
            get { return availLeave; }
            set { availLeave = value; }
        }

    }
}
