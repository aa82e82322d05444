/*
 * Holds a skill's ID, code, title and description as four string properties; each simply reads or
 * writes its private field with no validation.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class SkillsSchema
    {
        private string _skillsID;
        private string _code;
        private string _title;
        private string _description;
        
        public string SkillsID
        {
            get { return this._skillsID; }
            set { this._skillsID = value; }
        }

        /// <summary>
        /// SkillsCode is backed by _code, and SkillsTitle and SkillsDescription are backed by
        /// _title and _description.
        /// </summary>
        public string SkillsCode
        {
            get { return this._code; }
            set { this._code = value; }
        }

        public string SkillsTitle
        {
            get { return this._title; }
            set { this._title = value; }
        }

        public string SkillsDescription
        {
            get { return this._description; }
            set { this._description = value; }
        }
    }
}
