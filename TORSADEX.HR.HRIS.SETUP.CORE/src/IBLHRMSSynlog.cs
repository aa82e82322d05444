/*
 * Extends IBLOperations with a maximum-id query, detail reads with and without envelope criteria,
 * and three envelope-based updates that each return int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLHRMSSynlog : IBLOperations
    {
        int GetMaxSyncID();

        IEnvelope GetSyncLogDetail();

        int EditHrmsSyn(IEnvelope _envelope);

        int VerifyRequestApproved(IEnvelope _envelope);

        int VerifyRequestRejected(IEnvelope _envelope);

        IEnvelope GetSyncLogDetailByCriteria(IEnvelope _envelope);
    }
}
