using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Each call returns a new business object, so no state is shared between callers; results are
    /// typed IBLOperations and must be cast to reach the specific interface methods.
    /// </summary>
    public static class PerformanceBLFactory
    {
        public static IBLOperations GetAssessmentPlan()
        {
            return new AssessmentPlan();
        }

        /// <summary>
        /// The method name differs in spelling from the class it creates; callers depend on the
        /// name exactly as written.
        /// </summary>
        public static IBLOperations GetAssessmentPlaneStage()
        {
            return new AssessmentPlanStage();
        }

        /// <summary>
        /// The "Assesment" spelling is part of the public name and must match callers.
        /// </summary>
        public static IBLOperations GetAssesmentPlanSection()
        {
            return new AssessmentPlanSection();
        }

        public static IBLOperations GetAssessmentPaperParam()
        {
            return new AssessmentPaperParam();
        }

        public static IBLOperations GetAssessmentPlanRule()
        {
            return new AssessmentPlanRule();
        }
        public static IBLOperations GetAssessmentPlanEmpGrade()
        {
            return new AssessmentPlanEmpGrade();
        }

        public static IBLOperations GetAssessmentPlanEmpJD()
        {
            return new AssessmentPlanEmpJD();
        }
                
        public static IBLOperations GetAssessmentPaperType()
        {
            return new AssessmentPaperType();
        }      

        public static IBLOperations GetAssessmentPaper()
        {
            return new AssessmentPaper();
        }

        public static IBLOperations GetTargetTemplate()
        {
            return new TargetTemplate();
        }

        public static IBLOperations GetObjectives()
        {
            return new Objectives();
        }

        public static IBLOperations GetHRAction()
        {
            return new HRAction();
        }

        public static IBLOperations GetSchedule()
        {
            return new AssessmentSchedule();
        }

        public static IBLOperations GetScheduleDetail()
        {
            return new AssessmentScheduleDetail();
        }

        /// <summary>
        /// One-line factories behave exactly like the longer ones above.
        /// </summary>
        public static IBLOperations GetScheduleAssessor() { return new ScheduleAssessor(); }
        public static IBLOperations GetScheduleEvaluation() { return new ScheduledEvaluations(); }
        public static IBLOperations GetAssessmentParam()
        {
            return new AssessmentParam();
        }

        public static IBLOperations GetAssessmentPaperScale()
        {
            return new AssessmentPaperScale();
        }

        public static IBLOperations GetAssessmentSummary()
        {
            return new AssessmentSummary();
        }

        public static IBLOperations GetAssessmentStage()
        {
            return new AssessmentStage();
        }

        public static IBLOperations GetAssessmentComments()
        {
            return new AssessmentComments();
        }

        public static IBLOperations GetAssessment()
        {
            return new Assessment();
        }

        public static IBLOperations GetAssessmentSection()
        {
            return new AssessmentSection();
        }

        public static IBLOperations GetReports()
        {
            return new Reports();
        }

        public static IBLOperations GetProposeCompensation()
        {
            return new ProposeCompensation();
        }

        public static IBLOperations GetAssessmentEvidence()
        {
            return new AssessmentEvidence();
        }

        public static IBLOperations GetTaskManagement()
        {
            return new TaskManagement();
        }

        /// <summary>
        /// Returns the define-target attachment rules, which are separate from the
        /// AssessmentEvidence object returned above.
        /// </summary>
        public static IBLOperations GetAssessmentDefineTarget()
        {
            return new AssessmentDefineTarget();
        }

        public static IBLOperations GetBellCurve() { return new BellCurve(); }

    }

}
