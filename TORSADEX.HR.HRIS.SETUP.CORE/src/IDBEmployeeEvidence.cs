/*
 * Adds Activate, Deactivate and an evidence lookup by reference number and employee id to
 * ICRUDOperations.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeEvidence:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectEvidenceById(string refno, string _empid);
    }//IDBEmployeeEvidence
}//Ns1
