/*
 * Manages ethnicity setup records on top of the data object from SetupDataFactory.GetEthnicity.
 * Insert stamps a new GUID-string ID and validates the code and title before creating. Edit
 * validates and updates inside a TransactionScope that commits only when at least one row changes.
 * Remove and GetAll forward directly, and GetRecords and GetEthnicitytitle reach the same data
 * object through IDBEthnicity.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using System.Transactions;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.Security.Cryptography;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Ethnicity : IBLEthnicity
    {
        #region IBLOperations members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetEthnicity();
            EthnicitySchema _schema = (EthnicitySchema)_envelope.GetMaster();
            // The GUID string overwrites any ETHNICITY_ID the caller set. It is assigned before
            // validate, so it remains on the schema even when validation throws.
            _schema.ETHNICITY_ID = Guid.NewGuid().ToString();
            validate(_schema);
            return _dbObject.Create(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _dbObject = SetupDataFactory.GetEthnicity();
                EthnicitySchema _schema = (EthnicitySchema)_envelope.GetMaster();
                validate(_schema);
                // Only an Update result above zero completes the scope. A zero result, or an
                // exception from validate, leaves the scope uncompleted, so the using block rolls
                // it back. Callers get 1 or 0 rather than the row count.
                if (_dbObject.Update(_envelope) > 0)
                {
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetEthnicity();
            return _dbObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The status argument is ignored and RecordStatus.All is always used.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetEthnicity();
            return _dbObject.SelectAll(RecordStatus.All);
        }

        #endregion

        #region custom methods
        private void validate(EthnicitySchema _schema)
        {
            // A code that is blank after trimming is treated as having nothing entered.
            if (_schema.ETHNICITY_CODE.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            // CheckCode runs only after the blank test passes. A null code or title throws
            // NullReferenceException from Trim before either message can be raised.
            Utilities.CheckCode(_schema.ETHNICITY_CODE);
            if (_schema.ETHNICITY_TITLE.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
           

        }
        #endregion

        public int GetRecords(string ColumnName, string getId)
        {
            // With 'as', a factory object that does not implement IDBEthnicity gives null, and the
            // following call then throws NullReferenceException; GetEthnicitytitle behaves the
            // same way.
            IDBEthnicity _IDBEthnicity = SetupDataFactory.GetEthnicity() as IDBEthnicity;
            // ColumnName and getId are passed to SelectRecords exactly as received, with no check
            // on which column is named.
            return _IDBEthnicity.SelectRecords(ColumnName, getId);
        }
        public IEnvelope GetEthnicitytitle()
        {
            IDBEthnicity _IDBEthnicity = SetupDataFactory.GetEthnicity() as IDBEthnicity;
            return _IDBEthnicity.EthnicityTitle();
        }
    }
}
