/*
 * Business logic for alert configurations: each method gets a data-access object from
 * SetupDataFactory and passes an IEnvelope to it, adding validation, new GUID keys and
 * transactions where needed. An alert header travels as the envelope's master, and its targets
 * travel as one mixed detail list holding group rows (AlertConfigGroupDetailSchema) and
 * individual-employee rows (AlertConfigEmployeeDetailSchema). Insert and Edit wrap the header and
 * detail writes in one TransactionScope, so the detail helpers share its rollback when called from
 * there; InsertAlert and EditAlert touch only the header. The alert-making methods forward updates
 * to generated alerts, sending status and snooze changes one list item at a time.
 */
#region Using Directives ----------------------------------

using System;
using System.Data;
using System.Collections.Generic;

using TORSADEX.HR.HRIS.CORE;

using System.Transactions;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using STUPDAT = TORSADEX.HR.HRIS.SETUP.DATA;
using HRISCORE = TORSADEX.HR.HRIS.CORE;
using ESSCORE = TORSADEX.HR.HRIS.ESS.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class AlertConfig: IBLAlertConfig
    {
        #region IBLOperations Members

        /// <summary>
        /// Writes only the header row, with no transaction and no detail rows; the detail list in
        /// the envelope is ignored here.
        /// </summary>
        public int InsertAlert(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfig();
            AlertConfigSchema _objSchema = (AlertConfigSchema)_envelope.GetMaster();
          
                // The new GUID is written into the caller's schema before validation, so the
                // schema's AlertID is replaced even when validate then throws and nothing is
                // stored.
                _objSchema.AlertID = System.Guid.NewGuid().ToString();

                validate(_objSchema);
                return _DB.Create(_envelope);

           
        }

        /// <summary>
        /// Creates the header and all detail rows as one unit. Any exception from validate, the
        /// create or the detail inserts leaves the scope without Complete, so the ambient
        /// transaction rolls back.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfig();
            AlertConfigSchema _objSchema = (AlertConfigSchema)_envelope.GetMaster();
            using (TransactionScope _txScope = new TransactionScope())
            {
                _objSchema.AlertID = System.Guid.NewGuid().ToString();

                validate(_objSchema);
                // Detail rows are written only after the header create reports at least one
                // affected row, because every detail is stamped with the header's new AlertID.
                if (_DB.Create(_envelope) > 0)
                {
                    // The return values of both detail helpers are ignored; a null detail list
                    // just means no detail rows are written.
                    InsertEmpGroup(_envelope, _objSchema.AlertID);
                    InsertIndividualEmp(_envelope, _objSchema.AlertID);
                    _txScope.Complete(); _txScope.Dispose(); return 1;
                }
                // Leaving without Complete rolls back anything the data layer enlisted in this
                // scope, and the caller gets 0.
                _txScope.Dispose(); return 0;
            }
        }
        /// <summary>
        /// Walks the envelope's detail list and creates one row for each
        /// AlertConfigGroupDetailSchema, skipping employee items so that one mixed list can feed
        /// both helpers. Returns 1 whenever the list is non-null, even if it held no group items,
        /// and 0 only for a null list.
        /// </summary>
        public int InsertEmpGroup(IEnvelope _envelope, string _id)
        {
            // A direct cast, so a detail object that is not a List<object> throws
            // InvalidCastException rather than returning 0.
            List<object> _objColl = (List<object>)_envelope.GetDetail();
            // One envelope is reused for every item, with its master overwritten before each
            // create.
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfigGroupDetail _objDetail = (IDBAlertConfigGroupDetail)STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    // The sequence number is fetched separately for each row as the stored maximum
                    // for this alert plus one; for example, a stored maximum of 3 gives this row
                    // 4.
                    if (_obj is AlertConfigGroupDetailSchema)
                    {
                        ((AlertConfigGroupDetailSchema)_obj).AlertID = _id;
                        ((AlertConfigGroupDetailSchema)_obj).SequenceNO = GetNextAlertGroupSeqId(_id);
                        _objEnvelope.SetMaster(_obj);

                        _objDetail.Create(_objEnvelope);
                    }
                }
                return 1;
            }
            else return 0;
        }

        /// <summary>
        /// Does the same as InsertEmpGroup for AlertConfigEmployeeDetailSchema items, using the
        /// employee-detail data object and GetNextIndividualEmpSeqId, and returns 1 for a non-null
        /// list and 0 for null.
        /// </summary>
        public int InsertIndividualEmp(IEnvelope _envelope, string _id)
        {
            List<object> _objColl = (List<object>)_envelope.GetDetail();
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfigEmployeeDetail _objDetail = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    if (_obj is AlertConfigEmployeeDetailSchema)
                    {
                        ((AlertConfigEmployeeDetailSchema)_obj).AlertID = _id;
                        ((AlertConfigEmployeeDetailSchema)_obj).SequenceNO = GetNextIndividualEmpSeqId(_id);
                        _objEnvelope.SetMaster(_obj);

                        _objDetail.Create(_objEnvelope);
                    }
                }
                return 1;
            }
            else return 0;
        }

        /// <summary>
        /// Updates only the header after validation; detail rows are left as they are and no
        /// transaction is opened.
        /// </summary>
        public int EditAlert(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfig();
            AlertConfigSchema _objSchema = (AlertConfigSchema)_envelope.GetMaster();


            validate(_objSchema);
            return _DB.Update(_envelope);
        }

        /// <summary>
        /// Replaces details by delete-then-reinsert: the rows described by the envelope's own
        /// detail items are deleted, the header is updated, and then the same items are inserted
        /// again with new sequence numbers.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfig();
            AlertConfigSchema _objSchema = (AlertConfigSchema)_envelope.GetMaster();
            using (TransactionScope _txScope = new TransactionScope())
            {
                // Validation runs before any delete, so a rejected schema changes nothing in
                // storage.
                validate(_objSchema);
                // Both removals happen before the header update; if the update affects no rows,
                // the scope is not completed and these deletes roll back with it.
                RemoveEmpGroupDetail(_envelope, _objSchema.AlertID);
                RemoveIndividualEmployeeDetail(_envelope, _objSchema.AlertID);
                if (_DB.Update(_envelope) > 0)
                {
                    InsertEmpGroup(_envelope, _objSchema.AlertID);
                    InsertIndividualEmp(_envelope, _objSchema.AlertID);
                    _txScope.Complete(); _txScope.Dispose(); return 1;
                }
                _txScope.Dispose(); return 0;
            }
        }

        /// <summary>
        /// Deletes through the plain CRUD Delete with no transaction and no detail handling.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfig();
            return _DB.Delete(_envelope);
        }

        /// <summary>
        /// Deletes the detail rows listed in the envelope and then the header through
        /// DeleteEmpGPByID, all inside one scope. Unlike RemoveEmpGroupDetail, the detail items are
        /// not stamped with an AlertID, so each must already carry its keys.
        /// </summary>
        public int RemoveAlertConfigAndDetail(IEnvelope _envelope)
        {
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            AlertConfigSchema _objSchema = (AlertConfigSchema)_envelope.GetMaster();

            using (TransactionScope _txScope = new TransactionScope())
            {
                RemoveGroupDetail(_envelope);
                RemoveIndividualEmpDetail(_envelope);
                // Commits only if the header delete affects at least one row; otherwise the detail
                // deletes above roll back too.
                if (_DB.DeleteEmpGPByID(_envelope) > 0)
                {

                    _txScope.Complete();
                    _txScope.Dispose();
                    return 1;
                }
                _txScope.Dispose();
                return 0;


            }
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfig();
            return _DB.SelectByID(_envelope);
        }

        /// <summary>
        /// The _status argument is ignored; RecordStatus.All is always passed through.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfig();
            return _DB.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Goes through the IDBAlertConfig interface because SelectByCriteria is not part of
        /// ICRUDOperations.
        /// </summary>
        public IEnvelope GetByCriteria(IEnvelope _envelope)
        {
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            return _DB.SelectByCriteria(_envelope);
        }

        #endregion
        /// <summary>
        /// Checks run in order and the first failure throws its message; for example, a
        /// 250-character message with a blank AdminMail reports the email error, because the length
        /// limit is checked last. Title, Message and AdminMail are trimmed without a null check, so
        /// a null value there throws NullReferenceException instead of a validation message.
        /// </summary>
        private void validate(AlertConfigSchema _schema)
        {

            if (_schema.Title.Trim() == "")

                throw new Exception("Please Enter Title");


            if (_schema.Message.Trim() == "")

                throw new Exception("Please Enter Message");

            // An unset DateTime formats as 01/01/0001, so this comparison treats the default value
            // as a missing date.
            if (_schema.StartDate.ToString("MM/dd/yyyy") == "01/01/0001")

                throw new Exception("Please Enter Alert Start Date");

            if (_schema.ExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001")

                throw new Exception("Please Enter Alert Expiry Date");
            if (_schema.DeliveryType == "" || _schema.DeliveryType == null)

                throw new Exception("Please Select Delivery Method");

            // Together with the next check: entity null and field null or empty gives "Please
            // Select Alert On", while entity "" and field null gives "Please Select Field",
            // because the first test matches only a null entity.
            if (_schema.AlertOnEntity == null && (_schema.AlertOnField == null || _schema.AlertOnField == ""))

                throw new Exception("Please Select Alert On");
            if (_schema.AlertOnEntity == "" || _schema.AlertOnEntity == null)
            {
                if (_schema.AlertOnField == "" || _schema.AlertOnField == null)

                    throw new Exception("Please Select Field");
            }
            if (_schema.AdminMail.Trim() == "")

                throw new Exception("Please Enter Email");
            // Length is measured on the untrimmed message, so surrounding spaces count toward the
            // 200-character limit.
            if (_schema.Message.Length > 200)
                throw new Exception("Message can not contain more than 200 characters");

        }

        public IEnvelope GetFieldByID(IEnvelope _envelope)
        {
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            return _DB.SelectFieldByID(_envelope);
        }

        public IEnvelope GetAlertByID(IEnvelope _envelope)
        {
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            return _DB.SelectAlertByID(_envelope);
        }

        /// <summary>
        /// Single-row pass-through to the group-detail data object; no AlertID, sequence number or
        /// validation is applied.
        /// </summary>
        public int InsertGroupDetail(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            AlertConfigGroupDetailSchema _objSchema = (AlertConfigGroupDetailSchema)_envelope.GetMaster();
            return _DB.Create(_envelope);
        }

        public int EditGroupDetail(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            AlertConfigGroupDetailSchema _objSchema = (AlertConfigGroupDetailSchema)_envelope.GetMaster();

            return _DB.Update(_envelope);
        }

        /// <summary>
        /// Deletes each group item in the detail list using whatever keys it already holds. Returns
        /// 1 for a non-null list and 0 for null, like the insert helpers.
        /// </summary>
        public int RemoveGroupDetail(IEnvelope _envelope)
        {
            List<object> _objColl = (List<object>)_envelope.GetDetail();
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfigGroupDetail _DB = (IDBAlertConfigGroupDetail)STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    if (_obj is AlertConfigGroupDetailSchema)
                    {
                        _objEnvelope.SetMaster(_obj);
                        _DB.Delete(_objEnvelope);
                    }
                }
                return 1;
            }
            else return 0;
        }

        /// <summary>
        /// Like RemoveGroupDetail, but each item is stamped with the given alert id before
        /// deletion, which Edit relies on.
        /// </summary>
        public int RemoveEmpGroupDetail(IEnvelope _envelope, string _id)
        {
            List<object> _objColl = (List<object>)_envelope.GetDetail();
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfigGroupDetail _DB = (IDBAlertConfigGroupDetail)STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    if (_obj is AlertConfigGroupDetailSchema)
                    {
                        ((AlertConfigGroupDetailSchema)_obj).AlertID = _id;
                        _objEnvelope.SetMaster(_obj);
                        _DB.Delete(_objEnvelope);
                    }
                }
                return 1;
            }
            else return 0;
        }

        public IEnvelope GetGroupDetailByID(IEnvelope _envelope)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            return _DB.SelectByID(_envelope);

        }

        public IEnvelope GetAllGroupDetail(RecordStatus _status)
        {
            ICRUDOperations _DB = STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            return _DB.SelectAll(RecordStatus.All);

        }

        /// <summary>
        /// Despite the parameter name, callers here pass the alert id; the result is the data
        /// layer's maximum sequence number for that value plus one.
        /// </summary>
        public int GetNextAlertGroupSeqId(string employeeId)
        {
            IDBAlertConfigGroupDetail _DB = (IDBAlertConfigGroupDetail)STUPDAT.SetupDataFactory.GetAlertConfigDetail();
            return _DB.SelectMaxSeqNo(employeeId) + 1;
        }

        /// <summary>
        /// Single-row pass-through to the employee-detail data object with no stamping or
        /// validation.
        /// </summary>
        public int InsertIndividualEmpDetail(IEnvelope _envelope)
        {
            IDBAlertConfigEmployeeDetail _DB = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            AlertConfigEmployeeDetailSchema _objSchema = (AlertConfigEmployeeDetailSchema)_envelope.GetMaster();
            return _DB.Create(_envelope);
        }

        public int EditIndividualEmpDetail(IEnvelope _envelope)
        {
            IDBAlertConfigEmployeeDetail _DB = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            AlertConfigEmployeeDetailSchema _objSchema = (AlertConfigEmployeeDetailSchema)_envelope.GetMaster();

            return _DB.Update(_envelope);
        }

        /// <summary>
        /// Deletes each employee item in the detail list with its existing keys; returns 1 for a
        /// non-null list and 0 for null.
        /// </summary>
        public int RemoveIndividualEmpDetail(IEnvelope _envelope)
        {
            List<object> _objColl = (List<object>)_envelope.GetDetail();
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfigEmployeeDetail _DB = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    if (_obj is AlertConfigEmployeeDetailSchema)
                    {
                        _objEnvelope.SetMaster(_obj);
                        _DB.Delete(_objEnvelope);
                    }
                }
                return 1;
            }
            else return 0;
        }

        /// <summary>
        /// Stamps each employee item with the given alert id and then deletes it; Edit calls this
        /// before reinserting the same items.
        /// </summary>
        public int RemoveIndividualEmployeeDetail(IEnvelope _envelope, string _id)
        {
            List<object> _objColl = (List<object>)_envelope.GetDetail();
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfigEmployeeDetail _DB = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    if (_obj is AlertConfigEmployeeDetailSchema)
                    {
                        ((AlertConfigEmployeeDetailSchema)_obj).AlertID = _id;
                        _objEnvelope.SetMaster(_obj);
                        _DB.Delete(_objEnvelope);
                    }
                }
                return 1;
            }
            else return 0;
        }

        public IEnvelope GetIndividualEmpDetailByID(IEnvelope _envelope)
        {
            IDBAlertConfigEmployeeDetail _DB = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            return _DB.SelectByID(_envelope);

        }

        /// <summary>
        /// Always requests RecordStatus.All, whatever _status holds.
        /// </summary>
        public IEnvelope GetIndividualEmpDetailDetail(RecordStatus _status)
        {
            IDBAlertConfigEmployeeDetail _DB = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            return _DB.SelectAll(RecordStatus.All);

        }

        /// <summary>
        /// Returns the data layer's maximum sequence number for the given value plus one;
        /// InsertIndividualEmp passes the alert id.
        /// </summary>
        public int GetNextIndividualEmpSeqId(string employeeId)
        {
            IDBAlertConfigEmployeeDetail _DB = (IDBAlertConfigEmployeeDetail)STUPDAT.SetupDataFactory.GetAlertConfigEmployeeDetail();
            return _DB.SelectMaxSeqNo(employeeId) + 1;
        }

        #region AlertMaking
        /// <summary>
        /// Delegates generation of pending alerts entirely to the data layer and returns its
        /// envelope.
        /// </summary>
        public IEnvelope MakeAlerts()
        {

            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            return _DB.MakeAlerts();
        }
        /// <summary>
        /// The master is cast to AlertMakingSchema, so an envelope carrying any other type throws
        /// InvalidCastException before the update.
        /// </summary>
        public int EditMaking(IEnvelope _envelope)
        {
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            AlertMakingSchema _schema = (AlertMakingSchema)_envelope.GetMaster();
            return _DB.UpdateMaking(_envelope);
        }

        public int EditMailShootTag(IEnvelope _envelope)
        {
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            AlertMakingSchema _schema = (AlertMakingSchema)_envelope.GetMaster();
            return _DB.UpdateMailShootTag(_envelope);
        }
        #endregion

        /// <summary>
        /// Unlike the other methods, the master here holds a list. Each AlertMakingSchema in it is
        /// placed in one reused envelope and sent to the data layer one call at a time, with no
        /// transaction, so earlier updates stay if a later call throws.
        /// </summary>
        public int UpdateStatus(IEnvelope _envelope)
        {
            List<object> _objColl = (List<object>)_envelope.GetMaster();
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    if (_obj is AlertMakingSchema)
                        _objEnvelope.SetMaster(_obj);
                    _DB.UpdateStatus(_objEnvelope);
                }
                return 1;
            }
            else return 0;

        }

        /// <summary>
        /// Follows the same per-item pattern as UpdateStatus, but calls UpdateSnooze; returns 1 for
        /// a non-null list and 0 for null.
        /// </summary>
        public int UpdateSnooze(IEnvelope _envelope)
        {
            List<object> _objColl = (List<object>)_envelope.GetMaster();
            IEnvelope _objEnvelope = new Envelope();
            IDBAlertConfig _DB = (IDBAlertConfig)STUPDAT.SetupDataFactory.GetAlertConfig();
            if (_objColl != null)
            {
                foreach (Object _obj in _objColl)
                {
                    if (_obj is AlertMakingSchema)
                        _objEnvelope.SetMaster(_obj);
                    _DB.UpdateSnooze(_objEnvelope);
                }
                return 1;
            }
            else return 0;

        }
    }
}
