/*
 * Extends ICRUDOperations with summary activation, a max-id getter, envelope lookups and an update
 * keyed by assessment and stage. It also has two report queries driven by a criteria string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentSummary</remarks>
    public interface IDBAssessmentSummary : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
         int GetMaxID();
         IEnvelope GetSummaryByAsmntNPlanStageID(IEnvelope _envelope);
         IEnvelope GetSummaryByAsmntID(IEnvelope _envelope);
         IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope);
         int Update_ByAsmnt_and_StgId(IEnvelope _envelope);
         /// <summary>
         /// Both report calls take a criteria string _cri rather than an envelope.
         /// </summary>
         IEnvelope EvalutionSummeryReport(string _cri);
         IEnvelope EvalutionDetailReport(string _cri);
    }
}
