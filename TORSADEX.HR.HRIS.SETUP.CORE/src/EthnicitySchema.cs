/*
 * Holds an ethnicity's ID, code and title as strings plus an int CPY_ID, exposed through
 * upper-case properties that read and write private fields without checks.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EthnicitySchema
    {
        private string _ethnicityID;
        private string _ethnicityCode;
        private string _ethnicityTitle;
        private int _CPY_ID;

        public string ETHNICITY_ID
        {
            get { return _ethnicityID; }
            set { _ethnicityID = value; }
        }
        
        public string ETHNICITY_CODE
        {
            get { return _ethnicityCode; }
            set { _ethnicityCode = value; }
        }

        public string ETHNICITY_TITLE
        {
            get { return _ethnicityTitle; }
            set { _ethnicityTitle = value; }
        }

        /// <summary>
        /// CPY_ID is an int, so an unset value reads as 0 rather than null.
        /// </summary>
        public int CPY_ID
        {
            get { return _CPY_ID; }
            set { _CPY_ID = value; }
        }
    }
}
