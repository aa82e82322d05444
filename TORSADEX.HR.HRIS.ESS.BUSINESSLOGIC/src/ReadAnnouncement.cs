/*
 * Handles read-announcement records through the data object from EssDataFactory. Insert and Edit
 * first check that the master schema carries both an employee ID and an announcement ID, then hand
 * the envelope on, while removal, lookups and next-ID queries go straight through. A failed check
 * raises a plain Exception with a message, so nothing reaches the database in that case.
 */
using System;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class ReadAnnouncement : IBLReadAnnouncement
    {
        #region IBLReadAnnouncement Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetReadAnnouncements();
            // The cast throws InvalidCastException if the envelope's master is not a
            // ReadAnnoucementSchema, before validation runs.
            ReadAnnoucementSchema S = (ReadAnnoucementSchema)_envelope.GetMaster();
            validate(S);
            return db.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetReadAnnouncements();
            ReadAnnoucementSchema S = (ReadAnnoucementSchema)_envelope.GetMaster();
            validate(S);
            return db.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetReadAnnouncements();
            return db.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetReadAnnouncements();
            return db.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations db = EssDataFactory.GetReadAnnouncements();
            return db.SelectAll(RecordStatus.Active);
        }

        public int GetNextID()
        {
            IDBReadAnnouncement db = (IDBReadAnnouncement)EssDataFactory.GetReadAnnouncements();
            // The cast requires the factory's object to implement IDBReadAnnouncement as well as
            // ICRUDOperations.
            return db.SelectNextID();
        }

        #endregion

        #region validate
        /// <summary>
        /// Both rules reject null and empty strings, but a whitespace-only ID such as " " still
        /// passes.
        /// </summary>
        private void validate(ReadAnnoucementSchema _schema)
        {
            if (_schema.EmployeeID == string.Empty || _schema.EmployeeID == null) throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_schema.AnnouncementID)) throw new Exception("Announcement ID cannot be empty");
        }
        #endregion
    }
}
