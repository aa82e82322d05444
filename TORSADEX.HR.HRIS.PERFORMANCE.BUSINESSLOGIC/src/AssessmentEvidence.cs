/*
 * Business-layer gateway for assessment evidence records. Each call asks PerformanceDataFactory
 * for the evidence data object, forwards the envelope to it, and returns whatever count or
 * envelope the data layer gives back. Insert and Edit first take the master schema out of the
 * envelope and run validate, so a record with a blank name, type or extension stops with an
 * exception before any write is attempted. The class holds no fields, so calls share no state and
 * may come in any order.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to this assembly.
    /// </summary>
    class AssessmentEvidence: IBLAssessmentEvidence
    {
        #region IBLOperations Members

        public int Insert( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssessmentEvidence();
            AssessmentEvidenceSchema _schema = (AssessmentEvidenceSchema)_envelope.GetMaster();

            validate(_schema);
            return db.Create( _envelope );
        }

        public int Edit( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssessmentEvidence();
            AssessmentEvidenceSchema _schema = (AssessmentEvidenceSchema)_envelope.GetMaster();

            validate(_schema);
            return db.Update( _envelope );
        }

        public int Remove( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssessmentEvidence();
            return db.Delete( _envelope );
        }

        public IEnvelope GetByID( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssessmentEvidence();
            return db.SelectByID( _envelope );
        }

        public IEnvelope GetByParamID(int PID)
        {
            IDBAssessmentEvidence db = (IDBAssessmentEvidence)PerformanceDataFactory.GetAssessmentEvidence();
            return db.SelectByParamID(PID);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssessmentEvidence();
            return db.SelectAll( RecordStatus.Active );
        }

        /// <summary>
        /// Trimming first means whitespace-only values such as "   " count as empty. Fields are
        /// checked in the order name, type, extension, so only the first failing field's message is
        /// thrown.
        /// </summary>
        private void validate(AssessmentEvidenceSchema _schema)
        {
            if (_schema.EvidenceName.Trim() == "")
                throw new System.Exception("Evidence Name cannot be empty");
            if (_schema.EvidenceType.Trim() == "")
                throw new System.Exception("Type cannot be empty");
            if (_schema.EvidenceExt.Trim() == "")
                throw new System.Exception("Extension cannot be empty");
        }

        #endregion
    }
}
