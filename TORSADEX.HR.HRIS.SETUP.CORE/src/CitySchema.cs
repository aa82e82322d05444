/*
 * Carries a city entry as id, code and title strings. Each property stores exactly what it
 * receives, including null or empty text, and returns it unchanged.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class CitySchema
    {
        /// <summary>
        /// The class neither overrides equality nor compares ids, so two instances with the same id
        /// remain distinct objects.
        /// </summary>
        private string cityId;

        private string cityCode;

        private string cityTitle;

        public string CityID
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

        public string CityCode
        {
            get
            {
                return this.cityCode;
            }
            set
            {
                this.cityCode = value;
            }
        }

        public string CityTitle
        {
            get
            {
                return this.cityTitle;
            }
            set
            {
                this.cityTitle = value;
            }
        }
    }
}
