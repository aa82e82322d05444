/*
 * Phone-directory entries go through here to the object from EssDataFactory.GetPhoneDirectory,
 * fetched again on every call. Insert gives the entry a new GUID before validation, while Edit
 * keeps its ID. Both need a non-blank contact name and first phone number before Create or Update
 * runs. The listing and criteria queries cast the object to IDBPhoneDirectory and forward their
 * arguments unchanged.
 */
using System;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class PhoneDirectory : IBLPhoneDirectory
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetPhoneDirectory();
            PhoneDirectorySchema _schema = (PhoneDirectorySchema)_envelope.GetMaster();
            // Any ID from the caller is replaced, so two inserts of identical data still get
            // distinct IDs.
            _schema.PhoneDirectoryID = Guid.NewGuid().ToString();
            validate(_schema);
            return dbobj.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetPhoneDirectory();
            PhoneDirectorySchema _schema = (PhoneDirectorySchema)_envelope.GetMaster();
            validate(_schema);
            return dbobj.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetPhoneDirectory();
            return dbobj.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetPhoneDirectory();
            return dbobj.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbobj = EssDataFactory.GetPhoneDirectory();
            return dbobj.SelectAll(_status);
        }
        public IEnvelope GetAllPhoneDirectory(IEnvelope _envelope)
        {
            IDBPhoneDirectory dbobj = (IDBPhoneDirectory)EssDataFactory.GetPhoneDirectory();
            return dbobj.SelectAllPhoneDirectory(_envelope);
        }

        /// <summary>
        /// The criteria string goes to the data layer exactly as given, with no trimming or checks
        /// here.
        /// </summary>
        public IEnvelope GetPhoneDirectoryByCriteria(string _cri)
        {
            IDBPhoneDirectory dbobj = (IDBPhoneDirectory)EssDataFactory.GetPhoneDirectory();
            return dbobj.SelectPhoneDirectoryByCriteria(_cri);
        }
        #endregion

        void validate(PhoneDirectorySchema _schema)
        {

            // Trim makes a name of only spaces count as empty. The name is checked before the
            // phone, so an entry missing both reports only the name.
            if (_schema.PhoneDirectoryContactName.Trim() == string.Empty) throw new Exception("Contact Name cannot be empty");
            if (_schema.PhoneDirectoryPhone1.Trim() == string.Empty) throw new Exception("Phone # cannot be empty");
        }
    }
}
