/*
 * Adds to ICRUDOperations an employee-code lookup by ID and a payroll utilized-detail insert.
 */
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using TORSADEX.HR.HRIS.CORE;

    public interface IDBOpeningUtilizedDetail : ICRUDOperations
    {
        string SelectEmpCodeByID(string _id);
        int InsertReimUtilDetailPayroll(IEnvelope _envelope);
    }
}
