/*
 * Declares a criteria-based budget lookup and an edit of the utilized amount, both taking an
 * IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLTrainingBudget : IBLOperations
    {
        IEnvelope GetEmpByCriForBudget(IEnvelope _envelope);
        int EditUtilized(IEnvelope _envelope);
    }
}
