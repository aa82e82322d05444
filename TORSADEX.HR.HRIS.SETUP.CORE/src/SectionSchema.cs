/*
 * Holds one section record as four strings: its own ID, a DepartmentID, a code and a title, all
 * stored exactly as set. Nothing here checks that the DepartmentID matches anything, and unset
 * members read null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Section
    /// </summary>
    public class SectionSchema
    {
        #region Properties

        private string _SectionID;
        private string _DepartmentID;
        private string _SectionCode;
        private string _SectionTitle;
        public string SectionID
        {
            get { return this._SectionID; }
            set { this._SectionID = value; }
        }

        public string DepartmentID
        {
            get { return this._DepartmentID; }
            set { this._DepartmentID = value; }
        }

        public string SectionCode
        {
            get { return this._SectionCode; }
            set { this._SectionCode = value; }
        }

        public string SectionTitle
        {
            get { return this._SectionTitle; }
            set { this._SectionTitle = value; }
        }
        #endregion
    }
}
