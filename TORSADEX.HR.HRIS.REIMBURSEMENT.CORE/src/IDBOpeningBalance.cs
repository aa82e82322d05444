/*
 * Adds opening-balance calls to ICRUDOperations, passing data as IEnvelope. They cover selects by
 * criteria and by employee and period, a max-ID lookup by table and column name, and a
 * calendar-month lookup. Create, update and delete each have a plain and a Payroll variant.
 */
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using TORSADEX.HR.HRIS.CORE;

    public interface IDBOpeningBalance : ICRUDOperations
    {
        IEnvelope SelectAttendancebyCri(string _cri, string _type, string _group);
        IEnvelope SelectEmpBenefitinfobyCri(string _empId, string currentPeriod);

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
