/*
 * Declares a contract extending ICRUDOperations in which SelectByEmpIDAndSeqNo takes the sequence
 * number as a string while SelectMaxSequenceNumber returns an int, so callers convert between
 * them.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpFamilyInfo : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        IEnvelope SelectByEmpIDAndSeqNo(string empid, string seqno);
        int SelectMaxSequenceNumber(string employeeId);
        IEnvelope EMPCODE(RecordStatus _status);
        IEnvelope EMPCODEonly(IEnvelope _envelope);
    }
}
