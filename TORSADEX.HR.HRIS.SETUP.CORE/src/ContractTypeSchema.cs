

/*
 * Holds a contract type's ID, code and title as three string properties over plain backing fields.
 * Nothing is validated, and each property reads as null until a caller assigns it.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class ContractTypeSchema
    {
        #region Properties
        private string contractTypeID;
        public string ContractTypeID
        {
            get { return contractTypeID; }
            set { contractTypeID = value; }
        }
        private string contractTypeCode;
        public string ContractTypeCode
        {
            get { return contractTypeCode; }
            set { contractTypeCode = value; }
        }
        private string contractTypeTitle;
        public string ContractTypeTitle
        {
            get { return contractTypeTitle; }
            set { contractTypeTitle = value; }
        }
        #endregion
    }
}
