/*
 * Holds one record of values plus audit fields, each property a direct get/set on its own field.
 * The three amounts are decimal, so base-10 values such as 0.1 are stored exactly. BCD_DATE,
 * CREATED_WHEN and MODIFIED_WHEN use DateTime from the using directive and read DateTime.MinValue
 * until set. Nothing here stamps the audit fields; callers fill them.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class BellCurveSchema
    {
        /// <summary>
        /// S_NO and BCD_ID are separate int fields, and assigning one never changes the other.
        /// </summary>
        private int __S_NO;
        private int __BCD_ID;
        private string __DPT_ID;
        private DateTime __BCD_DATE;
        private string __BCD_DESC;
        /// <summary>
        /// BCD_MINVALUE, BCD_MAXVALUE and BCD_VALUE are set independently, and no setter compares
        /// them. A value of 5 with a min of 10 and a max of 1 is stored exactly as given.
        /// </summary>
        private decimal __BCD_MINVALUE;
        private decimal __BCD_MAXVALUE;
        private decimal __BCD_VALUE;
        /// <summary>
        /// BCD_STATUS takes any int. No set of allowed codes is checked here.
        /// </summary>
        private int __BCD_STATUS;
        private string __PERIOD;
        private string __CREATED_BY;
        private DateTime __CREATED_WHEN;
        private string __MODIFIED_BY;
        private DateTime __MODIFIED_WHEN;

        public int S_NO
        {
            get { return __S_NO; }
            set { __S_NO = value; }
        }
        public int BCD_ID
        {
            get { return __BCD_ID; }
            set { __BCD_ID = value; }
        }
        public string DPT_ID
        {
            get { return __DPT_ID; }
            set { __DPT_ID = value; }
        }
        public DateTime BCD_DATE
        {
            get { return __BCD_DATE; }
            set { __BCD_DATE = value; }
        }
        public string BCD_DESC
        {
            get { return __BCD_DESC; }
            set { __BCD_DESC = value; }
        }
        public decimal BCD_MINVALUE
        {
            get { return __BCD_MINVALUE; }
            set { __BCD_MINVALUE = value; }
        }
        public decimal BCD_MAXVALUE
        {
            get { return __BCD_MAXVALUE; }
            set { __BCD_MAXVALUE = value; }
        }
        public decimal BCD_VALUE
        {
            get { return __BCD_VALUE; }
            set { __BCD_VALUE = value; }
        }
        public int BCD_STATUS
        {
            get { return __BCD_STATUS; }
            set { __BCD_STATUS = value; }
        }
        public string PERIOD
        {
            get { return __PERIOD; }
            set { __PERIOD = value; }
        }
        public string CREATED_BY
        {
            get { return __CREATED_BY; }
            set { __CREATED_BY = value; }
        }
        public DateTime CREATED_WHEN
        {
            get { return __CREATED_WHEN; }
            set { __CREATED_WHEN = value; }
        }
        public string MODIFIED_BY
        {
            get { return __MODIFIED_BY; }
            set { __MODIFIED_BY = value; }
        }
        public DateTime MODIFIED_WHEN
        {
            get { return __MODIFIED_WHEN; }
            set { __MODIFIED_WHEN = value; }
        }
    }
}
