/*
 * Adds Activate, Deactivate, a max sequence lookup per int recommendation ID and a delete keyed by
 * recommendation, calendar and employee.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBRecommendationDetail : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSeqNo(int _recomId);
        int DeleteNewAddedRecommendation(int _rcomId, string _tccId, string _empId);
    }
}
