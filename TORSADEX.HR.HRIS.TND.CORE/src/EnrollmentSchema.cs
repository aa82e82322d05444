/*
 * Describes one enrollment tied to a calendar entry and an employee, with attendance as an int,
 * two scores, absence reason, remarks and the recommendation ID and sequence number it belongs to.
 */
namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class EnrollmentSchema
    {
        public string EnrollmentID { get; set; }
        public string CalendarID { get; set; }
        public string EmployeeID { get; set; }
        public string EnrollmentNo { get; set; }
        public string Remarks { get; set; }
        public int IsPresent { get; set; }
        public int CourseMaterialScore { get; set; }
        public int PersonalSkillScore { get; set; }
        public string AbsentReason { get; set; }
        public string RecommendationID { get; set; }
        public int RecommendationSequenceNo { get; set; }
    }
}
