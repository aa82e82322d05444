/*
 * Carries one scheduled offering of a course as settable properties: institution, instructor,
 * resource and venue, a date range and last date, fee and other cost, seat limits, language and
 * two assessment form IDs.
 */
using System;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class CourseCalendarSchema
    {
        public string CalenderID { get; set; }
        public string CourseID { get; set; }
        public int CourseCalendarSeqNo { get; set; }
        public string Description { get; set; }
        public string InstitutionID { get; set; }
        public string CourseCalendarInstructor { get; set; }
        public string TrainingResourceID { get; set; }
        public string CourseCalendarVenue { get; set; }
        public string FrequencyID { get; set; }
        public DateTime CourseCalendarFormDate { get; set; }
        public DateTime CourseCalendarToDate { get; set; }
        public DateTime CoursecalendarLastDate { get; set; }
        /// <summary>
        /// Fee and other cost are decimal, unlike the int cost in CostOfTrainingSchema and the
        /// double in TrainingCostSchema, so moving amounts between them needs conversion.
        /// </summary>
        public decimal CourseCalendarCourseFee { get; set; }
        public int CourseCalendarMaxSeats { get; set; }
        public int CourseCalendarMinSeats { get; set; }
        public string LanguageID { get; set; }
        public decimal CourseCalendarOtherCost { get; set; }
        public string AssessmentFormIdForEmp { get; set; }
        public string AssessmentFormIdForHR { get; set; }
        public int TrainingResourceInternalTag { get; set; }
    }
}
