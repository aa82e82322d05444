/*
 * Carries one language record as id, code and title strings plus an int CPY_ID, each a plain
 * get/set over its private field with no checks. An unset CPY_ID reads 0 and the strings read
 * null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class SLanguageSchema
    {
        private string _languageID;
        private string _languageCode;
        private string _languageTitle;
        private int _cpyId;

        public string LANGUAGE_ID
        {
            get { return _languageID; }
            set { _languageID = value; }
        }
        
        public string LANGUAGE_CODE
        {
            get { return _languageCode; }
            set { _languageCode = value; }
        }
        
        public string LANGUAGE_TITLE
        {
            get { return _languageTitle; }
            set { _languageTitle = value; }
        }
        
        public int CPY_ID
        {
            get { return _cpyId; }
            set { _cpyId = value; }
        }
    }
}
