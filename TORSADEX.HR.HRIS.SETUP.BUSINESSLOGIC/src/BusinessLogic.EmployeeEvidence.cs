namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.DATA;

    /// <summary>
    /// Business rules for employee evidence documents; every write is validated first.
    /// </summary>
    internal class EmployeeEvidence : IBLEmployeeEvidence
    {
        #region IBLEmployeeEvidence Members

        /// <summary>
        ///  Defines an interface to ask the business layer for insertion
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeEvidence();
            EmployeeEvidenceSchema objSchema = (EmployeeEvidenceSchema)_envelope.GetMaster();
            validate(objSchema);
            return cruOper.Create(_envelope);
        }

        /// <summary>
        /// Defines an interface to ask the business layer for editing
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeEvidence();
            EmployeeEvidenceSchema objSchema = (EmployeeEvidenceSchema)_envelope.GetMaster();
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
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeEvidence();
            return cruOper.Delete(_envelope);
        }

        /// <summary>
        /// Retrieve the record against the given id
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeEvidence();
            return cruOper.SelectByID(_envelope);
        }

        /// <summary>
        /// Get all records against the given RecordStatus
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeEvidence();
            // The status argument is ignored; only Live records are returned.
            return cruOper.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        /// Validates the schema.
        /// </summary>
        /// <param name="_schema">The _schema.</param>
        private void validate(EmployeeEvidenceSchema _schema)
        {
            // All four fields must be non-blank after trimming; a null field throws a
            // NullReferenceException from Trim instead of these messages.
            if (_schema.EvidenceName.Trim() == string.Empty)
            {
                throw new System.Exception("Evidence Name cannot be empty");
            }
            if (_schema.EvidenceType.Trim() == string.Empty)
            {
                throw new System.Exception("Type cannot be empty");
            }
            if (_schema.EvidenceExt.Trim() == string.Empty)
            {
                throw new System.Exception("Extension cannot be empty");
            }
            if (_schema.EvidenceDescription.Trim() == string.Empty)
            {
                throw new System.Exception("Description cannot be empty");
            }
        }

        /// <summary>
        ///  Retrieve the record against the given id
        /// </summary>
        /// <param name="_refno"></param>
        /// <param name="_empid"></param>
        /// <returns></returns>
        public IEnvelope GetEvidenceById(string _refno, string _empid)
        {
            IDBEmployeeEvidence cruOper = (IDBEmployeeEvidence)SetupDataFactory.GetEmployeeEvidence();
            return cruOper.SelectEvidenceById(_refno, _empid);
        }
        #endregion
    }
}
