/*
 * Gives the screens their performance business objects, one static method per entity. Several of
 * the classes returned are declared without public, among them AssessmentDefineTarget,
 * AssessmentPlanSection, HRAction and ProposeCompensation. Outside this assembly, these methods
 * are the only way to reach them. Callers see only the interface named in the return type.
 */
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Each call returns a new business object, so no state is shared between callers; results are
    /// typed with the interface the screens assign them to.
    /// </summary>
    public static class PerformanceBLFactory
    {
        public static IBLAssessmentPlan GetAssessmentPlan()
        {
            return new AssessmentPlan();
        }

        /// <summary>
        /// GetAssessmentPlaneStage is the accessor for AssessmentPlanStage, and callers must use
        /// that spelling.
        /// </summary>
        public static IBLAssessmentPlanStage GetAssessmentPlaneStage()
        {
            return new AssessmentPlanStage();
        }

        /// <summary>
        /// The method name keeps the spelling Assesment, matching the data factory's
        /// GetAssesmentPlanSection.
        /// </summary>
        public static IBLAssessmentPlanSection GetAssesmentPlanSection()
        {
            return new AssessmentPlanSection();
        }

        public static IBLAssessmentPaperParam GetAssessmentPaperParam()
        {
            return new AssessmentPaperParam();
        }

        public static IBLAssessmentPlanRules GetAssessmentPlanRule()
        {
            return new AssessmentPlanRule();
        }
        public static IBLAssessmentPlanEmpGrade GetAssessmentPlanEmpGrade()
        {
            return new AssessmentPlanEmpGrade();
        }

        public static IBLAssessmentPlanEmpJD GetAssessmentPlanEmpJD()
        {
            return new AssessmentPlanEmpJD();
        }
                
        /// <summary>
        /// Paper types, papers, parameters, reports, task management and define-target are returned
        /// as plain IBLOperations, so callers get only the shared operations unless they cast.
        /// </summary>
        public static IBLOperations GetAssessmentPaperType()
        {
            return new AssessmentPaperType();
        }      

        public static IBLOperations GetAssessmentPaper()
        {
            return new AssessmentPaper();
        }

        public static IBLTargetTemplate GetTargetTemplate()
        {
            return new TargetTemplate();
        }

        public static IBLObjectives GetObjectives()
        {
            return new Objectives();
        }

        public static IBLHRAction GetHRAction()
        {
            return new HRAction();
        }

        /// <summary>
        /// The method names and class names differ for scheduling: GetSchedule creates
        /// AssessmentSchedule, and GetScheduleEvaluation creates ScheduledEvaluations.
        /// </summary>
        public static IBLSchedule GetSchedule()
        {
            return new AssessmentSchedule();
        }

        public static IBLScheduleDetail GetScheduleDetail()
        {
            return new AssessmentScheduleDetail();
        }

        public static IBLScheduleAssessor GetScheduleAssessor() { return new ScheduleAssessor(); }
        public static IBLScheduledEvaluation GetScheduleEvaluation() { return new ScheduledEvaluations(); }
        public static IBLOperations GetAssessmentParam()
        {
            return new AssessmentParam();
        }

        public static IBLAssessmentPaperScale GetAssessmentPaperScale()
        {
            return new AssessmentPaperScale();
        }

        public static IBLAssessmentSummary GetAssessmentSummary()
        {
            return new AssessmentSummary();
        }

        public static IBLAssessmentStage GetAssessmentStage()
        {
            return new AssessmentStage();
        }

        public static IBLAssessmentComments GetAssessmentComments()
        {
            return new AssessmentComments();
        }

        public static IBLAssessment GetAssessment()
        {
            return new Assessment();
        }

        public static IBLAssessmentSection GetAssessmentSection()
        {
            return new AssessmentSection();
        }

        public static IBLOperations GetReports()
        {
            return new Reports();
        }

        public static IBLProposeCompensation GetProposeCompensation()
        {
            return new ProposeCompensation();
        }

        public static IBLAssessmentEvidence GetAssessmentEvidence()
        {
            return new AssessmentEvidence();
        }

        public static IBLOperations GetTaskManagement()
        {
            return new TaskManagement();
        }

        /// <summary>
        /// AssessmentDefineTarget implements IBLDefineTargetAttachment, but the IBLOperations
        /// return type hides members beyond the shared ones, such as GetByParamID, until the caller
        /// casts.
        /// </summary>
        public static IBLOperations GetAssessmentDefineTarget()
        {
            return new AssessmentDefineTarget();
        }

        /// <summary>
        /// BellCurve follows the same pattern, with a new instance per call returned through
        /// IBLBellCurve.
        /// </summary>
        public static IBLBellCurve GetBellCurve() { return new BellCurve(); }

    }

}
