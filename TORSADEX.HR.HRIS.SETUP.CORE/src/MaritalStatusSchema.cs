

/*
 * Holds a marital status entry as ID, code and title strings behind plain get and set accessors.
 * Values are stored unchanged, and each reads as null until assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class MaritalStatusSchema
    {
        #region Properties
        private string maritalStatusID;
        public string MaritalStatusID
        {
            get { return maritalStatusID; }
            set { maritalStatusID = value; }
        }
        private string maritalStatusCode;
        public string MaritalStatusCode
        {
            get { return maritalStatusCode; }
            set { maritalStatusCode = value; }
        }
        private string maritalStatusTitle;
        public string MaritalStatusTitle
        {
            get { return maritalStatusTitle; }
            set { maritalStatusTitle = value; }
        }
        #endregion
    }
}
