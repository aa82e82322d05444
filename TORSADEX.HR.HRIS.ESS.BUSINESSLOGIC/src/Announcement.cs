/*
 * Announcement rules sit between the caller and the announcement data object, and the class holds
 * no fields. Each method asks EssDataFactory.GetAnnouncements for that object on every call and
 * forwards its arguments unchanged. Insert and Edit first pull the master AnnoucementSchema out of
 * the envelope and run validate, so a record missing the employee, message, subject or either date
 * stops with an exception before Create or Update runs. The read, unread, count and search queries
 * cast the same object to IDBAnnouncement to reach calls that ICRUDOperations lacks.
 */
using System;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class Announcement : IBLAnnouncement
    {
        #region IBLOperations Members

        /// <summary>
        /// No ID is generated here, unlike the document-category and phone-directory inserts, so
        /// the envelope reaches Create as the caller built it. The cast throws InvalidCastException
        /// if the master is not an AnnoucementSchema.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetAnnouncements();
            AnnoucementSchema _schema = (AnnoucementSchema)_envelope.GetMaster();
            validate(_schema);
            return dbobj.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetAnnouncements();
            AnnoucementSchema _schema = (AnnoucementSchema)_envelope.GetMaster();
            validate(_schema);
            return dbobj.Update(_envelope);
        }
        /// <summary>
        /// Remove and the lookups below skip validate, so only Insert and Edit enforce the field
        /// rules.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetAnnouncements();
            return dbobj.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetAnnouncements();
            return dbobj.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbobj = EssDataFactory.GetAnnouncements();
            return dbobj.SelectAll(_status);
        }
        public IEnvelope GetAllUnRead()
        {
            // The cast throws InvalidCastException if the factory object does not implement
            // IDBAnnouncement.
            IDBAnnouncement dbobj = (IDBAnnouncement)EssDataFactory.GetAnnouncements();
            return dbobj.SelectAllUnRead();
        }
        public IEnvelope GetAllRead()
        {
            IDBAnnouncement dbobj = (IDBAnnouncement)EssDataFactory.GetAnnouncements();
            return dbobj.SelectAllRead();
        }
        public IEnvelope GetTopFiveAllUnRead(string _empId)
        {
            IDBAnnouncement dbobj = (IDBAnnouncement)EssDataFactory.GetAnnouncements();
            return dbobj.SelectTopFiveAllUnRead(_empId);
        }
        public int GetCountOfNew()
        {
            IDBAnnouncement dbobj = (IDBAnnouncement)EssDataFactory.GetAnnouncements();
            return dbobj.SelectCountOfUnRead();
        }
        public IEnvelope GetByAncID(string _ancId)
        {
            IDBAnnouncement dbobj = (IDBAnnouncement)EssDataFactory.GetAnnouncements();
            return dbobj.SelectByAncID(_ancId);
        }

        public IEnvelope GetPostedByEmployees()
        {
            IDBAnnouncement dbobj = (IDBAnnouncement)EssDataFactory.GetAnnouncements();
            return dbobj.SelectPostedByEmployees();
        }

        public IEnvelope SearchAnncByCriteria(string _cri)
        {
            IDBAnnouncement dbobj = (IDBAnnouncement)EssDataFactory.GetAnnouncements();
            return dbobj.SearchAnncByCriteria(_cri);
        }
        #endregion

        /// <summary>
        /// Checks run in order and the first failure throws, so a record with both an empty
        /// employee ID and an empty subject reports only the employee ID.
        /// </summary>
        void validate(AnnoucementSchema _schema)
        {
            if ((_schema.EmployeeID == string.Empty || _schema.EmployeeID == null)) throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_schema.Message)) throw new Exception("Announcement cannot be empty");
            if (string.IsNullOrEmpty(_schema.Subject)) throw new Exception("Subject cannot be empty");
            // Only month, day and year are compared, so a date left at 1 January of year 1 counts
            // as empty whatever its time of day, while 02/01/0001 would pass.
            if (_schema.Date.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Entry Date cannot be empty");
            if (_schema.ExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Expiry Date cannot be empty");
        }
    }
}
