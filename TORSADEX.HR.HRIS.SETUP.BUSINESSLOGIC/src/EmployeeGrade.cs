/*
 * Validates employee grade records and forwards them to the data object from
 * SetupDataFactory.GetEmployeeGrade, passing the caller's envelope on unchanged with an
 * EmployeeGradeSchema as its master. The insert and edit paths run validate before any write, so a
 * blank or rejected code, or a blank title, throws and nothing is stored. The WithSyncLog variants
 * also read an HRMSSynlogSchema from the envelope detail. They write it through a separate
 * sync-log data object inside one TransactionScope, so the grade change and its log row commit
 * together or not at all.
 */
using System;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class EmployeeGrade : IBLEmployeeGrade
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetEmployeeGrade();
            EmployeeGradeSchema _schema = (EmployeeGradeSchema)_envelope.GetMaster();
            // The ID is assigned before validate runs, so the caller's schema keeps the new GUID
            // even when validation then throws; Create is handed the whole envelope, not the
            // schema.
            _schema.EmployeeGradeID = System.Guid.NewGuid().ToString();
            validate(_schema);
            return _dataObject.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetEmployeeGrade();            
            EmployeeGradeSchema _schema = (EmployeeGradeSchema)_envelope.GetMaster();
            validate(_schema);
            return _dataObject.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetEmployeeGrade();

            // No validate call runs before Delete, so removals skip the code and title checks.
            return _dataObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetEmployeeGrade();
            return _dataObject.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetEmployeeGrade();
            return _dataObject.SelectAll(RecordStatus.All);
        }
        /// <summary>
        /// A null code or title makes Trim throw NullReferenceException instead of these messages.
        /// The title is checked only after the code passes both the blank test and
        /// Utilities.CheckCode.
        /// </summary>
        private void validate(EmployeeGradeSchema _schema)
        {

            // An empty or whitespace code is rejected here before it reaches
            // Utilities.CheckCode.
            if (_schema.EmployeeGradeCode.Trim() == "")
            {
                throw (new Exception("Code cannot be empty"));
            }
            Utilities.CheckCode(_schema.EmployeeGradeCode);
            if (_schema.EmployeeGradeTitle.Trim() == "")
            {
                throw (new Exception("Title cannot be empty"));
            }
        }
    

        #region IBLEmployeeGrade Members

        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // Any exception inside the block, including one from validate, leaves the scope
            // without Complete, so disposing it rolls back whatever was written.
            using (TransactionScope _transScope = new TransactionScope())
            {
                ICRUDOperations dataObject = SetupDataFactory.GetEmployeeGrade();
                EmployeeGradeSchema schema = (EmployeeGradeSchema)_envelope.GetMaster();
                HRMSSynlogSchema hRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(schema);
                // Here validate runs first, so the GUID is set only on a schema that has passed
                // the checks.
                schema.EmployeeGradeID = System.Guid.NewGuid().ToString();
                // Create's count picks the path. Above zero, the method writes the sync log,
                // commits and returns 1. Zero or less skips the log, leaves the scope uncompleted
                // and returns 0.
                if (dataObject.Create(_envelope) > 0)
                {
                    ICRUDOperations hRMSSynclog = SetupDataFactory.GetHRMSSynclog();
                    // The log schema moves from the incoming envelope's detail into the master of
                    // a fresh envelope, which is what the sync-log Create receives.
                    IEnvelope hrmsSyncLog = new Envelope();
                    hrmsSyncLog.SetMaster(hRMSSynlogSchema);
                    hRMSSynclog.Create(hrmsSyncLog);
                    // Complete comes only after both writes; the method reports 1 rather than the
                    // count Create returned.
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }

        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _transScope = new TransactionScope())
            {
                ICRUDOperations dataObject = SetupDataFactory.GetEmployeeGrade();
                EmployeeGradeSchema schema = (EmployeeGradeSchema)_envelope.GetMaster();
                HRMSSynlogSchema hRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

                validate(schema);
                // Same gate as the insert path, keyed on Update's result: 0 or less writes no log
                // entry and commits nothing.
                if (dataObject.Update(_envelope) > 0)
                {
                    ICRUDOperations hRMSSynclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope hrmsSyncLog = new Envelope();
                    hrmsSyncLog.SetMaster(hRMSSynlogSchema);
                    hRMSSynclog.Create(hrmsSyncLog);
                    _transScope.Complete();
                    _transScope.Dispose();
                    return 1;
                }
                _transScope.Dispose();
                return 0;
            }
        }

        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _transScope = new TransactionScope())
            {
            ICRUDOperations dataObject = SetupDataFactory.GetEmployeeGrade();
            // No master schema is read and no validation runs before Delete; only the log record
            // is taken from the detail.
            HRMSSynlogSchema hRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

            if (dataObject.Delete(_envelope) > 0)
            {
                ICRUDOperations hRMSSynclog = SetupDataFactory.GetHRMSSynclog();
                IEnvelope hrmsSyncLog = new Envelope();
                hrmsSyncLog.SetMaster(hRMSSynlogSchema);
                hRMSSynclog.Create(hrmsSyncLog);
                _transScope.Complete();
                _transScope.Dispose();
                return 1;
            }
            _transScope.Dispose();
            return 0;            
            
            }
        }

        #endregion
    }
}
