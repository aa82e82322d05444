/*
 * Extends ICRUDOperations with SelectNextID, which has the same signature as
 * IBLReadAnnouncement.GetNextID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBReadAnnouncement:ICRUDOperations
    {

        int SelectNextID();
    }
}
