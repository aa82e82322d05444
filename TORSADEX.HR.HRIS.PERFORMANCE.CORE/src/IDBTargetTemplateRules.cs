/*
 * Contract built on ICRUDOperations for template rules, adding a max rule id and a lookup of rules
 * by template.
 */
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBTargetTemplateRules : ICRUDOperations
    {
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);
        int GetMaxRuleId();
        IEnvelope GetRulesByTemplateID(IEnvelope _envelope);
    }
}
