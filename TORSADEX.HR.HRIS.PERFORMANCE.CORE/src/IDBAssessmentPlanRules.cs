/*
 * Extends ICRUDOperations with the Activate and Deactivate pair, two envelope lookups by plan id
 * or by plan id and score, and one string-keyed lookup.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentPlanRules</remarks>
    public interface IDBAssessmentPlanRules : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetPlanRuleByPlanID(IEnvelope _envelope);
        IEnvelope GetPlanRuleByPlanIdAndScore(IEnvelope _envelope);
        /// <summary>
        /// Unlike the envelope lookups above, this takes the plan id as the string pln_id.
        /// </summary>
        IEnvelope GetRestrictSchedule(string pln_id);
    }
}
