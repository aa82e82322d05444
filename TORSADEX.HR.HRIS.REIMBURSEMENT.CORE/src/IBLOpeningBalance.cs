/*
 * Declares opening-balance operations on top of IBLOperations. Lookups by criteria, by employee
 * and period, and by calendar month return an IEnvelope. Create, update and delete each come in a
 * plain and a Payroll variant. The names line up with IDBOpeningBalance and
 * IDBOpeningUtilizedDetail, with Get in place of Select.
 */
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using TORSADEX.HR.HRIS.CORE;

    public interface IBLOpeningBalance : IBLOperations
    {
        IEnvelope GetAttendancebyCri(string _cri, string _type, string _group);
        IEnvelope GetEmpBenefitinfobyCri(string _empId, string currentPeriod);
        int InsertDetail(IEnvelope _envelope);
        string GetEmpCodeByID(string _id);
        int InsertReimUtilDetailPayroll(IEnvelope _envelope);

        int GetMaxIDByTablename(string _tablename, string _columnname);  //Get Max ID
        IEnvelope GetCalenderMonthsByCri(string _year, string _period);  //Get Calendar Months
        int CreateOpeningBal(IEnvelope _envelope);
        int CreateOpeningBalPayroll(IEnvelope _envelope);
        int UpdateOpeningBal(IEnvelope _envelope);
        int UpdateOpeningBalPayroll(IEnvelope _envelope);
        int DeleteOpeningBal(IEnvelope _envelope);
        int DeleteOpeningBalPayroll(IEnvelope _envelope);
    }
}
