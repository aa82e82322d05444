/*
 * Declares a contract extending ICRUDOperations. SelectEvidenceById takes the reference number
 * first and the employee id second, the opposite of the empid-first order the sibling contracts
 * use, so arguments must be passed in that order.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpReferenceEvidence : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectEvidenceById(string refno, string _empid);
        int DeleteByEmpIDAndRefID(IEnvelope _envelope);
    }
}
