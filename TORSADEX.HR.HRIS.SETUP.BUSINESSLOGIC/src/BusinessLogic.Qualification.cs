namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.DATA;

    /// <summary>
    /// Business rules for qualifications; each write is validated before it reaches the data layer.
    /// </summary>
    internal class Qualification : IBLQualification
    {
        #region IBLQualification Members

        /// <summary>
        ///  Defines an interface to ask the business layer for insertion
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetQualification();
            QualificationSchema objSchema = (QualificationSchema)_envelope.GetMaster();
            validate(objSchema);
            // The ID is assigned after validation, so a failed validation leaves the schema
            // unchanged.
            objSchema.QualificationID = System.Guid.NewGuid().ToString();
            return cruOper.Create(_envelope);
        }

        /// <summary>
        /// Defines an interface to ask the business layer for editing
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetQualification();
            QualificationSchema objSchema = (QualificationSchema)_envelope.GetMaster();
            validate(objSchema);
            return cruOper.Update(_envelope);
        }

        /// <summary>
        /// Defines an interface to ask the business layer for removal
        /// Currently we change the status to dead
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetQualification();
            return cruOper.Delete(_envelope);
        }

        /// <summary>
        /// Retrieve the record against the given id
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetQualification();
            return cruOper.SelectByID(_envelope);
        }

        /// <summary>
        /// Get all records against the given RecordStatus
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetQualification();
            // The status argument is ignored; only Live records are returned.
            return cruOper.SelectAll(RecordStatus.Active);
        }

        public string GetQualificationIDbyName(string Name)
        {
            IDBQualification objcruoper = (IDBQualification)SetupDataFactory.GetQualification();
            return objcruoper.SelectQualificationIDbyName(Name);
        }
        /// <summary>
        /// Validates the schema.
        /// </summary>
        /// <param name="_schema">The _schema.</param>
        private void validate(QualificationSchema _schema)
        {
            if (_schema.QualificationCode.Trim() == string.Empty)
            {
                throw new System.Exception("Code cannot be empty");
            }
            // Runs only after the blank check, so it never receives an empty code.
            Utilities.CheckCode(_schema.QualificationCode);
            if (_schema.QualificationTitle.Trim() == string.Empty)
            {
                throw new System.Exception("Title cannot be empty");
            }

            if (_schema.QualificationType.Trim() == string.Empty)
            {
                throw new System.Exception("Qualification Type cannot be empty");
            }

            // The level ID is not trimmed, so blanks pass; null is tested second but Equals on
            // string handles null, so no exception.
            if (_schema.QualificationLevelID == string.Empty || _schema.QualificationLevelID == null)
            {
                throw new System.Exception("Please select Qualification Level");
            }

        }

        public int GetMaxCode()
        {
            IDBQualification cruOper = (IDBQualification)SetupDataFactory.GetQualification();
            return cruOper.SelectMaxCode();
        }
        #endregion
    }
}
