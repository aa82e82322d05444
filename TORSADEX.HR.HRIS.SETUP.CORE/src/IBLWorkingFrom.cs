/*
 * Extends IBLOperations with a name-to-id lookup, a maximum-code query and envelope-based insert,
 * edit and delete variants returning int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLWorkingFrom : IBLOperations
    {
        string GetWorkingFromIDbyName(string Name);
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);
        int GetMaxCode();
    }
}
