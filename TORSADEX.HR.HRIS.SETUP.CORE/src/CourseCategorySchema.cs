/*
 * Holds an ID, a code and a title as three strings behind plain get/set properties. Values pass
 * through unchanged, nothing is checked, and each reads null until set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class CourseCategorySchema
    {
        private string mCourseCategoryID;
        private string mCourseCategoryCode;
        private string mCourseCategoryTitle;

        /// <summary>
        /// Setting the same property twice keeps only the last value.
        /// </summary>
        public string CourseCategoryID
        {
            set { mCourseCategoryID = value; }
            get { return (mCourseCategoryID); }
        }

        public string CourseCategoryCode
        {
            set { mCourseCategoryCode = value; }
            get { return (mCourseCategoryCode); }
        }

        public string CourseCategoryTitle
        {
            set { mCourseCategoryTitle = value; }
            get { return (mCourseCategoryTitle); }
        }
    }
}
