/*
 * Carries three strings (an ID, a code and a title) through properties that store and return them
 * unchanged. Nothing is validated, and each value starts as null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class LanguageSchema
    {
        private string mLanguageID;
        private string mLanguageCode;
        private string mLanguageTitle;

        public string LanguageID
        {
            set { mLanguageID = value; }
            get { return (mLanguageID); }
        }

        public string LanguageCode
        {
            set { mLanguageCode = value; }
            get { return (mLanguageCode); }
        }

        public string LanguageTitle
        {
            set { mLanguageTitle = value; }
            get { return (mLanguageTitle); }
        }
    }
}
