/*
 * Checks that an assessment plan section has a title before creating or updating it, and otherwise
 * passes requests to the plan section data object. The stage-based reads, for sections and for
 * their weightage, use its IDBAssessmentPlanSection view.
 */
using System;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    class AssessmentPlanSection : IBLAssessmentPlanSection
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _assessmentsection = PerformanceDataFactory.GetAssesmentPlanSection();
            // With as, a master of another type gives null, and reading Title then throws
            // NullReferenceException instead of the validation message.
            AssessmentPlanSectionSchema _bo = _envelope.GetMaster() as AssessmentPlanSectionSchema;
            // Only an exactly empty title is rejected. A title of spaces passes, unlike the
            // trimmed checks used for define-target attachments.
            if (_bo.Title == "") { throw new Exception("Section title cannot be empty"); }
            return _assessmentsection.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _assessmentsection = PerformanceDataFactory.GetAssesmentPlanSection();
            AssessmentPlanSectionSchema _bo = _envelope.GetMaster() as AssessmentPlanSectionSchema;
            if (_bo.Title == "") { throw new Exception("Section title cannot be empty"); }
            return _assessmentsection.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _assessmentsection = PerformanceDataFactory.GetAssesmentPlanSection();
            return _assessmentsection.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _assessmentsection = PerformanceDataFactory.GetAssesmentPlanSection();
            return _assessmentsection.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _assessmentsection = PerformanceDataFactory.GetAssesmentPlanSection();
            // RecordStatus.All is sent regardless of _status.
            return _assessmentsection.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetPlanSectionByStageID(IEnvelope _envelope)
        {
            IDBAssessmentPlanSection _assessmentsection = PerformanceDataFactory.GetAssesmentPlanSection() as IDBAssessmentPlanSection;
            return _assessmentsection.GetPlanSectionByStageID(_envelope);
        }      

        /// <summary>
        /// Uses the same stage filter as GetPlanSectionByStageID, but a separate data method serves
        /// it for weightage.
        /// </summary>
        public IEnvelope GetPlanSecWeightageByStageID(IEnvelope _envelope)
        {
            IDBAssessmentPlanSection _assessmentsection = PerformanceDataFactory.GetAssesmentPlanSection() as IDBAssessmentPlanSection;
            return _assessmentsection.GetPlanSecWeightageByStageID(_envelope);
        }
    }
}
