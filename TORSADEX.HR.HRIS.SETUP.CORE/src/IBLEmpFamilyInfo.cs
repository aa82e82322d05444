/*
 * Declares the employee family contract over IBLOperations. It adds a sequence-number call keyed
 * by employeeId, a lookup filtered by RecordStatus, and an envelope-based GetonlyCode.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLEmpFamilyInfo
    /// </summary>
    public interface IBLEmpFamilyInfo : IBLOperations
    {
        int GetNextEmployeeCustomOtherCardInfoBySeqNo(string employeeId);  
        IEnvelope GetEmpCODe(RecordStatus _status);
        IEnvelope GetonlyCode(IEnvelope _envelope);
    }
}
