/*
 * Holds one history row as fifteen public properties, each a plain pass-through to its own private
 * field. Nothing ties the values together: setting BCDH_VALUE is not checked against BCDH_MINVALUE
 * or BCDH_MAXVALUE, and the created and modified fields are not filled in automatically.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
   public class BellCurveHistorySchema
    {
        private int s_NO;
        private int bCD_ID;
        private string dPT_ID;
        private DateTime bCDH_DATE;
        private string bCDH_DESC;
        /// <summary>
        /// decimal keeps base-10 fractions exact, so a bound such as 2.5 compares without binary
        /// rounding error.
        /// </summary>
        private decimal bCDH_MINVALUE;
        private decimal bCDH_MAXVALUE;
        private decimal bCDH_VALUE;
        private string bCDH_ACTION;
        private int  bCDH_STATUS;
        private string pERIOD;
        private string cREATED_BY;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue, not null, so a reader cannot tell a
        /// never-set date from that value.
        /// </summary>
        private DateTime cREATED_WHEN;
        private string mODIFIED_BY;
        private DateTime mODIFIED_WHEN;

        public int S_NO { get => s_NO; set => s_NO = value; }
        public int BCD_ID { get => bCD_ID; set => bCD_ID = value; }
        public string DPT_ID { get => dPT_ID; set => dPT_ID = value; }
        public DateTime BCDH_DATE { get => bCDH_DATE; set => bCDH_DATE = value; }
        public string BCDH_DESC { get => bCDH_DESC; set => bCDH_DESC = value; }
        public decimal BCDH_MINVALUE { get => bCDH_MINVALUE; set => bCDH_MINVALUE = value; }
        public decimal BCDH_MAXVALUE { get => bCDH_MAXVALUE; set => bCDH_MAXVALUE = value; }
        public decimal BCDH_VALUE { get => bCDH_VALUE; set => bCDH_VALUE = value; }
        public string BCDH_ACTION { get => bCDH_ACTION; set => bCDH_ACTION = value; }
        public int BCDH_STATUS { get => bCDH_STATUS; set => bCDH_STATUS = value; }
        public string PERIOD { get => pERIOD; set => pERIOD = value; }
        public string CREATED_BY { get => cREATED_BY; set => cREATED_BY = value; }
        public DateTime CREATED_WHEN { get => cREATED_WHEN; set => cREATED_WHEN = value; }
        public string MODIFIED_BY { get => mODIFIED_BY; set => mODIFIED_BY = value; }
        public DateTime MODIFIED_WHEN { get => mODIFIED_WHEN; set => mODIFIED_WHEN = value; }
    }
}
