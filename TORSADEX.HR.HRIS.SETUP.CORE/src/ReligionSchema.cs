/*
 * Carries a religion entry as id, code and title strings. Every setter overwrites its field with
 * the value given, including null, and every getter returns it as stored.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class ReligionSchema
    {
        /// <summary>
        /// Instances are mutable after construction, so a change made through one reference is seen
        /// by every other holder of the same reference.
        /// </summary>
        private string religionId;

        private string religionCode;

        private string religionTitle;

        public string ReligionID
        {
            get
            {
                return this.religionId;
            }
            set
            {
                this.religionId = value;
            }
        }

        public string ReligionCode
        {
            get
            {
                return this.religionCode;
            }
            set
            {
                this.religionCode = value;
            }
        }

        public string ReligionTitle
        {
            get
            {
                return this.religionTitle;
            }
            set
            {
                this.religionTitle = value;
            }
        }
    }
}
