/*
 * Shift setup records flow through this class to the data object SetupDataFactory.GetShift
 * returns, fetched anew on every call. Insert, Edit and their WithSyncLog forms pass the
 * ShiftSchema master through Validate before writing. The WithSyncLog methods take an
 * HRMSSynlogSchema from the envelope's detail and wrap it as the master of a new Envelope. They
 * store it through the HRMSSynclog data object in the same TransactionScope as the shift write,
 * and complete that scope only after both writes have run.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Shift : IBLShift
    {
        #region MethodsOf_IBLOperations
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetShift();
            ShiftSchema _schema = (ShiftSchema)_envelope.GetMaster();
            // ShiftID gets a new GUID string before Validate, so the ID is set even if Validate
            // then throws.
            _schema.ShiftID = Guid.NewGuid().ToString();

            Validate(_schema);
            return _crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetShift();
            ShiftSchema _schema = (ShiftSchema)_envelope.GetMaster();
            Validate(_schema);
            return _crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetShift();

            return _crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {

            ICRUDOperations _crud = SetupDataFactory.GetShift();

            return _crud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {

            ICRUDOperations _crud = SetupDataFactory.GetShift();
            // The status argument is ignored; RecordStatus.All is always passed.
            return _crud.SelectAll(RecordStatus.All);
        }

        #endregion

        #region MethodsOf_IBLValidator

        private void Validate(ShiftSchema _schema)
        {
            // A blank code after trimming is rejected here; any other code passes on
            // to CheckCode.
            if (_schema.ShiftCode.Trim() == "")
                throw new Exception("Code cannot be empty");

            Utilities.CheckCode(_schema.ShiftCode);

            if (_schema.ShiftTitle.Trim() == "")
                throw new Exception("Title cannot be empty");
        }
        #endregion

        #region IBLOperations Members


        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // Leaving this block without Complete rolls back the ambient transaction. That happens
            // on a return of 0 or on an exception from Validate, from either Create, or from a bad
            // cast of the detail.
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _crud = SetupDataFactory.GetShift();
                ShiftSchema _schema = (ShiftSchema)_envelope.GetMaster();
                HRMSSynlogSchema _schemaSync = (HRMSSynlogSchema)_envelope.GetDetail();
                // Here validation runs before the GUID is assigned, the reverse of Insert, so a
                // rejected schema keeps the ID it came with.
                Validate(_schema);

                _schema.ShiftID = System.Guid.NewGuid().ToString();

                // Success is any positive count from Create, reported as 1. A count of 0 skips the
                // sync log and returns 0.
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
                ICRUDOperations _crud = SetupDataFactory.GetShift();
                ShiftSchema _schema = (ShiftSchema)_envelope.GetMaster();
                HRMSSynlogSchema _schemaSync = (HRMSSynlogSchema)_envelope.GetDetail();
                Validate(_schema);

                // The rule matches the insert path: a positive Update count writes the sync-log
                // entry and yields 1. Otherwise nothing is logged and 0 is returned.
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
                ICRUDOperations _crud = SetupDataFactory.GetShift();
                // Delete needs no schema checks, but the detail must still be an HRMSSynlogSchema,
                // or the cast throws InvalidCastException before anything is deleted.
                HRMSSynlogSchema _schema = (HRMSSynlogSchema)_envelope.GetDetail();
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
    }
}
