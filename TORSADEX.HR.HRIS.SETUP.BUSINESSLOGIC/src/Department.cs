/*
 * Validates department records and forwards them to the department data object from
 * SetupDataFactory. The plain Insert, Edit and Remove write only the department. The WithSyncLog
 * variants also write an HRMSSynlogSchema, taken from the envelope's detail slot, in the same
 * TransactionScope, so both writes commit together or neither does. Insert paths stamp a fresh
 * GUID as DepartmentID, edit paths keep the caller's, and delete paths skip validation.
 */
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC {
    using System;
    using System.Transactions;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.DATA;

    internal class Department : IBLDepartment {
        public int Insert(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetDepartment();
            DepartmentSchema _ds = (DepartmentSchema)_envelope.GetMaster();
            _ds.DepartmentID = Guid.NewGuid().ToString();
            validate(_ds);
            return _cd.Create(_envelope);
        }
        /// <summary>
        /// Validation runs before the GUID is assigned, the reverse of Insert. validate reads only
        /// the code and title, so the order does not change the outcome.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope) {
            using (TransactionScope _transScope = new TransactionScope()) {
                ICRUDOperations _cd = SetupDataFactory.GetDepartment();
                DepartmentSchema _ds = (DepartmentSchema)_envelope.GetMaster();
                // The sync log record comes out of the caller's envelope but is written through a
                // new Envelope that holds it as master.
                HRMSSynlogSchema _hrmsschema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(_ds);
                _ds.DepartmentID = Guid.NewGuid().ToString();
                // The sync log is written only when Create reports at least one row. A zero result
                // returns 0 and the scope ends without Complete, so nothing commits.
                bool _flag = _cd.Create(_envelope) > 0;

                if (_flag) {
                    ICRUDOperations _cdtrans = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _envelop = new Envelope();
                    _envelop.SetMaster(_hrmsschema);
                    // Runs in the same ambient transaction as the department insert, so an
                    // exception here skips Complete and the insert is not committed either.
                    _cdtrans.Create(_envelop);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }

        public int Edit(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetDepartment();
            DepartmentSchema _ds = (DepartmentSchema)_envelope.GetMaster();
            validate(_ds);
            return _cd.Update(_envelope);
        }
        /// <summary>
        /// Same steps as InsertWithSyncLog, but calls Update and keeps the DepartmentID already in
        /// the schema.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope) {
            using (TransactionScope _transScope = new TransactionScope()) {
                ICRUDOperations _cd = SetupDataFactory.GetDepartment();
                DepartmentSchema _ds = (DepartmentSchema)_envelope.GetMaster();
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

        public int Remove(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetDepartment();
            return _cd.Delete(_envelope);
        }
        /// <summary>
        /// Skips validation. The detail slot is cast to HRMSSynlogSchema before the delete, so a
        /// detail of another type throws before anything is removed.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope) {
            using (TransactionScope _transScope = new TransactionScope()) {
                ICRUDOperations _cd = SetupDataFactory.GetDepartment();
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

        public IEnvelope GetByID(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetDepartment();
            return _cd.SelectByID(_envelope);
        }

        public IEnvelope GetDepartmentByCourseID(string courseID, string instituteID) {
            IDBDepartment _db = (IDBDepartment)SetupDataFactory.GetDepartment();
            return _db.SelectDepartmentByCourseID(courseID, instituteID);
        }

        public IEnvelope GetAll(RecordStatus _status) {
            ICRUDOperations _cd = SetupDataFactory.GetDepartment();
            return _cd.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetAllUc() {
            IDBDepartment _db = (IDBDepartment)SetupDataFactory.GetDepartment();
            return _db.SelectAllUc();
        }

        public IEnvelope GetUcByDptID(IEnvelope _envelope) {
            IDBDepartment _db = (IDBDepartment)SetupDataFactory.GetDepartment();
            return _db.SelectUcByDptID(_envelope);
        }

        /// <summary>
        /// Checks run in order: blank code, then a code of one to three zeros, then blank title.
        /// For example, " 00 " trims to "00" and is rejected, while "0000" passes.
        /// </summary>
        private void validate(DepartmentSchema _schema) {
            // A blank or whitespace-only code is rejected as empty.
            // A null code throws NullReferenceException rather than this message.
            if (_schema.DepartmentCode.Trim() == "") {
                throw new Exception("Code cannot be empty");
            }
            if (_schema.DepartmentCode.Trim() == "0" || _schema.DepartmentCode.Trim() == "00" || _schema.DepartmentCode.Trim() == "000") {
                throw new Exception("Code cannot be zero");
            }
            // A null title throws NullReferenceException in the same way as a null code.
            if (_schema.DepartmentTitle.Trim() == "") {
                throw new Exception("Title cannot be empty");
            }
        }



        public IEnvelope SelectDeptByCpyId(IEnvelope _envelope) {
            IDBDepartment _db = (IDBDepartment)SetupDataFactory.GetDepartment();
            return _db.SelectDeptByCpyId(_envelope);
        }



        public IEnvelope GetEmpByDptId(string _dpt) {
            IDBDepartment _db = (IDBDepartment)SetupDataFactory.GetDepartment();
            return _db.SelectEmpByDptId(_dpt);
        }
    }
}
