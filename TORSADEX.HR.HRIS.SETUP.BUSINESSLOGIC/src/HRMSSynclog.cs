/*
 * Pending employee data changes are approved or rejected here, and the sync log that tracks them
 * is kept. VerifyRequestApproved and VerifyRequestRejected take an envelope whose master is a
 * mixed List<Object> and handle each item by its type inside one TransactionScope. They call the
 * data layer's live-table, approve or reject, and pending-delete methods for employee, contact
 * person, family and qualification items, and they queue the envelope's AdminMailQueueSchema items
 * once through InsertMail. Each item reuses one scratch envelope, and its master is reset before
 * each data call. The plain CRUD methods and the sync-log queries forward to the data object from
 * SetupDataFactory.GetHRMSSynclog, cast to IDBHRMSSynclog for the sync-specific calls.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class HRMSSynclog : IBLHRMSSynlog, IBLOperations
    {
        public Int32 Insert(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSSynclog();

            // A master of another type throws InvalidCastException before anything is written.
            HRMSSynlogSchema _schema = (HRMSSynlogSchema)_envelope.GetMaster();

            return _itfDAL.Create(_envelope);
        }

        public Int32 Edit(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSSynclog();

            HRMSSynlogSchema _schema = (HRMSSynlogSchema)_envelope.GetMaster();

            return _itfDAL.Update(_envelope);
        }

        public Int32 Remove(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSSynclog();

            return _itfDAL.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSSynclog();

            return _itfDAL.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSSynclog();

            return _itfDAL.SelectAll(RecordStatus.Active);

        }

        public Int32 GetMaxSyncID()
        {
            // This cast needs the data object from GetHRMSSynclog to also implement
            // IDBHRMSSynclog, as in the other sync-specific methods here.
            IDBHRMSSynclog _idbSyncLog = (IDBHRMSSynclog)SetupDataFactory.GetHRMSSynclog();

            return _idbSyncLog.GetMaxSyncID();
        }

        private void validate(HRMSSynlogSchema _schema)
        {
            if (_schema.HSL_Isyncid.ToString() == "") { throw new Exception("ID cannot be empty"); }
            if (_schema.HSL_Itable_id.ToString() == "") { throw new Exception("Table ID cannot be empty"); }         
        }

        public IEnvelope GetSyncLogDetail()
        {
            IDBHRMSSynclog _idbSyncLog = (IDBHRMSSynclog)SetupDataFactory.GetHRMSSynclog();

            return _idbSyncLog.SelectSyncLogDetail();
        }

        /// <summary>
        /// Only HRMSSynlogSchema items are written, each through UpdateHrmsLog, and items of every
        /// other type are skipped.
        /// </summary>
        public Int32 EditHrmsSyn(IEnvelope _envelope)
        {
            IDBHRMSSynclog _idbHrmsSyn = (IDBHRMSSynclog)SetupDataFactory.GetHRMSSynclog();

            // A master that is not a List<Object> throws InvalidCastException, and a null master
            // gives a NullReferenceException at the foreach.
            List<Object> _listObject = (List<Object>)_envelope.GetMaster();

            IEnvelope _envHRMSSyn = new Envelope();

            Int32 _Result = 0;

            foreach (Object _objData in _listObject)
            {
                if (_objData is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema _schema = (HRMSSynlogSchema)_objData;

                    _envHRMSSyn.SetMaster(_objData);

                    _Result = _idbHrmsSyn.UpdateHrmsLog(_envHRMSSyn);
                }
            }
            // _Result holds only the last log item's result: items returning 1, 0, 1 give 1, while
            // 1, 1, 0 give 0, and so does a list with no log items.
            if (_Result == 1) { return 1; }
            return 0;
        }

        public Int32 VerifyRequestApproved(IEnvelope _envelope)
        {
            // Data calls made inside this scope, including InsertMail's queue inserts, share its
            // ambient transaction, and leaving the using block without Complete, whether by
            // exception or by returning 0, rolls it back.
            using (TransactionScope transactionScope = new TransactionScope())
            {
                IDBHRMSSynclog _dbHrmsSyn = (IDBHRMSSynclog)SetupDataFactory.GetHRMSSynclog();
                IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
                IDBEmpContactPerson _dbSecContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
                IDBEmpQualification _dbQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
                IDBFamilyInfo _dbEmpBDependent = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();

                // The master must be a List<Object>, and each item is tested against every type
                // below, so the sync log and the four data types can come in any order and mix.
                List<Object> _listObject = (List<Object>)_envelope.GetMaster();

                IEnvelope _envHRMSSyn = new Envelope();

                Int32 _Result = 0;

                Boolean _mailQueued = false;

                foreach (Object _objData in _listObject)
                {
                    if (_objData is HRMSSynlogSchema)
                    {
                        HRMSSynlogSchema _schema = (HRMSSynlogSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        // The log update's result is kept only if no later item overwrites
                        // _Result, so a list that ends in a log item commits only when
                        // UpdateSyncLog returns 1.
                        _Result = _dbHrmsSyn.UpdateSyncLog(_envHRMSSyn);
                    }
                    
                    if (_objData is EmployeeSchema)
                    {
                        EmployeeSchema _Empschema = (EmployeeSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        // ScreenTag "P" calls UpdateEmpPersonalInfoInActualTable and "C" calls
                        // UpdateEmpPrimaryContactInActualTable, while any other tag skips the live
                        // write and still runs the approve and pending-delete steps below.
                        if (_Empschema.ScreenTag == "P") { _Result = _dbEmployee.UpdateEmpPersonalInfoInActualTable(_envHRMSSyn); if (_Result <= 0) { break; } }
                        else if (_Empschema.ScreenTag == "C") { _Result = _dbEmployee.UpdateEmpPrimaryContactInActualTable(_envHRMSSyn); if (_Result <= 0) { break; } }

                         // A live write or pending delete that touches no row stops the loop,
                         // so nothing is committed.
                         _Result = _dbEmployee.CreateApproved(_envHRMSSyn);

                        _Result = _dbEmployee.DeleteFromPendingByID(_envHRMSSyn); if (_Result <= 0) { break; }

                        // The whole request envelope is passed, so its mail items are queued
                        // once, with the list's first request item; later ones queue none.
                        _Result = _mailQueued ? 1 : InsertMail(_envelope);
                        _mailQueued = true;
                    }

                    if (_objData is EmployeeContactPersonSchema)
                    {
                        EmployeeContactPersonSchema _SecPersonschema = (EmployeeContactPersonSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        // UpdateTag "Add", "Edit" or "Delete" picks the live-table call, and the
                        // match is case-sensitive, so "add" or any other value skips it and goes
                        // straight to the approve and pending-delete steps.
                        if (_SecPersonschema.UpdateTag == "Add") { _Result = _dbSecContactPerson.Create(_envHRMSSyn); if (_Result <= 0) { break; } }

                        else if (_SecPersonschema.UpdateTag == "Edit") { _Result = _dbSecContactPerson.UpdateSecContactPersonActual(_envHRMSSyn); if (_Result <= 0) { break; } }

                        else if (_SecPersonschema.UpdateTag == "Delete") { _Result = _dbSecContactPerson.DeletePerson(_envHRMSSyn); if (_Result <= 0) { break; } }

                        _Result = _dbSecContactPerson.CreateSecContactPersonApprove(_envHRMSSyn);

                        _Result = _dbSecContactPerson.DeletesSecPersonFromPending(_envHRMSSyn); if (_Result <= 0) { break; }

                        _Result = _mailQueued ? 1 : InsertMail(_envelope);
                        _mailQueued = true;
                    }

                    if (_objData is FamilyInfoSchema)
                    {
                        FamilyInfoSchema _FamilyInfoschema = (FamilyInfoSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        // Only "Add" also calls CreateFamilyInfoApprove, and DeleteFromPending's
                        // result replaces it, while "Edit" and "Delete" go from the live write
                        // straight to the pending delete.
                        if (_FamilyInfoschema.UpdateTag == "Add")
                        {
                            _Result = _dbEmpBDependent.Create(_envHRMSSyn); if (_Result <= 0) { break; }
                            _Result = _dbEmpBDependent.CreateFamilyInfoApprove(_envHRMSSyn);
                        }
                        else if (_FamilyInfoschema.UpdateTag == "Edit") { _Result = _dbEmpBDependent.UpdateFamilyInfoInActualTable(_envHRMSSyn); if (_Result <= 0) { break; } }
                        else if (_FamilyInfoschema.UpdateTag == "Delete") { _Result = _dbEmpBDependent.Delete(_envHRMSSyn); if (_Result <= 0) { break; } }
                                               
                        _Result = _dbEmpBDependent.DeleteFromPending(_envHRMSSyn); if (_Result <= 0) { break; }

                        _Result = _mailQueued ? 1 : InsertMail(_envelope);
                        _mailQueued = true;
                    }

                     if (_objData is EmployeeQualificationSchema)
                     {
                         EmployeeQualificationSchema _Qualschema = (EmployeeQualificationSchema)_objData;

                         _envHRMSSyn.SetMaster(_objData);

                         // Qualification items follow the contact-person pattern: the tag picks
                         // CreateDataVeriQualification, UpdateQualification or
                         // DeleteQualification, and then CreateEmpQualApprove runs for every tag
                         // before the pending delete.
                         if (_Qualschema.UpdateTag == "Add") { _Result = _dbQualification.CreateDataVeriQualification(_envHRMSSyn); if (_Result <= 0) { break; } }
                         else if (_Qualschema.UpdateTag == "Edit") { _Result = _dbQualification.UpdateQualification(_envHRMSSyn); if (_Result <= 0) { break; } }
                         else if (_Qualschema.UpdateTag == "Delete") { _Result = _dbQualification.DeleteQualification(_envHRMSSyn); if (_Result <= 0) { break; } }
                         
                         _Result = _dbQualification.CreateEmpQualApprove(_envHRMSSyn);

                         _Result = _dbQualification.DeleteEmpQualPending(_envHRMSSyn); if (_Result <= 0) { break; }

                         _Result = _mailQueued ? 1 : InsertMail(_envelope);
                         _mailQueued = true;
                     }
                }
                // The transaction commits only when the last step returned 1 and no live write
                // or pending delete stopped the loop; the mail step always gives 1.
                if (_Result == 1) { transactionScope.Complete(); transactionScope.Dispose(); return 1; }

                // This point is reached when the loop ended with _Result not equal to 1; an empty
                // list, for example, leaves it at 0, so nothing is committed and the caller gets
                // 0.
                transactionScope.Dispose();
                
                return 0;
            }
        }

        /// <summary>
        /// Rejection works through the item types as VerifyRequestApproved does, but with no
        /// Add/Edit/Delete branching. Each item is recorded through its reject call and removed
        /// from pending, and only contact person and family items first get
        /// UpdateActionTagInActualTable.
        /// </summary>
        public Int32 VerifyRequestRejected(IEnvelope _envelope)
        {
            IDBHRMSSynclog _dbHrmsSyn = (IDBHRMSSynclog)SetupDataFactory.GetHRMSSynclog();
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            IDBEmpContactPerson _dbSecContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();            
            IDBFamilyInfo _dbEmpBDependent = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            IDBEmpQualification _dbQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();

            List<Object> _listObject = (List<Object>)_envelope.GetMaster();

            IEnvelope _envHRMSSyn = new Envelope();

            Int32 _Result = 0;

            Boolean _mailQueued = false;

            // Here the data objects and the scratch envelope are created before the scope opens,
            // and only the loop and the commit decision run inside it.
            using (TransactionScope transactionScope = new TransactionScope())
            {
                foreach (Object _objData in _listObject)
                {
                    if (_objData is HRMSSynlogSchema)
                    {
                        HRMSSynlogSchema _schema = (HRMSSynlogSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        _Result = _dbHrmsSyn.UpdateSyncLog(_envHRMSSyn);
                    }

                    if (_objData is EmployeeSchema)
                    {
                        EmployeeSchema _Empschema = (EmployeeSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        // The pending delete overwrites CreateRejected's result, so only a zero
                        // from DeleteFromPendingByID can stop the loop.
                        _Result = _dbEmployee.CreateRejected(_envHRMSSyn);

                        _Result = _dbEmployee.DeleteFromPendingByID(_envHRMSSyn); if (_Result <= 0) { break; }

                        _Result = _mailQueued ? 1 : InsertMail(_envelope);
                        _mailQueued = true;
                    }

                    if (_objData is EmployeeContactPersonSchema)
                    {
                        EmployeeContactPersonSchema _SecPersonschema = (EmployeeContactPersonSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        // UpdateActionTagInActualTable and CreateSecContactPersonReject both run
                        // for every contact item, and neither result can stop the loop, because
                        // only the pending delete's result is checked.
                        _Result = _dbSecContactPerson.UpdateActionTagInActualTable(_envHRMSSyn);

                        _Result = _dbSecContactPerson.CreateSecContactPersonReject(_envHRMSSyn);

                        _Result = _dbSecContactPerson.DeletesSecPersonFromPending(_envHRMSSyn); if (_Result <= 0) { break; }

                        _Result = _mailQueued ? 1 : InsertMail(_envelope);
                        _mailQueued = true;
                    }

                    if (_objData is FamilyInfoSchema)
                    {
                        FamilyInfoSchema _FamilyInfoschema = (FamilyInfoSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        _Result = _dbEmpBDependent.UpdateActionTagInActualTable(_envHRMSSyn);

                        _Result = _dbEmpBDependent.CreateFamilyInfoReject(_envHRMSSyn);

                        _Result = _dbEmpBDependent.DeleteFromPending(_envHRMSSyn); if (_Result <= 0) { break; }

                        _Result = _mailQueued ? 1 : InsertMail(_envelope);
                        _mailQueued = true;
                    }

                    if (_objData is EmployeeQualificationSchema)
                    {
                        EmployeeQualificationSchema _Qualschema = (EmployeeQualificationSchema)_objData;

                        _envHRMSSyn.SetMaster(_objData);

                        _Result = _dbQualification.CreateEmpQualReject(_envHRMSSyn);

                        _Result = _dbQualification.DeleteEmpQualPending(_envHRMSSyn); if (_Result <= 0) { break; }

                        _Result = _mailQueued ? 1 : InsertMail(_envelope);
                        _mailQueued = true;
                    }
                }
                // Same commit rule as approval: a pending delete that removed no row stopped the loop.
                if (_Result == 1) { transactionScope.Complete(); transactionScope.Dispose(); return 1; }

                transactionScope.Dispose();
                
                return 0;
            }
        }

        /// <summary>
        /// Queues each AdminMailQueueSchema item of the request list through the admin mail queue
        /// business object and ignores all other items, and a null list queues nothing. It returns
        /// 1 in every path, so callers count mail queueing as done unless Insert throws, and inside
        /// the approval scopes a throw rolls everything back.
        /// </summary>
        public Int32 InsertMail(IEnvelope _envelope)
        {
            List<Object> _listObject = (List<Object>)_envelope.GetMaster();

            IEnvelope _envHRMSSyn = new Envelope();

            // The factory result is cast to IBLAdminMailQueue, and a different type throws
            // InvalidCastException before any mail is queued.
            IBLAdminMailQueue _idbAdminMail = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();

            if (_listObject != null)
            {
                foreach (Object _objData in _listObject)
                {
                    if (_objData is AdminMailQueueSchema)
                    {
                        _envHRMSSyn.SetMaster(_objData);

                        _idbAdminMail.Insert(_envHRMSSyn);
                    }
                }
                return 1;
            }

            return 1;
        }

        /// <summary>
        /// The criteria travel unchanged in the caller's envelope to SelectSyncLogDetailByCriteria,
        /// and GetSyncLogDetail is the same read without criteria.
        /// </summary>
        public IEnvelope GetSyncLogDetailByCriteria(IEnvelope _envelope)
        {
            IDBHRMSSynclog _idbSyncLog = (IDBHRMSSynclog)SetupDataFactory.GetHRMSSynclog();

            return _idbSyncLog.SelectSyncLogDetailByCriteria(_envelope);
        }
    }
}
