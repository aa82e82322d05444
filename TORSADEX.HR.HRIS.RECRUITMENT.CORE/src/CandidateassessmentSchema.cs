/*
 * Holds one rating for one question number on an assessment form, linked to a scheduling through
 * SchedulingID.
 */
namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class CandidateAssessmentSchema
    {
        public string AssesmentFormID { get; set; }
        public int QuestionSequenceNo { get; set; }
        public int CandidateAssesmentRating { get; set; }
        public int SchedulingID { get; set; }
    }
}
