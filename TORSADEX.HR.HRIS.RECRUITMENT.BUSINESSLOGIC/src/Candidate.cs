/*
 * Acts as the candidate business layer between callers and the recruitment data objects that
 * RecruitmentDataFactory hands out. Most methods get a new data object, cast the envelope's master
 * or detail payload to the schema type they expect, sometimes validate it, and then delegate to
 * the data layer. Multi-step writes, such as a candidate change followed by a status-history row
 * or a bulk list of changes, run inside a TransactionScope. Complete is called only when the final
 * count is positive, so a failed step rolls back the earlier ones. Detail payloads are
 * List<object> collections that mix qualification, experience and resume schemas; they are
 * filtered by type and stamped with the parent CandidateID before each insert. Sequence numbers
 * come from data-layer max queries: qualification and experience IDs add 1 here, while
 * status-history numbers use the returned value as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC
{
    /// <summary>
    /// Declares no fields, so instances share no state between calls and each method builds its own
    /// data objects and envelopes.
    /// </summary>
    class Candidate : IBLCandidate, IBLOperations
    {
        #region IBLCandidate Methods
        
        /// <summary>
        /// Creates the candidate row first, then stores the qualification, experience and resume
        /// schemas from the detail list under the master's CandidateID. No TransactionScope is
        /// opened here, so the four writes commit independently of one another.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations database = RecruitmentDataFactory.GetCandidate();
            // The cast throws InvalidCastException when the envelope's master is not a
            // CandidateSchema; the same holds for every later master cast in this class.
            CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();

            // The detail inserts run only when Create reports at least one row. Their own return
            // values are not checked, so 1 is returned as soon as the candidate row exists, even
            // if no detail row was written.
            if (database.Create(_envelope) > 0)
            {
                InsertCandidateQualification(_envelope, _schema.CandidateID);
                InsertCandidateExperience(_envelope, _schema.CandidateID);
                InsertCandidateResumes(_envelope, _schema.CandidateID);                
                return 1;
            }
            else
                return 0;
        }
        
        /// <summary>
        /// Updates the candidate and then inserts only the qualification schemas from the detail
        /// list; experience and resume entries are left alone. Both steps share one transaction.
        /// </summary>
        public int UpdateCandidate(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations database = RecruitmentDataFactory.GetCandidate();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();

                // When Update reports zero rows, Complete is never called, so disposing the scope
                // rolls back anything enlisted and 0 is returned.
                if (database.Update(_envelope) > 0)
                {
                    // The qualification insert result is ignored. If it throws, the exception
                    // leaves the scope uncompleted, and the candidate update rolls back with it.
                    InsertCandidateQualification(_envelope, _schema.CandidateID);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }
        }

        /// <summary>
        /// Validates the five required contact fields before the update and returns the data
        /// layer's row count unchanged, so 0 means no row matched.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations database = RecruitmentDataFactory.GetCandidate();
            CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();
            ValidateSchema(_schema);
            return database.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations database = RecruitmentDataFactory.GetCandidate();
            CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();
            // Only a null or empty CandidateID is rejected before the delete; any other string is
            // passed to the data layer as is.
            if (string.IsNullOrEmpty(_schema.CandidateID))
                throw new Exception("ID must be greater than zero");
            return database.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations database = RecruitmentDataFactory.GetCandidate();
            // Passes the caller's envelope through untouched; the data layer decides which key it
            // reads.
            return database.SelectByID(_envelope);            
        }

        public IEnvelope GetCandiateWithNullEmpID()
        {
            // The object from GetCandidate is cast to IDBCandidate to reach queries beyond
            // ICRUDOperations. If the factory ever returned a type without that interface, this
            // cast would throw InvalidCastException; the same applies to every IDBCandidate cast
            // below.
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectCandiateWithNullEmpID();
        }

        public IEnvelope GetByReqID(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectByReqID(_envelope);
        }

        public IEnvelope GetFinalizedByReqID(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectFinalizedByReqID(_envelope);
        }

        public IEnvelope GetCandidateByRequestID(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectCandidateByRequestID(_envelope);
        }

        public IEnvelope GetCandidateListing(string deptID, string cityID,string jdID, string expectedDate, string requestStatus, int requestNo)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // The six filter values are forwarded in the same order and unchanged; any blank or
            // default handling happens in the data layer.
            return database.SelectCandidateListing(deptID, cityID,jdID,expectedDate, requestStatus, requestNo);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations database = RecruitmentDataFactory.GetCandidate();
            // The _status argument is not forwarded; this query always asks for RecordStatus.All.
            return database.SelectAll(RecordStatus.All);            
        }

        public IEnvelope GetAllCandidate(RecordStatus _status)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // As in GetAll, the query is issued with RecordStatus.All whatever _status the caller
            // passes.
            return database.SelectAllCandidate(RecordStatus.All);
        }

        public IEnvelope GetCandidateForComparison(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectCandidateForComparison(_envelope);
        }


        /// <summary>
        /// Takes the concrete Envelope type rather than IEnvelope, so callers holding only an
        /// IEnvelope must cast before calling.
        /// </summary>
        public IEnvelope GetEmployeeID(Envelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectEmployeeIDFromCandidate(_envelope);
        }

        public IEnvelope GetByCriteria(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectByCriteria(_envelope); 
        }

        public IEnvelope GetLocalCandidateByCriteria(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectLocalCandidateByCriteria(_envelope);
        }

        public IEnvelope GetHistoryCandidateByCriteria(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectHistoryCandidateByCriteria(_envelope);
        }
        
        /// <summary>
        /// Batch form of the application-state change: the master must be a CandidateSchema[] and
        /// the detail a CandidateStatusHistorySchema[]. All candidate updates are applied first and
        /// then all history rows, in one transaction that commits only when the last step reports a
        /// positive count.
        /// </summary>
        public int EditApplicationState(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                CandidateSchema[] _schemasCan = (CandidateSchema[])_envelope.GetMaster();
                CandidateStatusHistorySchema[] _schemasHis = (CandidateStatusHistorySchema[])_envelope.GetDetail();
                // One envelope is reused for every row; SetMaster replaces its master before each
                // data call, so no row's schema outlives its own iteration.
                IEnvelope _e = new Envelope();
                int result = 0;

                foreach (var _schema in _schemasCan)
                {
                    // An empty ID aborts the whole batch: the scope is disposed uncompleted,
                    // rolling back candidates already updated, and the exception reaches the
                    // caller.
                    if (string.IsNullOrEmpty(_schema.CandidateID))
                    {
                        _scope.Dispose();
                        throw new Exception("ID can not be empty");
                    }

                    _e.SetMaster(_schema);
                    result = database.UpdateApplicationState(_e);
                    // The loop stops at the first update that touches no row, leaving result at
                    // that non-positive count.
                    if (result <= 0)
                        break;
                }
                // A failed candidate update returns here without Complete, so leaving the using
                // block rolls back earlier updates. With an empty candidate array the method moves
                // on to the history rows with result still 0.
                if (_schemasCan.Length > 0 && result <= 0)
                    return result;
                // History rows are inserted only after every candidate update succeeded, and each
                // row's ID is checked as it comes up.
                foreach (var _schemaHis in _schemasHis)
                {
                    if (string.IsNullOrEmpty(_schemaHis.CandidateID))
                    {
                        _scope.Dispose();
                        throw new Exception("ID can not be empty");
                    }

                    _e.SetMaster(_schemaHis);

                    // InsertCandidateStatusHistory gets the reused envelope whose master is now
                    // this history row. A non-positive count ends the loop and leads to a rollback
                    // below.
                    result = InsertCandidateStatusHistory(_e);
                    if (result > 0) { }
                    else
                    {
                        break;
                    }
                }
                // The commit depends on the last count written. For example, two candidates
                // updated with 1 each and an empty history array leave result at 1 and commit; if
                // both arrays are empty, result stays 0 and nothing is committed.
                if (result > 0)
                    _scope.Complete();
                else
                    _scope.Dispose();
                return result;
            }
        }

        /// <summary>
        /// Computes whole years of age against the local clock by subtracting birth year from the
        /// current year. It removes one year when this year's birthday has not yet come.
        /// </summary>
        public int CalculateAge(DateTime birthdate)
        {
            int age = DateTime.Now.Year - birthdate.Year;
            // For example, a birthdate in month 8, day 15, checked in month 3 of a year 24 years
            // later, gives 24 − 1 = 23. A 29 February birthdate checked on 28 February of a common
            // year also decrements, so the birthday counts from 1 March.
            if (DateTime.Now.Month < birthdate.Month || (DateTime.Now.Month == birthdate.Month && DateTime.Now.Day < birthdate.Day))
                age--;
            return age;
        }


        public IEnvelope GetFinalized()
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectFinalized();
        }

        /// <summary>
        /// Overload of the parameterless GetFinalized that lets the data layer filter by the
        /// envelope's contents.
        /// </summary>
        public IEnvelope GetFinalized(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectFinalized(_envelope);
        }

        public IEnvelope GetApprovedAndAccepted(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            return database.SelectApprovedAndAccepted(_envelope);
        }

        public int AppointCandidate(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // Delegates creation of the employee record for the candidate in the envelope to
            // CreateEmployee, returning its count.
            return database.CreateEmployee(_envelope);
        }
        #endregion

        #region Candidate Qualification Methods

        /// <summary>
        /// Inserts every CandidateQualificationSchema found in the detail list under the given
        /// CandidateID, ignoring entries of any other type. It returns only the last insert's
        /// count, or 0 when the list holds no qualification.
        /// </summary>
        public int InsertCandidateQualification(IEnvelope _envelope, string CandidateID)
        {

            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();

            // The detail payload must be a List<object>; any other payload type throws
            // InvalidCastException here.
            var _schemas = (List<object>)_envelope.GetDetail();
            IEnvelope _e = new Envelope();
            int result = 0;
            int flag = 0;
            foreach (var _schema in _schemas)
            {
                if (_schema is CandidateQualificationSchema)
                {
                    flag = 1;
                    var _sch = (CandidateQualificationSchema)_schema;

                    // The CandidateID is written onto the caller's own schema object, so the list
                    // still carries it after this call.
                    _sch.CandidateID = CandidateID;
                    // A null InstituteID is replaced by a fixed institute ID before the insert. An
                    // empty string is kept as it is, because only null is tested.
                    if (_sch.InstituteID == null)
                        _sch.InstituteID = "029adfb0-193d-4990-8b83-b206fbac7da3";
                    ValidateQualification(_sch);

                    // _schema and _sch refer to the same object, so the stamped CandidateID and
                    // InstituteID are what the data layer receives.
                    _e.SetMaster(_schema);
                    result = database.Create(_e);
                }
            }
            return result;
        }

        /// <summary>
        /// Checks the required fields in a fixed order and throws on the first one missing, then
        /// updates. CandidateID, QualificationID and InstituteID reject both null and empty; the
        /// discipline, year and result fields reject only null.
        /// </summary>
        public int EditCandidateQualification(IEnvelope _envelope)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            CandidateQualificationSchema _schema = (CandidateQualificationSchema)_envelope.GetMaster();

            if (_schema.CandidateID == "" || _schema.CandidateID == null)
            {
                throw new Exception("Please enter Candidate ID");
            }

            if (_schema.CandidateQualificationID.ToString() == null)
            {
                throw new Exception("ID cannot be empty");
            }

            else if (_schema.QualificationID == "" || _schema.QualificationID == null)
            {
                throw new Exception("Qualification cannot be empty");
            }
            else if (_schema.InstituteID == "" || _schema.InstituteID == null)
            {
                throw new Exception("Institute cannot be empty");
            }
            else if (_schema.MajorDiscipline == null)
            {
                throw new Exception("Major Discipline cannot be empty");
            }
            else if (_schema.MinorDiscipline == null)
            {
                throw new Exception("Minor Discipline cannot be empty");
            }
            else if (_schema.PassOutYear == null)
            {
                throw new Exception("PassOut Year cannot be empty");
            }
            else if (_schema.Result == null)
            {
                throw new Exception("Result cannot be empty");
            }

            // The whole envelope goes to Update, so any detail payload it carries is passed along
            // unchanged.
            return database.Update(_envelope);
        }

        public int RemoveCandidateQualification(IEnvelope _envelope)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            // Deletes with no validation; the data layer decides which key in the envelope
            // identifies the row.
            return database.Delete(_envelope);
        }

        public IEnvelope GetCandidateQualificationByID(IEnvelope _envelope)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            return database.SelectByID(_envelope);
        }

        public IEnvelope GetCandidateQualificationByCandidateID(IEnvelope _envelope)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            return database.SelectByCandidateID(_envelope);
        }

        public IEnvelope GetALLCandidateQualification()
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            return database.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetCandidateQualificationDetail(string CNDID)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            // Returns all qualifications for the given candidate ID through the data layer's
            // GetALLCandidateQualification.
            return database.GetALLCandidateQualification(CNDID);
        }

        public IEnvelope GetMaxCandidateQualificationID(string CNDID)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            // Returns the maximum qualification ID wrapped in an envelope.
            // GetNextQualificationSeqId uses a separate int-returning query for numbering.
            return database.GetMaxCandidateQualificationID(CNDID);
        }

        #endregion

        #region Candidate Experience Methods

        /// <summary>
        /// Inserts every CandidateExperienceSchema in the detail list under the given CandidateID
        /// and returns the last insert's count, or 0 when none is present. Unlike the qualification
        /// path, no field is given a default.
        /// </summary>
        public int InsertCandidateExperience(IEnvelope _envelope, string CandidateID)
        {

            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            var _schemas = (List<object>)_envelope.GetDetail();
            IEnvelope _e = new Envelope();
            int result = 0;
            int flag = 0;
            foreach (var _schema in _schemas)
            {
                if (_schema is CandidateExperienceSchema)
                {
                    flag = 1;
                    var _sch = (CandidateExperienceSchema)_schema;
                    // Stamps the caller's schema object in place, as the qualification insert
                    // does.
                    _sch.CandidateID = CandidateID;
                    ValidateExperience(_sch);
                    _e.SetMaster(_schema);
                    result = database.Create(_e);
                }
            }
            return result;
        }

        /// <summary>
        /// Requires CandidateID, JobTitleID and Employer to be non-null and non-empty, and
        /// FunctionalAreaID to be non-null, before updating the experience row.
        /// </summary>
        public int EditCandidateExperience(IEnvelope _envelope)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            CandidateExperienceSchema _schema = (CandidateExperienceSchema)_envelope.GetMaster();

            if (_schema.CandidateID == "" || _schema.CandidateID == null)
            {
                throw new Exception("Please enter Candidate ID");
            }

            if (_schema.CandidateExperienceID.ToString() == null)
            {
                throw new Exception("ID cannot be empty");
            }

            else if (_schema.JobTitleID == "" || _schema.JobTitleID == null)
            {
                throw new Exception("Job Title cannot be empty");
            }
            else if (_schema.Employer == "" || _schema.Employer == null)
            {
                throw new Exception("Employer cannot be empty");
            }
            else if (_schema.FunctionalAreaID == null)
            {
                throw new Exception("Functional Area cannot be empty");
            }
            else if (_schema.StartDate == null)
            {

            }
            else if (_schema.EndDate == null)
            {

            }
            // Update receives the original envelope, not a copy, so the validated master is the
            // one written.
            return database.Update(_envelope);
        }

        public int RemoveCandidateExperience(IEnvelope _envelope)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            // No checks run before the delete.
            return database.Delete(_envelope);
        }

        public IEnvelope GetCandidateExperienceByID(IEnvelope _envelope)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            return database.SelectByID(_envelope);
        }

        public IEnvelope GetALLCandidateExperience()
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            return database.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetCandidateExperienceDetail(string CNDID)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            // Returns all experience rows for one candidate.
            return database.GetALLCandidateExperience(CNDID);
        }

        public IEnvelope GetMaxCandidateExperienceID(string CNDID)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            // Returns the maximum experience ID in an envelope; GetNextExperienceSeqId uses the
            // int-returning SelectMaxSequenceNumber instead.
            return database.GetMaxCandidateExperienceID(CNDID);
        }


        public IEnvelope GetExperienceByCandidateID(string CNDID)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            return database.SelectExperienceByCandidateID(CNDID);
        }
        #endregion

        #region Candidate Resumes Methods

        /// <summary>
        /// Inserts only the first CandidateResumesSchema in the detail list under the given
        /// CandidateID; later resume entries are skipped by the break. It returns 0 when the list
        /// has no resume.
        /// </summary>
        public int InsertCandidateResumes(IEnvelope _envelope, string CandidateID)
        {

            IDBCandidateResumes database = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();
            var _schemas = (List<object>)_envelope.GetDetail();
            IEnvelope _e = new Envelope();
            int result = 0;

            foreach (var _schema in _schemas)
            {
                if (_schema is CandidateResumesSchema)
                {
                    CandidateResumesSchema res = (CandidateResumesSchema)_schema;

                    res.CandidateID = CandidateID;
                    // Throws when the resume has neither plain text nor a file; one of the two is
                    // enough.
                    ValidateResume(res);
                    _e.SetMaster(_schema);
                    result = database.Create(_e);

                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Stricter than ValidateResume: an edit needs CandidateID plus both the plain text and the
        /// file to be non-null.
        /// </summary>
        public int EditCandidateResumes(IEnvelope _envelope)
        {
            IDBCandidateResumes database = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();
            CandidateResumesSchema _schema = (CandidateResumesSchema)_envelope.GetMaster();

            if (_schema.CandidateID == "" || _schema.CandidateID == null)
            {
                throw new Exception("Please enter Candidate ID");
            }

            else if (_schema.ResumePlainText == null)
            {
                throw new Exception("Resume Plain Text cannot be empty");
            }

            else if (_schema.ResumeFile == null)
            {
                throw new Exception("Resume File cannot be empty");
            }

            return database.Update(_envelope);
        }

        public int RemoveCandidateResumes(IEnvelope _envelope)
        {
            IDBCandidateResumes database = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();
            // Deletes the resume row identified by the envelope, with no checks.
            return database.Delete(_envelope);
        }

        public IEnvelope GetCandidateResumesByID(IEnvelope _envelope)
        {
            IDBCandidateResumes database = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();
            return database.SelectByID(_envelope);
        }

        public IEnvelope GetALLCandidateResumes()
        {
            IDBCandidateResumes database = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();
            return database.SelectAll(RecordStatus.All);
        }

        #endregion

        #region CandidateStatusHistorySchema

        /// <summary>
        /// Single entry point for writing a status-history row. Every transactional method in this
        /// class calls it after changing a candidate, and each treats its returned count as the
        /// success signal.
        /// </summary>
        public int InsertCandidateStatusHistory(IEnvelope _envelope)
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
            CandidateStatusHistorySchema _schema = (CandidateStatusHistorySchema)_envelope.GetMaster();
            ValidateStatusHistory(_schema);
            // Returns the data layer's count; CandidateJobChange and its sibling methods commit
            // only when it equals exactly 1.
            return database.Create(_envelope);
        }

        public int EditCandidateStatusHistory(IEnvelope _envelope)
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
            CandidateStatusHistorySchema _schema = (CandidateStatusHistorySchema)_envelope.GetMaster();
            ValidateStatusHistory(_schema);
            // Runs the same validation hook as the insert before updating.
            return database.Update(_envelope);
        }

        public int RemoveCandidateStatusHistory(IEnvelope _envelope)
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();           
            // Deletes the history row identified by the envelope, with no checks.
            return database.Delete(_envelope);
        }

        public IEnvelope GetCandidateStatusHistoryByID(IEnvelope _envelope)
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
            return database.SelectByID(_envelope);
        }

        public IEnvelope GetALLCandidateStatusHistrory()
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
            return database.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetCandidateStatusHistoryDetail(string CNDID)
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
            // Returns every history row for the given candidate ID.
            return database.GetALLCandidateStatusHistory(CNDID);
        }

        public int GetMaxCandidateStatusHistoryID(string CNDID)
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
            // Returns the raw int from GetMaxCandidateHistoryID. The change methods below assign
            // this same value to a new row's SequenceNo without adding 1.
            return database.GetMaxCandidateHistoryID(CNDID);
        }

        public IEnvelope GetCandidateStatusHistoryByCandidateID(string CNDID)
        {
            IDBCandidateStatusHistory database = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
            return database.SelectCandidateHistoryByCandidateID(CNDID);
        }
        
        #endregion

        #region UpdateApplicationState

        /// <summary>
        /// Single-candidate form of the application-state change. The master is one CandidateSchema
        /// and the detail one CandidateStatusHistorySchema, not arrays as in EditApplicationState.
        /// </summary>
        public int UpdateApplicationState(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();
                // Casting the detail to a single schema throws InvalidCastException if the caller
                // sends a list or an array.
                CandidateStatusHistorySchema _schemaHis = (CandidateStatusHistorySchema)_envelope.GetDetail();
                IEnvelope _e = new Envelope();
                int result = 0;

                // When the data layer's EditApplicationState changes no row, result stays 0 and
                // the scope ends uncompleted. Nothing is committed and 0 is returned.
                if (database.EditApplicationState(_envelope) > 0)
                {
                    _e.SetMaster(_schemaHis);
                    result = InsertCandidateStatusHistory(_e);
                    // The history insert decides the outcome: a positive count commits both
                    // writes, anything else rolls back the state change too.
                    if (result > 0)
                    {
                        _scope.Complete();
                        return result;
                    }
                    else
                    {
                        _scope.Dispose();
                        return result;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Applies each rating in the CandidateSchema[] master in order and stops at the first
        /// update that changes no row. The batch commits only if the last attempted update was
        /// positive.
        /// </summary>
        public int EditApplicationRating(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                CandidateSchema[] _schemas = (CandidateSchema[])_envelope.GetMaster();
                IEnvelope _e = new Envelope();
                int result = 0;

                foreach (var _schema in _schemas)
                {
                    // Throwing inside the using block leaves the scope uncompleted, so ratings
                    // already written in this batch roll back.
                    if (string.IsNullOrEmpty(_schema.CandidateID))
                        throw new Exception("ID can not be empty");

                    _e.SetMaster(_schema);
                    result = database.UpdateApplicationRating(_e);
                    if (result <= 0)
                        break;
                }
                // An empty array leaves result at 0, so nothing is committed and 0 is returned.
                if (result > 0)
                    _scope.Complete();
                else
                    _scope.Dispose();
                return result;
            }
        }

        public int UpdateOfferStat(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();
           

            // Forwards the envelope to the data layer's UpdateOfferStat without a transaction and
            // returns its count.
            return database.UpdateOfferStat(_envelope);

        }        


        #endregion

        #region GetCandidateRatings

        public IEnvelope GetCandidateRatings(string _cndid)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // Returns the ratings recorded for one candidate ID.
            return database.GetCandidateRatings(_cndid);
        }

        #endregion

        #region GetCandidateByID

        public IEnvelope GetCandidateByID(string _cndid)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // String-keyed lookup, unlike GetByID, which takes an envelope.
            return database.SelectCandidateByID(_cndid);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Enforces non-empty first name, last name, email, phone number and cell number, in that
        /// order. The first blank field decides which exception message the caller sees.
        /// </summary>
        private void ValidateSchema(CandidateSchema _schema)
        {
            if (string.IsNullOrEmpty(_schema.CandidateName))
            {
                throw new Exception("First Name cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.CandidateLastName))
            {
                throw new Exception("Last Name cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.CandidateEmail))
            {
                throw new Exception("Email cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.CandidatePhoneNumber))
            {
                throw new Exception("Phone Number cannot be empty");
            }
            else if (string.IsNullOrEmpty(_schema.CandidateCellNumber))
            {
                throw new Exception("Cell Number cannot be empty");
            }
        }

        private void ValidateQualification(CandidateQualificationSchema _schema)
        {
        }

        private void ValidateExperience(CandidateExperienceSchema _schema)
        {
        }

        /// <summary>
        /// Accepts a resume when at least one of plain text or file is present; an empty string
        /// counts as present because only null is tested.
        /// </summary>
        private void ValidateResume(CandidateResumesSchema _schema)
        {
            if (_schema.ResumePlainText == null && _schema.ResumeFile == null)
            {
                throw new Exception("Both Resume Plain Text and File cannot be empty");

            }
        }

        private void ValidateStatusHistory(CandidateStatusHistorySchema _schema)
        {
        }
        #endregion

        public string GetWJCompanyID()
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // Returns the data layer's string value directly, without wrapping it in an envelope.
            return database.GetWJCompanyID();

        }

        public IEnvelope GetCandidateAppStatus(string _screenName)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // Looks up application statuses by the given screen name.
            return database.SelectCandidateAppStatus(_screenName);
         }

        /// <summary>
        /// Changes the candidate's job with no transaction or history row of its own. The bulk
        /// methods call it inside their own scopes.
        /// </summary>
        public int ChangeCandidateJob(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();

            return database.ChangeCandidateJob(_envelope);
        }


        /// <summary>
        /// Moves a candidate to another job and logs the change as a status-history row in one
        /// transaction. The master is the CandidateSchema and the detail is the history schema.
        /// </summary>
        public int CandidateJobChange(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                IDBCandidateStatusHistory hisdatabase = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();
                CandidateStatusHistorySchema _schemaHis = (CandidateStatusHistorySchema)_envelope.GetDetail();
                IEnvelope _e = new Envelope();
                int result = 0;

                if (database.ChangeCandidateJob(_envelope) > 0)
                {
                    // The history row's SequenceNo is set to exactly what GetMaxCandidateHistoryID
                    // returns for this candidate. CandidateID must be non-null, or ToString throws
                    // and the job change rolls back.
                    _schemaHis.SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_schemaHis.CandidateID.ToString()));
                    _e.SetMaster(_schemaHis);
                    result = InsertCandidateStatusHistory(_e);
                    // Success requires exactly one history row, so a count of 0 or of 2 both roll
                    // back the job change and return 0.
                    if (result == 1)
                    {
                        _scope.Complete();
                        _scope.Dispose();
                        return 1;
                    }
                    else
                    {
                        _scope.Dispose();
                        return 0;
                    }
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same two-step pattern as CandidateJobChange, but the candidate write is ChangeAppStatus.
        /// </summary>
        public int CandidateStatusChange(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                IDBCandidateStatusHistory hisdatabase = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();
                CandidateStatusHistorySchema _schemaHis = (CandidateStatusHistorySchema)_envelope.GetDetail();
                IEnvelope _e = new Envelope();
                int result = 0;

                if (database.ChangeAppStatus(_envelope) > 0)
                {
                    // Numbering follows CandidateJobChange: the returned max value is used without
                    // an increment.
                    _schemaHis.SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_schemaHis.CandidateID.ToString()));
                    _e.SetMaster(_schemaHis);
                    result = InsertCandidateStatusHistory(_e);
                    // Only a count of exactly 1 commits; otherwise the status change is rolled
                    // back with the history row.
                    if (result == 1)
                    {
                        _scope.Complete();
                        _scope.Dispose();
                        return 1;
                    }
                    else
                    {
                        _scope.Dispose();
                        return 0;
                    }
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same pattern again, with ChangeRating as the candidate write, followed by a numbered
        /// history row in the same transaction.
        /// </summary>
        public int CandidateRatingChange(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                IDBCandidateStatusHistory hisdatabase = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();
                CandidateStatusHistorySchema _schemaHis = (CandidateStatusHistorySchema)_envelope.GetDetail();
                IEnvelope _e = new Envelope();
                int result = 0;

                if (database.ChangeRating(_envelope) > 0)
                {
                    // SequenceNo comes from the same max query, and a null CandidateID throws
                    // here.
                    _schemaHis.SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_schemaHis.CandidateID.ToString()));
                    _e.SetMaster(_schemaHis);
                    result = InsertCandidateStatusHistory(_e);
                    if (result == 1)
                    {
                        _scope.Complete();
                        _scope.Dispose();
                        return 1;
                    }
                    else
                    {
                        _scope.Dispose();
                        return 0;
                    }
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }
        }

        /// <summary>
        /// Applies a mixed List&lt;object&gt; of candidate changes and history rows in one
        /// transaction. Items that are neither schema type are skipped, and a null or empty list
        /// returns 0 without committing.
        /// </summary>
        public int UpdateBulkStatus(IEnvelope _envelope)
        {
            int result = 0;
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                IDBCandidateStatusHistory hisdatabase = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
                var _schemas = (List<object>)_envelope.GetMaster();

                if (_schemas != null && _schemas.Count > 0)
                {
                    IEnvelope _e = null;
                    foreach (var _a in _schemas)
                    {
                        // A new envelope is built for each item, so no master carries over from
                        // the previous one.
                        _e = new Envelope();
                        if (_a is CandidateSchema)
                        {
                            _e.SetMaster((CandidateSchema)_a);
                            // Candidate items take only one action, chosen by flag priority:
                            // JobTag first, then StatusTag, then RatingTag. An item with none of
                            // these tags set changes nothing and leaves result as it was.
                            if (((CandidateSchema)_a).JobTag == 1)
                            {
                                result = ChangeCandidateJob(_e);
                            }
                            else if (((CandidateSchema)_a).StatusTag == 1)
                            {
                                result = database.ChangeAppStatus(_e);
                            }
                            else if (((CandidateSchema)_a).RatingTag == 1)
                            {
                                result = database.ChangeRating(_e);
                            }
                        }
                        // Any history item with one of the three tags set is inserted the same
                        // way; the tag only decides which branch does it.
                        if (_a is CandidateStatusHistorySchema)
                        {
                            _e.SetMaster((CandidateStatusHistorySchema)_a);
                            if (((CandidateStatusHistorySchema)_a).JobTag == 1)
                            {
                                // The history row is numbered with the candidate's current max
                                // history ID before the insert.
                                string _candID = ((CandidateStatusHistorySchema)_a).CandidateID;
                                ((CandidateStatusHistorySchema)_a).SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_candID));
                                result = InsertCandidateStatusHistory(_e);
                            }
                            else if (((CandidateStatusHistorySchema)_a).StatusTag == 1)
                            {
                                string _candID = ((CandidateStatusHistorySchema)_a).CandidateID;
                                ((CandidateStatusHistorySchema)_a).SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_candID));
                                result = InsertCandidateStatusHistory(_e);
                            }
                            else if (((CandidateStatusHistorySchema)_a).RatingTag == 1)
                            {
                                string _candID = ((CandidateStatusHistorySchema)_a).CandidateID;
                                ((CandidateStatusHistorySchema)_a).SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_candID));
                                result = InsertCandidateStatusHistory(_e);
                            }


                        }
                    }
                }

                // result is overwritten by each action, so only the last tagged item decides the
                // commit. For example, a candidate update returning 0 followed by a history insert
                // returning 1 still commits.
                if (result > 0)
                {
                    _scope.Complete();
                    _scope.Dispose();
                }
                else
                {
                    _scope.Dispose();
                }
            }
            return result;
        }

        public IEnvelope GetAppStatusByID(string _statusID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // Returns the application status with the given ID.
            return database.SelectAppStatusByID(_statusID);
        }


        public IEnvelope GetRatingByID(string _ratingID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // Returns the rating with the given ID.
            return database.SelectRatingByID(_ratingID);
        }


        /// <summary>
        /// Creates only the candidate row through CreateCandidate, inside its own transaction. No
        /// detail records are written.
        /// </summary>
        public int InsertCandidate(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();

                if (database.CreateCandidate(_envelope) > 0)
                {
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    // Returning inside the using block disposes the scope without Complete, so the
                    // failed create is not committed.
                    return 0;
                }
            }
        }
        #region CandidateResume Modification

        /// <summary>
        /// Passes the envelope straight to Create and turns the row count into 1 or 0.
        /// </summary>
        public int InsertResumes(IEnvelope _envelope)
        {
            IDBCandidateResumes database = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();
            IEnvelope _e = new Envelope();

            if (database.Create(_envelope) > 0)
            {
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Like InsertResumes but calls Update, with the same 1-or-0 result.
        /// </summary>
        public int UpdateResumesCan(IEnvelope _envelope)
        {
            IDBCandidateResumes database = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();
            IEnvelope _e = new Envelope();

            if (database.Update(_envelope) > 0)
            {
                return 1;
            }
            else
                return 0;
        }
        #endregion


        #region CandidateExperience Modifications

        /// <summary>
        /// Forwards the envelope to CreateExperience and returns its count. The CandidateID
        /// argument does not affect the insert.
        /// </summary>
        public int InsertExperience(IEnvelope _envelope, string CandidateID)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            IEnvelope _e = new Envelope();
            int result = 0;
            result = database.CreateExperience(_envelope);
            return result;
        }

        /// <summary>
        /// Experience edit that ends in UpdateExperience. It checks CandidateID, JobTitleID and
        /// Employer, then the last-employer fields, but not FunctionalAreaID.
        /// </summary>
        public int EditExperience(IEnvelope _envelope)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            CandidateExperienceSchema _schema = (CandidateExperienceSchema)_envelope.GetMaster();

            if (_schema.CandidateID == "" || _schema.CandidateID == null)
            {
                throw new Exception("Please enter Candidate ID");
            }

            if (_schema.CandidateExperienceID.ToString() == null)
            {
                throw new Exception("ID cannot be empty");
            }

            else if (_schema.JobTitleID == "" || _schema.JobTitleID == null)
            {
                throw new Exception("Job Title cannot be empty");
            }
            else if (_schema.Employer == "" || _schema.Employer == null)
            {
                throw new Exception("Employer cannot be empty");
            }
            else if (_schema.StartDate == null)
            {

            }
            else if (_schema.EndDate == null)
            {

            }
            else if (_schema.LastEmployerName == null)
            {
                throw new Exception("Last Employer name cannot be empty");
            }
            else if (_schema.LastJobTitle == null)
            {
                throw new Exception("Last Job Title cannot be empty");
            }
            return database.UpdateExperience(_envelope);
        }

        #endregion

        #region CandidateQualification Modifications

        /// <summary>
        /// Forwards the envelope to Create without stamping an ID or assigning a sequence number.
        /// The CandidateID argument plays no part.
        /// </summary>
        public int InsertQualification(IEnvelope _envelope, string CandidateID)
        {

            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();

            int result = 0;

            result = database.Create(_envelope);
            return result;
        }

        /// <summary>
        /// Same required-field checks and order as EditCandidateQualification, ending in the plain
        /// Update.
        /// </summary>
        public int EditQualification(IEnvelope _envelope)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            CandidateQualificationSchema _schema = (CandidateQualificationSchema)_envelope.GetMaster();

            if (_schema.CandidateID == "" || _schema.CandidateID == null)
            {
                throw new Exception("Please enter Candidate ID");
            }

            if (_schema.CandidateQualificationID.ToString() == null)
            {
                throw new Exception("ID cannot be empty");
            }

            else if (_schema.QualificationID == "" || _schema.QualificationID == null)
            {
                throw new Exception("Qualification cannot be empty");
            }
            else if (_schema.InstituteID == "" || _schema.InstituteID == null)
            {
                throw new Exception("Institute cannot be empty");
            }
            else if (_schema.MajorDiscipline == null)
            {
                throw new Exception("Major Discipline cannot be empty");
            }
            else if (_schema.MinorDiscipline == null)
            {
                throw new Exception("Minor Discipline cannot be empty");
            }
            else if (_schema.PassOutYear == null)
            {
                throw new Exception("PassOut Year cannot be empty");
            }
            else if (_schema.Result == null)
            {
                throw new Exception("Result cannot be empty");
            }

            return database.Update(_envelope);
        }

        #endregion

        #region WJInstitute

        public IEnvelope GetCandidateQualificationWithWJInstitute(string CNDID)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            // Returns a candidate's qualifications through the data layer's query that joins
            // institute data.
            return database.GetALLCandidateQualificationWithWJInstitute(CNDID);
        }
        #endregion




        #region NCandidateHistory

        /// <summary>
        /// Writes history fields onto the candidate row through UpdateCandidateHistory.
        /// UpdateCandidateHistoryBulkStatus routes HistoryTag items here.
        /// </summary>
        public int EditCandidateHistory(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();


            return database.UpdateCandidateHistory(_envelope);

        }
        #endregion

        #region NewCandidate

        /// <summary>
        /// Always assigns a new GUID as the CandidateID before creating the row, replacing any ID
        /// the caller supplied, and saves the qualifications and experience of the detail list
        /// under it. Callers read _schema.CandidateID afterwards.
        /// </summary>
        public int InsertNewCandidate(IEnvelope _envelope)
        {
            // The candidate row and its detail rows share this scope, so a throw from any detail
            // insert rolls back the new candidate as well.
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();

         
                _schema.CandidateID = Guid.NewGuid().ToString();

                if (database.CreateCandidate(_envelope) > 0)
                {
                    // Detail results are not checked, so 1 is returned once the candidate row
                    // exists. Resume schemas in the detail list are not inserted on this path.
                    InsertNewCandidateDetails(_envelope, _schema.CandidateID);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
             
            }
        }

        /// <summary>
        /// Updates only the candidate row through UpdateCandidateNew; detail records are left
        /// untouched.
        /// </summary>
        public int UpdateNewCandidate(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                CandidateSchema _schema = (CandidateSchema)_envelope.GetMaster();

                // Zero rows changed ends the scope uncompleted and returns 0.
                if (database.UpdateCandidateNew(_envelope) > 0)
                {
                   
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }

        }

        /// <summary>
        /// In a single pass over the detail list, gives each qualification and experience the next
        /// per-candidate sequence ID and inserts it. It returns the last insert's count, or 0 when
        /// neither type is present.
        /// </summary>
        public int InsertNewCandidateDetails(IEnvelope _envelope, string CandidateID)
        {
            
            IDBCandidateQualification Qualdatabase = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
            IDBCandidateExperience Expdatabase = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            IDBCandidateResumes Resdatabase = (IDBCandidateResumes)RecruitmentDataFactory.GetCandidateResumes();

            var _schemas = (List<object>)_envelope.GetDetail();
            IEnvelope _e = new Envelope();
            int result = 0;

            foreach (var _schema in _schemas)
            {
                if (_schema is CandidateQualificationSchema)
                {
                    var _sch = (CandidateQualificationSchema)_schema;

                    _sch.CandidateID = CandidateID;
                    // The next ID is read just before this item's insert. Consecutive items in the
                    // loop therefore get distinct numbers only if the max query sees rows inserted
                    // earlier in the same loop.
                    _sch.CandidateQualificationID = GetNextQualificationSeqId(_sch.CandidateID);
                    ValidateQualification(_sch);

                    _e.SetMaster(_schema);
                    // Uses CreateQualification, not Create, and does not fill a default
                    // InstituteID as InsertCandidateQualification does.
                    result = Qualdatabase.CreateQualification(_e);
                }
                else if (_schema is CandidateExperienceSchema)
                {
                    var _sch = (CandidateExperienceSchema)_schema;

                    _sch.CandidateID = CandidateID;
                    // Experience IDs are numbered separately from qualification IDs, from their
                    // own max query.
                    _sch.CandidateExperienceID = GetNextExperienceSeqId(_sch.CandidateID);
                    ValidateExperience(_sch);

                    _e.SetMaster(_schema);
                    result = Expdatabase.CreateExperience(_e);
                }
            }

            return result;

        }


           /// <summary>
           /// Qualification-only form of InsertNewCandidateDetails: each qualification schema gets
           /// the candidate ID and the next sequence ID, then is created. It returns the last
           /// count, or 0 if none is found.
           /// </summary>
           public int InsertNewCandidateQualification(IEnvelope _envelope, string CandidateID)
        {

           IDBCandidateQualification Qualdatabase = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();

            var _schemas = (List<object>)_envelope.GetDetail();
            IEnvelope _e = new Envelope();
            int result = 0;
            int flag = 0;
            foreach (var _schema in _schemas)
            {
                if (_schema is CandidateQualificationSchema)
                {
                    flag = 1;
                    var _sch = (CandidateQualificationSchema)_schema;

                    _sch.CandidateID = CandidateID;
                    _sch.CandidateQualificationID = GetNextQualificationSeqId(_sch.CandidateID);
                    ValidateQualification(_sch);

                    _e.SetMaster(_schema);
                    result = Qualdatabase.CreateQualification(_e);
                }
            }
            return result;

           
        }


           /// <summary>
           /// Experience-only form of InsertNewCandidateDetails, numbering and creating each
           /// experience schema in list order. It returns the last count, or 0 if none is found.
           /// </summary>
           public int InsertNewCandidateExperience(IEnvelope _envelope, string CandidateID)
           {

               IDBCandidateExperience Expdatabase = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
               var _schemas = (List<object>)_envelope.GetDetail();
               IEnvelope _e = new Envelope();
               int result = 0;
               int flag = 0;
               foreach (var _schema in _schemas)
               {
                   if (_schema is CandidateExperienceSchema)
                   {
                       flag = 1;
                       var _sch = (CandidateExperienceSchema)_schema;
                       _sch.CandidateID = CandidateID;
                       // Each experience's sequence ID is fetched right before its own insert.
                       _sch.CandidateExperienceID = GetNextExperienceSeqId(_sch.CandidateID);
                       ValidateExperience(_sch);
                       _e.SetMaster(_schema);
                       result = Expdatabase.CreateExperience(_e);

                   }
               }

               return result;

              
           }

        /// <summary>
        /// Next qualification number is max + 1. For example, with an existing maximum of 3 the new
        /// row gets 4, and if the data layer reports 0 for a candidate with no rows, the first gets
        /// 1.
        /// </summary>
        public int GetNextQualificationSeqId(string CanId)
        {
            IDBCandidateQualification database = (IDBCandidateQualification)RecruitmentDataFactory.GetCandidateQualification();
          return  database.SelectMaxSequenceNumber(CanId) + 1;
        }


        /// <summary>
        /// Same max + 1 rule for experience rows, read from the experience table's own maximum.
        /// </summary>
        public int GetNextExperienceSeqId(string CanId)
        {
            IDBCandidateExperience database = (IDBCandidateExperience)RecruitmentDataFactory.GetCandidateExperience();
            return database.SelectMaxSequenceNumber(CanId) + 1;
        }

        /// <summary>
        /// Same bulk pattern as UpdateBulkStatus, with one more candidate action: HistoryTag is
        /// checked first and sends the item to EditCandidateHistory ahead of JobTag, StatusTag and
        /// RatingTag.
        /// </summary>
        public int UpdateCandidateHistoryBulkStatus(IEnvelope _envelope)
        {
            int result = 0;
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
                IDBCandidateStatusHistory hisdatabase = (IDBCandidateStatusHistory)RecruitmentDataFactory.GetCandidateStatusHistory();
                var _schemas = (List<object>)_envelope.GetMaster();

                if (_schemas != null && _schemas.Count > 0)
                {
                    IEnvelope _e = null;
                    foreach (var _a in _schemas)
                    {
                        // A new envelope per item keeps each action's master separate.
                        _e = new Envelope();
                        if (_a is CandidateSchema)
                        {
                            _e.SetMaster((CandidateSchema)_a);
                            if (((CandidateSchema)_a).HistoryTag == 1)
                            {
                                result = EditCandidateHistory(_e);
                            }
                            else if (((CandidateSchema)_a).JobTag == 1)
                            {
                                result = ChangeCandidateJob(_e);
                            }
                            else if (((CandidateSchema)_a).StatusTag == 1)
                            {
                                result = database.ChangeAppStatus(_e);
                            }
                            else if (((CandidateSchema)_a).RatingTag == 1)
                            {
                                result = database.ChangeRating(_e);
                            }
                        }
                        // History items are numbered from the candidate's current max history ID
                        // and inserted whenever any of the three tags is set.
                        if (_a is CandidateStatusHistorySchema)
                        {
                            _e.SetMaster((CandidateStatusHistorySchema)_a);
                            if (((CandidateStatusHistorySchema)_a).JobTag == 1)
                            {
                                string _candID = ((CandidateStatusHistorySchema)_a).CandidateID;
                                ((CandidateStatusHistorySchema)_a).SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_candID));
                                result = InsertCandidateStatusHistory(_e);
                            }
                            else if (((CandidateStatusHistorySchema)_a).StatusTag == 1)
                            {
                                string _candID = ((CandidateStatusHistorySchema)_a).CandidateID;
                                ((CandidateStatusHistorySchema)_a).SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_candID));
                                result = InsertCandidateStatusHistory(_e);
                            }
                            else if (((CandidateStatusHistorySchema)_a).RatingTag == 1)
                            {
                                string _candID = ((CandidateStatusHistorySchema)_a).CandidateID;
                                ((CandidateStatusHistorySchema)_a).SequenceNo = Convert.ToInt32(hisdatabase.GetMaxCandidateHistoryID(_candID));
                                result = InsertCandidateStatusHistory(_e);
                            }


                        }
                    }
                }

                // As in UpdateBulkStatus, only the last action's count decides whether the whole
                // list commits.
                if (result > 0)
                {
                    _scope.Complete();
                    _scope.Dispose();
                }
                else
                {
                    _scope.Dispose();
                }
            }
            return result;
        }

        public int ImportCandidate(IEnvelope _envelope, string ID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();

            // Despite the Select prefix, this returns an int count from the data layer's import of
            // the candidate identified by ID.
            return database.SelectImportCandidate(_envelope, ID);
        }

        public int ImportCandidateExp(IEnvelope _envelope, string ID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();

            // Imports experience rows for ID and returns the data layer's count.
            return database.SelectImportCandidateExp(_envelope, ID);
        }

        public int ImportCandidateQual(IEnvelope _envelope, string ID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();

            // Imports qualification rows for ID and returns the data layer's count.
            return database.SelectImportCandidateQual(_envelope, ID);
        }

        public int DelImportCandidate(string ID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();

            // Deletes imported candidate data for ID and returns the count; no transaction ties it
            // to the experience and qualification deletes.
            return database.DeletedImportCandidate(ID);
        }

        public int DelImportCandidateExp(string ID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();

            // Deletes imported experience rows for ID and returns the count.
            return database.DeletedImportCandidateExp(ID);
        }

        public int DelImportCandidateQual(string ID)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();

            // Deletes imported qualification rows for ID and returns the count.
            return database.DeletedImportCandidateQual(ID);
        }
        public string GUIDImportCandidateExp()
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();

            // Returns the string produced by the data layer's SelectGUIDImportCandidateExp.
            return database.SelectGUIDImportCandidateExp();
        }


        #endregion

        public IEnvelope GetCandidateOnLoad(IEnvelope _envelope)
        {
            IDBCandidate database = (IDBCandidate)RecruitmentDataFactory.GetCandidate();
            // Passes the envelope straight to SelectCandidateOnLoad and returns its result.
            return database.SelectCandidateOnLoad(_envelope);
        }


    }
}
