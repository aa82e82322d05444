/*
 * Keeps the business rules for an employee's expatriate details, references, other identity cards,
 * qualifications, documents and document requests, on top of the setup data layer. Nearly every
 * public method asks SetupDataFactory for a data object and casts it with as to the interface the
 * operation needs. It then forwards its envelope or key, so one factory object serves generic
 * calls through ICRUDOperations and special queries through its own interface. Insert and edit
 * paths first run a private validator on the envelope's master schema, which throws an Exception
 * with a user-facing message on the first missing field, so a failed check stops the call before
 * the data layer is reached. Qualification editing and document requests wrap several data calls
 * in one TransactionScope so that the writes are committed together or not at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.CORE;
using System.Data.SqlClient;
using System.Data.Common;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using System.Transactions;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    partial class Employee : IBLEmployee
    {

        #region Expatriate
        /// <summary>
        /// Each tag equal to 1 turns on one group of required fields (air ticket, labour card,
        /// visa), and any other tag value skips that group entirely. Checks run in order and the
        /// first failure throws, so only one message is reported at a time. An unset DateTime holds
        /// its default value, which this format renders as 01/01/0001, and that text is treated as
        /// a date that was never entered.
        /// </summary>
        void validateExpatraiteEmployee(TORSADEX.HR.HRIS.SETUP.CORE.ExpatriatEmployeeSchema _schema)
        {
            if (_schema.AirTicketTag == 1)
            {

                if (_schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Departure Date ");
                if (_schema.ArrivalDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Arrival Date");
                // The invoice is trimmed before the emptiness test, so an invoice of only spaces
                // counts as missing. The double negation makes the check fail exactly when the
                // trimmed text is empty.
                if (!string.IsNullOrEmpty(_schema.Invoice.Trim()) == false) throw new Exception("Please Enter Invoice Number");
                // Only an exact zero is rejected as a missing amount.
                if (_schema.Amount == 0) throw new Exception("Please Enter Amount");
        

            }
            if (_schema.LaborCardTag == 1)
            {
                // Camp and residence number are trimmed first too, so whitespace-only input is
                // refused just like empty input.
                if (!string.IsNullOrEmpty(_schema.Camp.Trim()) == false) throw new Exception("Please Enter Camp");
                if (!string.IsNullOrEmpty(_schema.ResidenceNO.Trim()) == false) throw new Exception("Please Enter Residence Number");
               
                if (_schema.ResiIssueDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Residence Issue Date ");
                if (_schema.ResiExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Residence Expiry Date");

            }
            if (_schema.VisaTag == 1)
            {
                // The visa type follows the same trimmed emptiness rule before the two visa dates
                // are checked against the default date.
                if (!string.IsNullOrEmpty(_schema.VisaType.Trim()) == false) throw new Exception("Please Enter Visa Type");

                if (_schema.VisaIssueDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Visa Issue Date ");
                if (_schema.VisaExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Visa Expiry Date");
            }
        }

        public IEnvelope GetExpatriateByEmpIDAndSeqNo(string _empId, int _seqNo, string _clpId)
        {
            // The data layer's envelope is returned as is, and no business rule is applied to the
            // expatriate lookups in this region.
            IDBExpatriatEmployee DAL = SetupDataFactory.GetExpatriatEmployee() as IDBExpatriatEmployee;
            return DAL.SelectByEmpIDAndSeqNo(_empId, _seqNo, _clpId);
        }

        public IEnvelope GetCurrentPeriodForExpatriate()
        {
            IDBExpatriatEmployee DAL = SetupDataFactory.GetExpatriatEmployee() as IDBExpatriatEmployee;
            return DAL.SelectCurrentPeriod();
        }

        public IEnvelope GetExpatriateByEmpCode(string _empCode)
        {
            IDBExpatriatEmployee DAL = SetupDataFactory.GetExpatriatEmployee() as IDBExpatriatEmployee;
            return DAL.SelectExpatriateByEmpCode(_empCode);
        }
        #endregion

        #region References

        /// <summary>
        /// The master reference is validated before Create, so an envelope missing a name, CNIC or
        /// address never reaches the data layer. The caller gets the validator's exception instead
        /// of Create's result.
        /// </summary>
        public int InsertEmpReferences(IEnvelope _envelope)
        {
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeReferences() as ICRUDOperations;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeReferencesSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeReferencesSchema;
            validateEmployeeReference(master);
            return DAL.Create(_envelope);
        }
        public int EditEmpReferences(IEnvelope _envelope)
        {
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeReferences() as ICRUDOperations;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeReferencesSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeReferencesSchema;
            validateEmployeeReference(master);
            return DAL.Update(_envelope);
        }
        public int RemoveEmpReferences(IEnvelope _envelope)
        {
            // Deletion runs no validation, and the envelope goes straight to the generic Delete.
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeReferences() as ICRUDOperations;
            return DAL.Delete(_envelope);
        }
        /// <summary>
        /// Method to Remove Employee Reference record By Emp ID and Sequence Number
        /// </summary>
        /// <param name="_envelope"> Emp ID with RecordStatus Major</param>
        /// <returns>value in integer</returns>
        public int RemoveEmpReferencesBySeqNO(IEnvelope _envelope)
        {
            // Goes through DeleteReference on the reference-specific interface, not the generic
            // Delete used by RemoveEmpReferences.
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences DAL = SetupDataFactory.GetEmployeeReferences() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences;
            return DAL.DeleteReference(_envelope);
        }

        public int GetNextEmployeeReferenceId(string employeeId)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences DAL = SetupDataFactory.GetEmployeeReferences() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences;
            // The next sequence number is the employee's current maximum plus one, so a stored
            // maximum of 3 yields 4.
            return DAL.SelectMaxSequenceNumber(employeeId) + 1;
        }

        public IEnvelope GetAllEmployeeReference(RecordStatus _status)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences DAL = SetupDataFactory.GetEmployeeReferences() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences;
            return DAL.SelectAll(_status);
        }

        /// <summary>
        /// Method to Get Employee Reference records By Emp ID
        /// </summary>
        /// <param name="_envelope"> Emp ID is required</param>
        /// <returns></returns>
        public IEnvelope GetEmployeeReferenceByEmpID(IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences DAL = SetupDataFactory.GetEmployeeReferences() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences;
            return DAL.SelectByID(_envelope);
        }

        public IEnvelope GetEmailBodyFOrmatByID(int Id,string Module,string Screenname,string Tablename)
        {
            // All four lookup values are forwarded unchanged to the references data object, which
            // selects the email body format.
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences DAL = SetupDataFactory.GetEmployeeReferences() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences;
            return DAL.SelectEmailBodyFOrmatByID(Id,Module, Screenname, Tablename);
        }
        /// <summary>
        /// Method to Get Employee Reference record By Emp ID and Sequence Number
        /// </summary>
        /// <param name="empid"> Emp ID is required</param>
        /// <param name="seqno"> Sequence Number is required</param>
        /// <returns></returns>
        public IEnvelope GetEmpReferenceByEmpIDAndSeqNo(string empid, int seqno)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences DAL = SetupDataFactory.GetEmployeeReferences() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences;
            return DAL.SelectByEmpIDAndSeqNo(empid, seqno);
        }

        void validateEmployeeReference(TORSADEX.HR.HRIS.SETUP.CORE.EmployeeReferencesSchema _schema)
        {
            // Null or empty name, CNIC and address are rejected in that order. Unlike the
            // expatriate checks these values are not trimmed, so whitespace-only text passes.
            if (_schema.RefrenceName == null || _schema.RefrenceName == string.Empty) throw new Exception("Please Enter Reference Name");
            if (_schema.CNIC == null || _schema.CNIC == string.Empty) throw new Exception("Please CNIC Number");
            if (_schema.Address == null || _schema.Address == string.Empty) throw new Exception("Please Enter Reference Address");


        }
        #endregion
        public int EditEmpReferencesEvidenceTag(IEnvelope _envelope)
        {
            // Only the evidence tag is updated, and validateEmployeeReference is not run. An
            // evidence change therefore goes through even for a reference whose name, CNIC or
            // address would fail validation.
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences DAL = SetupDataFactory.GetEmployeeReferences() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmpReferences;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeReferencesSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeReferencesSchema;
            return DAL.UpdateEvidenceTag(_envelope);
        }

        #region Custom Other Card Information
        /// <summary>
        /// Method to Insert Employee Information Other Card ID record
        /// </summary>
        /// <param name="_envelope"> IEnvelope with Collection of Employee Other Card</param>
        /// <returns></returns>
        public int InsertCustomOtherCardInfo(IEnvelope _envelope)
        {
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeCustomCardInfo() as ICRUDOperations;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeCustomCardInfoSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeCustomCardInfoSchema;
            // The card master is validated before Create; the order of those checks is set in
            // validateEmployeeCustomCardId.
            validateEmployeeCustomCardId(master);
            return DAL.Create(_envelope);
        }

        /// <summary>
        /// Method to Edit Employee Information Other Card ID record
        /// </summary>
        /// <param name="_envelope"> IEnvelope with Collection of Employee Other Card</param>
        /// <returns></returns>
        public int EditCustomOtherCardInfo(IEnvelope _envelope)
        {
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeCustomCardInfo() as ICRUDOperations;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeCustomCardInfoSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeCustomCardInfoSchema;
            validateEmployeeCustomCardId(master);
            return DAL.Update(_envelope);
        }

        /// <summary>
        /// Method to Get Employee Information Other Card  record By Emp ID
        /// </summary>
        /// <param name="_envelope"> Emp ID is required</param>
        /// <returns></returns>
        public IEnvelope GetCustomOtherCardInfoByEmpID(IEnvelope _envelope)
        {
            IDBEmployeeCustomCardInfo DAL = SetupDataFactory.GetEmployeeCustomCardInfo() as IDBEmployeeCustomCardInfo;
            return DAL.SelectByID(_envelope);
        }

        /// <summary>
        /// Method to Remove Employee Information Other Card  record By Emp ID
        /// </summary>
        /// <param name="_envelope"> Emp ID with RecordStatus Major</param>
        /// <returns>value in integer</returns>
        public int RemoveCustomOtherCardInfo(IEnvelope _envelope)
        {
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeCustomCardInfo() as ICRUDOperations;
            return DAL.Delete(_envelope);
        }

        /// <summary>
        /// Method to Remove Employee Information Other Card  record By Emp ID
        /// </summary>
        /// <param name="_envelope"> Emp ID with RecordStatus Major</param>
        /// <returns>value in integer</returns>
        public int RemoveCustomOtherCardInfoBySeqNo(IEnvelope _envelope)
        {
            IDBEmployeeCustomCardInfo DAL = SetupDataFactory.GetEmployeeCustomCardInfo() as IDBEmployeeCustomCardInfo;
            // Uses DeleteByEmpAndSeqNO on the card interface, whereas RemoveCustomOtherCardInfo
            // sends its envelope to the generic Delete.
            return DAL.DeleteByEmpAndSeqNO(_envelope);
        }

        /// <summary>
        /// For Fetching the max Sequence Number
        /// </summary>
        /// <param name="employeeId">Employee Id is required</param>
        /// <returns>Max Sequance Number</returns>
        public int GetNextEmployeeCustomOtherCardInfoBySeqNo(string employeeId)
        {

            // The next card sequence is the employee's highest card number plus one.
            IDBEmployeeCustomCardInfo DAL = SetupDataFactory.GetEmployeeCustomCardInfo() as IDBEmployeeCustomCardInfo;

            // With a highest stored card number of 2 this returns 3.
            return DAL.SelectMaxSequenceNumber(employeeId) + 1;
        }

        /// <summary>
        /// Validation for Employee Custom Other Card ID
        /// </summary>
        /// <param name="_schema">Employee Custom Other Card</param>
        void validateEmployeeCustomCardId(TORSADEX.HR.HRIS.SETUP.CORE.EmployeeCustomCardInfoSchema _schema)
        {
            // Checks stop at the first failure, in this order: card number, card type, both dates,
            // date order, then country and city. An expiry equal to the issue date passes, because
            // only an expiry strictly earlier than the issue date is rejected.
            if (_schema.CardNumber == null || _schema.CardNumber == string.Empty) throw new Exception("Please Enter Card Number");
            if (_schema.CardTypeID == null) throw new Exception("Please Select Card Type");
            if (_schema.IssueDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Card Issue Date");
            if (_schema.ExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Card Expiry Date");
            if (_schema.ExpiryDate < _schema.IssueDate) throw new Exception("Expiry Date should Be Greater Than Issue Date");
            if (string.IsNullOrEmpty(_schema.CountryID)) throw new Exception("Please Select Country");
            if (string.IsNullOrEmpty(_schema.CityID)) throw new Exception("Please Enter City");
        }


        #endregion


        public IEnvelope GetTeamBoss(string _empID)
        {
            // The team boss, department and designation, employee code and dynamic-report methods
            // from here on are plain pass-throughs to the employee data object, with no
            // validation.
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            return DAL.SelectTeamBoss(_empID);
        }

        public IEnvelope GetDptAndDsgByLoginId(string _empID)
        {
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            return DAL.SelectDptAndDsgByLoginId(_empID);
        }

        public IEnvelope GetCodesOfAllEmp()
        {
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            return DAL.SelectCodesOfAllEmp();
        }
        public IEnvelope GetEmployeeByCriForRecommendation(string _cri)
        {
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            return DAL.SelectEmployeeByCriForRecommendation(_cri);
        }

        public IEnvelope GetEmpDynamicReport(string _query)
        {
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            // The query text is handed to SelectEmpDynamicReport unchanged, and any filtering or
            // shaping of it happens in the data layer.
            return DAL.SelectEmpDynamicReport(_query);
        }

        public IEnvelope GetEmpCodeMin()
        {
            // Minimum and maximum employee codes come from two separate selects, and no relation
            // between them is checked here.
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            return DAL.SelectEmpCodeMin();
        }

        public IEnvelope GetEmpCodeMax()
        {
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            return DAL.SelectEmpCodeMax();
        }

        public IEnvelope GetEmpDynamicReportColumns(string _userid, string _reportName)
        {
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;
            return DAL.SelectEmpDynamicReportColumns(_userid, _reportName);
        }

        #region Employee Qualification
        /// <summary>
        /// For Updating Employee Qualifications
        /// </summary>
        /// <param name="_envelope">IEnvelope with Collection of Employee Education</param>
        /// <returns></returns>

        public int EditEmployeeQualification(IEnvelope _envelope)
        {
            // The scope opened here becomes the ambient transaction for the data calls below.
            // Disposing it without Complete rolls back the work enlisted in it, so an exception in
            // either the qualification update or the sync-log insert leaves that enlisted work
            // uncommitted.
            TransactionScope _txnScope = new TransactionScope();
            try
            {
                // UpdateEmpQualification and InsertSyncLog read the same detail list, which can
                // hold EmployeeSchema items for the update and HRMSSynlogSchema items for the log.
                // For example, a list with two EmployeeSchema and one HRMSSynlogSchema makes two
                // update calls and one log insert inside this scope.
                if (UpdateEmpQualification(_envelope) > 0)
                {
                    InsertSyncLog(_envelope);

                    // Complete must come before Dispose for the transaction to commit. The
                    // returned 1 only says both steps ran, not how many rows changed.
                    _txnScope.Complete();
                    _txnScope.Dispose();
                    return 1;
                }

                // Reaching here means the detail was not a List<object>, because
                // UpdateEmpQualification returns 1 for any list. The scope is then disposed
                // without Complete.
                _txnScope.Dispose();
                return 0;
            }
            finally
            {
                // The finally block disposes the scope on every exit, including exceptions from
                // the data layer. Unless Complete already ran, the transaction ends without
                // committing.
                if (_txnScope != null) _txnScope.Dispose();
            }
        }

        public int UpdateEmpQualification(IEnvelope _envelope)
        {
           
            // GetDetail is cast with as, so a detail of any other type becomes null and the method
            // returns 0 without a database call.
            List<object> detail = _envelope.GetDetail() as List<object>;
            // One envelope is reused for every item: its master is replaced before each update
            // call.
            IEnvelope result = new Envelope();
            IDBEmployee DAL = SetupDataFactory.GetEmployee() as IDBEmployee;

            if (detail != null)
            {
                foreach (object obj in detail)
                {
                    if (obj is EmployeeSchema)
                    {
                        result.SetMaster(obj as EmployeeSchema);
                        // The data layer's return value is ignored, so an update that matches
                        // nothing does not change the result.
                        DAL.UpdateEmployeeQualification(result);
                    }
                }
                // Returns 1 for any list, even an empty one or one that holds no EmployeeSchema
                // items.
                return 1;
            }
            return 0;
        }

        public int InsertSyncLog(IEnvelope _envelope)
        {

            List<object> detail = _envelope.GetDetail() as List<object>;
            IEnvelope result = new Envelope();
            // Mirrors UpdateEmpQualification. Each HRMSSynlogSchema in the detail list becomes the
            // master of one reused envelope and is created through the sync-log CRUD object, and
            // other item types are skipped.
            ICRUDOperations DAL = SetupDataFactory.GetHRMSSynclog() as ICRUDOperations;

            if (detail != null)
            {
                foreach (object obj in detail)
                {
                    if (obj is TORSADEX.HR.HRIS.SETUP.CORE.HRMSSynlogSchema)
                    {

                        result.SetMaster(obj as HRMSSynlogSchema);
                        DAL.Create(result);
                    }
                }
                // As in the update, 1 means the detail was a list, not that any log row was
                // written.
                return 1;
            }
            return 0;
        }



        #endregion

        #region Employee Documents

        public int InsertEmpDocuments(IEnvelope _envelope)
        {

            // The document master is validated, then saved through InsertDocumentTemp on the
            // documents interface, not the generic Create used by InsertEmpDocumentTemp below.
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployeeDocuments;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDocumentsSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDocumentsSchema;
            validateEmployeeDocuments(master);
            return DAL.InsertDocumentTemp(_envelope);
        }

        public int EditEmpDocuments(IEnvelope _envelope)
        {
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeDocuments() as ICRUDOperations;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDocumentsSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDocumentsSchema;
            validateEmployeeDocuments(master);
            return DAL.Update(_envelope);
        }

        public IEnvelope GetEmpDocumentsByEmpAndDocsId(IEnvelope _envelope)
        {
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            return DAL.SelectByID(_envelope);
        }

        public IEnvelope GetEmpDocumentsByEmpID(string _empid)
        {
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            return DAL.SelectByEmpID(_empid);
        }

        public IEnvelope GetEmpDocumentsByEmpIDRights(string _empid)
        {
            // The rights-based document queries here and below differ only in which data-layer
            // select they call, and the employee id is forwarded unchanged.
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            return DAL.SelectByEmpIDRights(_empid);
        }

        public IEnvelope GetEmpDocumentsByImmediateRights(string _empid)
        {
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            return DAL.SelectByImmediateRights(_empid);
        }

        public IEnvelope GetImmediateRightsForPerformance()
        {
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            return DAL.SelectByImmediateRightsForPerformance();
        }

        public int RemoveEmpDocumentsByDocAndEmpId(IEnvelope _envelope)
        {
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            return DAL.Delete(_envelope);
        }

        public int RemoveEmpDocumentsByEmpId(IEnvelope _envelope)
        {
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            // Uses DeletebyEmpId rather than Delete, and the data layer picks the rows from the
            // envelope.
            return DAL.DeletebyEmpId(_envelope);
        }

        /// <summary>
        /// For Validation for Employee Documents
        /// </summary>
        /// <param name="_schema">Employee Documents</param>
        void validateEmployeeDocuments(TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDocumentsSchema _schema)
        {
            // The employee id must be non-null and non-empty, the document id non-null, and the
            // description non-null and non-empty. Whitespace-only text is accepted because nothing
            // is trimmed.
            if (_schema.EmployeeID == null || _schema.EmployeeID == string.Empty) throw new Exception("Please Enter Employee ID");
            if (_schema.DocumentsID == null) throw new Exception("Please Enter Document ID");
            if (string.IsNullOrEmpty(_schema.DocumentsDescription)) throw new Exception("Please Enter Document Description");
        }

        public IEnvelope GetPerformanceDocForAdminGroup()
        {
            IDBEmployeeDocuments DAL = SetupDataFactory.GetEmployeeDocuments() as IDBEmployeeDocuments;
            return DAL.SelectPerformanceDocForAdminGroup();
        }

        #endregion

        #region Employee Document Request
        public IEnvelope GetEmployeeFullNameWithUserId()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            return DAL.SelectEmployeeFullNameWithUserId();
        }

        /// <summary>
        /// To fetch the max request id from table
        /// </summary>
        /// <returns>max request id</returns>
        public int GetMaxRequestId()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            // The data layer's maximum request id is returned as is, without the plus one that the
            // GetNext methods above add.
            return DAL.SelectMaxDocReqId();
        }

        /// <summary>
        /// Insert Document Request
        /// </summary>
        /// <param name="envelope"></param>
        /// <returns></returns>
        public int InsertDocumentRequest(IEnvelope envelope)
        {
            // Header and detail inserts share this scope. The transaction commits only if both
            // report a result above 0; otherwise disposal rolls them back and the method returns
            // 0.
            TransactionScope _txnScope = new TransactionScope();
            try
            {
                TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
                DocRequestSchema master = envelope.GetMaster() as DocRequestSchema;
                // The header is validated before any insert. A validation exception leaves through
                // the finally, which disposes the uncompleted scope.
                validateEmployeeDocumentRequest(master);
                if (DAL.InsertDocumentRequest(envelope) > 0)
                {
                    // The detail insert runs only after the header insert reports a result above
                    // 0.
                    if (InsertDocumentRequestDetail(envelope) > 0)
                    {
                        _txnScope.Complete();
                        // After Complete, the Dispose in the finally block commits the transaction
                        // before the 1 reaches the caller.
                        return 1;
                    }
                }
                _txnScope.Dispose();
            }
            finally
            {
                if (_txnScope != null) _txnScope.Dispose();
            }
            return 0;
        }

        private void validateEmployeeDocumentRequest(DocRequestSchema _schema)
        {
                int msg = _schema.Request_id;
                if (msg.ToString() == string.Empty)
                {
                    throw new Exception("Request Id is Null");
                }
                // A workflow id of 0 is treated as no workflow chosen.
                if(_schema.Wf_id.ToString() == "0" )
                   {
                       throw new Exception("Please Select Workflow");
                   }
        }

        /// <summary>
        /// Checks the detail row: a negative request id, an empty action-by user id or an empty
        /// submit-to value each throws. A request id of zero passes the first check.
        /// </summary>
        private void validateEmployeeDocumentRequestDetail(DocRequestDetailSchema _schema)
        {
            // Schema validation
            if (_schema.RequestID <0)
            {
                throw new Exception("ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.RequestActionBy))
            {
                
                    throw new Exception("Employee User Id is null");
            }
            if (string.IsNullOrEmpty(_schema.RequestSubmitTo))
            {
                throw new Exception("Request Submit To cannot be empty");
            }
        }

        public int InsertDocumentRequestDetail(IEnvelope envelope)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            // Here the envelope's detail is a single DocRequestDetailSchema, not the list of
            // objects used by the qualification methods, so callers must set the detail in that
            // form.
            DocRequestDetailSchema master = envelope.GetDetail() as DocRequestDetailSchema;
            validateEmployeeDocumentRequestDetail(master);
            return DAL.InsertDocumentRequestDetail(envelope);
        }

        public string GetUserIdByEmpId(string id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            // The employee id is resolved to its user id by the employee data object and returned
            // as text.
            return DAL.GetUserIdOfEmployee(id);
        }

        public IEnvelope GetAllRequestDocument()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            return DAL.GetAllRequestDocument();
        }

        /// <summary>
        /// To get min record of Document Request
        /// </summary>
        /// <param name="reqid"></param>
        /// <returns></returns>
        public IEnvelope GetMinRequestRecord(int reqid)
        {
            
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            return DAL.GetMinRequestDocument(reqid);
        }
        /// <summary>
        /// Purpose: For Remove Duplication of Documents 
        /// For Update Work Flow
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int InsertEmpDocumentTemp(IEnvelope _envelope)
        {

            // Validated the same way as InsertEmpDocuments, but stored through the generic Create
            // of the documents data object.
            ICRUDOperations DAL = SetupDataFactory.GetEmployeeDocuments() as ICRUDOperations;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDocumentsSchema master = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDocumentsSchema;
             validateEmployeeDocuments(master);
            return DAL.Create(_envelope);
        }
        public string GetSpecificDocIdByReqNo(int Req_id)
        {

            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            // The request number is passed to the employee data object, and the matching document
            // id comes back as a string.
            return DAL.SelectSpecificDocIdbyReqNo(Req_id);
        }

        public IEnvelope GetEmpDocByEmpIdAndDocId(string Empid, string DocId)
        {

            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee DAL = SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            return DAL.SelectDocumentByEmpIdAndDocId(Empid, DocId);
        }

        #endregion
    }
}
