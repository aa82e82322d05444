/*
 * Holds the values of one queued mail entry, and declares the contract for inserting mail. Each
 * property reads and writes a private field with no checks and no derived values, so a getter
 * returns exactly what its setter last stored. An unset string reads as null, and an unset
 * DateTime reads as DateTime.MinValue. IBLAdminMailQueue adds one InsertMail method to
 * IBLOperations, taking an IEnvelope and returning an int. Nothing in this code links the
 * interface to the schema class.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.ADMIN.CORE
{
    public class AdminMailQueueSchema
    {
        string _MailQueueID;
        public string MailQueueID
        {
            get { return _MailQueueID; }
            set { _MailQueueID = value; }
        }

        /// <summary>
        /// DateTime is not nullable, so an entry whose date was never set reports DateTime.MinValue
        /// rather than null, and readers must compare against MinValue to detect that.
        /// </summary>
        DateTime _MailQueueDate;
        public DateTime MailQueueDate
        {
            get { return _MailQueueDate; }
            set { _MailQueueDate = value; }
        }

        string _MailQueueStatus;
        public string MailQueueStatus
        {
            get { return _MailQueueStatus; }
            set { _MailQueueStatus = value; }
        }

        string _MailQueueRecipent;
        public string MailQueueRecipent
        {
            get { return _MailQueueRecipent; }
            set { _MailQueueRecipent = value; }
        }

        string _MailQueueSubject;
        public string MailQueueSubject
        {
            get { return _MailQueueSubject; }
            set { _MailQueueSubject = value; }
        }

        string _MailQueueBody;
        public string MailQueueBody
        {
            get { return _MailQueueBody; }
            set { _MailQueueBody = value; }
        }

        /// <summary>
        /// Stored apart from MailQueueBody and never combined with it here, so a caller that needs
        /// both must read both.
        /// </summary>
        string _MailQueueBody1;
        public string MailQueueBody1
        {
            get { return _MailQueueBody1; }
            set { _MailQueueBody1 = value; }
        }
        string _MailQueueType;
        public string MailQueueType
        {
            get { return _MailQueueType; }
            set { _MailQueueType = value; }
        }

        /// <summary>
        /// Unset reads as DateTime.MinValue. Nothing here checks it against MailQueueDate, so an
        /// expiry earlier than the queue date is accepted.
        /// </summary>
        DateTime _MailQueueExpiry;
        public DateTime MailQueueExpiry
        {
            get { return _MailQueueExpiry; }
            set { _MailQueueExpiry = value; }
        }

        string _NewsLetterID;
        public string NewsLetterID
        {
            get { return _NewsLetterID; }
            set { _NewsLetterID = value; }
        }

        string _NewsLetterJobEmp;
        public string NewsLetterJobEmp
        {
            get { return _NewsLetterJobEmp; }
            set { _NewsLetterJobEmp = value; }
        }

        string _ResumeID;
        public string ResumeID
        {
            get { return _ResumeID; }
            set { _ResumeID = value; }
        }

        string _MailQueueEnteredBy;
        public string MailQueueEnteredBy
        {
            get { return _MailQueueEnteredBy; }
            set { _MailQueueEnteredBy = value; }
        }

        string _MailQueueFrom;
        public string MailQueueFrom
        {
            get { return _MailQueueFrom; }
            set { _MailQueueFrom = value; }
        }
    }

    public interface IBLAdminMailQueue : IBLOperations
    {
        /// <summary>
        /// The meaning of the returned int is set by each implementation, not by this interface.
        /// </summary>
        int InsertMail(IEnvelope _envelope);
    }
}
