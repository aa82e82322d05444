/*
 * Carries one employee passport record through plain get/set properties with no checks. Unset
 * strings stay null, SequenceNumber starts at 0, and unset dates hold DateTime.MinValue, so a
 * default date looks like a stored one.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeePassportSchema
    {
        private string d_Fields_EmployeeID;
        private int d_Fields_SequenceNumber;
        private string d_Fields_PassportNumber;
        private string d_Fields_IssuePlace;
        private DateTime d_Fields_IssueDate;
        /// <summary>
        /// Nothing compares this with IssueDate, so an expiry earlier than the issue date is stored
        /// as given.
        /// </summary>
        private DateTime d_Fields_ExpiryDate;
        private string d_Fields_Country;

        public string EmployeeID { get { return d_Fields_EmployeeID; } set { d_Fields_EmployeeID = value; } }
        public int SequenceNumber { get { return d_Fields_SequenceNumber; } set { d_Fields_SequenceNumber = value; } }
        public string PassportNumber { get { return d_Fields_PassportNumber; } set { d_Fields_PassportNumber = value; } }
        public string IssuePlace { get { return d_Fields_IssuePlace; } set { d_Fields_IssuePlace = value; } }
        public DateTime IssueDate { get { return d_Fields_IssueDate; } set { d_Fields_IssueDate = value; } }
        public DateTime ExpiryDate { get { return d_Fields_ExpiryDate; } set { d_Fields_ExpiryDate = value; } }
        public string Country { get { return d_Fields_Country; } set { d_Fields_Country = value; } }
    }
}
