/*
 * Carries one employee clearance record as read/write properties over private fields, plus a
 * nested ReasonForLeaving enumeration. Each property passes its value straight to and from its
 * field with no validation. As a result, unset strings stay null, ints stay 0 and DateTimes stay
 * DateTime.MinValue. The record covers the clearance reason, last day, status, notice period,
 * message status, resignation date and creation and modification stamps.
 */
using System;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public class EmployeeClearanceSchema
    {
        /// <summary>
        /// ReasonForLeaving is backed by short and numbers its members 1 to 4, so 0, the default
        /// value of the type, matches no named member; casting a stored number outside 1 to 4 still
        /// yields a value without error.
        /// </summary>
        public enum ReasonForLeaving : short
        {
            Resignation = 1,
            Termination = 2,
            Completion = 3,
            Dismissal =4
        }
      #region Properties
        public String Clr_ID
        {
            get { return _CLR_ID; }
            set { _CLR_ID = value; }
        }
        public String Emp_Code
        {
            get { return _EMP_CODE; }
            set { _EMP_CODE = value; }
        }
        public String EmpAct_Code
        {
            get { return _EMPACT_CODE; }
            set { _EMPACT_CODE = value; }
        }
        /// <summary>
        /// ClrReason is a String rather than a ReasonForLeaving value, so nothing here converts
        /// between the stored reason and the enumeration.
        /// </summary>
        public String ClrReason
        {
            get { return _CLRREASON; }
            set { _CLRREASON = value; }
        }
        public DateTime ClrLstDay
        {
            get { return _CLR_LSTDAY; }
            set { _CLR_LSTDAY = value; }
        }
        public int ClrStatus
        {
            get { return _CLRSTATUS; }
            set { _CLRSTATUS = value; }
        }
        /// <summary>
        /// ClrNtcPperiod is a plain int with no range check; a zero or negative notice period is
        /// stored as given.
        /// </summary>
        public int ClrNtcPperiod
        {
            get { return _CLR_NTC_PERIOD; }
            set { _CLR_NTC_PERIOD = value; }
        }
        public DateTime ClrDate
        {
            get { return _CLR_DATE; }
            set { _CLR_DATE = value; }
        }
        public String ClrRemarks
        {
            get { return _CLR_REMARKS; }
            set { _CLR_REMARKS = value; }
        }
        public int ClrMsgStatus
        {
            get { return _CLR_MSG_STATUS; }
            set { _CLR_MSG_STATUS = value; }
        }
        public DateTime ClrMsgDate
        {
            get { return _CLR_MSG_DATE; }
            set { _CLR_MSG_DATE = value; }
        }
        public String ClrCreatedBy
        {
            get { return _CLR_CREATED_BY; }
            set { _CLR_CREATED_BY = value; }
        }
        public String ClrModifiedby
        {
            get { return _CLR_MODIFIED_BY; }
            set { _CLR_MODIFIED_BY = value; }
        }   
        public DateTime ClrCreatedwhen
        {
            get { return _CLR_CREATED_WHEN; }
            set { _CLR_CREATED_WHEN = value; }
        }        
        public DateTime ClrModifiedwhen
        {
            get { return _CLR_MODIFIED_WHEN; }
            set { _CLR_MODIFIED_WHEN = value; }
        }
        /// <summary>
        /// ClrResignationDate, ClrLstDay and ClrDate are not compared with one another, so any
        /// order of these dates is accepted.
        /// </summary>
        public DateTime ClrResignationDate
        {
            get { return _CLR_RESIGNATION_DATE; }
            set { _CLR_RESIGNATION_DATE = value; }
        }
        #endregion
        //For Clearance Module
        private String _CLR_ID;
        private String _EMP_CODE;
        private String _EMPACT_CODE;
        private String _CLRREASON;
        private DateTime _CLR_LSTDAY;
        private int _CLRSTATUS;
        private int _CLR_NTC_PERIOD;
        private DateTime _CLR_DATE;
        private String _CLR_REMARKS;
        private int _CLR_MSG_STATUS;
        private DateTime _CLR_MSG_DATE;
        private String _CLR_CREATED_BY;
        private String _CLR_MODIFIED_BY;
        private DateTime _CLR_CREATED_WHEN;
        private DateTime _CLR_MODIFIED_WHEN;
        private DateTime _CLR_RESIGNATION_DATE;
       
        //For Clearance Module
    }
}
