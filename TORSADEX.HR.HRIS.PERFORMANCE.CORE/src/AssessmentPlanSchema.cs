/*
 * Carries the fields of an assessment plan as a mutable object with public getters and setters and
 * no logic of its own. Every value, including flag-like and count-like ones such as IsProbationary
 * or StartDayBefore, is held as a string, so nothing here parses, validates or defaults them
 * beyond null.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentPlanSchema
    {
        public string PlanID { get; set; }
        public string CompanyID { get; set; }
        public string PlanCode { get; set; }
        public string PlanTitle { get; set; }
        public string PlanDescription { get; set; }
        public string ModuleId { get; set; }
        public string CompanyCode { get; set; }
        public string DepartmentCode { get; set; }
        public string PlanManagement { get; set; }
        public string JobProfileId { get; set; }
        public string EmployeeTypeId { get; set; }
        public string IsProbationary { get; set; }
        public string EffectiveMonthFrom { get; set; }
        public string IsEffectiveMonthFrom { get; set; }
        public string IsRegular { get; set; }
        public string ResultToNext { get; set; }
        public string StartDayBefore { get; set; }
        public string IsPeriodSpecific { get; set; }
        public string EvaluationTypeId { get; set; }
        public string CSID { get; set; }
        public string LocationCode { get; set; }
        public string SectionCode { get; set; }
        public string SchYear { get; set; }
        public string PeriodId { get; set; }
        public string CurrentUserId { get; set; }
        /// <summary>
        /// Holds the selection as one string; nothing in this class splits it into separate IDs or
        /// checks its format.
        /// </summary>
        public string SelectedEmployeesId { get; set; }
        public string employeeidJD { get; set; }
        public string PlanStatus { get; set; }
    }
}
