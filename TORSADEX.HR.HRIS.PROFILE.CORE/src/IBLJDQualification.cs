/*
 * Adds to IBLOperations two queries, each keyed by a JDID string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLJDQualification: IBLOperations
    {
        IEnvelope GetALLJDQualification(string JDID);
        IEnvelope GetMaxJDQualificationID(string JDID);



    }
}
