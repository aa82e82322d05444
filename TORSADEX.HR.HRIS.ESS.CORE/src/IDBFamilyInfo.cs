/*
 * Extends ICRUDOperations for employee family records and adds blood group and relation lookup
 * lists. Besides the main records it declares pending, approved and rejected variants through
 * CreatePending, UpdatePending, DeleteFromPending, CreateFamilyInfoApprove and
 * CreateFamilyInfoReject. Each variant has its own next-sequence-number query keyed by employee
 * id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBFamilyInfo : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectfamilyInfoByEmpID(IEnvelope _envelope);
        IEnvelope SelectfamilyInfoByEmpIDReport(IEnvelope _envelope);
        int SelectNextEmpFamilyInfoSeqNo(string employeeId);
        IEnvelope SelectAllBloodGroup();
        IEnvelope SelectAllRelations();

        IEnvelope EMPCODE(RecordStatus _status);
        /// <summary>
        /// Single rows are addressed by employee id plus an int sequence number; the WithAlias
        /// variant takes the same keys.
        /// </summary>
        IEnvelope SelectfamilyInfoByEmpIDAndSeqNo(string _empid, int _seqno);
        IEnvelope SelectfamilyInfoByEmpIDAndSeqNoWithAlias(string _empid, int _seqno);
        int CreatePending(IEnvelope _envelope);
        int SelectNextEmpFamilyInfoSeqNoPending(string employeeId);
        IEnvelope SelectActualfamilyUnionPendinByEmpID(IEnvelope _envelope);
        int UpdatePending(IEnvelope _envelope);
        int UpdateActionTagInActualTable(IEnvelope _envelope);
        int CreateFamilyInfoApprove(IEnvelope _envelope);
        int CreateFamilyInfoReject(IEnvelope _envelope);
        int DeleteFromPending(IEnvelope _envelope);
        int UpdateFamilyInfoInActualTable(IEnvelope _envelope);
        int SelectNextEmpFamilyInfoSeqNoApprove(string employeeId);
        int SelectNextEmpFamilyInfoSeqNoRejected(string employeeId);
    }
}
