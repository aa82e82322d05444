/*
 * Writes leave form rows to leave_form_detail and reads attendance data from
 * SETUP_EMPLOYEE_ATTENDENCE, from the off-day setup table, and from joins with the employee and
 * placement tables. Every method runs SQL text on the default Enterprise Library database. String
 * values are placed in the text after EscapeSql, and dates are formatted per provider or by
 * GlobalVariableClass.SetDateFormat. Several read methods append SQL fragments supplied by the
 * caller unchanged. The provider is detected by searching the factory type name for "OracleClient"
 * or "SqlClient". Reads return the DataSet as the master of a new Envelope.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    partial class LeaveFormDetail : IDBLeaveFormDetail
    {
        /// <summary>
        /// Doubles every single quote so that a value can sit inside a quoted SQL literal; for
        /// example, O'Brien becomes O''Brien. Non-string values go through ToString first. A null
        /// value stays null and concatenates as nothing, which gives ''.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Delete, SelectByID, SelectAll, Activate and Deactivate all throw NotSupportedException;
        /// DeleteLeaveFormDetail is the removal path here.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds one INSERT statement. Oracle uses NVL, and every provider without "OracleClient"
        /// in its name takes the second branch, which uses isnull.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            LeaveFormDetailSchema _schema = (LeaveFormDetailSchema)_envelope.GetMaster();
            string _strSQL = string.Empty;

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSQL = _strSQL + " INSERT INTO leave_form_detail(LFD_SLEAVE_FORM,LFD_SEMPLOYEE,LFD_SLEAVE_TYPE,LFD_SUSER_FORM,LFD_DATEAPPLIED_FROM, LFD_DATEAPPLIED_TO ,LFD_DATESANCTIONED_FROM,LFD_DATESANCTIONED_TO, ";
                // LFD_SLEAVE_FORM is computed inside the statement as the current maximum plus
                // one, or 1 on an empty table. For example, if forms 1 to 7 exist, the new row
                // gets 8.
                _strSQL = _strSQL + " LFD_DECLEAVEMULTIPLE ,LFD_IFUTURE, LFD_ReqApp, LFD_SCOMMENTS) VALUES ((select NVL(max(LFD_SLEAVE_FORM),0) + 1 from leave_form_detail),";
                _strSQL = _strSQL + "'" + EscapeSql(_schema.LFD_SEMPLOYEE) + "',";
                _strSQL = _strSQL + "'" + EscapeSql(_schema.LFD_SLEAVE_TYPE) + "',";
                // LFD_SUSER_FORM is numbered the same way from its own maximum, and the schema's
                // LFD_SUSER_FORM value is not used.
                _strSQL = _strSQL + "(select NVL(max(LFD_SUSER_FORM),0) + 1 from leave_form_detail),";
                // A date whose MM/dd/yyyy text is 01/01/0001, which is the default of an unset
                // DateTime, is written as NULL. Any other date is passed to
                // GlobalVariableClass.SetDateFormat, and its result is placed in the text without
                // quotes.
                _strSQL = _strSQL + (_schema.LFD_DATEAPPLIED_FROM.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATEAPPLIED_FROM, _database) + ","));
                _strSQL = _strSQL + (_schema.LFD_DATEAPPLIED_TO.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATEAPPLIED_TO, _database) + ","));
                _strSQL = _strSQL + (_schema.LFD_DATESANCTIONED_FROM.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATESANCTIONED_FROM, _database) + ","));
                _strSQL = _strSQL + (_schema.LFD_DATESANCTIONED_TO.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATESANCTIONED_TO, _database) + ","));
                // Numeric fields are added without quotes, using their default ToString text.
                _strSQL = _strSQL + _schema.LFD_DECLEAVEMULTIPLE + ",";
                _strSQL = _strSQL + _schema.LFD_IFUTURE + ",";
                _strSQL = _strSQL + _schema.LFD_ReqApp + ",";
                _strSQL = _strSQL + "'" + EscapeSql(_schema.LFD_SCOMMENTS) + "')";
               
            }
            else
            {
                // Same statement as the Oracle branch, with isnull in place of NVL.
                _strSQL += " INSERT INTO leave_form_detail(LFD_SLEAVE_FORM,LFD_SEMPLOYEE,LFD_SLEAVE_TYPE,LFD_SUSER_FORM,LFD_DATEAPPLIED_FROM, LFD_DATEAPPLIED_TO ,LFD_DATESANCTIONED_FROM,LFD_DATESANCTIONED_TO, ";
                _strSQL = _strSQL + " LFD_DECLEAVEMULTIPLE ,LFD_IFUTURE, LFD_ReqApp, LFD_SCOMMENTS) VALUES ((select isnull(max(LFD_SLEAVE_FORM),0) + 1 from leave_form_detail),";
                _strSQL = _strSQL + "'" + EscapeSql(_schema.LFD_SEMPLOYEE) + "',";
                _strSQL = _strSQL + "'" + EscapeSql(_schema.LFD_SLEAVE_TYPE) + "',";
                _strSQL = _strSQL + "(select isnull(max(LFD_SUSER_FORM),0) + 1 from leave_form_detail),";
                _strSQL = _strSQL + (_schema.LFD_DATEAPPLIED_FROM.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATEAPPLIED_FROM, _database) + ","));
                _strSQL = _strSQL + (_schema.LFD_DATEAPPLIED_TO.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATEAPPLIED_TO, _database) + ","));
                _strSQL = _strSQL + (_schema.LFD_DATESANCTIONED_FROM.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATESANCTIONED_FROM, _database) + ","));
                _strSQL = _strSQL + (_schema.LFD_DATESANCTIONED_TO.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : (GlobalVariableClass.SetDateFormat(_schema.LFD_DATESANCTIONED_TO, _database) + ","));
                _strSQL = _strSQL + _schema.LFD_DECLEAVEMULTIPLE + ",";
                _strSQL = _strSQL + _schema.LFD_IFUTURE + ",";
                _strSQL = _strSQL + _schema.LFD_ReqApp + ",";
                _strSQL = _strSQL + "'" + EscapeSql(_schema.LFD_SCOMMENTS) + "')";
            }
            return _database.ExecuteNonQuery(CommandType.Text, _strSQL);
        }

        /// <summary>
        /// Overwrites rows found by employee and applied-from date. Because that date is both set
        /// and matched from the same schema value, this method cannot change the applied-from date
        /// itself.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            StringBuilder _strSQL = new StringBuilder();
            Database _database = DatabaseFactory.CreateDatabase();
            LeaveFormDetailSchema _schema = (LeaveFormDetailSchema)_envelope.GetMaster();


            _strSQL.Append(" UPDATE leave_form_detail SET ");
            _strSQL.Append(" LFD_SEMPLOYEE = '" + EscapeSql(_schema.LFD_SEMPLOYEE) + "',");
            _strSQL.Append(" LFD_SLEAVE_TYPE = '" + EscapeSql(_schema.LFD_SLEAVE_TYPE) + "',");
            // Unlike Create, LFD_SUSER_FORM here comes from the schema and is written as a quoted
            // string.
            _strSQL.Append(" LFD_SUSER_FORM = '" + EscapeSql(_schema.LFD_SUSER_FORM) + "',");

            // Dates are written here as quoted literals rather than through SetDateFormat: Oracle
            // gets dd/MMM/yyyy and SqlClient gets MM/dd/yyyy. Unlike Create, an unset date is not
            // turned into NULL.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSQL.Append(" LFD_DATEAPPLIED_FROM = '" + _schema.LFD_DATEAPPLIED_FROM.ToString("dd/MMM/yyyy") + "',");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _strSQL.Append(" LFD_DATEAPPLIED_FROM = '" + _schema.LFD_DATEAPPLIED_FROM.ToString("MM/dd/yyyy") + "',");
            }

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSQL.Append(" LFD_DATEAPPLIED_TO = '" + _schema.LFD_DATEAPPLIED_TO.ToString("dd/MMM/yyyy") + "',");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _strSQL.Append(" LFD_DATEAPPLIED_TO = '" + _schema.LFD_DATEAPPLIED_TO.ToString("MM/dd/yyyy") + "',");
            }

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSQL.Append(" LFD_DATESANCTIONED_FROM = '" + _schema.LFD_DATESANCTIONED_FROM.ToString("dd/MMM/yyyy") + "',");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _strSQL.Append(" LFD_DATESANCTIONED_FROM = '" + _schema.LFD_DATESANCTIONED_FROM.ToString("MM/dd/yyyy") + "',");
            }

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSQL.Append(" LFD_DATESANCTIONED_TO = '" + _schema.LFD_DATESANCTIONED_TO.ToString("dd/MMM/yyyy") + "',");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _strSQL.Append(" LFD_DATESANCTIONED_TO = '" + _schema.LFD_DATESANCTIONED_TO.ToString("MM/dd/yyyy") + "',");
            }

            // Numeric fields are added without quotes, as in Create. The comments value is the
            // last SET item, so it has no trailing comma.
            _strSQL.Append(" LFD_DECLEAVEMULTIPLE = " + _schema.LFD_DECLEAVEMULTIPLE + ",");
            _strSQL.Append(" LFD_IFUTURE = " + _schema.LFD_IFUTURE + ",");
            _strSQL.Append(" LFD_ReqApp = " + _schema.LFD_ReqApp + ",");
            _strSQL.Append(" LFD_SCOMMENTS = '" + EscapeSql(_schema.LFD_SCOMMENTS) + "'");

            // Every row of this employee with the same applied-from date is updated, and the
            // return value counts all of them.
            _strSQL.Append(" WHERE LFD_SEMPLOYEE = '" + EscapeSql(_schema.LFD_SEMPLOYEE) + "'");
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSQL.Append(" AND LFD_DATEAPPLIED_FROM = '" + _schema.LFD_DATEAPPLIED_FROM.ToString("dd/MMM/yyyy") + "'");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _strSQL.Append(" AND LFD_DATEAPPLIED_FROM = '" + _schema.LFD_DATEAPPLIED_FROM.ToString("MM/dd/yyyy") + "'");
            }
            
            
            return _database.ExecuteNonQuery(CommandType.Text, _strSQL.ToString());
        }

        /// <summary>
        /// Returns true when the first result table has at least one row, and false otherwise. A
        /// row counts only when the employee and all four dates equal the arguments, with each date
        /// rendered by SetDateFormat.
        /// </summary>
        public bool check_leave_form_detail(string _empcode, DateTime LFD_DATEAPPLIED_FROM, DateTime LFD_DATEAPPLIED_TO, DateTime LFD_DATESANCTIONED_FROM, DateTime LFD_DATESANCTIONED_TO)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet dts = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM leave_form_detail WHERE LFD_SEMPLOYEE = '" + EscapeSql(_empcode) + "' AND LFD_DATEAPPLIED_FROM = " + GlobalVariableClass.SetDateFormat(LFD_DATEAPPLIED_FROM, _database) + " AND LFD_DATEAPPLIED_TO = " + GlobalVariableClass.SetDateFormat(LFD_DATEAPPLIED_TO, _database) + " AND LFD_DATESANCTIONED_FROM = " + GlobalVariableClass.SetDateFormat(LFD_DATESANCTIONED_FROM, _database) + " AND LFD_DATESANCTIONED_TO = " + GlobalVariableClass.SetDateFormat(LFD_DATESANCTIONED_TO, _database));
            if (dts.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The same Date is compared with all four date columns, so only entries whose applied and
        /// sanctioned periods are that one day are removed. The method returns the number of rows
        /// deleted.
        /// </summary>
        public int DeleteLeaveFormDetail(string _empcode, DateTime Date)
        {
            Database _database = DatabaseFactory.CreateDatabase(); 

            return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM leave_form_detail WHERE LFD_SEMPLOYEE = '" + EscapeSql(_empcode) + "' AND LFD_DATEAPPLIED_FROM = " + GlobalVariableClass.SetDateFormat(Date, _database) + " AND LFD_DATEAPPLIED_TO = " + GlobalVariableClass.SetDateFormat(Date, _database) + " AND LFD_DATESANCTIONED_FROM = " + GlobalVariableClass.SetDateFormat(Date, _database) + " AND LFD_DATESANCTIONED_TO = " + GlobalVariableClass.SetDateFormat(Date, _database));
        }

        /// <summary>
        /// Reads the employee's attendance rows with EA_DATE between _startdt and _todt; BETWEEN
        /// includes both ends. Oracle gets TO_DATE with yyyy-MM-dd, and SqlClient gets quoted
        /// MM/dd/yyyy strings, so the time part of each argument is dropped.
        /// </summary>
        public IEnvelope SelectByEmpID(string _empID,DateTime _startdt,DateTime _todt)
        {
            string _strSQL = string.Empty; 
            Database _database = DatabaseFactory.CreateDatabase();  
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSQL = @"SELECT * FROM SETUP_EMPLOYEE_ATTENDENCE EA 
                     WHERE EA.EMP_ID='" + EscapeSql(_empID) + @"' AND EA_DATE 
                     BETWEEN TO_DATE('" + (_startdt.ToString("yyyy-MM-dd")) + @"', 'yyyy-MM-dd') 
                     AND TO_DATE('" + (_todt.ToString("yyyy-MM-dd")) + @"', 'yyyy-MM-dd')";

            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _strSQL = @"SELECT * FROM SETUP_EMPLOYEE_ATTENDENCE EA 
                     WHERE EA.EMP_ID='" + EscapeSql(_empID) + @"' AND EA_DATE 
                     BETWEEN '" + (_startdt.ToString("MM/dd/yyyy")) + @"' 
                     AND '" + (_todt.ToString("MM/dd/yyyy")) + @"'";
            }

            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSQL);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }

        /// <summary>
        /// _cri is appended directly after EA_DATE. It must complete a condition on that column,
        /// such as a comparison or a BETWEEN clause, in the current provider's syntax.
        /// </summary>
        public IEnvelope SelectByEmpID(string _empID, string _cri)
        {
            string _strSQL = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase(); 

           _strSQL = @"SELECT * FROM SETUP_EMPLOYEE_ATTENDENCE EA 
                     WHERE EA.EMP_ID='" + EscapeSql(_empID) + @"' AND EA_DATE " + _cri; 

            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSQL);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }

        /// <summary>
        /// Returns off-day setup rows that match both the period and the date text. The date is
        /// compared as a quoted string, so its format must be one the server accepts for
        /// lod_offdays. An empty table means no match.
        /// </summary>
        public IEnvelope CheckOffDays(string period,string date)
        {
            string _strSQL = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();

            _strSQL = @"SELECT * FROM hr_leave_offday_setup  
                     WHERE lod_period = '" + EscapeSql(period) + @"' AND lod_offdays = '" + EscapeSql(date) + @"'"; 

            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSQL);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }

        /// <summary>
        /// Returns attendance for employees whose latest placement names _empid in JBT_ID_FUNC. The
        /// correlated MAX(PL_PERIOD) subquery ignores earlier placements, so an employee whose
        /// newest placement points elsewhere is excluded for all dates. _dt is appended after
        /// EA_DATE as the date condition.
        /// </summary>
        public IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid,string _dt)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _strSql = string.Empty;
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // On Oracle, EA_IN and EA_OUT are converted to hh24:mi:ss text. Callers therefore
                // get strings there and the raw column values on other providers.
                _strSql = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        TO_CHAR(ATTEN.EA_IN,'hh24:mi:ss') as EA_IN,TO_CHAR(ATTEN.EA_OUT,'hh24:mi:ss') as EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + (_dt);
                
            }
            else
            {
                _strSql = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + (_dt);
            }
            
            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;

        }

        /// <summary>
        /// Same query as the JBT_ID_FUNC version, but filtered on JBT_ID_ADMIN and without the
        /// Oracle-only time formatting.
        /// </summary>
        public IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _strSql = string.Empty;
            _strSql = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.JBT_ID_ADMIN= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + (_dt);
            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }

        public IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _strSql = string.Empty;
            // The parentheses around the two ORs are needed so that the OR does not absorb the
            // latest-placement and date conditions that follow; either JBT_ID_FUNC or JBT_ID_ADMIN
            // may match.
            _strSql = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE (PLAC.JBT_ID_FUNC= '" + EscapeSql(_empid) + @"' OR
                        PLAC.JBT_ID_ADMIN= '" + EscapeSql(_empid) + @"')
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + (_dt);
            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }
       
        /// <summary>
        /// _cri is appended straight after the latest-placement condition, so it must be empty or
        /// start with its own AND. The non-Oracle branch also selects EA_AvailLeave and
        /// EA_WorkingFrom, which the Oracle branch does not, so the result columns differ by
        /// provider.
        /// </summary>
        public IEnvelope SelectTeamAttendaceByCri(string _cri)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _strSql = string.Empty;
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strSql = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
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
                _strSql = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_AvailLeave,ATTEN.EA_WorkingFrom,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) " + _cri;
            }
            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }
        /// <summary>
        /// With an empty or null _cri, every attendance row joined to its employee is returned.
        /// Otherwise _cri follows WHERE and must be a complete condition.
        /// </summary>
        public IEnvelope SelectAttendanceReport(string _cri)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _strSql = string.Empty;
            if (!string.IsNullOrEmpty(_cri))
            {
                // EA_WORK_HOURS is read as hours before the point and minutes after it. For
                // example, 7.30 gives 7 × 60 = 420 plus 0.30 × 100 = 30, so TotalWorkingMinutes is
                // 450. A NULL value gives 0 through isnull. Both branches use this same
                // expression.
                _strSql = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID
                        WHERE " + _cri;
            }
            else
            {
                _strSql = @"SELECT ATT.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,
                        ATT.EA_DAY,ATT.EA_IN,ATT.EA_OUT,ATT.EA_DATE,ATT.EA_WORK_HOURS
                        ,isnull( (floor(ATT.EA_WORK_HOURS)*60) + ((ATT.EA_WORK_HOURS%1)*100) ,0) TotalWorkingMinutes 
                        ,ATT.EA_REMARKS
                        FROM SETUP_EMPLOYEE_ATTENDENCE ATT 
                        INNER JOIN SETUP_EMPLOYEE EMP ON ATT.EMP_ID=EMP.EMP_ID";
            }
            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }

        /// <summary>
        /// Returns every employee's attendance matching the _dt condition, each joined through
        /// their latest placement only. The inner joins leave out employees who have no placement
        /// row.
        /// </summary>
        public IEnvelope SelectAllEmployeesAttendance(string _dt)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _strSql = string.Empty;
            _strSql = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.EA_DATE,
                        ATTEN.EA_IN,ATTEN.EA_OUT,ATTEN.EA_STATUS,ATTEN.EA_WORK_HOURS,ATTEN.CLP_ID,ATTEN.EA_DAY,ATTEN.EA_REMARKS,ATTEN.EA_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN SETUP_EMPLOYEE_ATTENDENCE ATTEN ON EMP.EMP_ID=ATTEN.EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND EA_DATE " + (_dt);
            DataSet dsResult = _database.ExecuteDataSet(CommandType.Text, _strSql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(dsResult);
            return _env;
        }

        #endregion
    }
}
