/*
 * Extends ICRUDOperations with activation and an envelope-in, envelope-out location read by
 * company id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBLocation:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectLocByCpyID(IEnvelope _envelope);
    }//IDBLocation
}//Ns1
