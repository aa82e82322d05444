/*
 * Mirrors the business-layer dynamic report calls at the data layer; its UpdateSetupColumn also
 * takes an employee id, and setting work is split into InsertSetting, InsertAllColumn and
 * UpdateSetting.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IDBEmployeeDynamicReport
    {
        IEnvelope SelectAllReportFields(string _rptname, string EmpId);

        int UpdateSetupColumn(IEnvelope Envelope, string emp_id);

        int AddSequenceInTable(string Item, int Position);

        int RemSequenceInTable(string Item);

        IEnvelope GetTableInfo(string Criteria);

        IEnvelope GetAllColumns();

        int InsertSetting(IEnvelope Envelope);

        int InsertAllColumn(string rp_empid, string rp_id);

        IEnvelope GetReportSetting(string empid);

        int UpdateSetting(IEnvelope Envelope);
    }
}
