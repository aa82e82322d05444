/*
 * Adds to IBLOperations two queries keyed by a JDID string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLJDSkills: IBLOperations
    {
        IEnvelope GetALLJDSkills(string JDID);
        IEnvelope GetMaxJDSkillID(string JDID);
    }
}
