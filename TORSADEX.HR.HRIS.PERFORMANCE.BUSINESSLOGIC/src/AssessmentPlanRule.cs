/*
 * Guards and forwards assessment plan rules, each of which holds a min/max score band and a
 * compensation increment. Insert and Edit require both scores and reject a row that sets both an
 * increment percentage and an absolute increment, then send the envelope to Create or Update. The
 * other methods hand the request straight to the plan rule data object, using its
 * IDBAssessmentPlanRules view for the plan-specific queries.
 */
using System;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentPlanRule:IBLAssessmentPlanRules
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _assessment = PerformanceDataFactory.GetPlanRule();
            AssessmentPlanRuleSchema _bo = (AssessmentPlanRuleSchema)_envelope.GetMaster();

            // A score counts as missing when it is null or its string form is empty. Zero is
            // accepted because "0" is not empty.
            if (_bo.MinScore == null || _bo.MinScore.ToString() == "") { throw new Exception("Please enter Min. Score"); }
            if (_bo.MaxScore == null || _bo.MaxScore.ToString() == "") { throw new Exception("Please enter Max. Score"); }
            // Every condition must hold for the throw. For example, 5% with an absolute of 1000 is
            // rejected, while 5% with an absolute of 0 passes because the "0" test stops the
            // chain. In effect, at most one of the two increments may be positive.
            if (_bo.IncrementPercentage != null && _bo.IncrementPercentage.ToString() != "" && _bo.IncrementPercentage.ToString() != "0"
                && _bo.IncrementAbsolute != null && _bo.IncrementAbsolute.ToString() != "" && _bo.IncrementAbsolute.ToString() != "0"
                && Convert.ToInt32(_bo.IncrementPercentage) > 0 && Convert.ToInt32(_bo.IncrementAbsolute) > 0)
            { throw new Exception("Please enter Increment % or Increment Amount in each compensation row"); }

            return _assessment.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _assessment = PerformanceDataFactory.GetPlanRule();
            AssessmentPlanRuleSchema _bo = (AssessmentPlanRuleSchema)_envelope.GetMaster();
            if (_bo.MinScore == null || _bo.MinScore.ToString() == "") { throw new Exception("Please enter Min. Score"); }
            if (_bo.MaxScore == null || _bo.MaxScore.ToString() == "") { throw new Exception("Please enter Max. Score"); }
            // Edit skips Insert's null, empty and "0" string checks and relies only on both
            // converted values being above zero.
            if (Convert.ToInt32(_bo.IncrementPercentage) > 0 && Convert.ToInt32(_bo.IncrementAbsolute) > 0)
                        { throw new Exception("Please enter Increment % or Increment Amount in each compensation row"); }
            return _assessment.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _assessment = PerformanceDataFactory.GetPlanRule();
            return _assessment.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _assessment = PerformanceDataFactory.GetPlanRule();
            return _assessment.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _assessment = PerformanceDataFactory.GetPlanRule();
            // The status argument is not used, and RecordStatus.All is always requested.
            return _assessment.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetPlanRuleByPlanID(IEnvelope _envelope)
        {
            // The plan-specific queries need the IDBAssessmentPlanRules view of the same data
            // object that the base operations use.
            IDBAssessmentPlanRules _assessment = (IDBAssessmentPlanRules)PerformanceDataFactory.GetPlanRule();
            return _assessment.GetPlanRuleByPlanID(_envelope);
        }

        public IEnvelope GetRestrictSchedule(string pln_id)
        {
            IDBAssessmentPlanRules _assessment = (IDBAssessmentPlanRules)PerformanceDataFactory.GetPlanRule();
            return _assessment.GetRestrictSchedule(pln_id);
        }

        public IEnvelope GetPlanRuleByPlanIdAndScore(IEnvelope _envelope)
        {
            IDBAssessmentPlanRules _assessment = PerformanceDataFactory.GetPlanRule() as IDBAssessmentPlanRules;
            return _assessment.GetPlanRuleByPlanIdAndScore(_envelope);
        }
    }
}
