
/*
 * Stores one reference entry for an employee as plain read/write properties, with EmployeeID and
 * an int SequenceNumber alongside the contact details. No accessor validates or transforms its
 * value, so the strings start as null and the three int properties start at 0.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeReferencesSchema
    {
        #region Properties
        private string employeeID;
        public string EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; }
        }
        /// <summary>
        /// Because SequenceNumber is an int, an entry that was never assigned reads as 0, which
        /// cannot be told apart from an explicit 0.
        /// </summary>
        private int sequenceNumber;
        public int SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }
        private string refrenceName;
        public string RefrenceName
        {
            get { return refrenceName; }
            set { refrenceName = value; }
        }
        private string designation;
        public string Designation
        {
            get { return designation; }
            set { designation = value; }
        }
        private string company;
        public string Company
        {
            get { return company; }
            set { company = value; }
        }
        private string address;
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// PhoneNo, CellNo and Email are free-form strings, and no format or length check is done
        /// here.
        /// </summary>
        private string phoneNo;
        public string PhoneNo
        {
            get { return phoneNo; }
            set { phoneNo = value; }
        }
        private string cellNo;
        public string CellNo
        {
            get { return cellNo; }
            set { cellNo = value; }
        }
        private string email;
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        /// <summary>
        /// EvidenceTag and InternalReferenceTag are ints with no range limit, and the class gives
        /// no meaning to particular values.
        /// </summary>
        private int evidenceTag;
        public int EvidenceTag
        {
            get { return evidenceTag; }
            set { evidenceTag = value; }
        }
        private int internalReferenceTag;
        public int InternalReferenceTag
        {
            get { return internalReferenceTag; }
            set { internalReferenceTag = value; }
        }
        /// <summary>
        /// CNIC is a string, so any leading zeros or separators a caller supplies are kept exactly.
        /// </summary>
        private string cNIC;
        public string CNIC
        {
            get { return cNIC; }
            set { cNIC = value; }
        }
        #endregion
    }
}
