/*
 * Holds an ID, a code and a title as strings, plus one bool. Each value goes through a property
 * that stores and returns it unchanged.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeTypeSchema
    {
        private string mEmployeeTypeID;
        private string mEmployeeTypeCode;
        private string mEmployeeTypeTitle;
        /// <summary>
        /// As a bool this defaults to false, so a new instance reports no probation allowance until
        /// it is set to true.
        /// </summary>
        private bool mEmployeeTypeAllowProbation;

        public string EmployeeTypeID
        {
            set { mEmployeeTypeID = value; }
            get { return (mEmployeeTypeID); }
        }

        public string EmployeeTypeCode
        {
            set { mEmployeeTypeCode = value; }
            get { return (mEmployeeTypeCode); }
        }

        public string EmployeeTypeTitle
        {
            set { mEmployeeTypeTitle = value; }
            get { return (mEmployeeTypeTitle); }
        }
        
        public bool EmployeeTypeAllowProbation
        {
            set { mEmployeeTypeAllowProbation = value; }
            get { return (mEmployeeTypeAllowProbation); }
        }
       
    }
}
