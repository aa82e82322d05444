/*
 * Business-logic entry point for employee reference evidence records. Each method fetches the
 * evidence data object from SetupDataFactory and forwards the envelope or keys to it. Insert and
 * Edit first cast the envelope's master to EmpReferenceEvidenceSchema and run validate, so a
 * record with a blank field never reaches the data layer. Remove and the reads pass straight
 * through, and the two extra lookups cast the factory result to IDBEmpReferenceEvidence to reach
 * methods outside the common operations.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class EmpReferenceEvidence : IBLEmpReferenceEvidence
    {
        #region IBLOperations Members

        /// <summary>
        /// Employee Reference Evidence File Insert based on EmpReferenceEvidenceSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Insert(IEnvelope _envelope)
        {
           
            var openrations = SetupDataFactory.GetEmpReferenceEvidence();           
            // The cast throws InvalidCastException when the master is another schema type.
            // validate must come before Create so that blank fields are rejected without any
            // database call.
            EmpReferenceEvidenceSchema _schema = (EmpReferenceEvidenceSchema)(_envelope.GetMaster());
            validate(_schema);
            return openrations.Create(_envelope);
        }

        /// <summary>
        /// EmpReferenceEvidence Edit based on EmpReferenceEvidenceSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Edit(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetEmpReferenceEvidence();
            EmpReferenceEvidenceSchema _schema = (EmpReferenceEvidenceSchema)_envelope.GetMaster();
            validate(_schema);
            return openrations.Update(_envelope);
        }

        /// <summary>
        /// Deletes with no validation at all; the data layer's count is returned unchanged.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            var operations = SetupDataFactory.GetEmpReferenceEvidence();
            return operations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            var _operations = SetupDataFactory.GetEmpReferenceEvidence();
            return _operations.SelectByID(_envelope);
        }


        /// <summary>
        /// The _status argument is ignored; RecordStatus.All is always passed.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            var _operations = SetupDataFactory.GetEmpReferenceEvidence();
            return _operations.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Checks the four text fields in this order and throws on the first one that is empty
        /// after trimming, so "   " counts as empty. A null field makes Trim throw
        /// NullReferenceException before any of these messages is reached.
        /// </summary>
        private void validate(EmpReferenceEvidenceSchema _schema)
        {
            if (_schema.EvidenceName.Trim() == "") throw new Exception("Evidence Name cannot be empty");
            if (_schema.EvidenceType.Trim() == "") throw new Exception("Type cannot be empty");
            if (_schema.EvidenceExt.Trim() == "") throw new Exception("Extension cannot be empty");
            if (_schema.EvidenceDescription.Trim() == "") throw new Exception("Description cannot be empty");
        }

        #endregion


        #region IBLEmpReferenceEvidence Members

        public IEnvelope GetEvidenceById(string _refno, string _empid)
        {
            // The cast exposes the evidence-specific query and throws InvalidCastException if the
            // factory object lacks that interface. The two string keys are passed through with no
            // checks.
            IDBEmpReferenceEvidence _operations = (IDBEmpReferenceEvidence)(SetupDataFactory.GetEmpReferenceEvidence());
            return _operations.SelectEvidenceById(_refno, _empid);
        }

        public int RemoveByEmpIdAndRefId(IEnvelope _envelope)
        {
            IDBEmpReferenceEvidence _operations = (IDBEmpReferenceEvidence)(SetupDataFactory.GetEmpReferenceEvidence());
            // Returns the data layer's count unchanged; nothing in the envelope is inspected
            // first.
            return _operations.DeleteByEmpIDAndRefID(_envelope);
        }

        #endregion
    }
}
