/*
 * Holds one promotion recommendation as plain settable properties with no logic. Unlike
 * EmpStatusSchema, it keeps its dates and name-with-date-and-signature values as strings,
 * including FLD_DATE_SUBMIT and FLD_DateofJoining, so no date parsing or defaulting happens here.
 * Only the four workflow fields near the end are ints.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class PrmotionRecSchema
    {
        public string FLD_HEAD_OF_HR { get; set; }

        public string FLD_HRRec { get; set; }

        public string FLD_HOD_DateSign { get; set; }

        public string FLD_HODRec { get; set; }

        public string FLD_LineMgr_Name { get; set; }

        public string FLD_NewGrade { get; set; }

        public string FLD_HOD_NAME { get; set; }

        public string FLD_LineMgr_DateSign { get; set; }

        public string FLD_HEAD_OF_HR_DateSign { get; set; }

        public string FLD_NewRecDesignation { get; set; }

        public string FLD_LineMGRRec { get; set; }

        /// <summary>
        /// The appraisal score is kept as text, so it is neither parsed nor range-checked here.
        /// </summary>
        public string FLD_AnualPerAppraisalScr { get; set; }

        public string FLD_CurGrade { get; set; }

        public string FLD_DateofJoining { get; set; }

        public string FLD_DESIGNATION { get; set; }

        public string FLD_EMP_LOCATION { get; set; }

        public string FLD_DEPARTMENT { get; set; }

        public string FLD_EMP_CODE { get; set; }

        public string FLD_EMP_NAME { get; set; }

        public string FLD_EMP_ID { get; set; }

        public string FLD_EMP_SIG { get; set; }

        public string FLD_DATE_SUBMIT { get; set; }

        public int FLD_COMPLETED { get; set; }

        public int FLD_CURRENT_STAGE { get; set; }

        public int FLD_REQ_CANCEL { get; set; }

        public int FLD_SEQUENCENO { get; set; }

        public string TMP_ID { get; set; }

        public string WF_ID { get; set; }
    }
}
