/*
 * Describes one selectable report column: its database column, display title, selection flag and
 * sequence string, plus two id strings stored as given. Only the report name has a rule, a
 * fallback default.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class EmployeeDetailColumn
    {
        private string reportname;
        private string column_seq;

        public EmployeeDetailColumn()
        {
        }

        public int column_id { get; set; }

        public string column_db { get; set; }

        /// <summary>
        /// The setter replaces a null or empty name with "employeedetail", so after any such
        /// assignment the getter returns that default. With the parameterless constructor and no
        /// assignment, the backing field stays null.
        /// </summary>
        public string column_reportname
        {
            get
            {
                return this.reportname;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.reportname = value;
                }
                else
                {
                    this.reportname = "employeedetail";
                }
            }
        }

        public string column_title { get; set; }

        public int col_selected { get; set; }

        public string col_seq { get; set; }

        public string rp_emp_id { get; set; }

        public string rp_id { get; set; }

        public EmployeeDetailColumn(
            int col_id,
            string columndb,
            string colreportname,
            string coltitle,
            int colselected,
            string colseq,
            string rpempId,
            string rpid)
        {
            this.column_id = col_id;
            this.column_db = columndb;
            // Assigning through the property rather than the backing field makes the constructor
            // apply the same default, so passing "" or null stores "employeedetail".
            this.column_reportname = colreportname;
            this.column_title = coltitle;
            this.col_selected = colselected;
            this.col_seq = colseq;
            this.rp_emp_id = rpempId;
            this.rp_id = rpid;
        }
    }
}
