/*
 * Reads and writes manual-attendance requests: one master row per request in MT_ATTEN_MASTER and
 * one detail row per employee day in MT_ATTEN_DETAIL, plus lookups on employees, placements, leave
 * balances, holidays and off days. Each method that reaches the database opens a Database from
 * DatabaseFactory's default configuration, builds SQL text by concatenation and runs it. It then
 * returns the affected-row count, a single integer read from the result, or the DataSet wrapped as
 * the master of a new Envelope. No state is kept between calls; where Oracle and SQL Server syntax
 * differ, the branch is chosen by whether the provider factory's ToString text contains
 * OracleClient or SqlClient. SelectMaxReqID yields the next request number, InsertMaster and
 * Create write it to MT_REQ_ID, and Update, UpdateMaster and the approval queries match on it.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Holds no fields, so no call depends on an earlier one having run; every method builds its
    /// own connection object and its own command text.
    /// </summary>
    class EmployeeManualAttendance : IDBEmployeeManualAttendance, ICRUDOperations
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Its used for Insert/Save Details
        /// </summary>
        public int   Create(IEnvelope _envelope)
        {
            // A fresh Database is created from the default configured connection on each call, and
            // the envelope's master must be a ManualAttendanceDetailSchema or the cast throws
            // InvalidCastException before any SQL is built.
            Database db = DatabaseFactory.CreateDatabase();
            ManualAttendanceDetailSchema schema = (ManualAttendanceDetailSchema)_envelope.GetMaster();

            string dbCom = string.Empty;
            // The values appended below follow this 19-column list position by position, so adding
            // or moving a column means adding or moving its value at the same place, or the insert
            // fails or writes into the wrong columns.
            dbCom += @" INSERT INTO MT_ATTEN_DETAIL(MT_SNO,MT_REQ_ID,MT_EMP_ID,MT_ACT_EMP_ID,MT_CLP_ID,MT_DATE,MT_DEPARTURE_DATE, MT_IN ,MT_OUT,MT_DAY, ";
            dbCom += @" MT_WORK_HOURS, MT_STATUS, MT_WorkingFrom, MT_AvailLeave, MT_CREATED_BY, MT_CREATED_WHEN, MT_MODIFIED_BY, MT_MODIFIED_WHEN, MT_REMARKS) VALUES (";
            // MT_SNO is computed by the database inside the same statement as the current row
            // count plus one; with 5 rows already in MT_ATTEN_DETAIL the new row gets 6.
            dbCom += @"( SELECT count(MT_SNO) + 1 FROM MT_ATTEN_DETAIL ),";
            // ReqID is converted to text and written between quotes, so MT_REQ_ID receives a
            // string literal; SelectMaxReqID later casts it back to INT to find the highest
            // number.
            dbCom += "'" + EscapeSql(Convert.ToString(schema.ReqID)) + "',";
            // EmployeeID goes to MT_EMP_ID and ACTEmployeeID to MT_ACT_EMP_ID; the approval
            // queries further down select pending rows by MT_ACT_EMP_ID.
            dbCom += "'" + EscapeSql(schema.EmployeeID) + "',";
            dbCom += "'" + EscapeSql(schema.ACTEmployeeID) + "',";
            // PeriodNo is stored in MT_CLP_ID, the column the attendance report joins to
            // SETUP_CALENDER_PERIOD.CLP_ID and that Update uses as part of its row key.
            dbCom += "'" + EscapeSql(schema.PeriodNo) + "',";
            // A default DateTime, which formats as 01/01/0001, is treated as no value and written
            // as NULL; any other date gets its literal from GlobalVariableClass.SetDateFormat,
            // which receives the database and is inserted without quotes added here.
            dbCom += schema.Date.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.Date,db) + ",";
            dbCom += schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.DepartureDate, db) + ",";
            // Only the time of day is checked for the in and out times: any value whose clock part
            // is exactly 00:00:00, whatever its date, is stored as NULL, so midnight and a time
            // never entered end up the same in the table.
            dbCom += schema.TimeIn.ToString("HH:mm:ss") == "00:00:00" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.TimeIn, db) + ",";
            dbCom += schema.TimeOut.ToString("HH:mm:ss") == "00:00:00" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.TimeOut, db) + ",";
            dbCom += "'" + EscapeSql(schema.Day) + "',";
            // WorkHours and Status are appended unquoted, so their ToString text must be a plain
            // number the database accepts as a numeric literal.
            dbCom += schema.WorkHours + ",";
            dbCom += schema.Status + ",";
            // WorkingFrom and AvailLeave are stored as quoted text; GetWorkingFrom supplies the
            // list of work-location options from SETUP_MT_WORKFROM.
            dbCom += "'" + EscapeSql(schema.WorkingFrom) + "',";
            dbCom += "'" + EscapeSql(schema.AvailLeave) + "',";
            dbCom += "'" + EscapeSql(schema.CreatedBy) + "',";
            // Created and modified timestamps follow the same default-date-to-NULL rule as the
            // attendance date above.
            dbCom += schema.CreatedWhen.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.CreatedWhen, db) + ",";
            dbCom += "'" + EscapeSql(schema.ModifiedBy) + "',";
            dbCom += schema.ModifiedWhen.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ModifiedWhen, db) + ",";
            // Remarks is quote-doubled with Replace directly rather than through EscapeSql, so a
            // null Remarks throws NullReferenceException here; this value also closes the VALUES
            // parenthesis.
            dbCom += "'" + schema.Remarks.Replace("'","''") + "')";

            // Returns the number of rows ExecuteNonQuery reports as affected, which for this
            // single-row insert is 1 on success.
            return db.ExecuteNonQuery(CommandType.Text, dbCom);
        }

        /// <summary>
        /// Its used for Update Details 
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            System.Text.StringBuilder dbCom = new System.Text.StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();

            // As in Create, the envelope master must be a ManualAttendanceDetailSchema; the same
            // schema type serves both insert and update.
            ManualAttendanceDetailSchema schema = (ManualAttendanceDetailSchema)_envelope.GetMaster();

            // SET items each end with a comma except MT_MODIFIED_WHEN, which is appended last
            // without one so the WHERE clause can follow directly; any new SET item must go before
            // it.
            dbCom.Append(@" UPDATE MT_ATTEN_DETAIL SET ");
            dbCom.Append(" MT_DAY = '" + EscapeSql(schema.Day) + "',");
            // Same midnight rule as Create: a time whose clock part is 00:00:00 sets MT_IN to
            // null, so saving such a time clears the column instead of storing midnight.
            if (schema.TimeIn != null && schema.TimeIn.ToString("HH:mm:ss") != "00:00:00")
                dbCom.Append(" MT_IN = " + GlobalVariableClass.SetDateFormat(schema.TimeIn, db) + ",");
            else
                dbCom.Append(" MT_IN = null,");
            // MT_OUT follows the same rule independently, so one of the two times can be cleared
            // while the other is kept.
            if (schema.TimeOut != null && schema.TimeOut.ToString("HH:mm:ss") != "00:00:00")
                dbCom.Append(" MT_OUT = " + GlobalVariableClass.SetDateFormat(schema.TimeOut, db) + ",");
            else
                dbCom.Append(" MT_OUT = null,");

            // Departure date is written as a quoted string in a per-provider pattern instead of
            // through SetDateFormat: Oracle gets dd/MMM/yyyy with the month as an abbreviated
            // name, SQL Server gets MM/dd/yyyy; a default date clears the column.
            if (schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001")
                dbCom.Append(" MT_DEPARTURE_DATE = null,");
            else if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                dbCom.Append(" MT_DEPARTURE_DATE = '" + schema.DepartureDate.ToString("dd/MMM/yyyy") + "',");
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                dbCom.Append(" MT_DEPARTURE_DATE = '" + schema.DepartureDate.ToString("MM/dd/yyyy") + "',");

            // The key columns (employee, period, date and request) are not in the SET list because
            // they form the WHERE condition below, so this method cannot move a row to another day
            // or request.
            dbCom.Append(" MT_WORK_HOURS = " + schema.WorkHours + ",");
            dbCom.Append(" MT_STATUS = " + schema.Status + ",");
            // Remarks is escaped inline as in Create and therefore must not be null.
            dbCom.Append(" MT_REMARKS = '" + schema.Remarks.Replace("'", "''") + "',");
            dbCom.Append(" MT_WorkingFrom = '" + EscapeSql(schema.WorkingFrom) + "',");
            dbCom.Append(" MT_AvailLeave = '" + EscapeSql(schema.AvailLeave) + "',");
            dbCom.Append(" MT_MODIFIED_BY = '" + EscapeSql(schema.ModifiedBy) + "',");
            // The acting employee can be reassigned on update, which changes which approver's
            // queue the row shows up in for SelectAttenReqMasterByEmpActID and
            // SelectAttenReqDetailByEmpActID.
            dbCom.Append(" MT_ACT_EMP_ID = '" + EscapeSql(schema.ACTEmployeeID) + "',");
            // MT_MODIFIED_WHEN is always written from ModifiedWhen with no default-date check,
            // unlike Create, which stores NULL for a default value.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                dbCom.Append(" MT_MODIFIED_WHEN = '" + schema.ModifiedWhen.ToString("dd/MMM/yyyy") + "'");
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                dbCom.Append(" MT_MODIFIED_WHEN = '" + schema.ModifiedWhen.ToString("MM/dd/yyyy") + "'");
            // A detail row is found by employee, period, day and request together; MT_SNO is not
            // used, and every row matching all four is updated.
            dbCom.Append(" WHERE MT_EMP_ID = '" + EscapeSql(schema.EmployeeID) + "' AND MT_CLP_ID='" + EscapeSql(schema.PeriodNo) + "'");
            // MT_DATE is compared with a quoted string in the provider's pattern, relying on the
            // database to read that text as a date.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                dbCom.Append(" AND MT_DATE = '" + schema.Date.ToString("dd/MMM/yyyy") + "'");
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                dbCom.Append(" AND MT_DATE = '" + schema.Date.ToString("MM/dd/yyyy") + "'");
            // The request ID is quoted here just as it was written by Create, so the comparison is
            // text against the stored text.
            dbCom.Append(" AND MT_REQ_ID = '" + EscapeSql(Convert.ToString(schema.ReqID)) + "'");

            // Returns the number of rows updated; 0 means no row matched the four-part key and
            // nothing changed.
            return db.ExecuteNonQuery(CommandType.Text, dbCom.ToString());
        }

        /// <summary>
        /// Its used for Insert/Save Master
        /// </summary>
        public int InsertMaster(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The envelope master here must be a ManualAttendanceMasterSchema, a different type
            // from the detail schema used by Create and Update.
            ManualAttendanceMasterSchema schema = (ManualAttendanceMasterSchema)_envelope.GetMaster();

            string dbCom = string.Empty;
            // Ten columns receive ten values in the same order; MT_SNO again comes from the
            // table's row count plus one, so with 3 masters stored the new one gets 4.
            dbCom += @" INSERT INTO MT_ATTEN_MASTER ( MT_SNO, MT_REQ_ID, MT_SubmitTo, MT_SubmitBy, MT_CLP_ID, MT_STATUS, MT_CREATED_BY, MT_CREATED_WHEN, ";
            dbCom += @" MT_MODIFIED_BY, MT_MODIFIED_WHEN ) VALUES (";
            dbCom += @" ( SELECT count(MT_SNO) + 1 FROM MT_ATTEN_MASTER ) , ";
            // This quoted ReqID is the value detail rows carry in MT_REQ_ID; the approval queries
            // join the two tables on it.
            dbCom += "'" + EscapeSql(Convert.ToString(schema.ReqID)) + "',";
            // SubmitTo and SubmitBy are employee IDs; the approval queries join both to
            // setup_employee.emp_id, and SubmitTo is the recipient they filter on.
            dbCom += "'" + EscapeSql(schema.SubmitTo) + "',";
            dbCom += "'" + EscapeSql(schema.SubmitBy) + "',";
            dbCom += "'" + EscapeSql(schema.PeriodNo) + "',";
            dbCom += "'" + schema.Status + "',";
            dbCom += "'" + EscapeSql(schema.CreatedBy) + "',";
            dbCom += schema.CreatedWhen.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.CreatedWhen,db) + ",";
            dbCom += "'" + EscapeSql(schema.ModifiedBy) + "',";
            // The last value closes the VALUES parenthesis; a default ModifiedWhen becomes NULL as
            // in Create.
            dbCom += schema.ModifiedWhen.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ModifiedWhen,db) + ")";
          
            return db.ExecuteNonQuery(CommandType.Text, dbCom);
        }

        /// <summary>
        /// Its used for Update Master
        /// </summary>
        public int UpdateMaster(IEnvelope _envelope)
        {
            System.Text.StringBuilder dbCom = new System.Text.StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();

            // Same master schema type as InsertMaster, so both master writes read the same
            // properties.
            ManualAttendanceMasterSchema schema = (ManualAttendanceMasterSchema)_envelope.GetMaster();
           
            // Overwrites recipient, submitter, period, status and modification fields; MT_SNO,
            // MT_REQ_ID and the created columns keep their stored values.
            dbCom.Append(@" UPDATE MT_ATTEN_MASTER SET ");
            dbCom.Append(" MT_SubmitTo = '" + EscapeSql(schema.SubmitTo) + "',");
            dbCom.Append(" MT_SubmitBy = '" + EscapeSql(schema.SubmitBy) + "',");
            dbCom.Append(" MT_CLP_ID = '" + EscapeSql(schema.PeriodNo) + "',");
            dbCom.Append(" MT_STATUS = " + schema.Status + ",");
            dbCom.Append(" MT_MODIFIED_BY = '" + EscapeSql(schema.ModifiedBy) + "',");
            // MT_MODIFIED_WHEN uses the same per-provider quoted pattern as in Update and is the
            // last SET item, with no trailing comma.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                dbCom.Append(" MT_MODIFIED_WHEN = '" + schema.ModifiedWhen.ToString("dd/MMM/yyyy") + "'");
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                dbCom.Append(" MT_MODIFIED_WHEN = '" + schema.ModifiedWhen.ToString("MM/dd/yyyy") + "'");
            // Matches on the request ID alone, so every master row carrying this ID is updated and
            // the count of them is returned.
            dbCom.Append(" WHERE MT_REQ_ID = '" + EscapeSql(Convert.ToString(schema.ReqID)) + "'");
            
            return db.ExecuteNonQuery(CommandType.Text, dbCom.ToString());
        }

        /// <summary>
        /// No Use
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No Use
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No Use
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Set Dataset By Emp ID
        /// </summary>
        public IEnvelope SelectByEmpID(string _empID, DateTime _startdt, DateTime _todt)
        {
            string dbCom = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();
            // Oracle compares MT_DATE with TO_DATE values built from yyyy-MM-dd text, SQL Server
            // with MM/dd/yyyy strings; BETWEEN includes both ends, so the days of _startdt and
            // _todt are both returned.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // SELECT * returns every detail column for the one employee, with no join to
                // employee or placement tables.
                dbCom = @"SELECT * FROM MT_ATTEN_DETAIL MT 
                     WHERE MT.MT_EMP_ID='" + EscapeSql(_empID) + @"' AND MT_DATE 
                     BETWEEN TO_DATE('"+ _startdt.ToString("yyyy-MM-dd") +@"', 'yyyy-MM-dd') 
                     AND TO_DATE('"+ _todt.ToString("yyyy-MM-dd") +@"', 'yyyy-MM-dd')";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                dbCom = @"SELECT * FROM MT_ATTEN_DETAIL MT 
                     WHERE MT.MT_EMP_ID='" + EscapeSql(_empID) + @"' AND MT_DATE 
                     BETWEEN '"+ _startdt.ToString("MM/dd/yyyy") +@"' 
                     AND '"+ _todt.ToString("MM/dd/yyyy") +@"'";
            }
            // The DataSet is set as the master of a new Envelope and that envelope is returned;
            // the envelope-returning selects below end the same way.
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Dataset By Emp ID and Criteria (SQL condition)
        /// </summary>
        public IEnvelope SelectByEmpID(string _empID, string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();          
            string dbCom = string.Empty;

            // _cri is appended right after "AND MT_DATE ", so it must complete that condition, for
            // example a BETWEEN clause with both bounds in the provider's date syntax.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The correlated subquery keeps only each employee's placement with the highest
                // PL_PERIOD, so an attendance row is not repeated once per past placement; the
                // Oracle branch also turns MT_IN and MT_OUT into hh24:mi:ss text.
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,to_char(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,to_char(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATTEN.MT_EMP_ID='" + EscapeSql(_empID) + @"' AND MT_DATE " + _cri;
            }
            else
            {
                // Any provider not recognised as Oracle lands here, where MT_IN and MT_OUT are
                // returned as stored rather than as formatted text.
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATTEN.MT_EMP_ID='" + EscapeSql(_empID) + @"' AND MT_DATE " + _cri;
            }
            // ORDER BY is added after _cri, so _cri must not carry its own ORDER BY clause.
            dbCom += " ORDER BY MT_DATE";
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Dataset for Gazetted and Offday Monitoring
        /// </summary>
        public IEnvelope CheckOffDays(string LvgID, string period ,string date)
        {
            string dbCom = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();
            // All three parameters are compared as quoted strings, so date must be in the exact
            // text form held in lod_offdays; a match yields the off-day rows for that period and
            // leave group, otherwise an empty table.
            dbCom = @"SELECT * FROM hr_leave_offday_setup  
                     WHERE lod_period = '" + EscapeSql(period) + @"' AND lod_offdays = '" + EscapeSql(date) + "' AND lod_lg_code = '"+ EscapeSql(LvgID) +"'";
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Dataset for Gazetted and Offday Monitoring
        /// </summary>
        public IEnvelope CheckGazetedholidays(string year, string date)
        {
            string dbCom = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();
            // Holidays are matched by year and holiday date, both as quoted text that must equal
            // the stored values exactly.
            dbCom = @"SELECT * FROM HR_ROSTER_HOLIDAYSETUP  
                     WHERE RHS_SYEAR = '" + EscapeSql(year) + @"' AND RHS_DATEHOLIDAY = '" + EscapeSql(date) +"'";
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Dataset of Leave Requests by Employee and Date
        /// </summary>
        public IEnvelope CheckLeaveRequestDate(string _empcode, DateTime _date)
        {
            string dbCom = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();
            // Finds only leave forms whose start date equals _date; a leave that began earlier and
            // still covers _date does not match. The date literal comes from SetDateFormat and is
            // not quoted here.
            dbCom = @"SELECT * FROM LEAVE_FORM_DETAIL  
                     WHERE LFD_SEMPLOYEE = '" + EscapeSql(_empcode) + @"' AND LFD_DATEAPPLIED_FROM = " + GlobalVariableClass.SetDateFormat(_date, db);
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Employee Data By Emp ID 
        /// </summary>
        public IEnvelope SelectEmployeeDatabyEmpID(string _emp_id)
        {
            string dbCom = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();
            // Returns every SETUP_EMPLOYEE column for the one EMP_ID, or an empty table when the
            // ID is unknown.
            dbCom = @"SELECT * FROM SETUP_EMPLOYEE  
                     WHERE EMP_ID = '" + EscapeSql(_emp_id) + @"'";
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Leave Types for dimensions
        /// </summary>
        public IEnvelope SelectLeaveType(string _empId, string _clpId)
        {
            // A comma-separated FROM with conditions in WHERE behaves as inner joins: the view
            // links to SETUP_EMPLOYEE by employee code and to SETUP_LEAVETYPE by leave-type code,
            // limited to the given period and employee.
            string dbCom = @"SELECT LT_ID , LT_DESCRIPTION , LeaveType
									FROM vu_leaveInfo,SETUP_EMPLOYEE  ,SETUP_LEAVETYPE    
									where    
									vu_leaveInfo.lm_semployee=SETUP_EMPLOYEE.EMP_CODE    
                                    And vu_leaveInfo.LeaveType=SETUP_LEAVETYPE.LT_CODE       
									And vu_leaveInfo.Period= '" + EscapeSql(_clpId) +@"'
									AND SETUP_EMPLOYEE.EMP_ID='" + EscapeSql(_empId) +@"'";

            // Keeps only leave types of the employee's own leave group, read from SETUP_EMPLOYEE
            // by the same ID.
            dbCom += "  AND SETUP_LEAVETYPE.LVG_ID = ( SELECT LVG_ID FROM SETUP_EMPLOYEE WHERE EMP_ID='"+ EscapeSql(_empId) +@"' ) ";

            // The query has no provider-specific syntax, so the Database is only needed to run it.
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Team Attendance for Functional Head By Login User
        /// </summary>
        public IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string dbCom = string.Empty;
            // Returns attendance of employees whose latest placement names _empid in JBT_ID_FUNC;
            // _dt is appended after "AND MT_DATE " and must complete that condition.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The Oracle branch converts in and out times to hh24:mi:ss text; the other branch
                // returns them as stored.
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        TO_CHAR(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,TO_CHAR(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;
            }
            else
            {
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;
            }
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Team Attendance for Adminstrator Head By Login User
        /// </summary>
        public IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string dbCom = string.Empty;

            // Same shape as the functional query but matched on JBT_ID_ADMIN, with no provider
            // branch, so MT_IN and MT_OUT come back unformatted on both databases.
            dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.JBT_ID_ADMIN= '" + EscapeSql(_empid) + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;
            
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Team Attendance for Functional or Adminstrator Head by Date
        /// </summary>
        public IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string dbCom = string.Empty;

            // An employee whose latest placement names _empid as either functional or
            // administrative head is included; the OR is tested per placement row, so such an
            // employee still yields one row per attendance record.
            dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE (PLAC.JBT_ID_FUNC= '" + EscapeSql(_empid) + @"' OR
                        PLAC.JBT_ID_ADMIN= '" + EscapeSql(_empid) + @"')
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;

            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }
        
        /// <summary>
        /// Set Team Attendance Data by Criteria
        /// </summary>
        public IEnvelope SelectTeamAttendaceByCri(string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string dbCom = string.Empty;
            // The Oracle branch formats in and out times and selects MT_CLP_ID; the other branch
            // returns raw times.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // _cri is appended straight after the latest-placement subquery with no connector,
                // so it must begin with AND, or be empty to return attendance of all employees.
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID , ATTEN.mt_req_id , " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        to_char(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,to_char(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) " + _cri;
            }
            else
            {
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID , ATTEN.mt_req_id , " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) " + _cri;
            }
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Leave Info for Report
        /// </summary>
        public IEnvelope SelectLeaveInfoReport(string _empcode)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string dbCom = string.Empty;

            // Yields leave-balance rows in the same 26-column layout as SelectAttendanceReport,
            // with attendance columns null and DataFor 1, for the highest period that vu_leaveInfo
            // holds for this employee code.
            dbCom = @" select null as EMP_ID,null as  EMP_CODE,null as EMP_FULLNAME,null as  MT_DAY,null as  MT_IN,null as  MT_OUT,null as  MT_DATE,
                                             null as  MT_WORK_HOURS,null as  MT_REMARKS,null as  LOC_TITLE,null as CLP_DESCRIPTION,null as LOC_CODE,null as EMP_NATIONALITY,
                                             null as  MT_WorkingFrom, LeaveDescription, isLWP,openingBal , Period, leaveType , lm_semployee,isProrateMonthly,UptoUtilized,UptoEncahsed,CurrEncahsed,CurrUtilized ,1 as DataFor
                                                from vu_leaveInfo where lm_semployee = '" + EscapeSql(_empcode) + @"' and  period = (select max(period) from vu_leaveInfo where lm_semployee = '" + EscapeSql(_empcode) + @"') ";

            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// For Employee Attendance Report
        /// </summary>
        public IEnvelope SelectAttendanceReport(string _empcode, string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string dbCom = string.Empty;

            // With both an employee code and a range, only attendance rows (DataFor 2) are
            // returned; otherwise leave-balance rows (DataFor 1) are united with attendance rows,
            // and DataFor tells the two kinds apart in one result table.
            if (!string.IsNullOrEmpty(_cri) && !string.IsNullOrEmpty(_empcode))
            {
                // _cri follows "MT_DATE BETWEEN", so it must hold both bounds joined by AND in the
                // provider's date syntax; the placement subquery picks the highest PL_PERIOD by
                // PL_EMPLOYEE matching the employee code.
                dbCom = @" SELECT MT_ATTEN_DETAIL.MT_EMP_ID, SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEE.EMP_FULLNAME, MT_ATTEN_DETAIL.MT_DAY,
                                  MT_ATTEN_DETAIL.MT_IN, MT_ATTEN_DETAIL.MT_OUT, MT_ATTEN_DETAIL.MT_DATE, MT_ATTEN_DETAIL.MT_WORK_HOURS,
                                  MT_ATTEN_DETAIL.MT_REMARKS, SETUP_LOCATION.LOC_TITLE, SETUP_CALENDER_PERIOD.CLP_DESCRIPTION, SETUP_LOCATION.LOC_CODE,
                                  SETUP_EMPLOYEE.EMP_NATIONALITY, MT_ATTEN_DETAIL.MT_WorkingFrom, NULL AS LeaveDescription,
                                  NULL AS isLWP, NULL AS openingBal , NULL AS Period, NULL AS leaveType , NULL AS lm_semployee,
                                  NULL AS isProrateMonthly , NULL AS UptoUtilized, NULL AS UptoEncahsed, NULL AS CurrEncahsed, NULL AS CurrUtilized,
                                  2    AS DataFor
                                FROM MT_ATTEN_DETAIL
                                INNER JOIN SETUP_EMPLOYEE ON MT_ATTEN_DETAIL.MT_EMP_ID = SETUP_EMPLOYEE.EMP_ID
                                INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID  = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                            AND SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                INNER JOIN SETUP_LOCATION ON SETUP_EMPLOYEEPLACEMENT.PL_LOCATION  = SETUP_LOCATION.LOC_ID
                                            AND SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID
                                INNER JOIN SETUP_CALENDER_PERIOD ON MT_ATTEN_DETAIL.MT_CLP_ID     = SETUP_CALENDER_PERIOD.CLP_ID
                                
                                WHERE SETUP_EMPLOYEE.EMP_CODE = '" + EscapeSql(_empcode) + @"'
                                AND MT_ATTEN_DETAIL.MT_DATE BETWEEN " + _cri + @"
                                  AND SETUP_EMPLOYEEPLACEMENT.PL_PERIOD =
                                  (SELECT MAX(PL_PERIOD)
                                  FROM SETUP_EMPLOYEEPLACEMENT
                                  WHERE PL_EMPLOYEE = '" + EscapeSql(_empcode) + @"'
                                  )

                                ORDER BY MT_DATE ";
            }
            else
            {
                // Both halves of the UNION list the same 26 columns in the same order, as UNION
                // requires, and UNION drops duplicate rows. An empty _cri leaves out the date
                // filter and returns all attendance. The final ORDER BY sorts the combined rows;
                // leave rows have NULL MT_DATE, which Oracle sorts last and SQL Server first
                // ascending.
                dbCom = @" SELECT '' AS EMP_ID, ''      AS EMP_CODE, ''      AS EMP_FULLNAME, ''      AS MT_DAY, NULL    AS MT_IN,
                                  NULL    AS MT_OUT, NULL    AS MT_DATE, NULL    AS MT_WORK_HOURS, ''      AS MT_REMARKS, ''      AS LOC_TITLE,
                                  ''      AS CLP_DESCRIPTION, ''      AS LOC_CODE, ''      AS EMP_NATIONALITY, ''      AS MT_WorkingFrom,
                                  LeaveDescription, isLWP, openingBal , Period, leaveType , lm_semployee, isProrateMonthly,
                                  UptoUtilized, UptoEncahsed, CurrEncahsed, CurrUtilized , 1 AS DataFor
                                FROM vu_leaveInfo
                                WHERE lm_semployee = '" + EscapeSql(_empcode) + @"'
                                AND period         =
                                  (SELECT MAX(period) FROM vu_leaveInfo WHERE lm_semployee = '" + EscapeSql(_empcode) + @"'
                                  )

                                UNION

                                SELECT MT_ATTEN_DETAIL.MT_EMP_ID, SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEE.EMP_FULLNAME, MT_ATTEN_DETAIL.MT_DAY, MT_ATTEN_DETAIL.MT_IN,
                                  MT_ATTEN_DETAIL.MT_OUT, MT_ATTEN_DETAIL.MT_DATE, MT_ATTEN_DETAIL.MT_WORK_HOURS, MT_ATTEN_DETAIL.MT_REMARKS, SETUP_LOCATION.LOC_TITLE,
                                  SETUP_CALENDER_PERIOD.CLP_DESCRIPTION, SETUP_LOCATION.LOC_CODE, SETUP_EMPLOYEE.EMP_NATIONALITY, MT_ATTEN_DETAIL.MT_WorkingFrom, 
                                  NULL AS LeaveDescription, NULL AS isLWP, NULL AS openingBal , NULL AS Period, NULL AS leaveType ,
                                  NULL AS lm_semployee, NULL AS isProrateMonthly , NULL AS UptoUtilized, NULL AS UptoEncahsed, NULL AS CurrEncahsed,
                                  NULL AS CurrUtilized, 2    AS DataFor
                                FROM MT_ATTEN_DETAIL
                                INNER JOIN SETUP_EMPLOYEE ON MT_ATTEN_DETAIL.MT_EMP_ID = SETUP_EMPLOYEE.EMP_ID
                                INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID  = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                                                        AND SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                INNER JOIN SETUP_LOCATION ON SETUP_EMPLOYEEPLACEMENT.PL_LOCATION  = SETUP_LOCATION.LOC_ID
                                                                        AND SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID
                                INNER JOIN SETUP_CALENDER_PERIOD ON MT_ATTEN_DETAIL.MT_CLP_ID     = SETUP_CALENDER_PERIOD.CLP_ID
                               
                                WHERE SETUP_EMPLOYEE.EMP_CODE = '" + EscapeSql(_empcode) + @"' 
                                " + (string.IsNullOrEmpty(_cri) ? "" : "AND MT_ATTEN_DETAIL.MT_DATE BETWEEN " + _cri) + @" 
                                AND SETUP_EMPLOYEEPLACEMENT.PL_PERIOD =
                                  (SELECT MAX(PL_PERIOD)
                                  FROM SETUP_EMPLOYEEPLACEMENT
                                  WHERE PL_EMPLOYEE = '" + EscapeSql(_empcode) + @"'
                                  )

                                ORDER BY MT_DATE ";
            }
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Data For Team Attendance
        /// </summary>
        public IEnvelope SelectAllEmployeesAttendance(string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string dbCom = string.Empty;

            // No head filter: returns attendance of every employee for the condition that _dt
            // completes after "AND MT_DATE ", one row per attendance record thanks to the
            // latest-placement subquery.
            dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;

            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Team Members of Functional Head
        /// </summary>
        public IEnvelope SelectFunctionalToTeam(IEnvelope _envelope)
        {
            // The envelope carries the head's employee ID as master and an optional extra SQL
            // condition as detail; both casts throw InvalidCastException if the objects are not
            // strings.
            string _empId = (string)_envelope.GetMaster();
            string _empNotId = (string)_envelope.GetDetail();
            // A null or empty condition adds nothing; otherwise it is prefixed with " AND ", so
            // the caller supplies only the bare condition.
            if (string.IsNullOrEmpty(_empNotId))
            {
                _empNotId = "";
            }
            else
            {
                _empNotId = " AND " + _empNotId;
            }
            Database db = DatabaseFactory.CreateDatabase();
            // Lists current members of the functional team: latest placement names the head in
            // JBT_ID_FUNC, and EMP_DATELEAVE is null, empty or equal to
            // GlobalVariableClass.DefaultNullDate, which together count as not having left; sorted
            // by first name.
            string dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME,"+ GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE")+@" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID
                            WHERE PLAC.JBT_ID_FUNC= '" + EscapeSql(_empId.ToString()) + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") " +
                _empNotId + @"
                            ORDER BY EMP.EMP_FIRSTNAME ";

            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Team Members of Adminstrative Head
        /// </summary>
        public IEnvelope SelectAdminstrativeToTeam(IEnvelope _envelope)
        {
            // Reads the same two envelope values as SelectFunctionalToTeam, with the same
            // null-or-empty handling for the extra condition.
            string _empId = (string)_envelope.GetMaster();
            string _empNotId = (string)_envelope.GetDetail();
            if (string.IsNullOrEmpty(_empNotId))
            {
                _empNotId = "";
            }
            else
            {
                _empNotId = " AND " + _empNotId;
            }
            Database db = DatabaseFactory.CreateDatabase();
            // Same as the functional team list except that the head is matched in JBT_ID_ADMIN.
            string dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID
                            WHERE PLAC.JBT_ID_ADMIN= '" + EscapeSql(_empId.ToString()) + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") " +
                _empNotId + @"
                            ORDER BY EMP.EMP_FIRSTNAME";

            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Get Next Request ID
        /// </summary>
        public int SelectMaxReqID()
        {
            Database db = DatabaseFactory.CreateDatabase();
            int res = 0;
            // MT_REQ_ID is cast to INT, so every stored value must be numeric text; COALESCE turns
            // the MAX of an empty table into 0, so the first request gets 1, and with a highest ID
            // of 41 the result is 42.
            string dbCom = @"( SELECT COALESCE(MAX(CAST(MT_REQ_ID AS INT)), 0) + 1 as Max_REQID FROM MT_ATTEN_MASTER )";

            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            // An aggregate without GROUP BY returns one row, so the loop reads that row; res would
            // stay 0 only if no row came back.
            if (dst.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dst.Tables[0].Rows)
                {
                    res = Convert.ToInt32(dr["Max_REQID"].ToString());
                }
            }
            return res;
        }

        /// <summary>
        /// Set Functional Head of Employee
        /// </summary>
        public IEnvelope SelectFunctionalbyEmpID(string _empId)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Joins the other way round from SelectFunctionalToTeam: EMP is the head, found
            // through PLAC.JBT_ID_FUNC, and PLAC is the given employee's latest placement. The
            // leaving-date filter applies to the head, so a head who has left gives no row.
            string dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.JBT_ID_FUNC
                            WHERE PLAC.EMP_ID= '" + EscapeSql(_empId.ToString()) + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") 
                            ORDER BY EMP.EMP_FIRSTNAME ";
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Adminstrative Head of Employee
        /// </summary>
        public IEnvelope SelectAdminbyEmpID(string _empId)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Same lookup as SelectFunctionalbyEmpID through JBT_ID_ADMIN, returning the
            // employee's administrative head.
            string dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.JBT_ID_ADMIN
                            WHERE PLAC.EMP_ID= '" + EscapeSql(_empId.ToString()) + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") 
                            ORDER BY EMP.EMP_FIRSTNAME";

            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Attendance Request Count by Login User
        /// </summary>
        public int SelectCount_Manual_Att_ReqByLoginUser(string _empId)
        {
            string dbCom = string.Empty;
            int Count = 0;
            Database db = DatabaseFactory.CreateDatabase();
            // Oracle concatenates with || and SQL Server with +; SQL Server also needs an alias on
            // the derived table, hence the trailing "Requests" in that branch only.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Counts rows of the same DISTINCT list that SelectAttenReqMasterByEmpActID
                // returns: requests submitted to _empId holding a pending detail (mt_status 1) for
                // another employee whose acting approver is _empId. Employee is part of the
                // DISTINCT list, so a request covering two employees counts twice.
                dbCom = @"select count(*) as Requests
                            from
                            (
                                select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname || ' (' || emp4.emp_code || ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname || ' (' || emp1.emp_code || ') '  Submit_To,
                                emp.emp_fullname || ' (' || emp.emp_code || ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname || ' (' || emp2.emp_code || ') '  Created_By, mt.mt_created_when, 
                                emp3.emp_fullname || ' (' || emp3.emp_code || ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id
                                
                                WHERE detail.mt_status = 1
                                  and mt.mt_submitto = '" + EscapeSql(_empId.ToString()) + @"' 
                                  and detail.mt_emp_id <> '" + EscapeSql(_empId.ToString()) + @"' 
                                  and detail.mt_act_emp_id = '" + EscapeSql(_empId.ToString()) + @"' )";
            }
            else
            {
                dbCom = @"select count(*) as Requests
                            from
                            (
                                select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname + ' (' + emp4.emp_code + ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname + ' (' + emp1.emp_code + ') '  Submit_To,
                                emp.emp_fullname + ' (' + emp.emp_code + ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname + ' (' + emp2.emp_code + ') '  Created_By, mt.mt_created_when, 
                                emp3.emp_fullname + ' (' + emp3.emp_code + ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id
                                
                                WHERE detail.mt_status = 1
                                  and mt.mt_submitto = '" + EscapeSql(_empId.ToString()) + @"' 
                                  and detail.mt_emp_id != '" + EscapeSql(_empId.ToString()) + @"' 
                                  and detail.mt_act_emp_id = '" + EscapeSql(_empId.ToString()) + @"' ) Requests ";
            }
            
            // The count query returns a single row; Count takes its value, and would stay 0 only
            // if no row came back.
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            if (dst.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dst.Tables[0].Rows)
                {
                    Count = Convert.ToInt32(dr["Requests"].ToString());
                }
            }
            return Count;
        }

        /// <summary>
        /// Set Dataset of Manual Attendance Master for Lodd In User
        /// </summary>
        public IEnvelope SelectAttenReqMasterByEmpActID(string _empId)
        {
            string dbCom = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();
            // Inner joins to setup_employee for submitter, recipient, creator and modifier mean a
            // request is left out whenever any of those IDs has no employee row, as it is in the
            // count above.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // DISTINCT collapses the several detail rows of one request and employee into one
                // line, so each line is one employee within one pending request.
                dbCom = @"select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname || ' (' || emp4.emp_code || ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname || ' (' || emp1.emp_code || ') '  Submit_To,
                                emp.emp_fullname || ' (' || emp.emp_code || ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname || ' (' || emp2.emp_code || ') '  Created_By, mt.mt_created_when, emp3.emp_fullname || ' (' || emp3.emp_code || ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id

                                WHERE detail.mt_status = 1
                                     and mt.mt_submitto = '" + EscapeSql(_empId.ToString()) + @"'
                                     and detail.mt_emp_id <> '" + EscapeSql(_empId.ToString()) + @"'
                                     and detail.mt_act_emp_id = '" + EscapeSql(_empId.ToString())  + @"'";
            }
            else
            {
                dbCom = @"select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname + ' (' + emp4.emp_code + ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname + ' (' + emp1.emp_code + ') '  Submit_To,
                                emp.emp_fullname + ' (' + emp.emp_code + ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname + ' (' + emp2.emp_code + ') '  Created_By, mt.mt_created_when, emp3.emp_fullname + ' (' + emp3.emp_code + ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id

                                WHERE detail.mt_status = 1
                                     and mt.mt_submitto = '" + EscapeSql(_empId.ToString()) + @"'
                                     and detail.mt_emp_id != '" + EscapeSql(_empId.ToString()) + @"'
                                     and detail.mt_act_emp_id = '" + EscapeSql(_empId.ToString()) + @"'";
            }
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Dataset for Lodd in user
        /// </summary>
        public IEnvelope SelectAttenReqDetailByEmpActID(string _empId, int _reqId)
        {
            string dbCom = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();
            // Returns only pending (MT_STATUS 1) detail rows of the given request that are
            // assigned to _empId as acting approver, ordered by date; the Oracle branch formats in
            // and out times as text.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The name is built inline as the code in parentheses followed by first and last
                // name; _reqId is an int and goes into the SQL unquoted, unlike the quoted IDs the
                // writes store.
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, atten.mt_act_emp_id, '( ' || EMP.EMP_CODE || ' ) '|| ' '  || EMP.EMP_FIRSTNAME || ' ' ||EMP.EMP_LASTNAME AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,to_char(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,to_char(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        INNER JOIN MT_ATTEN_MASTER AM ON ATTEN.mt_req_id=AM.mt_req_id
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) 
                               and am.mt_req_id = " + _reqId + @"
                               and ATTEN.MT_STATUS = 1
                               and atten.mt_act_emp_id = '"+ EscapeSql(_empId.ToString()) +"' ORDER BY MT_DATE"; 
            }
            else
            {
                dbCom = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, atten.mt_act_emp_id, '( ' + EMP.EMP_CODE + ' ) '+ ' '  + EMP.EMP_FIRSTNAME + ' ' +EMP.EMP_LASTNAME AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,ATTEN.MT_IN as MT_IN,ATTEN.MT_OUT as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        INNER JOIN MT_ATTEN_MASTER AM ON ATTEN.mt_req_id=AM.mt_req_id
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) 
                               and am.mt_req_id = " + _reqId + @"
                               and ATTEN.MT_STATUS = 1
                               and atten.mt_act_emp_id = '" + EscapeSql(_empId.ToString()) + "' ORDER BY MT_DATE";
            }
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }

        /// <summary>
        /// Set Workfrom Details
        /// </summary>
        public IEnvelope GetWorkingFrom()
        {
            // Work-location options from SETUP_MT_WORKFROM as ID and title pairs; the query is
            // plain SQL, so there is no provider branch.
            string dbCom = "SELECT MTWF_ID, MTWF_TITLE FROM SETUP_MT_WORKFROM";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet dst = db.ExecuteDataSet(CommandType.Text, dbCom);
            IEnvelope dsE = new Envelope();
            dsE.SetMaster(dst);
            return dsE;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling is how SQL writes a quote inside a string literal: it's becomes it''s. Null
            // stays null, and C# concatenation treats null as empty, so a null value ends up as
            // the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
