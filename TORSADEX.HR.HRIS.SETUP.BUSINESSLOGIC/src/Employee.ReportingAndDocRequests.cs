/*
 * Business rules for employee document requests, reporting and job assignment, placement, RFID,
 * payslip and training lookups, as one part of the Employee class. Nearly every method asks
 * SetupDataFactory for the matching data-access object on each call and returns that object's
 * result unchanged, so envelopes and return codes come straight from the data layer. Two
 * document-request methods group several data writes in one TransactionScope. They report 1 only
 * when every write changed at least one row; otherwise they return 0 and the writes are rolled
 * back. CreateAssignJdU and UpdateRequestDetail check their input and throw before anything is
 * written.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using System.Transactions;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    partial class Employee:IBLEmployee
    {
                     
        /// <summary>
        /// Deletes a document's temp record, its request and that request's detail rows as one
        /// unit. The request row is looked up first, outside the transaction, and its
        /// DOC_REQUEST_ID feeds the last delete.
        /// </summary>
        public int RemoveEmpDocumentTempByEmpId(IEnvelope _ev)
        {
            EmployeeDocumentsSchema _eSchema = (EmployeeDocumentsSchema)_ev.GetMaster();
            IBLEmployee iEmployee = (IBLEmployee)SetupBLFactory.GetEmployee();
            // Reads the first row of the first table. If the lookup returns no rows, Rows[0]
            // throws before any delete has run.
            DataSet _docRequest = (DataSet)iEmployee.GetDocumentReqByDocId(_eSchema.DocumentsID).GetMaster();
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            // Each delete runs only when the previous one affected at least one row. If any
            // returns 0, Complete is skipped, disposing the scope rolls back the earlier deletes,
            // and the method returns 0. Example: the temp and request deletes return 1 and 1 but
            // the detail delete returns 0, so nothing is kept and the result is 0.
            using (TransactionScope _scope = new TransactionScope())
            {
                if (_db.RemoveDocumentTempByEmpIdAndDocId(_ev) > 0)
                {
                    if (_db.RemoveDocumentTempRequest(_ev) > 0)
                    {
                        if (_db.RemoveDocumentTempRequestDetail(Convert.ToInt32(_docRequest.Tables[0].Rows[0]["DOC_REQUEST_ID"])) > 0)
                        {
                            // Complete has to be called before returning, because leaving the
                            // using block without it rolls back all three deletes.
                            _scope.Complete();
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }

        public IEnvelope GetEmpDocumentTempByEmpID(string emp_id)
        {
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            return _db.SelectAllDocumentTempByEmpId(emp_id);
        }
        /// <summary>
        /// RemoveEmpDocumentTempByEmpId depends on this: it casts the master to a DataSet whose
        /// first table carries DOC_REQUEST_ID.
        /// </summary>
        public IEnvelope GetDocumentReqByDocId(string doc_id)
        {
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            return _db.SelectDocumentReqByDocId(doc_id);
        }
        /// <summary>
        /// Updates the request's status and appends a detail row in one transaction. If
        /// UpdateRequestDetail throws for a blank comment, the exception leaves the using block
        /// without Complete. The status update is then rolled back, and the caller gets the
        /// exception instead of a 0.
        /// </summary>
        public int UpdateStatusDocReq(IEnvelope _ev)
        {
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            using (TransactionScope _scope = new TransactionScope())
            {
                if (_db.UpdateStatusDocumentReq(_ev) > 0)
                {
                    if (this.UpdateRequestDetail(_ev) > 0)
                    {
                        _scope.Complete();
                        return 1;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Inserts the envelope's detail schema through the employee data object, not the documents
        /// one. A null, empty or whitespace-only comment such as "  " throws. When called on its
        /// own, outside UpdateStatusDocReq, it runs without any transaction.
        /// </summary>
        public int UpdateRequestDetail(IEnvelope _ev)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            DocRequestDetailSchema _eSchema = (DocRequestDetailSchema)_ev.GetDetail();
            if (_eSchema.RequestComments != null && !string.IsNullOrWhiteSpace(_eSchema.RequestComments))
            {
                return _db.InsertDocumentRequestDetail(_ev);
            }
            else
                throw new Exception("please write comment");
        }
        public IEnvelope GetReqById(int reqId)
        {
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            return _db.SelectReqById(reqId);
        }
        public int UpdatePostDocReq(IEnvelope _ev)
        {
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            return _db.UpdateReqPost(_ev);
        }

        public IEnvelope GetRequestHistoryByReqId(int req_id, string emp_id)
        {
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            return _db.SelectRequestHistoryByReqId(req_id, emp_id);
        }

        public IEnvelope GetAllDocumentByImmediateRights()
        {
            IDBEmployeeDocuments _db = (IDBEmployeeDocuments)SetupDataFactory.GetEmployeeDocuments();
            return _db.SelectAllDocsByImmediate();
        }
        #region ASSIGN JOB RESPONSIBILITY


        public IEnvelope GetReportingType(IEnvelope _envelope)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectReportingType(_envelope);
        }
             

        /// <summary>
        /// The checks run in a fixed order and the first empty field wins. For example, if both
        /// EmployeeId and ReportingType are empty, only the employee message is thrown. Null and ""
        /// count as empty, but a string of spaces passes.
        /// </summary>
        public int CreateAssignJdU(IEnvelope _envelope)
        {
            AssignJdSchema _schema = (AssignJdSchema)_envelope.GetMaster();
            if (string.IsNullOrEmpty(_schema.EmployeeId))
                throw new Exception("Employee ID cannot be empty");
            else if (string.IsNullOrEmpty(_schema.FunctionalReporting))
                throw new Exception("Functional Reporting can not be empty");
            else if (string.IsNullOrEmpty(_schema.AdministrativeReporting))
                throw new Exception("Admnistrative Reporting can not be empty");
            else if (string.IsNullOrEmpty(_schema.ReportingType))
                throw new Exception("Reporting Type can not be empty");

            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();

            return _db.CreateAssignJdU(_envelope);
        }

        public IEnvelope GetReportingTypeU(IEnvelope _envelope)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectReportingTypeU(_envelope);

        }

        /// <summary>
        /// Unlike CreateAssignJdU, no field checks run here before the update.
        /// </summary>
        public int EditAssignJdU(IEnvelope _envelope)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.UpdateAssignJdU(_envelope);
        }

        public int RemoveEmployeeAssignJd(IEnvelope _envelope)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.DeleteEmployeeAssignJd(_envelope);
        }


        public IEnvelope GetReportingTypebyId(IEnvelope _envelope)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectReportingTypebyId(_envelope);
        }

        public IEnvelope GetAdminReportingbyId(IEnvelope _envelope)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectAdminReportingbyId(_envelope);
        }

        /// <summary>
        /// Takes the reporting type id first and the employee id second;
        /// GetEmployeeReportingByEmpId below uses the reverse order.
        /// </summary>
        public IEnvelope GetEmployeeByReportingType(string _rtId, string _empId)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectEmployeeByReportingType(_rtId, _empId);
        }

        public IEnvelope GetFuncEmployeeByReportingType(string _rtId, string _empId)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectFuncEmployeeByReportingType(_rtId, _empId);
        }

        /// <summary>
        /// Employee id comes first here and the reporting type id is an int; the data layer's
        /// string is returned as is.
        /// </summary>
        public string GetEmployeeReportingByEmpId(string _empId,int _rtId)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectEmployeeReportingByEmpId(_empId,_rtId);
        }
        #endregion

        #region CHANGE REPORTING
        public IEnvelope GetByEmpPLacementByIdAndPeriod(string _empId, string _periodId)
        {
            IDBEmployeePlacement _db = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _db.SelectByEmpPLacementByIdAndPeriod(_empId, _periodId);

        }

        public int UpdateRePortingAndJD(IEnvelope _envelope)
        {
            IDBEmployeePlacement _db = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _db.UpdateRePortingAndJD(_envelope);
        }

        /// <summary>
        /// Returns whatever SelectMaxPeriod yields for the employee, with no adjustment in this
        /// layer.
        /// </summary>
        public int GetNextEmployeeMaxPlacementPeriod(string employeeId)
        {
            IDBEmployeePlacement _db = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _db.SelectMaxPeriod(employeeId);
        }
        #endregion
        public IEnvelope GetEmployeeByRTID(int _rtId)
        {

            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectEmployeeByRTID(_rtId);
        }
        public IEnvelope GetEmpWhoHasNotImmediate(string _empID)
        {

            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.SelectEmpWhoHasNotImmediate(_empID);
        }

        #region Employee Experience
        public IEnvelope GetAllExperienceFunctionalArea()
        {
            IDBEmpExperience _db = (IDBEmpExperience)SetupDataFactory.GetEmployeeExperience();
            return _db.SelectAllExperienceFunctionalArea();
        }
        #endregion

        #region Employee Basic Info
        public int GetnSetCurrentPeriod()
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.SelectGetnSetCurrentPeriod1();
        }
        #endregion

     

        public IEnvelope GetEmpAssignJdByEmployeeId(string employeeId)
        {
            IDBEmployeeAssignJd _db = (IDBEmployeeAssignJd)SetupDataFactory.GetEmployeeAssignJd();
            return _db.selectEmpAssignJdByEmployeeId(employeeId);
        }


        #region ESS

        public IEnvelope SelectRptVuEmployee(string _empid)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.SelectRptVuEmployee(_empid);
        }
        public IEnvelope GetAllEmpDataByCode(string Emp_Code)
        {
            IEnvelope _envelope = new Envelope();
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.GetAllEmpDataByCode(Emp_Code);
        }
        #endregion
        #region Salary Formula Designation
        /// <summary>
        /// Despite the region name, this method and the next two read placement data through
        /// IDBEmployeePlacement.
        /// </summary>
        public IEnvelope ChangeReportingAllEmp(IEnvelope _envelope)
        {
            IDBEmployeePlacement _db = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _db.SelectAllEmployee(_envelope);
        }

        /// <summary>
        /// Takes no filter and returns SelectAllGrade's envelope unchanged.
        /// </summary>
        public IEnvelope ChangeReportingGradeWise()
        {
            IDBEmployeePlacement _db = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _db.SelectAllGrade();
        }
        public IEnvelope SelectiveGradefill(IEnvelope _envelope)
        {
            IDBEmployeePlacement _db = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _db.SelectiveGrade(_envelope);
        }
        #endregion

        #region Salary Designation
        public IEnvelope EmployeeInfoSelection(IEnvelope _envelope)
        {
            IDBEmployeePlacement _db = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _db.EmployeeInfoView(_envelope);
        }
        #endregion
        #region Net Salary Report
        /// <summary>
        /// The net salary comes back as a double from the data layer, and no rounding is applied
        /// here.
        /// </summary>
        public double GetNetSalaryofEmployee(string Emp_code)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.SelectNetSalaryofEmployee(Emp_code);
        }
        /// <summary>
        /// _clpID and _year are handed on as unparsed strings, so any format checks happen in the
        /// data layer.
        /// </summary>
        public IEnvelope GetReportPaySlip(string _empCode, string _clpID, string _year)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.SelectReportPaySlip(_empCode, _clpID, _year);
        }
        #endregion

        #region Employee Rfid

        /// <summary>
        /// Only reads a flag from the data layer. The hospital create and update methods below do
        /// not consult it themselves, so callers decide whether to run them.
        /// </summary>
        public bool CheckIfHospitalIntregrate()
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.CheckIfHospitalIntregrate();

        }



        public int CreateHospitalEmployee(IEnvelope _envelope)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.CreateHospitalEmployee(_envelope);
        }


        public int UpdateHospitalEmployee(IEnvelope _envelope)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.UpdateHospitalEmployee(_envelope);
        }
        public int UpdateHospitalEmpPlacement(IEnvelope _envelope)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.UpdateHospitalEmpPlacement(_envelope);
        }

        public IEnvelope GetApprovalAuthority()
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.GetApprovalAuthority();
        }

        /// <summary>
        /// Both the employee id and the RFID are handed on; this layer adds no checks of its own.
        /// </summary>
        public bool IsRFIDExist(string emp_Id, string emp_rfid)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.IsRFIDExist(emp_Id, emp_rfid);
        }

        public bool IsEmployeeExist(string emp_code)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.IsEmployeeExist(emp_code);
        }

        public bool IsEmployeeExistinHospRFID(string _rfid)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.IsEmployeeExistinHospRFID(_rfid);
        }
        #endregion
        #region Emp Info
        public IEnvelope GetPlacementForEmpInfo(string empCode)
        {
            IDBEmployee _db = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _db.GetPlacementForEmpInfo(empCode);
        }
        #endregion

        #region Employee Trainning Link

        /// <summary>
        /// The training methods all go through IDBTRAINING, obtained from
        /// SetupDataFactory.getTraining.
        /// </summary>
        public IEnvelope getEmpTrainingInfo(IEnvelope envelope)
        {
            IDBTRAINING _db = (IDBTRAINING)SetupDataFactory.getTraining();
            return _db.getEmpTrainingInfo(envelope);

        }
        public int insertEmployeeTrainning(IEnvelope env)
        {
            IDBTRAINING _db = (IDBTRAINING)SetupDataFactory.getTraining();
            return _db.createTraining(env);
        }
        /// <summary>
        /// Gives the next sequence number as the stored maximum plus one. Example: if selectMaxNo
        /// returns 4 for the employee, the result is 5.
        /// </summary>
        public int getMaxSeqNo(string emp_id)
        {
            IDBTRAINING _db = (IDBTRAINING)SetupDataFactory.getTraining();
            return _db.selectMaxNo(emp_id) + 1;
        }
        public int editEmployeeTrainig(IEnvelope env)
        {
            IDBTRAINING _db = (IDBTRAINING)SetupDataFactory.getTraining();
            return _db.updateTraining(env);
        }
        public int delteEmpTraining(IEnvelope env)
        {
            IDBTRAINING _db = (IDBTRAINING)SetupDataFactory.getTraining();
            return _db.delteEmpTrainING(env);
        }

        #endregion
    }
}
