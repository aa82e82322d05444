/*
 * Declares the staff loan contract on top of ICRUDOperations, covering loans, loan history,
 * applicants and loan limits per loan type and grade. Separate max id and serial number getters
 * exist for these kinds of rows. Create calls for history, applicants and limits each take an
 * IEnvelope and return an int. Reads take string keys such as loan type, grade or employee code
 * and return an IEnvelope.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBStaffLoan : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Each GetMax getter returns a bare int and takes no key.
        /// </summary>
        int GetMaxID();
        int GetMaxSNO();
        int GetMaxSNOHistory();
        int GetMaxIDApplicable();
        int GetMaxSNOApplicable();
        int GetMaxIDLoanLimit();
        int GetMaxSNOLoanLimit();
        int CreateHistory(IEnvelope _envelope);
        int CreateApplicant(IEnvelope _envelope);
        int CreateLoanLimit(IEnvelope _envelope);
        IEnvelope SelectLoanbyLoanTypeID(string _LoanTypeID);
        IEnvelope SelectLimitByLoanTypeID(string _LoanTypeID);
        int DeleteLoanLimitByLoanTypeID(IEnvelope _envelope);
        int DeleteApplicantByLoanTypeID(IEnvelope _envelope);
        IEnvelope SelectLoanApplicantbyLoantypeID(string _loanTypeID);
        /// <summary>
        /// Unlike the other loan type reads, this one returns a bool rather than an IEnvelope.
        /// </summary>
        bool CheckLoanByLoanTypeID(string _loanTypeID);
        IEnvelope SelectLoanTypeFromPayrollSetupTemplate();
        IEnvelope SelectLoanTypeFromPayrollSetup();
        IEnvelope SelectLoanTitleByLoanTypeIDPayroll(string _LoanTypeID);
        IEnvelope SelectActiveEmployeesbyEmpID(string _EmpID);
        IEnvelope SelectApplicantbyLoanTypeIDandGradeID(string _LoanTypeID,string _GradeID);
        IEnvelope SelectLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID);
        IEnvelope SelectRetirementAgeByGenderPayroll(string _desc);
        IEnvelope SelectAllGradeLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID);
        IEnvelope SelectPreviousTwoGrossSal(string _empCode, string _periodID);
        IEnvelope SelectHouseRentAmountByEmpCode(string _empCode);
        IEnvelope CheckloanAlreadyTaken(string _empcode,string _loantype);
        /// <summary>
        /// This is the only member that takes a DateTime, which is why System is imported.
        /// </summary>
        IEnvelope CheckloanAlreadyTakenTemplate(string _tableName, string _TmpID, string _empID, string _loantype, DateTime _loanDate);
        IEnvelope CheckloanTemplatesbyWFEIDandStatus();
    }//IDBStaffLoan
}//Ns1
