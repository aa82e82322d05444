/*
 * Holds one training entry for an employee as plain stored fields: an ID, an integer TRN_SEQNO, a
 * DateTime TRN_DATE and three strings for year, type and status. Each setter assigns directly with
 * no checks.
 */
using System;


namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Employee Training
    /// </summary>
    public class EmployeeTraningSchema
    {
        #region Properties

        private string _EMP_ID;
        private int _TRN_SEQNO;
        private DateTime _TRN_DATE;
        /// <summary>
        /// TRN_YEAR is a separate string and is never derived from TRN_DATE, so the two can
        /// disagree. For example, a TRN_DATE in one year with TRN_YEAR set to another is kept
        /// unchanged.
        /// </summary>
        private string _TRN_YEAR;
        private string _TRN_TYPE;
        private string _TRN_STATUS;

        public string EMP_ID
        {
            get { return this._EMP_ID; }
            set { this._EMP_ID = value; }
        }

        public int TRN_SEQNO
        {
            get { return this._TRN_SEQNO; }
            set { this._TRN_SEQNO = value; }
        }

        public DateTime TRN_DATE
        {
            get { return this._TRN_DATE; }
            set { this._TRN_DATE = value; }
        }

        public string TRN_YEAR
        {
            get { return this._TRN_YEAR; }
            set { this._TRN_YEAR = value; }
        }

        public string TRN_TYPE
        {
            get { return this._TRN_TYPE; }
            set { this._TRN_TYPE = value; }
        }

        public string TRN_STATUS
        {
            get { return this._TRN_STATUS; }
            set { this._TRN_STATUS = value; }
        }
        #endregion
    }
}
