/*
 * Checks admin mail-queue records and passes them to the data object from
 * AdminDataFactory.GetAdminMailQueue, which each method fetches anew. Insert and Edit cast the
 * envelope's master to AdminMailQueueSchema and throw a plain Exception on the first empty
 * required field. Remove, GetByID and GetAll forward the envelope or status without checks.
 * InsertMail walks a detail list and sends each mail through Insert, so batch rows get the same
 * checks as single ones.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.DATA;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.ADMIN.BUSINESSLOGIC
{
    /// <summary>
    /// Internal to this assembly; outside code reaches it through AdminBLFactory.GetAdminMailQueue.
    /// </summary>
    class AdminMailQueue : IBLAdminMailQueue
    {
        #region IBLOperations Members

        /// <summary>
        /// Validations before Insert into Admin_MailQueue
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>int</returns>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminMailQueue();

            // The master must be an AdminMailQueueSchema; any other type makes this cast throw
            // InvalidCastException before any check runs.
            AdminMailQueueSchema _AdminMailQueueShema = (AdminMailQueueSchema)_envelope.GetMaster();
            // Any ID the caller set is overwritten with a new GUID string, so each insert gets a
            // fresh key and a caller-supplied ID is never kept.
            _AdminMailQueueShema.MailQueueID = Guid.NewGuid().ToString();
            if (_AdminMailQueueShema.MailQueueID == "" || _AdminMailQueueShema.MailQueueID == null)
            {
                throw new Exception("ID cannot be empty");
            }
            // Checks run in a fixed order and stop at the first failure, so a record missing both
            // status and subject reports only the status error.
            if (_AdminMailQueueShema.MailQueueDate.ToString() == "" || _AdminMailQueueShema.MailQueueDate == null)
            {
                throw new Exception("Queue Date cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueStatus == "" || _AdminMailQueueShema.MailQueueStatus == null)
            {
                throw new Exception("Status cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueRecipent == "" || _AdminMailQueueShema.MailQueueRecipent == null)
            {
                throw new Exception("Recipient cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueSubject == "" || _AdminMailQueueShema.MailQueueSubject == null)
            {
                throw new Exception("Subject cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueBody == "" || _AdminMailQueueShema.MailQueueBody == null)
            {
                throw new Exception("Body cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueExpiry.ToString() == "" || _AdminMailQueueShema.MailQueueExpiry == null)
            {
                throw new Exception("Expiry Date cannot be empty");
            }


            // Create is reached only after all seven checks pass; its int result is returned as
            // is.
            return _ICRUDOperations.Create(_envelope);
        }

        /// <summary>
        /// Validations before Update Admin_MailQueue
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>int</returns>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminMailQueue();

            // Unlike Insert, Edit keeps the caller's MailQueueID, so it must already be set or the
            // first check throws.
            AdminMailQueueSchema _AdminMailQueueShema = (AdminMailQueueSchema)_envelope.GetMaster();
            if (_AdminMailQueueShema.MailQueueID == "" || _AdminMailQueueShema.MailQueueID == null)
            {
                throw new Exception("ID cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueDate.ToString() == "" || _AdminMailQueueShema.MailQueueDate == null)
            {
                throw new Exception("Queue Date cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueStatus == "" || _AdminMailQueueShema.MailQueueStatus == null)
            {
                throw new Exception("Status cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueRecipent == "" || _AdminMailQueueShema.MailQueueRecipent == null)
            {
                throw new Exception("Recipent cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueSubject == "" || _AdminMailQueueShema.MailQueueSubject == null)
            {
                throw new Exception("Subject cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueBody == "" || _AdminMailQueueShema.MailQueueBody == null)
            {
                throw new Exception("Body cannot be empty");
            }
            if (_AdminMailQueueShema.MailQueueExpiry.ToString() == "" || _AdminMailQueueShema.MailQueueExpiry == null)
            {
                throw new Exception("Expiry Date cannot be empty");
            }

            // A failing check throws before Update is called, so nothing reaches the data layer
            // for a record with an empty field.
            return _ICRUDOperations.Update(_envelope);
        }

        /// <summary>
        /// Delete Admin_MailQueue
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>int</returns>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminMailQueue();
            // No checks here: the envelope goes to Delete as given and its result is passed back.
            return _ICRUDOperations.Delete(_envelope);
        }

        /// <summary>
        /// Inquiry By ID of Admin_MailQueue
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>IEnvelope</returns>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminMailQueue();
            // The incoming envelope is not checked; the data layer's result envelope is returned
            // directly.
            return _ICRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// Inquiry All Admin_MailQueue
        /// </summary>
        /// <param name="_status">Record Status</param>
        /// <returns>IEnvelope</returns>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _ICRUDOperations = AdminDataFactory.GetAdminMailQueue();
            // The status is passed on; the data layer's SELECT has no status filter, so every
            // queued mail is returned.
            return _ICRUDOperations.SelectAll(_status);
        }

        /// <summary>
        /// Insert each mail of the detail list into Admin_MailQueue
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>int</returns>
        public int InsertMail(IEnvelope _envelope)
        {
            List<Object> _listMasters;
            // The mails come from the envelope's detail list, not its master; GetDetail must
            // return a List<Object> or this cast throws InvalidCastException.
            _listMasters = (List<Object>)_envelope.GetDetail();

            // One envelope is reused for every mail, its master replaced on each pass.
            IEnvelope _IEnvelope = new Envelope();

            // Each mail goes through a fresh business object from the factory, so Insert's checks
            // and GUID assignment apply to every row.
            IBLAdminMailQueue _IBLAdminMailQueue = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
            if (_listMasters != null)
            {
                foreach (object _Master in _listMasters)
                {
                    // Items of other types are skipped; a list holding two mail schemas and one
                    // string yields two inserts.
                    if (_Master is AdminMailQueueSchema)
                    {
                        _IEnvelope.SetMaster(_Master);
                        // Insert's result is not kept; a mail that fails a check throws out of the
                        // loop, and the mails before it stay inserted.
                        _IBLAdminMailQueue.Insert(_IEnvelope);
                    }
                }
                // Returns 1 however many mails were inserted, including none, and the else branch
                // returns 1 for a null list as well.
                return 1;
            }
            else
            {
                return 1;
            }
        }

        #endregion
    }
}
