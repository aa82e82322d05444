/*
 * Declares the city contract over IBLOperations. It adds a name lookup returning a string, insert,
 * edit and delete variants named WithSyncLog, and a parameterless int GetMaxCode.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLCity
    /// </summary>
    public interface IBLCity:IBLOperations
    {
        string GetCityIDbyName(string Name);
        int InsertWithSyncLog(IEnvelope _envelope);
        int EditWithSyncLog(IEnvelope _envelope);
        int DeleteWithSyncLog(IEnvelope _envelope);
        int GetMaxCode();
    }
}
