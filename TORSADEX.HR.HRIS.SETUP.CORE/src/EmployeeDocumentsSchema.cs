

/*
 * Carries one document entry tied to an employee: ten string members plus the integer
 * DocViewRights, each exposed through a get/set pair that stores the value untouched. No member is
 * validated, trimmed or derived from another, so DocumentsName and DocumentsExt, for instance, are
 * kept apart and are never joined or checked against each other here. Strings start as null and
 * DocViewRights as zero until set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Employee Documents
    /// </summary>
    public class EmployeeDocumentsSchema
    {
        #region Properties
        private string _EmployeeID;
        private string _DocumentsID;
        private string _DocumentsName;
        private string _DocumentsType;
        private string _DocumentsExt;
        private string _DocumentsDescription;
        /// <summary>
        /// Held as a plain int with no range check, so any value, including a negative one, is
        /// stored and returned as given; an unset instance reads 0.
        /// </summary>
        private int _DocViewRights;
        private string _DocumentsCategory;
        private string _DocumentsGridCategory;
        private string _DocumentsUploadId;
        /// <summary>
        /// A string rather than a bool, so it can hold any text or null; nothing here limits it to
        /// a fixed set of values.
        /// </summary>
        private string _DocumentsSubmitted;

        public string EmployeeID
        {
            get { return this._EmployeeID; }
            set { this._EmployeeID = value; }
        }
        public string DocumentsID
        {
            get { return this._DocumentsID; }
            set { this._DocumentsID = value; }
        }
        public string DocumentsName
        {
            get { return this._DocumentsName; }
            set { this._DocumentsName = value; }
        }
        public string DocumentsType
        {
            get { return this._DocumentsType; }
            set { this._DocumentsType = value; }
        }
        public string DocumentsExt
        {
            get { return this._DocumentsExt; }
            set { this._DocumentsExt = value; }
        }
        public string DocumentsDescription
        {
            get { return this._DocumentsDescription; }
            set { this._DocumentsDescription = value; }
        }
        public int DocViewRights
        {
            get { return this._DocViewRights; }
            set { this._DocViewRights = value; }
        }

        public string DocumentsCategory
        {
            get { return this._DocumentsCategory; }
            set { this._DocumentsCategory = value; }
        }

        public string DocumentsGridCategory
        {
            get { return this._DocumentsGridCategory; }
            set { this._DocumentsGridCategory = value; }
        }

        public string DocumentsUploadId
        {
            get { return this._DocumentsUploadId; }
            set { this._DocumentsUploadId = value; }
        }

        public string DocumentsSubmitted
        {
            get { return this._DocumentsSubmitted; }
            set { this._DocumentsSubmitted = value; }
        }
        #endregion
    }
}
