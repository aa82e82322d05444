

/*
 * Describes one log entry as flat properties. It holds integer IDs for the entry and its table, an
 * employee string, six numbered key-name strings, an action, sync tags and a sync message,
 * approval fields, change data, screen and pending-table names, and EmpID and RefNo. Every
 * accessor just returns or stores its private field, so the class shares no state between
 * properties and imposes no call order. Ints default to 0 and strings to null until they are set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class HRMSSynlogSchema
    {

        #region Properties

        private int hSL_Isyncid;
        public int HSL_Isyncid
        {
            get { return hSL_Isyncid; }
            set { hSL_Isyncid = value; }
        }
        private int hSL_Itable_id;
        public int HSL_Itable_id
        {
            get { return hSL_Itable_id; }
            set { hSL_Itable_id = value; }
        }
        private string hSL_sEmployee;
        public string HSL_sEmployee
        {
            get { return hSL_sEmployee; }
            set { hSL_sEmployee = value; }
        }
        /// <summary>
        /// HSL_spkname1 to HSL_spkname6 are six separate slots rather than a collection. Unused
        /// slots simply stay null, and nothing here counts how many are filled.
        /// </summary>
        private string hSL_spkname1;
        public string HSL_spkname1
        {
            get { return hSL_spkname1; }
            set { hSL_spkname1 = value; }
        }
        private string hSL_spkname2;
        public string HSL_spkname2
        {
            get { return hSL_spkname2; }
            set { hSL_spkname2 = value; }
        }
        private string hSL_spkname3;
        public string HSL_spkname3
        {
            get { return hSL_spkname3; }
            set { hSL_spkname3 = value; }
        }
        private string hSL_spkname4;
        public string HSL_spkname4
        {
            get { return hSL_spkname4; }
            set { hSL_spkname4 = value; }
        }
        private string hSL_spkname5;
        public string HSL_spkname5
        {
            get { return hSL_spkname5; }
            set { hSL_spkname5 = value; }
        }
        private string hSL_spkname6;
        public string HSL_spkname6
        {
            get { return hSL_spkname6; }
            set { hSL_spkname6 = value; }
        }
        private string hSL_saction;
        public string HSL_saction
        {
            get { return hSL_saction; }
            set { hSL_saction = value; }
        }
        /// <summary>
        /// HSL_syncTag and HSL_HRMSsyncTag are two independent ints, and updating one leaves the
        /// other untouched.
        /// </summary>
        private int hSL_syncTag;
        public int HSL_syncTag
        {
            get { return hSL_syncTag; }
            set { hSL_syncTag = value; }
        }
        private int hSL_HRMSsyncTag;
        public int HSL_HRMSsyncTag
        {
            get { return hSL_HRMSsyncTag; }
            set { hSL_HRMSsyncTag = value; }
        }
        private string hSL_HRMSsyncMessage;
        public string HSL_HRMSsyncMessage
        {
            get { return hSL_HRMSsyncMessage; }
            set { hSL_HRMSsyncMessage = value; }
        }
        /// <summary>
        /// HSL_Approve and HSL_Reject are separate ints that the class does not tie together.
        /// HSL_Verify, declared next to them, is a string rather than an int.
        /// </summary>
        private int hSL_Approve;
        public int HSL_Approve
        {
            get { return hSL_Approve; }
            set { hSL_Approve = value; }
        }
        private int hSL_Reject;
        public int HSL_Reject
        {
            get { return hSL_Reject; }
            set { hSL_Reject = value; }
        }
        private string hSL_Verify;
        public string HSL_Verify
        {
            get { return hSL_Verify; }
            set { hSL_Verify = value; }
        }
        /// <summary>
        /// The changed data is held as a single string, so callers must produce and parse any
        /// structure inside it.
        /// </summary>
        private string hSL_CHANGEDATA;
        public string HSL_CHANGEDATA
        {
            get { return hSL_CHANGEDATA; }
            set { hSL_CHANGEDATA = value; }
        }
        private string hSL_ScreenName;
        public string HSL_ScreenName
        {
            get { return hSL_ScreenName; }
            set { hSL_ScreenName = value; }
        }
        private string hSL_PendingTableName;
        public string HSL_PendingTableName
        {
            get { return hSL_PendingTableName; }
            set { hSL_PendingTableName = value; }
        }
        /// <summary>
        /// EmpID and RefNo sit beside HSL_sEmployee as independent strings, and no accessor copies
        /// a value between EmpID and HSL_sEmployee.
        /// </summary>
        private string empID;
        public string EmpID
        {
            get { return empID; }
            set { empID = value; }
        }
        private string refNo;
        public string RefNo
        {
            get { return refNo; }
            set { refNo = value; }
        }


        #endregion

    }
}
