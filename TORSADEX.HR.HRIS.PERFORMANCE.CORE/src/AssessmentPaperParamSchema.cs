/*
 * Carries one parameter row as plain data. Each of its thirteen properties reads and writes its
 * own private field with no check, conversion or side effect, so whatever a caller assigns comes
 * back unchanged. Ten values are strings, which stay null until set, and three are ints, which
 * start at 0.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentPaperParamSchema
    {
        private string __paramId;
        private string __paperId;
        private string __paramCode;
        private string __paramTitle;
        private string __paramDescription;
        private string __paramLink;
        private string __refrenceId;
        /// <summary>
        /// Weightage is kept as text, so any arithmetic on it needs a parse by the caller. A null
        /// or non-numeric value is stored without complaint.
        /// </summary>
        private string __weightage;
        private string __correctChoice;
        private string __companyId;
        /// <summary>
        /// PlanId, StageId and SectionId are ints while the ids above are strings. An unset one
        /// therefore reads 0 rather than null, and a caller cannot tell a 0 set on purpose from one
        /// never set.
        /// </summary>
        private int __PlanId;
        private int __StageId;
        private int __SectionId;


        /// <summary>
        /// The public name differs from the field it wraps: PaperParamId reads and writes
        /// __paramId.
        /// </summary>
        public string PaperParamId
        {
            get { return __paramId; }
            set { __paramId = value; }
        }
        public string paperId
        {
            get { return __paperId; }
            set { __paperId = value; }
        }
        public string paramCode
        {
            get { return __paramCode; }
            set { __paramCode = value; }
        }
        public string ParamTitle
        {
            get { return __paramTitle; }
            set { __paramTitle = value; }
        }
        public string ParamDescription
        {
            get { return __paramDescription; }
            set { __paramDescription = value; }
        }
        public string ParamLink
        {
            get { return __paramLink; }
            set { __paramLink = value; }
        }
        public string RefrenceId
        {
            get { return __refrenceId; }
            set { __refrenceId = value; }
        }
        public string Weightage
        {
            get { return __weightage; }
            set { __weightage = value; }
        }
        public string CorrectChoice
        {
            get { return __correctChoice; }
            set { __correctChoice = value; }
        }
        public string CompanyID
        {
            get { return __companyId; }
            set { __companyId = value; }
        }
        public int PlanId
        {
            get { return __PlanId; }
            set { __PlanId = value; }
        }
        public int StageId
        {
            get { return __StageId; }
            set { __StageId = value; }
        }
        public int SectionId
        {
            get { return __SectionId; }
            set { __SectionId = value; }
        }
    }  
}
