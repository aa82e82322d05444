
/*
 * Holds one plan setup record: PLAN_ID and PLAN_CODE plus six IP_ strings, each kept in its own
 * field and exposed unchanged through a get/set pair. Every member is a string, including
 * IP_ROOM_LIMIT and IP_COVERAGELIMIT, so no number, currency or limit rule is applied here, and
 * unset members read null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of PLAN SETUP
    /// </summary>
    public class PlanSetupSchema
    {
        #region Properties

        private string _PLAN_ID;
        private string _PLAN_CODE;
        /// <summary>
        /// FOR IP INFO IN PLAN
        /// </summary>
        private string _IP_PANELORGANIZATION;
        /// <summary>
        /// Limits are text, so "500" and "500.00" are different stored values, and comparing or
        /// summing them needs conversion by the caller.
        /// </summary>
        private string _IP_ROOM_LIMIT;
        private string _IP_COVERAGEDETAIL;
        /// <summary>
        /// IP_COVERAGETYPE and IP_COVERAGEDETAIL are unrelated fields here; setting one never
        /// changes the other.
        /// </summary>
        private string _IP_COVERAGETYPE;
        private string _IP_COVERAGELIMIT;
        private string _IP_PAYORGANIZATION;

        public string PLAN_ID
        {
            get { return this._PLAN_ID; }
            set { this._PLAN_ID = value; }
        }

        public string PLAN_CODE
        {
            get { return this._PLAN_CODE; }
            set { this._PLAN_CODE = value; }
        }

        public string IP_PANELORGANIZATION
        {
            get { return this._IP_PANELORGANIZATION; }
            set { this._IP_PANELORGANIZATION = value; }
        }

        public string IP_ROOM_LIMIT
        {
            get { return this._IP_ROOM_LIMIT; }
            set { this._IP_ROOM_LIMIT = value; }
        }

        public string IP_COVERAGEDETAIL
        {
            get { return this._IP_COVERAGEDETAIL; }
            set { this._IP_COVERAGEDETAIL = value; }
        }

        public string IP_COVERAGETYPE
        {
            get { return this._IP_COVERAGETYPE; }
            set { this._IP_COVERAGETYPE = value; }
        }

        public string IP_COVERAGELIMIT
        {
            get { return this._IP_COVERAGELIMIT; }
            set { this._IP_COVERAGELIMIT = value; }
        }

        public string IP_PAYORGANIZATION
        {
            get { return this._IP_PAYORGANIZATION; }
            set { this._IP_PAYORGANIZATION = value; }
        }
        #endregion
    }
}
