/*
 * Extends IBLOperations with rule insert, edit, remove and lookup calls. It also has two
 * parameterless getters that return the highest sequence id and the highest rule id.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for BLTargetTemplate</remarks>
    public interface IBLTargetTemplate : IBLOperations
    {
     int  InsertRule(IEnvelope _envelope);
     int EditRule(IEnvelope _envelope);
     int RemoveRule(IEnvelope _envelope);
     IEnvelope GetRuleByID(IEnvelope _envelope);
     IEnvelope GetAllRules();
     /// <summary>
     /// GetMaxSeqId and GetMaxRuleId are separate calls, so the two id series are read
     /// independently of each other.
     /// </summary>
     int GetMaxSeqId();
     int GetMaxRuleId();
     IEnvelope GetRulesByTemplateID(IEnvelope _envelope);
    }
}
