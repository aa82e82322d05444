/*
 * A static factory for the performance module's data handlers: each public method takes no
 * arguments and returns a newly constructed handler, typed as an interface instead of its concrete
 * class. The class holds no fields, so calls share no state, may come in any order, and no two
 * callers ever get the same object. Handlers such as TargetTemplateRules are internal, so code in
 * other assemblies can reach them only through these methods. Callers then run the handler's
 * Create, Update, Delete or select methods themselves.
 */
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Hands out a fresh data handler on every call, so handlers are never shared between callers.
    /// </summary>
    public static class PerformanceDataFactory
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Each getter returns the concrete handler typed as ICRUDOperations; callers cast to the
        /// specific IDB interface to reach its extra methods.
        /// </summary>
        public static ICRUDOperations GetAssesmentPlan()
        {
            // The return type is the interface, so the class behind a getter can be swapped for
            // another ICRUDOperations implementation without changing any caller.
            return new AssessmentPlan();
        }

        public static ICRUDOperations GetAssessmentPlaneStage()
        {
            return new AssessmentPlanStage();
        }

        public static ICRUDOperations GetAssesmentPlanSection()
        {
            return new AssessmentPlanSection();
        }

        public static ICRUDOperations GetPlanRule()
        {
            return new AssessmentPlanRule();
        }

        public static ICRUDOperations GetPlanEmpGrade()
        {
            return new AssessmentPlanEmpGrade();
        }

        public static ICRUDOperations GetPlanEmpJD()
        {
            return new AssessmentPlanEmpJD();
        }

        public static ICRUDOperations GetAssesmentPaper()
        {
            return new AssessmentPaper();
        }

        public static ICRUDOperations GetAssesmentPaperType()
        {
            return new AssessmentPapertype();
        }

        public static ICRUDOperations GetAssessmentPaperParam()
        {
            return new AssessmentPaperParam();
        }

        public static ICRUDOperations GetTargetTemplate()
        {
            return new TargetTemplate();
        }

        public static ICRUDOperations GetTargetTemplateRules()
        {
            // The handler built here implements IDBTargetTemplateRules; callers cast the result to
            // that interface to reach GetMaxRuleId and GetRulesByTemplateID. The usual order for a
            // new rule is GetMaxRuleId first, then Create with that id.
            return new TargetTemplateRules();
        }

        public static ICRUDOperations GetObjectives()
        {
            return new Objectives();
        }

        public static ICRUDOperations GetObjtDetail()
        {
            return new ObjtDetail();
        }

        public static ICRUDOperations GetObjtDtSection()
        {
            return new ObjtDtSection();
        }

        public static ICRUDOperations GetReports()
        {
            return new Reports();
        }

        public static ICRUDOperations GetHRAction()
        {
            return new HRAction();
        }

        public static ICRUDOperations GetSchedule()
        {
            return new AssessmentSchedule();
        }

        public static ICRUDOperations GetScheduleDetail()
        {
            return new AssessmentScheduleDetail();
        }

        /// <summary>
        /// ScheduleAssessor is public, so it can also be created directly; the other handlers come
        /// from here.
        /// </summary>
        public static ICRUDOperations GetScheduleAssessor()
        {
            return new ScheduleAssessor();
        }
        public static ICRUDOperations GetScheduleEvaluation()
        {
            return new ScheduledEvaluations();
        }

        public static ICRUDOperations GetAssessment()
        {
            return new Assessment();
        }

        /// <summary>
        /// Only this getter returns a specific interface, IDBAssessmentComments, instead of
        /// ICRUDOperations, so its callers need no cast.
        /// </summary>
        public static IDBAssessmentComments GetAssessmentComments()
        {
            return new AssessmentComments();
        }

        public static ICRUDOperations GetAssessmentPaperScale()
        {
            return new AssessmentPaperScale();
        }

        public static ICRUDOperations GetAssessmentParam()
        {
            return new AssessmentParam();
        }

        public static ICRUDOperations GetAssessmentSection()
        {
            return new AssessmentSection();
        }

        public static ICRUDOperations GetAssessmentStage()
        {
            return new AssessmentStage();
        }

        public static ICRUDOperations GetAssessmentSummary()
        {
            return new AssessmentSummary();
        }

        public static ICRUDOperations GetTaskManagement()
        {
            return new TaskManagement();
        }

        public static ICRUDOperations GetProposeCompensation()
        {
            return new ProposeCompensation();
        }

        public static ICRUDOperations GetAssessmentEvidence()
        {
            return new AssessmentEvidence();
        }

        /// <summary>
        /// AssessmentDefineTarget is internal, so code outside this assembly can only reach it
        /// through this method.
        /// </summary>
        public static ICRUDOperations GetAssessmentDefineTarget()
        {
            return new AssessmentDefineTarget();
        }

        public static ICRUDOperations GetBellCurve()
        {
            // The caller owns the handler it gets and decides how long to keep it; dropping it
            // loses nothing, because a later call builds an equal new one.
            return new BellCurve();
        }
        #endregion
    }
}
