/*
 * Declares reimbursement-type setup operations on top of IBLOperations. They cover a next-ID call,
 * and insert, read by employee, edit and delete of applied reimbursements. There is also a title
 * lookup, plus Payroll variants for types and for employee reimbursements.
 */
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using TORSADEX.HR.HRIS.CORE;

    public interface IBLTypesofSetup : IBLOperations
    {
        #region Methods

        int GetNextEmployeeQualificationId(IEnvelope _envelope);
        int InsertReim(IEnvelope _envelope);
        IEnvelope GetByEmployeeId(string EmpId);

        int EditReim(IEnvelope _envelope);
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
