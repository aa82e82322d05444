/*
 * Pairs a plan, keyed by integer, with a JD identifier and an integer IsSelected value; it carries
 * no logic.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentPlanEmpJDSchema
    {
        public string Id { set; get; }
        public int PlanId { set; get; }
        public string JDId { set; get; }
        public int IsSelected { set; get; }

        public AssessmentPlanEmpJDSchema() { }
    }
}
