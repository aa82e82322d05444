/*
 * Stores and reads disciplinary case records by building SQL text and running it through a
 * Database object created fresh in each call. Create and InsertHistory insert one row, into the
 * case table and its history table; Update rewrites the case row matching DSC_ID. All three take
 * their values from the schema object that the envelope holds as its master. The read methods run
 * one query and return a new envelope whose master is the resulting DataSet, whether that is cases
 * with lookup titles, an employee's latest placement codes or a list of current staff. Each call
 * checks the provider factory's type name to pick Oracle or SQL Server date formats and string
 * functions, and no state carries between calls.
 */
using System;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of calls. Every method gets
    /// its own Database from the factory's default configuration.
    /// </summary>
    public class Disciplinary : IDBDisciplinary, ICRUDOperations
    {

        /// <summary>
        /// Makes a value fit to sit inside a single-quoted SQL literal by doubling each apostrophe,
        /// so it's becomes it''s. A null value becomes an empty string, which callers then write as
        /// '' rather than NULL. Non-string values go through ToString first.
        /// </summary>
        private static string Escape(object _value)
        {
            return _value == null ? string.Empty : _value.ToString().Replace("'", "''");
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Inserts one case row, listing the columns in the same order as the values appended
        /// below, and returns the row count ExecuteNonQuery reports. A value added out of order
        /// lands in the wrong column, because the position of each value is all that links it to a
        /// column.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // The envelope's master must be a DisciplinarySchema; any other object makes this cast
            // throw InvalidCastException before any SQL is built.
            DisciplinarySchema _schema = (DisciplinarySchema)_envelope.GetMaster();

            var _column = string.Empty;

            _column += " INSERT INTO EMP_DISCIPLINARY ( DSC_ID, DSC_TYPE, DSC_SNO, DSC_DATE, DSC_SOURCE, DSC_TOWN, DSC_UC, DSC_COMPDESIGNATION, DSC_COMP_EMPCODE, DSC_COMPNAME, DSC_ACCUSED_DESIG, ";
            _column += " DSC_ACCUSED_EMPCODE, DSC_ACCUSED_NAME, DSC_COMPLAIN, DSC_ACTION_STEP, DSC_INVESTIGATIVE_DETAILS, DSC_SEVERITY, DSC_CONCLUSION,DSC_STATUS, ";
            _column += " DSC_CLOSED_MONTH, DSC_COMP_LOGGEDBY, DSC_COMP_INVESTIGATEDBY, DSC_CATEGORY, DSC_METHOD_OF_INQUIRY, DSC_FINAL_REC_BY_POLIO_TL, DSC_PERIOD, ";
            _column += " DSC_CREATED_BY, DSC_CREATED_WHEN, DSC_MODIFIED_BY, DSC_MODIFIED_WHEN ) VALUES (";
            // DSC_ID is appended without quotes, so its text goes into the statement as a bare
            // literal. InsertHistory, by contrast, quotes the same column.
            _column += _schema.DSC_ID + ",";
            _column += "'" + Escape(_schema.DSC_TYPE) + "',";
            // The serial number comes from the database at insert time as the existing row count
            // plus one. With 12 rows already in the table, the new row gets 13.
            _column += " ( SELECT count(DSC_SNO) + 1 FROM EMP_DISCIPLINARY ) , ";
            // An unset DateTime (DateTime.MinValue) formats to 01/01/0001 and is stored as NULL.
            // Any other date goes through SetDateFormat and is appended without quotes, so the
            // text that call returns stands as the whole value expression.
            _column += _schema.DSC_DATE.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_schema.DSC_DATE, _db) + ",";
            _column += "'" + Escape(_schema.DSC_SOURCE) + "',";
            _column += "'" + Escape(_schema.DSC_TOWN) + "',";
            _column += "'" + Escape(_schema.DSC_UC) + "',";
            _column += "'" + Escape(_schema.DSC_COMPDESIGNATION) + "',";
            _column += "'" + Escape(_schema.DSC_COMP_EMPCODE) + "',";
            _column += "'" + Escape(_schema.DSC_COMPNAME) + "',";
            _column += "'" + Escape(_schema.DSC_ACCUSED_DESIG) + "',";
            _column += "'" + Escape(_schema.DSC_ACCUSED_EMPCODE) + "',";
            _column += "'" + Escape(_schema.DSC_ACCUSED_NAME) + "',";
            _column += "'" + Escape(_schema.DSC_COMPLAIN) + "',";
            _column += "'" + Escape(_schema.DSC_ACTION_STEP) + "',";
            _column += "'" + Escape(_schema.DSC_INVESTIGATIVE_DETAILS) + "',";
            _column += "'" + Escape(_schema.DSC_SEVERITY) + "',";
            _column += "'" + Escape(_schema.DSC_CONCLUSION) + "',";
            _column += "'" + Escape(_schema.DSC_STATUS) + "',";
            
            // DSC_CLOSED_MONTH is formatted here rather than through SetDateFormat. The provider
            // factory's type name picks the pattern, and the unset date still maps to NULL in both
            // branches.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                if (_schema.DSC_CLOSED_MONTH.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    _column += " NULL,";
                }
                else
                {
                    // Oracle receives a quoted day/abbreviated-month/year string.
                    _column += "'" + _schema.DSC_CLOSED_MONTH.ToString("dd/MMM/yyyy") + "',";
                }
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                if (_schema.DSC_CLOSED_MONTH.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    _column += " NULL,";
                }
                else
                {
                    // SQL Server receives a quoted month/day/year string.
                    _column += "'" + _schema.DSC_CLOSED_MONTH.ToString("MM/dd/yyyy") + "',";
                }
            }

            _column += "'" + Escape(_schema.DSC_COMP_LOGGEDBY) + "',";
            _column += "'" + Escape(_schema.DSC_COMP_INVESTIGATEDBY) + "',";
            _column += "'" + Escape(_schema.DSC_CATEGORY) + "',";
            _column += "'" + Escape(_schema.DSC_METHOD_OF_INQUIRY) + "',";
            _column += "'" + Escape(_schema.DSC_FINAL_REC_BY_POLIO_TL) + "',";
            _column += "'" + Escape(_schema.DSC_PERIOD) + "',";
            _column += "'" + Escape(_schema.DSC_CREATED_BY) + "',";
            // The created and modified timestamps follow the same rule as DSC_DATE: NULL when
            // unset, otherwise the text from SetDateFormat.
            _column += _schema.DSC_CREATED_WHEN.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_schema.DSC_CREATED_WHEN, _db) + ",";
            _column += "'" + Escape(_schema.DSC_MODIFIED_BY) + "',";
            // This value is the last one, so it closes the VALUES list with ")" instead of adding
            // a comma.
            _column += _schema.DSC_MODIFIED_WHEN.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL)" : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_schema.DSC_MODIFIED_WHEN, _db) + ")";

            // A successful single-row insert reports 1 here. Errors raised by the database
            // propagate to the caller unchanged.
            return _db.ExecuteNonQuery(CommandType.Text, _column);

        }

        /// <summary>
        /// Rewrites the editable fields of the case whose DSC_ID matches the schema's. DSC_SNO,
        /// DSC_COMP_LOGGEDBY, DSC_PERIOD and the created-by/when columns are not in the SET list,
        /// so their stored values stay as they are. Returns the number of rows the UPDATE touched,
        /// which is 0 when no row has that DSC_ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            StringBuilder _column = new StringBuilder();
            Database _db = DatabaseFactory.CreateDatabase();
            DisciplinarySchema _schema = (DisciplinarySchema)_envelope.GetMaster();

            _column.Append(" UPDATE EMP_DISCIPLINARY SET ");
            _column.Append(" DSC_TYPE = '" + Escape(_schema.DSC_TYPE) + "',");

            // Unlike Create, DSC_DATE is written as a quoted literal in the provider's own
            // pattern, with no NULL mapping.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _column.Append(" DSC_DATE = '" + _schema.DSC_DATE.ToString("dd/MMM/yyyy") + "',");
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _column.Append(" DSC_DATE = '" + _schema.DSC_DATE.ToString("MM/dd/yyyy") + "',");
            }

            _column.Append(" DSC_SOURCE = '" + Escape(_schema.DSC_SOURCE) + "',");
            _column.Append(" DSC_TOWN = '" + Escape(_schema.DSC_TOWN) + "',");
            _column.Append(" DSC_UC = '" + Escape(_schema.DSC_UC) + "',");
            _column.Append(" DSC_COMPDESIGNATION = '" + Escape(_schema.DSC_COMPDESIGNATION) + "',");
            _column.Append(" DSC_COMP_EMPCODE = '" + Escape(_schema.DSC_COMP_EMPCODE) + "',");
            _column.Append(" DSC_COMPNAME = '" + Escape(_schema.DSC_COMPNAME) + "',");
            _column.Append(" DSC_ACCUSED_DESIG = '" + Escape(_schema.DSC_ACCUSED_DESIG) + "',");
            _column.Append(" DSC_ACCUSED_EMPCODE = '" + Escape(_schema.DSC_ACCUSED_EMPCODE) + "',");
            _column.Append(" DSC_ACCUSED_NAME = '" + Escape(_schema.DSC_ACCUSED_NAME) + "',");
            _column.Append(" DSC_COMPLAIN = '" + Escape(_schema.DSC_COMPLAIN) + "',");
            _column.Append(" DSC_ACTION_STEP = '" + Escape(_schema.DSC_ACTION_STEP) + "',");
            _column.Append(" DSC_INVESTIGATIVE_DETAILS = '" + Escape(_schema.DSC_INVESTIGATIVE_DETAILS) + "',");
            _column.Append(" DSC_SEVERITY = '" + Escape(_schema.DSC_SEVERITY) + "',");
            _column.Append(" DSC_CONCLUSION = '" + Escape(_schema.DSC_CONCLUSION) + "',");
            _column.Append(" DSC_STATUS = '" + Escape(_schema.DSC_STATUS) + "',");

            // The closed month is the one date in this statement that maps the unset value to
            // NULL, matching Create's handling of the same column.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                if (_schema.DSC_CLOSED_MONTH.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    _column.Append(" DSC_CLOSED_MONTH = NULL,");
                }
                else
                {
                    _column.Append(" DSC_CLOSED_MONTH = '" + _schema.DSC_CLOSED_MONTH.ToString("dd/MMM/yyyy") + "',");
                }
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                if (_schema.DSC_CLOSED_MONTH.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    _column.Append(" DSC_CLOSED_MONTH = NULL,");
                }
                else
                {
                    _column.Append(" DSC_CLOSED_MONTH = '" + _schema.DSC_CLOSED_MONTH.ToString("MM/dd/yyyy") + "',");
                }
            }
            
            _column.Append(" DSC_COMP_INVESTIGATEDBY = '" + Escape(_schema.DSC_COMP_INVESTIGATEDBY) + "',");
            _column.Append(" DSC_CATEGORY = '" + Escape(_schema.DSC_CATEGORY) + "',");
            _column.Append(" DSC_METHOD_OF_INQUIRY = '" + Escape(_schema.DSC_METHOD_OF_INQUIRY) + "',");
            _column.Append(" DSC_FINAL_REC_BY_POLIO_TL = '" + Escape(_schema.DSC_FINAL_REC_BY_POLIO_TL) + "',");
            // DSC_MODIFIED_BY is refreshed from the schema on every update, so the caller is
            // expected to set it before calling.
            _column.Append(" DSC_MODIFIED_BY = '" + Escape(_schema.DSC_MODIFIED_BY) + "',");

            // DSC_MODIFIED_WHEN is the last SET item, so its fragment ends without a comma; any
            // column added after it must put a comma back here.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _column.Append(" DSC_MODIFIED_WHEN = '" + _schema.DSC_MODIFIED_WHEN.ToString("dd/MMM/yyyy") + "'");
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _column.Append(" DSC_MODIFIED_WHEN = '" + _schema.DSC_MODIFIED_WHEN.ToString("MM/dd/yyyy") + "'");
            }

            // The key is compared as a quoted, escaped string built from DSC_ID's text.
            _column.Append(" WHERE DSC_ID = '" + Escape(_schema.DSC_ID) + "'");
            return _db.ExecuteNonQuery(CommandType.Text, _column.ToString());
        }

        /// <summary>
        /// Writes a snapshot row to the history table from a DisciplinaryHistorySchema, which must
        /// be the envelope's master. The column list follows Create's order, using the DSC_H_ names
        /// for everything except DSC_ID, DSC_TYPE and DSC_SNO. Returns the inserted row count.
        /// </summary>
        public int InsertHistory(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            DisciplinaryHistorySchema _schema = (DisciplinaryHistorySchema)_envelope.GetMaster();

            var _column = string.Empty;

            _column += " INSERT INTO EMP_DISCIPLINARY_HISTORY ( DSC_ID, DSC_TYPE, DSC_SNO, DSC_H_DATE, DSC_H_SOURCE, DSC_H_TOWN, DSC_H_UC, DSC_H_COMPDESIGNATION, DSC_H_COMP_EMPCODE, DSC_H_COMPNAME, DSC_H_ACCUSED_DESIG, ";
            _column += " DSC_H_ACCUSED_EMPCODE, DSC_H_ACCUSED_NAME, DSC_H_COMPLAIN, DSC_H_ACTION_STEP, DSC_H_INVESTIGATIVE_DETAILS, DSC_H_SEVERITY, DSC_H_CONCLUSION,DSC_H_STATUS, ";
            _column += " DSC_H_CLOSED_MONTH, DSC_H_COMP_LOGGEDBY, DSC_H_COMP_INVESTIGATEDBY, DSC_H_CATEGORY, DSC_H_METHOD_OF_INQUIRY, DSC_H_FINAL_REC_BY_POLIO_TL, DSC_H_PERIOD, ";
            _column += " DSC_H_CREATED_BY, DSC_H_CREATED_WHEN, DSC_H_MODIFIED_BY, DSC_H_MODIFIED_WHEN ) VALUES (";
            // In the history table, DSC_ID is stored as a quoted string, so many history rows can
            // refer to the same case.
            _column += "'" + Escape(_schema.DSC_ID) + "',";
            _column += "'" + Escape(_schema.DSC_TYPE) + "',";
            // The history serial number is counted over the history table itself, so it runs
            // independently of the numbering in the case table.
            _column += " ( SELECT count(DSC_SNO) + 1 FROM EMP_DISCIPLINARY_HISTORY ) , ";
            _column += _schema.DSC_H_DATE.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_schema.DSC_H_DATE, _db) + ",";
            _column += "'" + Escape(_schema.DSC_H_SOURCE) + "',";
            _column += "'" + Escape(_schema.DSC_H_TOWN) + "',";
            _column += "'" + Escape(_schema.DSC_H_UC) + "',";
            _column += "'" + Escape(_schema.DSC_H_COMPDESIGNATION) + "',";
            _column += "'" + Escape(_schema.DSC_H_COMP_EMPCODE) + "',";
            _column += "'" + Escape(_schema.DSC_H_COMPNAME) + "',";
            _column += "'" + Escape(_schema.DSC_H_ACCUSED_DESIG) + "',";
            _column += "'" + Escape(_schema.DSC_H_ACCUSED_EMPCODE) + "',";
            _column += "'" + Escape(_schema.DSC_H_ACCUSED_NAME) + "',";
            _column += "'" + Escape(_schema.DSC_H_COMPLAIN) + "',";
            _column += "'" + Escape(_schema.DSC_H_ACTION_STEP) + "',";
            _column += "'" + Escape(_schema.DSC_H_INVESTIGATIVE_DETAILS) + "',";
            _column += "'" + Escape(_schema.DSC_H_SEVERITY) + "',";
            _column += "'" + Escape(_schema.DSC_H_CONCLUSION) + "',";
            _column += "'" + Escape(_schema.DSC_H_STATUS) + "',";

            // The same provider-specific handling as in Create applies to the history closed
            // month: NULL for the unset date, otherwise a quoted date in that provider's pattern.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                if (_schema.DSC_H_CLOSED_MONTH.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    _column += " NULL,";
                }
                else
                {
                    _column += "'" + _schema.DSC_H_CLOSED_MONTH.ToString("dd/MMM/yyyy") + "',";
                }
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                if (_schema.DSC_H_CLOSED_MONTH.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    _column += " NULL,";
                }
                else
                {
                    _column += "'" + _schema.DSC_H_CLOSED_MONTH.ToString("MM/dd/yyyy") + "',";
                }
            }

            _column += "'" + Escape(_schema.DSC_H_COMP_LOGGEDBY) + "',";
            _column += "'" + Escape(_schema.DSC_H_COMP_INVESTIGATEDBY) + "',";
            _column += "'" + Escape(_schema.DSC_H_CATEGORY) + "',";
            _column += "'" + Escape(_schema.DSC_H_METHOD_OF_INQUIRY) + "',";
            _column += "'" + Escape(_schema.DSC_H_FINAL_REC_BY_POLIO_TL) + "',";
            _column += "'" + Escape(_schema.DSC_H_PERIOD) + "',";
            _column += "'" + Escape(_schema.DSC_H_CREATED_BY) + "',";
            // The created and modified history dates use the unset-to-NULL rule, and the modified
            // value closes the VALUES list.
            _column += _schema.DSC_H_CREATED_WHEN.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_schema.DSC_H_CREATED_WHEN, _db) + ",";
            _column += "'" + Escape(_schema.DSC_H_MODIFIED_BY) + "',";
            _column += _schema.DSC_H_MODIFIED_WHEN.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL)" : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_schema.DSC_H_MODIFIED_WHEN, _db) + ")";

            return _db.ExecuteNonQuery(CommandType.Text, _column);
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Fetches every column of the case rows whose DSC_ID equals the given text, which is
        /// escaped and quoted. The result is a DataSet with one table that is empty when nothing
        /// matches.
        /// </summary>
        public IEnvelope SelectByDisciplinaryID(string _dscID)
        {
            string sqlCommand = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sqlCommand = @"SELECT * FROM EMP_DISCIPLINARY  
                            WHERE DSC_ID = '" + Escape(_dscID) + "'";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                sqlCommand = @"SELECT * FROM EMP_DISCIPLINARY  
                            WHERE DSC_ID = '" + Escape(_dscID) + "'";
            }

            // Callers get the rows by reading the DataSet back as the envelope's master.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        /// <summary>
        /// Returns the row count of the named table plus one, reading the ID alias from the single
        /// row that COUNT always yields. An empty table gives 1, and a table with 7 rows gives 8.
        /// The table must have a DSC_ID column.
        /// </summary>
        public int SelectMaxID(string _tablename)
        {
            string sqlCommand = string.Empty;
            Database _db = DatabaseFactory.CreateDatabase();

            int _val = 0;
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sqlCommand = @"SELECT count(DSC_ID) + 1 AS ID FROM " + _tablename;
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                sqlCommand = @"SELECT count(DSC_ID) + 1 AS ID FROM " + _tablename;
            }

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            // When no DataSet comes back, _val stays at its initial 0. Otherwise the loop keeps
            // the last row's ID, which is the only row.
            if (_ds != null)
            {
                foreach (DataRow _dr in _ds.Tables[0].Rows)
                {
                    _val = Convert.ToInt32(_dr["ID"].ToString());
                }
            }
            return _val;
        }

        /// <summary>
        /// Lists cases together with the titles of the accused and complainant designations. A
        /// non-empty _cri is inserted after WHERE exactly as given, so it must be a complete SQL
        /// condition written in the provider's dialect. A null or empty _cri returns every case.
        /// </summary>
        public IEnvelope SelectDisciplinaryByCri(string _cri)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string sqlCommand = string.Empty;

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                if (!String.IsNullOrEmpty(_cri))
                {
                    // Each scalar subquery maps a designation id to its title. When no designation
                    // matches, the column is NULL rather than the row being dropped, because no
                    // join is used.
                    sqlCommand = @"select emp_disciplinary.*,(select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_accused_desig) ACC_DESIGNATION, 
                                (select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_compdesignation) COMP_DESIGNATION
                                from emp_disciplinary WHERE " + _cri;
                }
                else
                {
                    sqlCommand = @"select emp_disciplinary.*,(select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_accused_desig) ACC_DESIGNATION, 
                                (select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_compdesignation) COMP_DESIGNATION
                                from emp_disciplinary ";
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(_cri))
                {
                    sqlCommand = @"select emp_disciplinary.*,(select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_accused_desig) ACC_DESIGNATION, 
                                (select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_compdesignation) COMP_DESIGNATION
                                from emp_disciplinary WHERE " + _cri;
                }
                else
                {
                    sqlCommand = @"select emp_disciplinary.*,(select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_accused_desig) ACC_DESIGNATION, 
                                (select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_compdesignation) COMP_DESIGNATION
                                from emp_disciplinary ";
                }
            }

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        /// <summary>
        /// Builds the report data: each case plus designation titles, the full names of the
        /// complainant and the accused, and the section and department titles. _cri is appended
        /// straight after the table name, so a filter must bring its own WHERE keyword. An empty
        /// _cri returns all cases.
        /// </summary>
        public IEnvelope SelectDisciplinaryReport(string _disciplinarytype, string _cri)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string sqlCommand = string.Empty;

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle form: names are joined as first + space + last with NVL and ||. Stored
                // employee codes are trimmed before they are matched against SETUP_EMPLOYEE, so
                // codes saved with padding still resolve.
                sqlCommand = @"select emp_disciplinary.*,(select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_accused_desig) ACC_DESIGNATION, 
                                (select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_compdesignation) COMP_DESIGNATION,
                                (SELECT NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'')
                                  || ' ' || NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'') from SETUP_EMPLOYEE 
                                  where SETUP_EMPLOYEE.emp_code = TRIM(emp_disciplinary.dsc_comp_empcode) ) COMP_EMPFULLNAME, 
                                  (SELECT NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'')
                                  || ' ' || NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'') from SETUP_EMPLOYEE 
                                  where SETUP_EMPLOYEE.emp_code = TRIM(emp_disciplinary.dsc_accused_empcode) ) ACC_EMPFULLNAME,
                                (select sec_title from setup_section where sec_id = emp_disciplinary.dsc_uc) COMP_EMP_SECTION, 
                                (select dpt_title from setup_department where dpt_id = emp_disciplinary.dsc_town) COMP_EMP_DEPARTMENT
                                from emp_disciplinary " + _cri;
            }
            else
            {
                // SQL Server form of the same columns, using ISNULL and + for names and
                // RTRIM(LTRIM()) in place of TRIM.
                sqlCommand = @"select emp_disciplinary.*,(select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_accused_desig) ACC_DESIGNATION, 
                                (select dsg_title from setup_designation where dsg_id = emp_disciplinary.dsc_compdesignation) COMP_DESIGNATION,
                                (SELECT ISNULL(ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME,''), '')
                                  + ' ' + ISNULL(ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME,''), '') from SETUP_EMPLOYEE 
                                  where SETUP_EMPLOYEE.emp_code = RTRIM(LTRIM(emp_disciplinary.dsc_comp_empcode)) ) COMP_EMPFULLNAME, 
                                  (SELECT ISNULL(ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME,''), '')
                                  + ' ' + ISNULL(ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME,''), '') from SETUP_EMPLOYEE 
                                  where SETUP_EMPLOYEE.emp_code = RTRIM(LTRIM(emp_disciplinary.dsc_accused_empcode)) ) ACC_EMPFULLNAME,
                                (select sec_title from setup_section where sec_id = emp_disciplinary.dsc_uc) COMP_EMP_SECTION, 
                                (select dpt_title from setup_department where dpt_id = emp_disciplinary.dsc_town) COMP_EMP_DEPARTMENT
                                from emp_disciplinary " + _cri;
            }
            
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        /// <summary>
        /// Returns the designation id from the employee's placement with the highest PL_PERIOD. If
        /// the employee has no placement, the result table is empty. The = comparison needs exactly
        /// one placement row at that period; several rows at the same period make the database
        /// reject the subquery.
        /// </summary>
        public IEnvelope SelectDesignationCodeByEmpcode(string _empcode)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string sqlCommand = string.Empty;
            // Going through setup_designation means an id is returned only when it still exists in
            // that table.
            sqlCommand = " select dsg_id from setup_designation where dsg_id = (select pl_designation from setup_employeeplacement ";
            sqlCommand = sqlCommand + " where pl_employee = '" + Escape(_empcode) + "' and pl_period = (SELECT MAX(PL_PERIOD) ";
            sqlCommand = sqlCommand + " FROM SETUP_EMPLOYEEPLACEMENT WHERE PL_EMPLOYEE = '" + Escape(_empcode) + "')) ";

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        /// <summary>
        /// Same latest-placement lookup, returning the section id from pl_section.
        /// </summary>
        public IEnvelope SelectSectionCodeByEmpcode(string _empcode)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string sqlCommand = string.Empty;
            sqlCommand = " select sec_id from setup_section where sec_id = (select pl_section from setup_employeeplacement ";
            sqlCommand = sqlCommand + " where pl_employee = '" + Escape(_empcode) + "' and pl_period = (SELECT MAX(PL_PERIOD) ";
            sqlCommand = sqlCommand + " FROM SETUP_EMPLOYEEPLACEMENT WHERE PL_EMPLOYEE = '" + Escape(_empcode) + "')) ";

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        /// <summary>
        /// Same latest-placement lookup, returning the department id from pl_department.
        /// </summary>
        public IEnvelope SelectDepartmentCodeByEmpcode(string _empcode)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string sqlCommand = string.Empty;
            sqlCommand = " select dpt_id from setup_department where dpt_id = (select pl_department from setup_employeeplacement ";
            sqlCommand = sqlCommand + " where pl_employee = '" + Escape(_empcode) + "' and pl_period = (SELECT MAX(PL_PERIOD) ";
            sqlCommand = sqlCommand + " FROM SETUP_EMPLOYEEPLACEMENT WHERE PL_EMPLOYEE = '" + Escape(_empcode) + "')) ";

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        /// <summary>
        /// Produces a picker list of current employees, meaning those with neither a leave date nor
        /// a resignation date. Each row has a display label and EMP_CODE, and rows are sorted by
        /// the label. An employee with first name FIRST, last name LAST, code E17 and latest title
        /// Clerk gets the label "FIRST LAST ---- [E17] Clerk".
        /// </summary>
        public IEnvelope SelectAllEmployeesWithDepartment(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string sqlCommand = string.Empty;

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The label is built in pieces: the name, the ---- separator, the bracketed code
                // and then the title. Each piece is wrapped in NVL so a missing part does not wipe
                // out the whole concatenation.
                sqlCommand = " select NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') || ' ' ";
                sqlCommand += " || NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'') ";
                sqlCommand += " || ' ----' ";
                sqlCommand += " || ' [' ";
                sqlCommand += " || NVL(SETUP_EMPLOYEE.EMP_CODE,' ') ";
                sqlCommand += " || '] ' ";
                sqlCommand += " || NVL((select dsg_title from setup_designation where dsg_id IN (select pl_designation from setup_employeeplacement ";
                sqlCommand += " where pl_employee = SETUP_EMPLOYEE.EMP_CODE ";
                sqlCommand += " and pl_period = (SELECT MAX(PL_PERIOD) ";
                sqlCommand += " FROM SETUP_EMPLOYEEPLACEMENT ";
                // rownum = 1 keeps only one title when the latest period has several designations.
                // A missing title becomes a single space.
                sqlCommand += " WHERE PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)) and rownum = 1),' ') EMP_FULLNAME, SETUP_EMPLOYEE.EMP_CODE ";
                sqlCommand += " from setup_employee where emp_dateleave is null and setup_employee.emp_dateresign is null and emp_code = SETUP_EMPLOYEE.EMP_CODE ";
                sqlCommand += " order by EMP_FULLNAME ";
            }
            else
            {
                // SQL Server form of the same label, using ISNULL and + for concatenation.
                sqlCommand = " SELECT ISNULL(ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME, ''), '') + ' ' + ";
                sqlCommand += " ISNULL(ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME, ''), '') + ' ----' + ' [' + ";
                sqlCommand += " ISNULL(ISNULL(SETUP_EMPLOYEE.EMP_CODE, ' '), '') + '] ' + ";
                sqlCommand += " ISNULL(ISNULL(( ";
                // TOP (1) plays the role that rownum = 1 plays in the Oracle branch, giving at
                // most one designation title.
                sqlCommand += "\tSELECT TOP (1) dsg_title ";
                sqlCommand += "\tFROM setup_designation ";
                sqlCommand += "\tWHERE dsg_id IN ( ";
                sqlCommand += " SELECT pl_designation ";
                sqlCommand += "\tFROM setup_employeeplacement ";
                sqlCommand += " WHERE pl_employee = SETUP_EMPLOYEE.EMP_CODE ";
                sqlCommand += "\tAND pl_period = ( ";
                sqlCommand += "\tSELECT MAX(PL_PERIOD) ";
                sqlCommand += " FROM SETUP_EMPLOYEEPLACEMENT ";
                sqlCommand += "\tWHERE PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE ) ) ), ' '), '') EMP_FULLNAME ";
                sqlCommand += " ,SETUP_EMPLOYEE.EMP_CODE ";
                sqlCommand += " FROM setup_employee ";
                sqlCommand += " WHERE emp_dateleave IS NULL ";
                sqlCommand += "\tAND setup_employee.emp_dateresign IS NULL ";
                sqlCommand += "\tAND emp_code = SETUP_EMPLOYEE.EMP_CODE ";
                sqlCommand += " ORDER BY EMP_FULLNAME ";
            }
            
            // The list comes back as a fresh envelope whose master is the DataSet, with
            // EMP_FULLNAME and EMP_CODE as the columns.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_ds);
            return _envelope1;
        }

        #endregion
    }
}
