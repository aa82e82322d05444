
/*
 * Holds a pairing of EmpGroupID and EmployeeID together with EmpGroupSeqNo, a caller-supplied
 * integer; all three are stored as given with no checks, so an unset instance has null IDs and a
 * sequence number of zero.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Employee Group Detail
    /// </summary>
    public class EmployeeGroupDetailSchema
    {
        #region Properties

        private string _EmpGroupID;
        private int _EmpGroupSeqNo;
        private string _EmployeeID;
        public string EmpGroupID
        {
            get { return this._EmpGroupID; }
            set { this._EmpGroupID = value; }
        }
        public int EmpGroupSeqNo
        {
            get { return this._EmpGroupSeqNo; }
            set { this._EmpGroupSeqNo = value; }
        }
        public string EmployeeID
        {
            get { return this._EmployeeID; }
            set { this._EmployeeID = value; }
        }

        #endregion
    }
}
