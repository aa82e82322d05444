/*
 * Business-layer operations for enrollment records, placed between callers and the data objects
 * from TndDataFactory and AdminBLFactory. Single-record methods read an EnrollmentSchema from the
 * envelope's master and check it with validate. They then hand the same envelope to the data
 * object, while query methods pass their arguments straight through. Batch methods walk a mixed
 * List<Object> held in the envelope's detail or master, pick out the items of one schema type and
 * send each through one reused Envelope. InsertEnrollmentAndUpdateRecommendation and
 * EditHrFeedBackScores wrap their batch writes in a TransactionScope, so a thrown exception rolls
 * back the writes enlisted in it.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.Transactions;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    /// <summary>
    /// The enrollment-specific methods cast the factory's data object to IDBEnrollment, so that
    /// object must implement IDBEnrollment as well as ICRUDOperations.
    /// </summary>
    class Enrollment : IBLEnrollment
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {

            ICRUDOperations _dbEnrollment = TndDataFactory.GetEnrollment();
            EnrollmentSchema _schema = (EnrollmentSchema)_envelope.GetMaster();
            // A fresh GUID string is assigned before validation, so any caller-supplied
            // EnrollmentID is overwritten, and the schema keeps the new ID even if validate then
            // throws.
            _schema.EnrollmentID = System.Guid.NewGuid().ToString();

            // Throws before any database call when a required field is missing, so nothing is
            // written for an invalid record.
            validate(_schema);

            return _dbEnrollment.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {

            ICRUDOperations _dbEnrollment = TndDataFactory.GetEnrollment();
            EnrollmentSchema _schema = (EnrollmentSchema)_envelope.GetMaster();
            // Unlike Insert, the existing EnrollmentID is kept, and the same validation rules are
            // applied before the update.
            validate(_schema);
            return _dbEnrollment.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dbEnrollment = TndDataFactory.GetEnrollment();
            EnrollmentSchema _schema = (EnrollmentSchema)_envelope.GetMaster();
            // No validation is run before the delete; what gets removed depends on what the data
            // object reads from the envelope.
            return _dbEnrollment.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dbEnrollment = TndDataFactory.GetEnrollment();
            return _dbEnrollment.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dbEnrollment = TndDataFactory.GetEnrollment();
            return _dbEnrollment.SelectAll(_status);
        }

        /// <summary>
        /// Checks fields in a fixed order and throws a plain Exception for the first one missing.
        /// CalendarID is tested only for null, so an empty string passes, while EmployeeID,
        /// RecommendationID and EnrollmentNo must be neither null nor empty.
        /// </summary>
        private void validate(EnrollmentSchema _schema)
        {
            if (_schema.CalendarID == null)
                throw new Exception("Calendar Id cannot be empty");

            if (_schema.EmployeeID == string.Empty || _schema.EmployeeID == null)
                throw new Exception("Employee Id cannot be empty");

            if (_schema.RecommendationID == string.Empty || _schema.RecommendationID == null)
                throw new Exception("Recommendation Id cannot be empty");

            if (_schema.EnrollmentNo == null || _schema.EnrollmentNo == string.Empty)
                throw new Exception("Employee Enrollment Number cannot be empty");
        }
        #endregion

        #region IBLEnrollment Members

        public IEnvelope GetByEmpIDAndCalendarID( string _empId , string _tccId )
        {
            IDBEnrollment _dbEnrollment = (IDBEnrollment)TndDataFactory.GetEnrollment();
            return _dbEnrollment.SelectByEmpIDAndCalendarID(_empId, _tccId);
        }

        public int InsertEnrollmentAndUpdateRecommendation( IEnvelope _envelope )
        {

            // All three batch writes share one ambient transaction. If validate throws inside
            // InsertEnrollment, or any later step throws, the scope is disposed without Complete
            // and the writes enlisted in it are rolled back.
            using (TransactionScope _newScope = new TransactionScope())
            {
                // InsertEnrollment returns 1 whenever the detail list is non-null, even when it
                // holds no EnrollmentSchema items, so 0 here only means the detail was null.
                if (InsertEnrollment(_envelope) > 0)
                {
                    UpdateRecommendation(_envelope);
                    InsertMail(_envelope);
                    // Complete marks the transaction to commit, and the commit itself happens when
                    // the scope is disposed.
                    _newScope.Complete();    
                    _newScope.Dispose();
                    return 1;
                }
                // Reached only when the detail was null, so disposing without Complete leaves
                // nothing committed.
                _newScope.Dispose();
                return 0;
            }
           
        }

        public int InsertEnrollment(IEnvelope _envelope)
        {
            // The detail is a heterogeneous list shared with UpdateRecommendation and InsertMail,
            // and each method takes only the items of its own schema type. A detail of any other
            // type makes this cast throw InvalidCastException.
            List<Object> _enrollmentlist = (List<Object>)_envelope.GetDetail();
            IEnvelope _newEnv = new Envelope();
            IDBEnrollment _dbEnrollment = (IDBEnrollment)TndDataFactory.GetEnrollment();

            if (_enrollmentlist != null)
            {
                // Example: a list with two EnrollmentSchema items, one RecommendationDetailSchema
                // and one AdminMailQueueSchema leads to two Create calls here, and this loop
                // ignores the other two items.
                foreach (object item in _enrollmentlist)
                {
                    if (item is EnrollmentSchema)
                    {

                        
                        ((EnrollmentSchema)item).EnrollmentID = System.Guid.NewGuid().ToString();
                        // One envelope is reused for every item, with its master replaced before
                        // each Create.
                        _newEnv.SetMaster(item);
                        // Validation runs per item, so an invalid third item throws after the
                        // first two were created. Outside a transaction scope, this method does
                        // not undo those two.
                        validate((EnrollmentSchema)item);
                    
                        // The row count from Create is not checked, and the method's result
                        // depends only on the list being non-null.
                        _dbEnrollment.Create(_newEnv);

                    }
                }
                return 1;
            }
            return 0;
        }

        public int UpdateRecommendation(IEnvelope _envelope)
        {

            List<Object> _enrollmentlist = (List<Object>)_envelope.GetDetail();
            IEnvelope _newEnv = new Envelope();
            IDBRecommendation _dbRecomm = (IDBRecommendation)TndDataFactory.GetRecommendation();

            if (_enrollmentlist != null)
            {
                foreach (object item in _enrollmentlist)
                {
                    if (item is RecommendationDetailSchema)
                    {

                        _newEnv.SetMaster(item);
                        // Each RecommendationDetailSchema in the shared detail list goes to the
                        // recommendation data object on its own, and the results are not checked.
                        _dbRecomm.UpdateRecommendationMarkAsPendingAndEnroll(_newEnv);

                    }
                }
                return 1;
            }
            return 0;
        }



        public int InsertMail(IEnvelope _envelope)
        {
            List<Object> _Mail = (List<Object>)_envelope.GetDetail();
            IEnvelope _newEnv = new Envelope();
            // Mail rows go through the admin business layer's mail queue rather than through a
            // data object directly.
            IBLAdminMailQueue _newMailInsert = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();

            if (_Mail != null)
            {
                foreach (object item in _Mail)
                {
                    if (item is AdminMailQueueSchema)
                    {

                        _newEnv.SetMaster(item);
                       
                        // Each AdminMailQueueSchema item becomes one queued mail. The insert
                        // result is ignored, and any non-null list returns 1.
                        _newMailInsert.Insert(_newEnv);

                    }
                }
                return 1;
            }
            return 0;
        }

        public IEnvelope GetEnrollmentByCalendarIdAndCri(string _tccId, string _rcomId, string _cri)
        {
            IDBEnrollment _dbEnrollment = (IDBEnrollment)TndDataFactory.GetEnrollment();
            return _dbEnrollment.SelectEnrollmentByCalendarIdAndCri(_tccId, _rcomId, _cri);
        }

        public int EditByEnrollmentId(IEnvelope _envelope)
        {
            IDBEnrollment _dbEnrollment = (IDBEnrollment)TndDataFactory.GetEnrollment();
            EnrollmentSchema _schema = (EnrollmentSchema)_envelope.GetMaster();

            // Unlike Edit, this path does not call validate before updating.
            return _dbEnrollment.UpdateByEnrollmentId(_envelope);
        }

        public IEnvelope GetCalendarByID(string _tccId)
        {
            IDBEnrollment _dbEnrollment = (IDBEnrollment)TndDataFactory.GetEnrollment();
            return _dbEnrollment.SelectCalendarByID(_tccId);
        }

        public IEnvelope GetEnrollmentByCalId(string _tccId)
        {
            IDBEnrollment _newdb = (IDBEnrollment)TndDataFactory.GetEnrollment();
            return _newdb.SelectEnrollmentByCalId(_tccId);
        }

        public int MarkEnrollmentCoplement(IEnvelope _envelope)
        {
            IDBEnrollment _newdb = (IDBEnrollment)TndDataFactory.GetEnrollment();
            // Here the list comes from the envelope's master, not its detail, and a null master
            // makes the foreach throw NullReferenceException.
            List<object> _masterList = (List<object>)_envelope.GetMaster();
            IEnvelope _newEnv = new Envelope();
            int _markCount = 0;
            foreach (object item in _masterList)
            {
                if (item is EnrollmentSchema)
                {
                    EnrollmentSchema _schema = (EnrollmentSchema)item;
                    _newEnv.SetMaster(item);
                    
                  // The count is overwritten on each item, so the method returns the result of the
                  // last MarkCompletion call. For example, results 1, 1, 0 for three items give 0,
                  // and a list with no EnrollmentSchema items also gives 0.
                  _markCount = _newdb.MarkCompletion(_newEnv);
                }
            }
            return _markCount;
        }


        public IEnvelope GetEnrolledEmployeeForHRFeedback(string _tccId)
        {
            IDBEnrollment _dbEnrolment = (IDBEnrollment)TndDataFactory.GetEnrollment();
            return _dbEnrolment.SelectEnrolledEmployeeForHRFeedback(_tccId);
        }

        public int EditHrFeedBackScores(IEnvelope _envelope)
        {
            // The per-item updates run in one transaction, so an exception from any of them rolls
            // back the earlier ones.
            using (TransactionScope _newScope = new TransactionScope())
            {
                IDBEnrollment _newdb = (IDBEnrollment)TndDataFactory.GetEnrollment();
                List<object> _masterList = (List<object>)_envelope.GetMaster();
                IEnvelope _newEnv = new Envelope();
                int _Result = 0;
                foreach (object item in _masterList)
                {
                    if (item is EnrollmentSchema)
                    {
                        EnrollmentSchema _schema = (EnrollmentSchema)item;
                        _newEnv.SetMaster(item);

                        // As in MarkEnrollmentCoplement, only the last update's result is kept and
                        // returned.
                        _Result = _newdb.UpdateHrFeedBackScores(_newEnv);
                    }
                }
                // Complete is called whatever the update results are, so only an exception
                // prevents the commit.
                _newScope.Complete();
                _newScope.Dispose();
                return _Result;
            }
        }

       
        /// <summary>
        /// The filter strings are passed through unchanged, and the data object decides their
        /// format.
        /// </summary>
        public IEnvelope GetTrainingPlanReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate)
        {

            IDBEnrollment _dbEnrollment = (IDBEnrollment)TndDataFactory.GetEnrollment();
            return _dbEnrollment.SelectTrainingPlanReport( _cri, _crs, _bothDate, _bfromdate, _btodate, _fromDate, _toDate);
        }


        /// <summary>
        /// All eighteen filter strings are forwarded in the same order, and none is checked here.
        /// </summary>
        public IEnvelope GetDptWiseTrainingProgramReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate,
            string _fromDate, string _toDate, string _cal, string _dptfrom, string _dptto, string _locfrom, string _locto, string _bdpt,
            string _bdptfrom, string _bdptto, string _bloc, string _blocfrom, string _blocto)
        {

            IDBEnrollment _dbEnrollment = (IDBEnrollment)TndDataFactory.GetEnrollment();
            return _dbEnrollment.SelectDptWiseTrainingProgramReport(_cri, _crs, _bothDate, _bfromdate, _btodate, 
                _fromDate, _toDate, _cal, _dptfrom, _dptto, _locfrom, _locto, _bdpt, _bdptfrom, _bdptto, _bloc, _blocfrom, _blocto);
        }



        #endregion
    }
}
