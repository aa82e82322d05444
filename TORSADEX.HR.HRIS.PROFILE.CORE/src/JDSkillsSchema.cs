/*
 * Holds one skill row linking a JobDescriptionID to a SkillsID, with the level kept as a string.
 */
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public class JDSkillsSchema
    {
        public string JobDescriptionID { get; set; }
        public int JDSkillsID { get; set; }
        public string JDSkillsLevel { get; set; }
        public string SkillsID { get; set; }
    }
}
