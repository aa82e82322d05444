/*
 * Carries one designation entry as three strings, id, code and title, behind pass-through
 * properties that keep whatever the caller last assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class DesignationSchema
    {
        private string designationId;

        private string designationCode;

        private string designationTitle;

        /// <summary>
        /// Setting one property does not touch the other two, so a partly filled instance keeps
        /// null in the unset fields.
        /// </summary>
        public string DesignationID
        {
            get
            {
                return this.designationId;
            }
            set
            {
                this.designationId = value;
            }
        }

        public string DesignationCode
        {
            get
            {
                return this.designationCode;
            }
            set
            {
                this.designationCode = value;
            }
        }

        public string DesignationTitle
        {
            get
            {
                return this.designationTitle;
            }
            set
            {
                this.designationTitle = value;
            }
        }
    }
}
