/*
 * Records one custom card for an employee: its card type and number, issue and expiry dates, and
 * city and country IDs, all as pass-through properties over private fields.
 */
using System;
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeCustomCardInfoSchema
    {
        private string _employeeID;
        public string EmployeeID { get { return _employeeID; } set { _employeeID = value; } }
        /// <summary>
        /// The class enforces no uniqueness or range on SequenceNumber, which defaults to zero.
        /// </summary>
        private int _sequenceNumber;
        public int SequenceNumber { get { return _sequenceNumber; } set { _sequenceNumber = value; } }

        private string _cardTypeID;
        public string CardTypeID { get { return _cardTypeID; } set { _cardTypeID = value; } }
        private string _cardNumber;
        public string CardNumber { get { return _cardNumber; } set { _cardNumber = value; } }
        /// <summary>
        /// Unset dates read as DateTime.MinValue, and ExpiryDate is never checked against
        /// IssueDate.
        /// </summary>
        private DateTime _issueDate;
        public DateTime IssueDate { get { return _issueDate; } set { _issueDate = value; } }
        private DateTime _expiryDate;
        public DateTime ExpiryDate { get { return _expiryDate; } set { _expiryDate = value; } }

        private string _cityID;
        public string CityID { get { return _cityID; } set { _cityID = value; } }
        private string _countryID;
        public string CountryID { get { return _countryID; } set { _countryID = value; } }
    }
}
