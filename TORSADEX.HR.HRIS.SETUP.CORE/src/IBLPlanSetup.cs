/*
 * Extends IBLOperations with a name-to-id lookup, envelope-based insert, edit and delete variants
 * returning int, and a RecordStatus-filtered list.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLPlanSetup : IBLOperations
    {
        string GetPlanSetupIDbyName(string Name);
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);

        IEnvelope GetAllPlanSetup(RecordStatus _status);
    }
}
