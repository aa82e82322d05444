/*
 * Carries one institute record of fifteen values: identifying code and name, postal and contact
 * details, an integer status, a URL and a city id. Every property is a plain pass-through, so no
 * field is required, formatted or validated here. The city id is only a string held alongside the
 * rest; the class does not look up or check a matching city.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class InstituteSchema
    {
        private string instituteId;

        private string instituteCode;

        private string instituteName;

        /// <summary>
        /// The two address lines are independent fields. The class neither joins them nor requires
        /// the first to be set before the second.
        /// </summary>
        private string instituteAddress1;

        private string instituteAddress2;

        /// <summary>
        /// PO box and postal code are strings, so leading zeros and mixed characters are kept as
        /// entered rather than lost to numeric conversion.
        /// </summary>
        private string institutePobox;

        private string institutePostalCode;

        /// <summary>
        /// Telephone, fax and email are stored as raw text with no format check, so an invalid
        /// number or address is accepted and returned unchanged.
        /// </summary>
        private string instituteTelePhone;

        private string instituteFax;

        private string instituteEmail;

        /// <summary>
        /// The two contact person fields are separate slots with no ordering rule, so the second
        /// may be filled while the first is null.
        /// </summary>
        private string instituteContactPerson1;

        private string instituteContactPerson2;

        /// <summary>
        /// An int that starts at 0 on a new instance. The class gives no meaning to particular
        /// values, so a reader of 0 cannot tell an assigned 0 from an unset one.
        /// </summary>
        private int instituteStatus;

        private string instituteUrl;

        /// <summary>
        /// Holds a city id as a string, the same type as CitySchema.CityID, but nothing here links
        /// to or checks a CitySchema instance.
        /// </summary>
        private string cityId;

        public string InstituteID
        {
            get
            {
                return this.instituteId;
            }
            set
            {
                this.instituteId = value;
            }
        }

        public string InstituteCode
        {
            get
            {
                return this.instituteCode;
            }
            set
            {
                this.instituteCode = value;
            }
        }

        public string InstituteName
        {
            get
            {
                return this.instituteName;
            }
            set
            {
                this.instituteName = value;
            }
        }

        public string InstituteAddress1
        {
            get
            {
                return this.instituteAddress1;
            }
            set
            {
                this.instituteAddress1 = value;
            }
        }

        public string InstituteAddress2
        {
            get
            {
                return this.instituteAddress2;
            }
            set
            {
                this.instituteAddress2 = value;
            }
        }

        public string InstitutePobox
        {
            get
            {
                return this.institutePobox;
            }
            set
            {
                this.institutePobox = value;
            }
        }

        public string InstitutePostalCode
        {
            get
            {
                return this.institutePostalCode;
            }
            set
            {
                this.institutePostalCode = value;
            }
        }

        public string InstituteTelePhone
        {
            get
            {
                return this.instituteTelePhone;
            }
            set
            {
                this.instituteTelePhone = value;
            }
        }

        public string InstituteFax
        {
            get
            {
                return this.instituteFax;
            }
            set
            {
                this.instituteFax = value;
            }
        }

        public string InstituteEmail
        {
            get
            {
                return this.instituteEmail;
            }
            set
            {
                this.instituteEmail = value;
            }
        }

        public string InstituteContactPerson1
        {
            get
            {
                return this.instituteContactPerson1;
            }
            set
            {
                this.instituteContactPerson1 = value;
            }
        }

        public string InstituteContactPerson2
        {
            get
            {
                return this.instituteContactPerson2;
            }
            set
            {
                this.instituteContactPerson2 = value;
            }
        }

        public int InstituteStatus
        {
            get
            {
                return this.instituteStatus;
            }
            set
            {
                this.instituteStatus = value;
            }
        }

        public string InstituteUrl
        {
            get
            {
                return this.instituteUrl;
            }
            set
            {
                this.instituteUrl = value;
            }
        }

        /// <summary>
        /// Spelled CityId, unlike the ID suffix on InstituteID and CitySchema.CityID, so name-based
        /// mapping must use this exact casing.
        /// </summary>
        public string CityId
        {
            get
            {
                return this.cityId;
            }
            set
            {
                this.cityId = value;
            }
        }
    }
}
