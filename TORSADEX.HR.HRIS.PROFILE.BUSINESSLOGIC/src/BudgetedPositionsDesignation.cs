/*
 * Creates, edits, deletes and reads budgeted position designation records by forwarding an
 * IEnvelope to data-access objects from ProfileDataFactory and SetupDataFactory. The class has no
 * fields, so every call fetches its data objects anew and shares no state between calls. The
 * InsertCopy, sync-log and Remove paths run inside a TransactionScope and call Complete only when
 * their checked steps return a positive count; otherwise the scope ends uncompleted and the work
 * rolls back. For most paths the envelope's detail is a mixed List<object>, and each detail helper
 * and sync-log loop picks out its own schema type with `is`, so one list can carry sections,
 * skills, qualifications, experience, languages and sync log entries together. InsertWithSyncLog
 * and EditWithSyncLog instead expect the detail to be a single HRMSSynlogSchema.
 */
using System.Collections.Generic;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
  using TORSADEX.HR.HRIS.PROFILE.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;




namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    /// <summary>
    /// Implements IBLBudgetedPositionsDesignation by forwarding to data objects. Callers choose
    /// between the plain methods and the transactional ones.
    /// </summary>
    class BudgetedPositionsDesignation:IBLBudgetedPositionsDesignation
    {
        #region IBLBudgetedPositionsDesignation Members

        #region Insert
        /// <summary>
        /// Plain create with no TransactionScope and no sync log, returning whatever the data
        /// layer's Create returns. The master cast runs first, so a master that is not a
        /// BudgetedPositionsDesignationSchema throws InvalidCastException before anything is
        /// written.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _jdData = ProfileDataFactory.GetBudgetedPositionsDesignation();
            BudgetedPositionsDesignationSchema _jdSchema = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();
            return _jdData.Create(_envelope);
        }

        /// <summary>
        /// Same create as Insert, but the result is reduced to 1 or 0: a Create result of 3 gives
        /// 1, a result of 0 or less gives 0. When it gives 0, the scope ends without Complete and
        /// the create is rolled back.
        /// </summary>
        public int InsertCopy(IEnvelope _envelope)
        {
            using (TransactionScope _transactionScope = new TransactionScope())
            {
                ICRUDOperations _jdData = ProfileDataFactory.GetBudgetedPositionsDesignation();
                BudgetedPositionsDesignationSchema _jdSchema = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();

                if (_jdData.Create(_envelope) > 0)
                {
                    // Complete marks the transaction to commit when the scope ends. Without it,
                    // the create made inside the scope is rolled back.
                    _transactionScope.Complete();
                    _transactionScope.Dispose();
                    return 1;
                }
                    _transactionScope.Dispose();
               
            }
            return 0;
        }

        /// <summary>
        /// Creates the master row, then writes every HRMSSynlogSchema in the detail list in the
        /// same transaction. The detail must be a List&lt;object&gt;. A null detail throws when
        /// InserSyncLogCopy iterates it, and that exception leaves the scope uncompleted, so the
        /// master create rolls back too.
        /// </summary>
        public int InsertCopySyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _transactionScope = new TransactionScope())
            {
                ICRUDOperations _jdData = ProfileDataFactory.GetBudgetedPositionsDesignation();
                BudgetedPositionsDesignationSchema _jdSchema = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();

                if (_jdData.Create(_envelope) > 0)
                {
                    // The sync log result is not checked, so the transaction commits even when the
                    // detail list holds no HRMSSynlogSchema and no log row is written.
                    InserSyncLogCopy(_envelope);
                    _transactionScope.Complete();
                    _transactionScope.Dispose();
                    return 1;
                }
                _transactionScope.Dispose();

            }
            return 0;
        }

        /// <summary>
        /// Saves each JDSectionDetailSchema in the mixed detail list under JD_ID and skips items of
        /// other types. The result is that of the last Create, not a sum. For a list of two
        /// sections and one skill, Create runs twice and the second result is returned; with no
        /// section in the list it returns 0.
        /// </summary>
        public int InsertSectionDetail(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _jdSectionData = ProfileDataFactory.GetJDSectionDetail();
            // A null detail passes this cast but throws NullReferenceException at the foreach.
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            // One envelope is reused for the whole loop. Its master is replaced before each
            // Create, so the data layer receives one item per call.
            IEnvelope _thisSection = new Envelope();
            int _jdDSectioneCount = 0;
            foreach (object _objectSection in _jdDetail)
            {
                if (_objectSection is JDSectionDetailSchema)
                {
                    JDSectionDetailSchema sectionschema = (JDSectionDetailSchema)_objectSection;
                    // The JobDescriptionID is set before SetMaster and Create, so each saved item
                    // carries the JD_ID passed in rather than any value it held before.
                    sectionschema.JobDescriptionID = JD_ID;
                    _thisSection.SetMaster(_objectSection);
                    _jdDSectioneCount = _jdSectionData.Create(_thisSection);
                }
            }

            return _jdDSectioneCount;
        }

        /// <summary>
        /// Follows the InsertSectionDetail pattern for JDSkillsSchema items: it sets JD_ID on each
        /// one and saves it with its own Create call. It returns the last Create result, or 0 when
        /// no skill is present.
        /// </summary>
        public int InsertKeyCriteria(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _jdSkillsData = ProfileDataFactory.GetJDSkills();
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisSkill = new Envelope();
            int _jdSkillsCount = 0;
            foreach (object _objectSkill in _jdDetail)
            {
                if (_objectSkill is JDSkillsSchema)
                {
                    JDSkillsSchema skillschema = (JDSkillsSchema)_objectSkill;
                    skillschema.JobDescriptionID = JD_ID;
                    _thisSkill.SetMaster(_objectSkill);
                    _jdSkillsCount = _jdSkillsData.Create(_thisSkill);
                }
            }

            return _jdSkillsCount;
        }

        /// <summary>
        /// Follows the same pattern for JDQualificationSchema items, returning the last Create
        /// result or 0 when the list holds none.
        /// </summary>
        public int InsertQualification(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _jdQualificationData = ProfileDataFactory.GetJDQualification();
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisQualification = new Envelope();
            int _jdQualificationCount = 0;
            foreach (object _objectQualification in _jdDetail)
            {
                if (_objectQualification is JDQualificationSchema)
                {
                    JDQualificationSchema qualiffschema = (JDQualificationSchema)_objectQualification;
                    qualiffschema.JobDescriptionID = JD_ID;
                    _thisQualification.SetMaster(_objectQualification);
                    _jdQualificationCount = _jdQualificationData.Create(_thisQualification);
                }
            }

            return _jdQualificationCount;
        }
        /// <summary>
        /// Follows the same pattern for JDExperienceSchema items, saved through the JDExperience
        /// data object.
        /// </summary>
        public int InsertExpreience(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _jdExpreienceData = ProfileDataFactory.GetJDExperience();
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisExpreience = new Envelope();
            int _jdExpreienceCount = 0;
            foreach (object _objectExpreience in _jdDetail)
            {
                if (_objectExpreience is JDExperienceSchema)
                {
                    JDExperienceSchema expschema = (JDExperienceSchema)_objectExpreience;
                    expschema.JobDescriptionID = JD_ID;
                    _thisExpreience.SetMaster(_objectExpreience);
                    _jdExpreienceCount = _jdExpreienceData.Create(_thisExpreience);
                }
            }

            return _jdExpreienceCount;
        }
        /// <summary>
        /// Follows the same pattern for JDLanguageSchema items, saved through the JDLanguage data
        /// object.
        /// </summary>
        public int InsertLanguage(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations _jdLanguageData = ProfileDataFactory.GetJDLanguage();
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisLanguage = new Envelope();
            int _jdLanguageCount = 0;
            foreach (object _objectLanguage in _jdDetail)
            {
                if (_objectLanguage is JDLanguageSchema)
                {
                    JDLanguageSchema langschema = (JDLanguageSchema)_objectLanguage;
                    langschema.JobDescriptionID = JD_ID;
                    _thisLanguage.SetMaster(_objectLanguage);
                    _jdLanguageCount = _jdLanguageData.Create(_thisLanguage);
                }
            }

            return _jdLanguageCount;
        }
        #endregion

        #region Edit
        /// <summary>
        /// Update with no transaction and no sync log. The master cast runs before Update, so a
        /// master of the wrong type throws without changing anything.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _jdSchemaData = ProfileDataFactory.GetBudgetedPositionsDesignation();
            BudgetedPositionsDesignationSchema _JDSchema = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();
            return _jdSchemaData.Update(_envelope);
        }
        #endregion

        #region Remove

        /// <summary>
        /// Deletes the designation's detail rows, then the master row, then writes the sync log
        /// entries, all in one TransactionScope. A zero from any checked step skips Complete, so
        /// every delete made so far rolls back and 0 is returned; an exception has the same effect.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            using (TransactionScope _transactionScope = new TransactionScope())
            {

                IDBBudgetedPositionsDesignation _jdDatabase = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
                BudgetedPositionsDesignationSchema _jdSchema = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();
                IEnvelope _thisenvelope = new Envelope();
                // Delete receives a fresh envelope whose master is only the BPD_ID value, not the
                // schema. The child helpers and DeleteWithSyncLog read the original envelope's
                // detail list instead.
                _thisenvelope.SetMaster(_jdSchema.BPD_ID);

               
                // Detail rows are removed first, so the master row is deleted only after them.
                // Each child helper returns 1 on every path shown, so the chain can stop only when
                // Delete or DeleteWithSyncLog returns 0 or less.
                if (RemoveExpreience(_envelope) > 0)
                {
                    if (RemoveQualification(_envelope) > 0)
                    {
                        if (RemoveSectionDetail(_envelope) > 0)
                        {
                            if (RemoveSkills(_envelope) > 0)
                            {
                                if (RemoveLanguage(_envelope) > 0)
                                {
                                    if (_jdDatabase.Delete(_thisenvelope) > 0)
                                    {
                                        // DeleteWithSyncLog returns the last sync log Create
                                        // result. The detail list must therefore hold at least one
                                        // HRMSSynlogSchema for the delete to commit; with none, it
                                        // returns 0 and all the deletes roll back.
                                        if (DeleteWithSyncLog(_envelope) > 0)
                                        {
                                            _transactionScope.Complete();
                                            _transactionScope.Dispose();
                                            return 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                _transactionScope.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Removes experience rows through DeleteByID, using the schema item itself as the envelope
        /// master. It returns 1 whether or not the list holds a JDExperienceSchema.
        /// </summary>
        public int RemoveExpreience(IEnvelope _envelope)
        {
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisExpreience = new Envelope();
            IDBJDExperience _jdExpreienceDB = (IDBJDExperience)ProfileDataFactory.GetJDExperience();


            // A null detail list deletes nothing and still returns 1, so Remove goes on to the
            // next step.
            if (_jdDetail != null)
            {
                foreach (object _objectExpreience in _jdDetail)
                {
                    if (_objectExpreience is JDExperienceSchema)
                    {
                        _thisExpreience.SetMaster(_objectExpreience);
                        _jdExpreienceDB.DeleteByID(_thisExpreience);
                        return 1;
                    }
                }
            }
            return 1;

        }

        /// <summary>
        /// Same shape as RemoveExpreience for JDQualificationSchema items. A null list also returns
        /// 1.
        /// </summary>
        public int RemoveQualification(IEnvelope _envelope)
        {
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisQualification = new Envelope();
            IDBJDQualification _jdQualificationDB = (IDBJDQualification)ProfileDataFactory.GetJDQualification();



            if (_jdDetail != null)
            {
                foreach (object _objectQualification in _jdDetail)
                {
                    if (_objectQualification is JDQualificationSchema)
                    {
                        _thisQualification.SetMaster(_objectQualification);
                        _jdQualificationDB.DeleteByID(_thisQualification);
                        return 1;
                    }
                }
            }
            return 1;

        }

        /// <summary>
        /// Same shape for JDSkillsSchema items, deleted through the JDSkills data object's
        /// DeleteByID.
        /// </summary>
        public int RemoveSkills(IEnvelope _envelope)
        {
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisSkill = new Envelope();
            IDBJDSkills _jdSkillDB = (IDBJDSkills)ProfileDataFactory.GetJDSkills();


            if (_jdDetail != null)
            {
                foreach (object _objectSkill in _jdDetail)
                {
                    if (_objectSkill is JDSkillsSchema)
                    {
                        _thisSkill.SetMaster(_objectSkill);
                        _jdSkillDB.DeleteByID(_thisSkill);
                        return 1;
                    }
                }
            }
            return 1;

        }

        /// <summary>
        /// Same shape for JDSectionDetailSchema items. Remove calls it before RemoveSkills, and the
        /// order has no effect on the result because each helper returns 1.
        /// </summary>
        public int RemoveSectionDetail(IEnvelope _envelope)
        {
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisSection = new Envelope();
            IDBJDSectionDetail _jdSectionDB = (IDBJDSectionDetail)ProfileDataFactory.GetJDSectionDetail();


            if (_jdDetail != null)
            {
                foreach (object _objectSection in _jdDetail)
                {
                    if (_objectSection is JDSectionDetailSchema)
                    {
                        _thisSection.SetMaster(_objectSection);
                        _jdSectionDB.DeleteByID(_thisSection);
                        return 1;
                    }
                }
            }
            return 1;

        }
        /// <summary>
        /// Same shape for JDLanguageSchema items. It is the last child helper Remove calls before
        /// deleting the master row.
        /// </summary>
        public int RemoveLanguage(IEnvelope _envelope)
        {
            List<object> _jdDetail = (List<object>)_envelope.GetDetail();
            IEnvelope _thisLanguage = new Envelope();
            IDBJDLanguage _jdLanguageDB = (IDBJDLanguage)ProfileDataFactory.GetJDLanguage();


            if (_jdDetail != null)
            {
                foreach (object _objectLanguage in _jdDetail)
                {
                    if (_objectLanguage is JDLanguageSchema)
                    {
                        _thisLanguage.SetMaster(_objectLanguage);
                        _jdLanguageDB.DeleteByID(_thisLanguage);
                        return 1;
                    }
                }
            }
            return 1;

        }
        #endregion


        #region GetByID
        /// <summary>
        /// Lookup is done entirely by SelectByID; the envelope is forwarded unchanged and its
        /// result returned as is.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _jdSchemaData = ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jdSchemaData.SelectByID(_envelope);
        }
        #endregion

        #region Fill Grid
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _jdSchemaData = ProfileDataFactory.GetBudgetedPositionsDesignation();
            // The _status argument is ignored, and RecordStatus.All is always passed to the data
            // layer.
            return _jdSchemaData.SelectAll(RecordStatus.All);
           
        }

        /// <summary>
        /// The active-record filter lives in SelectAllActiveJD; this layer only casts the factory
        /// result to IDBBudgetedPositionsDesignation to reach that query.
        /// </summary>
        public IEnvelope GetAllActiveJD()
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectAllActiveJD();

        }
        #endregion

        #region GetBySearch
        /// <summary>
        /// Forwards the search envelope unchanged; the search rules are applied in the data layer.
        /// </summary>
        public IEnvelope GetJDBySearch(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.GetJDBySearch(_envelope);

        }
        #endregion

        #region GetJDByCode
        /// <summary>
        /// Forwards the envelope to GetJDByCode on the data layer and returns its result unchanged.
        /// </summary>
        public IEnvelope GetJDByCode(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.GetJDByCode(_envelope);

        }
        #endregion

        #region GetJDByRequestCode
        /// <summary>
        /// Calls the data layer's GetJobByRequestId, whose name differs from this method's.
        /// </summary>
        public IEnvelope GetJDByRequestCode(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.GetJobByRequestId(_envelope);

        }
        #endregion

        #region GetJDDetailReport
        public IEnvelope GetJDDetailReport(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.GetJDDetailReport(_envelope);

        }
        #endregion

        #region GetJobsWithRequests
        /// <summary>
        /// The SearchCriteria string goes to the data layer unchanged, and no checks are made here.
        /// </summary>
        public IEnvelope GetJobsWithRequests(string SearchCriteria)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.GetJobsWithRequests(SearchCriteria);
        }
        #endregion

        #region GetJobDetailByRequestID
        /// <summary>
        /// Forwards the envelope to GetJobDetailByRequestID on the data layer.
        /// </summary>
        public IEnvelope GetJobDetailByRequestID(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.GetJobDetailByRequestID(_envelope);

        }
        #endregion

        public IEnvelope GetAllJDWithDepartments(RecordStatus _status)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            // The _status argument is ignored here as well, and RecordStatus.All is always
            // passed.
            return _jobdesignationData.SelectAllJDWithDepartments(RecordStatus.All);

        }
        #region Create Copy Sync Log
        /// <summary>
        /// Expects the envelope's detail to be one HRMSSynlogSchema, not a list as in
        /// InsertCopySyncLog. A List&lt;object&gt; detail makes the cast throw before anything is
        /// written. It returns 1 after committing the master create and one sync log row, or 0 when
        /// Create returns 0 or less.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _transactionScope = new TransactionScope())
            {
                ICRUDOperations _jdSchemaData = ProfileDataFactory.GetBudgetedPositionsDesignation();
                BudgetedPositionsDesignationSchema _JDSchema = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();
                HRMSSynlogSchema _hrmsyncSchema = (HRMSSynlogSchema)_envelope.GetDetail();


                if (_jdSchemaData.Create(_envelope) > 0)
                {
                    ICRUDOperations _hrmsLogData = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _syncLogEnvelope = new Envelope();
                    _syncLogEnvelope.SetMaster(_hrmsyncSchema);
                    // Only the master create's result decides whether the scope completes. This
                    // log Create result is not checked.
                    _hrmsLogData.Create(_syncLogEnvelope);

                    _transactionScope.Complete();
                    _transactionScope.Dispose();
                    return 1;
                }
                
                _transactionScope.Dispose();

            }
            return 0;
            }
        /// <summary>
        /// Update counterpart of InsertWithSyncLog, with the same single HRMSSynlogSchema detail.
        /// An update that returns 0 writes no sync log and returns 0.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope _transactionScope = new TransactionScope())
            {
                ICRUDOperations _jdSchemaData = ProfileDataFactory.GetBudgetedPositionsDesignation();
                BudgetedPositionsDesignationSchema _JDSchema = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();
                HRMSSynlogSchema _hrmsyncSchema = (HRMSSynlogSchema)_envelope.GetDetail();


                if (_jdSchemaData.Update(_envelope) > 0)
                {
                    ICRUDOperations _hrmsLogData = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _syncLogEnvelope = new Envelope();
                    _syncLogEnvelope.SetMaster(_hrmsyncSchema);
                    _hrmsLogData.Create(_syncLogEnvelope);

                    _transactionScope.Complete();
                    _transactionScope.Dispose();
                    return 1;
                }

                _transactionScope.Dispose();

            }
            return 0;
       }

        /// <summary>
        /// Writes one sync log row for each HRMSSynlogSchema in the detail list, reusing one
        /// envelope, and returns the last Create result, or 0 when none is present. It opens no
        /// scope of its own; when Remove calls it, it runs inside Remove's scope.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            ICRUDOperations _hrmsLogging = SetupDataFactory.GetHRMSSynclog();
            List<object> _hrmsyncLogSchema = (List<object>)_envelope.GetDetail();
            IEnvelope _hrmsyncEnvelope = new Envelope();

            int _hrmsyncCount = 0;

            // A null detail throws here, because the list is not checked before the foreach.
            foreach (object _SchemaHrmsLog in _hrmsyncLogSchema)
            {

                if (_SchemaHrmsLog is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema _hrmsyncSchema = (HRMSSynlogSchema)_SchemaHrmsLog;
                    _hrmsyncEnvelope.SetMaster(_SchemaHrmsLog);
                    _hrmsyncCount = _hrmsLogging.Create(_hrmsyncEnvelope);

                }
            }
            return _hrmsyncCount;
        }

        /// <summary>
        /// Same loop as DeleteWithSyncLog. InsertCopySyncLog calls it inside its scope after the
        /// master create succeeds.
        /// </summary>
        public int InserSyncLogCopy(IEnvelope _envelope)
        {
            ICRUDOperations _hrmsLogging = SetupDataFactory.GetHRMSSynclog();
            List<object> _hrmsyncLogSchema = (List<object>)_envelope.GetDetail();
            IEnvelope _hrmsyncEnvelope = new Envelope();

            int _hrmsyncCount = 0;

            foreach (object _SchemaHrmsLog in _hrmsyncLogSchema)
            {

                if (_SchemaHrmsLog is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema _hrmsyncSchema = (HRMSSynlogSchema)_SchemaHrmsLog;
                    _hrmsyncEnvelope.SetMaster(_SchemaHrmsLog);
                    _hrmsyncCount = _hrmsLogging.Create(_hrmsyncEnvelope);

                }
            }
            return _hrmsyncCount;
        }
        #endregion

        #region GetJobPositionReport

        /// <summary>
        /// This and the report methods below each forward the envelope to one Select report query
        /// on IDBBudgetedPositionsDesignation and add no logic.
        /// </summary>
        public IEnvelope GetJobPositionReport(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDReport(_envelope);

        }

        /// <summary>
        /// Forwards to SelectJDSectionReport.
        /// </summary>
        public IEnvelope GetJPSectionReport(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDSectionReport(_envelope);

        }
        /// <summary>
        /// Forwards to SelectJDQualificationReport.
        /// </summary>
        public IEnvelope GetJPQualificationReport(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDQualificationReport(_envelope);

        }
        /// <summary>
        /// Forwards to SelectJDExpreienceReport.
        /// </summary>
        public IEnvelope GetJPExpreienceReport(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDExpreienceReport(_envelope);

        }

        /// <summary>
        /// Forwards to SelectJDSkillsReport.
        /// </summary>
        public IEnvelope GetJPSkillsReport(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDSkillsReport(_envelope);

        }
        /// <summary>
        /// Forwards to SelectJDLanguageReport.
        /// </summary>
        public IEnvelope GetJPLanguageReport(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDLanguageReport(_envelope);

        }
          #endregion

        #region GetJdHierarchy
        /// <summary>
        /// Forwards to SelectJDHierarchy; any traversal of the hierarchy happens in the data layer.
        /// </summary>
        public IEnvelope GetJdHierarchy(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDHierarchy(_envelope);

        }
        #endregion

        #region GetJobDetail
        /// <summary>
        /// Forwards to SelectJDDetail and returns its envelope unchanged.
        /// </summary>
        public IEnvelope GetJdDetail(IEnvelope _envelope)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDDetail(_envelope);

        }
        #endregion

        #region GetJDPositions

        /// <summary>
        /// The three string arguments are passed unchanged and in the same order to
        /// SelectAllActiveEmployeesByJDID, and no checks are made here.
        /// </summary>
        public IEnvelope GetAllActiveEmployeesByJDID(string _jdid,string _Dptid,string _Locid)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectAllActiveEmployeesByJDID(_jdid, _Dptid, _Locid);

        }


        #region GetJDPositionsByCriteria

        /// <summary>
        /// Takes the same three string arguments as GetAllActiveEmployeesByJDID but calls
        /// SelectJDPositionsByCriteria.
        /// </summary>
        public IEnvelope GetJDPositionsByCriteria(string _jdid, string _Dptid, string _Locid)
        {
            IDBBudgetedPositionsDesignation _jobdesignationData = (IDBBudgetedPositionsDesignation)ProfileDataFactory.GetBudgetedPositionsDesignation();
            return _jobdesignationData.SelectJDPositionsByCriteria(_jdid, _Dptid, _Locid);

        }

        #endregion


        #endregion

        #endregion
    }
}
