/*
 * Holds a job title's ID, code and title text as three string properties over private fields;
 * nothing is validated and each reads null until assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class JobTitleSchema
    {
        private string _jobTitleID;
        private string _jobTitleCode;
        private string _jobTitleTitle;

        public string JobTitleID
        {
            get { return _jobTitleID; }
            set { _jobTitleID = value; }
        }

        public string JobTitleCode
        {
            get { return _jobTitleCode; }
            set { _jobTitleCode = value; }
        }

        public string JobTitleTitle
        {
            get { return _jobTitleTitle; }
            set { _jobTitleTitle = value; }
        }

    }
}
