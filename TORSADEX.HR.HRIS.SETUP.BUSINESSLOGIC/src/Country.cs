/*
 * Business rules for country records, in two sets of writes. The plain Insert, Edit and Remove
 * validate where needed, forward the envelope to the country data object from SetupDataFactory and
 * return its count. The WithSyncLog variants run the country write and a sync-log insert inside
 * one TransactionScope. For those, the envelope's master holds the CountrySchema and its detail
 * holds the HRMSSynlogSchema, which is placed in a new envelope for the sync-log data object.
 * Lookup by name and the maximum code go through the IDBCountry interface of the same data object.
 */
#region Using Namespaces

using System;
using System.Transactions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{   
internal class Country:IBLCountry
{
        public int Insert(IEnvelope _envelope){

            ICRUDOperations _country = SetupDataFactory.GetCountry();
            CountrySchema _schema = (CountrySchema)_envelope.GetMaster();

            _schema.CountryID=System.Guid.NewGuid().ToString();
            validate(_schema);          
            return _country.Create(_envelope);

        }
        
        public int Edit(IEnvelope _envelope){
        
            ICRUDOperations _country = SetupDataFactory.GetCountry();
            CountrySchema _schema = (CountrySchema)_envelope.GetMaster();
            validate(_schema);          
            return _country.Update(_envelope);
        
        }
        
        public int Remove(IEnvelope _envelope){
            ICRUDOperations _country = SetupDataFactory.GetCountry();
            return _country.Delete(_envelope);
        }
        
        public IEnvelope GetByID(IEnvelope _envelope){
            ICRUDOperations _country = SetupDataFactory.GetCountry();           
            return _country.SelectByID(_envelope);
        }
        
        
        public IEnvelope GetAll(RecordStatus _status){
            ICRUDOperations _country = SetupDataFactory.GetCountry();           
            return _country.SelectAll(RecordStatus.Active);
        }
        
        
        
        /// <summary>
        /// The factory's country object must also implement IDBCountry; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public string GetCountryIDbyName(string Name)
        {
            IDBCountry _country = (IDBCountry)SetupDataFactory.GetCountry();
            return _country.SelectCountryIDbyName(Name);

        }


        private void validate(CountrySchema _schema)
        {

            if (_schema.CountryCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.CountryCode);


            if (_schema.CountryTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }


        /// <summary>
        /// Returns 1 when the country row is created and the sync-log entry written, and 0 when
        /// Create reports no rows. In the 0 case Complete is never called, so the scope ends
        /// without committing. An exception from either Create also leaves the scope uncompleted.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _country = SetupDataFactory.GetCountry();
                CountrySchema _schema = (CountrySchema)_envelope.GetMaster();
                HRMSSynlogSchema _synschema = (HRMSSynlogSchema)_envelope.GetDetail();
                // Here validation runs before the new ID is assigned, the reverse of the order in
                // Insert.
                validate(_schema);
                _schema.CountryID = System.Guid.NewGuid().ToString();

               
                // Only a positive row count from the country insert leads to the sync-log write
                // and the commit.
                if (_country.Create(_envelope) > 0)
                {
                    ICRUDOperations _sync = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope _syenv = new Envelope();


                    _syenv.SetMaster(_synschema);
                    _sync.Create(_syenv);
                    // Complete marks the scope to commit, so the country row and the sync-log row
                    // are committed together when it is disposed.
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }

        }
        /// <summary>
        /// Same pattern as InsertWithSyncLog but with Update and no new ID: it returns 1 after both
        /// writes, and 0 with no commit when no country row changed.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _country = SetupDataFactory.GetCountry();
                CountrySchema _schema = (CountrySchema)_envelope.GetMaster();
                HRMSSynlogSchema _synschema = (HRMSSynlogSchema)_envelope.GetDetail();

                validate(_schema);
                if (_country.Update(_envelope) > 0)
                {

                    ICRUDOperations _sync = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope _syenv = new Envelope();


                    _syenv.SetMaster(_synschema);
                    _sync.Create(_syenv);
                    _scope.Complete();

                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }

        }
        /// <summary>
        /// Deletes without validation; the sync-log entry is still taken from the envelope detail,
        /// and the result is 1 or 0 as in the other sync-log methods.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _country = SetupDataFactory.GetCountry();
                HRMSSynlogSchema _synschema = (HRMSSynlogSchema)_envelope.GetDetail();

                if (_country.Delete(_envelope) > 0)
                {

                    ICRUDOperations _sync = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope _syenv = new Envelope();


                    _syenv.SetMaster(_synschema);
                    _sync.Create(_syenv);
                    _scope.Complete();

                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }

        }


        /// <summary>
        /// Goes through the IDBCountry cast as in GetCountryIDbyName and returns the data layer's
        /// value unchanged.
        /// </summary>
        public int GetMaxCode()
        {
            IDBCountry _country = (IDBCountry)SetupDataFactory.GetCountry();
            return _country.SelectMaxCode();

        }
}


}
