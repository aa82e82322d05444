/*
 * Extends IBLOperations with a name-to-id lookup, a parameterless list query and envelope-based
 * insert, edit and delete variants returning int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLMaritalStatus : IBLOperations
    {
        string GetMaritalStatusIDbyName(string Name);
        IEnvelope GetAllMaritalStatus();

        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);
    }
}
