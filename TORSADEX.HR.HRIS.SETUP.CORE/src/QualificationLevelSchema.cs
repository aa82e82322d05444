/*
 * Holds three strings (an ID, a code and a title). Each sits behind a property whose setter stores
 * the value unchanged and whose getter returns it. No value is checked, and each reads null until
 * set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class QualificationLevelSchema
    {
        private string mQualificationLevelID;
        private string mQualificationLevelCode;
        private string mQualificationLevelTitle;

        public string QualificationLevelID
        {
            set { mQualificationLevelID = value; }
            get { return (mQualificationLevelID); }
        }

        public string QualificationLevelCode
        {
            set { mQualificationLevelCode = value; }
            get { return (mQualificationLevelCode); }
        }

        public string QualificationLevelTitle
        {
            set { mQualificationLevelTitle = value; }
            get { return (mQualificationLevelTitle); }
        }
    }
}
