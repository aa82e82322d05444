/*
 * Business rules for job title records. The CRUD methods fetch a data-layer object from
 * SetupDataFactory and forward the envelope, validating the JobTitleSchema in the master slot
 * before Insert and Edit write it. The two lookup methods cast the same factory object to
 * IDBJobTitle to reach queries outside ICRUDOperations.
 */
using System;

//custom namespace
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class JobTitle : IBLJobTitle
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetJobTitle();
            JobTitleSchema l_JobTitle = (JobTitleSchema)_envelope.GetMaster();
            // The ID is set on the envelope's schema before validate, so Create receives it even
            // though validation follows.
            l_JobTitle.JobTitleID = Guid.NewGuid().ToString();
            validate(l_JobTitle);
            return l_crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetJobTitle();
            JobTitleSchema l_JobTitle = (JobTitleSchema)_envelope.GetMaster();
            validate(l_JobTitle);
            return l_crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetJobTitle();
            return l_crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetJobTitle();
            return l_crud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetJobTitle();
            return l_crud.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        /// Blank means empty after Trim, so " " fails; a null field throws NullReferenceException
        /// instead of the message. The code check runs between the two blank checks.
        /// </summary>
        private void validate(JobTitleSchema _schema)
        {
            if (_schema.JobTitleCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.JobTitleCode);

            if (_schema.JobTitleTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #endregion

        #region IBLJobTitle Members

        public string GetJobTitleIDbyName(string Name)
        {
            // The cast throws InvalidCastException if the factory's object does not implement
            // IDBJobTitle; the name is passed through unchanged.
            IDBJobTitle l_IDB = (IDBJobTitle)SetupDataFactory.GetJobTitle();
            return l_IDB.SelectJobTitleIDbyName(Name);
        }

        public int GetMaxCode()
        {
            // The data layer's result is returned as is; nothing here derives or increments it.
            IDBJobTitle l_IDBJT = (IDBJobTitle)SetupDataFactory.GetJobTitle();
            return l_IDBJT.SelectMaxCode();
        }

        #endregion
    }
}
