/*
 * Extends IBLOperations with three envelope-based write variants returning int and one envelope
 * query, SelectLocByCpyID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLLocation : IBLOperations
    {
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);

        IEnvelope SelectLocByCpyID(IEnvelope _envelope);
    }
}
