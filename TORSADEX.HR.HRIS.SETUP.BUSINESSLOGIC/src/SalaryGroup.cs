/*
 * Handles salary group records in the same two modes used elsewhere in the setup layer. Insert,
 * Edit and Remove send one envelope to the salary-group data object from SetupDataFactory. The
 * WithSyncLog variants run that write plus an HRMSSynlogSchema log insert under one
 * TransactionScope and commit only when the write reports a positive count. Validate runs before
 * every insert and edit: it requires a nonblank code that also satisfies Utilities.CheckCode and a
 * nonblank title. Inserts give the group a freshly generated GUID string as SalaryGroupID.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class SalaryGroup : IBLSalaryGroup
    {
        #region IBLOperations Members
        /// <summary>
        /// Salary Group Insert based on SalaryGroupSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Insert(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetSalaryGroup();
            SalaryGroupSchema schema = (SalaryGroupSchema)_envelope.GetMaster();
            // The generated ID replaces any SalaryGroupID the caller set on the master. Validate
            // does not depend on it, so the ID can be set before the checks run.
            schema.SalaryGroupID = Guid.NewGuid().ToString();
            Validate(schema);
            return openrations.Create(_envelope);
        }

        /// <summary>
        /// Salary Group Edit based on SalaryGroupSchema
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>    
        public int Edit(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetSalaryGroup();
            SalaryGroupSchema schema = (SalaryGroupSchema)_envelope.GetMaster();
            Validate(schema);
            return openrations.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetSalaryGroup();
            // Remove performs no validation and returns the data layer's count as is.
            return openrations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            var openrations = SetupDataFactory.GetSalaryGroup();
            return openrations.SelectByID(_envelope);
        }

        /// <summary>
        /// The _status argument is not used; RecordStatus.All is always passed to the data layer.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            var openrations = SetupDataFactory.GetSalaryGroup();
            return openrations.SelectAll(RecordStatus.All);
        }

        private void Validate(SalaryGroupSchema _schema)
        {
            // A code that is empty once trimmed is rejected with the empty-code message.
            // Utilities.CheckCode then applies its own rules.
            if (_schema.SalaryGroupCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.SalaryGroupCode);
            // Reached only when the code is nonblank and CheckCode did not throw. A record with a
            // valid code and title "  " fails here.
            if (_schema.SalaryGroupTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }



        #endregion




        public int InsertWithSyncLog(IEnvelope _envelope)
        {

            // The salary-group write and the sync-log insert share this ambient transaction. Any
            // path that skips Complete, whether a zero count or an exception, leaves enlisted work
            // to roll back on dispose.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                
                var openrations = SetupDataFactory.GetSalaryGroup();
                SalaryGroupSchema schema = (SalaryGroupSchema)_envelope.GetMaster();
                // The detail must be an HRMSSynlogSchema; otherwise the cast throws before
                // validation or any database call.
                HRMSSynlogSchema logschema = (HRMSSynlogSchema)_envelope.GetDetail();
                
                Validate(schema);
                // The ID is stamped after Validate here. Since Validate ignores the ID, the
                // outcome matches Insert.
                schema.SalaryGroupID = Guid.NewGuid().ToString();
                if (openrations.Create(_envelope) > 0)
                {
                    var dbsynclog = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope synclog = new Envelope();
                    // A new envelope carries the log schema as its master for the sync-log data
                    // object.
                    synclog.SetMaster(logschema);

                    // Its return value is ignored, so the transaction completes whenever this call
                    // returns without throwing.
                    dbsynclog.Create(synclog);
                    scope.Complete();
                    scope.Dispose();
                    // Reports success as 1, regardless of how many rows Create affected.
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
                var openrations = SetupDataFactory.GetSalaryGroup();
                SalaryGroupSchema schema = (SalaryGroupSchema)_envelope.GetMaster();
                HRMSSynlogSchema logschema = (HRMSSynlogSchema)_envelope.GetDetail();

                Validate(schema);
                // A zero result from Update means no log row is written, the scope is not
                // completed and the method returns 0.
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
                var openrations = SetupDataFactory.GetSalaryGroup();
                // Delete reads only the detail for logging. Nothing is validated, and the master
                // goes to Delete unchanged.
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
