/*
 * Records one driving license for an employee, with its number, type, issue place, issue and
 * expiry dates and country, each a get/set property over a private field with no validation.
 */
using System;
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeDrivingLicenseSchema
    {
        private string _employeeID;
        public string EmployeeID { get { return _employeeID; } set { _employeeID = value; } }
        /// <summary>
        /// Defaults to zero; nothing here checks that it is positive or unique for an EmployeeID.
        /// </summary>
        private int _sequenceNumber;
        public int SequenceNumber { get { return _sequenceNumber; } set { _sequenceNumber = value; } }

        private string _licenseNumber;
        public string LicenseNumber { get { return _licenseNumber; } set { _licenseNumber = value; } }
        private string _licenseType;
        public string LicenseType { get { return _licenseType; } set { _licenseType = value; } }
        private string _issuePlace;
        public string IssuePlace { get { return _issuePlace; } set { _issuePlace = value; } }
        /// <summary>
        /// Both dates read DateTime.MinValue when unset and are not compared with each other.
        /// </summary>
        private DateTime _issueDate;
        public DateTime IssueDate { get { return _issueDate; } set { _issueDate = value; } }
        private DateTime _expiryDate;
        public DateTime ExpiryDate { get { return _expiryDate; } set { _expiryDate = value; } }
        private string _country;
        public string Country { get { return _country; } set { _country = value; } }        
    }
}
