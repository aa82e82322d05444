/*
 * Holds a report group's id, code, title and description as strings. Each is read and written
 * directly through its own private field, so an unset value stays null.
 */
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public class ReportGroupSchema 
    {
        /// <summary>
        /// ReportGroupID is a string here, while ReportTemplateSchema stores its ReportGroupID as
        /// an int.
        /// </summary>
        public string ReportGroupID
        {
            get { return _reportGroupID; }
            set { _reportGroupID = value; }
        }
        public string ReportGroupCode
        {
            get { return _reportGroupCode; }
            set { _reportGroupCode = value; }
        }
        public string ReportGroupTitle
        {
            get { return _reportGroupTitle; }
            set { _reportGroupTitle = value; }
        }
        public string ReportGroupDescription
        {
            get { return _reportGroupDescription; }
            set { _reportGroupDescription = value; }
        }

        private string _reportGroupID;
        private string _reportGroupCode;
        private string _reportGroupTitle;
        private string _reportGroupDescription;
    }
}
