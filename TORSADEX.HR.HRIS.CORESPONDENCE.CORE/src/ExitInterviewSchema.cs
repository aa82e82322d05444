/*
 * Holds one exit interview record, pairing employee identity and contact values with the
 * interview's email status and its creation, modification, last-day, resignation and joining
 * dates. Every property reads and writes its own private field directly, with no checks. Unset
 * strings are therefore null and unset dates are DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public class ExitInterviewSchema
    {
        public String Ext_ID
        {
            get { return _EXT_ID; }
            set { _EXT_ID = value; }
        }
        /// <summary>
        /// Emp_Id and Emp_Code are kept in separate fields; setting one never changes the other.
        /// </summary>
        public String Emp_Id
        {
            get { return _EMP_ID; }
            set { _EMP_ID = value; }
        }
        public String Emp_Code
        {
            get { return _EMP_CODE; }
            set { _EMP_CODE = value; }
        }
        public String Emp_Name
        {
            get { return _EMP_NAME; }
            set { _EMP_NAME = value; }
        }
        public String Emp_Designation
        {
            get { return _EMP_DESIGNATION; }
            set { _EMP_DESIGNATION = value; }
        }
        public String Emp_Department
        {
            get { return _EMP_DEPARTMENT; }
            set { _EMP_DEPARTMENT = value; }
        }
        public String Emp_PersonalEmail
        {
            get { return _EMP_PERSONAL_EMAIL; }
            set { _EMP_PERSONAL_EMAIL = value; }
        }
        /// <summary>
        /// Ext_Email_Status is a plain int with no values defined for it here, and it reads 0 until
        /// assigned.
        /// </summary>
        public int Ext_Email_Status
        {
            get { return _EXT_EMAIL_STATUS; }
            set { _EXT_EMAIL_STATUS = value; }
        }
        public DateTime ExtCreatedwhen
        {
            get { return _EXT_CREATEDWHEN; }
            set { _EXT_CREATEDWHEN = value; }
        }
        public DateTime ExtModifiedwhen
        {
            get { return _EXT_MODIFIEDWHEN; }
            set { _EXT_MODIFIEDWHEN = value; }
        }
        /// <summary>
        /// None of the date setters compares one date with another, so a last day earlier than the
        /// joining or resignation date is stored as given.
        /// </summary>
        public DateTime ExtLstDay
        {
            get { return _EXT_LST_DAY; }
            set { _EXT_LST_DAY = value; }
        }
        public DateTime ExtResignationDate
        {
            get { return _EXT_RESIGNATION_DATE; }
            set { _EXT_RESIGNATION_DATE = value; }
        }
        public DateTime ExtJoinDate
        {
            get { return _EXT_JOINING_DATE; }
            set { _EXT_JOINING_DATE = value; }
        }
        //For Exit Interview Module
        private String _EXT_ID;
        private String _EMP_ID;
        private String _EMP_CODE;
        private String _EMP_NAME;
        private String _EMP_DESIGNATION;
        private String _EMP_DEPARTMENT;
        private String _EMP_PERSONAL_EMAIL;
        private int _EXT_EMAIL_STATUS;
        private DateTime _EXT_CREATEDWHEN;
        private DateTime _EXT_MODIFIEDWHEN;
        private DateTime _EXT_LST_DAY;
        private DateTime _EXT_RESIGNATION_DATE;
        private DateTime _EXT_JOINING_DATE;
        //For Exit Interview Module
    }
}
