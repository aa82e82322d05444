/*
 * Mutable carrier that groups candidate qualification, resume, skill and job request values into
 * one object, each exposed through a plain get/set property with no checks.
 */
namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class CandidateParameterizedSchema
    {
        private int _candidateQualificationID;
        private string _qualificationID;
        private string _instituteID;
        private long _resumePlainText;
        private byte[] _resumeFile;
        private string[] _skillID;
        private int _jobRequestNumber;
        private string _jobTitleID;

        public int CandidateQualificationID
        {
            get { return _candidateQualificationID; }
            set { _candidateQualificationID = value; }
        }
        public string QualificationID
        {
            get { return _qualificationID; }
            set { _qualificationID = value; }
        }
        public string InstituteID
        {
            get { return _instituteID; }
            set { _instituteID = value; }
        }
        public long ResumePlainText
        {
            get { return _resumePlainText; }
            set { _resumePlainText = value; }
        }
        /// <summary>
        /// The getter returns the same array instance the setter received, so changes made through
        /// any holder of that reference are seen by all others; an unset value is null.
        /// </summary>
        public byte[] ResumeFile
        {
            get { return _resumeFile; }
            set { _resumeFile = value; }
        }
        /// <summary>
        /// Has the same reference behaviour as ResumeFile: an array of identifiers that stays null
        /// until assigned.
        /// </summary>
        public string[] SkillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        public int JobRequestNumber
        {
            get { return _jobRequestNumber; }
            set { _jobRequestNumber = value; }
        }
        public string JobTitleID
        {
            get { return _jobTitleID; }
            set { _jobTitleID = value; }
        }
    }
}
