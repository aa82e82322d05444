/*
 * Holds an access group's ID, code and title as three plain string properties with no validation,
 * so each reads null until set and accepts any string.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class AccessGroupSchema
    {
        private string _accessGroupId;
        private string _accessGroupCode;
        private string _title;

        public string AccessGroupID {
            get { return _accessGroupId; }
            set { _accessGroupId = value; }
        }

        public string AccessGroupCode {
            get { return _accessGroupCode; }
            set { _accessGroupCode = value; }
        }

        /// <summary>
        /// Reads and writes _title, not a field named after the property.
        /// </summary>
        public string AccessGroupTitle {
            get { return _title; }
            set { _title = value; }
        }
    }
}
