/*
 * Keeps three strings (an ID, a code and a title) in private fields. Properties store and return
 * them unchanged, and each reads null until set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class GradeSchema
    {
        private string mGradeID;
        private string mGradeCode;
        private string mGradeTitle;

        public string GradeID
        {
            set { mGradeID = value; }
            get { return (mGradeID); }
        }

        public string GradeCode
        {
            set { mGradeCode = value; }
            get { return (mGradeCode); }
        }

        public string GradeTitle
        {
            set { mGradeTitle = value; }
            get { return (mGradeTitle); }
        }
    }
}
