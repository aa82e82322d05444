/*
 * Business operations for budgeted positions and their job-description details, built on the data
 * objects that ProfileDataFactory and SetupDataFactory return, with IEnvelope containers passed
 * through. Multi-table writes run inside a System.Transactions TransactionScope. The primary
 * record is created, updated or deleted first and its sync-log records are written afterwards.
 * Complete is called only when the checked steps report a positive count, so otherwise everything
 * rolls back when the scope is disposed. Detail collections travel in the envelope's detail slot
 * as a List<object>, and each helper picks out its own schema type from that list. Read methods
 * cast the factory result to IDBBudgetedPositions and forward their arguments.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;
#endregion

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    /// <summary>
    /// Holds no fields, and every method asks the factory for its data object afresh, so an
    /// instance carries no state from one call to the next.
    /// </summary>
    class BudgetedPositions : IBLBudgetedPositions
    {
        /// <summary>
        /// Creates the position with no transaction of its own and returns whatever count the data
        /// layer reports.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
            // The cast requires the master to be a BudgetedPositionsSchema; any other type throws
            // InvalidCastException before anything is written.
            BudgetedPositionsSchema oSchema = (BudgetedPositionsSchema)(_envelope.GetMaster());
            return db.Create(_envelope);
        }
        /// <summary>
        /// Maps the create's count to 1 or 0 inside a scope: a create reporting 3 rows returns 1
        /// and commits, while one reporting 0 returns 0 and is rolled back.
        /// </summary>
        public int InsertCopy(IEnvelope _envelope)
        {
            using (TransactionScope thisTransaction = new TransactionScope())
            {
                ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
                BudgetedPositionsSchema oSchema = (BudgetedPositionsSchema)(_envelope.GetMaster());
                if (db.Create(_envelope) > 0)
                {
                    // Complete has to come before the scope is disposed; disposing without it
                    // rolls the create back.
                    thisTransaction.Complete();
                    thisTransaction.Dispose();
                    return 1;
                }
                thisTransaction.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Works like InsertCopy, but after a successful create it also writes the sync-log entries
        /// from the detail list. Both writes happen in the same scope, so an exception in either
        /// one undoes both.
        /// </summary>
        public int InsertCopySyncLog(IEnvelope _envelope)
        {
            using (TransactionScope thisTransaction = new TransactionScope())
            {
                ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
                BudgetedPositionsSchema oSchema = (BudgetedPositionsSchema)(_envelope.GetMaster());
                if (db.Create(_envelope) > 0)
                {
                    // The count returned here is not examined, so a detail list with no
                    // HRMSSynlogSchema items still commits the create. Only an exception from this
                    // call skips Complete.
                    InserSyncLogCopy(_envelope);
                    thisTransaction.Complete();
                    thisTransaction.Dispose();
                    return 1;
                }
                thisTransaction.Dispose();
                return 0;
            }
        }
        /// <summary>
        /// Creates one section-detail row for each JDSectionDetailSchema in the detail list,
        /// setting JD_ID on each item first; items of other types are skipped. The result is the
        /// count from the last create only, or 0 when nothing matches. For the list [section A,
        /// skill B, section C], two rows are written and C's count is returned. A null detail list
        /// throws when it is enumerated.
        /// </summary>
        public int InsertSectionDetail(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations db = ProfileDataFactory.GetJDSectionDetail();
            List<object> oSchema = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            int result = 0;
            foreach (object _master in oSchema)
            {
                if (_master is JDSectionDetailSchema)
                {
                    JDSectionDetailSchema schema = (JDSectionDetailSchema)_master;
                    // This sets the value on the caller's own object, so JD_ID stays on it after
                    // the method returns.
                    schema.JobDescriptionID = JD_ID;
                    // A single envelope is reused, and each SetMaster replaces the previous item
                    // before the next create.
                    _data.SetMaster(_master);
                    result = db.Create(_data);
                }
            }
            return result;
        }
        /// <summary>
        /// Same loop as InsertSectionDetail, applied to JDSkillsSchema items through the skills
        /// data object; it returns the last create's count or 0.
        /// </summary>
        public int InsertKeyCriteria(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations db = ProfileDataFactory.GetJDSkills();
            List<object> oSchema = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            int result = 0;
            foreach (object _master in oSchema)
            {
                if (_master is JDSkillsSchema)
                {
                    JDSkillsSchema schema = (JDSkillsSchema)_master;
                    schema.JobDescriptionID = JD_ID;
                    _data.SetMaster(_master);
                    result = db.Create(_data);
                }
            }
            return result;
        }
        /// <summary>
        /// Same loop as InsertSectionDetail, applied to JDQualificationSchema items.
        /// </summary>
        public int InsertQualification(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations db = ProfileDataFactory.GetJDQualification();
            List<object> oSchema = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            int result = 0;
            foreach (object _master in oSchema)
            {
                if (_master is JDQualificationSchema)
                {
                    JDQualificationSchema schema = (JDQualificationSchema)_master;
                    schema.JobDescriptionID = JD_ID;
                    _data.SetMaster(_master);
                    result = db.Create(_data);
                }
            }
            return result;
        }
        /// <summary>
        /// Same loop as InsertSectionDetail, applied to JDExperienceSchema items.
        /// </summary>
        public int InsertExpreience(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations db = ProfileDataFactory.GetJDExperience();
            List<object> oSchema = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            int result = 0;
            foreach (object _master in oSchema)
            {
                if (_master is JDExperienceSchema)
                {
                    JDExperienceSchema schema = (JDExperienceSchema)_master;
                    schema.JobDescriptionID = JD_ID;
                    _data.SetMaster(_master);
                    result = db.Create(_data);
                }
            }
            return result;
        }
        /// <summary>
        /// Same loop as InsertSectionDetail, applied to JDLanguageSchema items.
        /// </summary>
        public int InsertLanguage(IEnvelope _envelope, string JD_ID)
        {
            ICRUDOperations db = ProfileDataFactory.GetJDLanguage();
            List<object> oSchema = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            int result = 0;
            foreach (object _master in oSchema)
            {
                if (_master is JDLanguageSchema)
                {
                    JDLanguageSchema schema = (JDLanguageSchema)_master;
                    schema.JobDescriptionID = JD_ID;
                    _data.SetMaster(_master);
                    result = db.Create(_data);
                }
            }
            return result;
        }
        /// <summary>
        /// Updates the position with no transaction and returns the data layer's count; the master
        /// must be a BudgetedPositionsSchema or the cast throws.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
            BudgetedPositionsSchema oSchema = (BudgetedPositionsSchema)(_envelope.GetMaster());
            return db.Update(_envelope);
        }
        /// <summary>
        /// Removes the detail rows in the order experience, qualification, section detail, skills
        /// and language, then deletes the position, then writes sync-log entries, all inside one
        /// TransactionScope. It completes and returns 1 only when every step in the chain returns a
        /// positive value; otherwise it returns 0 and the scope rolls everything back.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            using (TransactionScope thisTransaction = new TransactionScope())
            {
                IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
                BudgetedPositionsSchema oSchema = (BudgetedPositionsSchema)(_envelope.GetMaster());
                IEnvelope _envelopeModel = new Envelope();
                // The delete receives an envelope whose master is only the JD_ID value, not the
                // schema object.
                _envelopeModel.SetMaster(oSchema.JD_ID);
                // Each Remove helper below returns 1 on every path, so the outcome of the chain
                // rests on db.Delete and DeleteWithSyncLog.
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
                                    if (db.Delete(_envelopeModel) > 0)
                                    {
                                        // DeleteWithSyncLog returns the count of its last sync-log
                                        // create. A detail list with no HRMSSynlogSchema items
                                        // therefore gives 0 here, and the whole removal rolls
                                        // back, including the delete above.
                                        if (DeleteWithSyncLog(_envelope) > 0)
                                        {
                                            thisTransaction.Complete();
                                            thisTransaction.Dispose();
                                            return 1;
                                        }


                                    }
                                }
                            }
                        }

                    }

                }
                thisTransaction.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Deletes by ID using the first JDExperienceSchema in the detail list and returns 1 right
        /// away, so later items of that type are never reached. A null list, or a list with no
        /// match, also returns 1 with nothing deleted. The count from DeleteByID is not used.
        /// </summary>
        public int RemoveExpreience(IEnvelope _envelope)
        {
            List<object> details = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            IDBJDExperience db = (IDBJDExperience)ProfileDataFactory.GetJDExperience();
            if (details != null)
                foreach (Object _detail in details)
                {
                    if (_detail is JDExperienceSchema)
                    {
                        _data.SetMaster(_detail);
                        db.DeleteByID(_data);
                        return 1;
                    }
                }
            return 1;
        }
        /// <summary>
        /// Same first-match pattern as RemoveExpreience, for JDQualificationSchema items.
        /// </summary>
        public int RemoveQualification(IEnvelope _envelope)
        {
            List<object> details = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            IDBJDQualification db = (IDBJDQualification)ProfileDataFactory.GetJDQualification();
            if (details != null)
                foreach (Object _detail in details)
                {
                    if (_detail is JDQualificationSchema)
                    {
                        _data.SetMaster(_detail);
                        db.DeleteByID(_data);
                        return 1;
                    }
                }
            return 1;
        }
        /// <summary>
        /// Same first-match pattern as RemoveExpreience, for JDSkillsSchema items.
        /// </summary>
        public int RemoveSkills(IEnvelope _envelope)
        {
            List<object> details = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            IDBJDSkills db = (IDBJDSkills)ProfileDataFactory.GetJDSkills();
            if (details != null)
                foreach (Object _detail in details)
                {
                    if (_detail is JDSkillsSchema)
                    {
                        _data.SetMaster(_detail);
                        db.DeleteByID(_data);
                        return 1;
                    }
                }
            return 1;
        }
        /// <summary>
        /// Same first-match pattern as RemoveExpreience, for JDSectionDetailSchema items.
        /// </summary>
        public int RemoveSectionDetail(IEnvelope _envelope)
        {
            List<object> details = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            IDBJDSectionDetail db = (IDBJDSectionDetail)ProfileDataFactory.GetJDSectionDetail();
            if (details != null)
                foreach (Object _detail in details)
                {
                    if (_detail is JDSectionDetailSchema)
                    {
                        _data.SetMaster(_detail);
                        db.DeleteByID(_data);
                        return 1;
                    }
                }
            return 1;
        }
        /// <summary>
        /// Same first-match pattern as RemoveExpreience, for JDLanguageSchema items.
        /// </summary>
        public int RemoveLanguage(IEnvelope _envelope)
        {
            List<object> details = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            IDBJDLanguage db = (IDBJDLanguage)ProfileDataFactory.GetJDLanguage();
            if (details != null)
                foreach (Object _detail in details)
                {
                    if (_detail is JDLanguageSchema)
                    {
                        _data.SetMaster(_detail);
                        db.DeleteByID(_data);
                        return 1;
                    }
                }
            return 1;
        }
        /// <summary>
        /// Passes the envelope to SelectByID and returns the data layer's envelope unchanged.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
            return db.SelectByID(_envelope);
        }

        /// <summary>
        /// The status is passed on; the data layer's SelectAll does not filter by it.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
            return db.SelectAll(_status);
        }

        public IEnvelope GetAllActiveJD()
        {
            // The cast to IDBBudgetedPositions gives access to queries beyond ICRUDOperations; it
            // throws if the factory object does not implement that interface.
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.SelectAllActiveJD();
        }

        public IEnvelope GetJDBySearch(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.GetJDBySearch(_envelope);
        }

        public IEnvelope GetJDByCode(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.GetJDByCode(_envelope);

        }
        /// <summary>
        /// Calls the data layer's GetJobByRequestId, whose name differs from this method's.
        /// </summary>
        public IEnvelope GetJDByRequestCode(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.GetJobByRequestId(_envelope);
        }

        public IEnvelope GetJDDetailReport(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.GetJDDetailReport(_envelope);
        }

        /// <summary>
        /// Passes the search string to the data layer exactly as received.
        /// </summary>
        public IEnvelope GetJobsWithRequests(string SearchCriteria)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.GetJobsWithRequests(SearchCriteria);
        }
        public IEnvelope GetJobDetailByRequestID(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.GetJobDetailByRequestID(_envelope);
        }
        /// <summary>
        /// The status is passed on; the data layer lists active job descriptions (JD_STATUS=1)
        /// whatever it is.
        /// </summary>
        public IEnvelope GetAllJDWithDepartments(RecordStatus _status)
        {

            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.SelectAllJDWithDepartments(_status);

        }

        /// <summary>
        /// Creates the position and a single sync-log record in one TransactionScope. It returns 1
        /// on commit and 0 when the create reports no rows.
        /// </summary>
        public int InsertWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope thisTransaction = new TransactionScope())
            {
                ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
                BudgetedPositionsSchema oSchema = (BudgetedPositionsSchema)(_envelope.GetMaster());

                // Here the detail slot must hold a single HRMSSynlogSchema rather than a list. The
                // cast runs before the create, so a list or any other type throws before anything
                // is written.
                HRMSSynlogSchema oSyncSchema = (HRMSSynlogSchema)(_envelope.GetDetail());
                if (db.Create(_envelope) > 0)
                {
                    ICRUDOperations db2 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _data = new Envelope();
                    _data.SetMaster(oSyncSchema);
                    // The sync-log count is ignored; only an exception from this create prevents
                    // Complete.
                    db2.Create(_data);
                    thisTransaction.Complete();
                    thisTransaction.Dispose();

                    return 1;
                }
                thisTransaction.Dispose();


                return 0;

            }
        }

        /// <summary>
        /// Same flow as InsertWithSyncLog, with Update in place of Create. An update that reports 0
        /// rows writes no sync-log entry and returns 0.
        /// </summary>
        public int EditWithSyncLog(IEnvelope _envelope)
        {
            using (TransactionScope thisTransaction = new TransactionScope())
            {
                ICRUDOperations db = ProfileDataFactory.GetBudgetedPositions();
                BudgetedPositionsSchema oSchema = (BudgetedPositionsSchema)(_envelope.GetMaster());

                HRMSSynlogSchema oSyncSchema = (HRMSSynlogSchema)(_envelope.GetDetail());
                if (db.Update(_envelope) > 0)
                {
                    ICRUDOperations db2 = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _data = new Envelope();
                    _data.SetMaster(oSyncSchema);
                    db2.Create(_data);
                    thisTransaction.Complete();
                    thisTransaction.Dispose();
                    return 1;
                }
                thisTransaction.Dispose();
                return 0;
            }


        }

        /// <summary>
        /// Despite its name, this writes one new sync-log record for each HRMSSynlogSchema in the
        /// detail list. It returns the last create's count, or 0 when none match. It opens no scope
        /// of its own; when called from Remove it runs inside that scope. Unlike the Remove
        /// helpers, it throws on a null detail list.
        /// </summary>
        public int DeleteWithSyncLog(IEnvelope _envelope)
        {
            ICRUDOperations db = SetupDataFactory.GetHRMSSynclog();
            List<object> details = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            int result = 0;
            foreach (object _master in details)
            {
                if (_master is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema schema = (HRMSSynlogSchema)_master;
                    _data.SetMaster(_master);
                    result = db.Create(_data);
                }
            }
            return result;
        }
        /// <summary>
        /// Same loop as DeleteWithSyncLog; InsertCopySyncLog calls it after a successful create.
        /// </summary>
        public int InserSyncLogCopy(IEnvelope _envelope)
        {
            ICRUDOperations db = SetupDataFactory.GetHRMSSynclog();
            List<object> details = (List<object>)(_envelope.GetDetail());
            IEnvelope _data = new Envelope();
            int result = 0;
            foreach (object _master in details)
            {
                if (_master is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema schema = (HRMSSynlogSchema)_master;

                    _data.SetMaster(_master);
                    result = db.Create(_data);
                }
            }
            return result;
        }
        /// <summary>
        /// This and the report methods after it each cast to IDBBudgetedPositions and forward the
        /// envelope to the matching Select call, returning that envelope as is.
        /// </summary>
        public IEnvelope GetJobPositionReport(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.SelectJDReport(_envelope);
        }
        public IEnvelope GetJPSectionReport(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();

            return db.SelectJDSectionReport(_envelope);

        }
        public IEnvelope GetJPQualificationReport(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();

            return db.SelectJDQualificationReport(_envelope);

        }
        public IEnvelope GetJPExpreienceReport(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();

            // SelectJDExpreienceReport is called with the spelling the data interface uses.
            return db.SelectJDExpreienceReport(_envelope);

        }
        public IEnvelope GetJPSkillsReport(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();

            return db.SelectJDSkillsReport(_envelope);

        }
        public IEnvelope GetJPLanguageReport(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();

            return db.SelectJDLanguageReport(_envelope);

        }

        /// <summary>
        /// Forwards the envelope to SelectJDHierarchy; no part of the envelope is read here.
        /// </summary>
        public IEnvelope GetJdHierarchy(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();

            return db.SelectJDHierarchy(_envelope);

        }
        public IEnvelope GetJdDetail(IEnvelope _envelope)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();

            return db.SelectJDDetail(_envelope);

        }
        /// <summary>
        /// _jdid, _Dptid and _Locid are forwarded in that order, with no checks for null or empty
        /// values.
        /// </summary>
        public IEnvelope GetAllActiveEmployeesByJDID(string _jdid, string _Dptid, string _Locid)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.SelectAllActiveEmployeesByJDID(_jdid, _Dptid, _Locid);
        }
        /// <summary>
        /// Same pass-through as the method above, calling SelectJDPositionsByCriteria instead.
        /// </summary>
        public IEnvelope GetJDPositionsByCriteria(string _jdid,string _Dptid,string _Locid)
        {
            IDBBudgetedPositions db = (IDBBudgetedPositions)ProfileDataFactory.GetBudgetedPositions();
            return db.SelectJDPositionsByCriteria(_jdid, _Dptid, _Locid);
        }
    }
}
