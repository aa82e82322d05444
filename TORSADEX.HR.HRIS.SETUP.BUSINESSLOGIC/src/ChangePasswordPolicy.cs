/*
 * Passes change-password-policy requests straight through to the data object that
 * SetupDataFactory.GetChangePasswordPolicy returns, and adds no validation or transactions of its
 * own. The class keeps no fields, so each method asks the factory again on every call and returns
 * that object's result unchanged. Insert, Edit and GetAll use the object through the generic
 * ICRUDOperations interface, while the other data calls first cast it to IDBChangePasswordPolicy.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class ChangePasswordPolicy : IBLChangePasswordPolicy
    {

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetChangePasswordPolicy();
            // The value Create reports is returned as is, with no check here, so callers must
            // interpret it themselves; Edit does the same with Update.
            return _dbObject.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetChangePasswordPolicy();
            return _dbObject.Update(_envelope);
        }

        public int UpdateUph3(IEnvelope _envelope)
        {
            // The explicit cast throws InvalidCastException if the factory's object does not
            // implement IDBChangePasswordPolicy; UpdateUph4, UpdateUph5, UpdateUph6, GetCount and
            // GetAllHis rely on the same cast.
            IDBChangePasswordPolicy _dbObject = (IDBChangePasswordPolicy)SetupDataFactory.GetChangePasswordPolicy();
            return _dbObject.UpdateUph3(_envelope);
        }
        public int UpdateUph4(IEnvelope _envelope)
        {
            IDBChangePasswordPolicy _dbObject = (IDBChangePasswordPolicy)SetupDataFactory.GetChangePasswordPolicy();
            return _dbObject.UpdateUph4(_envelope);
        }

        public int UpdateUph5(IEnvelope _envelope)
        {
            IDBChangePasswordPolicy _dbObject = (IDBChangePasswordPolicy)SetupDataFactory.GetChangePasswordPolicy();
            return _dbObject.UpdateUph5(_envelope);
        }

        public int UpdateUph6(IEnvelope _envelope)
        {
            IDBChangePasswordPolicy _dbObject = (IDBChangePasswordPolicy)SetupDataFactory.GetChangePasswordPolicy();
            return _dbObject.UpdateUph6(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The status argument is ignored and RecordStatus.All is always requested.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetChangePasswordPolicy();
            return _dbObject.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetCount(IEnvelope _envelope)
        {
            IDBChangePasswordPolicy _dbObject = (IDBChangePasswordPolicy)SetupDataFactory.GetChangePasswordPolicy();
            // The envelope is handed on untouched, so the data object alone decides how it filters
            // and what the returned envelope holds; GetAllHis works the same way.
            return _dbObject.GetCount(_envelope);
        }

        public IEnvelope GetAllHis(IEnvelope _envelope)
        {
            IDBChangePasswordPolicy _dbObject = (IDBChangePasswordPolicy)SetupDataFactory.GetChangePasswordPolicy();
            return _dbObject.GetAllHis(_envelope);
        }
    }
}
