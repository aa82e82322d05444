/*
 * Carries one record through plain auto-properties, with no logic or validation; the identifiers
 * and PERIOD are strings, while BPD_POSITIONS is an int count.
 */
using System;
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public class BudgetedPositionsDesignationSchema
    {
        public int S_NO { get; set; }
        public string BPD_ID { get; set; }
        public string DPT_ID { get; set; }
        public string LOC_ID { get; set; }
        public int BPD_POSITIONS { get; set; }
        public string PERIOD { get; set; }
        public string CREATED_BY { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so it reads DateTime.MinValue until it is assigned.
        /// </summary>
        public DateTime CREATED_WHEN { get; set; }
        public string MODIFIED_BY { get; set; }
        public DateTime MODIFIED_WHEN { get; set; }
    }
}
