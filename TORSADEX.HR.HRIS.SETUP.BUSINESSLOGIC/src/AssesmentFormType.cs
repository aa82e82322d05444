/*
 * Business-logic layer for assessment form type records: each call fetches a fresh data object
 * from SetupDataFactory and forwards the envelope to it. Insert and Edit first pull the master
 * schema out of the envelope and run validate, which throws before any data call when a required
 * field is blank, so nothing is written for a rejected record. Remove, GetByID and GetAll pass the
 * envelope or status straight through.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class AssesmentFormType : IBLOperations
    {
        #region IBLOperations Members
        public int Insert(IEnvelope _envelope)
        {
            AssesmentFormTypeSchema AssesmentFormTypeSchema = (AssesmentFormTypeSchema)_envelope.GetMaster();
            ICRUDOperations _ICrud = SetupDataFactory.GetAssesmentFormType();
            // The new ID is set on the schema before validation, so a record that fails validate
            // still carries the generated ID on the caller's object.
            AssesmentFormTypeSchema.AssesmentFormTypeID = Guid.NewGuid().ToString();
            validate(AssesmentFormTypeSchema);
            return _ICrud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetAssesmentFormType();
            AssesmentFormTypeSchema AssesmentFormTypeSchema = (AssesmentFormTypeSchema)_envelope.GetMaster();
            validate(AssesmentFormTypeSchema);
            return _ICrud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetAssesmentFormType();
            return _ICrud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetAssesmentFormType();
            return _ICrud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetAssesmentFormType();
            return _ICrud.SelectAll(_status); 
        }

        #endregion

        /// <summary>
        /// Checks code, title and nature in that order and stops at the first blank or
        /// whitespace-only one; a null field throws NullReferenceException from Trim instead of one
        /// of these messages.
        /// </summary>
        private void validate(AssesmentFormTypeSchema _schema)
        {
            if (_schema.AssesmentFormTypeCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.AssesmentFormTypeCode);
            if (_schema.AssesmentFormTypeTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
            if (_schema.AssesmentFormTypeNature.Trim() == "")
            {
                throw new Exception("Nature cannot be empty");
            }
        }
    }
}
