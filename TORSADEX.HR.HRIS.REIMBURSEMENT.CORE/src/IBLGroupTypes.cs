/*
 * Adds to IBLOperations reimbursement-group lookups that return an IEnvelope, and payroll insert,
 * update and delete calls that take an IEnvelope and return an int.
 */
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using System;
    using TORSADEX.HR.HRIS.CORE;

    public interface IBLGROUPTYPES : IBLOperations
    {
        IEnvelope GetPayment(RecordStatus _status);
        IEnvelope GetGroupByTypeId(string Type);
        IEnvelope GetReimGroupTitleByID(string _ID);
        int InsertReimGroupPayroll(IEnvelope _envelope);
        int UpdateReimGroupPayroll(IEnvelope _envelope);
        int DeleteReimGroupPayroll(IEnvelope _envelope);
    }
}
