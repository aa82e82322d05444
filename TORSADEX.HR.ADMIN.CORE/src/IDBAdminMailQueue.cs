/*
 * Adds activation and deactivation, each taking an envelope and returning an integer, to the
 * shared CRUD contract.
 */
namespace TORSADEX.HR.ADMIN.CORE
{
    public interface IDBAdminMailQueue : TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
    }
}
