/*
 * Holds one announcement record as seven independent get/set properties, each backed by its own
 * private field with no validation, conversion or cross-field checks, so any combination of
 * values, including an ExpiryDate earlier than Date, is stored and read back unchanged.
 */
using System;
using System.Data.SqlClient;

namespace  TORSADEX.HR.HRIS.ESS.CORE
{
    public class AnnoucementSchema
    {

        private string _ID;
        private string _EmployeeID;
        /// <summary>
        /// DateTime is a value type, so an instance never given a date reports DateTime.MinValue
        /// here and in _ExpiryDate rather than null.
        /// </summary>
        private DateTime _Date;
        private string _Message;
        private string _Subject;
        private bool _Active;
        private DateTime _ExpiryDate;

        public string ID
        {
            set { _ID = value; }
            get { return _ID; }
        }

        public string EmployeeID
        {
            set { _EmployeeID = value; }
            get { return _EmployeeID; }
        }

        public DateTime Date
        {
            set { _Date = value; }
            get { return _Date; }
        }

        public string Message
        {
            set { _Message = value; }
            get { return _Message; }
        }

        public string Subject
        {
            set { _Subject = value; }
            get { return _Subject; }
        }

        public bool Active
        {
            set { _Active = value; }
            get { return _Active; }
        }

        public DateTime ExpiryDate
        {
            set { _ExpiryDate = value; }
            get { return _ExpiryDate; }
        }
    }
}
