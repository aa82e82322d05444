/*
 * Reads and maintains a configurable employee detail report through the Enterprise Library
 * Database abstraction, and works against either Oracle or non-Oracle providers. Every method
 * opens its own Database from DatabaseFactory. Each method either loads rows into an Envelope's
 * master slot or returns the affected-row count of a write. State lives in two tables.
 * SETUP_RPEMPFIELD holds one row per report column per owner, with title, selected flag and
 * sequence; SETUP_RPSETTING holds one name and zoom row per owner. InsertAllColumn and
 * InsertSetting seed those rows, the update and sequence methods change them, and GetTableInfo
 * runs the employee query itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Stateless implementation of IDBEmployeeDynamicReport, so each call is independent and holds
    /// no connection or cached data between calls.
    /// </summary>
    public class EmpDynamicReport : IDBEmployeeDynamicReport
    {
        private static string ParameterName(Database _database, string name)
        {
            return (_database.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }

        /// <summary>
        /// Binds every value as DbType.String after Convert.ToString, so ids and zoom reach the
        /// database as text and the database converts them. A null value becomes an empty string
        /// under the object overload.
        /// </summary>
        private static void AddTextParameter(Database _database, DbCommand _command, string name, object value)
        {
            _database.AddInParameter(_command, ParameterName(_database, name), DbType.String, Convert.ToString(value));
        }

        /// <summary>
        /// Returns the column rows of one named report for one owner as the envelope's master
        /// DataSet. An unknown report name or owner gives an empty table.
        /// </summary>
        public IEnvelope SelectAllReportFields(string _rptname, string EmpId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            Envelope _envelope = new Envelope();
            string strQry = string.Empty;
            strQry = "SELECT * FROM SETUP_RPEMPFIELD WHERE COL_REPORTNAME = " + ParameterName(_database, "RptName") + " AND RP_EMP_ID = " + ParameterName(_database, "EmpId") + " ORDER BY RP_EMP_ID ASC";
            DbCommand _command = _database.GetSqlStringCommand(strQry);
            AddTextParameter(_database, _command, "RptName", _rptname);
            AddTextParameter(_database, _command, "EmpId", EmpId);
            DataSet _dataset = _database.ExecuteDataSet(_command);
            _envelope.SetMaster(_dataset);
            return _envelope;
        }
        /// <summary>
        /// Takes the ReportSetting from the envelope's detail slot, whereas InsertSetting reads the
        /// master slot, so callers must fill the matching slot. Returns how many rows matched
        /// rp_emp_id, which is 0 if the owner was never seeded.
        /// </summary>
        public int UpdateSetting(IEnvelope Envelope)
        {
            int result = 0;
            Database _database = DatabaseFactory.CreateDatabase();
            ReportSetting _rptstng = (ReportSetting)Envelope.GetDetail();
            string strQry = string.Empty;

            // Both branches build identical text. Only the prefix returned by ParameterName
            // differs between providers.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQry = "UPDATE SETUP_RPSETTING SET RP_NAME = " + ParameterName(_database, "RpName") + ", RP_ZOOM = " + ParameterName(_database, "RpZoom") + " WHERE RP_EMP_ID = " + ParameterName(_database, "RpEmpId");
            }
            else
            {
                strQry = "UPDATE SETUP_RPSETTING SET RP_NAME = " + ParameterName(_database, "RpName") + ", RP_ZOOM = " + ParameterName(_database, "RpZoom") + " WHERE RP_EMP_ID = " + ParameterName(_database, "RpEmpId");
            }

            DbCommand _command = _database.GetSqlStringCommand(strQry);
            AddTextParameter(_database, _command, "RpName", _rptstng.rp_name);
            AddTextParameter(_database, _command, "RpZoom", _rptstng.rp_zoom);
            AddTextParameter(_database, _command, "RpEmpId", _rptstng.rp_emp_id);
            result = _database.ExecuteNonQuery(_command);
            return result;
        }
        /// <summary>
        /// Runs one UPDATE per column in the master list, matched by COL_ID and owner. Only the
        /// last statement's count is returned, so an empty list gives 0 and earlier unmatched
        /// columns are not reflected. The statements run separately, so an exception part way
        /// through leaves the earlier columns already changed.
        /// </summary>
        public int UpdateSetupColumn(IEnvelope Envelope, string emp_id)
        {
            int result = 0;
            Database _database = DatabaseFactory.CreateDatabase();
            Envelope _envelope = new Envelope();
            string strQry = string.Empty;

            List<EmployeeDetailColumn> _lst = (List<EmployeeDetailColumn>)Envelope.GetMaster();
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                foreach (EmployeeDetailColumn col in _lst)
                {
                    // Deselecting a column (col_selected converting to 0) also sets COL_ISEQNO to
                    // NULL, which removes the column from the display sequence. A selected column
                    // keeps whatever sequence it already had.
                    if (Convert.ToInt32(col.col_selected) == 0)
                    {
                        // col_selected and column_id are concatenated into the SQL as literals
                        // rather than bound, so they must render as plain numbers. The title and
                        // owner are bound.
                        strQry = "UPDATE SETUP_RPEMPFIELD SET COL_TITLE = " + ParameterName(_database, "ColTitle") + " ,COL_SELECTED = " + col.col_selected + ",COL_ISEQNO = NULL WHERE COL_ID = " + col.column_id + " AND RP_EMP_ID = " + ParameterName(_database, "EmpId");
                    }
                    else
                    {
                        strQry = "UPDATE SETUP_RPEMPFIELD SET COL_TITLE = " + ParameterName(_database, "ColTitle") + " ,COL_SELECTED = " + col.col_selected + " WHERE COL_ID = " + col.column_id + " AND RP_EMP_ID = " + ParameterName(_database, "EmpId");
                    }
                    DbCommand _command = _database.GetSqlStringCommand(strQry);
                    AddTextParameter(_database, _command, "ColTitle", col.column_title);
                    AddTextParameter(_database, _command, "EmpId", emp_id);
                    // Overwritten on every pass, so only the final column's row count survives.
                    result = _database.ExecuteNonQuery(_command);
                }
            }

            else
            {
                foreach (EmployeeDetailColumn col in _lst)
                {
                    if (Convert.ToInt32(col.col_selected) == 0)
                    {
                        strQry = "UPDATE SETUP_RPEMPFIELD SET COL_TITLE = " + ParameterName(_database, "ColTitle") + " ,COL_SELECTED = " + col.col_selected + ",COL_ISEQNO = NULL WHERE COL_ID = " + col.column_id + " AND RP_EMP_ID = " + ParameterName(_database, "EmpId");
                    }
                    else
                    {
                        strQry = "UPDATE SETUP_RPEMPFIELD SET COL_TITLE = " + ParameterName(_database, "ColTitle") + " ,COL_SELECTED = " + col.col_selected + " WHERE COL_ID = " + col.column_id + " AND RP_EMP_ID = " + ParameterName(_database, "EmpId");
                    }
                    DbCommand _command = _database.GetSqlStringCommand(strQry);
                    AddTextParameter(_database, _command, "ColTitle", col.column_title);
                    AddTextParameter(_database, _command, "EmpId", emp_id);
                    result = _database.ExecuteNonQuery(_command);
                }
            }


            return result;
        }

        /// <summary>
        /// Sets the sequence position of the employeedetail column whose COL_COLUMNDB equals Item.
        /// There is no RP_EMP_ID filter, so the change hits that column for every owner. Position
        /// is written as a quoted literal; for example, Position 3 yields col_iseqno ='3'. Returns
        /// the number of rows changed.
        /// </summary>
        public int AddSequenceInTable(string Item, int Position)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string qry = "update setup_rpempfield set col_iseqno ='" + Position + "' where col_columndb = " + ParameterName(db, "Item") + " and col_reportname = 'employeedetail'";
            DbCommand cmd = db.GetSqlStringCommand(qry);
            AddTextParameter(db, cmd, "Item", Item);
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Clears col_iseqno with an empty literal, matching rows the same way as
        /// AddSequenceInTable. That includes every owner's copy of the column.
        /// </summary>
        public int RemSequenceInTable(string Item)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string qry = "update setup_rpempfield set col_iseqno ='' where col_columndb = " + ParameterName(db, "Item") + " and col_reportname = 'employeedetail'";
            DbCommand cmd = db.GetSqlStringCommand(qry);
            AddTextParameter(db, cmd, "Item", Item);
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Returns one row per employee for the latest placement period, with each text field
        /// defaulted through ISNULL. The inner joins drop any employee who lacks a shift,
        /// department, designation, religion, city or country. A non-null Criteria is appended
        /// verbatim after AND, so it must be a complete predicate using these table names and
        /// aliases, for example Emp.EMP_CODE = 'E01'.
        /// </summary>
        public IEnvelope GetTableInfo(string Criteria)
        {
            IEnvelope _envelope = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();

            StringBuilder _query = new StringBuilder();

            _query.Append("SELECT ISNULL(Emp.EMP_CODE, '') AS EMPCODE");
            // Each name part defaults to a single space, so an employee without a last name still
            // gets separating spaces in FULLNAME.
            _query.Append("	                ,ISNULL(Emp.EMP_FIRSTNAME, ' ') + ' ' + ISNULL(Emp.EMP_LASTNAME, ' ') + ' ' + ISNULL(Emp.EMP_FATHERNAME, ' ') AS FULLNAME");
            _query.Append("	                ,ISNULL(SETUP_DEPARTMENT.DPT_TITLE, '') AS DEPARTMENT");
            _query.Append("	                ,ISNULL(SETUP_SHIFT.SHT_TITLE, '') AS SHIFT");
            _query.Append("	                ,ISNULL(SETUP_DESIGNATION.DSG_TITLE, '') AS DESIGNATION");
            _query.Append("	                ,ISNULL(PLAC.pl_period, '') AS Period");
            _query.Append("	                ,ISNULL(Emp.EMP_DOB, '') AS BirthDate");
            _query.Append("	                ,ISNULL(Emp.EMP_BIRTHPLACE, '') AS BirthPlace");
            _query.Append("	                ,ISNULL(SETUP_RELIGION.REL_TITLE, '') AS Religion");
            _query.Append("	                ,ISNULL(Emp.EMP_PEMADDRESS, '') AS PermanentAddress");
            _query.Append("	                ,ISNULL(Emp.EMP_EMAIL, '') AS Email");
            _query.Append("	                ,ISNULL(Emp.EMP_NIC, '') AS Nic");
            _query.Append("	                ,ISNULL(SETUP_CITY.CTY_TITLE, '') AS City");
            _query.Append("	                ,ISNULL(SETUP_COUNTRY.CON_TITLE, '') AS Country");
            _query.Append("                    FROM SETUP_EMPLOYEE Emp");
            _query.Append("                    INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON Emp.EMP_ID = PLAC.EMP_ID");
            _query.Append("                    INNER JOIN SETUP_SHIFT ON PLAC.PL_SHIFT = SETUP_SHIFT.SHT_ID");
            _query.Append("                    INNER JOIN SETUP_DEPARTMENT ON PLAC.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID");
            _query.Append("                    INNER JOIN SETUP_DESIGNATION ON PLAC.PL_DESIGNATION = SETUP_DESIGNATION.DSG_ID");
            _query.Append("                    INNER JOIN SETUP_RELIGION ON Emp.REL_ID = SETUP_RELIGION.REL_ID");
            _query.Append("                    INNER JOIN SETUP_CITY ON SETUP_CITY.CTY_ID = Emp.CTY_ID");
            _query.Append("                    INNER JOIN SETUP_COUNTRY ON SETUP_COUNTRY.CON_ID = Emp.CON_ID");
            // The correlated subquery keeps only the placement with the highest PL_PERIOD for each
            // employee. If two placements share that maximum period, both rows come back.
            _query.Append("                    WHERE PLAC.PL_PERIOD = (");
            _query.Append("		                SELECT MAX(PL_PERIOD)");
            _query.Append("		                FROM SETUP_EMPLOYEEPLACEMENT");
            _query.Append("		                WHERE SETUP_EMPLOYEEPLACEMENT.EMP_ID = Emp.EMP_ID");
            _query.Append("		                )");
            if (Criteria != null)
            {
                _query.Append(" AND " + Criteria);
            }

            //These condition checks for the database provider is it an Oracle
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The Oracle rewrite is plain text replacement over the whole query, Criteria
                // included. Every '+' becomes the || concatenation operator and every ISNULL
                // becomes NVL, so a '+' inside Criteria is rewritten as well.
                _query.Replace("+", "||");
                _query.Replace("ISNULL", "NVL");
            }


            // Runs the built text directly with no bound parameters.
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _query.ToString());
            _envelope.SetMaster(_dataset);
            return _envelope;
        }

        /// <summary>
        /// Reads the db name and title of every SETUP_RPEMPFIELD row with no filter, so each title
        /// repeats once for every owner and report that has been seeded.
        /// </summary>
        public IEnvelope GetAllColumns()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            Envelope _envelope = new Envelope();
            string strQry = string.Empty;
            
            strQry = "SELECT COL_COLUMNDB,COL_TITLE FROM SETUP_RPEMPFIELD";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, strQry);
            _envelope.SetMaster(_dataset);
            return _envelope;
        }

        /// <summary>
        /// Seeds the fourteen default employeedetail columns for one owner and report id, all with
        /// selected 0 and an empty sequence. Ids 1 to 14 follow the field order of GetTableInfo's
        /// select list, from Employee Code through Country. Only the last insert's count is
        /// returned. An exception part way through leaves the earlier rows in place.
        /// </summary>
        public int InsertAllColumn(string rp_empid, string rpid)
        {
            List<EmployeeDetailColumn> _lstColumns = new List<EmployeeDetailColumn>();

            _lstColumns.Add(new EmployeeDetailColumn(1, "Employee Code", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(2, "Employee Name", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(3, "Department", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(4, "Shift", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(5, "Designation", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(6, "Period", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(7, "Date Of Birth", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(8, "Place Of Birth", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(9, "Religion", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(10, "Address", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(11, "Email", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(12, "Nic", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(13, "City", "employeedetail", null, 0, "",rp_empid,rpid));
            _lstColumns.Add(new EmployeeDetailColumn(14, "Country", "employeedetail", null, 0, "",rp_empid,rpid));

            Database _database = DatabaseFactory.CreateDatabase();
            string strQry = string.Empty;
            int result = 0;
            foreach (EmployeeDetailColumn col in _lstColumns)
            {
                // The INSERT names no columns, so the values must follow SETUP_RPEMPFIELD's column
                // order: id, db name, report name, title, selected, sequence, owner, report id.
                // The first six are embedded as literals, and a null string property becomes ''
                // through concatenation. Only the owner and report id are bound.
                strQry = "INSERT INTO SETUP_RPEMPFIELD VALUES(" + col.column_id + ",'" + col.column_db + "','" + col.column_reportname + "','" + col.column_title + "'," + col.col_selected + ",'" + col.col_seq + "'," + ParameterName(_database, "RpEmpId") + "," + ParameterName(_database, "RpId") + ")";
                DbCommand _command = _database.GetSqlStringCommand(strQry);
                AddTextParameter(_database, _command, "RpEmpId", col.rp_emp_id);
                AddTextParameter(_database, _command, "RpId", col.rp_id);
                result = _database.ExecuteNonQuery(_command);
            }

          
            return result;
        }

        /// <summary>
        /// Inserts one SETUP_RPSETTING row from the ReportSetting in the envelope's master slot,
        /// with values in table column order: id, name, zoom, owner. No check for an existing owner
        /// row is made first. GetReportSetting and UpdateSetting then act on every row that owner
        /// has.
        /// </summary>
        public int InsertSetting(IEnvelope Envelope)
        {
            int result = 0;
            Database _database = DatabaseFactory.CreateDatabase();
            ReportSetting _rptstng = (ReportSetting)Envelope.GetMaster();
            string strQry = string.Empty;

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQry = "INSERT INTO SETUP_RPSETTING VALUES (" + ParameterName(_database, "RpId") + "," + ParameterName(_database, "RpName") + "," + ParameterName(_database, "RpZoom") + "," + ParameterName(_database, "RpEmpId") + ")";
            }
            else
            {
                strQry = "INSERT INTO SETUP_RPSETTING VALUES (" + ParameterName(_database, "RpId") + "," + ParameterName(_database, "RpName") + "," + ParameterName(_database, "RpZoom") + "," + ParameterName(_database, "RpEmpId") + ")";
            }

            DbCommand _command = _database.GetSqlStringCommand(strQry);
            AddTextParameter(_database, _command, "RpId", _rptstng.rp_id);
            AddTextParameter(_database, _command, "RpName", _rptstng.rp_name);
            AddTextParameter(_database, _command, "RpZoom", _rptstng.rp_zoom);
            AddTextParameter(_database, _command, "RpEmpId", _rptstng.rp_emp_id);
            result = _database.ExecuteNonQuery(_command);
            return result;
        }

        /// <summary>
        /// Returns every setting row for the owner as the master DataSet. An owner that was never
        /// seeded yields an empty table rather than null.
        /// </summary>
        public IEnvelope GetReportSetting(string empid)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            Envelope _envelope = new Envelope();
            string strQry = string.Empty;
            strQry = "SELECT * FROM SETUP_RPSETTING WHERE RP_EMP_ID = " + ParameterName(_database, "EmpId");
            DbCommand _command = _database.GetSqlStringCommand(strQry);
            AddTextParameter(_database, _command, "EmpId", empid);
            DataSet _dataset = _database.ExecuteDataSet(_command);
            _envelope.SetMaster(_dataset);
            return _envelope;
        }
    }
}
