/*
 * Checks third-party candidate records before passing envelopes to the data object from
 * RecruitmentDataFactory.GetThirdPartyCandidate, which is fetched anew in each method. Insert
 * stamps a new ID. Insert and Edit then run the shared validate, which throws an Exception with a
 * user message on the first missing field, before any write. The mail-sent, response and criteria
 * methods cast that data object to IDBThirdPartyCandidate to reach calls outside ICRUDOperations.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.DATA;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC
{
    /// <summary>
    /// Business rules for candidates put forward by outside agencies.
    /// </summary>
    class ThirdPartyCandidate : IBLThirdPartyCandidate
    {
        #region IBLOperations Members

        public int Insert(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetThirdPartyCandidate();
            // The cast throws InvalidCastException when the master is not a
            // ThirdPartyCandidateSchema.
            ThirdPartyCandidateSchema _schema = (ThirdPartyCandidateSchema)_envelope.GetMaster();
            // Insert always assigns a fresh GUID string as the ID, overwriting any ID the caller
            // supplied.
            _schema.ID = Guid.NewGuid().ToString();
            // validate runs after the new ID is set, so a failed check throws with the ID already
            // on the schema but nothing written.
            validate(_schema);
            return _Operations.Create(_envelope);
        }

        public int Edit(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetThirdPartyCandidate();
            ThirdPartyCandidateSchema _schema = (ThirdPartyCandidateSchema)_envelope.GetMaster();

            // Edit keeps the caller's ID and applies the same checks as Insert before Update is
            // called.
            validate(_schema);
            return _Operations.Update(_envelope);
        }

        /// <summary>
        /// Remove performs no validation before deleting.
        /// </summary>
        public int Remove(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetThirdPartyCandidate();

            return _Operations.Delete(_envelope);
        }

        public HRIS.CORE.IEnvelope GetByID(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetThirdPartyCandidate();
            return _Operations.SelectByID(_envelope);
        }

        public HRIS.CORE.IEnvelope GetAll(HRIS.CORE.RecordStatus _status)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetThirdPartyCandidate();
            // GetAll ignores its status argument; use GetAllData to filter by status.
            return _Operations.SelectAll(RecordStatus.All);
        }

        public HRIS.CORE.IEnvelope GetAllData(HRIS.CORE.RecordStatus _status)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetThirdPartyCandidate();
            // Unlike GetAll, the caller's status is passed to SelectAll.
            return _Operations.SelectAll(_status);
        }

        #endregion

        /// <summary>
        /// Checks run in order and stop at the first failure, whose message is thrown as a plain
        /// Exception.
        /// </summary>
        private void validate(ThirdPartyCandidateSchema _schema)
        {
            // A request ID of zero means no job position was chosen; negative values pass.
            if (_schema.RequestID == 0)
            {
                throw new Exception("Please Select Job Position.");
            }
            else if (_schema.CandidateName == "" || _schema.CandidateName == null)
            {
                throw new Exception("Please Enter Candidate Name.");
            }
            else if (string.IsNullOrEmpty(Convert.ToString(_schema.CandidateEmail)))
            {
                // Convert.ToString turns null into an empty string, so a null email and an empty
                // one both fail here.
                throw new Exception("Please Enter Email Address.");
            }
            
        }

        public int UpdateMailSentTag(HRIS.CORE.IEnvelope _envelope)
        {
            IDBThirdPartyCandidate _Operations = (IDBThirdPartyCandidate)RecruitmentDataFactory.GetThirdPartyCandidate();
            // The schema is read but unused; the envelope goes to the data layer unchanged.
            ThirdPartyCandidateSchema _schema = (ThirdPartyCandidateSchema)_envelope.GetMaster();
            return _Operations.UpdateMailShootTag(_envelope);
        }

        public int UpdateResponseTag(HRIS.CORE.IEnvelope _envelope)
        {
            IDBThirdPartyCandidate _Operations = (IDBThirdPartyCandidate)RecruitmentDataFactory.GetThirdPartyCandidate();
            ThirdPartyCandidateSchema _schema = (ThirdPartyCandidateSchema)_envelope.GetMaster();
            // Same shape as UpdateMailSentTag: the schema is read but the envelope goes to the
            // data layer unchanged.
            return _Operations.UpdateResponseTag(_envelope);
        }

        public HRIS.CORE.IEnvelope GetByCriteria(HRIS.CORE.IEnvelope _envelope)
        {
            IDBThirdPartyCandidate _operations = (IDBThirdPartyCandidate)RecruitmentDataFactory.GetThirdPartyCandidate();
            // No checks happen here; the data layer reads the criteria from the envelope.
            return _operations.SelectByCriteria(_envelope);
        }
    }
}
