/*
 * Carries one blood group entry as three strings, an id, a code and a title. Each is read and
 * written straight through its property with no checks.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class BloodGroupSchema
    {
        /// <summary>
        /// Null until set. The class adds no key or uniqueness rule, so duplicate ids across
        /// instances are not detected here.
        /// </summary>
        private string bloodGroupId;

        private string bloodGroupCode;

        private string bloodGroupTitle;

        public string BloodGroupID
        {
            get
            {
                return this.bloodGroupId;
            }
            set
            {
                this.bloodGroupId = value;
            }
        }

        public string BloodGroupCode
        {
            get
            {
                return this.bloodGroupCode;
            }
            set
            {
                this.bloodGroupCode = value;
            }
        }

        public string BloodGroupTitle
        {
            get
            {
                return this.bloodGroupTitle;
            }
            set
            {
                this.bloodGroupTitle = value;
            }
        }
    }
}
