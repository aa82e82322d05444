/*
 * Extends ICRUDOperations with activation and a lookup by skill id that returns the description as
 * a string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBSkills : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectSkillDescriptionByID(string SkillID);
    }//IDBSkills
}//Ns1
