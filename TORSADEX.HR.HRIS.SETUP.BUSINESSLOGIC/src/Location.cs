/*
 * Business-logic layer for location setup records, with plain CRUD methods and three variants that
 * also write an HRMS sync-log row. In the WithSyncLog methods, the envelope carries the
 * LocationSchema as master and an HRMSSynlogSchema as detail. The location write runs first inside
 * a TransactionScope. Only if it reports rows affected is the sync schema placed as master of a
 * new Envelope and created through the sync-log data object before the scope is completed.
 * SelectLocByCpyID casts the location data object to IDBLocation for a query outside the CRUD
 * interface.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Location : IBLLocation
    {
        #region IBLOperations Members

        //*************************************************Insert
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
            LocationSchema _schema = _envelope.GetMaster() as LocationSchema;
            // Here validation runs before the GUID is set, so a rejected insert leaves the
            // schema's ID untouched.
            validate(_schema);
            _schema.LocationID = Guid.NewGuid().ToString();
            return _CRUD.Create(_envelope);
        }
        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
            LocationSchema _schema = _envelope.GetMaster() as LocationSchema;
            HRMSSynlogSchema _schemaSync;
            
            // Work done on connections that enlist in this ambient transaction commits only when
            // Complete is called, so the location insert and the sync-log insert stand or fall
            // together.
            using (TransactionScope _trans = new TransactionScope())
            { 
            _schemaSync = _envelope.GetDetail() as HRMSSynlogSchema;
            validate(_schema);
            _schema.LocationID = Guid.NewGuid().ToString();

            // A return of 0 from Create skips the sync log and ends the scope without Complete, so
            // the method returns 0 and nothing is committed. An exception from validate or from
            // either Create also leaves the scope uncompleted, and it rolls back when the using
            // block disposes it.
            if ((_CRUD.Create(_envelope)) > 0)
            {
                _CRUD = DATA.SetupDataFactory.GetHRMSSynclog();
                IEnvelope _env = new Envelope();
                _env.SetMaster(_schemaSync);
                // The result of the sync-log Create is not checked. Once it returns without
                // throwing, the transaction is completed and 1 is returned.
                _CRUD.Create(_env);
                _trans.Complete();
                _trans.Dispose();
                return 1;
            }
            _trans.Dispose();
            return 0;
            }

        }


        public int EditWithSyncLog(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
            LocationSchema _schema = _envelope.GetMaster() as LocationSchema;
            HRMSSynlogSchema _schemaSync;
            
            using (TransactionScope _trans = new TransactionScope())
            { 
            _schemaSync = _envelope.GetDetail() as HRMSSynlogSchema;
            validate(_schema);

            // Same flow as InsertWithSyncLog, but with Update and no new ID: the sync row is
            // written only when the update reports affected rows.
            if ((_CRUD.Update(_envelope)) > 0)
            {
                _CRUD = DATA.SetupDataFactory.GetHRMSSynclog();
                IEnvelope _env = new Envelope();
                _env.SetMaster(_schemaSync);
                _CRUD.Create(_env);
                _trans.Complete();
                _trans.Dispose();
                return 1;
            }
            _trans.Dispose();
            return 0;
            }

        }

        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
            HRMSSynlogSchema _schemaSync;
            using (TransactionScope _trans = new TransactionScope())
            {
                // Delete does no validation. The sync-log detail is read from the envelope and
                // written only after the delete reports affected rows.
                _schemaSync = _envelope.GetDetail() as HRMSSynlogSchema;
                if ((_CRUD.Delete(_envelope)) > 0)
                {
                    _CRUD = DATA.SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _env = new Envelope();
                    _env.SetMaster(_schemaSync);
                    _CRUD.Create(_env);
                    _trans.Complete();
                    _trans.Dispose();
                    return 1;
                }
                _trans.Dispose();
                return 0;
            }
        }
         //********************************************** Edit

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
             LocationSchema _schema = _envelope.GetMaster() as LocationSchema;
            validate(_schema);
            return _CRUD.Update(_envelope);
        }

        //*************************************************Delete
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
            return _CRUD.Delete(_envelope);
        }
        //********************************************GetByID
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
            return _CRUD.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored and every record is always requested with
        /// RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetLocation();
            return _CRUD.SelectAll(RecordStatus.All);
        }


        private void validate(LocationSchema _schema)
        {
            // The code is rejected when it is blank after trimming; otherwise it goes on to
            // CheckCode.
            if (_schema.LocationCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.LocationCode);

            if (_schema.LocationTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        //********************************************** SelectLocByCpyID

        public IEnvelope SelectLocByCpyID(IEnvelope _envelope)
        {
            IDBLocation _DBLoc;
            _DBLoc = DATA.SetupDataFactory.GetLocation() as IDBLocation;
            return _DBLoc.SelectLocByCpyID(_envelope);
        }

        #endregion
    }
}
