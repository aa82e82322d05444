/*
 * Carries one document entry with string id, code and title, an integer company id and a string
 * employee id. The upper-case and underscore property names differ from the private field names.
 * The properties only store and return values.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class DocumentSchema
    {
        private string documentId;
        private string documentCode;
        private string documentTitle;
        /// <summary>
        /// Starts at 0 on a new instance, so an unassigned value cannot be told apart from an
        /// assigned 0.
        /// </summary>
        private int companyId;
        private string employeeId;

        public string DOCUMENT_ID
        {
            get
            {
                return this.documentId;
            }
            set
            {
                this.documentId = value;
            }
        }

        public string DOCUMENT_CODE
        {
            get
            {
                return this.documentCode;
            }
            set
            {
                this.documentCode = value;
            }
        }

        public string DOCUMENT_TITLE
        {
            get
            {
                return this.documentTitle;
            }
            set
            {
                this.documentTitle = value;
            }
        }

        /// <summary>
        /// The property name CPY_ID differs from its field name, so name-based mapping has to use
        /// CPY_ID.
        /// </summary>
        public int CPY_ID
        {
            get
            {
                return this.companyId;
            }
            set
            {
                this.companyId = value;
            }
        }

        public string Emp_ID
        {
            get
            {
                return this.employeeId;
            }
            set
            {
                this.employeeId = value;
            }
        }
    }
}
