/*
 * Manages city records through two sets of methods. The plain methods create, read, update and
 * delete: they validate a CitySchema and pass the envelope to the city data object. The three
 * WithSyncLog methods pair each city write with an HRMSSynlogSchema row inside one
 * System.Transactions scope. They take the city schema from the envelope's master and the sync-log
 * schema from its detail, and they write the log only after the city write reports more than zero
 * rows. Lookups by name and for the highest code cast the same factory object to IDBCity. No state
 * is kept between calls.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    #region Class Header
    /*
	'********************************** Class Header ***********************************
	'*                                                                                 *
	'* Project Name         : 
	'* Module Name          : HRISSETUP5 
	'* File Name            : HRISSETUP5_City.cs
	'* Creation Date        : Jul 20, 2010 
	'*                                                                                 *
	'* Description          : 
	'*                                                                                 *
	'* Revision History     : 
	'*  Sr# -  	Version     Modified Date   MOdified By     Description              *
	'*---------------------------------------------------------------------------------*
	'   1.   -     001     	Jul 20, 2010               Initial Version                              *
	'*                                                                                 *
	'***********************************************************************************
	*/
    #endregion Class Header

    #region Imports Region

    #endregion Imports Region

    internal class City : IBLCity
    {
        #region Insert

        /// <summary>
        /// Assigns a new GUID string ID before validation, in the default 36-character hyphenated
        /// form. It then returns the Create count as is.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
            CitySchema _citySchema = (CitySchema)(_envelope.GetMaster());
            _citySchema.CityID = Guid.NewGuid().ToString();
            validate(_citySchema);
            return _iCRUDOperations.Create(_envelope);
        }

        #endregion Insert

        #region Edit

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
            CitySchema _citySchema = (CitySchema)(_envelope.GetMaster());
            validate(_citySchema);
            return _iCRUDOperations.Update(_envelope);
        }

        #endregion Edit

        #region Remove

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
            return _iCRUDOperations.Delete(_envelope);
        }

        #endregion Remove

        #region Get

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored and RecordStatus.All is always passed, so callers cannot
        /// filter by status here.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Casts the factory's city object to IDBCity, which throws InvalidCastException if that
        /// interface is not implemented. The name is passed through untouched, so any trimming or
        /// case handling belongs to the data layer.
        /// </summary>
        public string GetCityIDbyName(string Name)
        {
            IDBCity _idbCity = (IDBCity)SetupDataFactory.GetCity();
            return _idbCity.SelectCityIDbyName(Name);

        }
        #endregion Get

        /// <summary>
        /// The title is checked only after the code has passed both the blank test and
        /// Utilities.CheckCode. A record with a bad code and a blank title therefore reports the
        /// code.
        /// </summary>
        private void validate(CitySchema _schema)
        {
            // The code is compared with an empty string, so an all-blank code is rejected here
            // before it reaches CheckCode.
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

        #region Insert

        /// <summary>
        /// Both writes share one ambient TransactionScope. The scope is completed only when the
        /// city Create returns more than zero. A zero count, or an exception from validate, Create
        /// or the log write, leaves the scope uncompleted, and the city insert is rolled back. Here
        /// validate runs before the ID is assigned, the reverse of Insert.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope _scope = new System.Transactions.TransactionScope())
            {

                ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
                CitySchema _citySchema = (CitySchema)(_envelope.GetMaster());
                // The detail must be an HRMSSynlogSchema, or the cast throws before anything is
                // written.
                HRMSSynlogSchema _hrmsSynlogSchema = (HRMSSynlogSchema)(_envelope.GetDetail());

                validate(_citySchema);

                _citySchema.CityID = Guid.NewGuid().ToString();

                if (_iCRUDOperations.Create(_envelope) > 0)
                {
                    ICRUDOperations _iCRUDOperations1 = SetupDataFactory.GetHRMSSynclog();
                    // The sync-log schema goes in as the master of a new Envelope, because the
                    // sync-log data object is called with its own envelope.
                    IEnvelope _envelopeSync = new Envelope();
                    _envelopeSync.SetMaster(_hrmsSynlogSchema);
                    // The return value of the log Create is not checked. The method returns 1
                    // whenever the city count was positive and the log write did not throw.
                    _iCRUDOperations1.Create(_envelopeSync);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    // Disposing without Complete rolls back the work enlisted in the scope. The
                    // caller gets 0 rather than an exception.
                    _scope.Dispose();
                    return 0;
                }
            }



        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// Follows the same pattern as InsertWithSyncLog, with Update in place of Create. It
        /// returns 1 after Update reports rows and the log entry is written. It returns 0, with the
        /// scope rolled back, when Update reports none.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope _scope = new System.Transactions.TransactionScope())
            {
                ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
                CitySchema _citySchema = (CitySchema)(_envelope.GetMaster());
                HRMSSynlogSchema _hrmsSynlogSchema = (HRMSSynlogSchema)(_envelope.GetDetail());
                validate(_citySchema);
                if (_iCRUDOperations.Update(_envelope) > 0)
                {
                    ICRUDOperations _iCRUDOperations1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopeSync = new Envelope();
                    _envelopeSync.SetMaster(_hrmsSynlogSchema);
                    _iCRUDOperations1.Create(_envelopeSync);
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

        #endregion Edit

        #region Delete

        /// <summary>
        /// No validation runs, and only the detail is cast. The envelope goes to Delete as is, and
        /// the log row is written only when Delete reports more than zero rows.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope _scope = new System.Transactions.TransactionScope())
            {
                ICRUDOperations _iCRUDOperations = SetupDataFactory.GetCity();
                HRMSSynlogSchema _hrmsSynlogSchema = (HRMSSynlogSchema)(_envelope.GetDetail());
                if (_iCRUDOperations.Delete(_envelope) > 0)
                {
                    ICRUDOperations _iCRUDOperations1 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelopeSync = new Envelope();
                    _envelopeSync.SetMaster(_hrmsSynlogSchema);
                    _iCRUDOperations1.Create(_envelopeSync);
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

        #endregion Delete


        /// <summary>
        /// Returns the integer from SelectMaxCode with no increment or formatting added here. The
        /// cast to IDBCity throws InvalidCastException if the factory object lacks that interface.
        /// </summary>
        public int GetMaxCode()
        {
            IDBCity _idbCity = (IDBCity)SetupDataFactory.GetCity();
            return _idbCity.SelectMaxCode();
        }
    }
}
