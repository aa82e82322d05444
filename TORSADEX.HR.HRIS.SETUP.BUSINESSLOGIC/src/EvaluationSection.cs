/*
 * Handles create, edit, delete and lookup of evaluation section records. Each method asks
 * SetupDataFactory.GetEvaluationSection for its data object when it starts. Insert and Edit take
 * the EvaluationSectionSchema from the envelope's master, validate it, and then pass the whole
 * envelope, not the schema, to Create or Update. Remove and the lookups go straight to the data
 * layer.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class EvaluationSection : IBLOperations
    {
        #region IBLOperations Members
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetEvaluationSection();

            EvaluationSectionSchema _schema = (EvaluationSectionSchema)_envelope.GetMaster();
            // The new GUID is written onto the master schema before Create sees the envelope, so
            // the stored record carries it, and any ID the caller supplied is replaced.
            _schema.EvaluationSectionID = System.Guid.NewGuid().ToString();

            validate(_schema);
            return _data.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetEvaluationSection();
            EvaluationSectionSchema _schema = (EvaluationSectionSchema)_envelope.GetMaster();
            validate(_schema);
            return _data.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetEvaluationSection();
            return _data.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetEvaluationSection();
            return _data.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _data = SetupDataFactory.GetEvaluationSection();
            return _data.SelectAll(RecordStatus.All);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Throws on the first rule that fails, so an invalid schema never reaches Create or
        /// Update. A code of only spaces, such as "   ", trims to "" and is rejected here.
        /// </summary>
        private void validate(EvaluationSectionSchema _schema)
        {
            if (_schema.EvaluationSectionCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            else
            {
                Utilities.CheckCode(_schema.EvaluationSectionCode);
            }
            if (_schema.EvaluationSectionTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        #endregion
    }
}
