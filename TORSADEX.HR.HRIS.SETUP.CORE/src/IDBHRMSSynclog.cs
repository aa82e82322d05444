/*
 * Declares the sync log contract: ICRUDOperations plus activation, a parameterless int max sync
 * id, two update calls returning an int and reads returning an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBHRMSSynclog:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int GetMaxSyncID();
        IEnvelope SelectSyncLogDetail();
        int UpdateHrmsLog(IEnvelope _envelope);
        int UpdateSyncLog(IEnvelope _envelope);
        IEnvelope SelectSyncLogDetailByCriteria(IEnvelope _evnelope);

    }//IDBHRMSSynclog
}//Ns1
