/*
 * Declares a contract extending ICRUDOperations with members keyed by an employee id string and an
 * int sequence number, whose type matches the SelectMaxSequenceNumber result.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpReferences : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSequenceNumber(string employeeId);
        IEnvelope SelectByEmpIDAndSeqNo(string empid, int seqno);
        int DeleteReference(IEnvelope _envelope);
        int UpdateEvidenceTag(IEnvelope _envelope);

        /// <summary>
        /// Takes an int id plus three strings in the order module, screen name, table name, and
        /// returns an IEnvelope.
        /// </summary>
        IEnvelope SelectEmailBodyFOrmatByID(int Id, string Module, string Screenname, string Tablename);
    }
}
