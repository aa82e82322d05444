/*
 * Adds plan rule lookups to IBLOperations; GetRestrictSchedule takes the plan id as a bare string,
 * while the other two take an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentPlanRules : IBLOperations
    {
        IEnvelope GetPlanRuleByPlanID(IEnvelope _envelope);

        IEnvelope GetPlanRuleByPlanIdAndScore(IEnvelope _envelope);
        IEnvelope GetRestrictSchedule(string pln_id);
    }
}
