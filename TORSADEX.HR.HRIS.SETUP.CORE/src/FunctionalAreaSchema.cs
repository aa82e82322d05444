/*
 * Carries one functional area record as three strings, the ID, code and title, through plain
 * get/set properties; no value is checked or trimmed, so unset values remain null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class FunctionalAreaSchema
    {
        private string d_Fields_FunctionalAreaID;
        private string d_Fields_FunctionalAreaCode;
        private string d_Fields_FunctionalAreaTitle;

        public string FunctionalAreaID { get { return d_Fields_FunctionalAreaID; } set { d_Fields_FunctionalAreaID = value; } }
        public string FunctionalAreaCode { get { return d_Fields_FunctionalAreaCode; } set { d_Fields_FunctionalAreaCode = value; } }
        public string FunctionalAreaTitle { get { return d_Fields_FunctionalAreaTitle; } set { d_Fields_FunctionalAreaTitle = value; } }
    }
}
