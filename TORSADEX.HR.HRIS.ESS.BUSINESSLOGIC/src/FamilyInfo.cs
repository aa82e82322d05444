/*
 * Applies the business rules for an employee's family members: it checks required fields, writes
 * the record through the ESS data layer, and in the same TransactionScope logs a sync entry and,
 * for pending requests, queues mail. The direct writes expect the envelope's master to be a
 * FamilyInfoSchema and its detail a single HRMSSynlogSchema. The pending writes instead expect the
 * detail to be a List<Object> that mixes sync-log, mail-queue and family schemas, which small
 * helpers pick out by type. A write completes its scope only after the main data call reports a
 * positive count, so a zero count or an exception rolls back everything written in it. Reads
 * forward straight to the data layer.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using System.Transactions;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class FamilyInfo : IBLFamilyInfo
    {
        /// <summary>
        /// Validates before writing, and a validation exception leaves the scope uncompleted so
        /// nothing is committed. When Create reports a positive count, a sync-log row built from
        /// the envelope's detail is written in the same transaction and 1 is returned. A zero count
        /// returns 0 and keeps no writes.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations FamilyInfo = EssDataFactory.GetFamilyInfo();

            // Both casts run before the transaction starts, so an envelope whose detail is not an
            // HRMSSynlogSchema fails with InvalidCastException before any write.
            FamilyInfoSchema _schema = (FamilyInfoSchema)_envelope.GetMaster();
            HRMSSynlogSchema _hrmsSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            using (TransactionScope _scope = new TransactionScope())
            {

                validate(_schema);
                if (FamilyInfo.Create(_envelope) > 0)
                {
                    ICRUDOperations _synclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope envelope = new Envelope();
                    envelope.SetMaster(_hrmsSchema);
                    _synclog.Create(envelope);
                    // Complete must come before the scope is disposed. Disposing without it, on
                    // the 0 path or after an exception, rolls back the family write and the
                    // sync-log row together.
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;

            }
        }

        /// <summary>
        /// Follows the same flow as Insert but calls Update; the sync-log entry is written only
        /// when Update reports at least one affected row.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations FamilyInfo = EssDataFactory.GetFamilyInfo();
            FamilyInfoSchema _schema = (FamilyInfoSchema)_envelope.GetMaster();
            HRMSSynlogSchema _hrmsSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            using (TransactionScope _scope = new TransactionScope())
            {
                validate(_schema);
                if (FamilyInfo.Update(_envelope) > 0)
                {
                    ICRUDOperations _synclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope envelope = new Envelope();
                    envelope.SetMaster(_hrmsSchema);
                    _synclog.Create(envelope);

                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;

            }
        }

        /// <summary>
        /// Unlike Insert and Edit, no validation runs and the master is never cast, so only the
        /// detail must be an HRMSSynlogSchema (or null).
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations FamilyInfo = EssDataFactory.GetFamilyInfo();

            HRMSSynlogSchema _hrmsSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            using (TransactionScope _scope = new TransactionScope())
            {

                if (FamilyInfo.Delete(_envelope) > 0)
                {
                    ICRUDOperations _synclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope envelope = new Envelope();
                    envelope.SetMaster(_hrmsSchema);
                    _synclog.Create(envelope);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dataOperation = EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations FamilyInfo = EssDataFactory.GetFamilyInfo();
            return FamilyInfo.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Casts the data object to IDBFamilyInfo to reach queries outside the generic CRUD
        /// contract, and the remaining lookups below use the same pattern.
        /// </summary>
        public IEnvelope GetfamilyInfoByEmpID(IEnvelope _envelope)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectfamilyInfoByEmpID(_envelope);
        }
        public IEnvelope GetfamilyInfoByEmpIDReport(IEnvelope _envelope)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectfamilyInfoByEmpIDReport(_envelope);
        }

        public IEnvelope GetFamilyInfoByEmpIDAndSeqNo(string _empid, int _seqno)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectfamilyInfoByEmpIDAndSeqNo(_empid, _seqno);
        }

        public IEnvelope GetFamilyInfoByEmpIDAndSeqNoWithAlias(string _empid, int _seqno)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectfamilyInfoByEmpIDAndSeqNoWithAlias(_empid, _seqno);
        }

        /// <summary>
        /// Adds 1 to the data layer's value, so if it returns 3 the caller gets 4.
        /// </summary>
        public int GetNextEmpFamilyInfoSeqNo(string employeeId)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectNextEmpFamilyInfoSeqNo(employeeId) + 1;
        }

        public IEnvelope GetAllBloodGroup()
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectAllBloodGroup();
        }

        public IEnvelope GetAllRelations()
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectAllRelations();
        }

        /// <summary>
        /// Throws a plain Exception on the first failing check, so a caller sees only one message
        /// at a time. Only Name is trimmed, so a name of spaces fails while an EmployeeID,
        /// RelationID or GenderID of spaces passes.
        /// </summary>
        private void validate(FamilyInfoSchema _schema)
        {
            Boolean _valid = true;

            _valid = (_schema.EmployeeID == String.Empty) || (_schema.EmployeeID == null) ? false : true;
            if (!_valid) throw new Exception("Employee ID cannot be empty");

            _valid = (_schema.SequenceNo.ToString() == String.Empty) || (_schema.SequenceNo == null) ? false : true;
            if (!_valid) throw new Exception("Sequence No cannot be empty");


            _valid = (_schema.Name == null) || (_schema.Name.Trim() == String.Empty) ? false : true;
            if (!_valid) throw new Exception("Name cannot be empty");

            _valid = (_schema.RelationID == String.Empty) || (_schema.RelationID == null) ? false : true;
            if (!_valid) throw new Exception("Relation cannot be empty");

            _valid = (_schema.GenderID == String.Empty) || (_schema.GenderID == null) ? false : true;
            if (!_valid) throw new Exception("Sex cannot be empty");


        }

        #region Pending


        /// <summary>
        /// Writes through CreatePending instead of Create, then runs the sync-log and mail helpers.
        /// Their return values are not used, so only CreatePending's count and the absence of
        /// exceptions decide whether the scope completes.
        /// </summary>
        public int InsertPending(IEnvelope _envelope)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            FamilyInfoSchema schema = (FamilyInfoSchema)_envelope.GetMaster();
            using (TransactionScope _scope = new TransactionScope())
            {
                validate(schema);
                if (_dataOperation.CreatePending(_envelope) > 0)
                {
                    InsertSycnlog(_envelope);
                    InsertMail(_envelope);

                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }
        }
        /// <summary>
        /// Inserts each AdminMailQueueSchema found in the detail list through the admin mail queue
        /// and ignores other items. One envelope is reused, with its master replaced on each pass.
        /// Returns 1 even when the list is null or holds no mail.
        /// </summary>
        public int InsertMail(IEnvelope _envelope)
        {
            IEnvelope envelope = new Envelope();
            // The cast needs the detail to be exactly a List<Object> or null; a List of a more
            // specific element type fails with InvalidCastException because generic lists are
            // invariant.
            List<Object> _list = (List<Object>)_envelope.GetDetail();
            IBLAdminMailQueue _mail = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();

            if (_list != null)
            {
                foreach (Object obj in _list)
                {
                    if (obj is AdminMailQueueSchema)
                    {
                        envelope.SetMaster(obj);
                        _mail.Insert(envelope);
                    }
                }
                return 1;
            }
            else return 1;
        }
        /// <summary>
        /// Unlike InsertMail, this stops at the first HRMSSynlogSchema, so a list with two sync
        /// entries writes only one. Returns 1 whether or not an entry was found.
        /// </summary>
        public int InsertSycnlog(IEnvelope _envelope)
        {
            IEnvelope envelope = new Envelope();
            List<Object> _list = (List<Object>)_envelope.GetDetail();
            ICRUDOperations _synclog = SetupDataFactory.GetHRMSSynclog();

            if (_list != null)
            {
                foreach (Object obj in _list)
                {
                    if (obj is HRMSSynlogSchema)
                    {
                        envelope.SetMaster(obj);
                        _synclog.Create(envelope);
                        return 1;
                    }
                }
            }

            return 1;
        }
        /// <summary>
        /// Uses the same +1 rule as GetNextEmpFamilyInfoSeqNo, applied to the value from the data
        /// layer's pending variant.
        /// </summary>
        public int GetNextEmpFamilyInfoSeqNoPending(string employeeId)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectNextEmpFamilyInfoSeqNoPending(employeeId) + 1;
        }
        public IEnvelope GetActualfamilyUnionPendinByEmpID(IEnvelope _envelope)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.SelectActualfamilyUnionPendinByEmpID(_envelope);
        }

        /// <summary>
        /// Records the change with CreatePending, then walks the detail list to update rows, logs
        /// the sync entry and queues mail. Each helper shown returns 1 unless it throws, so the
        /// three-way check passes whenever CreatePending reports a positive count and nothing
        /// throws. Unlike InsertPending, validate is not called here.
        /// </summary>
        public int UpdateFamilyInfo(IEnvelope _envelope)
        {
            int _count = 0;
            using (System.Transactions.TransactionScope _scope = new System.Transactions.TransactionScope())
            {

                IDBFamilyInfo _stub = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
                FamilyInfoSchema _schema = (FamilyInfoSchema)_envelope.GetMaster();
                _envelope.SetMaster(_schema);
                if (_stub.CreatePending(_envelope) > 0)
                {

                    int b = UpdatefamilyInfoPending(_envelope);
                    int c = EditFamilySycnlog(_envelope);
                    _count = InsertMail(_envelope);
                    if (b == 1 && c == 1 && _count == 1)
                    {
                        _scope.Complete();
                        _scope.Dispose();
                        return 1;
                    }
                }
                _scope.Dispose();
                return 0;
            }

        }
        /// <summary>
        /// Processes every FamilyInfoSchema in the list, not only the first. An UpdateTag of "P"
        /// routes the item to UpdatePending, and any other value, including null, routes it to
        /// UpdateActionTagInActualTable. Returns 1 even when the list is null.
        /// </summary>
        public int UpdatefamilyInfoPending(IEnvelope _envelope)
        {
            IEnvelope envelope = new Envelope();
            List<Object> _list = (List<Object>)_envelope.GetDetail();
            IDBFamilyInfo _stub = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();

            if (_list != null)
            {
                foreach (Object obj in _list)
                {
                    if (obj is FamilyInfoSchema)
                    {
                        envelope.SetMaster(obj);
                        if (((FamilyInfoSchema)obj).UpdateTag == "P") _stub.UpdatePending(envelope);
                        else _stub.UpdateActionTagInActualTable(envelope);
                    }
                }
            }

            return 1;

        }
        /// <summary>
        /// Behaves the same as InsertSycnlog: it writes only the first HRMSSynlogSchema in the list
        /// and returns 1 in every non-throwing case.
        /// </summary>
        public int EditFamilySycnlog(IEnvelope _envelope)
        {
            IEnvelope envelope = new Envelope();
            List<Object> _list = (List<Object>)_envelope.GetDetail();
            ICRUDOperations _synclog = SetupDataFactory.GetHRMSSynclog();

            if (_list != null)
            {
                foreach (Object obj in _list)
                {
                    if (obj is HRMSSynlogSchema)
                    {
                        envelope.SetMaster(obj);
                        _synclog.Create(envelope);
                        return 1;
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// A removal is also recorded through CreatePending, after which EditActionTagInActualTable
        /// updates the actual row. Because validate runs first, a removal still needs a master with
        /// employee ID, name, relation and gender filled in.
        /// </summary>
        public int RemovePending(IEnvelope _envelope)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            FamilyInfoSchema schema = (FamilyInfoSchema)_envelope.GetMaster();
            using (TransactionScope _scope = new TransactionScope())
            {
                validate(schema);
                if (_dataOperation.CreatePending(_envelope) > 0)
                {
                    EditActionTagInActualTable(_envelope);
                    InsertSycnlog(_envelope);
                    InsertMail(_envelope);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }
        }
        /// <summary>
        /// Handles only the first FamilyInfoSchema in the list and returns 1. It returns 0 when
        /// none is found or the list is null, and RemovePending does not check that result.
        /// </summary>
        public int EditActionTagInActualTable(IEnvelope _envelope)
        {
            IEnvelope envelope = new Envelope();
            List<Object> _list = (List<Object>)_envelope.GetDetail();
            IDBFamilyInfo _stub = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();

            if (_list != null)
            {
                foreach (Object obj in _list)
                {
                    if (obj is FamilyInfoSchema)
                    {
                        envelope.SetMaster(obj);
                        _stub.UpdateActionTagInActualTable(envelope);
                        return 1;
                    }
                }
            }
            return 0;
        }

        public IEnvelope GetEmpCODe(RecordStatus _status)
        {
            IDBFamilyInfo _dataOperation = (IDBFamilyInfo)EssDataFactory.GetFamilyInfo();
            return _dataOperation.EMPCODE(RecordStatus.All);
        }
        #endregion
    }
}
