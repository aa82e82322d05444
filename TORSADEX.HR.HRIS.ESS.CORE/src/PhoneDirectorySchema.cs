/*
 * Holds one phone directory entry as twelve private fields. Each is exposed by a public get/set
 * property that stores the value as given, with no validation or formatting. Unset strings read as
 * null, and PhoneDirectoryContactType reads as 0.
 */
namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class PhoneDirectorySchema
    {
        private string _PhoneDirectoryID;
        private string _PhoneDirectoryContactName;
        private string _PhoneDirectoryCompanyName;
        /// <summary>
        /// _DesignationID, _CityID and _CountryID hold ids only, as strings; no names are looked up
        /// here.
        /// </summary>
        private string _DesignationID;
        /// <summary>
        /// Phone numbers are strings, so leading zeros, plus signs and spaces are kept. Nothing
        /// checks their format, or that Phone1 is filled before Phone2.
        /// </summary>
        private string _PhoneDirectoryPhone1;
        private string _PhoneDirectoryPhone2;
        private string _PhoneDirectoryCellNo;
        /// <summary>
        /// Kept apart from the phone fields, so an extension is not joined to any number here.
        /// </summary>
        private string _PhoneDirectoryExt;
        private string _CityID;
        private string _CountryID;
        /// <summary>
        /// The only int field in the class, and no values or range are defined for it here.
        /// </summary>
        private int _PhoneDirectoryContactType;
        /// <summary>
        /// Set independently of the other fields; nothing here ties it to the entry's contact
        /// details.
        /// </summary>
        private string _UserID;


        public string PhoneDirectoryID
        {
            get { return _PhoneDirectoryID; }
            set { _PhoneDirectoryID = value; }
        }
        public string PhoneDirectoryContactName
        {
            get { return _PhoneDirectoryContactName; }
            set { _PhoneDirectoryContactName = value; }
        }
        public string PhoneDirectoryCompanyName
        {
            get { return _PhoneDirectoryCompanyName; }
            set { _PhoneDirectoryCompanyName = value; }
        }
        public string DesignationID
        {
            get { return _DesignationID; }
            set { _DesignationID = value; }
        }
        public string PhoneDirectoryPhone1
        {
            get { return _PhoneDirectoryPhone1; }
            set { _PhoneDirectoryPhone1 = value; }
        }
        public string PhoneDirectoryPhone2
        {
            get { return _PhoneDirectoryPhone2; }
            set { _PhoneDirectoryPhone2 = value; }
        }
        public string PhoneDirectoryCellNo
        {
            get { return _PhoneDirectoryCellNo; }
            set { _PhoneDirectoryCellNo = value; }
        }
        public string PhoneDirectoryExt
        {
            get { return _PhoneDirectoryExt; }
            set { _PhoneDirectoryExt = value; }
        }
        public string CityID
        {
            get { return _CityID; }
            set { _CityID = value; }
        }
        public string CountryID
        {
            get { return _CountryID; }
            set { _CountryID = value; }
        }
        public int PhoneDirectoryContactType
        {
            get { return _PhoneDirectoryContactType; }
            set { _PhoneDirectoryContactType = value; }
        }
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
	}
}
