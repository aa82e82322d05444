/*
 * Declares family information members on top of IBLOperations. List and lookup members return
 * IEnvelope, while the two sequence-number getters and the insert, update and remove members
 * return int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLFamilyInfo : IBLOperations
    {
        IEnvelope GetAllBloodGroup();
        IEnvelope GetAllRelations();

        int GetNextEmpFamilyInfoSeqNo(string employeeId);

        IEnvelope GetfamilyInfoByEmpID(IEnvelope _envelope);
        IEnvelope GetfamilyInfoByEmpIDReport(IEnvelope _envelope);
        IEnvelope GetFamilyInfoByEmpIDAndSeqNo(string _empid, int _seqno);
        IEnvelope GetFamilyInfoByEmpIDAndSeqNoWithAlias(string _empid, int _seqno);

        IEnvelope GetEmpCODe(RecordStatus _status);
        int InsertPending(IEnvelope _envelope);

        /// <summary>
        /// Has the same signature as GetNextEmpFamilyInfoSeqNo, so the two are told apart only by
        /// name.
        /// </summary>
        int GetNextEmpFamilyInfoSeqNoPending(string employeeId);

        IEnvelope GetActualfamilyUnionPendinByEmpID(IEnvelope _envelope);

        int UpdateFamilyInfo(IEnvelope _envelope);
        int RemovePending(IEnvelope _envelope);
    }
}
