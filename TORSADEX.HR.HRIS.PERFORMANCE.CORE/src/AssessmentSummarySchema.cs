/*
 * Stores one assessment summary entry with integer keys for assessment, parameter, stage and
 * company, plus an entry time, user, assessor and remarks, all as plain properties.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentSummarySchema
    {
        public int ID { get; set; }
        public int AssessmentID { get; set; }
        public int ReviewSummParamID { get; set; }
        public int Strength { get; set; }
        public System.DateTime EntryTime { get; set; }
        public string User { get; set; }
        public string Remarks { get; set; }
        public int PlanStageID { get; set; }
        public string AssessorID { get; set; }
        public int CompanyID { get; set; }

        /// <summary>
        /// Unlike the integer keys above, these two identifiers are strings and stay null until
        /// assigned.
        /// </summary>
        public string TR_Needs_CRSID { get; set; }
        public string TR_LstYR_CRSID { get; set; }
        public AssessmentSummarySchema() { }
    }
}
