/*
 * Has the same shape as BudgetedPositionsDesignationSchema, but with JD_ID and JD_POSITIONS where
 * that class has the BPD fields; it is a plain property bag with no behaviour.
 */
using System;
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public class BudgetedPositionsSchema
    {
        public int S_NO { get; set; }
        public string JD_ID { get; set; }
        public string DPT_ID { get; set; }
        public string LOC_ID { get; set; }
        public int JD_POSITIONS { get; set; }
        public string PERIOD { get; set; }
        public string CREATED_BY { get; set; }
        public DateTime CREATED_WHEN { get; set; }
        public string MODIFIED_BY { get; set; }
        public DateTime MODIFIED_WHEN { get; set; }
    }
}
