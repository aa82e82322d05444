/*
 * Checks input and orders calls for scheduling headers and their assessment status detail rows.
 * The work goes to data objects from RecruitmentDataFactory: GetScheduling for headers and
 * lookups, GetAssessmentStatus for status rows. Each method fetches a fresh data object, so the
 * class keeps no state between calls. Writes check the envelope's master schema first and throw an
 * Exception with a user-facing message on the first failed rule, before anything reaches the data
 * layer. Remove deletes status rows and then the header inside one TransactionScope, while
 * RemoveMaster and RemoveStatus each delete one side alone.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.DATA;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using System.Transactions;

namespace TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC
{
    /// <summary>
    /// Rules for the scheduling header and its assessment status detail rows.
    /// </summary>
    class Scheduling : IBLScheduling
    {
        // For Scheduling Header Table
        #region IBLOperations Members

        public int Insert(HRIS.CORE.IEnvelope _envelope)
        {
            // Insert and Edit repeat the same checks, so a change to one should be made in both.
            ICRUDOperations _Operations = RecruitmentDataFactory.GetScheduling();
            // The cast throws InvalidCastException when the master is not a SchedulingSchema. The
            // checks below run in order, and only the first failure's message is thrown.
            SchedulingSchema _schema = (SchedulingSchema)_envelope.GetMaster();
            // Only null and empty are rejected, so a title of spaces passes.
            if (_schema.SchedulingTitle == null || _schema.SchedulingTitle == string.Empty)
            {
                throw new Exception("Please Enter Schedule Title");
            }
            else if (_schema.SchedulingOn.ToString("MM/dd/yyyy hh:mm:ss tt") == "01/01/0001 12:00:00 AM")
            {
                // Reached when SchedulingOn formats to the same text as DateTime's default value
                // (year 1, midnight), which is what an unset field holds.
                throw new Exception("SchedulingOn cannot be empty");
            }
            else if (_schema.AssessorID == null)
            {
                throw new Exception("Please select Assessor");
            }
            else if (_schema.AssesmentFormID == null)
            {
                throw new Exception("Please select Assessment Form");
            }
            // Create is reached only after all four checks pass, and its int result is returned as
            // is.
            return _Operations.Create(_envelope);
        }

        public int Edit(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetScheduling();
            SchedulingSchema _schema = (SchedulingSchema)_envelope.GetMaster();
            if (_schema.SchedulingTitle == null || _schema.SchedulingTitle == string.Empty)
            {
                throw new Exception("Please Enter Schedule Title");
            }
            else if (_schema.SchedulingOn.ToString("MM/dd/yyyy hh:mm:ss tt") == "01/01/0001 12:00:00 AM")
            {
                throw new Exception("SchedulingOn cannot be empty");
            }
            else if (_schema.AssessorID == null)
            {
                throw new Exception("Please select Assessor");
            }
            else if (_schema.AssesmentFormID == null)
            {
                throw new Exception("Please select Assessment Form");
            }
            // Update is reached only after the same four checks pass as in Insert.
            return _Operations.Update(_envelope);
        }

        /// <summary>
        /// Status rows are deleted before the header, inside one transaction, so both go or neither
        /// does.
        /// </summary>
        public int Remove(HRIS.CORE.IEnvelope _envelope)
        {
            // Both deletes below receive the same envelope, so it has to identify records for the
            // status data object and the header data object alike.
            using (TransactionScope _Scope = new TransactionScope())
            {
                ICRUDOperations _Operations = RecruitmentDataFactory.GetScheduling();

                // If there are no status rows, this returns 0 and the header is not deleted
                // either, so Remove returns 0.
                if (RemoveStatus(_envelope) > 0)
                {
                    // If the header delete affects no rows, Complete is skipped and the status
                    // deletes already done are rolled back.
                    if (_Operations.Delete(_envelope) > 0)
                    {
                        // Complete must come before leaving the scope, or the deletes roll back.
                        _Scope.Complete();
                        // Returns 1 as a success flag, not the number of rows deleted.
                        return 1;
                    }
                }
                // The using block already disposes the scope; rollback happens because Complete
                // was not called.
                _Scope.Dispose();
            }

            // Every failure path ends here, including the case where status rows were deleted but
            // no header matched.
            return 0;
        }
        #region Delete for Scheduling Header only

        /// <summary>
        /// Deletes only the header, with no transaction, and leaves status rows alone.
        /// </summary>
        public int RemoveMaster(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetScheduling();
            // Runs outside any transaction created here, so status rows for this header stay in
            // place.
            return _Operations.Delete(_envelope);
        }

        #endregion
        public HRIS.CORE.IEnvelope GetByID(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectByID(_envelope);
        }

        public HRIS.CORE.IEnvelope GetAll(HRIS.CORE.RecordStatus _status)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetScheduling();
            // RecordStatus.All is passed whatever value _status holds.
            return _Operations.SelectAll(RecordStatus.All);
        }

        #endregion

        public HRIS.CORE.IEnvelope GetAllCandidateData()
        {
            // The cast throws InvalidCastException if the factory's object does not implement
            // IDBScheduling; the same cast is repeated in each IDBScheduling method below.
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectAllCandidateData();
        }

        public HRIS.CORE.IEnvelope GetAllDataByCriteria(HRIS.CORE.IEnvelope _envelope)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectByCriteria(_envelope);
        }

        public HRIS.CORE.IEnvelope GetCandidateByCandidateID(HRIS.CORE.IEnvelope _envelope)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectCandidateByCandidateID(_envelope);
        }

        /// <summary>
        /// Overload that takes each filter as a separate string instead of an envelope.
        /// </summary>
        public HRIS.CORE.IEnvelope GetAllDataByCriteria(string _CanCri, string _SchCri, string _AsmtStatCri, string _AssessorCri, string _AssesFormCri)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            // The five criteria strings are forwarded unchanged; this layer neither checks nor
            // combines them.
            return _Operations.SelectByCriteria(_CanCri, _SchCri, _AsmtStatCri, _AssessorCri, _AssesFormCri);
        }

        public HRIS.CORE.IEnvelope GetAllByCandidateID(HRIS.CORE.IEnvelope _envelope)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectByCandidateID(_envelope);
        }
        //For Scheduling Detail Table

        public int InsertStatus(HRIS.CORE.IEnvelope _envelope)
        {
            // Status rows use their own data object, separate from the header's.
            ICRUDOperations _Operations = RecruitmentDataFactory.GetAssessmentStatus();
            AssessmentStatusSchema _schema = (AssessmentStatusSchema)_envelope.GetMaster();
            // The status detail must carry a recommendation; zero means none selected.
            validate(_schema);
            // Create is reached only when validate did not throw.
            return _Operations.Create(_envelope);
        }

        public int EditStatus(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetAssessmentStatus();
            AssessmentStatusSchema _schema = (AssessmentStatusSchema)_envelope.GetMaster();

            validate(_schema);
            return _Operations.Update(_envelope);
        }

        public int RemoveStatus(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetAssessmentStatus();

            // Called directly, this deletes status rows alone; Remove calls it first, inside its
            // transaction.
            return _Operations.Delete(_envelope);
        }

        public HRIS.CORE.IEnvelope GetSchedulingByAsfID(HRIS.CORE.IEnvelope _envelope)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectSchedulingContainASFID(_envelope);
        }

        public HRIS.CORE.IEnvelope GetUserIDByEmpID(HRIS.CORE.IEnvelope _envelope)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectUserIDByEmpID(_envelope);
        }

        public HRIS.CORE.IEnvelope GetStatusByID(HRIS.CORE.IEnvelope _envelope)
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetAssessmentStatus();
            return _Operations.SelectByID(_envelope);
        }

        public HRIS.CORE.IEnvelope GetAllStatus()
        {
            ICRUDOperations _Operations = RecruitmentDataFactory.GetAssessmentStatus();
            // Status rows are always requested with RecordStatus.All.
            return _Operations.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Returns the schedule with the highest ID for the given candidate ID.
        /// </summary>
        public HRIS.CORE.IEnvelope GettMaxScheduleID(string CNDID)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            // CNDID is passed through without parsing or checks.
            return _Operations.SelectMaxScheduleID(CNDID);
        }

        public HRIS.CORE.IEnvelope GetSchedulingByCandidateAndScheduleID(string CNDID, int SCHID)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectSchedulingByCandidateAndScheduleID(CNDID, SCHID);
        }

        public HRIS.CORE.IEnvelope GetByEmployeeID(string empId)
        {
            IDBScheduling _Operations = (IDBScheduling)RecruitmentDataFactory.GetScheduling();
            return _Operations.SelectByEmployeeID(empId);
        }

        /// <summary>
        /// Throws on failure and otherwise returns, so InsertStatus and EditStatus continue only
        /// for a valid schema.
        /// </summary>
        private void validate(AssessmentStatusSchema _schema)
        {
            // Only zero is rejected; any other value, negative included, passes.
            if (_schema.AssessmentRecommendation == 0)
            {
                throw new Exception("Please Select Recommendation");
            }
        }
    }
}
