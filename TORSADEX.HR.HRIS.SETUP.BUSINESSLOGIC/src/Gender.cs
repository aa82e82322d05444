/*
 * Business-logic layer for gender records, with two write paths. Plain Insert, Edit and Remove
 * forward the envelope to the data object from SetupDataFactory.GetGender, after validating the
 * master GenderrSchema for inserts and edits. The WithSyncLog variants expect the envelope's
 * detail to hold an HRMSSynlogSchema and, inside one TransactionScope, write the gender record and
 * then, only if that write reports more than zero rows, add the sync log entry through the
 * HRMSSynclog data object. The scope is completed only on that success path.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Gender : IBLGender
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetGender();
            GenderrSchema schema = (GenderrSchema)_envelope.GetMaster();
            // ID is assigned before validation here, while InsertWithSyncLog assigns it after.
            schema.GenderID = Guid.NewGuid().ToString();
            validate(schema);
            return _ICrud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetGender();
            GenderrSchema schema = (GenderrSchema)_envelope.GetMaster();
            validate(schema);
            return _ICrud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetGender();
            return _ICrud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetGender();
            return _ICrud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status) 
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetGender();
            return _ICrud.SelectAll(RecordStatus.All); 
        }
        /// <summary>
        /// Uses the IDBGender interface of the same factory object rather than the generic
        /// SelectAll.
        /// </summary>
        public IEnvelope GetAllGenders()
        {
            IDBGender _Idb = (IDBGender)SetupDataFactory.GetGender();
            return _Idb.SelectAllGenders();
        }
        #endregion

        private void validate(GenderrSchema _schema)
        {
            if (_schema.GenderCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.GenderCode);
            if (_schema.GenderTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #region Other Methods

        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // Created before the try so the finally can dispose it on every path; disposing
            // without Complete is how an exception from validate or either data call ends without
            // committing.
            TransactionScope _transactionObj = new TransactionScope();

            try
            {
                ICRUDOperations _ICrud = SetupDataFactory.GetGender();
                GenderrSchema schema = (GenderrSchema)_envelope.GetMaster();
                // The cast needs GetDetail to hold an HRMSSynlogSchema; anything else throws
                // InvalidCastException before any write.
                HRMSSynlogSchema synclogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(schema);
                schema.GenderID = Guid.NewGuid().ToString();

                if (_ICrud.Create(_envelope) > 0)
                {
                    ICRUDOperations _Icrudsync = SetupDataFactory.GetHRMSSynclog();
                    // A new envelope is built so the sync log schema is its master, since the
                    // incoming envelope's master slot holds the gender record.
                    IEnvelope _envelopesync = new Envelope();
                    _envelopesync.SetMaster(synclogSchema);
                    // The count returned by this Create is not checked; the method returns 1 once
                    // the gender write affected rows.
                    _Icrudsync.Create(_envelopesync);

                    // Complete must come before Dispose for the writes to commit.
                    _transactionObj.Complete();
                    _transactionObj.Dispose();

                    return 1;
                }
                else
                {
                    // Disposing without Complete ends the scope uncommitted, so zero rows from
                    // Create means no sync log and a result of 0.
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
        /// Same flow as InsertWithSyncLog but calls Update and keeps the existing GenderID.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            TransactionScope _transactionObj = new TransactionScope();

            try
            {
                ICRUDOperations _ICrud = SetupDataFactory.GetGender();
                GenderrSchema schema = (GenderrSchema)_envelope.GetMaster();
                HRMSSynlogSchema synclogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(schema);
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
        /// Skips validate and reads only the sync log detail itself; the envelope goes to Delete as
        /// received, and a row count above zero leads to the log entry and commit.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            TransactionScope _transactionObj = new TransactionScope();
            try
            {
                ICRUDOperations _ICrud = SetupDataFactory.GetGender();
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

        /// <summary>
        /// Returns the ID as a string from the data layer's name lookup.
        /// </summary>
        public string GetGenderIDbyName(string Name)
        {
            IDBGender _Idb = (IDBGender)SetupDataFactory.GetGender();
            return _Idb.SelectGenderIDbyName(Name);
        }
        #endregion
    }
}
