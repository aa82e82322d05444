/*
 * Handles the business rules for job descriptions: it checks them, creates, edits and removes them
 * together with their child rows, and passes lookups and reports through to the data layer. Each
 * write method gets a data object from ProfileDataFactory or SetupDataFactory and passes it an
 * envelope. The envelope's master holds the JobDescriptionSchema and its detail holds the child
 * schemas and sync-log schemas. The copy, remove and sync-log writes run inside one
 * TransactionScope. If any step returns zero or throws, Complete is never called and the whole
 * unit rolls back. The child insert and remove helpers pick their items out of the shared detail
 * list by runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.DATA;
using System.Transactions;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    /// <summary>
    /// Implements IBLJobDescription and holds no state: every method gets a fresh data-layer object
    /// from a factory, so calls do not depend on each other.
    /// </summary>
    class JobDescription : IBLJobDescription
    {
        /// <summary>
        /// Creates only the master row, with no child rows and no transaction, and returns whatever
        /// the data layer's Create returns.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations ICRUD = ProfileDataFactory.GetJobDescription();
            JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
            // The new GUID replaces any ID the caller supplied, so callers cannot choose the key;
            // the changed schema object stays in the envelope passed to Create.
            _schema.JobDescriptionID = Guid.NewGuid().ToString();
            // validate throws before Create, so a schema that fails a check writes nothing.
            validate(_schema);
            return (ICRUD.Create(_envelope));

        }

        /// <summary>
        /// Creates the master row and then every child row found in the envelope's detail list, all
        /// in one transaction; returns 1 on success and 0 when the master insert reports no rows.
        /// </summary>
        public int InsertCopy(IEnvelope _envelope)
        {
            using (TransactionScope Scope = new TransactionScope())
            {
                // Opened inside the scope, so its connection can join the ambient transaction.
                ICRUDOperations ICRUD = ProfileDataFactory.GetJobDescription();
                JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
                _schema.JobDescriptionID = Guid.NewGuid().ToString();
                validate(_schema);
                // Only the master result is checked; the child inserts' return values are ignored,
                // so only an exception from them stops the commit.
                if (ICRUD.Create(_envelope) > 0)
                {
                    // Each helper stamps the newly generated JobDescriptionID on its children, so
                    // the parent must be created first and the ID must already be set.
                    InsertSectionDetail(_envelope, _schema.JobDescriptionID);
                    InsertKeyCriteria(_envelope, _schema.JobDescriptionID);
                    InsertQualification(_envelope, _schema.JobDescriptionID);
                    InsertExpreience(_envelope, _schema.JobDescriptionID);
                    InsertLanguage(_envelope, _schema.JobDescriptionID);

                    // Commit point; every write done through this scope is kept only if execution
                    // reaches here.
                    Scope.Complete();
                    Scope.Dispose();
                    return (1);
                }
                // Leaving without Complete rolls back anything written in the scope.
                Scope.Dispose();
                return 0;
            }
        
        }

        /// <summary>
        /// Does the same as InsertCopy and also writes the sync-log entries from the same detail
        /// list, inside the same transaction.
        /// </summary>
        public int InsertCopySyncLog(IEnvelope _envelope)
        {
            using (TransactionScope Scope = new TransactionScope())
            {
                ICRUDOperations ICRUD = ProfileDataFactory.GetJobDescription();
                JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
                _schema.JobDescriptionID = Guid.NewGuid().ToString();
                validate(_schema);
                if (ICRUD.Create(_envelope) > 0)
                {
                    InsertSectionDetail(_envelope, _schema.JobDescriptionID);
                    InsertKeyCriteria(_envelope, _schema.JobDescriptionID);
                    InsertQualification(_envelope, _schema.JobDescriptionID);
                    InsertExpreience(_envelope, _schema.JobDescriptionID);
                    InsertLanguage(_envelope, _schema.JobDescriptionID);

                    // The sync-log result is not checked, so the commit happens even when the
                    // detail list holds no HRMSSynlogSchema items.
                    InserSyncLogCopy(_envelope);

                    Scope.Complete();
                    Scope.Dispose();
                    return (1);
                }
                Scope.Dispose();
                return 0;
            }

        }

        /// <summary>
        /// Inserts each JDSectionDetailSchema in the detail list under JD_ID and skips items of any
        /// other type; returns the last Create result, or 0 if no item matched.
        /// </summary>
        public int InsertSectionDetail(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _icrud = ProfileDataFactory.GetJDSectionDetail();
            // There is no null check here, so a null detail list throws in the foreach; the Remove
            // helpers, by contrast, test for null.
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _IenveDetail = new Envelope();
            int r = 0;

            foreach (object _detailSchema in _listDetail)
            {
                if (_detailSchema is JDSectionDetailSchema)
                {
                    JDSectionDetailSchema _schema = (JDSectionDetailSchema)_detailSchema;
                    _schema.JobDescriptionID = JD_ID;
                    // One envelope is reused for every item: SetMaster replaces the previous item
                    // before each Create.
                    _IenveDetail.SetMaster(_detailSchema);
                    // r is overwritten on each pass, so with three items whose results are 1, 1
                    // and 0, the method returns 0.
                    r = _icrud.Create(_IenveDetail);
                }
            }
            return r;
        }

        /// <summary>
        /// Same pattern as InsertSectionDetail, for JDSkillsSchema items, through the JDSkills data
        /// object.
        /// </summary>
        public int InsertKeyCriteria(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _icrud = ProfileDataFactory.GetJDSkills();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _IenveDetail = new Envelope();
            int r = 0;

            foreach (object _detailSchema in _listDetail)
            {
                if (_detailSchema is JDSkillsSchema)
                {
                    JDSkillsSchema _schema = (JDSkillsSchema)_detailSchema;
                    _schema.JobDescriptionID = JD_ID;
                    _IenveDetail.SetMaster(_detailSchema);
                    r = _icrud.Create(_IenveDetail);
                }
            }
            return r;
        }

        /// <summary>
        /// Same pattern as InsertSectionDetail, for JDQualificationSchema items.
        /// </summary>
        public int InsertQualification(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _icrud = ProfileDataFactory.GetJDQualification();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _IenveDetail = new Envelope();
            int r = 0;

            foreach (object _detailSchema in _listDetail)
            {
                if (_detailSchema is JDQualificationSchema)
                {
                    JDQualificationSchema _schema = (JDQualificationSchema)_detailSchema;
                    _schema.JobDescriptionID = JD_ID;
                    _IenveDetail.SetMaster(_detailSchema);
                    r = _icrud.Create(_IenveDetail);
                }
            }
            return r;
        }

        /// <summary>
        /// Same pattern as InsertSectionDetail, for JDExperienceSchema items.
        /// </summary>
        public int InsertExpreience(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _icrud = ProfileDataFactory.GetJDExperience();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _IenveDetail = new Envelope();
            int r = 0;

            foreach (object _detailSchema in _listDetail)
            {
                if (_detailSchema is JDExperienceSchema)
                {
                    JDExperienceSchema _schema = (JDExperienceSchema)_detailSchema;
                    _schema.JobDescriptionID = JD_ID;
                    _IenveDetail.SetMaster(_detailSchema);
                    r = _icrud.Create(_IenveDetail);
                }
            }
            return r;
        }

        /// <summary>
        /// Same pattern as InsertSectionDetail, for JDLanguageSchema items.
        /// </summary>
        public int InsertLanguage(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _icrud = ProfileDataFactory.GetJDLanguage();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _IenveDetail = new Envelope();
            int r = 0;

            foreach (object _detailSchema in _listDetail)
            {
                if (_detailSchema is JDLanguageSchema)
                {
                    JDLanguageSchema _schema = (JDLanguageSchema)_detailSchema;
                    _schema.JobDescriptionID = JD_ID;
                    _IenveDetail.SetMaster(_detailSchema);
                    r = _icrud.Create(_IenveDetail);
                }
            }
            return r;
        }

        /// <summary>
        /// Updates only the master row, after the same checks as Insert; the child rows are not
        /// touched and no transaction is opened.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations ICRUD = ProfileDataFactory.GetJobDescription();
            JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
            validate(_schema);
            return (ICRUD.Update(_envelope));

        }

        /// <summary>
        /// Updates the image through the IDBJobDescription interface without calling validate; the
        /// cast of the master fails with InvalidCastException if it is not a JobDescriptionSchema.
        /// </summary>
        public int EditJDImage(IEnvelope _envelope)
        {
            // The factory object is cast to IDBJobDescription, so it must implement both that
            // interface and ICRUDOperations.
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
            return (IDB.UpdateJDImage(_envelope));
        }

        /// <summary>
        /// Clears the job description's image through the data layer, with no checks and no
        /// transaction.
        /// </summary>
        public int RemoveJDImage(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
            return (IDB.RemoveJDImage(_envelope));
        }

        /// <summary>
        /// Deletes the children, then the master row, then writes the sync-log entries, all in one
        /// transaction; returns 1 only if every step returns more than zero.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
                JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
                IEnvelope _env = new Envelope();
                // Delete gets an envelope whose master is the ID string itself, not the schema.
                _env.SetMaster(_schema.JobDescriptionID);
                // Children are removed before the parent so their rows no longer reference it when
                // the master is deleted. Evaluation stops at the first zero; for example, if
                // DeleteWithSyncLog finds no HRMSSynlogSchema it returns 0 and all the deletes
                // roll back.
                if (RemoveExpreience(_envelope) > 0)
                    if (RemoveQualification(_envelope) > 0)
                        if (RemoveSectionDetail(_envelope) > 0)
                            if (RemoveSkills(_envelope) > 0)
                                if (RemoveLanguage(_envelope) > 0)
                                    if (IDB.Delete(_env) > 0)
                                        if (DeleteWithSyncLog(_envelope) > 0)
                                        {
                                            _scope.Complete();
                                            _scope.Dispose();
                                            return (1);
                                        }
                // Any zero result in the chain lands here without Complete, so the transaction
                // rolls back.
                _scope.Dispose();

                return 0;
            }
        }

        /// <summary>
        /// Calls DeleteByID with the first JDExperienceSchema in the detail list and returns at
        /// once. It returns 1 whether or not an item was found or the list was null, so in Remove
        /// this step never stops the chain.
        /// </summary>
        public int RemoveExpreience(IEnvelope _envelope)
        {
            List<object> _listDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _IenveDetail = new Envelope();
            IDBJDExperience iDB = (IDBJDExperience)ProfileDataFactory.GetJDExperience();
            if (_listDetail != null)
                foreach (object _detailSchema in _listDetail)
                {
                    if (_detailSchema is JDExperienceSchema)
                    {

                        _IenveDetail.SetMaster(_detailSchema);
                        iDB.DeleteByID(_IenveDetail);
                        // Returning here means any later JDExperienceSchema items in the list are
                        // not passed to DeleteByID.
                        return (1);
                    }
                }

            return (1);
        }

        /// <summary>
        /// Same shape as RemoveExpreience, for the first JDQualificationSchema; it always returns 1
        /// unless DeleteByID throws.
        /// </summary>
        public int RemoveQualification(IEnvelope _envelope)
        {

            List<object> _listDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _IenveDetail = new Envelope();
            IDBJDQualification iDB = (IDBJDQualification)ProfileDataFactory.GetJDQualification();
            if (_listDetail != null)
                foreach (object _detailSchema in _listDetail)
                {
                    if (_detailSchema is JDQualificationSchema)
                    {

                        _IenveDetail.SetMaster(_detailSchema);
                        iDB.DeleteByID(_IenveDetail);
                        return (1);
                    }
                }

            return (1);
        }

        /// <summary>
        /// Same shape as RemoveExpreience, for the first JDSkillsSchema, through the JDSkills data
        /// object.
        /// </summary>
        public int RemoveSkills(IEnvelope _envelope)
        {
            List<object> _listDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _IenveDetail = new Envelope();
            IDBJDSkills iDB = (IDBJDSkills)ProfileDataFactory.GetJDSkills();
            if (_listDetail != null)
                foreach (object _detailSchema in _listDetail)
                {
                    if (_detailSchema is JDSkillsSchema)
                    {

                        _IenveDetail.SetMaster(_detailSchema);
                        iDB.DeleteByID(_IenveDetail);
                        return (1);
                    }
                }

            return (1);
        }

        /// <summary>
        /// Same shape as RemoveExpreience, for the first JDSectionDetailSchema.
        /// </summary>
        public int RemoveSectionDetail(IEnvelope _envelope)
        {
            List<object> _listDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _IenveDetail = new Envelope();
            IDBJDSectionDetail iDB = (IDBJDSectionDetail)ProfileDataFactory.GetJDSectionDetail();
            if (_listDetail != null)
                foreach (object _detailSchema in _listDetail)
                {
                    if (_detailSchema is JDSectionDetailSchema)
                    {

                        _IenveDetail.SetMaster(_detailSchema);
                        iDB.DeleteByID(_IenveDetail);
                        return (1);
                    }
                }

            return (1);
        }

        /// <summary>
        /// Same shape as RemoveExpreience, for the first JDLanguageSchema.
        /// </summary>
        public int RemoveLanguage(IEnvelope _envelope)
        {
            List<object> _listDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _IenveDetail = new Envelope();
            IDBJDLanguage iDB = (IDBJDLanguage)ProfileDataFactory.GetJDLanguage();
            if (_listDetail != null)
                foreach (object _detailSchema in _listDetail)
                {
                    if (_detailSchema is JDLanguageSchema)
                    {

                        _IenveDetail.SetMaster(_detailSchema);
                        iDB.DeleteByID(_IenveDetail);
                        return (1);
                    }
                }

            return (1);
        }



        /// <summary>
        /// Passes the caller's envelope straight to SelectByID; the envelope must carry whatever
        /// key the data layer reads.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations ICRUD = ProfileDataFactory.GetJobDescription();
            return (ICRUD.SelectByID(_envelope));
        }

        /// <summary>
        /// Always asks the data layer for RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations ICRUD = ProfileDataFactory.GetJobDescription();
            return (ICRUD.SelectAll(RecordStatus.All));
        }

        /// <summary>
        /// Thin alias for Insert, so it has the same checks and the same single-row,
        /// non-transactional behavior.
        /// </summary>
        public int InsertJobDescription(IEnvelope _envelope)
        {
            return Insert(_envelope);
        }

        /// <summary>
        /// Alias for Edit.
        /// </summary>
        public int EditJobDescription(IEnvelope _envelope)
        {
            return Edit(_envelope);
        }

        /// <summary>
        /// Alias for Remove, so it needs the same detail list, including at least one
        /// HRMSSynlogSchema, for the removal to commit.
        /// </summary>
        public int RemoveJobDescription(IEnvelope _envelope)
        {
            return Remove(_envelope);
        }

        /// <summary>
        /// Alias for GetByID.
        /// </summary>
        public IEnvelope GetJobDescriptionByID(IEnvelope _envelope)
        {
            return GetByID(_envelope);
        }

        /// <summary>
        /// Read-only pass-through; which records count as active is decided in the data layer.
        /// </summary>
        public IEnvelope GetAllActiveJD()
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (IDB.SelectAllActiveJD());
        }

        /// <summary>
        /// Pass-through search; the criteria travel inside the envelope unchanged.
        /// </summary>
        public IEnvelope GetJDBySearch(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (IDB.GetJDBySearch(_envelope));
        }

        public IEnvelope GetJDByCode(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (IDB.GetJDByCode(_envelope));
        }

        /// <summary>
        /// Forwards to GetJobByRequestId; the name differs, but the envelope is passed on as it
        /// came.
        /// </summary>
        public IEnvelope GetJDByRequestCode(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (IDB.GetJobByRequestId(_envelope));
        }

        public IEnvelope GetJDDetailReport(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (IDB.GetJDDetailReport(_envelope));
        }

        /// <summary>
        /// Takes a raw criteria string instead of an envelope and forwards it unchanged.
        /// </summary>
        public IEnvelope GetJobsWithRequests(string SearchCriteria)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (IDB.GetJobsWithRequests(SearchCriteria));
        }

        public IEnvelope GetJobDetailByRequestID(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (IDB.GetJobDetailByRequestID(_envelope));
        }

        /// <summary>
        /// Throws a plain Exception carrying a user-facing message at the first failed check, so
        /// only one message is reported per call. A null or empty string counts as missing;
        /// whitespace-only values pass.
        /// </summary>
        private void validate(JobDescriptionSchema _schema)

        {
            if (_schema.JobDescriptionCode == "" || _schema.JobDescriptionCode == null)
                throw new Exception("Job Code cannot be empty");
            if (_schema.JobDescriptionTitle == "" || _schema.JobDescriptionTitle == null)
                throw new Exception("Job Position cannot be empty");
            if (_schema.DepartmentID == "" || _schema.DepartmentID == null)
                throw new Exception("Please Select Department");
            if (_schema.LocationID == "" || _schema.LocationID == null)
                throw new Exception("Please Select Location");
            if (_schema.SectionID == "" || _schema.SectionID == null)
                throw new Exception("Please Select Section");
            if (_schema.QualificationGradeID == "" || _schema.QualificationGradeID == null)
                throw new Exception("Please Select Grade");
            if (_schema.JobTitleID == "" || _schema.JobTitleID == null)
                throw new Exception("Please Select Job Title");
            if (_schema.DesignationID == "" || _schema.DesignationID == null)
                throw new Exception("Please Select Designation");
            // Equal ages pass: min 30 and max 30 is accepted, while min 40 and max 30 throws.
            if (_schema.JobDescriptionMinAge > _schema.JobDescriptionMaxAge)
                throw new Exception("Maximum Age must be greater than Minimum Age");

        }

        /// <summary>
        /// Always asks SelectAllJDWithDepartments for RecordStatus.All.
        /// </summary>
        public IEnvelope GetAllJDWithDepartments(RecordStatus _status)
        {
            IDBJobDescription _JobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_JobDescription.SelectAllJDWithDepartments(RecordStatus.All));
        }

        /// <summary>
        /// Pass-through query for the jobs that are not yet posted.
        /// </summary>
        public IEnvelope getNonPostedRpJobs(IEnvelope _envelope)
        {
            IDBJobDescription _JobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_JobDescription.selectAllNonPostedRpJb(_envelope));

        }

        /// <summary>
        /// Sends each JobDescriptionSchema in the detail list to updateRpJobs, one at a time, with
        /// no transaction; returns the last result, or 0 for a null or unmatched list.
        /// </summary>
        public int insertJobPosted(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _IenveDetail = new Envelope();
            Int32 r = 0;
            if (_listDetail != null)
                foreach (object _detailSchema in _listDetail)
                {
                    if (_detailSchema is JobDescriptionSchema)
                    {
                        _IenveDetail.SetMaster(_detailSchema);
                        r = IDB.updateRpJobs(_IenveDetail);
                    }
                }
            return r;
        }
        /// <summary>
        /// Same loop as insertJobPosted, but each item goes to UpdateRpSelectedJobs; earlier
        /// updates stay in place if a later one throws.
        /// </summary>
        public int insertNonPostedJob(IEnvelope _envelope)
        {
            IDBJobDescription IDB = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _IenveDetail = new Envelope();
            Int32 r = 0;

            if (_listDetail != null)
                foreach (object _detailSchema in _listDetail)
                {
                    if (_detailSchema is JobDescriptionSchema)
                    {
                        _IenveDetail.SetMaster(_detailSchema);
                        r = IDB.UpdateRpSelectedJobs(_IenveDetail);
                    }
                }
            return r;
        }

        /// <summary>
        /// Pass-through query for posted jobs.
        /// </summary>
        public IEnvelope getPostedRpJobs(IEnvelope _envelope)
        {
            IDBJobDescription _JobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_JobDescription.selectAllPostedJOb(_envelope));
        }

        /// <summary>
        /// Creates the master row and one sync-log entry in a transaction; returns 1 on commit and
        /// 0 when Create reports no rows.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _ICrud = ProfileDataFactory.GetJobDescription();
                JobDescriptionSchema _JobDescriptionSchema = (JobDescriptionSchema)_envelope.GetMaster();
                // Here the envelope's detail must be a single HRMSSynlogSchema, not the
                // List<object> the other methods expect; any other type throws
                // InvalidCastException before anything is written.
                HRMSSynlogSchema _HRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                // Validation runs before the new ID is assigned, unlike Insert, but in both
                // methods it runs before Create.
                validate(_JobDescriptionSchema);
                _JobDescriptionSchema.JobDescriptionID = Guid.NewGuid().ToString();
                if (_ICrud.Create(_envelope) > 0)
                {
                    // The sync-log data object comes from SetupDataFactory, so the log table
                    // belongs to the setup module yet joins the same ambient transaction.
                    ICRUDOperations _SyncLogICrud = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _SyncLogIEnvelope = new Envelope();
                    _SyncLogIEnvelope.SetMaster(_HRMSSynlogSchema);
                    // The sync-log Create result is ignored; only an exception prevents the
                    // commit.
                    _SyncLogICrud.Create(_SyncLogIEnvelope);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Updates the master row and writes one sync-log entry in a single transaction; the detail
        /// must be a single HRMSSynlogSchema, as in InsertWithSyncLog.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _ICrud = ProfileDataFactory.GetJobDescription();
                JobDescriptionSchema _JobDescriptionSchema = (JobDescriptionSchema)_envelope.GetMaster();
                HRMSSynlogSchema _HRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
                validate(_JobDescriptionSchema);
                // A zero update count, such as for an ID that does not exist, returns 0 and rolls
                // back without writing the log.
                if (_ICrud.Update(_envelope) > 0)
                {
                    ICRUDOperations _SyncLogICrud = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _SyncLogIEnvelope = new Envelope();
                    _SyncLogIEnvelope.SetMaster(_HRMSSynlogSchema);
                    _SyncLogICrud.Create(_SyncLogIEnvelope);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                _scope.Dispose();
                return 0;
            }

        }

        /// <summary>
        /// Writes every HRMSSynlogSchema in the detail list to the sync log and returns the last
        /// Create result. Remove treats 0 as failure, so at least one log item is needed for a
        /// delete to commit.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            ICRUDOperations _SyncLogICrud = SetupDataFactory.GetHRMSSynclog();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _Ienvelope = new Envelope();
            Int32 r = 0;
            // There is no null check, so a null detail list throws here; inside Remove that
            // exception also rolls back the deletes.
            foreach (object _detailSchema in _listDetail)
            {
                if (_detailSchema is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema _SyncLogIEnvelope = (HRMSSynlogSchema)_detailSchema;
                    _Ienvelope.SetMaster(_detailSchema);
                    r = _SyncLogICrud.Create(_Ienvelope);
                }
            }
            return r;
        }

        /// <summary>
        /// Same loop as DeleteWithSyncLog, used by InsertCopySyncLog after the child inserts; a
        /// null detail list throws.
        /// </summary>
        public int InserSyncLogCopy(IEnvelope _envelope)
        {
            ICRUDOperations _SyncLogICrud = SetupDataFactory.GetHRMSSynclog();
            List<object> _listDetail = (List<object>)_envelope.GetDetail(); IEnvelope _Ienvelope = new Envelope();
            Int32 r = 0;
            foreach (object _detailSchema in _listDetail)
            {
                if (_detailSchema is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema _SyncLogIEnvelope = (HRMSSynlogSchema)_detailSchema;
                    _Ienvelope.SetMaster(_detailSchema);
                    r = _SyncLogICrud.Create(_Ienvelope);
                }
            }
            return r;
        }

        /// <summary>
        /// Report pass-through for job positions; GetJPSectionReport and the report methods that
        /// follow differ only in the data-layer query they call.
        /// </summary>
        public IEnvelope GetJobPositionReport(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDReport(_envelope));
        }

        public IEnvelope GetJPSectionReport(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDSectionReport(_envelope));
        }

        public IEnvelope GetJPQualificationReport(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDQualificationReport(_envelope));
        }

        public IEnvelope GetJPExpreienceReport(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDExpreienceReport(_envelope));
        }

        public IEnvelope GetJPSkillsReport(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDSkillsReport(_envelope));
        }

        public IEnvelope GetJPLanguageReport(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDLanguageReport(_envelope));
        }

        /// <summary>
        /// Pass-through to SelectJDHierarchy; how the hierarchy is shaped is decided in the data
        /// layer.
        /// </summary>
        public IEnvelope GetJdHierarchy(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDHierarchy(_envelope));
        }

        /// <summary>
        /// Pass-through to SelectJDDetail; the envelope is forwarded as it came.
        /// </summary>
        public IEnvelope GetJdDetail(IEnvelope _envelope)
        {
            IDBJobDescription _IDBJobDescription = (IDBJobDescription)ProfileDataFactory.GetJobDescription();
            return (_IDBJobDescription.SelectJDDetail(_envelope));
        }
    }
}
