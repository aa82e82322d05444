/*
 * Extends ICRUDOperations with employee clearance queries, nearly all of which take and return an
 * IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBEmployeeClearance : ICRUDOperations
    {
        
        IEnvelope GetAllDocuments(IEnvelope _envelope);
        IEnvelope GetEmpClearance(IEnvelope _envelope);
        IEnvelope SelectClearanceBySearch(IEnvelope _envelope);
        IEnvelope GetReasonForLeaving(IEnvelope _envelope);
        IEnvelope GetAllEmployees(IEnvelope _envelope);
        IEnvelope CountClrStatus(IEnvelope _envelope);
        IEnvelope SelectAllEmployeesWithDepartment(IEnvelope _envelope);
        IEnvelope CheckEmpClearanceByEmpCode(IEnvelope _envelope);
        IEnvelope CheckEmpClearanceByEmpActCode(IEnvelope _envelope);
        /// <summary>
        /// Unlike the envelope-based checks above it, this one takes the two codes as plain strings
        /// and returns a bool.
        /// </summary>
        bool CheckEmpClearanceByEmpCodeandEmpActCode(string Emp_code, string EmpAct_code); 
        /// <summary>
        /// Takes an envelope together with both codes and returns an int.
        /// </summary>
        int Update_EmpClearance(IEnvelope _envelope, string EmpCode, string EmpAct_Code);
        IEnvelope getTargetAchievement(IEnvelope _envelope);

    }
}
