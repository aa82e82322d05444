/*
 * Describes one table entry by an integer id, a table name and six numbered name slots, each
 * exposed under an HT_-prefixed property. The class only stores and returns these values.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class HRMSTableSchema
    {
        /// <summary>
        /// Defaults to 0 on a new instance, so an unassigned table id reads as 0.
        /// </summary>
        private int tableId;
        private string tableName;
        /// <summary>
        /// The six slots are separate fields with no count or ordering kept. A caller using fewer
        /// than six leaves the rest null, and nothing stops a gap such as slot 3 set while slot 2
        /// is null.
        /// </summary>
        private string pkName1;
        private string pkName2;
        private string pkName3;
        private string pkName4;
        private string pkName5;
        private string pkName6;
        /// <summary>
        /// Property names differ from the backing field names, so anything binding by property name
        /// must use the HT_ names; for example, HT_Itable_id reads tableId.
        /// </summary>
        public int HT_Itable_id
        {
            get
            {
                return this.tableId;
            }
            set
            {
                this.tableId = value;
            }
        }
        public string HT_stablename
        {
            get
            {
                return this.tableName;
            }
            set
            {
                this.tableName = value;
            }
        }
        public string HT_spkname1
        {
            get
            {
                return this.pkName1;
            }
            set
            {
                this.pkName1 = value;
            }
        }
        public string HT_spkname2
        {
            get
            {
                return this.pkName2;
            }
            set
            {
                this.pkName2 = value;
            }
        }
        public string HT_spkname3
        {
            get
            {
                return this.pkName3;
            }
            set
            {
                this.pkName3 = value;
            }
        }
        public string HT_spkname4
        {
            get
            {
                return this.pkName4;
            }
            set
            {
                this.pkName4 = value;
            }
        }
        public string HT_spkname5
        {
            get
            {
                return this.pkName5;
            }
            set
            {
                this.pkName5 = value;
            }
        }
        public string HT_spkname6
        {
            get
            {
                return this.pkName6;
            }
            set
            {
                this.pkName6 = value;
            }
        }
    }
}
