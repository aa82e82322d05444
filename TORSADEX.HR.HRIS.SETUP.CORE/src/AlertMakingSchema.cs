/*
 * Carries one alert instance as plain get/set properties over private fields: its ids, the
 * employees on each side, four dates, the title and message, a status and snooze data. No member
 * validates or derives anything, so callers can fill and read it in any order.
 */
using System;


namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class AlertMakingSchema
    {
        private string _alertId;
        private int _snNo;
        private string _alertShootEmployeeId;
        private string _alertImplementEmployeeId;
        /// <summary>
        /// The four dates are DateTime values, which cannot be null, so an unset one reads as
        /// DateTime.MinValue and cannot be told apart from that value.
        /// </summary>
        private DateTime _deliveryDate;
        private DateTime _deliveryDateDue;
        private DateTime _makingDate;
        private DateTime _actualFieldDate;
        private string _alertTitle;
        private string _alertMessage;
        private int _mailShootTag;
        private string _alertStatus;
        private int _snoozeCount;
        private string _lastSnoozeDuration;

        public string AlertID
        {
            get { return _alertId; }
            set { _alertId = value; }
        }
        
        /// <summary>
        /// The backing field is _snNo. The property name and field name differ, so search for both
        /// when renaming.
        /// </summary>
        public int SeqNo
        {
            get { return _snNo; }
            set { _snNo = value; }
        }
        
        public string AlertShootEmployeeId
        {
            get { return _alertShootEmployeeId; }
            set { _alertShootEmployeeId = value; }
        }

        public string AlertImplementEmployeeId
        {
            get { return _alertImplementEmployeeId; }
            set { _alertImplementEmployeeId = value; }
        }
        
        public DateTime DeliveryDate
        {
            get { return _deliveryDate; }
            set { _deliveryDate = value; }
        }
        
        public DateTime DeliveryDateDue
        {
            get { return _deliveryDateDue; }
            set { _deliveryDateDue = value; }
        }
        
        public DateTime MakingDate
        {
            get { return _makingDate; }
            set { _makingDate = value; }
        }
        
        public DateTime ActualFieldDate
        {
            get { return _actualFieldDate; }
            set { _actualFieldDate = value; }
        }
        
        public string AlertTitle
        {
            get { return _alertTitle; }
            set { _alertTitle = value; }
        }

        public string AlertMessage
        {
            get { return _alertMessage; }
            set { _alertMessage = value; }
        }

        /// <summary>
        /// An int flag that accepts any integer; no meaning or range is enforced here.
        /// </summary>
        public int MailShootTag
        {
            get { return _mailShootTag; }
            set { _mailShootTag = value; }
        }
        
        public string AlertStatus
        {
            get { return _alertStatus; }
            set { _alertStatus = value; }
        }
        
        /// <summary>
        /// Nothing here increments or bounds this count. It changes only when a caller assigns it,
        /// and a negative value is accepted.
        /// </summary>
        public int SnoozeCount
        {
            get { return _snoozeCount; }
            set { _snoozeCount = value; }
        }
        
        /// <summary>
        /// Kept as free text; nothing here parses it into a time span.
        /// </summary>
        public string LastSnoozeDuration
        {
            get { return _lastSnoozeDuration; }
            set { _lastSnoozeDuration = value; }
        }
    }
}
