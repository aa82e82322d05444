/*
 * Marital status records are created, changed, removed and read through the data object
 * SetupDataFactory.GetMaritalStatus returns, fetched anew on each call. Writes run the
 * MaritalStatusSchema master through validate first. The WithSyncLog methods also take an
 * HRMSSynlogSchema from the envelope's detail, wrap it as the master of a new Envelope and store
 * it through the HRMSSynclog data object, inside one TransactionScope with the main write. Name
 * lookup and the full list go through the IDBMaritalStatus interface, so the factory's object must
 * implement it.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class MaritalStatus :IBLMaritalStatus, IBLOperations
    {

        #region IBLMastership Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();
            MaritalStatusSchema _schema = (MaritalStatusSchema)_envelope.GetMaster();
            // The new GUID ID is assigned before validate runs, unlike InsertWithSyncLog, where it
            // is assigned only after validation passes.
            _schema.MaritalStatusID = System.Guid.NewGuid().ToString();

            validate(_schema);
            return _crud.Create(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();
            MaritalStatusSchema _schema = (MaritalStatusSchema)_envelope.GetMaster();
            validate(_schema);
            return _crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();

            return _crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {

            ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();

            return _crud.SelectByID(_envelope);

        }

        public IEnvelope GetAll(RecordStatus _status)
        {



            ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();
            // The status argument is ignored; RecordStatus.All is always passed to the data
            // layer.
            return _crud.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetAllMaritalStatus()
        {
            IDBMaritalStatus _maritalStatus = (IDBMaritalStatus)SetupDataFactory.GetMaritalStatus();
            return _maritalStatus.SelectAllMaritalStatus();

        }


        #endregion

        /// <summary>
        /// Checks run in order: a code that is blank after trimming (for example "  ") throws, then
        /// the code goes to Utilities.CheckCode, then a blank title throws. A null code or title
        /// fails at Trim with NullReferenceException rather than with these messages.
        /// </summary>
        private void validate(MaritalStatusSchema _schema)
        {
            if (_schema.MaritalStatusCode.Trim() == "")
                throw new Exception("Code cannot be empty");

            Utilities.CheckCode(_schema.MaritalStatusCode);

            if (_schema.MaritalStatusTitle.Trim() == "")
                throw new Exception("Title cannot be empty");
        }


        #region IBLOperations Members


        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // The marital status row and the sync-log row are both written under this scope, and
            // Complete is called only after both writes. If Create returns 0 or less, or validate,
            // a cast or the sync-log Create throws, the block is left without Complete and the
            // ambient transaction rolls back.
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();
                MaritalStatusSchema _schema = (MaritalStatusSchema)_envelope.GetMaster();
                HRMSSynlogSchema _schemaSync =(HRMSSynlogSchema) _envelope.GetDetail();
                validate(_schema);

                _schema.MaritalStatusID = System.Guid.NewGuid().ToString();

                // Any positive count from Create counts as success, and the method reports 1, not
                // the count. The sync-log Create's return value is not checked.
                if (_crud.Create(_envelope) > 0)
                {
                    ICRUDOperations _crud2 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _env = new Envelope();
                    _env.SetMaster(_schemaSync);
                    _crud2.Create(_env);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }

        }

        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();
                MaritalStatusSchema _schema = (MaritalStatusSchema)_envelope.GetMaster();
                HRMSSynlogSchema _schemaSync = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(_schema);

                if (_crud.Update(_envelope) > 0)
                {
                    ICRUDOperations _crud2 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _env = new Envelope();
                    _env.SetMaster(_schemaSync);
                    _crud2.Create(_env);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }


        }

        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _crud = SetupDataFactory.GetMaritalStatus();
                HRMSSynlogSchema _schema = (HRMSSynlogSchema)_envelope.GetDetail();
                // There is no validation here: the envelope goes straight to Delete. The sync-log
                // entry from the detail is stored only when Delete reports a positive count.
                if (_crud.Delete(_envelope) > 0)
                {
                    ICRUDOperations _crud2 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _env = new Envelope();
                    _env.SetMaster(_schema);
                    _crud2.Create(_env);
                    
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;

            }
              
        }

        #endregion

        public string GetMaritalStatusIDbyName(string Name)
        {
            IDBMaritalStatus _MaritalStatus = (IDBMaritalStatus)SetupDataFactory.GetMaritalStatus();
            return _MaritalStatus.SelectMaritalStatusIDbyName(Name);
        }
    }
}
