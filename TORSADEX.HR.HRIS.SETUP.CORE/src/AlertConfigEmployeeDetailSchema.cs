/*
 * Carries one alert configuration row as get/set properties over private fields: an alert id and
 * sequence number, employee and group ids, and an int mark. Nothing is checked, so any value a
 * caller assigns, null strings included, is read back unchanged. Unset strings stay null and the
 * integers stay 0.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class AlertConfigEmployeeDetailSchema
    {
        private string _alertID;
        private int _seqNO;
        private string _employeeID;
        private string _empGroupID;
        private string _empLoyeeFor;
        private int _markImplementAsRecipeint;

        public string AlertID
        {
            get { return _alertID; }
            set { _alertID = value; }
        }
        
        public int SequenceNO
        {
            get { return _seqNO; }
            set { _seqNO = value; }
        }
        
        public string EmployeeID
        {
            get { return _employeeID; }
            set { _employeeID = value; }
        }
        
        public string EmpGroupID
        {
            get { return _empGroupID; }
            set { _empGroupID = value; }
        }
        
        public string EmpLoyeeFor
        {
            get { return _empLoyeeFor; }
            set { _empLoyeeFor = value; }
        }
        
        /// <summary>
        /// This is an int, not a bool, so any integer is accepted and kept; nothing here limits it
        /// to 0 or 1.
        /// </summary>
        public int MarkImplementAsRecipeint
        {
            get { return _markImplementAsRecipeint; }
            set { _markImplementAsRecipeint = value; }
        }
    }
}
