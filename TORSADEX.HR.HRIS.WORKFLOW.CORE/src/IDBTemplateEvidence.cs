/*
 * Data-layer contract for template evidence, with Activate and Deactivate, an evidence lookup and
 * a delete by envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBTemplateEvidence : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectEvidenceById(string _empid, string TempId, int SeqNo);
        int DeleteByEmpIDAndRefID(IEnvelope _envelope);
    }
}
