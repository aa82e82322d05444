/*
 * Holds one manually entered attendance row. It pairs the same attendance members found in
 * EmployeeAttendanceSchema, from EmpCode through AvailLeave with matching names and types, with
 * its own serial number, request ID, a second employee identifier and created/modified records.
 * The two classes share no base type, so moving an entry between them means copying each property
 * one by one. Every property is a direct get/set of its field with no validation or derived value.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class ManualAttendanceDetailSchema
    {
        /// <summary>
        /// EmployeeID and ACTEmployeeID are separate strings. Setting one does not set or check the
        /// other.
        /// </summary>
        private string employeeID;
        private string serialNo;
        /// <summary>
        /// ReqID is an int and reads 0 until it is assigned, while SerialNo is a free string with
        /// no uniqueness check here.
        /// </summary>
        private int reqID;
        private string actEmployeeID;
        /// <summary>
        /// The created and modified pairs are not filled in automatically. CreatedWhen and
        /// ModifiedWhen stay at DateTime.MinValue, and CreatedBy and ModifiedBy stay null, until a
        /// caller sets them.
        /// </summary>
        private string createdBy;
        private DateTime createdWhen;
        private string modifiedBy;
        private DateTime modifiedWhen;
        private string empCode;
        private string periodNo;
        /// <summary>
        /// Date and DepartureDate are independent, and Day is not derived from Date.
        /// </summary>
        private DateTime date;
        private DateTime departureDate;
        private string day;
        /// <summary>
        /// TimeIn and TimeOut are full DateTime values with no ordering check, and WorkHours is not
        /// computed from them.
        /// </summary>
        private DateTime timeIn;
        private DateTime timeOut;
        private decimal workHours;
        /// <summary>
        /// The three update markers and Status accept any int. The class does not restrict them to
        /// particular values.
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
        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }
        public int ReqID
        {
            get { return reqID; }
            set { reqID = value; }
        }
        public string ACTEmployeeID
        {
            get { return actEmployeeID; }
            set { actEmployeeID = value; }
        }
        public string CreatedBy
        {
            get { return createdBy; }
            set { createdBy = value; }
        }
        public DateTime CreatedWhen
        {
            get { return createdWhen; }
            set { createdWhen = value; }
        }
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        public DateTime ModifiedWhen
        {
            get { return modifiedWhen; }
            set { modifiedWhen = value; }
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
