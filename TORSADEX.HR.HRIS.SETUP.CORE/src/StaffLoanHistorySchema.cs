/*
 * Records one staff loan history entry as read/write properties. It holds int S_NO and SLH_ID,
 * string loan type, applicable, limit, product, DBR, markup and action values, a date, a string
 * period, and the CREATED_BY/WHEN and MODIFIED_BY/WHEN pairs. Every accessor only gets or sets its
 * own field, so no value is derived and no call order is needed.
 */
using System;


namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class StaffLoanHistorySchema
    {
        #region Properties
        private int s_NO;
        public int S_NO
        {
            get { return s_NO; }
            set { s_NO = value; }
        }
        private int sLH_ID;
        public int SLH_ID
        {
            get { return sLH_ID; }
            set { sLH_ID = value; }
        }
        private string sLH_LOANTYPEID;
        public string SLH_LOANTYPEID
        {
            get { return sLH_LOANTYPEID; }
            set { sLH_LOANTYPEID = value; }
        }
        private string sLH_APPLICABLEID;
        public string SLH_APPLICABLEID
        {
            get { return sLH_APPLICABLEID; }
            set { sLH_APPLICABLEID = value; }
        }
        private string sLH_LIMITID;
        public string SLH_LIMITID
        {
            get { return sLH_LIMITID; }
            set { sLH_LIMITID = value; }
        }
        /// <summary>
        /// SLH_DATE is declared as System.DateTime, while CREATED_WHEN and MODIFIED_WHEN use
        /// DateTime through the using directive. Both name the same type, which defaults to
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime sLH_DATE;
        public System.DateTime SLH_DATE
        {
            get { return sLH_DATE; }
            set { sLH_DATE = value; }
        }
        private string sLH_PRODUCT;
        public string SLH_PRODUCT
        {
            get { return sLH_PRODUCT; }
            set { sLH_PRODUCT = value; }
        }
        /// <summary>
        /// SLH_DBR and SLH_MARKUP are strings, so their text is kept as given and any numeric
        /// parsing happens outside this class.
        /// </summary>
        private string sLH_DBR;
        public string SLH_DBR
        {
            get { return sLH_DBR; }
            set { sLH_DBR = value; }
        }
        private string sLH_MARKUP;
        public string SLH_MARKUP
        {
            get { return sLH_MARKUP; }
            set { sLH_MARKUP = value; }
        }
        private string sLH_ACTION;
        public string SLH_ACTION
        {
            get { return sLH_ACTION; }
            set { sLH_ACTION = value; }
        }
        private string pERIOD;
        public string PERIOD
        {
            get { return pERIOD; }
            set { pERIOD = value; }
        }
        private string cREATED_BY;
        public string CREATED_BY
        {
            get { return cREATED_BY; }
            set { cREATED_BY = value; }
        }
        /// <summary>
        /// Nothing in the class fills CREATED_WHEN or MODIFIED_WHEN automatically. They stay
        /// DateTime.MinValue, and the _BY strings stay null, until a caller assigns them.
        /// </summary>
        private DateTime cREATED_WHEN;
        public DateTime CREATED_WHEN
        {
            get { return cREATED_WHEN; }
            set { cREATED_WHEN = value; }
        }
        private string mODIFIED_BY;
        public string MODIFIED_BY
        {
            get { return mODIFIED_BY; }
            set { mODIFIED_BY = value; }
        }
        private DateTime mODIFIED_WHEN;
        public DateTime MODIFIED_WHEN
        {
            get { return mODIFIED_WHEN; }
            set { mODIFIED_WHEN = value; }
        }
        #endregion
    }
}
