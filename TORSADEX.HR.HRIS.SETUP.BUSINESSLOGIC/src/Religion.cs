/*
 * Validates religion records and forwards them to the data object from
 * SetupDataFactory.GetReligion, with a ReligionSchema expected as the envelope master. New records
 * get a GUID string as ReligionID, and every insert or edit passes validate before touching the
 * data layer. The WithSyncLog methods pair each change with a sync-log row taken from the envelope
 * detail. Both writes share one TransactionScope, so the log is stored only when the religion
 * write reports success, and neither survives a failure.
 */
using System;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Religion : IBLReligion
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetReligion();
            ReligionSchema _schema = (ReligionSchema)_envelope.GetMaster();
            // The GUID is stamped before validation, so even a rejected insert leaves the caller's
            // schema holding a new ID.
            _schema.ReligionID = System.Guid.NewGuid().ToString();
            validate(_schema);
            return _dataObject.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetReligion();
            ReligionSchema _schema = (ReligionSchema)_envelope.GetMaster();
            validate(_schema);
            return _dataObject.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetReligion();
            // Deletion runs without any validation of the envelope contents.
            return _dataObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetReligion();
            return _dataObject.SelectByID(_envelope);
        }



        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetReligion();
            return _dataObject.SelectAll(RecordStatus.All);
        }
        /// <summary>
        /// Checks run in order and the first failure throws, so a bad code hides a blank title. A
        /// null field fails in Trim with NullReferenceException rather than these messages.
        /// </summary>
        private void validate(ReligionSchema _schema)
        {

            // An empty or whitespace code is rejected here before it reaches
            // Utilities.CheckCode.
            if (_schema.ReligionCode.Trim() == "")
            {
                throw (new Exception("Code cannot be empty"));
            }
            Utilities.CheckCode(_schema.ReligionCode);
            if (_schema.ReligionTitle.Trim() == "")
            {
                throw (new Exception("Title cannot be empty"));
            }
        }

        #region IBLReligion Members

        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // Leaving this block by exception or by the return 0 path disposes the scope without
            // Complete, discarding any writes made inside it.
            using (TransactionScope _transScope = new TransactionScope())
            {
                ICRUDOperations dataObject = SetupDataFactory.GetReligion();
                ReligionSchema schema = (ReligionSchema)_envelope.GetMaster();
                HRMSSynlogSchema hRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

                validate(schema);
                // Unlike Insert, the ID is set only after validate succeeds.
                schema.ReligionID = System.Guid.NewGuid().ToString();
                // A count above zero triggers the log write and commit, and the method then
                // returns 1. Otherwise nothing is logged and 0 is returned with the scope
                // uncompleted.
                if (dataObject.Create(_envelope) > 0)
                {
                    ICRUDOperations hRMSSynclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope hrmsSyncLog = new Envelope();
                    // The sync-log schema is wrapped as the master of a new envelope, since the
                    // incoming envelope carries it in the detail slot.
                    hrmsSyncLog.SetMaster(hRMSSynlogSchema);
                    hRMSSynclog.Create(hrmsSyncLog);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }

        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _transScope = new TransactionScope())
            {
                ICRUDOperations dataObject = SetupDataFactory.GetReligion();
                ReligionSchema schema = (ReligionSchema)_envelope.GetMaster();
                HRMSSynlogSchema hRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

                validate(schema);
                // An Update result of 0 or less writes no log row and leaves the transaction
                // uncommitted.
                if (dataObject.Update(_envelope) > 0)
                {
                    ICRUDOperations hRMSSynclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope hrmsSyncLog = new Envelope();
                    hrmsSyncLog.SetMaster(hRMSSynlogSchema);
                    hRMSSynclog.Create(hrmsSyncLog);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }

        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _transScope = new TransactionScope())
            {
                ICRUDOperations dataObject = SetupDataFactory.GetReligion();
                // Only the detail is read here; which religion goes is left to Delete reading the
                // envelope, and no validate call runs.
                HRMSSynlogSchema hRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

                if (dataObject.Delete(_envelope) > 0)
                {
                    ICRUDOperations hRMSSynclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope hrmsSyncLog = new Envelope();
                    hrmsSyncLog.SetMaster(hRMSSynlogSchema);
                    hRMSSynclog.Create(hrmsSyncLog);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;

            }
        }

        #endregion
    }
}
