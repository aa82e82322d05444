/*
 * Extends ICRUDOperations with comment calls. These include lookups and updates keyed by
 * assessment, stage and plan-stage ids, plus the Activate and Deactivate pair and a max-id getter.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentComments</remarks>
    public interface IDBAssessmentComments : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int GetMaxID();
        IEnvelope GetCommentByAsmntID(IEnvelope _envelope);
        IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope);
        int Update_ByAsmnt_and_StgId(IEnvelope _envelope);
        /// <summary>
        /// The first two int parameters, asmId and asmid, differ only by case. C# treats them as
        /// distinct, so the positional order of the three ints decides which value is which.
        /// </summary>
        IEnvelope SelectByasmcmtId(int asmId, int asmid, int plnstgId);
        int Update_ByAsmnt_and_StgId_and_plnstgId(IEnvelope _envelope);
    }
}
