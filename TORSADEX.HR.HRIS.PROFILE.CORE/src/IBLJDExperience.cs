/*
 * Adds to IBLOperations two queries, each keyed by a JDID string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLJDExperience: IBLOperations
    {
        IEnvelope GetALLJDExperience(string JDID);
        IEnvelope GetMaxJDExperienceID(string JDID);




    }
}
