/*
 * Coordinates writes and lookups for recommendation records and their detail and history children,
 * handing envelopes to data objects obtained from TndDataFactory. Insert, Edit and
 * SubmitRecommendation each open a TransactionScope and write or update the master first. They
 * then walk the envelope's detail list, stamping each child with the master's RecommendationID and
 * a freshly read SeqNO before inserting it. Apart from Edit with a null list, the scope is
 * completed only when the last child write returned a positive count. The two InsertHistoryWith
 * methods swap roles, carrying a history row as master and the recommendation as detail, and
 * commit only when the master update touches exactly one row. Most remaining methods are single
 * pass-through calls, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.DATA;
using TORSADEX.HR.HRIS.TND.CORE;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    /// <summary>
    /// Has no fields, so each method gets its own data objects from TndDataFactory and nothing
    /// carries over from one call to the next.
    /// </summary>
    class Recommendation : IBLRecommendation, IBLOperations
    {
        /// <summary>
        /// Expects the envelope's master to be a RecommendationSchema and its detail to be a
        /// List&lt;object&gt; of RecommendationDetailSchema and RecommendationHistorySchema items;
        /// items of any other type are skipped. The value returned is the count from the last child
        /// insert, not from the master insert.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            int result = 0;
            // Writes made inside this block join one ambient transaction, and leaving the block
            // without Complete rolls all of them back.
            using (TransactionScope scope = new TransactionScope())
            {
                //insert master Record
                ICRUDOperations dataObject = TndDataFactory.GetRecommendation();
                RecommendationSchema objSchema = (RecommendationSchema)_envelope.GetMaster();
                // The ID is set before validate and Create, so a current maximum of 41 gives 42
                // both for this record and for every child stamped with it below.
                objSchema.RecommendationID = GetMaxRecommendationID();
                // Validation throws before anything is written, and the exception reaches the
                // caller instead of a 0 result.
                validate(objSchema);
                if (dataObject.Create(_envelope) > 0)
                {
                    //insert child
                    List<Object> objList = (List<object>)_envelope.GetDetail();
                    // Because result starts at 0, a null or empty list writes no child, Complete
                    // is skipped, the master insert rolls back and 0 is returned; at least one
                    // child must be inserted for the record to persist.
                    if (objList != null)
                    {
                        if (objList.Count > 0)
                        {
                            IEnvelope env = null;
                            foreach (var item in objList)
                            {
                                env = new Envelope();
                                // Detail and history items take SeqNO from separate max queries
                                // read again for each item. Two details for a recommendation with
                                // none stored would get 1 and then 2, provided the query sees the
                                // row inserted just before it in this transaction.
                                if (item is RecommendationDetailSchema)
                                {
                                    ((RecommendationDetailSchema)item).RecommendationID = objSchema.RecommendationID;
                                    ((RecommendationDetailSchema)item).SeqNO = GetMaxRecommendationDetailID(objSchema.RecommendationID);
                                    env.SetMaster((RecommendationDetailSchema)item);
                                    result = InsertRecommendationDetail(env);
                                    // Stopping at the first failed child leaves result
                                    // non-positive, so the check below skips Complete and every
                                    // earlier row, master included, rolls back.
                                    if (result <= 0)
                                        break;
                                }
                                if (item is RecommendationHistorySchema)
                                {
                                    ((RecommendationHistorySchema)item).RecommendationID = objSchema.RecommendationID;
                                    ((RecommendationHistorySchema)item).SeqNO = GetMaxRecommendationHistoryID(objSchema.RecommendationID);
                                    env.SetMaster((RecommendationHistorySchema)item);
                                    result = InsertRecommendationHistory(env);
                                    if (result <= 0)
                                        break;
                                }
                            }
                        }
                    }
                    // result holds only the last child's count; all earlier children were positive
                    // too, since the loop breaks on any that is not.
                    if (result > 0)
                    {
                        scope.Complete();
                        scope.Dispose();
                    }
                }
                else
                    scope.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Updates the master, then rewrites the children: one delete keyed by the first list item,
        /// followed by fresh inserts of every detail and history item with new sequence numbers.
        /// Returns the last child count, or the master update count when the list is null.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            int result = 0;
            using (TransactionScope scope = new TransactionScope())
            {
                ICRUDOperations dataObject = TndDataFactory.GetRecommendation();
                RecommendationSchema objSchema = (RecommendationSchema)_envelope.GetMaster();
                validate(objSchema);
                int updated = dataObject.Update(_envelope);
                if (updated > 0)
                {
                    List<Object> objList = (List<object>)_envelope.GetDetail();
                    // A null list commits the master update alone and returns its row count. A
                    // non-null empty list leaves result at 0, so Complete is never called and the
                    // update rolls back.
                    if (objList != null)
                    {
                        if (objList.Count > 0)
                        {
                            IEnvelope env = null;

                            // The break runs unconditionally, so only the first item is examined.
                            // If it is a detail, one delete is issued with the master's
                            // RecommendationID; if not, nothing is deleted and result stays 0
                            // until the next loop sets it.
                            foreach (var item in objList)
                            {
                                env = new Envelope();
                                if (item is RecommendationDetailSchema)
                                {
                                    ((RecommendationDetailSchema)item).RecommendationID = objSchema.RecommendationID;
                                    env.SetMaster((RecommendationDetailSchema)item);
                                    result = RemoveRecommendationDetail(env);
                                }
                                break;
                            }
                            // Every item is inserted again, each detail with a SeqNO one past the
                            // current detail maximum and each history item numbered through
                            // GetMaxRecommendationHistoryID.
                            foreach (var item in objList)
                            {
                                env = new Envelope();
                                if (item is RecommendationDetailSchema)
                                {
                                    ((RecommendationDetailSchema)item).RecommendationID = objSchema.RecommendationID;
                                    ((RecommendationDetailSchema)item).SeqNO = GetMaxRecommendationDetailID(objSchema.RecommendationID);
                                    env.SetMaster((RecommendationDetailSchema)item);
                                    result = InsertRecommendationDetail(env);
                                }
                                else if (item is RecommendationHistorySchema)
                                {
                                    ((RecommendationHistorySchema)item).RecommendationID = objSchema.RecommendationID;
                                    ((RecommendationHistorySchema)item).SeqNO =
                                        GetMaxRecommendationHistoryID(objSchema.RecommendationID);
                                    env.SetMaster((RecommendationHistorySchema)item);
                                    result = InsertRecommendationHistory(env);
                                }
                                // An item that is neither detail nor history leaves result as the
                                // previous item set it; if such an item comes first, result is
                                // still 0 and the loop stops before inserting anything.
                                if (result <= 0)
                                    break;
                            }
                            if (result > 0)
                            {
                                scope.Complete();
                                scope.Dispose();
                            }
                            else
                                scope.Dispose();
                        }
                    }
                    else
                    {
                        scope.Complete();
                        scope.Dispose();
                        result = updated;
                    }
                }
                else
                {
                    scope.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes only the master through the data object, outside any TransactionScope; this
        /// method removes no detail or history rows itself.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendation();
            RecommendationSchema objSchema = (RecommendationSchema)_envelope.GetMaster();
            return dataObject.Delete(_envelope);
        }

        /// <summary>
        /// Advances the recommendation's current stage and appends history entries in one
        /// transaction, ignoring detail items in the list. As in Insert, at least one history
        /// insert must succeed or the stage update rolls back and 0 is returned.
        /// </summary>
        public int SubmitRecommendation(IEnvelope _envelope)
        {
            int result = 0;
            using (TransactionScope scope = new TransactionScope())
            {
                //Update Current Stage  
                IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
                RecommendationSchema objSchema = (RecommendationSchema)_envelope.GetMaster();
                // The data object is reached through an as-cast to IDBRecommendation, so the
                // object from GetRecommendation must implement that interface for this call to
                // run.
                if (dataObject.UpdateRecommendationCurrentStage(_envelope) > 0)
                {
                    //insert child record
                    List<Object> objList = (List<object>)_envelope.GetDetail();
                    if (objList != null)
                    {
                        if (objList.Count > 0)
                        {
                            IEnvelope env = null;
                            foreach (var item in objList)
                            {
                                env = new Envelope();
                                if (item is RecommendationHistorySchema)
                                {
                                    ((RecommendationHistorySchema)item).RecommendationID = objSchema.RecommendationID;
                                    ((RecommendationHistorySchema)item).SeqNO = GetMaxRecommendationHistoryID(objSchema.RecommendationID);
                                    env.SetMaster((RecommendationHistorySchema)item);
                                    result = InsertRecommendationHistory(env);
                                    if (result <= 0)
                                        break;
                                }
                            }
                        }
                    }
                    if (result > 0)
                    {
                        scope.Complete();
                        scope.Dispose();
                    }
                }
                else
                {
                    scope.Dispose();
                }
            }
            return result;
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendation();
            return dataObject.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendation();
            return dataObject.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Throws a plain Exception carrying a user-facing message at the first failing check, in
        /// the order priority, request date, workflow, description.
        /// </summary>
        private void validate(RecommendationSchema _schema)
        {
            // A Priority of "0" is rejected the same as an empty one; WorkFlowID below follows the
            // same rule.
            if (string.IsNullOrEmpty(_schema.Priority) || _schema.Priority == "0")
                throw new Exception("Please Select Priority");
            // An unset DateTime defaults to January 1 of year 1, which formats as 01/01/0001 and
            // is treated as missing.
            if (_schema.RequestDate.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new Exception("Please Enter Request Date");
            if (string.IsNullOrEmpty(_schema.WorkFlowID) || _schema.WorkFlowID == "0")
                throw new Exception("Please Select WorkFlow");
            if ((string.IsNullOrEmpty(_schema.Description)) || (_schema.Description == null))
                throw new Exception("Please Enter Description");
        }
        #region Custom Method
        /// <summary>
        /// Adds one to the stored maximum. Nothing here reserves the value; it is only read.
        /// </summary>
        public int GetMaxRecommendationID()
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectMaxRecommendationID() + 1;
        }
        /// <summary>
        /// Runs the stage update on its own, with no transaction, no validation and no history row,
        /// unlike SubmitRecommendation.
        /// </summary>
        public int EditRecommendationCurrentStage(IEnvelope _envelope)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            RecommendationSchema objSchema = (RecommendationSchema)_envelope.GetMaster();
            return dataObject.UpdateRecommendationCurrentStage(_envelope);
        }
        public IEnvelope GetPreviousRecommendedEmp(string _empId, string _tccId, int _rcomId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectPreviousRecommendedEmp(_empId, _tccId, _rcomId);
        }
        //detail
        public int InsertRecommendationDetail(IEnvelope _envelope)
        {
            // Validation runs before Create, so the caller must already have set a non-zero SeqNO,
            // as Insert and Edit do.
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationDetail();
            RecommendationDetailSchema objSchema = (RecommendationDetailSchema)_envelope.GetMaster();
            validateDetail(objSchema);
            return dataObject.Create(_envelope);
        }

        public int EditRecommendationDetail(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationDetail();
            RecommendationDetailSchema objSchema = (RecommendationDetailSchema)_envelope.GetMaster();
            validateDetail(objSchema);
            return dataObject.Update(_envelope);
        }

        /// <summary>
        /// No validation runs before the delete, which Edit relies on when it passes a detail whose
        /// SeqNO it has not assigned.
        /// </summary>
        public int RemoveRecommendationDetail(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationDetail();
            RecommendationDetailSchema objSchema = (RecommendationDetailSchema)_envelope.GetMaster();
            return dataObject.Delete(_envelope);
        }

        public IEnvelope GetRecommendationDetailByID(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationDetail();
            return dataObject.SelectByID(_envelope);
        }

        public IEnvelope GetAllRecommendationDetail(RecordStatus _status)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationDetail();
            return dataObject.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Only presence is checked: EmployeeID and CalendarID must be non-empty and SeqNO
        /// non-zero, so a negative SeqNO passes.
        /// </summary>
        private void validateDetail(RecommendationDetailSchema _schema)
        {
            if (string.IsNullOrEmpty(_schema.EmployeeID))
                throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_schema.CalendarID))
                throw new Exception("Course Calendar ID cannot be empty");
            if (_schema.SeqNO==0)
                throw new Exception("Seqeuence No cannot be zero");
        }
        /// <summary>
        /// Sequence numbers are per recommendation: if recommendation 42 already has details
        /// numbered up to 3, the next one gets 4.
        /// </summary>
        public int GetMaxRecommendationDetailID(int _recomId)
        {
            IDBRecommendationDetail dataObject = TndDataFactory.GetRecommendationDetail() as IDBRecommendationDetail;
            return dataObject.SelectMaxSeqNo(_recomId) + 1;
        }
        public IEnvelope GetAllCoursesHaveCalender()
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectAllCoursesHaveCalender();
        }
        /// <summary>
        /// Deletes through the detail data object by recommendation, calendar and employee ID, with
        /// no transaction or validation.
        /// </summary>
        public int RemoveNewAddedRecommendation(int _rcomId, string _tccId, string _empId)
        {
            IDBRecommendationDetail dataObject = TndDataFactory.GetRecommendationDetail() as IDBRecommendationDetail;
            return dataObject.DeleteNewAddedRecommendation(_rcomId, _tccId, _empId);
        }
        //History
        public int InsertRecommendationHistory(IEnvelope _envelope)
        {
            // The history row must already carry a non-zero SeqNO, non-empty Comments and an
            // Action, or validateHistory throws before Create.
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationHistory();
            RecommendationHistorySchema objSchema = (RecommendationHistorySchema)_envelope.GetMaster();
            validateHistory(objSchema);
            return dataObject.Create(_envelope);
        }

        public int EditRecommendationHistory(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationHistory();
            RecommendationHistorySchema objSchema = (RecommendationHistorySchema)_envelope.GetMaster();
            validateHistory(objSchema);
            return dataObject.Update(_envelope);
        }

        public int RemoveRecommendationHistory(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationHistory();
            RecommendationHistorySchema objSchema = (RecommendationHistorySchema)_envelope.GetMaster();
            return dataObject.Delete(_envelope);
        }

        public IEnvelope GetRecommendationHistoryByID(IEnvelope _envelope)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationHistory();
            return dataObject.SelectByID(_envelope);
        }

        public IEnvelope GetAllRecommendationHistory(RecordStatus _status)
        {
            ICRUDOperations dataObject = TndDataFactory.GetRecommendationHistory();
            return dataObject.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Comments and Action must be non-empty and SeqNO non-zero; the checks run in that order
        /// and the first failure throws.
        /// </summary>
        private void validateHistory(RecommendationHistorySchema _schema)
        {
            if (string.IsNullOrEmpty(_schema.Comments))
                throw new Exception("Please Enter Comments");
            if (string.IsNullOrEmpty(_schema.Action))
                throw new Exception("Please Select Action");
            if (_schema.SeqNO == 0)
                throw new Exception("Seqeuence No cannot be zero");
        }
        /// <summary>
        /// Works like detail numbering but through SelectMaxRecommendationHistoryID, so history
        /// rows keep their own sequence apart from details.
        /// </summary>
        public int GetMaxRecommendationHistoryID(int _recomId)
        {
            IDBRecommendationHistory dataObject = TndDataFactory.GetRecommendationHistory() as IDBRecommendationHistory;
            return dataObject.SelectMaxRecommendationHistoryID(_recomId) + 1;
        }
        /// <summary>
        /// From here on each getter is a direct pass-through to one IDBRecommendation query, with
        /// string IDs forwarded without parsing or checks.
        /// </summary>
        public IEnvelope GetAllRecommendEmployee()
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectAllRecommendedEmployee();
        }
        public IEnvelope GetAllInitiatorEmployee()
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectAllInitiatorEmployee();
        }
        /// <summary>
        /// The criteria string _cri is passed through without inspection, as it is in the
        /// calendar-based lookups below.
        /// </summary>
        public IEnvelope GetRecommendationByCriteria(string _cri)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectRecommendationByCriteria(_cri);
        }
        public IEnvelope GetMinRecommendationRecord(string _rcomId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectMinRecommendationRecord(_rcomId);
        }
        public IEnvelope GetRecommendationHistoryById(string _rcomId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectRecommendationHistoryById( _rcomId);
        }
        public IEnvelope GetHisoryByRcomId(string _rcomId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectHisoryByRcomId(_rcomId);
        }
        public IEnvelope GetEmployeeDetailByRcomId(string _rcomId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectEmployeeDetailByRcomId(_rcomId);
        }
        public IEnvelope GetCalenderDetailByRcomId(string _rcomId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectCalenderDetailByRcomId(_rcomId);
        }
        /// <summary>
        /// The master is the RecommendationHistorySchema to insert and the detail is the
        /// RecommendationSchema whose tags are updated. No SeqNO is assigned here, so the caller
        /// must set one or validateHistory throws.
        /// </summary>
        public int InsertHistoryWithUpdationMasterInfo(IEnvelope _envelope)
        {
            int result = 0;
            using (TransactionScope scope = new TransactionScope())
            {
                //insert Child record
                IDBRecommendationHistory dataObject = TndDataFactory.GetRecommendationHistory() as IDBRecommendationHistory;
                RecommendationHistorySchema objSchema = (RecommendationHistorySchema)_envelope.GetMaster();
                validateHistory(objSchema);
                // The history row goes in with the incoming envelope as given, while the master
                // update gets a new envelope holding only the recommendation.
                if (dataObject.Create(_envelope) > 0)
                {
                    IEnvelope env = new Envelope();
                    IDBRecommendation dataObjectMaster = TndDataFactory.GetRecommendation() as IDBRecommendation;
                    RecommendationSchema objSchemaMaster = (RecommendationSchema)_envelope.GetDetail();
                    env.SetMaster(objSchemaMaster);
                    result = dataObjectMaster.UpdateRecommendationTags(env);
                    // Exactly one updated row is required; zero or several roll back the history
                    // insert as well and return 0.
                    if (result == 1)//single Record updation
                    {
                        scope.Complete();
                        scope.Dispose();
                        return 1;
                    }
                    else
                    {
                        scope.Dispose();
                        return 0;
                    }
                }
                else
                {
                    scope.Dispose();
                    return 0;
                }
            }
        }//InsertHistoryWithUpdationMasterInfo
        /// <summary>
        /// Follows the same steps as InsertHistoryWithUpdationMasterInfo, differing only in calling
        /// UpdateRecommendationCancelTags for the master.
        /// </summary>
        public int InsertHistoryWithUpdationCancelTag(IEnvelope _envelope)
        {
            int result = 0;
            using (TransactionScope scope = new TransactionScope())
            {

                //insert Child record
                IDBRecommendationHistory dataObject = TndDataFactory.GetRecommendationHistory() as IDBRecommendationHistory;
                RecommendationHistorySchema objSchema = (RecommendationHistorySchema)_envelope.GetMaster();
                validateHistory(objSchema);
                if (dataObject.Create(_envelope) > 0)
                {
                    IEnvelope env = new Envelope();
                    IDBRecommendation dataObjectMaster = TndDataFactory.GetRecommendation() as IDBRecommendation;
                    RecommendationSchema objSchemaMaster = (RecommendationSchema)_envelope.GetDetail();
                    env.SetMaster(objSchemaMaster);
                    result = dataObjectMaster.UpdateRecommendationCancelTags(env);
                    if (result == 1)//single Record updation
                    {
                        scope.Complete();
                        scope.Dispose();
                        return 1;
                    }
                    else
                    {
                        scope.Dispose();
                        return 0;
                    }
                }
                else
                {
                    scope.Dispose();
                    return 0;
                }
            }
        }//InsertHistoryWithUpdationCancelTag
        public IEnvelope GetRcomIdByCalenderId(string _tccId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectRcomIdByCalenderId(_tccId);
        }
        public IEnvelope GetCalenderByActiveCourseId(string _crsId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectCalenderByActiveCourseId(_crsId);
        }
        public IEnvelope GetMasterInfoByCalendarId(string _tccId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectMasterInfoByCalendarId(_tccId);
        }
        public IEnvelope GetRecommendationByCalendarId(string _tccId, string _rcomId, string _cri)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectRecommendationByCalendarId(_tccId, _rcomId, _cri);
        }
        public IEnvelope GetPendingRecommendationByCalendarId(string _tccId, string _rcomId, string _cri)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectPendingRecommendationByCalendarId(_tccId, _rcomId, _cri);
        }
        /// <summary>
        /// Uses the detail data object through IDBRecommendation and expects a
        /// RecommendationDetailSchema master, so any other master type throws InvalidCastException.
        /// No transaction or validation is applied.
        /// </summary>
        public int EditRecommendationMarkAsPendingAndEnroll(IEnvelope _envelope)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendationDetail() as IDBRecommendation;
            RecommendationDetailSchema objSchema = (RecommendationDetailSchema)_envelope.GetMaster();
            return dataObject.UpdateRecommendationMarkAsPendingAndEnroll(_envelope);
        }
        
        public IEnvelope GetRcomHisById(string _rcomId, string _tccId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectRcomHisById(_rcomId, _tccId);
        }
        public IEnvelope GetAllCalenderByActiveCourseId(string _crsId)
        {
            IDBRecommendation dataObject = TndDataFactory.GetRecommendation() as IDBRecommendation;
            return dataObject.SelectAllCalenderByActiveCourseId(_crsId);
        }
        #endregion Custom Method
    }
}
