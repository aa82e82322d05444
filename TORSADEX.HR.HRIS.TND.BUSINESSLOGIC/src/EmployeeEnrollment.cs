/*
 * Business-logic layer for training and development that checks employee enrollment and
 * training-cost records, then hands them to data objects from TndDataFactory. Every operation
 * takes a fresh data object from the factory and passes along an IEnvelope, whose master holds
 * either one schema or a List<object> of schemas. Single-record writes call the private validate
 * or validateTrainingCompletion first, so a failing rule throws before any database call. The
 * batch methods loop over the list and reuse one Envelope per item, and some wrap the loop in a
 * TransactionScope so the rows commit or roll back together.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Transactions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

#endregion

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    /// <summary>
    /// Holds no fields, so every call is independent and one instance can serve any number of
    /// requests.
    /// </summary>
    class EmployeeEnrollment : IBLEmployeeEnrollment
    {
        #region IBLOperations Members
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetEmployeeEnrollment();

            // The cast throws InvalidCastException if the envelope's master is not an
            // EmployeeEnrollmentSchema.
            EmployeeEnrollmentSchema _schema = (EmployeeEnrollmentSchema)_envelope.GetMaster();
            // A new GUID string replaces any ID the caller supplied, so an insert always gets a
            // fresh key before validation and Create run.
            _schema.EmployeeEnrollmentID = System.Guid.NewGuid().ToString();

            // Throws on the first rule that fails, so Create is never reached for an invalid
            // schema.
            validate(_schema);

            return _data.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetEmployeeEnrollment();

            EmployeeEnrollmentSchema _schema = (EmployeeEnrollmentSchema)_envelope.GetMaster();

            validate(_schema);

            return _data.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetEmployeeEnrollment();

            // The cast checks the master's type; the schema is not validated, and the whole
            // envelope goes to Delete.
            EmployeeEnrollmentSchema _schema = (EmployeeEnrollmentSchema)_envelope.GetMaster();

            return _data.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetEmployeeEnrollment();
            return _data.SelectByID(_envelope);
        }

        public IEnvelope GetEnrollmentByEmpID(IEnvelope _envelope)
        {
            // The cast to IDBEmployeeEnrollment reaches queries beyond basic CRUD, and it throws
            // if the factory's object does not implement that interface.
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment) TndDataFactory.GetEmployeeEnrollment();
            return _data.SelectEnrollmentByEmpID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _data = TndDataFactory.GetEmployeeEnrollment();
            return _data.SelectAll(RecordStatus.Active);
        }

        public IEnvelope GetEmployeeEnrollmentInfoByID(IEnvelope _envelope)
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            return _data.GetEmployeeEnrollmentInfoByID(_envelope);
        }

        public IEnvelope GetEmpEnrollInfoByIDWithPaging(IEnvelope _envelope, int PageaNo)
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            // The page number is passed through unchanged, so its range and base are set by the
            // data layer.
            return _data.GetEmpEnrollInfoByIDWithPaging(_envelope, PageaNo);
        }

        /// <summary>
        /// Updates present status for each schema in a list without a transaction, so items updated
        /// before an exception stay committed.
        /// </summary>
        public int EditPresentStatus(IEnvelope _envelope)
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            List<object> _list = (List<object>)_envelope.GetMaster();
            IEnvelope _envelope1 = new Envelope();
            int result = 0;

            // Items that are not EmployeeEnrollmentSchema are skipped silently; an empty list
            // makes no calls and returns 0.
            foreach (object _item in _list)
            {
                if (_item is EmployeeEnrollmentSchema)
                {
                    EmployeeEnrollmentSchema _schema = (EmployeeEnrollmentSchema)_item;
                    // The one reusable envelope is re-pointed at each item before its update call.
                    _envelope1.SetMaster(_item);
                    result = _data.UpdatePresentStatus(_envelope1);
                }
            }

            // Holds only the last update's count; with items A and B, a result of 1 says nothing
            // about whether A's update affected a row.
            return result;
        }

        /// <summary>
        /// Inserts a batch of enrollments as one transaction: each schema gets a new GUID and is
        /// validated before its Create.
        /// </summary>
        public int InserPendingEnrollment(IEnvelope _envelope)
        {
            using (TransactionScope _controller = new TransactionScope())
            {
                IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
                List<object> _list = (List<object>)_envelope.GetMaster();
                IEnvelope _envelope1 = new Envelope();
                int result = 0;

                try
                {
                    foreach (object _item in _list)
                    {
                        if (_item is EmployeeEnrollmentSchema)
                        {
                            EmployeeEnrollmentSchema _schema = (EmployeeEnrollmentSchema)_item;
                            _schema.EmployeeEnrollmentID = System.Guid.NewGuid().ToString();

                            // A validation failure on, say, the third item throws before Complete,
                            // so the first two Creates roll back with the scope.
                            validate(_schema);

                            _envelope1.SetMaster(_schema);
                            result = _data.Create(_envelope1);
                        }
                    }
                }
                catch (Exception _exception)
                {
                    _controller.Dispose();
                    throw _exception;
                }

                // Complete is reached only when every item has been validated and created without
                // an exception.
                _controller.Complete();
                _controller.Dispose();

                // Like EditPresentStatus, this returns the row count of the last Create only.
                return result;
            }
        }

        /// <summary>
        /// Updates the present status of each listed enrollment and then the cost-of-training
        /// record in the envelope's detail, all in one TransactionScope.
        /// </summary>
        public int EditCostOfTrainingRecord(IEnvelope _envelope)
        {
            using (TransactionScope _controller = new TransactionScope())
            {
                IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
                List<object> _list = (List<object>)_envelope.GetMaster();
                IEnvelope _envelope1 = new Envelope();
                int result = 0;

                foreach (object _item in _list)
                {
                    if (_item is EmployeeEnrollmentSchema)
                    {
                        EmployeeEnrollmentSchema _schema = (EmployeeEnrollmentSchema)_item;
                        _envelope1.SetMaster(_item);
                        // Status updates run inside the scope, so they are rolled back unless the
                        // cost step below completes it.
                        result = _data.UpdatePresentStatus(_envelope1);
                    }
                }

                // Only a last status update that affected exactly one row leads to the cost step;
                // any other count returns 0 without Complete, which rolls back the status updates.
                if (result == 1)
                {
                    // The cost schema comes from the envelope's detail, not its master.
                    CostOfTrainingSchema _schema = (CostOfTrainingSchema)_envelope.GetDetail();
                    // A cost of zero throws inside the scope, so the status updates made above are
                    // rolled back.
                    if (_schema.TrainingCost == 0 ||
                        _schema.TrainingCost.ToString() == "")
                    {
                        throw new Exception("Please Enter Actual Cost");
                    }
                    // Overwrites the caller's envelope master with the cost schema, so the
                    // caller's envelope no longer holds the original list after this call.
                    _envelope.SetMaster(_schema);                    
                    // EditCostOfTraining runs validateTrainingCompletion and then Update, and its
                    // row count decides whether the scope is completed.
                    int resultInt2 = EditCostOfTraining(_envelope);

                    // A zero row count from the cost update leaves the scope incomplete, so the
                    // status updates roll back and this method returns 0.
                    if (resultInt2 > 0)
                        _controller.Complete();
                    else
                        result = 0;
                }
                    else

                    return result=0;

                _controller.Dispose();

                return result;
            }


            
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws; for example, CourseID "C1"
        /// with SequenceNo 0 gives "Please Select Institute" even if EmployeeID is also empty.
        /// </summary>
        private void validate(EmployeeEnrollmentSchema _schema)
        {
            if (_schema.CourseID == null ||
                _schema.CourseID == "")
            {
                throw new Exception("Course cannot be empty");
            }

            // Convert.ToInt32(0.00) is 0, so a sequence number of zero counts as no institute
            // chosen.
            if (_schema.SequenceNo == Convert.ToInt32(0.00))
            {
                throw new Exception("Please Select Institute");
            }

            if (_schema.EmployeeID == "" ||
                _schema.EmployeeID == null)
            {
                throw new Exception("Please Select Employee");
            }

            if (_schema.DepartmentID == "" ||
                _schema.DepartmentID == null)
            {
                throw new Exception("Please Select Department");
            }

            // String.Empty and "" are equal here, so this check works the same way as the ones
            // above.
            if (_schema.EmployeeEnrollmentNo == null ||
                _schema.EmployeeEnrollmentNo == String.Empty)
            {
                throw new Exception("Employee Enrollment Number cannot be empty");
            }
        }
    
        #endregion

        #region Cost Of Training Members
        /// <summary>
        /// Validates the cost schema from the master and then passes the whole envelope to Create.
        /// </summary>
        public int InsertCostOfTraining(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetCostOfTraining();

            CostOfTrainingSchema _schema = (CostOfTrainingSchema)_envelope.GetMaster();
            validateTrainingCompletion(_schema);

            return _data.Create(_envelope);
        }

        /// <summary>
        /// Also called from EditCostOfTrainingRecord after that method has put the cost schema into
        /// the envelope's master.
        /// </summary>
        public int EditCostOfTraining(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetCostOfTraining();

            CostOfTrainingSchema _schema = (CostOfTrainingSchema)_envelope.GetMaster();           

            validateTrainingCompletion(_schema);

            return _data.Update(_envelope);
        }

        /// <summary>
        /// Deletes with no validation or type check of the master.
        /// </summary>
        public int RemoveCostOfTraining(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetCostOfTraining();

            return _data.Delete(_envelope);
        }

        public IEnvelope GetCostOfTrainingByID(IEnvelope _envelope)
        {
            ICRUDOperations _data = TndDataFactory.GetCostOfTraining();
            return _data.SelectByID(_envelope);
        }

        public IEnvelope GetAllCostOfTraining()
        {
            ICRUDOperations _data = TndDataFactory.GetCostOfTraining();
            return _data.SelectAll(RecordStatus.Active);
        }

        public IEnvelope GetEnrolledCourses()
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            return _data.GetEnrolledCourses();
        }

        public IEnvelope GetAllCostOfTrainingCourses()
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            return _data.GetAllCostOfTrainingCourses();
        }

        public IEnvelope GetAllCostOfTrainingInstitute(IEnvelope _envelope)
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            return _data.GetAllCostOfTrainingInstitute(_envelope);
        }

        /// <summary>
        /// These cost queries cast the factory's cost object to IDBCostOfTraining, which throws if
        /// that interface is not implemented.
        /// </summary>
        public IEnvelope GetEmployeeCostOfTrainingByID(IEnvelope _envelope)
        {
            IDBCostOfTraining _data = (IDBCostOfTraining)TndDataFactory.GetCostOfTraining();
            return _data.GetEmployeeCostOfTrainingByID(_envelope);
        }

        public IEnvelope GetActualCostByID(IEnvelope _envelope)
        {
            IDBCostOfTraining _data = (IDBCostOfTraining)TndDataFactory.GetCostOfTraining();
            return _data.SelectActualCostByID(_envelope);
        }

        /// <summary>
        /// Updates HR feedback scores for each listed enrollment inside one TransactionScope.
        /// </summary>
        public int EditHrFeedBackScores(IEnvelope _envelope)
        {
            using (TransactionScope _controller = new TransactionScope())
            {
                IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
                List<object> _list = (List<object>)_envelope.GetMaster();
                IEnvelope _envelope1 = new Envelope();
                int result = 0;

                foreach (object _item in _list)
                {
                    if (_item is EmployeeEnrollmentSchema)
                    {
                        EmployeeEnrollmentSchema _schema = (EmployeeEnrollmentSchema)_item;
                        _envelope1.SetMaster(_item);
                        // As in the other batch methods, result is overwritten each time, so only
                        // the last update's count is returned.
                        result = _data.UpdateHrFeedBackScores(_envelope1);
                    }
                }
                 

                // The scope is completed whatever the counts are, so only an exception from an
                // update rolls back the batch.
                _controller.Complete();
                _controller.Dispose();

                return result;
            }



        }

        public IEnvelope GetAllRecommendatedCourse()
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            return _data.SelectAllRecommendatedCourse();
        }

        #region Validate Methods
        public IEnvelope GetTrainingCostByID(IEnvelope _envelope)
        {
            IDBCostOfTraining _data = (IDBCostOfTraining)TndDataFactory.GetCostOfTraining();
            return _data.SelectTrainingCostByID(_envelope);
        }

        /// <summary>
        /// Same first-failure-wins order as validate, with extra checks for the enrollment ID, cost
        /// head and cost value.
        /// </summary>
        private void validateTrainingCompletion(CostOfTrainingSchema _schema)
        {
            if (_schema.CourseID == null ||
                _schema.CourseID == "")
            {
                throw new Exception("Course cannot be empty");
            }

            // Convert.ToInt32(0) is 0, so a sequence number of zero means no institute was chosen.
            if (_schema.SequenceNo == Convert.ToInt32(0))
            {
                throw new Exception("Please Select Institute");
            }

            if (_schema.EmployeeID == "" ||
                _schema.EmployeeID == null)
            {
                throw new Exception("Please Select Employee");
            }

            if (_schema.EnrollmentID == "" ||
                _schema.EnrollmentID == null)
            {
                throw new Exception("Please Select EnrollmentID");
            }

            if (_schema.TrainingCostHeadID == null ||
                _schema.TrainingCostHeadID == "")
            {
                throw new Exception("Please Select TrainingCostHead");
            }

            // Compares the cost's text form with "0", so only a value whose ToString yields
            // exactly "0" is rejected here.
            if (_schema.TrainingCost.ToString() == "0")
            {
                throw new Exception("Please Enter Training Cost");
            }
        }

        /// <summary>
        /// The course ID string is passed straight to the data layer, which builds the query
        /// result.
        /// </summary>
        public IEnvelope GetMaxCostOfTrainingID(string CRSID)
        {
            IDBCostOfTraining _data = (IDBCostOfTraining)TndDataFactory.GetCostOfTraining();
            return _data.SelectMaxCostOfTrainingID(CRSID);
        }

        public IEnvelope GetPendingEnrollment(IEnvelope _envelope)
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            return _data.SelectPendingEnrollment(_envelope);
        }

        /// <summary>
        /// Returns the data layer's lookup for this enrollment number, course and sequence number;
        /// callers read the envelope to see whether a match exists.
        /// </summary>
        public IEnvelope CheckEnrollNOExistence(string EnrollNo, string CRSID, int SeqNo)
        {
            IDBEmployeeEnrollment _data = (IDBEmployeeEnrollment)TndDataFactory.GetEmployeeEnrollment();
            return _data.CheckEnrollNOExistence(EnrollNo, CRSID, SeqNo);
        }
        
        /// <summary>
        /// The employee and enrollment IDs are passed through unchanged to the data layer's
        /// total-cost query.
        /// </summary>
        public IEnvelope GetTotalCostOfEmployee(string EMPID, string ENRID)
        {
            IDBCostOfTraining _data = (IDBCostOfTraining)TndDataFactory.GetCostOfTraining();
            return _data.SelectTotalCostOfEmployee(EMPID, ENRID);
        }


        #endregion

        #endregion
    }
}
