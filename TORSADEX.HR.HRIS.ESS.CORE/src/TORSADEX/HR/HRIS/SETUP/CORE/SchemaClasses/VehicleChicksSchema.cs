/*
 * Holds one record of ten get/set properties, each over its own private field, in the
 * TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses namespace rather than the ESS.CORE namespace of the
 * neighbouring classes, so callers need that namespace imported.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class VehicleChicksSchema
    {
        private string _WF_ID;
        /// <summary>
        /// The only numeric field; every other value, including _V_MONTH and the other V_ fields,
        /// is a string, so no numeric or date parsing or range check happens in this class.
        /// </summary>
        private int _FLD_SEQUENCENO;
        private string _EMP_ID;
        private string _V_MONTH;
        private string _FLD_VEHICLE_NO;
        private string _V_CHICKS;
        private string _V_FEED;
        private string _V_FARMS;
        private string _V_ADMIN;
        /// <summary>
        /// A string, not a bool, so any text or null can be stored; a caller testing it must
        /// compare against the exact string it expects, including case.
        /// </summary>
        private string _IsSubmitted;


        public string WF_ID
        {
            get { return _WF_ID; }
            set
            { _WF_ID = value; }
        }
        public int FLD_SEQUENCENO
        {
            get { return _FLD_SEQUENCENO; }
            set { _FLD_SEQUENCENO = value; }
        }

        public string EMP_ID
        {
            get { return _EMP_ID; }
            set
            { _EMP_ID = value; }
        }

        public string V_MONTH
        {
            get { return _V_MONTH; }
            set
            { _V_MONTH = value; }
        }

        public string FLD_VEHICLE_NO
        {
            get { return _FLD_VEHICLE_NO; }
            set
            { _FLD_VEHICLE_NO = value; }
        }
        public string V_CHICKS
        {
            get { return _V_CHICKS; }
            set
            { _V_CHICKS = value; }
        }

        public string V_FEED
        {
            get { return _V_FEED; }
            set
            { _V_FEED = value; }
        }

        public string V_FARMS
        {
            get { return _V_FARMS; }
            set
            { _V_FARMS = value; }
        }
        public string V_ADMIN
        {
            get { return _V_ADMIN; }
            set
            { _V_ADMIN = value; }
        }

        public string IsSubmitted
        {
            get { return _IsSubmitted; }
            set
            { _IsSubmitted = value; }
        }


    }
}
