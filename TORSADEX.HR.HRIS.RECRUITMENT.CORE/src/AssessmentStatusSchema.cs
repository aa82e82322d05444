/*
 * Holds one assessment result as plain settable properties with no logic or checks, so each int
 * reads 0 and the comment string null until assigned.
 */
namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class AssessmentStatusSchema
    {
        /// <summary>
        /// SchedulingID is the record's key here, and the same property appears on
        /// CandidateAssessmentSchema.
        /// </summary>
        public int SchedulingID { get; set; }
        public int AssessmentStatus { get; set; }
        public int AssessmentRating { get; set; }
        public int AssessmentSore { get; set; }
        public int AssessmentFinalState { get; set; }
        public int AssessmentOfferState { get; set; }
        public int AssessmentJoiningState { get; set; }
        public string AssessmentOtherComments { get; set; }
        public int AssessmentRecommendation { get; set; }
    }
}
