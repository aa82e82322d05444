/*
 * Carries a leave group entry as id, code and title strings. Each property stores and returns its
 * value without checks, leaving all three null until assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class LeaveGroupSchema
    {
        private string leaveGroupId;

        private string leaveGroupCode;

        private string leaveGroupTitle;

        /// <summary>
        /// An empty string and null stay distinct, since the setter assigns exactly what it
        /// receives.
        /// </summary>
        public string LeaveGroupID
        {
            get
            {
                return this.leaveGroupId;
            }
            set
            {
                this.leaveGroupId = value;
            }
        }

        public string LeaveGroupCode
        {
            get
            {
                return this.leaveGroupCode;
            }
            set
            {
                this.leaveGroupCode = value;
            }
        }

        public string LeaveGroupTitle
        {
            get
            {
                return this.leaveGroupTitle;
            }
            set
            {
                this.leaveGroupTitle = value;
            }
        }
    }
}
