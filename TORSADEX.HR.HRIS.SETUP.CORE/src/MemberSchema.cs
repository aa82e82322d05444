
/*
 * Pairs a TeamID with an EmployeeId and keeps an OldEmployeeId beside them, all as plain strings
 * with no checks. Nothing here copies EmployeeId into OldEmployeeId, so the caller must set both.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Team Member
    /// </summary>
    public class MemberSchema
    {
        #region Properties
        private string _TeamID;
        private string _EmployeeId;
        private string _OldEmployeeId;

        public string TeamID
        {
            get { return this._TeamID; }
            set { this._TeamID = value; }
        }

        public string EmployeeId
        {
            get { return this._EmployeeId; }
            set { this._EmployeeId = value; }
        }


        public string OldEmployeeId
        {
            get { return this._OldEmployeeId; }
            set { this._OldEmployeeId = value; }
        }

        #endregion
    }
}
