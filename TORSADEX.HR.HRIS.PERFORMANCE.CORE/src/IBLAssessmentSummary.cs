/*
 * Adds summary lookups and updates to IBLOperations; the two report methods take a criteria string
 * rather than an IEnvelope, and GetMaxID and Update_ByAsmnt_and_StgId return an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentSummary : IBLOperations
    {
        int GetMaxID();
        IEnvelope GetSummaryByAsmntNPlanStageID(IEnvelope _envelope);
        IEnvelope GetSummaryByAsmntID(IEnvelope _envelope);
        IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope);
        int Update_ByAsmnt_and_StgId(IEnvelope _envelope);
        IEnvelope EvalutionSummeryReport(string _cri);
        IEnvelope EvalutionDetailReport(string _cri);
    }
}
