/*
 * Carries one alert configuration as a flat set of get/set properties, each backed by its own
 * private field, with no checks or derived values. The strings start as null, the two DateTime
 * values start at DateTime.MinValue and the int members start at zero until a caller sets them.
 */
using System;


namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class AlertConfigSchema
    {
        private string _alertID;
        public string AlertID { get { return _alertID; } set { _alertID = value; } }
        private string _title;
        public string Title { get { return _title; } set { _title = value; } }
        private string _message;
        public string Message { get { return _message; } set { _message = value; } }
        /// <summary>
        /// Nothing here checks that StartDate comes before ExpiryDate; the two dates are stored
        /// independently.
        /// </summary>
        private DateTime _startDate;
        public DateTime StartDate { get { return _startDate; } set { _startDate = value; } }
        private DateTime _expiryDate;
        public DateTime ExpiryDate { get { return _expiryDate; } set { _expiryDate = value; } }
        /// <summary>
        /// PriorBefore is a string and PriorBeforeNo is a separate int; the class keeps no link
        /// between them.
        /// </summary>
        private string _priorBefore;
        public string PriorBefore { get { return _priorBefore; } set { _priorBefore = value; } }
        private int _priorBeforeNo;
        public int PriorBeforeNo { get { return _priorBeforeNo; } set { _priorBeforeNo = value; } }
        private string _deliveryType;
        public string DeliveryType { get { return _deliveryType; } set { _deliveryType = value; } }
        private string _alertOnEntity;
        public string AlertOnEntity { get { return _alertOnEntity; } set { _alertOnEntity = value; } }
        private string _alertOnField;
        public string AlertOnField { get { return _alertOnField; } set { _alertOnField = value; } }
        private string _adminMail;
        public string AdminMail { get { return _adminMail; } set { _adminMail = value; } }
        /// <summary>
        /// Active and Modified are ints, not bools, so any integer is stored exactly as given.
        /// </summary>
        private int _active;
        public int Active { get { return _active; } set { _active = value; } }
        private int _modified;
        public int Modified { get { return _modified; } set { _modified = value; } }
        private string _recipientTag;
        public string RecipientTag { get { return _recipientTag; } set { _recipientTag = value; } }
        private string _implementTag;
        public string ImplementTag { get { return _implementTag; } set { _implementTag = value; } }
    }
}
