/*
 * Declares a business-layer contract on IBLOperations with one criteria lookup and two tag
 * updates, each taking an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLThirdPartyCandidate : IBLOperations
    {
        int UpdateMailSentTag(IEnvelope _envelope);
        IEnvelope GetByCriteria(IEnvelope _envelope);
        int UpdateResponseTag(IEnvelope _envelope);
    }
}
