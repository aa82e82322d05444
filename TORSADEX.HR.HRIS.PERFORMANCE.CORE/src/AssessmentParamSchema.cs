/*
 * Holds one set of values as settable properties, each backed by a private field that the getter
 * returns and the setter overwrites with no check or conversion. The class has no constructor
 * logic and no methods. A new instance therefore starts with every int and double at 0 and both
 * strings null until a caller assigns them.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentParamSchema
    {
        int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        int assessmentSectionID;
        public int AssessmentSectionID
        {
            get { return assessmentSectionID; }
            set { assessmentSectionID = value; }
        }

        int assessmentPaperParamID;
        public int AssessmentPaperParamID
        {
            get { return assessmentPaperParamID; }
            set { assessmentPaperParamID = value; }
        }

        int assessmentPaperScaleID;
        public int AssessmentPaperScaleID
        {
            get { return assessmentPaperScaleID; }
            set { assessmentPaperScaleID = value; }
        }

        /// <summary>
        /// AssessmentParamWeightage, AssessmentParamScore and PercentRating are stored
        /// independently, and none is computed from the others, so a caller that changes one must
        /// update the rest itself.
        /// </summary>
        double assessmentParamWeightage;
        public double AssessmentParamWeightage
        {
            get { return assessmentParamWeightage; }
            set { assessmentParamWeightage = value; }
        }

        double assessmentParamScore;
        public double AssessmentParamScore
        {
            get { return assessmentParamScore; }
            set { assessmentParamScore = value; }
        }

        int choiceID;
        public int ChoiceID
        {
            get { return choiceID; }
            set { choiceID = value; }
        }

        string remarks;
        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }

        string remarksOthers;
        public string RemarksOthers
        {
            get { return remarksOthers; }
            set { remarksOthers = value; }
        }

        int companyID;
        public int CompanyID
        {
            get { return companyID; }
            set { companyID = value; }
        }

        double percentRating;
        public double PercentRating
        {
            get { return percentRating; }
            set { percentRating = value; }
        }
    }
}
