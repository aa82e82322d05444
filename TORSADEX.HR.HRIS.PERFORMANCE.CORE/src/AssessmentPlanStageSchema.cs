/*
 * Carries one stage of an assessment plan as plain properties with no behaviour. Almost every
 * value is a string, including numeric-sounding ones such as MinScore, Weightage and SortOrder, so
 * any numeric use of them needs parsing first.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentPlanStageSchema
    {
        public string ID { get; set; }
        public string CompanyID { get; set; }
        public string AssessmentPlaneID { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string IsCandidate { get; set; }
        public string DueAfter { get; set; }
        public string MinScore { get; set; }
        public string SkipQualification { get; set; }
        public string Weightage { get; set; }
        public string SortOrder { get; set; }
        public string AssessorJobTitle { get; set; }
        public string IsInterView { get; set; }
        public string IsComments { get; set; }
        public string SupervisorId { get; set; }
        public string SpecificEmpId { get; set; }

        /// <summary>
        /// Only these last three members are int; unlike the strings above, they read as zero when
        /// never set.
        /// </summary>
        public int planStageRedo { get; set; }
        public int planStageReviewer { get; set; }
        public int PlanStageAvg { get; set; }
        public AssessmentPlanStageSchema() { }
    }
}
