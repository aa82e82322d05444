/*
 * Holds one feedback entry linking course, calendar, institute, employee, functional area and
 * assessment form IDs, with a free-text comment.
 */
namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class TrainingFeedBackSchema
    {
        public string TrainingFeedBackID { get; set; }
        public string CourseID { get; set; }
        public string CalendarID { get; set; }
        public string InstituteID { get; set; }
        public string EmployeeID { get; set; }
        public string FunctionalAreaID { get; set; }
        public string AssessmentFormID { get; set; }
        public string TrainingComment { get; set; }
    }
}
