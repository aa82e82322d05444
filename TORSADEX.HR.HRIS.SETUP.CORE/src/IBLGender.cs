/*
 * Extends IBLOperations with a name-to-id lookup, a parameterless gender list and three
 * envelope-based write variants returning int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLGender : IBLOperations
    {
        string GetGenderIDbyName(string Name);
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);

        IEnvelope GetAllGenders();
    }
}
