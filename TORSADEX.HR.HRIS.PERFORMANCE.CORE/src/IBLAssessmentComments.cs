/*
 * Extends IBLOperations with comment lookups and updates; reads return an IEnvelope, the update
 * methods and GetMaxID return an int, and GetByAsmcmtid takes three int ids instead of an
 * envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE 
{
    public interface IBLAssessmentComments : IBLOperations
    {
        int GetMaxID();
        IEnvelope GetCommentByAsmntID(IEnvelope _envelope);
        IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope);
        int Update_ByAsmnt_and_StgId(IEnvelope _envelope);
        IEnvelope GetByAsmcmtid(int asmId, int asmid, int plnstgId);
        int Update_ByAsmnt_and_StgId_and_plnstgId(IEnvelope _envelope);
    }
}
