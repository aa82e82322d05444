/*
 * Extends ICRUDOperations with activation toggles, two tag updates and an envelope-based criteria
 * search.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBThirdPartyCandidate:ICRUDOperations 
    {

        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int UpdateMailShootTag(IEnvelope _envelope);
        IEnvelope SelectByCriteria(IEnvelope _envelope);
        int UpdateResponseTag(IEnvelope _envelope);
    }
}
