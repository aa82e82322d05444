/*
 * Business rules for access group records. Each call gets a fresh data-layer object from
 * SetupDataFactory, reads the AccessGroupSchema from the envelope's master slot and forwards the
 * whole envelope to Create, Update, Delete or a Select. Insert and Edit run validate first, which
 * throws before any data access. The WithSyncLog variants also take an HRMSSynlogSchema from the
 * envelope's detail slot and write it as a second record inside the same TransactionScope.
 */
using System;
using System.Transactions;

//custom namespace
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class AccessGroup : IBLAccessGroup
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
            AccessGroupSchema l_AccessGroup = (AccessGroupSchema)_envelope.GetMaster();
            // The GUID is written onto the schema the envelope holds, so Create sees it; because
            // this runs before validate, a rejected record still leaves the caller's schema with
            // the new ID.
            l_AccessGroup.AccessGroupID = Guid.NewGuid().ToString();
            validate(l_AccessGroup);
            return l_crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
            AccessGroupSchema l_AccessGroup = (AccessGroupSchema)_envelope.GetMaster();
            validate(l_AccessGroup);
            return l_crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
            return l_crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
            return l_crud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
            // Only records with the requested status are returned.
            return l_crud.SelectAll(_status);
        }

        /// <summary>
        /// Throws a plain Exception at the first failed rule: a code that is empty after Trim (for
        /// example "  "), then whatever Utilities.CheckCode throws for, then a blank title. A null
        /// field throws NullReferenceException from Trim instead.
        /// </summary>
        private void validate(AccessGroupSchema _schema)
        {
            if (_schema.AccessGroupCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            Utilities.CheckCode(_schema.AccessGroupCode);
            if (_schema.AccessGroupTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #endregion

        #region IBLAccessGroup Members

        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            // Only scope.Complete lets the ambient transaction commit, so an exception before it,
            // or a Create result of 0 or less, leaves it uncommitted when the scope ends.
            using (TransactionScope scope = new TransactionScope())
            {
                ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
                AccessGroupSchema l_AccessGroup = (AccessGroupSchema)_envelope.GetMaster();
                // The detail is cast before validation or any write, so a detail of another type
                // throws InvalidCastException before anything is stored.
                HRMSSynlogSchema l_HRMSSynlog = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(l_AccessGroup);
                l_AccessGroup.AccessGroupID = Guid.NewGuid().ToString();
                // A result above zero counts as success and is reported as 1, not as the raw
                // count.
                if (l_crud.Create(_envelope) > 0)
                {
                    ICRUDOperations l_CRUD = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope l_Envelope1 = new Envelope();
                    l_Envelope1.SetMaster(l_HRMSSynlog);
                    l_CRUD.Create(l_Envelope1);

                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                scope.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Same flow as InsertWithSyncLog, but with Update and no new ID.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
                AccessGroupSchema l_AccessGroup = (AccessGroupSchema)_envelope.GetMaster();
                HRMSSynlogSchema l_HRMSSynlog = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(l_AccessGroup);
                if (l_crud.Update(_envelope) > 0)
                {
                    ICRUDOperations l_CRUD = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope l_Envelope1 = new Envelope();
                    l_Envelope1.SetMaster(l_HRMSSynlog);
                    l_CRUD.Create(l_Envelope1);

                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                scope.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// No schema is read or validated here; the sync log is written only when Delete returns
        /// more than zero.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                ICRUDOperations l_crud = SetupDataFactory.GetAccessGroup();
                HRMSSynlogSchema l_HRMSSynlog = (HRMSSynlogSchema)_envelope.GetDetail();
                if (l_crud.Delete(_envelope) > 0)
                {
                    ICRUDOperations l_CRUD = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope l_Envelope1 = new Envelope();
                    l_Envelope1.SetMaster(l_HRMSSynlog);
                    l_CRUD.Create(l_Envelope1);

                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }
                scope.Dispose();
                return 0;
            }
        }
        #endregion
    }
}
