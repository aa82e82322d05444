/*
 * Validates leave group records and forwards them to the leave group data object from
 * SetupDataFactory. Plain Insert, Edit and Remove touch only the leave group row. The WithSyncLog
 * variants also write an HRMSSynlogSchema from the envelope's detail slot inside one
 * TransactionScope, completing it only after the leave group write reports rows. Inserts replace
 * LeaveGroupID with a new GUID, edits keep it, and deletes skip validation.
 */
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC {
    using System;
    using System.Transactions;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.DATA;

    internal class LeaveGroup : IBLLeaveGroup {


        public int Insert(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
            LeaveGroupSchema _ds = (LeaveGroupSchema)_envelope.GetMaster();
            // The ID is set before validate here, while InsertWithSyncLog validates first. A
            // failed check leaves the new ID on the schema but writes nothing.
            _ds.LeaveGroupID = Guid.NewGuid().ToString();
            validate(_ds);
            return _cd.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
            LeaveGroupSchema _ds = (LeaveGroupSchema)_envelope.GetMaster();
            validate(_ds);
            return _cd.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
            return _cd.Delete(_envelope);
        }


        public IEnvelope GetByID(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
            return _cd.SelectByID(_envelope);
        }


        public IEnvelope GetAll(RecordStatus _status) {
            ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
            return _cd.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Code and title are trimmed only for the checks, so the stored values keep their spaces.
        /// A null code or title throws NullReferenceException rather than a message.
        /// </summary>
        private void validate(LeaveGroupSchema _schema) {
            if (_schema.LeaveGroupCode.Trim() == "") {
                throw new Exception("Code cannot be empty");
            }
            // Runs only after the code is known not to be blank, and receives the code untrimmed.
            Utilities.CheckCode(_schema.LeaveGroupCode);
            if (_schema.LeaveGroupTitle.Trim() == "") {
                throw new Exception("Title cannot be empty");
            }

        }

        /// <summary>
        /// Validation comes before the ID is assigned, so a rejected record keeps the caller's
        /// LeaveGroupID.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope) {
            using (TransactionScope _transScope = new TransactionScope()) {
                ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
                LeaveGroupSchema _ds = (LeaveGroupSchema)_envelope.GetMaster();
                HRMSSynlogSchema _hrmsschema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(_ds);
                _ds.LeaveGroupID = Guid.NewGuid().ToString();
                // The sync log is written only when Create reports at least one row. Otherwise 0
                // is returned and the scope ends without Complete, so nothing commits.
                bool _flag = _cd.Create(_envelope) > 0;

                if (_flag) {
                    ICRUDOperations _cdtrans = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelop = new Envelope();
                    _envelop.SetMaster(_hrmsschema);
                    // Shares the ambient transaction with the leave group write, so an exception
                    // here skips Complete and neither write is committed.
                    _cdtrans.Create(_envelop);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Same steps as InsertWithSyncLog, with Update in place of Create and the existing
        /// LeaveGroupID kept.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope) {
            using (TransactionScope _transScope = new TransactionScope()) {
                ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
                LeaveGroupSchema _ds = (LeaveGroupSchema)_envelope.GetMaster();
                HRMSSynlogSchema _hrmsschema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(_ds);
                bool _flag = _cd.Update(_envelope) > 0;

                if (_flag) {
                    ICRUDOperations _cdtrans = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelop = new Envelope();
                    _envelop.SetMaster(_hrmsschema);
                    _cdtrans.Create(_envelop);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }
        /// <summary>
        /// Skips validation. The detail slot is cast before the delete, so a detail of another type
        /// throws before anything is removed, and the log entry follows only when Delete reports
        /// rows.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope) {
            using (TransactionScope _transScope = new TransactionScope()) {
                ICRUDOperations _cd = SetupDataFactory.GetLeaveGroup();
                HRMSSynlogSchema _hrmsschema = (HRMSSynlogSchema)_envelope.GetDetail();
                bool _flag = _cd.Delete(_envelope) > 0;

                if (_flag) {
                    ICRUDOperations _cdtrans = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelop = new Envelope();
                    _envelop.SetMaster(_hrmsschema);
                    _cdtrans.Create(_envelop);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }

    }
}
