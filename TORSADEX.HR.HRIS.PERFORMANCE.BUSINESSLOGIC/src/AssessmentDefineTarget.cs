/*
 * Validates define-target attachment records and forwards them to the performance data layer.
 * Insert and Edit read the envelope's master as a DefineTargetAttachmentSchema and run validate
 * before handing the whole envelope to Create or Update, so an invalid record throws before
 * anything is written. Remove, GetByID and GetAll pass straight through to the same data object.
 * GetByParamID reads from the assessment evidence data object instead.
 */
using System;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    class AssessmentDefineTarget : IBLDefineTargetAttachment
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _AssessmentDefineTarget = PerformanceDataFactory.GetAssessmentDefineTarget();
            // The direct cast throws InvalidCastException if the master is some other schema type.
            DefineTargetAttachmentSchema _schemaobject = (DefineTargetAttachmentSchema)_envelope.GetMaster();

            validate(_schemaobject);

            return _AssessmentDefineTarget.Create(_envelope);
        }


        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _AssessmentDefineTarget = PerformanceDataFactory.GetAssessmentDefineTarget();
            DefineTargetAttachmentSchema _schemaobject = (DefineTargetAttachmentSchema)_envelope.GetMaster();
            
            validate(_schemaobject);            
            
            return _AssessmentDefineTarget.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _AssessmentDefineTarget = PerformanceDataFactory.GetAssessmentDefineTarget();           
            return _AssessmentDefineTarget.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _AssessmentDefineTarget = PerformanceDataFactory.GetAssessmentDefineTarget();            
            return _AssessmentDefineTarget.SelectByID(_envelope);
        }

        /// <summary>
        /// Unlike the other reads, this one queries by parameter id through IDBAssessmentEvidence
        /// rather than through the define-target data object.
        /// </summary>
        public IEnvelope GetByParamID(int PID)
        {
            IDBAssessmentEvidence  _AssessmentEvidence = (IDBAssessmentEvidence )PerformanceDataFactory.GetAssessmentEvidence();
            return _AssessmentEvidence.SelectByParamID(PID);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _AssessmentDefineTarget = PerformanceDataFactory.GetAssessmentDefineTarget();          
            // RecordStatus.All is passed whatever _status holds.
            return _AssessmentDefineTarget.SelectAll(RecordStatus.All);
        }

        private void validate(DefineTargetAttachmentSchema _schema)
        {
            // Trim makes a value of only spaces count as empty. The checks run in order, so only
            // the first failing field is reported: a blank name and a blank type give just the
            // name message.
            if (_schema.EvidenceName.Trim() == "") { throw new Exception("Evidence Name cannot be empty"); }
            if (_schema.EvidenceType.Trim() == "") { throw new Exception("Type cannot be empty"); }
            if (_schema.EvidenceExt.Trim() == "") { throw new Exception("Extension cannot be empty"); }
            
        }
    }
}
