/*
 * Forwards staff-loan work to the IDBStaffLoan object returned by SetupDataFactory.GetStaffLoan,
 * which is already typed, so no cast is needed. Loan records, their history, applicants and loan
 * limits each have their own create call and their own max-ID or max-SNO reader, and applicants
 * and limits also have delete calls that take an envelope. The remaining methods are lookups keyed
 * by loan type, grade, employee, period or description, and they pass their arguments on
 * unchanged. No validation, transaction or state is added here, so the class itself enforces no
 * rule on these records.
 */
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class StaffLoan : IBLStaffLoan
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            // The cast to StaffLoanSchema throws InvalidCastException for any other master type
            // before Create runs. InsertHistory, InsertApplicant, InsertLoanLimit and Edit check
            // their own schema types in the same way.
            StaffLoanSchema _schema = (StaffLoanSchema)_envelope.GetMaster();
            return _dbObject.Create(_envelope);
        }

        
        public int InsertHistory(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject =SetupDataFactory.GetStaffLoan();
            StaffLoanHistorySchema _schema = (StaffLoanHistorySchema)_envelope.GetMaster();
            return _dbObject.CreateHistory(_envelope);
        }

        public int InsertApplicant(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            LoanApplicantSchema _schema = (LoanApplicantSchema)_envelope.GetMaster();
            return _dbObject.CreateApplicant(_envelope);
        }

        public int InsertLoanLimit(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            LoanLimitSchema _schema = (LoanLimitSchema)_envelope.GetMaster();
            return _dbObject.CreateLoanLimit(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            StaffLoanSchema _schema = (StaffLoanSchema)_envelope.GetMaster();
            return _dbObject.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            // Delete is forwarded without a schema cast, so unlike Insert and Edit, the envelope's
            // master type is not checked here.
            return _dbObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored. RecordStatus.All is always passed, so callers get every
        /// record whatever they ask for.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectAll(RecordStatus.All);
        }

        #endregion

        /// <summary>
        /// Each GetMax method returns the data object's value unchanged and applies no increment,
        /// so if a caller derives a new ID or serial from it, adding to it is the caller's job.
        /// </summary>
        public int GetMaxID()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.GetMaxID();
        }

        public int GetMaxSNO()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.GetMaxSNO();
        }


        public int GetMaxSNOHistory()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.GetMaxSNOHistory();
        }
        public int GetMaxIDApplicable()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.GetMaxIDApplicable();
        }
        public int GetMaxSNOApplicable()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.GetMaxSNOApplicable();
        }
        public int GetMaxIDLoanLimit()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.GetMaxIDLoanLimit();
        }
        public int GetMaxSNOLoanLimit()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.GetMaxSNOLoanLimit();
        }


        public IEnvelope GetLoanbyLoanTypeID(string _LoanTypeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectLoanbyLoanTypeID(_LoanTypeID);
        }

        public IEnvelope GetLimitByLoanTypeID(string _LoanTypeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectLimitByLoanTypeID(_LoanTypeID);
        }

        /// <summary>
        /// DeleteLoanLimitByLoanTypeID and DeleteApplicantByLoanTypeID take a whole envelope, so
        /// whatever key selects the rows to delete is carried inside it and is not checked here.
        /// </summary>
        public int DeleteLoanLimitByLoanTypeID(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.DeleteLoanLimitByLoanTypeID(_envelope);
        }
        public int DeleteApplicantByLoanTypeID(IEnvelope _envelope)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.DeleteApplicantByLoanTypeID(_envelope);
        }

        public IEnvelope GetLoanApplicantbyLoantypeID(string _loanTypeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectLoanApplicantbyLoantypeID(_loanTypeID);
        }
        /// <summary>
        /// Unlike the other lookups, this returns a bool straight from the data object, so callers
        /// get a yes or no answer without reading an envelope.
        /// </summary>
        public bool CheckLoanByLoanTypeID(string _loanTypeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.CheckLoanByLoanTypeID(_loanTypeID);
        }

        /// <summary>
        /// GetLoanTypeFromPayrollSetup and its Template variant take no arguments, so the data
        /// object alone decides which rows come back.
        /// </summary>
        public IEnvelope GetLoanTypeFromPayrollSetup()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectLoanTypeFromPayrollSetup();
        }

        public IEnvelope GetLoanTypeFromPayrollSetupTemplate()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectLoanTypeFromPayrollSetupTemplate();
        }

        public IEnvelope GetLoanTitleByLoanTypeIDPayroll(string _LoanTypeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectLoanTitleByLoanTypeIDPayroll(_LoanTypeID);
        }


        public IEnvelope GetActiveEmployeesbyEmpID(string _EmpID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectActiveEmployeesbyEmpID(_EmpID);
        }

        /// <summary>
        /// Both IDs go through as unparsed strings, and GetLimitbyLoanTypeIDandGradeID and
        /// GetAllGradeLimitbyLoanTypeIDandGradeID forward the same pair in the same order.
        /// </summary>
        public IEnvelope GetApplicantbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectApplicantbyLoanTypeIDandGradeID(_LoanTypeID, _GradeID);
        }
        public IEnvelope GetLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectLimitbyLoanTypeIDandGradeID(_LoanTypeID, _GradeID);
        }
        public IEnvelope GetRetirementAgeByGenderPayroll(string _desc)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectRetirementAgeByGenderPayroll(_desc);
        }

        public IEnvelope GetAllGradeLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectAllGradeLimitbyLoanTypeIDandGradeID(_LoanTypeID, _GradeID);
        }
        /// <summary>
        /// The employee code and period ID are handed on as given, and the data object decides
        /// which rows are returned.
        /// </summary>
        public IEnvelope GetPreviousTwoGrossSal(String _empCode, String _periodID)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectPreviousTwoGrossSal(_empCode, _periodID);
        }
        public IEnvelope GetHouseRentAmountByEmpCode(String _empCode)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.SelectHouseRentAmountByEmpCode(_empCode);
        }

        /// <summary>
        /// This returns an envelope rather than a bool, unlike CheckLoanByLoanTypeID, so the caller
        /// has to read the answer from its contents.
        /// </summary>
        public IEnvelope CheckloanAlreadyTaken(String _empcode, String _loantype)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            return _dbObject.CheckloanAlreadyTaken(_empcode, _loantype);
        }

        public IEnvelope CheckloanAlreadyTakenTemplate(String _tableName, String _TmpID, String _empID, String _loantype, DateTime _loanDate)
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            // The table name, template ID, employee ID, loan type and loan date are passed through
            // in order with no checks, so the caller must supply a valid table name.
            return _dbObject.CheckloanAlreadyTakenTemplate(_tableName,_TmpID,_empID,_loantype,_loanDate);
        }

        public IEnvelope CheckloanTemplatesbyWFEIDandStatus()
        {
            IDBStaffLoan _dbObject = SetupDataFactory.GetStaffLoan();
            // This takes no arguments, so any filter on the templates is fixed inside the data
            // object.
            return _dbObject.CheckloanTemplatesbyWFEIDandStatus();
        }
    }


   
}
