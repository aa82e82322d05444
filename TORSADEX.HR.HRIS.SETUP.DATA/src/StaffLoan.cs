/*
 * Handles staff loan setup data and the look-ups around a loan request, all through four private
 * helpers. Public methods pass a SQL statement with @name placeholders, plus the values in the
 * order those names first appear. Command binds them, Execute runs writes and returns the affected
 * row count, and Query returns the resulting DataSet as the master of a new Envelope. Next returns
 * one more than a column's maximum, and each helper opens its own connection, so no state is
 * shared between calls. The Create methods insert whatever S_NO and ID the schema carries, and the
 * GetMax methods give max plus one for those same columns.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Staff loan setup per payroll loan type: the setup row (SETUP_STAFFLOAN) and its history
    /// (SETUP_STAFFLOAN_HISTORY), the grades that may apply (SETUP_LOAN_APPLICANT) and the limits
    /// per grade (SETUP_LOAN_LIMIT); plus the payroll and workflow look-ups a loan request checks.
    /// Values go as parameters named after their columns.
    /// </summary>
    internal class StaffLoan : IDBStaffLoan
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            StaffLoanSchema _schema = (StaffLoanSchema)_envelope.GetMaster();
            return Execute(Insert("SETUP_STAFFLOAN", "S_NO", "SL_ID", "SL_LOANTYPEID", "SL_APPLICABLEID", "SL_LIMITID", "SL_DATE", "SL_PRODUCT", "SL_DBR", "SL_MARKUP", "PERIOD", "CREATED_BY", "CREATED_WHEN"),
                _schema.S_NO, _schema.SL_ID, _schema.SL_LOANTYPEID, _schema.SL_APPLICABLEID, _schema.SL_LIMITID, _schema.SL_DATE, _schema.SL_PRODUCT, _schema.SL_DBR, _schema.SL_MARKUP,
                _schema.PERIOD, _schema.CREATED_BY, _schema.CREATED_WHEN);
        }

        public int Update(IEnvelope _envelope)
        {
            StaffLoanSchema _schema = (StaffLoanSchema)_envelope.GetMaster();
            // Values follow the order of the @names in the statement, ending with SL_ID for the
            // WHERE clause; S_NO, SL_APPLICABLEID, SL_LIMITID and the CREATED columns keep their
            // stored values.
            return Execute("UPDATE SETUP_STAFFLOAN SET SL_LOANTYPEID = @SL_LOANTYPEID, SL_DATE = @SL_DATE, SL_PRODUCT = @SL_PRODUCT, SL_DBR = @SL_DBR, SL_MARKUP = @SL_MARKUP, PERIOD = @PERIOD, MODIFIED_BY = @MODIFIED_BY, MODIFIED_WHEN = @MODIFIED_WHEN WHERE SL_ID = @SL_ID",
                _schema.SL_LOANTYPEID, _schema.SL_DATE, _schema.SL_PRODUCT, _schema.SL_DBR, _schema.SL_MARKUP, _schema.PERIOD, _schema.MODIFIED_BY, _schema.MODIFIED_WHEN, _schema.SL_ID);
        }

        /// <summary>
        /// The master is the SL_ID of the setup row.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            // Convert.ToInt32 accepts an int or a numeric string as master and binds an Int32; a
            // null master converts to 0, and a non-numeric string throws FormatException.
            return Execute("DELETE FROM SETUP_STAFFLOAN WHERE SL_ID = @SL_ID", Convert.ToInt32(_envelope.GetMaster()));
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master is converted as in Delete; the returned DataSet's first table holds the
            // matching row or none.
            return Query("SELECT * FROM SETUP_STAFFLOAN WHERE SL_ID = @SL_ID", Convert.ToInt32(_envelope.GetMaster()));
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            return Query("SELECT * FROM SETUP_STAFFLOAN ORDER BY SL_ID");
        }

        #endregion

        #region Numbering

        /// <summary>
        /// Each GetMax method returns the next number for its column through Next: one above the
        /// current maximum, or 1 for an empty table.
        /// </summary>
        public int GetMaxID() { return Next("SELECT MAX(SL_ID) FROM SETUP_STAFFLOAN"); }
        public int GetMaxSNO() { return Next("SELECT MAX(S_NO) FROM SETUP_STAFFLOAN"); }
        public int GetMaxSNOHistory() { return Next("SELECT MAX(S_NO) FROM SETUP_STAFFLOAN_HISTORY"); }
        public int GetMaxIDApplicable() { return Next("SELECT MAX(LA_ID) FROM SETUP_LOAN_APPLICANT"); }
        public int GetMaxSNOApplicable() { return Next("SELECT MAX(S_NO) FROM SETUP_LOAN_APPLICANT"); }
        public int GetMaxIDLoanLimit() { return Next("SELECT MAX(LGW_ID) FROM SETUP_LOAN_LIMIT"); }
        public int GetMaxSNOLoanLimit() { return Next("SELECT MAX(S_NO) FROM SETUP_LOAN_LIMIT"); }

        #endregion

        public int CreateHistory(IEnvelope _envelope)
        {
            StaffLoanHistorySchema _schema = (StaffLoanHistorySchema)_envelope.GetMaster();
            // Thirteen columns and values in the same order; SLH_ACTION is the column added beyond
            // those of SETUP_STAFFLOAN.
            return Execute(Insert("SETUP_STAFFLOAN_HISTORY", "S_NO", "SLH_ID", "SLH_LOANTYPEID", "SLH_APPLICABLEID", "SLH_LIMITID", "SLH_DATE", "SLH_PRODUCT", "SLH_DBR", "SLH_MARKUP", "SLH_ACTION", "PERIOD", "CREATED_BY", "CREATED_WHEN"),
                _schema.S_NO, _schema.SLH_ID, _schema.SLH_LOANTYPEID, _schema.SLH_APPLICABLEID, _schema.SLH_LIMITID, _schema.SLH_DATE, _schema.SLH_PRODUCT, _schema.SLH_DBR, _schema.SLH_MARKUP,
                _schema.SLH_ACTION, _schema.PERIOD, _schema.CREATED_BY, _schema.CREATED_WHEN);
        }

        public int CreateApplicant(IEnvelope _envelope)
        {
            LoanApplicantSchema _schema = (LoanApplicantSchema)_envelope.GetMaster();
            return Execute(Insert("SETUP_LOAN_APPLICANT", "S_NO", "LA_ID", "SL_LOANTYPEID", "GradeID", "PERIOD", "CREATED_BY", "CREATED_WHEN"),
                _schema.S_NO, _schema.LA_ID, _schema.SL_LOANTYPEID, _schema.GradeID, _schema.PERIOD, _schema.CREATED_BY, _schema.CREATED_WHEN);
        }

        public int CreateLoanLimit(IEnvelope _envelope)
        {
            LoanLimitSchema _schema = (LoanLimitSchema)_envelope.GetMaster();
            return Execute(Insert("SETUP_LOAN_LIMIT", "S_NO", "LGW_ID", "SL_LOANTYPEID", "GradeID", "LGW_Equals", "LGW_Amount", "PERIOD", "CREATED_BY", "CREATED_WHEN"),
                _schema.S_NO, _schema.LGW_ID, _schema.SL_LOANTYPEID, _schema.GradeID, _schema.LGW_Equals, _schema.LGW_Amount, _schema.PERIOD, _schema.CREATED_BY, _schema.CREATED_WHEN);
        }

        public IEnvelope SelectLoanbyLoanTypeID(string _LoanTypeID)
        {
            return Query("SELECT * FROM SETUP_STAFFLOAN WHERE SL_LOANTYPEID = @SL_LOANTYPEID", _LoanTypeID);
        }

        public IEnvelope SelectLimitByLoanTypeID(string _LoanTypeID)
        {
            return Query("SELECT * FROM SETUP_LOAN_LIMIT WHERE SL_LOANTYPEID = @SL_LOANTYPEID ORDER BY S_NO", _LoanTypeID);
        }

        /// <summary>
        /// The master is a LoanLimitSchema; every limit of its loan type goes.
        /// </summary>
        public int DeleteLoanLimitByLoanTypeID(IEnvelope _envelope)
        {
            return Execute("DELETE FROM SETUP_LOAN_LIMIT WHERE SL_LOANTYPEID = @SL_LOANTYPEID", ((LoanLimitSchema)_envelope.GetMaster()).SL_LOANTYPEID);
        }

        /// <summary>
        /// The master is a LoanApplicantSchema; every applicable grade of its loan type goes.
        /// </summary>
        public int DeleteApplicantByLoanTypeID(IEnvelope _envelope)
        {
            return Execute("DELETE FROM SETUP_LOAN_APPLICANT WHERE SL_LOANTYPEID = @SL_LOANTYPEID", ((LoanApplicantSchema)_envelope.GetMaster()).SL_LOANTYPEID);
        }

        public IEnvelope SelectLoanApplicantbyLoantypeID(string _loanTypeID)
        {
            return Query("SELECT * FROM SETUP_LOAN_APPLICANT WHERE SL_LOANTYPEID = @SL_LOANTYPEID ORDER BY S_NO", _loanTypeID);
        }

        public bool CheckLoanByLoanTypeID(string _loanTypeID)
        {
            // True when the loan-type query returns at least one SETUP_STAFFLOAN row; the rows
            // themselves are not kept.
            return ((DataSet)SelectLoanbyLoanTypeID(_loanTypeID).GetMaster()).Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// The payroll's loan types (loan_title_setup) as ID and Title, for the setup screen.
        /// </summary>
        public IEnvelope SelectLoanTypeFromPayrollSetup()
        {
            return Query("SELECT lt_sloan_type AS ID, lt_sloan_description AS Title FROM loan_title_setup ORDER BY lt_sloan_description");
        }

        /// <summary>
        /// The payroll's loan types that have a staff loan setup, for the request templates.
        /// </summary>
        public IEnvelope SelectLoanTypeFromPayrollSetupTemplate()
        {
            // The aliases ID and Title match those of SelectLoanTypeFromPayrollSetup, so both
            // results have the same columns.
            return Query("SELECT lt_sloan_type AS ID, lt_sloan_description AS Title FROM loan_title_setup WHERE lt_sloan_type IN (SELECT SL_LOANTYPEID FROM SETUP_STAFFLOAN) ORDER BY lt_sloan_description");
        }

        public IEnvelope SelectLoanTitleByLoanTypeIDPayroll(string _LoanTypeID)
        {
            return Query("SELECT lt_sloan_type, lt_sloan_description FROM loan_title_setup WHERE lt_sloan_type = @lt_sloan_type", _LoanTypeID);
        }

        /// <summary>
        /// The employee with the grade and period of the latest placement and the gender title.
        /// </summary>
        public IEnvelope SelectActiveEmployeesbyEmpID(string _EmpID)
        {
            // The inner join drops an employee with no placement, and the left join keeps one with
            // no gender row, leaving GEN_TITLE null. Several placements sharing the latest
            // PL_PERIOD give one row each.
            return Query(@"SELECT EMP.*, PL.PL_PERIOD, PL.PL_GRADE, GEN.GEN_TITLE FROM SETUP_EMPLOYEE EMP
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT PL ON PL.EMP_ID = EMP.EMP_ID
                        LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON GEN.GEN_ID = EMP.GEN_ID
                        WHERE EMP.EMP_ID = @EMP_ID AND PL.PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID = EMP.EMP_ID)", _EmpID);
        }

        public IEnvelope SelectApplicantbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID)
        {
            // The two values bind to @SL_LOANTYPEID and @GradeID in that order, both as strings.
            return Query("SELECT * FROM SETUP_LOAN_APPLICANT WHERE SL_LOANTYPEID = @SL_LOANTYPEID AND GradeID = @GradeID", _LoanTypeID, _GradeID);
        }

        public IEnvelope SelectLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID)
        {
            return Query("SELECT * FROM SETUP_LOAN_LIMIT WHERE SL_LOANTYPEID = @SL_LOANTYPEID AND GradeID = @GradeID", _LoanTypeID, _GradeID);
        }

        /// <summary>
        /// The payroll default value kept under the given key (RETIREMENT_AGE, RETIREMENT_AGE_FEMAIL).
        /// </summary>
        public IEnvelope SelectRetirementAgeByGenderPayroll(string _desc)
        {
            return Query("SELECT PDV_DESC, PDV_VALUE FROM pr_default_values WHERE PDV_DESC = @PDV_DESC", _desc);
        }

        /// <summary>
        /// The limits kept for all grades, under the grade ID the caller gives for them ("0").
        /// </summary>
        public IEnvelope SelectAllGradeLimitbyLoanTypeIDandGradeID(string _LoanTypeID, string _GradeID)
        {
            // Passes its arguments unchanged to SelectLimitbyLoanTypeIDandGradeID; the all-grades
            // meaning comes only from the grade ID the caller gives.
            return SelectLimitbyLoanTypeIDandGradeID(_LoanTypeID, _GradeID);
        }

        /// <summary>
        /// The gross salary of the two months before the period.
        /// </summary>
        public IEnvelope SelectPreviousTwoGrossSal(string _empCode, string _periodID)
        {
            // The period is converted to int so it binds as Int32; a null period becomes 0, and a
            // non-numeric one throws FormatException. TOP 2 with descending order picks the two
            // latest earlier periods: for period 10 with salaries in 7, 8 and 9, rows 9 and 8 come
            // back, and fewer rows come back when fewer exist.
            return Query("SELECT TOP 2 sm_iperiod, sm_decgross FROM sal_master WHERE sm_semployee = @sm_semployee AND sm_iperiod < @sm_iperiod ORDER BY sm_iperiod DESC", _empCode, Convert.ToInt32(_periodID));
        }

        /// <summary>
        /// The fixed house rent of the employee's latest salary.
        /// </summary>
        public IEnvelope SelectHouseRentAmountByEmpCode(string _empCode)
        {
            // The subquery takes the employee's latest period over all sal_detail rows, not only
            // house rent ones. If that period has no payment described as House Rent, the result
            // is empty.
            return Query(@"SELECT SD.DT_DECFIXED FROM sal_detail SD INNER JOIN SETUP_PAYMENT PAY ON PAY.PAY_CODE = SD.dt_spayment
                        WHERE SD.dt_semployee = @dt_semployee AND PAY.PAY_DESCRIPTION LIKE 'House Rent%'
                        AND SD.dt_iperiod = (SELECT MAX(dt_iperiod) FROM sal_detail WHERE dt_semployee = SD.dt_semployee)", _empCode);
        }

        /// <summary>
        /// The loans of the type that the employee holds in the payroll (loan_master).
        /// </summary>
        public IEnvelope CheckloanAlreadyTaken(string _empcode, string _loantype)
        {
            // Returns the matching rows rather than a flag; an empty first table means no such
            // loan is held.
            return Query("SELECT * FROM loan_master WHERE lm_semployee = @lm_semployee AND lm_sloan_type = @lm_sloan_type", _empcode, _loantype);
        }

        /// <summary>
        /// The employee's requests of the loan type in the template's request table, not cancelled
        /// and applied for on or before the date.
        /// </summary>
        public IEnvelope CheckloanAlreadyTakenTemplate(string _tableName, string _TmpID, string _empID, string _loantype, DateTime _loanDate)
        {
            // A table name cannot be bound as a parameter, so _tableName goes into the text as
            // given. The four values bind to @TMP_ID, @EMP_ID, @FLD_LOAN_TYPE and
            // @FLD_LOAN_APPDATE in that order, with the date as DbType.DateTime. A NULL or 0
            // FLD_REQ_CANCEL counts as not cancelled.
            return Query("SELECT TMP_ID, FLD_SEQUENCENO FROM " + _tableName + @" WHERE TMP_ID = @TMP_ID AND EMP_ID = @EMP_ID AND FLD_LOAN_TYPE = @FLD_LOAN_TYPE
                        AND (FLD_REQ_CANCEL IS NULL OR FLD_REQ_CANCEL = 0) AND FLD_LOAN_APPDATE <= @FLD_LOAN_APPDATE", _TmpID, _empID, _loantype, _loanDate);
        }

        /// <summary>
        /// The active templates of the loan workflow entity (WFE_ID 9), with their request tables.
        /// </summary>
        public IEnvelope CheckloanTemplatesbyWFEIDandStatus()
        {
            // With no values passed and no @names in the text, Command adds no parameters.
            return Query(@"SELECT WF_TEMPLATE.TMP_ID, WF_TEMPLATE.TMP_NAME, WF_TEMPLATE.TMP_TABLENAME, WF_TEMPLATE.TMP_TABLECREATED
                        FROM WF_TEMPLATE INNER JOIN SETUP_WF ON WF_TEMPLATE.WF_ID = SETUP_WF.WF_ID
                        WHERE SETUP_WF.WFE_ID = '9' AND WF_TEMPLATE.TMP_ACTIVE = 'Y'");
        }

        private static string Insert(string _table, params string[] _columns)
        {
            return "INSERT INTO " + _table + " (" + string.Join(", ", _columns) + ") VALUES (@" + string.Join(", @", _columns) + ")";
        }

        /// <summary>
        /// Binds the values, in order, to the @names of the statement, each name once.
        /// </summary>
        private static DbCommand Command(Database _database, string _query, object[] _values)
        {
            DbCommand _command = _database.GetSqlStringCommand(_query);
            System.Collections.Generic.List<string> _names = new System.Collections.Generic.List<string>();
            // Names are collected in order of first appearance, with repeats skipped. For "a = @A
            // OR b = @A AND c = @C" the list is @A, @C, and two values are expected.
            foreach (System.Text.RegularExpressions.Match _match in System.Text.RegularExpressions.Regex.Matches(_query, @"@\w+"))
                if (!_names.Contains(_match.Value)) _names.Add(_match.Value);
            // Values pair with names by position. More values than names throws
            // ArgumentOutOfRangeException at _names[i], and fewer leave the later names without a
            // parameter.
            for (int i = 0; i < _values.Length; i++)
                _database.AddInParameter(_command, _names[i].Substring(1), _values[i] is DateTime ? DbType.DateTime : (_values[i] is int ? DbType.Int32 : (_values[i] is decimal ? DbType.Decimal : DbType.String)), _values[i]);
            return _command;
        }

        private static int Execute(string _query, params object[] _values)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The command is built on the same Database instance that runs it.
            return _database.ExecuteNonQuery(Command(_database, _query, _values));
        }

        private static IEnvelope Query(string _query, params object[] _values)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _response = new Envelope();
            // The master is the whole DataSet, with the results in its first table.
            _response.SetMaster(_database.ExecuteDataSet(Command(_database, _query, _values)));
            return _response;
        }

        private static int Next(string _query)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            object _result = _database.ExecuteScalar(CommandType.Text, _query);
            // MAX over no rows gives NULL, read back as DBNull and treated like null, so an empty
            // table yields 1; a maximum of 41 yields 42.
            return (_result == null || _result == DBNull.Value ? 0 : Convert.ToInt32(_result)) + 1;
        }
    }
}
