/*
 * Adds Activate, Deactivate and a max history ID lookup per int recommendation ID to
 * ICRUDOperations.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBRecommendationHistory : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxRecommendationHistoryID(int _recomID);
    }
}
