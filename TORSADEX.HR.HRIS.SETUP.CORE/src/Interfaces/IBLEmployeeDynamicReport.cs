/*
 * Declares business-layer operations for a dynamic report, each returning an IEnvelope of data or
 * an int result, keyed by report name, employee id, criteria or an envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IBLEmployeeDynamicReport
    {
        IEnvelope GetallReportFields(string _rptname, string EmpId);

        int UpdateSetupColumn(IEnvelope _envelope);

        int AddSeq(string Item, int Position);

        int RemoveSeq(string Item);

        IEnvelope GetInfoTable(string criteria);

        IEnvelope GetColumndetail();

        int InsertColumnsAndAddSetting(IEnvelope Envelope);

        IEnvelope GettingEmployeeSetting(string empid);
    }
}
