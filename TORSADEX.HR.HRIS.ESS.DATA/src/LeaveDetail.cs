/*
 * Reads and writes leave records and attendance rows through the Enterprise Library Database
 * abstraction. Each public method creates its own Database from the default configuration, builds
 * SQL text, and runs it. Most scalar inputs go through AddParameter, which registers a string
 * parameter on the command and returns the placeholder that gets spliced into the text. Dates are
 * written into the text as literals, either through GlobalVariableClass.SetDateFormat or through a
 * format chosen by the provider factory's type name. Reads return their DataSet as the master of a
 * new Envelope, and writes return the affected row count. No state is kept between calls.
 */
#region USING DIRECTIVES

using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Data.OracleClient;
using System.Data.SqlClient;

#endregion

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Holds no fields, so every call is independent and opens its own Database and command.
    /// Callers reach it through IDBLeaveDetail, so the interface members that throw
    /// NotSupportedException are part of the contract. Only Create, Update and the named query and
    /// delete methods do work.
    /// </summary>
    internal class LeaveDetail : IDBLeaveDetail
    {
        #region ICRUDOperations Members

        /// <summary>
        /// This interface is not implemented in this class .
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Activate(IEnvelope _envelope)
        {
            // Any caller going through the generic interface gets this exception, so leave rows
            // have no activation flag to toggle here.
            throw new NotSupportedException();
        }

        /// <summary>
        /// This interface is not implemented in this class.
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Deactivate(IEnvelope _envelope)
        {
            // Like Activate, this always throws, so callers must not treat deactivation as a soft
            // delete for leave detail rows.
            throw new NotSupportedException();
        }
        #endregion

        #region Parameter Helper
        /// <summary>
        /// Adds a text parameter to the command and returns its name for use in the query.
        /// </summary>
        /// <param name="_db"></param>
        /// <param name="_command"></param>
        /// <param name="_name"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        private static string AddParameter(Database _db, DbCommand _command, string _name, object _value)
        {
            // Every value is sent as DbType.String after conversion with the invariant culture, so
            // the database does any numeric conversion. For example, a decimal 12.5 is sent as
            // "12.5" even when the thread culture would write "12,5". The parameter name must be
            // unique within one command, which is why callers use names like w_semployee or
            // p_empcode2 when the same value appears twice.
            _db.AddInParameter(_command, _name, DbType.String, Convert.ToString(_value, CultureInfo.InvariantCulture));
            // BuildParameterName adds the provider's prefix, such as @ for SQL Server. The
            // returned string is the placeholder that callers splice into the SQL text, so the
            // text and the parameter collection stay in step.
            return _db.BuildParameterName(_name);
        }
        #endregion

        #region Create Method
        /// <summary>
        /// This will create a leave detail record
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            // A fresh Database is made from the default configuration on every call, so no
            // connection or transaction is shared with other methods here.
            Database _db = DatabaseFactory.CreateDatabase();
            // The envelope's master must be a LeaveDetailSchema, or the cast throws
            // InvalidCastException before any SQL is built.
            LeaveDetailSchema _schrecord = (LeaveDetailSchema)_envelope.GetMaster();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            string _query = string.Empty;
            // The column list here and the values appended below are matched by position. Adding
            // or moving a column means adding or moving its value at the same place, or values
            // land in the wrong columns.
            _query += " INSERT INTO leave_detail(ld_semployee, ld_iperiod, ld_sleave_type, ld_ileave_year, ld_icashed_leaves, ld_decrate_per_day, ld_decamount, ";
            _query += " ld_ileave_calc_period, ld_iexclude_salary, ld_ipayment_type, ld_sbank_branch, ld_smisc_number, ld_datepayment, ld_decJoin_Fset_LWP, ld_ileave) VALUES (";
            _query += AddParameter(_db, _command, "ld_semployee", _schrecord.ld_semployee) + ",";
            _query += AddParameter(_db, _command, "ld_iperiod", _schrecord.ld_iperiod) + ",";
            _query += AddParameter(_db, _command, "ld_sleave_type", _schrecord.ld_sleave_type) + ",";
            _query += AddParameter(_db, _command, "ld_ileave_year", _schrecord.ld_ileave_year) + ",";
            _query += AddParameter(_db, _command, "ld_icashed_leaves", _schrecord.ld_icashed_leaves) + ",";
            _query += AddParameter(_db, _command, "ld_decrate_per_day", _schrecord.ld_decrate_per_day) + ",";
            _query += AddParameter(_db, _command, "ld_decamount", _schrecord.ld_decamount) + ",";
            _query += AddParameter(_db, _command, "ld_ileave_calc_period", _schrecord.ld_ileave_calc_period) + ",";
            _query += AddParameter(_db, _command, "ld_iexclude_salary", _schrecord.ld_iexclude_salary) + ",";
            _query += AddParameter(_db, _command, "ld_ipayment_type", _schrecord.ld_ipayment_type) + ",";
            _query += AddParameter(_db, _command, "ld_sbank_branch", _schrecord.ld_sbank_branch) + ",";
            _query += AddParameter(_db, _command, "ld_smisc_number", _schrecord.ld_smisc_number) + ",";
            // The payment date is spliced in as the literal text SetDateFormat returns, not as a
            // parameter. It still has to sit in the thirteenth value slot to match ld_datepayment
            // in the column list.
            _query += GlobalVariableClass.SetDateFormat(_schrecord.ld_datepayment, _db) +",";
            _query += AddParameter(_db, _command, "ld_decJoin_Fset_LWP", _schrecord.ld_decJoin_Fset_LWP) + ",";
            // The closing parenthesis ends the VALUES list, giving fifteen values for the fifteen
            // columns named above.
            _query += AddParameter(_db, _command, "ld_ileave", _schrecord.ld_ileave) + ")";
            _command.CommandText = _query;
            // Returns the number of inserted rows, which is one when the insert succeeds. Database
            // errors such as a duplicate key surface as exceptions from ExecuteNonQuery.
            return _db.ExecuteNonQuery(_command);
        }
        #endregion

        #region Update Method
        /// <summary>
        /// This will update the selected record
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            // A StringBuilder collects the SET list, and every AddParameter call registers its
            // parameter on the same command as it appends.
            System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();

            // Same cast rule as Create: the master must be a LeaveDetailSchema.
            LeaveDetailSchema _schrecord = (LeaveDetailSchema)_envelope.GetMaster();
            sbQuery.Append(" UPDATE leave_detail SET ");
            // The SET list uses the ld_ parameter names. The WHERE clause below therefore binds
            // the same key values again under w_ names, because one command cannot hold two
            // parameters with the same name.
            sbQuery.Append(" ld_semployee = " + AddParameter(_db, _command, "ld_semployee", _schrecord.ld_semployee) + ",");
            sbQuery.Append(" ld_iperiod = " + AddParameter(_db, _command, "ld_iperiod", _schrecord.ld_iperiod) + ",");
            sbQuery.Append(" ld_sleave_type = " + AddParameter(_db, _command, "ld_sleave_type", _schrecord.ld_sleave_type) + ",");
            sbQuery.Append(" ld_ileave_year = " + AddParameter(_db, _command, "ld_ileave_year", _schrecord.ld_ileave_year) + ",");
            sbQuery.Append(" ld_icashed_leaves = " + AddParameter(_db, _command, "ld_icashed_leaves", _schrecord.ld_icashed_leaves) + ",");
            sbQuery.Append(" ld_decrate_per_day = " + AddParameter(_db, _command, "ld_decrate_per_day", _schrecord.ld_decrate_per_day) + ",");
            sbQuery.Append(" ld_decamount = " + AddParameter(_db, _command, "ld_decamount", _schrecord.ld_decamount) + ",");
            sbQuery.Append(" ld_ileave_calc_period = " + AddParameter(_db, _command, "ld_ileave_calc_period", _schrecord.ld_ileave_calc_period) + ",");
            sbQuery.Append(" ld_iexclude_salary = " + AddParameter(_db, _command, "ld_iexclude_salary", _schrecord.ld_iexclude_salary) + ",");
            sbQuery.Append(" ld_ipayment_type = " + AddParameter(_db, _command, "ld_ipayment_type", _schrecord.ld_ipayment_type) + ",");
            sbQuery.Append(" ld_sbank_branch = " + AddParameter(_db, _command, "ld_sbank_branch", _schrecord.ld_sbank_branch) + ",");
            sbQuery.Append(" ld_smisc_number = " + AddParameter(_db, _command, "ld_smisc_number", _schrecord.ld_smisc_number) + ",");
            // As in Create, the payment date goes in as literal text from SetDateFormat rather
            // than as a bound parameter.
            sbQuery.Append(" ld_datepayment = " + GlobalVariableClass.SetDateFormat(_schrecord.ld_datepayment, _db) + ",");
            sbQuery.Append(" ld_decJoin_Fset_LWP = " + AddParameter(_db, _command, "ld_decJoin_Fset_LWP", _schrecord.ld_decJoin_Fset_LWP) + ",");
            sbQuery.Append(" ld_ileave = " + AddParameter(_db, _command, "ld_ileave", _schrecord.ld_ileave));
            // Rows are matched on employee, period, leave year and leave type, taken from the same
            // schema record. A row is found only when those four key fields already hold these
            // values, and the SET assigns the same values back to them.
            sbQuery.Append(" WHERE ld_semployee = " + AddParameter(_db, _command, "w_semployee", _schrecord.ld_semployee));
            sbQuery.Append(" AND ld_iperiod = " + AddParameter(_db, _command, "w_iperiod", _schrecord.ld_iperiod));
            sbQuery.Append(" AND ld_ileave_year = " + AddParameter(_db, _command, "w_ileave_year", _schrecord.ld_ileave_year));
            sbQuery.Append(" AND ld_sleave_type = " + AddParameter(_db, _command, "w_sleave_type", _schrecord.ld_sleave_type));
            _command.CommandText = sbQuery.ToString();
            // Returns the count of updated rows. Zero means no row matched the four-part key, and
            // the call does not throw in that case.
            return _db.ExecuteNonQuery(_command);
        }
        #endregion

        #region Check Leave Detail
        /// <summary>
        /// This will check the selected employee and period , year is already calcualted or not.
        /// </summary>
        /// <param name="_empcode"></param>
        /// <param name="_period"></param>
        /// <param name="_year"></param>
        /// <returns></returns>
        public IEnvelope check_leave_detail(string _empcode, string _period, string _year, string _leavetype)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            // Employee, period, year and leave type are all bound as parameters. Any returned row
            // means leave detail already exists for that combination, and an empty table means
            // none has been stored.
            _command.CommandText = "SELECT * FROM leave_detail WHERE ld_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode) + " AND ld_iperiod = " + AddParameter(_db, _command, "p_period", _period) + " AND ld_ileave_year = " + AddParameter(_db, _command, "p_year", _year) + " AND ld_sleave_type = " + AddParameter(_db, _command, "p_leavetype", _leavetype);
            DataSet ds = _db.ExecuteDataSet(_command);
            // The DataSet is handed back as the envelope's master, so callers read the first
            // table's rows to decide.
            TORSADEX.HR.HRIS.CORE.IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(ds);
            return _iresponse;
        }
        #endregion

        #region Check Leave Detail

        /// <summary>
        /// This method returns the no of leaves taken based on employee code between form dates.
        /// </summary>
        /// <param name="_empcode"></param>
        /// <param name="startDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate, DateTime EndDate)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            // Counts leave form rows per leave type for one employee, where the applied-from date
            // falls inside the range. BETWEEN includes both endpoints. The dates are spliced in as
            // literals from SetDateFormat, and only the employee code is a parameter. Each result
            // row holds the employee, a leave type and NoOfLeaves, which is the number of form
            // rows of that type, not a sum of days.
            _command.CommandText = "select lfd_semployee, lfd_sleave_type ,  count(lfd_sleave_type) as NoOfLeaves from leave_form_detail WHERE lfd_dateapplied_from between " + GlobalVariableClass.SetDateFormat(startDate,_db) + " AND " + GlobalVariableClass.SetDateFormat(EndDate,_db) + " AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode) + "  GROUP BY lfd_semployee, lfd_sleave_type";
            DataSet ds = _db.ExecuteDataSet(_command);
            
            // Types that have no forms in the range are absent from the result rather than shown
            // with a count of zero.
            TORSADEX.HR.HRIS.CORE.IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(ds);
            return _iresponse;
        }

        /// <summary>
        /// This method returns the no of leaves taken based on employee code between form dates.
        /// </summary>
        /// <param name="_empcode"></param>
        /// <param name="startDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public IEnvelope check_leave_Form_detail(string _empcode, DateTime startDate, DateTime EndDate, DateTime _StartingDateFrom)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            string StrSelectCommand = string.Empty;


            // The provider is chosen by checking the factory's type name. Only factories whose
            // names contain OracleClient or SqlClient get a statement built here.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The scalar subquery tags each form row with the CLP_ID of the calendar period
                // whose start and end dates enclose its applied-from date. If two periods overlap
                // that date, the subquery returns more than one row and the database raises an
                // error.
                StrSelectCommand = @" select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between " + GlobalVariableClass.SetDateFormat(startDate, _db) + " AND " + GlobalVariableClass.SetDateFormat(EndDate, _db) + @" AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode);
                // The second half covers _StartingDateFrom through startDate. startDate is
                // included in both ranges, and UNION without ALL removes rows that are exactly
                // identical, so a form applied on startDate appears once. The employee code is
                // bound again as p_empcode2 because the first half already uses p_empcode.
                StrSelectCommand = StrSelectCommand + @" Union select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between " + GlobalVariableClass.SetDateFormat(_StartingDateFrom, _db) + " AND " + GlobalVariableClass.SetDateFormat(startDate, _db) + @" AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode2", _empcode);
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // The SQL Server branch builds the same two-range union, but writes the dates as
                // quoted text with a four-digit year, two-digit month and two-digit day instead of
                // using SetDateFormat.
                StrSelectCommand = @" select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between '" + startDate.ToString("yyyy-MM-dd") + "' AND '" + EndDate.ToString("yyyy-MM-dd") + @"' AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode);
                StrSelectCommand = StrSelectCommand + @" Union select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between '" + _StartingDateFrom.ToString("yyyy-MM-dd") + "' AND '" + startDate.ToString("yyyy-MM-dd") + "' AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode2", _empcode);
            }
            
            // The command text holds placeholders from AddParameter, so the command carries both
            // employee-code parameters when it runs.
            _command.CommandText = StrSelectCommand;
            DataSet ds = _db.ExecuteDataSet(_command);

            TORSADEX.HR.HRIS.CORE.IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(ds);
            return _iresponse;
        }

        /// <summary>
        /// This method returns the no of leaves taken based on employee code between form dates.
        /// </summary>
        /// <param name="_empcode"></param>
        /// <param name="startDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public IEnvelope check_leave_Form_details(string _empcode,string _leavetype, DateTime startDate, DateTime EndDate, DateTime _StartingDateFrom)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            string StrSelectCommand = string.Empty;


            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Same two-range union as the overload above, narrowed to one leave type. The type
                // is bound as p_leavetype here and as p_leavetype2 in the second half, so that
                // each placeholder has its own parameter.
                StrSelectCommand = @" select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between " + GlobalVariableClass.SetDateFormat(startDate, _db) + " AND " + GlobalVariableClass.SetDateFormat(EndDate, _db) + @" AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode) + " AND LFD_SLEAVE_TYPE = " + AddParameter(_db, _command, "p_leavetype", _leavetype);
                // The earlier range again ends at startDate inclusive, and UNION collapses
                // identical rows that both halves return.
                StrSelectCommand = StrSelectCommand + @" Union select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between " + GlobalVariableClass.SetDateFormat(_StartingDateFrom, _db) + " AND " + GlobalVariableClass.SetDateFormat(startDate, _db) + @" AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode2", _empcode) + " AND LFD_SLEAVE_TYPE = " + AddParameter(_db, _command, "p_leavetype2", _leavetype);
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SQL Server variant with quoted text dates. The leave type filter is applied in
                // both halves, just as in the Oracle branch.
                StrSelectCommand = @" select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between '" + startDate.ToString("yyyy-MM-dd") + "' AND '" + EndDate.ToString("yyyy-MM-dd") + @"' AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode) + " AND LFD_SLEAVE_TYPE = " + AddParameter(_db, _command, "p_leavetype", _leavetype);
                StrSelectCommand = StrSelectCommand + @" Union select leave_form_detail.* ,(select CLP_ID from SETUP_CALENDER_PERIOD
                                where leave_form_detail.lfd_dateapplied_from between CLP_DATESTART and  CLP_DATEEND ) as PeriodID
                                from leave_form_detail WHERE lfd_dateapplied_from 
                                between '" + _StartingDateFrom.ToString("yyyy-MM-dd") + "' AND '" + startDate.ToString("yyyy-MM-dd") + "' AND lfd_semployee = " + AddParameter(_db, _command, "p_empcode2", _empcode) + " AND LFD_SLEAVE_TYPE = " + AddParameter(_db, _command, "p_leavetype2", _leavetype);
            }
            
            // Runs the union and wraps the full leave_form_detail rows, plus the computed PeriodID
            // column, in the envelope.
            _command.CommandText = StrSelectCommand;
            DataSet ds = _db.ExecuteDataSet(_command);

            TORSADEX.HR.HRIS.CORE.IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(ds);
            return _iresponse;
        }
        
        #endregion

        #region Delete Method
        /// <summary>
        /// This interface is not implemented in this class.
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // The envelope form of delete always throws, so callers must use DeleteLeaveDetail or
            // DeleteLeaveDetails with explicit key values.
            throw new NotSupportedException();
        }

        /// <summary>
        /// This will delete Leave detail  based on employee code , period , leave year
        /// </summary>
        /// <param name="_empcode"></param>
        /// <param name="_period"></param>
        /// <param name="_year"></param>
        /// <returns></returns>
        public int DeleteLeaveDetail(string _empcode, string _period, string _year)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            // With no leave type filter, this removes every leave type's row for that employee,
            // period and year. It returns how many rows were deleted, which is zero when nothing
            // matched.
            _command.CommandText = "DELETE FROM leave_detail WHERE ld_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode) + " AND ld_iperiod = " + AddParameter(_db, _command, "p_period", _period) + " AND ld_ileave_year = " + AddParameter(_db, _command, "p_year", _year);
            return _db.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// This will delete Leave detail  based on employee code , period , leave year
        /// </summary>
        /// <param name="_empcode"></param>
        /// <param name="_period"></param>
        /// <param name="_year"></param>
        /// <returns></returns>
        public int DeleteLeaveDetails(string _empcode, string _period, string _year,string _leavetype)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            // Adds the leave type to the key, so at most the rows for that single type are
            // removed. Other types for the same employee, period and year are kept.
            _command.CommandText = "DELETE FROM leave_detail WHERE ld_semployee = " + AddParameter(_db, _command, "p_empcode", _empcode) + " AND ld_iperiod = " + AddParameter(_db, _command, "p_period", _period) + " AND ld_ileave_year = " + AddParameter(_db, _command, "p_year", _year) + " AND ld_sleave_type = " + AddParameter(_db, _command, "p_leavetype", _leavetype);
            return _db.ExecuteNonQuery(_command);
        }
        #endregion

        #region Select Method

        /// <summary>
        /// This interface is not implemented in this class.
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Always throws, so lookups must go through the named query methods.
            throw new NotSupportedException();
        }

        /// <summary>
        /// This interface is not implemented in this class.
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            // Always throws, and no status filter is applied anywhere in this type.
            throw new NotSupportedException();
        }

        /// <summary>
        /// This Method will select all leaves based on From and To Dates
        /// </summary>
        /// <param name="_empID"></param>
        /// <param name="_startdt"></param>
        /// <param name="_todt"></param>
        /// <returns></returns>
        public IEnvelope SelectByEmpID(string _empID, DateTime _startdt, DateTime _todt)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle receives the dates as TO_DATE calls with the matching yyyy-MM-dd mask, so
                // the text does not depend on the session's date format. BETWEEN includes both end
                // days.
                _query = @"SELECT * FROM SETUP_EMPLOYEE_ATTENDENCE EA 
                     WHERE EA.EMP_ID=" + AddParameter(_db, _command, "p_empid", _empID) + " AND EA_DATE " +
                     "BETWEEN TO_DATE('" + _startdt.ToString("yyyy-MM-dd") + "', 'yyyy-MM-dd') " +
                     "AND TO_DATE('" + _todt.ToString("yyyy-MM-dd") + "', 'yyyy-MM-dd')";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SQL Server receives the dates as unseparated yyyyMMdd text formatted with the
                // invariant culture. SQL Server reads that form the same way under any language
                // setting.
                _query = @"SELECT * FROM SETUP_EMPLOYEE_ATTENDENCE EA 
                     WHERE EA.EMP_ID=" + AddParameter(_db, _command, "p_empid", _empID) + " AND EA_DATE " +
                     "BETWEEN '" + _startdt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' " +
                     "AND '" + _todt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
           
            // For a provider matching neither name, no statement is built, so only the two
            // branches above produce a query.
            _command.CommandText = _query;
            DataSet _Ds = _db.ExecuteDataSet(_command);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }


        /// <summary>
        /// This Method will select all leaves based on Criteria
        /// </summary>
        /// <param name="_empID"></param>
        /// <param name="_cri"></param>
        /// <returns></returns>
        public IEnvelope SelectByEmpID(string _empID, string _cri)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            // _cri is appended directly after "EA_DATE ", so it must supply the rest of a date
            // condition, such as a comparison or a BETWEEN with its bounds. Only the employee id
            // is bound as a parameter.
            _query = @"SELECT * FROM SETUP_EMPLOYEE_ATTENDENCE EA 
                     WHERE EA.EMP_ID=" + AddParameter(_db, _command, "p_empid", _empID) + " AND EA_DATE " + _cri;
            _command.CommandText = _query;
            DataSet _Ds = _db.ExecuteDataSet(_command);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }

        /// <summary>
        /// This Method will select the off days of a period on a date
        /// </summary>
        /// <param name="period"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public IEnvelope CheckOffDays(string period,string date)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            // Both the period and the date string are compared by exact match as parameters. A
            // returned row means that date is listed as an off day for the period, and an empty
            // table means it is not.
            _query = @"SELECT * FROM hr_leave_offday_setup  
                     WHERE lod_period = " + AddParameter(_db, _command, "p_period", period) + " AND lod_offdays = " + AddParameter(_db, _command, "p_date", date);

            _command.CommandText = _query;
            DataSet _Ds = _db.ExecuteDataSet(_command);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }
  
        
        /// <summary>
        /// Select Attendance By Functional TL
        /// </summary>
        /// <param name="_empid"></param>
        /// <param name="_dt"></param>
        /// <returns></returns>
        public IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();

            string _query = string.Empty;

            // Oracle formats EA_IN and EA_OUT with TO_CHAR as 24-hour time text. The other branch
            // returns the raw column values, so callers see different value types depending on the
            // provider.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Returns attendance for employees whose placement names the given id in
                // JBT_ID_FUNC. The correlated MAX(PL_PERIOD) subquery keeps only placement rows
                // from each employee's highest placement period, so older placements do not add
                // their own matches. _dt is appended after "EA_DATE " and must finish that
                // condition.
                _query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                   GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        TO_CHAR(ATTEN.EA_IN,'hh24:mi:ss') as EA_IN,TO_CHAR(ATTEN.EA_OUT,'hh24:mi:ss') as EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= " + AddParameter(_db, _command, "p_empid", _empid) + @"
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + _dt;
            }
            else
            {
                // The else branch covers every provider that is not Oracle. Apart from the time
                // columns, it is the same join and filter.
                _query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                    GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= " + AddParameter(_db, _command, "p_empid", _empid) + @"
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + _dt;
            }

         
            // Only p_empid is bound, and the date condition in _dt is part of the text.
            _command.CommandText = _query;
            DataSet _Ds = _db.ExecuteDataSet(_command);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }


        /// <summary>
        /// Select Attendance By Admin TL
        /// </summary>
        /// <param name="_empid"></param>
        /// <param name="_dt"></param>
        /// <returns></returns>
        public IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();

            // Same shape as the functional query, but it matches the id against JBT_ID_ADMIN. It
            // has no provider branch, so EA_IN and EA_OUT always come back as raw columns.
            _query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                       GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.JBT_ID_ADMIN= " + AddParameter(_db, _command, "p_empid", _empid) + @"
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + _dt;

            _command.CommandText = _query;
            DataSet _Ds = _db.ExecuteDataSet(_command);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }


        /// <summary>
        /// Select Team Attendance By Employee Id as Admin or Functional
        /// </summary>
        /// <param name="_empid"></param>
        /// <param name="_dt"></param>
        /// <returns></returns>
        public IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            // Matches employees whose latest placement names the id as either the functional or
            // the admin lead. The same id is bound twice, as p_empid and p_empid2, so each
            // placeholder has its own parameter. An employee whose placement has the id in both
            // columns still matches the OR once per attendance row.
            _query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                       GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE (PLAC.JBT_ID_FUNC= " + AddParameter(_db, _command, "p_empid", _empid) + @" OR
                        PLAC.JBT_ID_ADMIN= " + AddParameter(_db, _command, "p_empid2", _empid) + @")
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + _dt;

            _command.CommandText = _query;
            DataSet _Ds = _db.ExecuteDataSet(_command);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }

        /// <summary>
        /// Select Attendance By Criteria
        /// </summary>
        /// <param name="_cri"></param>
        /// <returns></returns>
        public IEnvelope SelectTeamAttendaceByCri(string _cri)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            // The Oracle and non-Oracle column lists differ. Only the non-Oracle query returns
            // EA_AvailLeave and EA_WorkingFrom, so callers reading those columns get them only off
            // Oracle.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // _cri is appended after the closing parenthesis of the MAX subquery, so it has to
                // begin with a connective such as AND to form valid SQL. An empty _cri returns
                // every employee's attendance for their latest placement.
                _query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                           GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        to_char(ATTEN.EA_IN,'hh24:mi:ss') as EA_IN,to_char(ATTEN.EA_OUT,'hh24:mi:ss') as EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) " + _cri;
            }
            else
            {
                _query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                            GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_AvailLeave,ATTEN.EA_WorkingFrom,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) " + _cri;
            }           

            // This overload takes raw text and no command object, so no parameters are involved.
            // Every value must already be written into _query.
            DataSet _Ds = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }

        /// <summary>
        /// Select Attendance By Criteria
        /// </summary>
        /// <param name="_cri"></param>
        /// <returns></returns>
        public IEnvelope SelectAttendanceReport(string _cri)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();
         
            // With a criterion the text ends in "WHERE " + _cri, so _cri is a bare condition
            // without a leading AND. A null or empty _cri selects the query with no WHERE clause,
            // which returns all attendance rows.
            if(!string.IsNullOrEmpty(_cri))
            {
                // TotalWorkingMinutes reads the fractional part of EA_WORK_HOURS as minutes. For
                // example, 7.30 gives floor 7 × 60 = 420 plus 0.30 × 100 = 30, for 450 minutes.
                // isnull turns a null hours value into 0.
                _query = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID
                        WHERE " + _cri;
            }
            else
            {
                // Same columns and minutes calculation as the filtered query, without the WHERE
                // clause.
                _query = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID";
            }

            // Runs plain text with no parameters, as in SelectTeamAttendaceByCri.
            DataSet _Ds = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }

        /// <summary>
        /// Select Attendance of all employees
        /// </summary>
        /// <param name="_dt"></param>
        /// <returns></returns>
        public IEnvelope SelectAllEmployeesAttendance(string _dt)
        {
            string _query = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();
            // Covers every employee, limited to each one's highest placement period. _dt follows
            // "EA_DATE " and must complete that condition.
            _query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " +
                       GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + _dt;

            // No parameters are bound, so the date condition exists only as text inside _dt.
            DataSet _Ds = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }

        /// <summary>
        /// Returns the cy_syear of the LEAVES calendar row with the greatest cy_iperiod that does
        /// not exceed the given period. For example, with LEAVES rows at periods 1 and 13, period
        /// 20 yields the year from period 13, and period 5 yields the year from period 1. A period
        /// below every LEAVES row makes the subquery return NULL, so the outer query returns an
        /// empty table. The period is bound as a string parameter, and the year type literal is
        /// fixed in the text.
        /// </summary>
        public IEnvelope GetPeriodforleave( string period)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            string _query = string.Empty;
            _query=@"SELECT gn_calender_year.cy_syear FROM gn_calender_year WHERE gn_calender_year.cy_syear_type = 'LEAVES'
                        AND gn_calender_year.cy_iperiod      = (SELECT MAX(gn_calender_year.cy_iperiod) FROM gn_calender_year
                        WHERE ( gn_calender_year.cy_syear_type = 'LEAVES' ) AND ( gn_calender_year.cy_iperiod     <= " + AddParameter(_db, _command, "p_period", period) + " ))";

            _command.CommandText = _query;
            DataSet _Ds = _db.ExecuteDataSet(_command);
            IEnvelope _iresponse = new Envelope();
            _iresponse.SetMaster(_Ds);
            return _iresponse;
        }
        
        #endregion
    }
}
