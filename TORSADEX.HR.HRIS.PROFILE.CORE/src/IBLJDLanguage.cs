/*
 * Adds to IBLOperations two queries, each keyed by a JDID string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLJDLanguage: IBLOperations
    {
        IEnvelope GetALLJDLanguage(string JDID);
        IEnvelope GetMaxJDLanguageID(string JDID);
    }
}
