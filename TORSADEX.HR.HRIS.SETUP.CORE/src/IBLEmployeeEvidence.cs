/*
 * Adds to IBLOperations one lookup keyed by a reference number and an employee id, answering with
 * an envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLEmployeeEvidence : IBLOperations
    {
        IEnvelope GetEvidenceById(string _refno, string _empid);
    }
}
