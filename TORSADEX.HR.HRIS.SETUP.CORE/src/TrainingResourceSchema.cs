
/*
 * Holds one training resource's details as plain get and set properties over private fields, with
 * no validation or logic between them. Each property reads and writes only its own field, so
 * values can be set in any order without affecting one another. Strings start as null until
 * assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Training Resource
    /// </summary>
    public class TrainingResourceSchema
    {
        #region Properties
        /// <summary>
        /// The ID, code and title are independent strings, and nothing here keeps them unique or in
        /// step with each other.
        /// </summary>
        private string _TrainingResourceID;
        private string _TrainingResourceCode;
        private string _TrainingResourceTitle;
        /// <summary>
        /// The contact fields are free-text strings with no format check on phone numbers or email.
        /// </summary>
        private string _CellNO;
        private string _Address;
        private string _Email;
        private string _PhoneNo;
        /// <summary>
        /// The company or institute and the designation are free text with no check on their
        /// values.
        /// </summary>
        private string _CompanyOrInstitute;
        private string _Designation;
        /// <summary>
        /// Experience is a float, so fractional values are allowed. It defaults to 0 when not set.
        /// </summary>
        private float _NofoExperience;
        /// <summary>
        /// Qualification is one free-text string, so any list or structure inside it is left to the
        /// callers.
        /// </summary>
        private string _Qualification;
        /// <summary>
        /// The setter stores the value as given, so a null or empty ID is kept unchanged.
        /// </summary>
        public string TrainingResourceID
        {
            get { return this._TrainingResourceID; }
            set { this._TrainingResourceID = value; }
        }

        public string TrainingResourceCode
        {
            get { return this._TrainingResourceCode; }
            set { this._TrainingResourceCode = value; }
        }

        public string TrainingResourceTitle
        {
            get { return this._TrainingResourceTitle; }
            set { this._TrainingResourceTitle = value; }
        }

        public string CellNO
        {
            get { return this._CellNO; }
            set { this._CellNO = value; }
        }

        public string Address
        {
            get { return this._Address; }
            set { this._Address = value; }
        }

        public string Email
        {
            get { return this._Email; }
            set { this._Email = value; }
        }

        public string PhoneNo
        {
            get { return this._PhoneNo; }
            set { this._PhoneNo = value; }
        }

        public string CompanyOrInstitute
        {
            get { return this._CompanyOrInstitute; }
            set { this._CompanyOrInstitute = value; }
        }

        public string Designation
        {
            get { return this._Designation; }
            set { this._Designation = value; }
        }

        public float NofoExperience
        {
            get { return this._NofoExperience; }
            // Any float is accepted here, including negative values, since nothing checks the
            // range.
            set { this._NofoExperience = value; }
        }

        public string Qualification
        {
            get { return this._Qualification; }
            set { this._Qualification = value; }
        }
        #endregion        
    }
}
