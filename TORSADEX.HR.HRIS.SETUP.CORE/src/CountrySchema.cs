/*
 * Carries one country record as three strings, the ID, code and title, through plain get/set
 * properties; nothing is checked, so an unset value stays null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class CountrySchema
    {
        private string d_Fields_CountryID;
        private string d_Fields_CountryCode;
        private string d_Fields_CountryTitle;

        public string CountryID { get { return d_Fields_CountryID; } set { d_Fields_CountryID = value; } }
        public string CountryCode { get { return d_Fields_CountryCode; } set { d_Fields_CountryCode = value; } }
        public string CountryTitle { get { return d_Fields_CountryTitle; } set { d_Fields_CountryTitle = value; } }
    }
}
