/*
 * Describes an employee group with four string properties and one int, each a bare pass-through to
 * its field. The strings start as null.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class TemplateGroupSchema
    {
        string _EmpGroupID;
        string _EmpGroupCode;
        string _EmpGroupTitle;
        string _GroupType;
        /// <summary>
        /// AdminGroupTag is an int, not a bool, so it accepts any integer and defaults to 0. What a
        /// given value means is decided by the code that reads it.
        /// </summary>
        int _AdminGroupTag;

        public string EmpGroupID
        {
            get { return _EmpGroupID; }
            set { _EmpGroupID = value; }
        }
        public string EmpGroupCode
        {
            get { return _EmpGroupCode; }
            set { _EmpGroupCode = value; }
        }
        public string EmpGroupTitle
        {
            get { return _EmpGroupTitle; }
            set { _EmpGroupTitle = value; }
        }
        public string GroupType
        {
            get { return _GroupType; }
            set { _GroupType = value; }
        }
        public int AdminGroupTag
        {
            get { return _AdminGroupTag; }
            set { _AdminGroupTag = value; }
        }
    }
}
