/*
 * Manages working-from records, whose schema fields are MTWF_ID, MTWF_CODE and MTWF_TITLE. Plain
 * Insert, Edit and Remove send the envelope to the working-from data object from SetupDataFactory.
 * The WithSyncLog variants add an HRMSSynlogSchema log insert in the same TransactionScope and
 * complete it only after a positive write count. Inserts and edits validate the code and title
 * first, and inserts stamp MTWF_ID with a new GUID string. Two lookups, an ID by name and the
 * highest code, call the data object directly and return its results.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class WorkingFrom : IBLWorkingFrom
    {
        #region IBLOperations Members

        /// <summary>
        /// WorkingFrom Insert based on WorkingFromSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Insert(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetWorkingFrom();
            WorkingFromSchema schema = (WorkingFromSchema)(_envelope.GetMaster());
            // The new GUID string overwrites any MTWF_ID on the master before validation. validate
            // never reads MTWF_ID.
            schema.MTWF_ID = Guid.NewGuid().ToString();
            validate(schema);
            return openrations.Create(_envelope);
        }

        /// <summary>
        /// WorkingFrom Edit based on WorkingFromSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Edit(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetWorkingFrom();
            WorkingFromSchema schema = (WorkingFromSchema)_envelope.GetMaster();
            validate(schema);
            return openrations.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetWorkingFrom();
            // No validation on delete; the count from the data layer is returned unchanged.
            return openrations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetWorkingFrom();
            return openrations.SelectByID(_envelope);
        }

        /// <summary>
        /// The _status argument is ignored; RecordStatus.All is always passed.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            var openrations = SetupDataFactory.GetWorkingFrom();
            return openrations.SelectAll(RecordStatus.All);
        }

        private void validate(WorkingFromSchema _schema)
        {
            // A code that is empty once trimmed is rejected with the empty-code message, before
            // CheckCode runs.
            if (_schema.MTWF_CODE.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.MTWF_CODE);
            // Checked only after the code passes both tests. For example, code "A1" with title ""
            // reports "Title cannot be empty", provided CheckCode accepts "A1".
            if (_schema.MTWF_TITLE.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #endregion


        #region IBLWorkingFrom Members


        /// <summary>
        /// The name is forwarded unchanged, with no trimming or validation, and the data layer's
        /// string is returned as is. GetWorkingFrom's result is assigned to IDBWorkingFrom without
        /// a cast here.
        /// </summary>
        public string GetWorkingFromIDbyName(string Name)
        {
            IDBWorkingFrom _operations = SetupDataFactory.GetWorkingFrom();
            return _operations.SelectWorkingFromIDbyName(Name);
        }
        #endregion




        public int InsertWithSyncLog(IEnvelope _envelope)
        {

            // Both the working-from write and the sync-log insert run in this ambient transaction.
            // Returning 0 or throwing before Complete means enlisted work is rolled back when the
            // scope is disposed.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                
                var openrations = SetupDataFactory.GetWorkingFrom();
                WorkingFromSchema schema = (WorkingFromSchema)_envelope.GetMaster();
                // The detail is cast up front, so a detail of another type throws
                // InvalidCastException before anything is validated or written.
                HRMSSynlogSchema logschema = (HRMSSynlogSchema)_envelope.GetDetail();
                
                validate(schema);
                // Here MTWF_ID is set after validate, the opposite of Insert. validate ignores the
                // ID, so the same records pass either way.
                schema.MTWF_ID = Guid.NewGuid().ToString();
                if (openrations.Create(_envelope) > 0)
                {
                    var dbsynclog = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope synclog = new Envelope();
                    // The log schema becomes the master of a separate envelope passed to the
                    // sync-log data object.
                    synclog.SetMaster(logschema);

                    // The log insert's count is not examined; only an exception from it prevents
                    // Complete.
                    dbsynclog.Create(synclog);
                    scope.Complete();
                    scope.Dispose();
                    // Returns a 1/0 flag rather than the row count from Create.
                    return 1;
                }
                else
                {
                    scope.Dispose();
                    return 0;
                }
            }

            
        }


        public int EditWithSyncLog(IEnvelope _envelope)
        {

            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                var openrations = SetupDataFactory.GetWorkingFrom();
                WorkingFromSchema schema = (WorkingFromSchema)_envelope.GetMaster();
                HRMSSynlogSchema logschema = (HRMSSynlogSchema)_envelope.GetDetail();

                validate(schema);
                // When Update reports 0, the log insert is skipped, the scope is left incomplete
                // and 0 is returned.
                if (openrations.Update(_envelope) > 0)
                {
                    var dbsynclog = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope synclog = new Envelope();
                    synclog.SetMaster(logschema);

                    dbsynclog.Create(synclog);
                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                else
                {
                    scope.Dispose();
                    return 0;
                }
            }
        }


        public int DeleteWithSyncLog(IEnvelope _envelope)
        {

            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                var openrations = SetupDataFactory.GetWorkingFrom();
                // Only the detail is read. The master reaches Delete unvalidated and exactly as
                // the caller supplied it.
                HRMSSynlogSchema logschema = (HRMSSynlogSchema)_envelope.GetDetail();			  
			   
                if (openrations.Delete(_envelope) > 0)
                {
                    var dbsynclog = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope synclog = new Envelope();
                    synclog.SetMaster(logschema);

                    dbsynclog.Create(synclog);
                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                else
                {
                    scope.Dispose();
                    return 0;
                }
            }
        }


        #region IBLWorkingFrom Members


        /// <summary>
        /// Returns the data layer's SelectMaxCode integer unchanged; this runs outside any
        /// transaction scope.
        /// </summary>
        public int GetMaxCode()
        {
            IDBWorkingFrom _operations = SetupDataFactory.GetWorkingFrom(); 
            return _operations.SelectMaxCode();
        }

        #endregion
    }
}
