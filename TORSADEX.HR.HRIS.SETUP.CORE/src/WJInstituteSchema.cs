/*
 * Carries one entry of institute data under WJ-prefixed names: string id, name, address, city and
 * country, plus an integer named enabled. Unlike InstituteSchema, it has a single address line and
 * holds city and country as free text rather than a city id. Every property is a plain
 * pass-through with no checks.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class WJInstituteSchema
    {
        private string wjInstituteId;

        private string wjInstituteName;

        private string wjInstituteAddress;

        /// <summary>
        /// City and country are plain text, so spelling or case variants are stored as given, and
        /// nothing here matches them to a CitySchema entry.
        /// </summary>
        private string wjInstituteCity;

        private string wjInstituteCountry;

        /// <summary>
        /// An int rather than a bool, so any integer is accepted. It starts at 0 on a new instance.
        /// </summary>
        private int wjInstituteEnabled;

        public string WJInstituteID
        {
            get
            {
                return this.wjInstituteId;
            }
            set
            {
                this.wjInstituteId = value;
            }
        }

        public string WJInstituteName
        {
            get
            {
                return this.wjInstituteName;
            }
            set
            {
                this.wjInstituteName = value;
            }
        }

        public string WJInstituteAddress
        {
            get
            {
                return this.wjInstituteAddress;
            }
            set
            {
                this.wjInstituteAddress = value;
            }
        }

        public string WJInstituteCity
        {
            get
            {
                return this.wjInstituteCity;
            }
            set
            {
                this.wjInstituteCity = value;
            }
        }

        public string WJInstituteCountry
        {
            get
            {
                return this.wjInstituteCountry;
            }
            set
            {
                this.wjInstituteCountry = value;
            }
        }

        public int WJInstituteEnabled
        {
            get
            {
                return this.wjInstituteEnabled;
            }
            set
            {
                this.wjInstituteEnabled = value;
            }
        }
    }
}
