/*
 * Data-layer contract adding Activate, Deactivate and three action selects, one per area.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBWFActions : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectActionsForESS();

        IEnvelope SelectActionsForRecommenadtion();

        IEnvelope SelectActionsForAttendance();
    }
}
