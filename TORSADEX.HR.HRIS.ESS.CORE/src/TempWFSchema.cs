/*
 * Holds twelve values for one TempWF row: ids, a sequence number, an employee id, a date with
 * period and day text, time in and out, work hours and remarks. Each sits behind a plain get/set
 * property that stores the value as given, with no checks or derived values.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
	public class TempWFSchema
	{
        private int _S_NO;
        private string _WF_ID;
        private string _TMP_ID;
        private int _FLD_SEQUENCENO;
        private string _EMP_ID;
        private DateTime _TWF_DATE;
        private string _PERIOD;
        /// <summary>
        /// _TWF_DAY is text stored beside _TWF_DATE; nothing derives it from the date, so the two
        /// can disagree.
        /// </summary>
        private string _TWF_DAY;
        private DateTime _TWF_TIME_IN;
        private DateTime _TWF_TIME_OUT;
        /// <summary>
        /// Not computed from _TWF_TIME_IN and _TWF_TIME_OUT. For example, setting in and out two
        /// hours apart leaves this at 0 until it is assigned, and nothing stops the out time from
        /// being earlier than the in time.
        /// </summary>
        private decimal _TWF_WORK_HOURS;
        private string _TWF_REMARKS;
        

        public int S_NO
        {
            get { return _S_NO; }
            set { _S_NO = value; }
        }
        
        public string WF_ID
        {
            get { return _WF_ID; }
            set { _WF_ID = value; }
        }
        
        public string TMP_ID
        {
            get { return _TMP_ID; }
            set { _TMP_ID = value; }
        }
        
        public int FLD_SEQUENCENO
        {
            get { return _FLD_SEQUENCENO; }
            set { _FLD_SEQUENCENO = value; }
        }
        
        public string EMP_ID
        {
            get { return _EMP_ID; }
            set { _EMP_ID = value; }
        }
        
        public DateTime TWF_DATE
        {
            get { return _TWF_DATE; }
            set { _TWF_DATE = value; }
        }
       
        public string PERIOD
        {
            get { return _PERIOD; }
            set { _PERIOD = value; }
        }
        
        public string TWF_DAY
        {
            get { return _TWF_DAY; }
            set { _TWF_DAY = value; }
        }
        
        public DateTime TWF_TIME_IN
        {
            get { return _TWF_TIME_IN; }
            set { _TWF_TIME_IN = value; }
        }
        
        public DateTime TWF_TIME_OUT
        {
            get { return _TWF_TIME_OUT; }
            set { _TWF_TIME_OUT = value; }
        }
        
        public decimal TWF_WORK_HOURS
        {
            get { return _TWF_WORK_HOURS; }
            set { _TWF_WORK_HOURS = value; }
        }
        
        public string TWF_REMARKS
        {
            get { return _TWF_REMARKS; }
            set { _TWF_REMARKS = value; }
        }

	}
}
