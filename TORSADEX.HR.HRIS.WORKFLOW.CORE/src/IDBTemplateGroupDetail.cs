/*
 * Data-layer contract for template-group detail rows, with a max sequence lookup, a delete, an
 * employee lookup and a bool admin-group check.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBTemplateGroupDetail : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSeqNo(string _id);
        int DeleteById(IEnvelope _envelope);
        IEnvelope SelectEmpByID(string _empGroupId);
        bool IsPerformanceAdminGroup(string EmployeeId);
    
    }
}
