/*
 * Business rules for job offers. Each method gets a fresh data object from
 * RecruitmentDataFactory.GetJobOffer() and passes the envelope to it, so the class holds no state
 * between calls. Insert and Edit run validate on the envelope's master record first, so an invalid
 * offer throws before the data layer is reached. Remove checks only the ID. Job-offer-specific
 * operations such as approver, candidate and contract actions cast the data object to IDBJobOffer.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.DATA;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Transactions;

namespace TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC
{
    class JobOffer : IBLJobOffer
    {
        #region IBLOperations Members

        public int Insert(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetJobOffer();
            // The master record must be a JobOfferSchema; any other type makes this cast throw
            // InvalidCastException before validation runs.
            JobOfferSchema _schema = (JobOfferSchema)_envelope.GetMaster();
            // A new offer must already carry a positive JobOfferID, because validate rejects zero
            // or negative IDs on insert as well as on edit.
            validate(_schema);
            return _Operations.Create(_envelope);
        }

        public int Edit(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetJobOffer();
            JobOfferSchema _schema = (JobOfferSchema)_envelope.GetMaster();

            validate(_schema);
            return _Operations.Update(_envelope);
        }

        public int UpdateApproverAction(HRIS.CORE.IEnvelope _envelope)
        {
            // GetJobOffer is typed as ICRUDOperations, so this cast reaches the job-offer-specific
            // methods; it throws InvalidCastException if the returned object does not implement
            // IDBJobOffer.
            IDBJobOffer _Operations = (IDBJobOffer)RecruitmentDataFactory.GetJobOffer();
            return _Operations.UpdateApproverAction(_envelope);
        }

        public int UpdateCandidateHired(HRIS.CORE.IEnvelope _envelope)
        {
            IDBJobOffer _Operations = (IDBJobOffer)RecruitmentDataFactory.GetJobOffer();
            return _Operations.UpdateHiredCandidateActions(_envelope);
        }

        public int UpdateCandidateAction(HRIS.CORE.IEnvelope _envelope)
        {
            IDBJobOffer _Operations = (IDBJobOffer)RecruitmentDataFactory.GetJobOffer();
            return _Operations.UpdateCandidateAction(_envelope);
        }

        public int Remove(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetJobOffer();
            JobOfferSchema _schema = (JobOfferSchema)_envelope.GetMaster();

            // Deletion needs only a positive ID, so a partly filled record can still be removed.
            if (_schema.JobOfferID <= 0)
            {
                throw new Exception("ID must be greater than zero");
            }

            return _Operations.Delete(_envelope);
        }

        public HRIS.CORE.IEnvelope GetByID(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetJobOffer();
            return _Operations.SelectByID(_envelope);
        }

        public HRIS.CORE.IEnvelope GetAll(HRIS.CORE.RecordStatus _status)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetJobOffer();
            // The status argument is ignored and every record is requested with RecordStatus.All.
            return _Operations.SelectAll(RecordStatus.All);
        }

        #endregion

        public HRIS.CORE.IEnvelope GetByCandidateID(HRIS.CORE.IEnvelope _envelope)
        {
            IDBJobOffer _Operations = (IDBJobOffer)RecruitmentDataFactory.GetJobOffer();
            return _Operations.SelectByCandidateID(_envelope);
        }

        public int GetNextJobOfferNumber()
        {
            IDBJobOffer _Operations = (IDBJobOffer)RecruitmentDataFactory.GetJobOffer();
            // The next number is the stored maximum plus one, so a maximum of 41 yields 42.
            return _Operations.SelectMaxJobOfferNumber() + 1;
        }

        public HRIS.CORE.IEnvelope GenerateContract(HRIS.CORE.IEnvelope _envelope)
        {
            IDBJobOffer _Operations = (IDBJobOffer)RecruitmentDataFactory.GetJobOffer();
            return _Operations.CreateContract(_envelope);
        }

        /// <summary>
        /// Checks run in a fixed order and throw a plain Exception at the first failure, so only
        /// one message is reported; with RequestID 0 and an empty ApplicantID, the caller sees only
        /// "Request ID cannot be empty".
        /// </summary>
        private void validate(JobOfferSchema _schema)
        {
            if (_schema.JobOfferID <= 0)
            {
                throw new Exception("ID must be greater than zero");
            }
            else if (_schema.RequestID <= 0)
            {
                throw new Exception("Request ID cannot be empty");
            }
            else if (string.IsNullOrEmpty(_schema.ApplicantID))
            {
                throw new Exception("Applicant cannot be empty");
            }
            else if (_schema.JobOfferDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                throw new Exception("Date cannot be empty");
            }
            else if (string.IsNullOrEmpty(_schema.LocationID))
            {
                throw new Exception("Location cannot be empty");
            }
            else if (_schema.JobOfferGrossSalary <= 0)
            {
                throw new Exception("Gross Salary cannot be less than and equal to zero");
            }
            else if (string.IsNullOrEmpty(_schema.SectionID))
            {
                throw new Exception("Section cannot be empty");
            }
            else if (string.IsNullOrEmpty(_schema.SalaryGroupID))
            {
                throw new Exception("Salary Group cannot be empty");
            }
            else if (_schema.JobOfferVacations <= 0)
            {
                throw new Exception("Vacations cannot be less than and equal to zero");
            }
            else if (_schema.JobOfferJoiningDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                throw new Exception("Joining Date cannot be empty");
            }
            else if (string.IsNullOrEmpty(_schema.LeaveGroupID))
            {
                throw new Exception("Leave Group cannot be empty");
            }
            else if (string.IsNullOrEmpty(_schema.AccessGroupID))
            {
                throw new Exception("Access Group can not empty");
            }
            else if (string.IsNullOrEmpty(_schema.ShiftID))
            {
                throw new Exception("Shift can not empty");
            }
        }
    }
}
