/*
 * Reads and writes exit-interview rows in the Emp_ExitInterview table through the Enterprise
 * Library Database abstraction, with most methods obtaining the default configured database on
 * each call. For writes, callers pass an envelope whose master is an ExitInterviewSchema, and
 * lookups key on the envelope's ID. Results come back as affected-row counts, as envelopes
 * wrapping a DataSet, or as the caller's own envelope with a message filled in. Text values are
 * bound as string parameters through AddText, while dates are written straight into the SQL text
 * by GlobalVariableClass.SetDateFormat.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
    /// <summary>
    /// Data-access implementation of IDBExitInterview; it holds no state between calls, so each
    /// method stands alone.
    /// </summary>
    class ExitInterview : IDBExitInterview
    {
        #region ICRUDOperations Members

        
        public int Create(IEnvelope _envelope)
        {
            try
            {
                StringBuilder sbQuery = new StringBuilder();

                Database _database = DatabaseFactory.CreateDatabase();

                ExitInterviewSchema _schema = (ExitInterviewSchema)_envelope.GetMaster();

                // The column list and the VALUES list are matched by position, so any added column
                // needs a value appended at the same place.
                sbQuery.Append("INSERT INTO Emp_ExitInterview (Ext_ID, Emp_ID, Emp_Code, Emp_Name, ");
                sbQuery.Append("Emp_Designation, Emp_Department, Emp_PersonalEmail, Ext_Email_Status, ExtCreatedwhen, Emp_JoinDate, ");
                sbQuery.Append("Emp_ResignationDate, Emp_LstDay) ");

                sbQuery.Append("VALUES ( ");
                sbQuery.Append(_database.BuildParameterName("Ext_ID") + ", ");
                sbQuery.Append(_database.BuildParameterName("Emp_ID") + ", ");
                sbQuery.Append(_database.BuildParameterName("Emp_Code") + ", ");
                sbQuery.Append(_database.BuildParameterName("Emp_Name") + ", ");
                sbQuery.Append(_database.BuildParameterName("Emp_Designation") + ", ");
                sbQuery.Append(_database.BuildParameterName("Emp_Department") + ", ");
                sbQuery.Append(_database.BuildParameterName("Emp_PersonalEmail") + ", ");
                sbQuery.Append(_database.BuildParameterName("Ext_Email_Status") + ", ");
                // Dates are not bound as parameters but formatted into the SQL text for the
                // current provider, in the same order as the last four columns.
                sbQuery.Append(GlobalVariableClass.SetDateFormat(_schema.ExtCreatedwhen, _database) + ",");
                sbQuery.Append(GlobalVariableClass.SetDateFormat(_schema.ExtJoinDate, _database) + ",");
                sbQuery.Append(GlobalVariableClass.SetDateFormat(_schema.ExtResignationDate, _database) + ",");
                sbQuery.Append(GlobalVariableClass.SetDateFormat(_schema.ExtLstDay, _database) ?? "");

                sbQuery.Append(" ) ");

                DbCommand _command = _database.GetSqlStringCommand(sbQuery.ToString());
                // Each name here must match a placeholder built above with BuildParameterName, or
                // the command fails for an unbound parameter.
                AddText(_database, _command, "Ext_ID", _schema.Ext_ID);
                AddText(_database, _command, "Emp_ID", _schema.Emp_Id);
                AddText(_database, _command, "Emp_Code", _schema.Emp_Code);
                AddText(_database, _command, "Emp_Name", _schema.Emp_Name);
                AddText(_database, _command, "Emp_Designation", _schema.Emp_Designation);
                AddText(_database, _command, "Emp_Department", _schema.Emp_Department);
                AddText(_database, _command, "Emp_PersonalEmail", _schema.Emp_PersonalEmail);
                AddText(_database, _command, "Ext_Email_Status", _schema.Ext_Email_Status);

                return _database.ExecuteNonQuery(_command);

            }
            catch (Exception _exc)
            {
                // Only the message survives this rethrow; the original exception type and inner
                // stack trace are not kept.
                throw new Exception(_exc.Message);


            }
        }

        public int Delete(IEnvelope _envelope)
        {
            
            ExitInterviewSchema _schema = (ExitInterviewSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            // Matches on employee ID, so every row for that employee is removed and the return
            // value is the number of rows deleted.
            string query = "DELETE FROM Emp_ExitInterview WHERE Emp_ID = " + _database.BuildParameterName("Emp_ID");

            DbCommand _command = _database.GetSqlStringCommand(query);
            AddText(_database, _command, "Emp_ID", _schema.Emp_Id);

            return _database.ExecuteNonQuery(_command);

        }
        public IEnvelope SelectAll(RecordStatus _status)
        {
            // Listing by record status is not offered here; every call throws.
            throw new NotSupportedException();
        }
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            string query = "select Emp_PersonalEmail from Emp_ExitInterview where Emp_Code = " + _database.BuildParameterName("Emp_Code");

            DbCommand _command = _database.GetSqlStringCommand(query);
            // Here the envelope's ID is treated as an employee code, not an employee ID.
            AddText(_database, _command, "Emp_Code", _envelope.ID);

            DataSet _dsReader = _database.ExecuteDataSet(_command);

            IEnvelope _output = new Envelope();
            // Only the first matching row is read; with no match, Rows[0] throws, and a database
            // null becomes an empty string through ToString.
            string Email = _dsReader.Tables[0].Rows[0]["Emp_PersonalEmail"].ToString();
            // The email is handed back in the caller's envelope Message, and that same envelope is
            // the return value.
            _envelope.Message = Email;
            _output.SetMaster(_envelope);

            return _envelope;
        }
        public int Update(IEnvelope _envelope)
        {
            try
            {
                Database _database = DatabaseFactory.CreateDatabase();
                ExitInterviewSchema _schema = (ExitInterviewSchema)_envelope.GetMaster();

                string query = "";

                query += " Update Emp_ExitInterview set Ext_Email_Status = " + _database.BuildParameterName("Ext_Email_Status") + ",";
                // The modification date is written into the SQL text like the dates in Create,
                // between the two bound parameters.
                query += " ExtModifiedwhen = " + GlobalVariableClass.SetDateFormat(_schema.ExtModifiedwhen, _database);
                // Keyed on employee code, so every row with that code gets the new status and
                // date; the count of rows changed is returned.
                query += " where Emp_Code = " + _database.BuildParameterName("Emp_Code");

                DbCommand _command = _database.GetSqlStringCommand(query);
                AddText(_database, _command, "Ext_Email_Status", _schema.Ext_Email_Status);
                AddText(_database, _command, "Emp_Code", _schema.Emp_Code);

                return _database.ExecuteNonQuery(_command);
            }
            catch (Exception _exc)
            {
                throw new Exception(_exc.Message);

            }

        }
        public IEnvelope ChkEmpExt(IEnvelope _envelope)
        {
            
            Database _database = DatabaseFactory.CreateDatabase();

            // The raw DataSet is returned unfiltered, so a caller can test whether the employee
            // has any exit-interview row.
            string query = "Select * FROM Emp_ExitInterview WHERE Emp_ID = " + _database.BuildParameterName("Emp_ID");

            DbCommand _command = _database.GetSqlStringCommand(query);
            AddText(_database, _command, "Emp_ID", _envelope.ID);

            DataSet _dsReader = _database.ExecuteDataSet(_command);

            IEnvelope _output = new Envelope();
            _output.SetMaster(_dsReader);
            return _output;

        }
        public IEnvelope GetExitInterviewForm(IEnvelope _envelope)
        {

            IEnvelope _output = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();
            String query = "";

            try
            {
                query += " SELECT Ext_ID, Emp_ID, Emp_Code, Emp_Name, Emp_Designation, Emp_Department, Emp_PersonalEmail, Ext_Email_Status, ";
                // SQL Server style 105 turns each date into dd-mm-yyyy text, so callers receive
                // strings, not DateTime values.
                query += " CONVERT(VARCHAR(10), ExtCreatedwhen, 105) AS ExtCreatedwhen, CONVERT(VARCHAR(10), Emp_JoinDate, 105) AS Emp_JoinDate, ";
                query += " CONVERT(VARCHAR(10), Emp_ResignationDate, 105) AS Emp_ResignationDate, CONVERT(VARCHAR(10), Emp_LstDay, 105) AS Emp_LstDay ";
                // The sort uses the table-qualified column, so rows are ordered by the stored
                // datetime, not by the formatted text alias.
                query += "  FROM Emp_ExitInterview ORDER BY Emp_ExitInterview.ExtCreatedwhen ";

                // The statement has no parameters and runs as plain text.
                DataSet dsExitInterviewForm = _database.ExecuteDataSet(CommandType.Text, query);
                _output.SetMaster(dsExitInterviewForm);
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message.ToString());
            }

            return _output;
        }
        public IEnvelope GetAllEmployee(IEnvelope _envelope)
        {
            IEnvelope _output = new Envelope();
            Database _database = DatabaseFactory.CreateDatabase();
            String query = "";

            try
            {
                // The provider is detected from the factory's type name; any provider whose name
                // lacks OracleClient takes the SQL Server syntax below.
                if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Builds one display string per current employee, for example first and last
                    // name, then ----, then the code in brackets; unlike the other branch, it does
                    // not exclude employees who already have an exit-interview row.
                    query += " SELECT NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') || ' ' || NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'') || '----' || ' [' || NVL(SETUP_EMPLOYEE.EMP_CODE,' ') || '] ' || '' AS EMP_FULLNAME";
                    query += " FROM SETUP_EMPLOYEE";
                    // A null leave date marks an employee who is still current.
                    query += " WHERE (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL)";
                    query += " ORDER BY EMP_FULLNAME";
                }
                else
                {
                    query += " SELECT ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME, '') + ' ' + ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME, '') + '----' + ' [' + ISNULL(SETUP_EMPLOYEE.EMP_CODE, ' ') + '] ' + '' AS EMP_FULLNAME ";
                    query += " FROM SETUP_EMPLOYEE ";
                    query += " WHERE SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL ";
                    // Employees whose code already appears in Emp_ExitInterview are left out, so
                    // the list offers only those without a record.
                    query += " AND SETUP_EMPLOYEE.EMP_CODE NOT    IN ";
                    query += " ( SELECT DISTINCT EMP_CODE FROM Emp_ExitInterview) ";
                    query += "ORDER BY EMP_FULLNAME ";
                }

                DataSet dsExitInterview = _database.ExecuteDataSet(CommandType.Text, query);
                _output.SetMaster(dsExitInterview);
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message.ToString());
            }

            return _output;
        }

        #endregion

        /// <summary>
        /// Every value is sent as DbType.String after Convert.ToString, so numbers and other types
        /// travel as text and a null value becomes an empty string.
        /// </summary>
        private static void AddText(Database _database, DbCommand _command, string _name, object _value)
        {
            _database.AddInParameter(_command, _name, DbType.String, Convert.ToString(_value));
        }
    }
}
