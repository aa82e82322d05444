/*
 * Adds to ICRUDOperations Activate and Deactivate, two queries keyed by a JDID string, and an
 * envelope-based DeleteByID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBJDSkills : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
       
        IEnvelope GetALLJDSkills(string JDID);
        IEnvelope GetMaxJDSkillID(string JDID);
        int DeleteByID(IEnvelope _envelope);
    }
}
