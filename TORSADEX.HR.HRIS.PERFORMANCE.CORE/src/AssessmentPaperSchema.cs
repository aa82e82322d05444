/*
 * Carries the descriptive data of one assessment paper as string properties, each backed by one
 * private field with no validation or conversion. Every field starts as null, including those that
 * hold counts, flags and identifiers, so readers must handle null before parsing.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentPaperSchema
    {
        private string _paperID;
        private string _companyID;
        private string _companyCode;
        private string _deptCode;        
        private string _paperMgm;
        private string  _jdType;
        private string _code;
        private string _title;
        private string _desc;
        private string _typeID;
        private string _isInterview;
        private string _duration;
        private string _noQ;
        private string _isLeader;

        public string PaperId
        {
            get { return _paperID; }
            set { _paperID = value; }
        }

        /// <summary>
        /// CompanyID is a string here but an int in the comments and section schemas, so copying
        /// between them needs int.Parse or int.TryParse, and int.Parse throws on null or
        /// non-numeric text.
        /// </summary>
        public string CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        public string CompanyCode
        {
            get { return _companyCode; }
            set { _companyCode = value; }
        }
         
        public string DepartmentCode
        {
            get { return _deptCode; }
            set { _deptCode = value; }
        }		
	
        public string PaperManagement
        {
            get { return _paperMgm; }
            set { _paperMgm = value; }
        }
        
        /// <summary>
        /// JobProfileId is stored in the _jdType field; the names differ but the value is the same.
        /// </summary>
        public string JobProfileId
        {
            get { return _jdType; }
            set { _jdType = value; }
        }

        public string PaperCode
        {
            get { return _code; }
            set { _code = value; }
        }

        public string PaperTitle
        {
            get { return _title; }
            set { _title = value; }
        }

        public string PaperDescription
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public string PaperTypeId
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        /// <summary>
        /// IsInterview and IsLeaderShip are text, not bool, so any flag test is a string comparison
        /// that depends on the exact value the caller wrote.
        /// </summary>
        public string IsInterview
        {
            get { return _isInterview; }
            set { _isInterview = value; }
        }

        /// <summary>
        /// Duration and NoOfQuestions hold numbers as text; compared as strings, "10" sorts before
        /// "9", so parse them before comparing.
        /// </summary>
        public string Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public string NoOfQuestions
        {
            get { return _noQ; }
            set { _noQ = value; }
        }

        public string IsLeaderShip
        {
            get { return _isLeader; }
            set { _isLeader = value; }
        }
    }
}
