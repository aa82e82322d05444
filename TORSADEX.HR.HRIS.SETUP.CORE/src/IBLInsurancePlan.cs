/*
 * Extends IBLOperations with one per-employee next-sequence-number query returning int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLInsurancePlan : IBLOperations
    {
        int GetNextEmployeeCustomOtherCardInfoBySeqNo(string employeeId);
    }
}
