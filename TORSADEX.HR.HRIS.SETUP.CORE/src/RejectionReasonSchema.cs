/*
 * Carries one rejection reason as id, code and title strings plus a bool, each a direct get/set
 * over its private field.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class RejectionReasonSchema
    {
        private string _rejectionReasonId;
        private string _rejectionReasonCode;
        private string _rejectionReasonTitle;
        private bool _rejectionReasonSysControl;

        public string RejectionReasonID
        {
            get { return _rejectionReasonId; }
            set { _rejectionReasonId = value; }
        }
        
        public string RejectionReasonCode
        {
            get { return _rejectionReasonCode; }
            set { _rejectionReasonCode = value; }
        }
        
        public string RejectionReasonTitle
        {
            get { return _rejectionReasonTitle; }
            set { _rejectionReasonTitle = value; }
        }
        
        /// <summary>
        /// A bool, so it defaults to false for a new instance and has no third unset state, unlike
        /// the strings, which start null.
        /// </summary>
        public bool RejectionReasonSysControl
        {
            get { return _rejectionReasonSysControl; }
            set { _rejectionReasonSysControl = value; }
        }
    }
}
