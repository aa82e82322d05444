/*
 * Adds Activate, Deactivate, an update of the utilized amount and a criteria lookup for budget
 * rows to ICRUDOperations.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBTrainingBudget : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int UpdateUtilized(IEnvelope _envelope);
        IEnvelope SelectEmpByCriForBudget(IEnvelope _envelope);
    }
}
