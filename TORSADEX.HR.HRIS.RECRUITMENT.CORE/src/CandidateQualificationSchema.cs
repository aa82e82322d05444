/*
 * Holds one candidate qualification record as a mutable set of values. Each private field is
 * exposed through a read-write property with no validation or conversion, so whatever is assigned
 * is returned unchanged.
 */
namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class CandidateQualificationSchema
    {
        private string _candidateID;
        /// <summary>
        /// This is the only numeric field. It reads as 0 until it is assigned, while every string
        /// field reads as null.
        /// </summary>
        private int _candidateQualificationID;
        private string _qualificationID;
        private string _instituteID;
        private string _majDiscipline;
        private string _minDiscipline;
        /// <summary>
        /// The pass-out year is kept as a string, so it is neither parsed nor range-checked here.
        /// </summary>
        private string _passOutYear;
        private string _result;

        public string CandidateID
        {
            get { return _candidateID; }
            set { _candidateID = value; }
        }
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
        /// <summary>
        /// The backing field is _majDiscipline, so the property and field names differ; the same
        /// holds for MinorDiscipline.
        /// </summary>
        public string MajorDiscipline
        {
            get { return _majDiscipline; }
            set { _majDiscipline = value; }
        }
        public string MinorDiscipline
        {
            get { return _minDiscipline; }
            set { _minDiscipline = value; }
        }
        public string PassOutYear
        {
            get { return _passOutYear; }
            set { _passOutYear = value; }
        }
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
