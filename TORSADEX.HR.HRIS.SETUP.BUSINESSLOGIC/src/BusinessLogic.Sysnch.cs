/*
 * EmployeeSynch reads and writes city records through the data object from
 * SetupDataFactory.GetCity. Insert and Edit validate the CitySchema in the envelope's master slot,
 * and Insert assigns a new GUID as CityID. The WithSyncLog variants make the same city write and,
 * when it affects rows, also create the HRMSSynlogSchema entry taken from the envelope's detail
 * slot. Both happen inside one TransactionScope, so the log entry and the city change commit or
 * roll back together. GETSynchEmp alone uses a different data object, from GetEmployeeSynch.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class EmployeeSynch : IBLEmployeeSynch
    {
        #region IBLEmployeeSynch Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetCity();
            CitySchema objSchema = (CitySchema)_envelope.GetMaster();

            // A new GUID replaces any CityID the caller supplied.
            objSchema.CityID = Guid.NewGuid().ToString();
            validate(objSchema);
            return cruOper.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetCity();
            CitySchema objSchema = (CitySchema)_envelope.GetMaster();
            validate(objSchema);
            return cruOper.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetCity();
            return cruOper.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetCity();
            return cruOper.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetCity();
            return cruOper.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        /// Rejects a blank code before Utilities.CheckCode runs and a blank title after it. A null
        /// code or title throws NullReferenceException from Trim.
        /// </summary>
        private void validate(CitySchema _schema)
        {
            if (_schema.CityCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.CityCode);
            if (_schema.CityTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        #endregion

        #region IBLOperations Members


        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // The city write and the log entry share this scope; if the write returns 0 or
            // anything throws, nothing is committed.
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations cruOper = SetupDataFactory.GetCity();
                CitySchema objSchema = (CitySchema)_envelope.GetMaster();
                // The detail slot must hold an HRMSSynlogSchema or null, or this cast throws
                // before anything is written.
                HRMSSynlogSchema objHRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(objSchema);
                // Validation runs before the ID is set, the reverse of Insert. Validate reads only
                // code and title, so both orders give the same result.
                objSchema.CityID = Guid.NewGuid().ToString();
                if (cruOper.Create(_envelope) > 0)
                {
                    ICRUDOperations cruOper1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope objEnvelope = new Envelope();
                    objEnvelope.SetMaster(objHRMSSynlogSchema);
                    // The result of the log Create is not checked; once the city write succeeds,
                    // the scope completes and 1 is returned.
                    cruOper1.Create(objEnvelope);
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
                ICRUDOperations cruOper = SetupDataFactory.GetCity();
                CitySchema objSchema = (CitySchema)_envelope.GetMaster();
                HRMSSynlogSchema objHRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(objSchema);
                if (cruOper.Update(_envelope) > 0)
                {
                    ICRUDOperations cruOper1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope objEnvelope = new Envelope();
                    objEnvelope.SetMaster(objHRMSSynlogSchema);
                    cruOper1.Create(objEnvelope);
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
                ICRUDOperations cruOper = SetupDataFactory.GetCity();
                HRMSSynlogSchema objHRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                // Delete runs with no validation, and the log entry is written only when Delete
                // reports rows.
                if (cruOper.Delete(_envelope) > 0)
                {
                    ICRUDOperations cruOper1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope objEnvelope = new Envelope();
                    objEnvelope.SetMaster(objHRMSSynlogSchema);
                    cruOper1.Create(objEnvelope);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Uses the data object from GetEmployeeSynch, not the city object used by the other
        /// methods.
        /// </summary>
        public IEnvelope GETSynchEmp(IEnvelope _env)
        {
            IDBEmployeeSynch cruOper = (IDBEmployeeSynch)SetupDataFactory.GetEmployeeSynch();
            return cruOper.SelectSynchEmp(_env);
        }
    }
}
