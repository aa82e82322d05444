/*
 * Declares clearance operations on top of IBLOperations. Most of them take and return an IEnvelope
 * for lookups, searches and status counts. The exceptions are a boolean existence check and an
 * update that returns an int.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLEmployeeClearance : IBLOperations
    {
        IEnvelope GetAll(RecordStatus _status);
        IEnvelope GetAllDocuments(IEnvelope _envelope);
        IEnvelope GetEmpClearance(IEnvelope _envelope);
        IEnvelope GetClearanceBy_CurrentloginUserEmpID(IEnvelope _envelope);
        IEnvelope GetReasonForLeavingBySearch(IEnvelope _envelope);
        IEnvelope GetAllEmployeesBySearch(IEnvelope _envelope);
        IEnvelope GetStatusCount(IEnvelope _envelope);
        IEnvelope GetAllEmpWithDept(IEnvelope _envelope);
        IEnvelope GetEmpClearanceByEmpCode(IEnvelope _envelope);
        IEnvelope GetEmpClearanceByEmpActCode(IEnvelope _envelope);
        /// <summary>
        /// Returns a bool instead of an envelope and takes both the employee code and the EmpAct
        /// code, matching the Emp_Code and EmpAct_Code pair in EmployeeClearanceSchema.
        /// </summary>
        bool CheckEmpClearanceByEmpCodeandEmpActCode(String Emp_code, string EmpAct_code);
        int Update_EmpClearance(IEnvelope _envelope, string EmpCode, string EmpAct_Code);
        IEnvelope getTargetAchievement(IEnvelope _envelope);

    }
}
