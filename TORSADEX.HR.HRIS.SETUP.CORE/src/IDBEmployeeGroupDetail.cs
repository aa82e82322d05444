/*
 * Declares the employee group detail contract: ICRUDOperations plus activation, removal by
 * envelope, an int max sequence number per id, a member listing by group id and two bool
 * membership checks by employee id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeGroupDetail : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSeqNo(string _id);
        int DeleteById(IEnvelope _envelope);
        IEnvelope SelectEmpByID(string _empGroupId);
        bool IsPerformanceAdminGroup(string EmployeeId);
        bool IsGeneralAdminGroup(string EmployeeId);

    }//IDBEmployeeGroupDetail
}//Ns1
