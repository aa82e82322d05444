/*
 * Enforces the business rules for recruitment requests and their detail rows, sitting between
 * callers and the data objects that RecruitmentDataFactory hands out. Insert, Edit, UpdateStatus
 * and the detail writes check the RequestSchema master or RequestDetailSchema detail taken from an
 * IEnvelope, and throw a plain Exception with a user-facing message before the write they guard.
 * Insert, Edit, Remove and UpdateStatus put a master write and a matching detail write in one
 * TransactionScope. They call Complete only when both calls report a positive count, and return 1
 * on success or 0 otherwise. The read methods fetch a new data object on each call and return its
 * envelope unchanged, and Parse maps a DataSet into RequestSchema objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.DATA;
using System.Data;
using System.Transactions;
namespace TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC
{
    /// <summary>
    /// Has no fields. Each method asks the factory for its data object on every call, so an
    /// instance keeps no state between calls and the order in which its methods are called does not
    /// matter.
    /// </summary>
    class Request : IBLRequest
    {
        /// <summary>
        /// Validates the master, stamps a new reference value, creates the master row and then the
        /// first detail row. Returns 1 only if both writes succeed inside the same transaction.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            int _retValue = 0;
            // The master Create and the detail Create share this scope. If either reports zero
            // rows, or anything throws, the scope ends without Complete and nothing enlisted in it
            // is committed.
            using (TransactionScope _transaction = new TransactionScope())
            {
                ICRUDOperations _request;
                _request = RecruitmentDataFactory.GetRequest();

                // GetMaster must hold a RequestSchema, or this cast throws InvalidCastException
                // before any check runs.
                RequestSchema _requestMaster = (RequestSchema)_envelope.GetMaster();
                if (_requestMaster.RequestID <= 0)
                {
                    throw new Exception("ID must be greater than zero");
                }
                if (string.IsNullOrEmpty(_requestMaster.JobID))
                {
                    throw new Exception("Job Position Can Not Be Empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.DepartmentID))
                {
                    throw new Exception("Department cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.EmployeeID))
                {
                    throw new Exception("Employee Type cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.SectionID))
                {
                    throw new Exception("Section cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.LocationID))
                {
                    throw new Exception("Location cannot be empty");
                }
                // The bounds may be equal, so From 40000 with To 40000 passes, while From 50000
                // with To 40000 throws.
                if (_requestMaster.RequestExpectedSalaryFrom > _requestMaster.RequestExpectedSalaryTO)
                {
                    throw new Exception("Expected Salary Range must be valid");
                }
                // This null-or-empty test has to come before the Length check on RequestRemarks
                // further down, which would otherwise read Length on a null string. Together the
                // two checks hold remarks to 1 through 1000 characters.
                if (string.IsNullOrEmpty(_requestMaster.RequestRemarks))
                {
                    throw new Exception("Remarks can not empty");
                }
                if (_requestMaster.RequestJobs <= 0)
                {
                    throw new Exception("Requested Job must be greater than zero");
                }
                // Of the master validations in this class, only Insert requires a work flow.
                if (string.IsNullOrEmpty(_requestMaster.WorkFlowID))
                {
                    throw new Exception("Please slect Work Flow");
                }
                if (_requestMaster.RequestRemarks.Length > 1000)
                {
                    throw new Exception("Remarks can not contain more than 1000 characters");
                }
                if (_requestMaster.PreRequestComments.Length > 1000)
                {
                    throw new Exception("Pre-Action Comments can not contain more than 1000 characters");
                }
                // Same-day joining is accepted, because only a joining date strictly earlier than
                // RequestDate is rejected.
                if (_requestMaster.RequestExpectedJoining < _requestMaster.RequestDate)
                {
                    throw new Exception("Joining Date must be greater or equal to Request Date");
                }
                // A new GUID string is written onto the master just before Create, so every
                // inserted request gets its own value in ReqHcmRefNo. Edit does not touch it.
                _requestMaster.ReqHcmRefNo = Guid.NewGuid().ToString();
                // The detail insert is attempted only after the master row exists. If Create
                // returns a positive count but the detail insert returns 0, the method still
                // returns 0 and the transaction is not completed.
                if (_request.Create(_envelope) > 0)
                {
                    if (InsertInitalDetail(_envelope) > 0)
                    {
                        _transaction.Complete();
                        _retValue = 1;
                    }
                }
                else
                {
                    // Create reported no rows. The scope is closed without Complete and the method
                    // falls through to return 0.
                    _transaction.Dispose();
                }
            }
            // Stays 0 unless both writes succeeded and Complete was called.
            return _retValue;
        }

        /// <summary>
        /// Applies the same master checks as Insert except the work flow requirement. It updates
        /// the master, keeps the existing ReqHcmRefNo, and adds a detail row in the same
        /// transaction.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            using (TransactionScope _transaction = new TransactionScope())
            {
                ICRUDOperations _request;
                _request = RecruitmentDataFactory.GetRequest();

                RequestSchema _requestMaster = (RequestSchema)_envelope.GetMaster();
                if (_requestMaster.RequestID <= 0)
                {
                    throw new Exception("ID cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.JobID))
                {
                    throw new Exception("Job ID cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.DepartmentID))
                {
                    throw new Exception("Department cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.EmployeeID))
                {
                    throw new Exception("Employee Type cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.SectionID))
                {
                    throw new Exception("Section cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.LocationID))
                {
                    throw new Exception("Location cannot be empty");
                }
                if (_requestMaster.RequestExpectedSalaryFrom > _requestMaster.RequestExpectedSalaryTO)
                {
                    throw new Exception("Expected Salary To must be greater than or equal to Expected Salary From");
                }
                if (string.IsNullOrEmpty(_requestMaster.RequestRemarks))
                {
                    throw new Exception("Remarks can not empty");
                }
                if (_requestMaster.RequestJobs <= 0)
                {
                    throw new Exception("Requested Job must be greater than zero");
                }
                if (_requestMaster.RequestRemarks.Length > 1000)
                {
                    throw new Exception("Remarks can not contain more than 1000 characters");
                }
                if (_requestMaster.PreRequestComments.Length > 1000)
                {
                    throw new Exception("Pre-Action Comments can not contain more than 1000 characters");
                }
                if (_requestMaster.RequestExpectedJoining < _requestMaster.RequestDate)
                {
                    throw new Exception("Joining Date must be greater or equal to Request Date");
                }

                // Returning 1 from inside the using block is safe for the commit, because Complete
                // has already been called when the scope is disposed on the way out.
                if (_request.Update(_envelope) > 0)
                {
                    // An edit also goes through InsertInitalDetail, so it appends a new detail row
                    // through Create rather than changing an existing one.
                    if (InsertInitalDetail(_envelope) > 0)
                    {
                        _transaction.Complete();
                        return 1;
                    }
                }
                else
                {
                    _transaction.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Deletes the detail first and the master second, both in one transaction. Only RequestID
        /// is validated, so the envelope needs no other master fields.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            using (TransactionScope _transaction = new TransactionScope())
            {
                ICRUDOperations _request;
                _request = RecruitmentDataFactory.GetRequest();

                RequestSchema _requestMaster = (RequestSchema)_envelope.GetMaster();
                if (_requestMaster.RequestID <= 0)
                {
                    throw new Exception("ID must be greater than zero");
                }
                // RemoveDetail returns 1 when the envelope carries no detail, so a master-only
                // envelope still reaches the master delete. If the detail delete returns 0, the
                // master is left alone and the method returns 0.
                if (RemoveDetail(_envelope) > 0)
                {
                    if (_request.Delete(_envelope) > 0)
                    {
                        _transaction.Complete();
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Changes a request's status and records the action as a detail row, atomically. It does
        /// not check remarks length, pre-action comments, joining date or work flow, only the
        /// required fields and the salary and job-count rules.
        /// </summary>
        public int UpdateStatus(IEnvelope _envelope)
        {
            using (TransactionScope _transaction = new TransactionScope())
            {
                IDBRequest _request;
                // The factory's object must implement IDBRequest as well as ICRUDOperations,
                // because the status update is only on IDBRequest. Otherwise this cast throws
                // InvalidCastException.
                _request = (IDBRequest)RecruitmentDataFactory.GetRequest();

                RequestSchema _requestMaster = (RequestSchema)_envelope.GetMaster();
                if (_requestMaster.RequestID <= 0)
                {
                    throw new Exception("ID cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.JobID))
                {
                    throw new Exception("Job ID cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.DepartmentID))
                {
                    throw new Exception("Department cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.EmployeeID))
                {
                    throw new Exception("Employee Type cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.SectionID))
                {
                    throw new Exception("Section cannot be empty");
                }
                if (string.IsNullOrEmpty(_requestMaster.LocationID))
                {
                    throw new Exception("Location cannot be empty");
                }
                if (_requestMaster.RequestExpectedSalaryFrom > _requestMaster.RequestExpectedSalaryTO)
                {
                    throw new Exception("Expected Salary To must be greater than or equal to Expected Salary From");
                }
                if (string.IsNullOrEmpty(_requestMaster.RequestRemarks))
                {
                    throw new Exception("Remarks can not empty");
                }
                if (_requestMaster.RequestJobs <= 0)
                {
                    throw new Exception("Requested Job must be greater than zero");
                }

                if (_request.UpdateStatus(_envelope) > 0)
                {
                    // InsertDetail applies the stricter detail rules: comments are required for
                    // most actions, and a submit-to value is always required. A failure there
                    // throws inside the scope, so the status update is not committed either.
                    if (InsertDetail(_envelope) > 0)
                    {
                        _transaction.Complete();
                        return 1;
                    }
                }
                else
                {
                    _transaction.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs the same checks and the same two calls as UpdateStatus, but opens no
        /// TransactionScope of its own. The status update and the detail insert are therefore not
        /// tied together by this method.
        /// </summary>
        public int UpdateStatusPublish(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();

            RequestSchema _requestMaster = (RequestSchema)_envelope.GetMaster();
            if (_requestMaster.RequestID <= 0)
            {
                throw new Exception("ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_requestMaster.JobID))
            {
                throw new Exception("Job ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_requestMaster.DepartmentID))
            {
                throw new Exception("Department cannot be empty");
            }
            if (string.IsNullOrEmpty(_requestMaster.EmployeeID))
            {
                throw new Exception("Employee Type cannot be empty");
            }
            if (string.IsNullOrEmpty(_requestMaster.SectionID))
            {
                throw new Exception("Section cannot be empty");
            }
            if (string.IsNullOrEmpty(_requestMaster.LocationID))
            {
                throw new Exception("Location cannot be empty");
            }
            if (_requestMaster.RequestExpectedSalaryFrom > _requestMaster.RequestExpectedSalaryTO)
            {
                throw new Exception("Expected Salary To must be greater than or equal to Expected Salary From");
            }
            if (string.IsNullOrEmpty(_requestMaster.RequestRemarks))
            {
                throw new Exception("Remarks can not empty");
            }
            if (_requestMaster.RequestJobs <= 0)
            {
                throw new Exception("Requested Job must be greater than zero");
            }

            if (_request.UpdateStatus(_envelope) > 0)
            {
                if (InsertDetail(_envelope) > 0)
                {
                    // Returns 1 only if both the status update and the detail insert reported a
                    // positive count.
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses IDBRequest.selectRequestByID, which is a different call from the
        /// ICRUDOperations.SelectByID used by GetByID below.
        /// </summary>
        public IEnvelope GetRequestByID(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.selectRequestByID(_envelope);
        }

        public IEnvelope GetRequestIDByReFNO(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectRequestIDByRefNo(_envelope);
        }
        /// <summary>
        /// Goes through the generic ICRUDOperations contract, so no IDBRequest cast is needed here.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequest();
            return _request.SelectByID(_envelope);
        }

        public IEnvelope GetSubmitToByReqID(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectSubmitToByReqID(_envelope);
        }
     
        public IEnvelope GetByJobID(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectByJobID(_envelope);
        }

        public IEnvelope GetByReqID(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectByReqID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequest();
            return _request.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// The date bounds and the date-field selector are passed as strings with no parsing here.
        /// How they are interpreted is left entirely to the data layer.
        /// </summary>
        public IEnvelope GetJobRequestStatus(String deptID, String LocID, String jdID, String frmDate, string toDate, string dateCheckedOn)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectJobRequestStatus(deptID, LocID, jdID, frmDate, toDate,dateCheckedOn);
        }

        public IEnvelope GetByCriteria(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectByCriteria(_envelope);
        }

        public IEnvelope GetRequestByCriteria(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectRequestByCriteria(_envelope);
        }
        public IEnvelope GetAnalyticalRequestPanelByCriteria(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectAnalyticalRequestPanelByCriteria(_envelope);
        }
        /// <summary>
        /// Adds one to the current maximum request number, so a stored maximum of 41 yields 42. The
        /// number is computed only: nothing here writes or reserves it.
        /// </summary>
        public int GetNextRequestNumber()
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectMaxRequestNumber() + 1;
        }

        public IEnvelope GetCurrentPublished()
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectCurrentPublished();
        }

        public IEnvelope GetCurrentPublishedAndHasCandidate()
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectCurrentPublishedAndHasCandidate();
        }

        public IEnvelope GetCurrentPublishedandClosed()
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectCurrentPublishedandClosed();
        }

        #region DETAIL

        /// <summary>
        /// Validates the detail and creates it. This is the stricter detail path used by
        /// UpdateStatus and UpdateStatusPublish.
        /// </summary>
        public int InsertDetail(IEnvelope _envelope)
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequestDetail();
            // GetDetail must hold a RequestDetailSchema for this cast to succeed.
            RequestDetailSchema _detail = (RequestDetailSchema)_envelope.GetDetail();
            if (_detail.RequestID <= 0)
            {
                throw new Exception("ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_detail.RequestActionBy))
            {
                throw new Exception("Action By cannot be empty");
            }
            // Empty comments are allowed only when RequestAction is 1, 7 or 8. For example, action
            // 7 with no comment passes, while action 3 with no comment throws.
            if (string.IsNullOrEmpty(_detail.RequestComments))
            {
                if (_detail.RequestAction != 7 && _detail.RequestAction != 1 && _detail.RequestAction!= 8)
                {
                    throw new Exception("Comments cannot be empty");
                }
            }
            // This check runs after the comments rule, so a detail that fails both reports the
            // comments error first.
            if (string.IsNullOrEmpty(_detail.RequestSubmitTo))
            {
                throw new Exception("Request Submit To cannot be empty");
            }
            return _request.Create(_envelope);
        }

        /// <summary>
        /// Used by Insert and Edit. Unlike InsertDetail, it does not require comments or a
        /// submit-to value, but it caps comments at 300 characters.
        /// </summary>
        public int InsertInitalDetail(IEnvelope _envelope)
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequestDetail();
            RequestDetailSchema _detail = (RequestDetailSchema)_envelope.GetDetail();
            if (_detail.RequestID <= 0)
            {
                throw new Exception("ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_detail.RequestActionBy))
            {
                throw new Exception("Action By cannot be empty");
            }
            // RequestComments is read for its Length with no empty test first, so this path
            // expects a non-null string even when there are no comments.
            if (_detail.RequestComments.Length > 300)
            {
                throw new Exception("Post-Action Comments cannot contain more than 300 characters");
            }
            return _request.Create(_envelope);
        }

        /// <summary>
        /// Applies the same rules as InsertDetail, including comments being optional only for
        /// actions 1, 7 and 8, but updates an existing detail row instead of creating one.
        /// </summary>
        public int EditDetail(IEnvelope _envelope)
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequestDetail();
            RequestDetailSchema _detail = (RequestDetailSchema)_envelope.GetDetail();
            if (_detail.RequestID <= 0)
            {
                throw new Exception("ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_detail.RequestActionBy))
            {
                throw new Exception("Action By cannot be empty");
            }
            if (string.IsNullOrEmpty(_detail.RequestComments))
            {
                if (_detail.RequestAction != 7 && _detail.RequestAction != 8 && _detail.RequestAction != 1)
                {
                    throw new Exception("Comments cannot be empty");
                }
            }
            if (string.IsNullOrEmpty(_detail.RequestSubmitTo))
            {
                throw new Exception("Request Submit To cannot be empty");
            }
            return _request.Update(_envelope);
        }

        /// <summary>
        /// Deletes the detail rows for a request. Remove relies on its return value to decide
        /// whether to delete the master.
        /// </summary>
        public int RemoveDetail(IEnvelope _envelope)
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequestDetail();

            RequestDetailSchema _detail = (RequestDetailSchema)_envelope.GetDetail();
            // With no detail in the envelope there is nothing to delete, so it reports 1 as
            // success and lets Remove go on to the master delete.
            if (_detail == null)
            {
                return 1;
            }
            if (_detail.RequestID <= 0)
            {
                throw new Exception("ID must be greater than zero");
            }
            return _request.Delete(_envelope);
        }

        public IEnvelope GetDetailByID(IEnvelope _envelope)
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequestDetail();
            return _request.SelectByID(_envelope);
        }

        public IEnvelope GetAllDetails()
        {
            ICRUDOperations _request;
            _request = RecruitmentDataFactory.GetRequestDetail();
            return _request.SelectAll(RecordStatus.All);
        }

        #endregion

        /// <summary>
        /// Builds one RequestSchema per row of the first table only, and ignores any other tables
        /// in the DataSet.
        /// </summary>
        public List<RequestSchema> Parse(DataSet ds)
        {
            List<RequestSchema> _retVal = new List<RequestSchema>();
            // A null DataSet, a DataSet with no tables, or an empty first table all give an empty
            // list, never null.
            if (ds == null)
            {
                return _retVal;
            }
            if (ds.Tables.Count <= 0)
            {
                return _retVal;
            }
            if (ds.Tables[0].Rows.Count <= 0)
            {
                return _retVal;
            }
            RequestSchema _master = null;
            // Each named column must exist in the table, or the DataRow indexer throws
            // ArgumentException.
            foreach (DataRow _dr in ds.Tables[0].Rows)
            {
                _master = new RequestSchema();
                // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so the numeric and date
                // columns must not be null.
                _master.RequestID = Convert.ToInt32(_dr["REQ_ID"]);
                _master.RequestJobs = Convert.ToInt32(_dr["REQ_JOBS"]);
                _master.RequestRemarks = _dr["REQ_REMARKS"].ToString();
                _master.RequestDate = Convert.ToDateTime(_dr["REQ_DATE"]);
                _master.RequestExpectedJoining = Convert.ToDateTime(_dr["REQ_EXP_JOINING"]);
                _master.RequestClosure = Convert.ToDateTime(_dr["REQ_CLOSURE"]);
                _master.RequestExpectedSalaryFrom = Convert.ToInt32(_dr["REQ_EXP_SALARY_FROM"]);
                _master.RequestExpectedSalaryTO = Convert.ToInt32(_dr["REQ_EXP_SALARY_TO"]);
                _master.RequestStatusID = Convert.ToInt32(_dr["REQ_STATUS"]);
                // ToString on a DBNull value yields an empty string, so a null text column becomes
                // "" rather than null.
                _master.EmployeeID = _dr["EMT_ID"].ToString();
                _master.DepartmentID = _dr["DPT_ID"].ToString();
                _master.EmployeeName = _dr["EMT_TITLE"].ToString();
                _master.DepartmentName = _dr["DPT_TITLE"].ToString();
                _master.SectionID = _dr["SEC_ID"].ToString();
                _master.ProjectID = _dr["PRJ_ID"].ToString();
                _master.LocationID = _dr["LOC_ID"].ToString();
                _master.JobID = _dr["JD_ID"].ToString();
                _master.SectionTitle = _dr["SEC_TITLE"].ToString();
                _master.ProjectTitle = _dr["PRJ_TITLE"].ToString();
                _master.LocationName = _dr["LOC_NAME"].ToString();
                _master.JobTitle = _dr["JD_TITLE"].ToString();
                _retVal.Add(_master);
            }
            return _retVal;
        }

        public IEnvelope GetRequestForWJ(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.GetRequestForWJ(_envelope);
        }

        /// <summary>
        /// Passes the envelope straight to the data layer with no validation. The master is read
        /// from the envelope but does not affect the call.
        /// </summary>
        public int UpdatePostToWJStatus(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            RequestSchema _requestMaster = (RequestSchema)_envelope.GetMaster();
            return _request.UpdatePostToWJStatus(_envelope);
        }

        public string GetWFByRequestID(Int32 _requestID)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectWFByRequestID(_requestID);
        }

        public IEnvelope GetToFiveJobsByDepatment(string _deptTitle)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectTopFiveByDepatment(_deptTitle);
        }

        public IEnvelope GetPendingCandidates(string emp_code)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.GetPendingCandidates(emp_code);
        }

        public IEnvelope GetTopThreeDepatment()
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectTopThreeDepatment();
        }

        /// <summary>
        /// The page number and page size go to the data layer unchanged. How pages are counted is
        /// decided there.
        /// </summary>
        public IEnvelope GetJobsByDepatmentWithPaging(string _deptTitle, int _pageNo, int _recordsToFetch)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectByDepatmentWithPaging(_deptTitle, _pageNo, _recordsToFetch);
        }
        public IEnvelope GetJobsByDepatment(string _deptTitle)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectByDepatment(_deptTitle);
        }
        /// <summary>
        /// The criteria string and page number are handed over unchanged to the paged analytical
        /// query.
        /// </summary>
        public IEnvelope GetAnalyticalRequestPanelByCri(string _Cri,int PageaNo)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectAnalyticalRequestPanelByCri(_Cri,PageaNo);
        }

        public IEnvelope GetMinRequestRecord(int _reqId)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectMinRequestRecord(_reqId);
        }
        public IEnvelope GetRequestHistoryById(int _reqId)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectRequestHistoryById(_reqId);
        }

        /// <summary>
        /// Takes the request id as a string, unlike GetRequestHistoryById and GetMinRequestRecord,
        /// which take an int.
        /// </summary>
        public IEnvelope GetRequrestByReqID(string _reqId)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectRequestByID(_reqId);
        }


        public IEnvelope GetAllRequests()
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectAllRequests();
        }

        /// <summary>
        /// Passes the criteria string unchanged to the data layer's SeeAllRequests.
        /// </summary>
        public IEnvelope SeeAllRequests(string _cri)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SeeAllRequests(_cri);
        }


        public IEnvelope GetHiredEmpByReqID(int _reqid)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectHiredEmpByReqID(_reqid);
        }

        /// <summary>
        /// Applies no validation before marking hires for a request. The master is read from the
        /// envelope but does not affect the call.
        /// </summary>
        public int MarkHiredByReqId(IEnvelope _envelope)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            RequestSchema _requestMaster = (RequestSchema)_envelope.GetMaster();
            return _request.MarkHiredByReqId(_envelope);
          
        }

        public IEnvelope GetPublishedRequest()
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectPublishedRequest();
        }
        /// <summary>
        /// Forwards the string argument unchanged. What it selects is decided by the data layer.
        /// </summary>
        public IEnvelope GetRecentPublishedandClosed(string _no)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectRecentPublishedandClosed(_no);
        }
        public IEnvelope GetInitailPublishedandClosed(string _no)
        {
            IDBRequest _request;
            _request = (IDBRequest)RecruitmentDataFactory.GetRequest();
            return _request.SelectInitailPublishedandClosed(_no);
        }
        
    }
}
