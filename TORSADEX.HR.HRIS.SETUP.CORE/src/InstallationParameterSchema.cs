

/*
 * Holds one installation parameter row: an ID, a table name and a prefix as strings, and a length
 * and an auto tag as ints. The accessors store values unchanged, so the strings read as null and
 * the ints as 0 until assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class InstallationParameterSchema
    {
        #region Properties
        private string installationParameterID;
        public string InstallationParameterID
        {
            get { return installationParameterID; }
            set { installationParameterID = value; }
        }
        private string installationParameterTableName;
        public string InstallationParameterTableName
        {
            get { return installationParameterTableName; }
            set { installationParameterTableName = value; }
        }
        private string installationParameterPrefix;
        public string InstallationParameterPrefix
        {
            get { return installationParameterPrefix; }
            set { installationParameterPrefix = value; }
        }
        /// <summary>
        /// No check ties InstallationParameterLength to the length of the prefix, and negative
        /// values are accepted as given.
        /// </summary>
        private int installationParameterLength;
        public int InstallationParameterLength
        {
            get { return installationParameterLength; }
            set { installationParameterLength = value; }
        }
        private int installationParameterAutoTag;
        public int InstallationParameterAutoTag
        {
            get { return installationParameterAutoTag; }
            set { installationParameterAutoTag = value; }
        }
        #endregion
    }
}
