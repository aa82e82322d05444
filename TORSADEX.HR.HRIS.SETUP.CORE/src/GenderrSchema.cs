/*
 * Holds an ID, a code and a title as three strings behind get/set properties with no checks. Each
 * reads null until set, and the last value set wins.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class GenderrSchema
    {
        private string mGenderID;
        private string mGenderCode;
        private string mGenderTitle;

        public string GenderID
        {
            set { mGenderID = value; }
            get { return (mGenderID); }
        }

        public string GenderCode
        {
            set { mGenderCode = value; }
            get { return (mGenderCode); }
        }

        public string GenderTitle
        {
            set { mGenderTitle = value; }
            get { return (mGenderTitle); }
        }
    }
}
