/*
 * Business rules for section records: plain CRUD calls go through a CRUD data object from
 * SetupDataFactory, with GUID assignment and code and title checks on insert and edit. The
 * WithSyncLog variants do the same section write and, when it reports a positive count, add a
 * sync-log row taken from the envelope's detail slot. Both writes happen inside one
 * TransactionScope, so they commit or roll back together. Department and company lookups cast the
 * same factory object to IDBSection.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Section : IBLSection
    {
        #region IBLSection Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetSection();
            SectionSchema al = (SectionSchema)_envelope.GetMaster();
            // The ID is assigned before Validate here, whereas InsertWithSyncLog validates first.
            // Either way, a failed check leaves no database write.
            al.SectionID = System.Guid.NewGuid().ToString();
            Validate(al);
            return alocal.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetSection();
            SectionSchema al = (SectionSchema)_envelope.GetMaster();
            Validate(al);
            return alocal.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetSection();
            return alocal.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations alocal = SetupDataFactory.GetSection();
            return alocal.SelectByID(_envelope);
        }
        public IEnvelope GetByDepartmentID(IEnvelope _envelope)
        {
            // With as, a factory object that does not implement IDBSection yields null, and the
            // next call then throws NullReferenceException.
            IDBSection alocal = SetupDataFactory.GetSection() as IDBSection;
            return alocal.SelectByDepartmentID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations alocal = SetupDataFactory.GetSection();
            return alocal.SelectAll(RecordStatus.All);
        }
        #endregion
        private void Validate(SectionSchema _schema)
        {
            // A code that is blank after trimming is rejected, so "  " fails. CheckCode runs only
            // on non-blank codes, and the title is checked last.
            if (_schema.SectionCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.SectionCode);
            if (_schema.SectionTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                ICRUDOperations alocal = SetupDataFactory.GetSection();
                SectionSchema Schema = (SectionSchema)_envelope.GetMaster();
                // The caller supplies the sync-log entry as the detail, and it is cast here, so a
                // wrong type fails before any write.
                HRMSSynlogSchema schemaSynclog = (HRMSSynlogSchema)_envelope.GetDetail();
                Validate(Schema);
                Schema.SectionID = System.Guid.NewGuid().ToString();
                // Success is decided by this count alone: once the sync-log Create returns without
                // throwing, the scope is completed and 1 is returned.
                if (alocal.Create(_envelope) > 0)
                {
                    ICRUDOperations aSynclog = SetupDataFactory.GetHRMSSynclog();
                    // The log entry is wrapped as the master of a new Envelope, which is the form
                    // the sync-log data object's Create receives.
                    IEnvelope audit = new Envelope();
                    audit.SetMaster(schemaSynclog);
                    aSynclog.Create(audit);
                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                // Reaching here means the section write reported zero or less, so the scope ends
                // without Complete, the transaction rolls back and 0 is returned.
                scope.Dispose();
            }
            return 0;
        }
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                ICRUDOperations alocal = SetupDataFactory.GetSection();
                SectionSchema Schema = (SectionSchema)_envelope.GetMaster();
                HRMSSynlogSchema schemaSynclog = (HRMSSynlogSchema)_envelope.GetDetail();
                Validate(Schema);
                if (alocal.Update(_envelope) > 0)
                {
                    ICRUDOperations aSynclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope audit = new Envelope();
                    audit.SetMaster(schemaSynclog);
                    aSynclog.Create(audit);
                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                scope.Dispose();
            }
            return 0;
        }
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                ICRUDOperations alocal = SetupDataFactory.GetSection();
                // Delete skips Validate, so only the sync-log detail cast and the delete count
                // gate the log write.
                HRMSSynlogSchema schemaSynclog = (HRMSSynlogSchema)_envelope.GetDetail();
                if (alocal.Delete(_envelope) > 0)
                {
                    ICRUDOperations aSynclog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope audit = new Envelope();
                    audit.SetMaster(schemaSynclog);
                    aSynclog.Create(audit);
                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                scope.Dispose();
            }
            return 0;
        }

        public IEnvelope SelectSecByCpyID(IEnvelope _envelope)
        {
            IDBSection alocal = SetupDataFactory.GetSection() as IDBSection;
            return alocal.SelectSecByCpyID(_envelope);
        }
    }
}
