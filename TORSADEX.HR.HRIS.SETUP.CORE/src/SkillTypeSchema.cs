/*
 * Carries one skill type as three strings, id, code and title. Each is a plain get/set over a
 * private field with no checks, so each reads null until assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class SkillTypeSchema
    {
        private string _skillTypeId;
        private string _skillTypeCode;
        private string _skillTypeTitle;

        public string SkillTypeID
        {
            get { return _skillTypeId; }
            set { _skillTypeId = value; }
        }
        
        public string SkillTypeCode
        {
            get { return _skillTypeCode; }
            set { _skillTypeCode = value; }
        }
        
        public string SkillTypeTitle
        {
            get { return _skillTypeTitle; }
            set { _skillTypeTitle = value; }
        }
    }
}
