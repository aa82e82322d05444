/*
 * Records one announcement entry for one employee: an integer ID, string employee and announcement
 * identifiers, and integer Show and Read values. Nothing here stops two objects from holding the
 * same employee and announcement pair.
 */
namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class ReadAnnoucementSchema
    {
        private int id;
        private string employeeID;
        private string announcementID;
        /// <summary>
        /// Show and Read are plain ints, so they accept any value and read 0 when unset.
        /// </summary>
        private int show;
        private int read;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; }
        }
        public string AnnouncementID
        {
            get { return announcementID; }
            set { announcementID = value; }
        }
        public int Show
        {
            get { return show; }
            set { show = value; }
        }
        public int Read
        {
            get { return read; }
            set { read = value; }
        }
    }
}
