/*
 * Holds one cost line for an enrollment, calendar and employee under a cost head and period, with
 * the amount as a double.
 */
namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class TrainingCostSchema
    {
        public int TrainingCostID { get; set; }
        public string EnrollmentID { get; set; }
        public string CalendarID { get; set; }
        public string EmployeeID { get; set; }
        public double TrainingCost { get; set; }
        public string TrainingCostHeadID { get; set; }
        public string PeriodID { get; set; }
    }
}
