/*
 * Holds one roster attendance entry as fifty get/set properties, most named with an RSD_ prefix,
 * each reading and writing its own private field with no validation, rounding or derivation.
 * Because nothing here computes one value from another, totals such as RSD_DECTOT_WORK_HOURS, the
 * arrival and departure indicators and the overtime fields stay exactly as the caller set them,
 * even if they disagree with RSD_DATEENTRYTIME and RSD_DATELEAVETIME. Strings start null, numeric
 * fields 0, bools false and DateTime fields DateTime.MinValue. Numeric fields are int, except
 * RSD_DECTOT_WORK_HOURS, the only decimal.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class RosterAttendenceSchema
    {
        /// <summary>
        /// Identifies the employee the entry belongs to only as a string; no format or existence
        /// check is made here.
        /// </summary>
        private string _RSD_SEMPLOYEE;
        /// <summary>
        /// _RSD_IDAY, _RSD_IPERIOD and _RSD_ISERIAL are independent ints with no range checks, so a
        /// value of 0 or 40 is stored as given; any uniqueness across entries is left to callers.
        /// </summary>
        private int _RSD_IDAY;
        private int _RSD_IPERIOD;
        private int _RSD_ISERIAL;
        /// <summary>
        /// Non-nullable, so a time never assigned cannot be null; it reports DateTime.MinValue,
        /// which a caller must tell apart from a real time itself.
        /// </summary>
        private DateTime _RSD_DATEENTRYTIME;
        private DateTime _RSD_DATELEAVETIME;
        private string _RSD_SLEAVETYPE;
        /// <summary>
        /// Separate bools with no link to RSD_DATEENTRYTIME or RSD_DATELEAVETIME: assigning either
        /// date leaves these flags unchanged, so callers that rely on them must set them alongside
        /// the dates.
        /// </summary>
        private bool _ISUpdateDateentryTime;
        private bool _ISUpdateDateleaveTime;
        private string _RSD_SOTTYPE;
        /// <summary>
        /// An int, so assigning from a decimal needs an explicit cast that drops the fraction, for
        /// example 2.75 becomes 2; the same holds for _RSD_DECBREAK_HOURS, _RSD_DECACT_HRS,
        /// _RSD_DECST_MIN and _RSD_DECSHORTLEAVE_MINS.
        /// </summary>
        private int _RSD_DECOTHRS;
        private string _RSD_SSHIFT;
        private string _RSD_SPRE_STATUS;
        /// <summary>
        /// Stored as int; the class gives no meaning to particular values, and setting it does not
        /// stop any other property here from being changed.
        /// </summary>
        private int _RSD_IFREEZE;
        private int _RSD_IDEFAULT_TIME;
        private int _RSD_WORKCHK;
        /// <summary>
        /// The only decimal field, so fractional hours such as 7.5 are kept exactly; it is not
        /// recalculated from the entry and leave times.
        /// </summary>
        private decimal _RSD_DECTOT_WORK_HOURS;
        /// <summary>
        /// The arrival and departure fields down to _RSD_IHALF_DAY are separate ints; nothing stops
        /// several being nonzero at once, for instance both _RSD_IEARLY_ARRIVAL and
        /// _RSD_ILATE_ARRIVAL set to 1.
        /// </summary>
        private int _RSD_IEARLY_ARRIVAL;
        private int _RSD_ILATE_ARRIVAL;
        private int _RSD_IEARLY_DEPARTURE;
        private int _RSD_IONTIME_ARRIVAL;
        private int _RSD_IONTIME_DEPARTURE;
        private int _RSD_ILATE_DEPARTURE_OT;
        private int _RSD_IHALF_DAY;
        /// <summary>
        /// _RSD_IBREAK and _RSD_DECBREAK_HOURS are not kept in step: a nonzero _RSD_IBREAK with
        /// zero _RSD_DECBREAK_HOURS, or the reverse, is stored as given.
        /// </summary>
        private int _RSD_IBREAK;
        private int _RSD_DECBREAK_HOURS;
        /// <summary>
        /// Null until set and unbounded in length here; it is kept apart from _RSD_SUSERREMARKS,
        /// and writing one never alters the other.
        /// </summary>
        private string _RSD_SREMARKS;
        private int _RSD_IOVERTIME;
        private string _RSD_SREF_ID;
        private string _RSD_SPAYGROUP;
        /// <summary>
        /// _RSD_IACCESS_ALLOW through _RSD_IONDUTY are plain ints with no starting value but 0 and
        /// no effect on one another.
        /// </summary>
        private int _RSD_IACCESS_ALLOW;
        private int _RSD_ICOUNTER;
        private int _RSD_IDEFAULT;
        private int _RSD_IONDUTY;
        /// <summary>
        /// A second employee identifier string alongside _RSD_SEMPLOYEE; the class does not require
        /// it to differ from or match that field.
        /// </summary>
        private string _RSD_SBADLI_EMPLOYEE;
        private int _RSD_IDAYSTATUS;
        private string _RSD_SUSERREMARKS;
        private int _RSD_IPAID_REST;
        /// <summary>
        /// Another non-nullable DateTime, reading DateTime.MinValue until assigned and independent
        /// of _RSD_DATEOTSTART.
        /// </summary>
        private DateTime _RSD_DATE_REF_OTREMOVE;
        private string _RSD_SARRIVAL_TIME_SHIFT;
        private int _RSD_DECACT_HRS;
        private int _RSD_DECST_MIN;
        /// <summary>
        /// Uses a PL_ prefix unlike its neighbours but is otherwise an ordinary string property on
        /// this entry.
        /// </summary>
        private string _PL_SEMPLOYEE_CATEGORY;
        private int _RSD_ILEAVE_LOCK;
        private int _RSD_IHALFDAYSCALC;
        private DateTime _RSD_DATEOTSTART;
        private int _RSD_ISHORTLEAVE;
        /// <summary>
        /// _RSD_ISHORTLEAVE, this sequence, the type and the minutes are four independent fields;
        /// setting _RSD_ISHORTLEAVE to 0 does not reset the other three.
        /// </summary>
        private int _RSD_ISHORTLEAVE_SEQ;
        private string _RSD_SSHORTLEAVE_TYPE;
        private int _RSD_DECSHORTLEAVE_MINS;

        public string RSD_SEMPLOYEE
        {
            get
            { return _RSD_SEMPLOYEE; }
            set
            { _RSD_SEMPLOYEE = value; }
        }


        public int RSD_IDAY
        {
            get
            { return _RSD_IDAY; }
            set
            { _RSD_IDAY = value; }
        }

        public int RSD_IPERIOD
        {
            get
            { return _RSD_IPERIOD; }
            set
            { _RSD_IPERIOD = value; }
        }

        public int RSD_ISERIAL
        {
            get
            { return _RSD_ISERIAL; }
            set
            { _RSD_ISERIAL = value; }
        }
        public DateTime RSD_DATEENTRYTIME
        {
            // Returns the stored value; DateTime is an immutable value type, so callers change the
            // entry only by assigning the property.
            get
            { return _RSD_DATEENTRYTIME; }
            set
            { _RSD_DATEENTRYTIME = value; }
        }

        public DateTime RSD_DATELEAVETIME
        {
            get
            { return _RSD_DATELEAVETIME; }
            set
            { _RSD_DATELEAVETIME = value; }
        }

        public string RSD_SLEAVETYPE
        {
            get
            { return _RSD_SLEAVETYPE; }
            set
            { _RSD_SLEAVETYPE = value; }
        }

        public bool ISUpdateDateentryTime
        {
            get
            { return _ISUpdateDateentryTime; }
            set
            { _ISUpdateDateentryTime = value; }
        }

        public bool ISUpdateDateleaveTime
        {
            get
            { return _ISUpdateDateleaveTime; }
            set
            { _ISUpdateDateleaveTime = value; }
        }

        public string RSD_SOTTYPE
        {
            get
            { return _RSD_SOTTYPE; }
            set
            { _RSD_SOTTYPE = value; }
        }

        public int RSD_DECOTHRS
        {
            get
            { return _RSD_DECOTHRS; }
            set
            { _RSD_DECOTHRS = value; }
        }

        public string RSD_SSHIFT
        {
            get
            { return _RSD_SSHIFT; }
            set
            { _RSD_SSHIFT = value; }
        }

        public string RSD_SPRE_STATUS
        {
            get
            { return _RSD_SPRE_STATUS; }
            set
            { _RSD_SPRE_STATUS = value; }
        }

        public int RSD_IFREEZE
        {
            get
            { return _RSD_IFREEZE; }
            set
            { _RSD_IFREEZE = value; }
        }

        public int RSD_IDEFAULT_TIME
        {
            get
            { return _RSD_IDEFAULT_TIME; }
            set
            { _RSD_IDEFAULT_TIME = value; }
        }

        public int RSD_WORKCHK
        {
            get
            { return _RSD_WORKCHK; }
            set
            { _RSD_WORKCHK = value; }
        }

        public decimal RSD_DECTOT_WORK_HOURS
        {
            get
            { return _RSD_DECTOT_WORK_HOURS; }
            set
            { _RSD_DECTOT_WORK_HOURS = value; }
        }
        public int RSD_IEARLY_ARRIVAL
        {
            get
            { return _RSD_IEARLY_ARRIVAL; }
            set
            { _RSD_IEARLY_ARRIVAL = value; }
        }
        public int RSD_ILATE_ARRIVAL
        {
            get
            { return _RSD_ILATE_ARRIVAL; }
            set
            { _RSD_ILATE_ARRIVAL = value; }
        }
        public int RSD_IEARLY_DEPARTURE
        {
            get
            { return _RSD_IEARLY_DEPARTURE; }
            set
            { _RSD_IEARLY_DEPARTURE = value; }
        }
        public int RSD_IONTIME_ARRIVAL
        {
            get
            { return _RSD_IONTIME_ARRIVAL; }
            set
            { _RSD_IONTIME_ARRIVAL = value; }
        }
        public int RSD_IONTIME_DEPARTURE
        {
            get
            { return _RSD_IONTIME_DEPARTURE; }
            set
            { _RSD_IONTIME_DEPARTURE = value; }
        }
        public int RSD_ILATE_DEPARTURE_OT
        {
            get
            { return _RSD_ILATE_DEPARTURE_OT; }
            set
            { _RSD_ILATE_DEPARTURE_OT = value; }
        }
        public int RSD_IHALF_DAY
        {
            get
            { return _RSD_IHALF_DAY; }
            set
            { _RSD_IHALF_DAY = value; }
        }
        public int RSD_IBREAK
        {
            get
            { return _RSD_IBREAK; }
            set
            { _RSD_IBREAK = value; }
        }
        public int RSD_DECBREAK_HOURS
        {
            get
            { return _RSD_DECBREAK_HOURS; }
            set
            { _RSD_DECBREAK_HOURS = value; }
        }
        public string RSD_SREMARKS
        {
            get
            { return _RSD_SREMARKS; }
            set
            { _RSD_SREMARKS = value; }
        }
        public int RSD_IOVERTIME
        {
            get
            { return _RSD_IOVERTIME; }
            set
            { _RSD_IOVERTIME = value; }
        }
        public string RSD_SREF_ID
        {
            get
            { return _RSD_SREF_ID; }
            set
            { _RSD_SREF_ID = value; }
        }
        public string RSD_SPAYGROUP
        {
            get
            { return _RSD_SPAYGROUP; }
            set
            { _RSD_SPAYGROUP = value; }
        }
        public int RSD_IACCESS_ALLOW
        {
            get
            { return _RSD_IACCESS_ALLOW; }
            set
            { _RSD_IACCESS_ALLOW = value; }
        }
        public int RSD_ICOUNTER
        {
            get
            { return _RSD_ICOUNTER; }
            set
            { _RSD_ICOUNTER = value; }
        }
        public int RSD_IDEFAULT
        {
            get
            { return _RSD_IDEFAULT; }
            set
            { _RSD_IDEFAULT = value; }
        }
        public int RSD_IONDUTY
        {
            get
            { return _RSD_IONDUTY; }
            set
            { _RSD_IONDUTY = value; }
        }
        public string RSD_SBADLI_EMPLOYEE
        {
            get
            { return _RSD_SBADLI_EMPLOYEE; }
            set
            { _RSD_SBADLI_EMPLOYEE = value; }
        }
        public int RSD_IDAYSTATUS
        {
            get
            { return _RSD_IDAYSTATUS; }
            set
            { _RSD_IDAYSTATUS = value; }
        }
        public string RSD_SUSERREMARKS
        {
            get
            { return _RSD_SUSERREMARKS; }
            set
            { _RSD_SUSERREMARKS = value; }
        }
        public int RSD_IPAID_REST
        {
            get
            { return _RSD_IPAID_REST; }
            set
            { _RSD_IPAID_REST = value; }
        }

        public DateTime RSD_DATE_REF_OTREMOVE
        {
            get
            { return _RSD_DATE_REF_OTREMOVE; }
            set
            { _RSD_DATE_REF_OTREMOVE = value; }
        }
        public string RSD_SARRIVAL_TIME_SHIFT
        {
            get
            { return _RSD_SARRIVAL_TIME_SHIFT; }
            set
            { _RSD_SARRIVAL_TIME_SHIFT = value; }
        }

        public int RSD_DECACT_HRS
        {
            get
            { return _RSD_DECACT_HRS; }
            set
            { _RSD_DECACT_HRS = value; }
        }
        public int RSD_DECST_MIN
        {
            get
            { return _RSD_DECST_MIN; }
            set
            { _RSD_DECST_MIN = value; }
        }
        public string PL_SEMPLOYEE_CATEGORY
        {
            get
            { return _PL_SEMPLOYEE_CATEGORY; }
            set
            { _PL_SEMPLOYEE_CATEGORY = value; }
        }
        public int RSD_ILEAVE_LOCK
        {
            get
            { return _RSD_ILEAVE_LOCK; }
            set
            { _RSD_ILEAVE_LOCK = value; }
        }
        public int RSD_IHALFDAYSCALC
        {
            get
            { return _RSD_IHALFDAYSCALC; }
            set
            { _RSD_IHALFDAYSCALC = value; }
        }
        public DateTime RSD_DATEOTSTART
        {
            get
            { return _RSD_DATEOTSTART; }
            set
            { _RSD_DATEOTSTART = value; }
        }
        public int RSD_ISHORTLEAVE
        {
            get
            { return _RSD_ISHORTLEAVE; }
            set
            { _RSD_ISHORTLEAVE = value; }
        }
        public int RSD_ISHORTLEAVE_SEQ
        {
            get
            { return _RSD_ISHORTLEAVE_SEQ; }
            set
            { _RSD_ISHORTLEAVE_SEQ = value; }
        }
        public string RSD_SSHORTLEAVE_TYPE
        {
            get
            { return _RSD_SSHORTLEAVE_TYPE; }
            set
            { _RSD_SSHORTLEAVE_TYPE = value; }
        }
        /// <summary>
        /// Whole minutes as an int; a value such as 90 stays 90 and is not converted to hours here.
        /// </summary>
        public int RSD_DECSHORTLEAVE_MINS
        {
            get
            { return _RSD_DECSHORTLEAVE_MINS; }
            set
            { _RSD_DECSHORTLEAVE_MINS = value; }
        }
    }
}
