/*
 * Follows the same shape as the city contract, but for countries. It has a string name lookup,
 * WithSyncLog insert, edit and delete, and a parameterless int GetMaxCode.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLCountry
    /// </summary>
    public interface IBLCountry:IBLOperations
    {
        string GetCountryIDbyName(string Name);
        int InsertWithSyncLog(IEnvelope _envelope);
        int EditWithSyncLog(IEnvelope _envelope);
        int DeleteWithSyncLog(IEnvelope _envelope);
        int GetMaxCode();
    }
}
