

/*
 * Describes one employee group with three identifying strings, a GroupType string and an integer
 * AdminGroupTag. All are stored exactly as set, with no validation and no defaults beyond the
 * runtime ones: null for strings and zero for the tag.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Employee Group
    /// </summary>
    public class EmployeeGroupSchema
    {
        #region Properties
        private string _EmpGroupID;
        private string _EmpGroupCode;
        private string _EmpGroupTitle;
        private string _GroupType;
        /// <summary>
        /// An int, not a bool, so values other than 0 and 1 are accepted and kept as they are.
        /// </summary>
        private int _AdminGroupTag;
         
        public string EmpGroupID
        {
            get { return this._EmpGroupID; }
            set { this._EmpGroupID = value; }
        }

        public string EmpGroupCode
        {
            get { return this._EmpGroupCode; }
            set { this._EmpGroupCode = value; }
        }

        public string EmpGroupTitle
        {
            get { return this._EmpGroupTitle; }
            set { this._EmpGroupTitle = value; }
        }

        public string GroupType
        {
            get { return this._GroupType; }
            set { this._GroupType = value; }
        }

        public int AdminGroupTag
        {
            get { return this._AdminGroupTag; }
            set { this._AdminGroupTag = value; }
        }
         
        #endregion
    }
}
