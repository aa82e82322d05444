/*
 * Holds one health-history entry for an employee and sequence number: a disability flag that
 * defaults to false and a free-text description, all exposed through get/set properties over
 * private fields.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeHealthHistorySchema
    {
        private string _employeeID;
        private int _sequenceNumber;
        private bool _hasMedicalDisability;
        private string _description;

        public string EmployeeID { get { return _employeeID; } set { _employeeID = value; } }
        public int SequenceNumber { get { return _sequenceNumber; } set { _sequenceNumber = value; } }
        public bool HasMedicalDisability { get { return _hasMedicalDisability; } set { _hasMedicalDisability = value; } }
        public string Description { get { return _description; } set { _description = value; } }
    }
}
