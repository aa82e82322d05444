/*
 * Adds reimbursement-type setup calls to ICRUDOperations. They cover a max sequence number lookup,
 * and insert, select by employee, update and delete of applied reimbursements. There is also a
 * title lookup, plus Payroll variants of type and employee-reimbursement changes.
 */
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using TORSADEX.HR.HRIS.CORE;

    public interface IDBTypesofSetup : ICRUDOperations
    {
        #region Methods

        int SelecttMaxSequenceNumber(IEnvelope _envelope);
        int InsertReim(IEnvelope _envelope);
        IEnvelope SelectEmployeeId(string EmpId);

        int UpdateReim(IEnvelope _envelope);
        int DeleteFromApplyReim(IEnvelope _envelope);

        IEnvelope GetReimTypeTitleByID(string _ID);
        int InsertReimTypePayroll(IEnvelope _envelope);
        int UpdateReimTypePayroll(IEnvelope _envelope);
        int DeleteReimTypePayroll(IEnvelope _envelope);
        int InsertEmpReimPayroll(IEnvelope _envelope);
        int UpdateEmpReimPayroll(IEnvelope _envelope);
        int DeleteEmpReimPayroll(IEnvelope _envelope);
        
        #endregion
    }
}
