/*
 * Carries one off-day entry as lower-case named get/set properties over private fields. It holds
 * the day itself, its code and description, an employee id, start and end dates and a stored day
 * difference, with no checks or derived values.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class OffDaysSchema
    {
        private string _odLgCode;
        private string _odPeriod;
        private DateTime _odDays;
        private string _odDayDesc;
        private string _odDayCode;
        private string _empId;
        private DateTime _startDate;
        private DateTime _endDate;
        private string _description;
        /// <summary>
        /// date_diff is stored, not computed. Setting start_date or end_date leaves it unchanged,
        /// so it can disagree with them unless the caller sets all three together.
        /// </summary>
        private int _dateDiff;
        private DateTime _tableDate;



        public string od_lg_code
        {
            get { return _odLgCode; }
            set { _odLgCode = value; }
        }
        public string od_period
        {
            get { return _odPeriod; }
            set { _odPeriod = value; }
        }
        /// <summary>
        /// A single DateTime despite the plural name, so each instance holds one date here.
        /// </summary>
        public DateTime od_days
        {
            get { return _odDays; }
            set { _odDays = value; }
        }
        public string od_day_desc
        {
            get { return _odDayDesc; }
            set { _odDayDesc = value; }
        }
        public string od_day_code
        {
            get { return _odDayCode; }
            set { _odDayCode = value; }
        }
        public string emp_id
        {
            get { return _empId; }
            set { _empId = value; }
        }
        public DateTime start_date
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        public DateTime end_date
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        public int date_diff
        {
            get { return _dateDiff; }
            set { _dateDiff = value; }
        }
        /// <summary>
        /// Another independent DateTime; when unset it reads DateTime.MinValue like the other
        /// dates.
        /// </summary>
        public DateTime tableDate
        {
            get { return _tableDate; }
            set { _tableDate = value; }
        }
    }
}
