/*
 * Holds one int rating for an assessment form sequence number within a feedback entry and
 * calendar.
 */
namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class TrainingFeedBackDetailSchema
    {
        public string TrainingFeedBackID { get; set; }
        public string CalendarID { get; set; }
        public int AssessmentFormSequenceNo { get; set; }
        public int TrainingFeedBackRating { get; set; }
    }
}
