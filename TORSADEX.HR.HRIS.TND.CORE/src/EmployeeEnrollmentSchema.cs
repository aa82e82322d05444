/*
 * Describes one employee's enrollment in a course sequence, with department, enrollment number,
 * expected date, attendance flag, two scores, absence reason and recommendation link.
 */
using System;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class EmployeeEnrollmentSchema
    {
        public string EmployeeEnrollmentID { get; set; }
        public string CourseID { get; set; }
        public int SequenceNo { get; set; }
        public string EmployeeID { get; set; }
        public string DepartmentID { get; set; }
        public string EmployeeEnrollmentNo { get; set; }
        public DateTime EmployeeEnrollmentExpectedDate { get; set; }
        /// <summary>
        /// A bool here, whereas EnrollmentSchema keeps IsPresent as an int.
        /// </summary>
        public bool IsPresent { get; set; }
        public int CourseMaterialScore { get; set; }
        public int PersonalSkillScore { get; set; }
        public string AbsentReason { get; set; }
        public string TrainingRecommendationID { get; set; }
    }
}
