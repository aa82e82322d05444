/*
 * Holds an employee's training budget keyed by PreiodId, YearId and clyid, with decimal Budget and
 * Utilized amounts.
 */
namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class TrainingBudgetSchema
    {
        public string TrainingBudgetId { get; set; }
        public string EmployeeID { get; set; }
        public string PreiodId { get; set; }
        public string YearId { get; set; }
        public string clyid { get; set; }
        public decimal Budget { get; set; }
        public decimal Utilized { get; set; }
    }
}
