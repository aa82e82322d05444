/*
 * Holds one cost-of-training row, tying a course and sequence number, an employee, an enrollment
 * and a cost head to an integer cost.
 */
namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class CostOfTrainingSchema
    {
        public int CostOFTrainingID { get; set; }
        public string CourseID { get; set; }
        public int SequenceNo { get; set; }
        public int TrainingCost { get; set; }
        public string EmployeeID { get; set; }
        public string TrainingCostHeadID { get; set; }
        public string EnrollmentID { get; set; }
    }
}
