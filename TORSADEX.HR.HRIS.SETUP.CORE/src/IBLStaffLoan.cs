/*
 * Extends IBLOperations for staff-loan setup across the loan, its history, its applicants and its
 * limits. Each of these has an int maximum-number query, and the history, applicant and limit sets
 * have their own inserts. Applicants and limits can also be deleted through envelopes. Reads fetch
 * by loan type, by loan type together with grade, and from payroll-side setup, and they gather
 * employee figures such as earlier gross salaries and house rent. CheckLoanByLoanTypeID returns
 * bool, and two further checks look for a loan already taken.
 */
using System;

using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLStaffLoan : IBLOperations
    {
        int GetMaxID();
        int GetMaxSNO();
        int GetMaxSNOHistory();
        int GetMaxIDApplicable();
        int GetMaxSNOApplicable();
        int GetMaxIDLoanLimit();
        int GetMaxSNOLoanLimit();

        int InsertHistory(IEnvelope _envelope);
        int InsertApplicant(IEnvelope _envelope);
        int InsertLoanLimit(IEnvelope _envelope);

        IEnvelope GetLoanbyLoanTypeID(string _LoanTypeID);
        IEnvelope GetLimitByLoanTypeID(string _LoanTypeID);
        int DeleteLoanLimitByLoanTypeID(IEnvelope _envelope);
        int DeleteApplicantByLoanTypeID(IEnvelope _envelope);

        IEnvelope GetLoanApplicantbyLoantypeID(string _loanTypeID);

        bool CheckLoanByLoanTypeID(string _loanTypeID);

        IEnvelope GetLoanTypeFromPayrollSetup();

        IEnvelope GetLoanTypeFromPayrollSetupTemplate();

        IEnvelope GetLoanTitleByLoanTypeIDPayroll(string _LoanTypeID);
        IEnvelope GetActiveEmployeesbyEmpID(string _EmpID);


        IEnvelope GetApplicantbyLoanTypeIDandGradeID(string _LoanTypeID,string _GradeID);


        IEnvelope GetLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID);

        IEnvelope GetRetirementAgeByGenderPayroll(string _desc);

        IEnvelope GetAllGradeLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID);

        IEnvelope GetPreviousTwoGrossSal(string _empCode, string _periodID);

        IEnvelope GetHouseRentAmountByEmpCode(string _empCode);

        IEnvelope CheckloanAlreadyTaken(string _empcode, string _loantype);

        /// <summary>
        /// Unlike CheckloanAlreadyTaken, which takes only an employee code and a loan type, this
        /// variant also takes a table name, a template id and a DateTime for the loan date.
        /// </summary>
        IEnvelope CheckloanAlreadyTakenTemplate(string _tableName, string _TmpID, string _empID, string _loantype, DateTime _loanDate);

        IEnvelope CheckloanTemplatesbyWFEIDandStatus();
    }
}
