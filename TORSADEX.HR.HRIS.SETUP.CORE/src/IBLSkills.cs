/*
 * Extends IBLOperations with one lookup returning a skill description string for an id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLSkills : IBLOperations
    {
        string SelectSkillDescriptionByID(string SkillID);
    }
}
