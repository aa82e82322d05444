/*
 * Carries one assessor record as three string properties, id, code and title. Each is a direct
 * get/set over a private field with no checks, so each is null until a caller assigns it.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class AssessorSchema
    {
        private string _assessorId;
        private string _assessorCode;
        private string _assessorTitle;

        public string AssessorID
        {
            get { return _assessorId; }
            set { _assessorId = value; }
        }
        
        public string AssessorCode
        {
            get { return _assessorCode; }
            set { _assessorCode = value; }
        }
        
        public string AssessorTitle
        {
            get { return _assessorTitle; }
            set { _assessorTitle = value; }
        }
    }
}
