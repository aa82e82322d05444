/*
 * Holds one staff loan setting row, with its audit fields, as plain settable properties.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    using System;

    public class StaffLoanSchema
    {
        public int S_NO { get; set; }

        public int SL_ID { get; set; }

        public string SL_LOANTYPEID { get; set; }

        public string SL_APPLICABLEID { get; set; }

        public string SL_LIMITID { get; set; }

        /// <summary>
        /// SL_DATE, CREATED_WHEN and MODIFIED_WHEN are non-nullable, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime SL_DATE { get; set; }

        public string SL_PRODUCT { get; set; }

        /// <summary>
        /// SL_DBR, SL_MARKUP and PERIOD are strings, so any numeric use needs conversion by the
        /// caller.
        /// </summary>
        public string SL_DBR { get; set; }

        public string SL_MARKUP { get; set; }

        public string PERIOD { get; set; }

        public string CREATED_BY { get; set; }

        public DateTime CREATED_WHEN { get; set; }

        public string MODIFIED_BY { get; set; }

        public DateTime MODIFIED_WHEN { get; set; }
    }
}
