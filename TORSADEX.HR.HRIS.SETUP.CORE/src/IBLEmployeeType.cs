/*
 * Extends IBLOperations with insert, edit and delete variants that each take an envelope and
 * return an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLEmployeeType : IBLOperations
    {
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);
    }
}
