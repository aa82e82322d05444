
/*
 * Holds one location record, an ID, a code, a title and an address, as four strings that are
 * stored and returned exactly as set. Nothing trims them, checks the code for uniqueness or fills
 * in defaults, so unset members read null. Unlike the setters in LabelSchema, an empty string
 * stays empty here.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Location
    /// </summary>
    public class LocationSchema
    {
        #region Properties

        private string _LocationID;
        private string _LocationCode;
        private string _LocationTitle;
        private string _LocationAddress;
        public string LocationID
        {
            get { return this._LocationID; }
            set { this._LocationID = value; }
        }

        public string LocationCode
        {
            get { return this._LocationCode; }
            set { this._LocationCode = value; }
        }

        public string LocationTitle
        {
            get { return this._LocationTitle; }
            set { this._LocationTitle = value; }
        }

        public string LocationAddress
        {
            get { return this._LocationAddress; }
            set { this._LocationAddress = value; }
        }   
        #endregion
    }
}
