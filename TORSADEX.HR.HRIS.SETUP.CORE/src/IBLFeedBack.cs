/*
 * Extends IBLOperations with one name-to-id lookup returning a string and five queries that each
 * answer with an envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLFeedBack : IBLOperations
    {
        string GetGenderIDbyName(string Name);
        IEnvelope GetAllMoods();
        IEnvelope GetAllFeedBack(IEnvelope _envelope);
        IEnvelope GetBossEmail(IEnvelope _envelope);
        IEnvelope GetAllFeedBackStatus();
        IEnvelope GetAllFeedBackStatusChecking();
    }
}
