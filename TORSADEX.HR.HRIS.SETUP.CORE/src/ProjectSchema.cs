/*
 * Carries one project record as three strings, the ID, code and title, through plain get/set
 * properties with no checks; an unset property returns null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class ProjectSchema
    {
        private string d_Fields_ProjectID;
        private string d_Fields_ProjectCode;
        private string d_Fields_ProjectTitle;

        public string ProjectID { get { return d_Fields_ProjectID; } set { d_Fields_ProjectID = value; } }
        public string ProjectCode { get { return d_Fields_ProjectCode; } set { d_Fields_ProjectCode = value; } }
        public string ProjectTitle { get { return d_Fields_ProjectTitle; } set { d_Fields_ProjectTitle = value; } }
    }
}
