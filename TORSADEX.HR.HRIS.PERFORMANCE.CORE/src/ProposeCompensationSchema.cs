/*
 * Carries a proposed compensation action for an employee as a flat property bag: filter
 * selections, the action's header, the employee's existing and new placement, salary figures and
 * preparer and approver details. It holds no logic, so any consistency among these values is left
 * to the code that fills and reads it.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class ProposeCompensationSchema
    {
        public int ActionId { get; set; }
        /// <summary>
        /// Each All-prefixed int sits directly before a matching string id, as AllYear does with
        /// YearId.
        /// </summary>
        public int AllYear { get; set; }
        public string YearId { get; set; }
        public int AllAssessForm { get; set; }
        public string AssessFormId { get; set; }
        public int AllDept { get; set; }
        public string DeptId { get; set; }
        public int AllLoc { get; set; }
        public string LocId { get; set; }
        public int AllSec { get; set; }
        public string SecId { get; set; }
        public string CurrentUser { get; set; }
        public string ActId { get; set; }
        public string ActCode { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset date here reads as DateTime.MinValue, not null.
        /// </summary>
        public System.DateTime ActDate { get; set; }
        public System.DateTime EffFrom { get; set; }
        public string ActYear { get; set; }
        public string Comments { get; set; }
        public string AssessRating { get; set; }
        public string ActStatus { get; set; }
        public string EmpId { get; set; }
        /// <summary>
        /// The Exist and New groups mirror each other field for field across JD, company,
        /// department, location and section.
        /// </summary>
        public string ExistJDId { get; set; }
        public string ExistCmpId { get; set; }
        public string ExistDptId { get; set; }
        public string ExistLocId { get; set; }
        public string ExistSecId { get; set; }
        public string NewJDId { get; set; }
        public string NewCmpId { get; set; }
        public string NewDptId { get; set; }
        public string NewLocId { get; set; }
        public string NewSecId { get; set; }
        public string Rating { get; set; }
        /// <summary>
        /// Salary and increment amounts are strings, so any arithmetic between them needs parsing
        /// first.
        /// </summary>
        public string CurrentSal { get; set; }
        public string IncrPercent { get; set; }
        public string IncrAbsolute { get; set; }
        public string FinalGrossSal { get; set; }
        public string PreparedBy { get; set; }
        public System.DateTime PreparedWhen { get; set; }
        public string ApprovedBy { get; set; }
        public System.DateTime ApprovedWhen { get; set; }
        public string PeriodId { get; set; }
        public string req_submit { get; set; }
        public ProposeCompensationSchema() { }
    }
}
