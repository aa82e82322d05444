/*
 * Extends ICRUDOperations with activation toggles, an envelope-based delete and a maximum
 * sequence-number query keyed by a string id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBAlertConfigEmployeeDetail : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int DeleteById(IEnvelope _envelope);

        int SelectMaxSeqNo(string _id);
    }
}
