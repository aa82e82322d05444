/*
 * Holds ten values for one document upload record. Each sits in a private backing field behind a
 * public get/set property with no checks, so any value, including null or an empty string, is
 * stored as given. Nothing is computed or defaulted here: unset strings read as null, and
 * DocUplaodStatus and CompanyID read as 0.
 */
namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class DocumentUploadSchema
    {
        private string _DocUplaodID;
        private string _DocUplaodName;
        /// <summary>
        /// Kept as a plain int, and the class defines no named values or range for it, so what each
        /// number means rests with the code that sets it.
        /// </summary>
        private int _DocUplaodStatus;
        private string _DocUplaodDescription;
        private string _DocCategoryID;
        private string _DocFileName;
        /// <summary>
        /// Stored apart from _DocFileName, so setting one does not update the other.
        /// </summary>
        private string _DocFileExt;
        private string _DocFileMimeType;
        private string _EmployeeID;
        private int _CompanyID;

        public string DocUplaodID
        {
            get { return _DocUplaodID; }
            set { _DocUplaodID = value; }
        }
        public string DocUplaodName
        {
            get { return _DocUplaodName; }
            set { _DocUplaodName = value; }
        }
        public int DocUplaodStatus
        {
            get { return _DocUplaodStatus; }
            set { _DocUplaodStatus = value; }
        }
        public string DocUplaodDescription
        {
            get { return _DocUplaodDescription; }
            set { _DocUplaodDescription = value; }
        }
        public string DocCategoryID
        {
            get { return _DocCategoryID; }
            set { _DocCategoryID = value; }
        }
        public string DocFileName
        {
            get { return _DocFileName; }
            set { _DocFileName = value; }
        }
        public string DocFileExt
        {
            get { return _DocFileExt; }
            set { _DocFileExt = value; }
        }
        public string DocFileMimeType
        {
            get { return _DocFileMimeType; }
            set { _DocFileMimeType = value; }
        }
        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }
    }
}
