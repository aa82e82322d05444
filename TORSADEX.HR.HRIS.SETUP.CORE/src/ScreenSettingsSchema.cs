/*
 * Holds a screen ID, user ID, screen name and grid page size as get/set properties over private
 * fields, with no validation on any of them.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class ScreenSettingsSchema
    {
        private string _screenId;
        private string _userId;
        private string _screenName;
        private int _gridPageSize;

        public string ScreenID
        {
            get { return this._screenId; }
            set { this._screenId = value; }
        }

        public string UserId
        {
            get { return this._userId; }
            set { this._userId = value; }
        }

        public string ScreenName
        {
            get { return this._screenName; }
            set { this._screenName = value; }
        }

        /// <summary>
        /// There is no range check: zero or negative page sizes are stored as given, and zero is
        /// the default.
        /// </summary>
        public int GridPageSize
        {
            get { return this._gridPageSize; }
            set { this._gridPageSize = value; }
        }

    }
}
