/*
 * Extends ICRUDOperations with an envelope-in, envelope-out employee document lookup.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IDBDocuments : ICRUDOperations
    {
        IEnvelope SelectEmployeeDocById(IEnvelope _envelope);
    }
}
