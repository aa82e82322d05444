/*
 * Describes one scoring rule of an assessment plan: a score band given by MinScore and MaxScore,
 * increment amounts, and a set of Is* flags named for outcomes such as promotion, training, job
 * confirmation, probation extension and declining the job. Every value except StageScore is a
 * string held in a private field, and each is set and returned unchanged with no checks.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentPlanRuleSchema
    {
        private string _Id;
        private string _cmpId;
        private string _planId;
        private string _entity;
        private string _minScore;
        private string _maxScore;
        private string _incrementPer;
        private string _incrementAbs;
        private string _isIncrement;
        private string _isPromotion;
        private string _isTraining;
        private string _isConfirmJob;
        private string _isExtendProb;
        private string _isDeclineJob;
        private double _stageScore;

        public string ID
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string CompanyID
        {
            get { return _cmpId; }
            set { _cmpId = value; }
        }

        public string PlanId
        {
            get { return _planId; }
            set { _planId = value; }
        }

        public string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        /// <summary>
        /// MinScore and MaxScore are text, so a band test must parse them first: compared as
        /// strings, "100" sorts before "90". Nothing here checks that MinScore is not above
        /// MaxScore.
        /// </summary>
        public string MinScore
        {
            get { return _minScore; }
            set { _minScore = value; }
        }

        public string MaxScore
        {
            get { return _maxScore; }
            set { _maxScore = value; }
        }

        /// <summary>
        /// IncrementPercentage and IncrementAbsolute are separate fields, and both can be set; this
        /// class does not choose between them.
        /// </summary>
        public string IncrementPercentage
        {
            get { return _incrementPer; }
            set { _incrementPer = value; }
        }

        public string IncrementAbsolute
        {
            get { return _incrementAbs; }
            set { _incrementAbs = value; }
        }

        public string IsIncrement
        {
            get { return _isIncrement; }
            set { _isIncrement = value; }
        }

        public string IsPromotion
        {
            get { return _isPromotion; }
            set { _isPromotion = value; }
        }

        public string IsTraining
        {
            get { return _isTraining; }
            set { _isTraining = value; }
        }

        public string IsConfirmJob
        {
            get { return _isConfirmJob; }
            set { _isConfirmJob = value; }
        }

        public string IsExtendProbation
        {
            get { return _isExtendProb; }
            set { _isExtendProb = value; }
        }

        public string IsDeclineJob
        {
            get { return _isDeclineJob; }
            set { _isDeclineJob = value; }
        }

        /// <summary>
        /// StageScore is the only numeric property, a double that reads 0 until assigned, while the
        /// string fields read null.
        /// </summary>
        public double StageScore
        {
            get { return _stageScore; }
            set { _stageScore = value; }
        }
    }
}
