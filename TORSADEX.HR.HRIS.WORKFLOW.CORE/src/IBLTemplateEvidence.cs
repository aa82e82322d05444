/*
 * Business-layer contract for template evidence, read by employee, template id and sequence
 * number.
 */
using TORSADEX.HR.HRIS.CORE;



namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLTemplateEvidence : IBLOperations
    {
        IEnvelope GetEvidenceById(string _empid, string TempId, int SeqNo);
        int RemoveByEmpIdAndRefId(IEnvelope _envelope);
    }
}
