/*
 * Handles grade records in the same way. Each method asks SetupDataFactory.GetGrade for a data
 * object, and Insert and Edit validate the GradeSchema from the envelope's master before passing
 * the envelope to Create or Update.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Grade : IBLOperations
    {
        #region IBLOperations Members
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetGrade();

            GradeSchema _schema = (GradeSchema)_envelope.GetMaster();
            validate(_schema);
            // Validation runs before the GUID is assigned, so a rejected schema keeps its incoming
            // GradeID. The new ID lands on the master schema that the envelope carries to Create.
            _schema.GradeID = System.Guid.NewGuid().ToString();


            return _data.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetGrade();
            GradeSchema _schema = (GradeSchema)_envelope.GetMaster();
            validate(_schema);
            return _data.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetGrade();
            return _data.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetGrade();
            return _data.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _data = SetupDataFactory.GetGrade();
            return _data.SelectAll(RecordStatus.All);
        }
        #endregion

        #region Helpers
        private void validate(GradeSchema _schema)
        {
            if (_schema.GradeCode.Trim() == "" || _schema.GradeCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            else
            {
                // CheckCode runs only after the code is known to be non-blank. Any exception it
                // raises stops Insert or Edit before the data layer is called.
                Utilities.CheckCode(_schema.GradeCode);
            }
            if (_schema.GradeTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        #endregion
    }
}
