/*
 * Manages employee type records in two modes. Plain Insert, Edit and Remove forward a single
 * envelope to the employee-type data object. The WithSyncLog variants pair that same write with a
 * sync-log insert inside one System.Transactions scope. Inserts and edits validate the
 * EmployeeTypeSchema master first: the code must be nonblank and pass Utilities.CheckCode, and the
 * title must be nonblank. Inserts stamp a new GUID string as EmployeeTypeID. The sync-log variants
 * expect the envelope's detail to be an HRMSSynlogSchema and write it as the master of a fresh
 * envelope.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class EmployeeType : IBLEmployeeType
    {
        #region IBLOperations Members

        /// <summary>
        /// EmployeeType Insert based on EmployeeTypeSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Insert(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetEmployeeType();
            EmployeeTypeSchema schema = (EmployeeTypeSchema)(_envelope.GetMaster());
            // The GUID string overwrites EmployeeTypeID on the master before validate runs.
            // validate never reads the ID.
            schema.EmployeeTypeID = Guid.NewGuid().ToString();
            validate(schema);
            return openrations.Create(_envelope);
        }

        /// <summary>
        /// EmployeeType Edit based on EmployeeTypeSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Edit(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetEmployeeType();
            EmployeeTypeSchema schema = (EmployeeTypeSchema)_envelope.GetMaster();
            validate(schema);
            return openrations.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetEmployeeType();
            return openrations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetEmployeeType();
            return openrations.SelectByID(_envelope);
        }


        /// <summary>
        /// The _status argument is ignored; RecordStatus.All is always requested.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            var openrations = SetupDataFactory.GetEmployeeType();
            return openrations.SelectAll(RecordStatus.All);
        }

        private void validate(EmployeeTypeSchema _schema)
        {
             // A blank trimmed code is rejected with the empty-code message, and
             // Utilities.CheckCode then applies its own rules.
             if (_schema.EmployeeTypeCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.EmployeeTypeCode);
            // The title is checked only after the code passes. A record blank in both fields
            // therefore reports "Code cannot be empty".
            if (_schema.EmployeeTypeTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #endregion





        public int InsertWithSyncLog(IEnvelope _envelope)
        {

            // The primary write and the log insert share this ambient transaction. If Create
            // returns 0 or either call throws, Complete is never reached, and disposing the scope
            // rolls back any work enlisted in it.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                
                var openrations = SetupDataFactory.GetEmployeeType();
                EmployeeTypeSchema schema = (EmployeeTypeSchema)_envelope.GetMaster();
                // The detail is cast before validation. A detail of another type fails with
                // InvalidCastException before any write.
                HRMSSynlogSchema logschema = (HRMSSynlogSchema)_envelope.GetDetail();
                
                validate(schema);
                // In this path the ID is assigned after validate, the reverse of Insert. Because
                // validate ignores the ID, both orders accept the same records.
                schema.EmployeeTypeID = Guid.NewGuid().ToString();
                if (openrations.Create(_envelope) > 0)
                {
                    var dbsynclog = SetupDataFactory.GetHRMSSynclog();

                    // The sync-log schema is placed in the master slot of a separate envelope for
                    // the sync-log data object's Create.
                    IEnvelope synclog = new Envelope();
                    synclog.SetMaster(logschema);

                    // The log insert's return value is not checked; only an exception from it
                    // stops the scope from completing.
                    dbsynclog.Create(synclog);
                    scope.Complete();
                    scope.Dispose();
                    // Returns 1 or 0 as a success flag, not the row count from Create.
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
                var openrations = SetupDataFactory.GetEmployeeType();
                EmployeeTypeSchema schema = (EmployeeTypeSchema)_envelope.GetMaster();
                HRMSSynlogSchema logschema = (HRMSSynlogSchema)_envelope.GetDetail();

                validate(schema);
                // A count of 0 from Update skips the log insert and returns 0 without completing
                // the scope.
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
                var openrations = SetupDataFactory.GetEmployeeType();
                // Deletes are neither validated nor stamped. Only the detail is read, and the
                // master goes to Delete exactly as the caller built it.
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


    }
}
