/*
 * Business-logic layer for project records, built like the gender one: plain Insert, Edit and
 * Remove forward the envelope to the data object from SetupDataFactory.GetProject after validate
 * checks the master ProjectSchema for inserts and edits. The WithSyncLog methods also read an
 * HRMSSynlogSchema from the envelope's detail and, in one TransactionScope, write the project
 * record, then the sync log entry in a new envelope, committing only when the first write reports
 * more than zero rows. Any exception, including one from validate, reaches the finally block,
 * which disposes the scope without Complete.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Project : IBLProject
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetProject();
            ProjectSchema schema = (ProjectSchema)_envelope.GetMaster();
            // ProjectID is set before validate here but after it in InsertWithSyncLog; either way
            // the value lands on the caller's schema.
            schema.ProjectID = Guid.NewGuid().ToString();
            validate(schema);
            return _ICrud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetProject();
            ProjectSchema schema = (ProjectSchema)_envelope.GetMaster();
            validate(schema);
            return _ICrud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetProject();
            return _ICrud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetProject();
            return _ICrud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetProject();
            return _ICrud.SelectAll(RecordStatus.All); 
        }

        #endregion

        /// <summary>
        /// Code then title; a null field throws NullReferenceException in Trim rather than one of
        /// these messages.
        /// </summary>
        private void validate(ProjectSchema _schema)
        {
            // A code of only whitespace is caught here, before
            // Utilities.CheckCode.
            if (_schema.ProjectCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.ProjectCode);
            if (_schema.ProjectTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }


        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // Opened before the try so that the finally disposes it on every path; without
            // Complete, disposal leaves the writes enlisted in the scope uncommitted.
            TransactionScope _transactionObj = new TransactionScope();

            try
            {


                ICRUDOperations _ICrud = SetupDataFactory.GetProject();
                ProjectSchema projectSchema = (ProjectSchema)_envelope.GetMaster();
                // The cast fails with InvalidCastException if the detail slot holds anything other
                // than an HRMSSynlogSchema, before any write.
                HRMSSynlogSchema synclogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(projectSchema);
                projectSchema.ProjectID = Guid.NewGuid().ToString();
                // Create's return is treated as an affected-row count: above zero goes on to the
                // sync log and commit, zero or less returns 0.
                if (_ICrud.Create(_envelope) > 0)
                {


                    ICRUDOperations _Icrudsync = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopesync = new Envelope();
                    _envelopesync.SetMaster(synclogSchema);


                    // The return value of this Create is not checked; the result is 1 whenever the
                    // project write affected rows.
                    _Icrudsync.Create(_envelopesync);

                    _transactionObj.Complete();
                    _transactionObj.Dispose();

                    return 1;
                }
                else
                {
                    // Ends the scope without Complete, so nothing is committed for this call.
                    _transactionObj.Dispose();
                    return 0;
                }
            }
            finally
            {
                if (_transactionObj != null)
                    _transactionObj.Dispose();
            }

        }

        /// <summary>
        /// Same flow as InsertWithSyncLog except that Update is called and the existing ProjectID
        /// is kept.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            TransactionScope _transactionObj = new TransactionScope();

            try
            {


                ICRUDOperations _ICrud = SetupDataFactory.GetProject();
                ProjectSchema projectSchema = (ProjectSchema)_envelope.GetMaster();
                HRMSSynlogSchema synclogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(projectSchema);

                if (_ICrud.Update(_envelope) > 0)
                {

                    ICRUDOperations _Icrudsync = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopesync = new Envelope();
                    _envelopesync.SetMaster(synclogSchema);


                    _Icrudsync.Create(_envelopesync);

                    _transactionObj.Complete();
                    _transactionObj.Dispose();

                    return 1;
                }
                else
                {
                    _transactionObj.Dispose();
                    return 0;
                }
            }
            finally
            {
                if (_transactionObj != null)
                    _transactionObj.Dispose();
            }

        }

        /// <summary>
        /// No validation here; the envelope goes to Delete as received, and only the sync log
        /// detail is read from it.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            TransactionScope _transactionObj = new TransactionScope();

            try
            {
                ICRUDOperations _ICrud = SetupDataFactory.GetProject();
                HRMSSynlogSchema synclogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                if (_ICrud.Delete(_envelope) > 0)
                {

                    ICRUDOperations _Icrudsync = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopesync = new Envelope();
                    _envelopesync.SetMaster(synclogSchema);


                    _Icrudsync.Create(_envelopesync);

                    _transactionObj.Complete();
                    _transactionObj.Dispose();

                    return 1;
                }
                else
                {
                    _transactionObj.Dispose();
                    return 0;
                }
            }
            finally
            {
                if (_transactionObj != null)
                    _transactionObj.Dispose();
            }

        }
    }
}
