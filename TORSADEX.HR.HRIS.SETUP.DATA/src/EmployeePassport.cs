/*
 * Stores and reads employee passport rows in SETUP_EMP_PASSPORT through the Enterprise Library
 * default database. The write methods take an envelope whose master is an EmployeePassportSchema.
 * They build a SQL text statement by concatenating its fields and return the affected row count.
 * SelectByID instead expects the master to be the employee id string. The read methods wrap the
 * resulting DataSet as the master of a new Envelope, and each call creates its own Database, so
 * calls share no state.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Text;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class EmployeePassport : IDBEmpPassport
    {
        /// <summary>
        /// Activation is not offered for passports; this method and Deactivate always throw
        /// NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Doubles every single quote so the text fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null yields an empty string, so a null field is stored as '' rather
        /// than NULL.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        public int Create(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // Sentinel for an unset date: a schema date equal to it is written as SQL NULL instead
            // of a formatted date.
            DateTime _dtDefaultDate;
            _dtDefaultDate = new DateTime();
            _dtDefaultDate = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            EmployeePassportSchema _aSchema = (EmployeePassportSchema)_envelope.GetMaster();

            
            StringBuilder _queryInsEmpPassport = new StringBuilder();
            // Values must be appended in the same order as this column list; SequenceNumber goes
            // in unquoted because the column is numeric.
            _queryInsEmpPassport.Append("INSERT INTO SETUP_EMP_PASSPORT(EMP_ID,EPT_SEQUENCENO,EPT_NUMBER,EPT_ISSUEDATE,EPT_EXPIRYDATE,EPT_ISSUEPLACE,CON_ID) VALUES (");
            _queryInsEmpPassport.Append(" '" + EscapeSql(_aSchema.EmployeeID) + "',");
            _queryInsEmpPassport.Append(_aSchema.SequenceNumber + ",");
            _queryInsEmpPassport.Append(" '" + EscapeSql(_aSchema.PassportNumber) + "',");
            
            // Each date branch appends its own trailing comma, so the following columns keep their
            // positions whichever branch runs.
            if (_aSchema.IssueDate == _dtDefaultDate)
                _queryInsEmpPassport.Append("  NULL ,");
            else _queryInsEmpPassport.Append("" + GlobalVariableClass.SetDateFormat(_aSchema.IssueDate, _db) + ",");


            if (_aSchema.ExpiryDate == _dtDefaultDate)
                _queryInsEmpPassport.Append("  NULL ,");
            else _queryInsEmpPassport.Append("" + GlobalVariableClass.SetDateFormat(_aSchema.ExpiryDate, _db) + ",");

            _queryInsEmpPassport.Append(" '" + EscapeSql(_aSchema.IssuePlace) + "',");
            _queryInsEmpPassport.Append(" '" + EscapeSql(_aSchema.Country) + "')");
            // Returns the row count reported by the database for the single insert.
            return _db.ExecuteNonQuery(CommandType.Text, _queryInsEmpPassport.ToString());
            
        }

        public int Update(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            DateTime _dtDefaultDate;
            _dtDefaultDate = new DateTime();
            _dtDefaultDate = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            EmployeePassportSchema _aSchema = (EmployeePassportSchema)_envelope.GetMaster();


            StringBuilder _queryUpdEmpPassport = new StringBuilder();
            _queryUpdEmpPassport.Append(" UPDATE SETUP_EMP_PASSPORT SET ");
            _queryUpdEmpPassport.Append(" EPT_NUMBER = '" + EscapeSql(_aSchema.PassportNumber) + "',");

            // Same sentinel rule as in Create: an unset date clears the stored date by setting the
            // column to NULL.
            if (_aSchema.IssueDate == _dtDefaultDate)
                _queryUpdEmpPassport.Append("  EPT_ISSUEDATE = NULL ,");
            else _queryUpdEmpPassport.Append(" EPT_ISSUEDATE = " + GlobalVariableClass.SetDateFormat(_aSchema.IssueDate, _db) + ",");


            if (_aSchema.ExpiryDate == _dtDefaultDate)
                _queryUpdEmpPassport.Append("  EPT_EXPIRYDATE = NULL ,");
            else _queryUpdEmpPassport.Append(" EPT_EXPIRYDATE = " + GlobalVariableClass.SetDateFormat(_aSchema.ExpiryDate, _db) + ",");

            _queryUpdEmpPassport.Append(" EPT_ISSUEPLACE = '" + EscapeSql(_aSchema.IssuePlace) + "',");
            _queryUpdEmpPassport.Append(" CON_ID ='" + EscapeSql(_aSchema.Country) + "'");

            // The row is identified by employee id plus sequence number, so an employee can hold
            // several passports and only the matching one changes; EmployeeID and SequenceNumber
            // themselves are never rewritten.
            _queryUpdEmpPassport.Append(" WHERE EMP_ID ='" + EscapeSql(_aSchema.EmployeeID) + "' AND EPT_SEQUENCENO=" + _aSchema.SequenceNumber);
            return _db.ExecuteNonQuery(CommandType.Text, _queryUpdEmpPassport.ToString());
        }

        public int Delete(IEnvelope _envelope)
        {
            EmployeePassportSchema _empSchema = (EmployeePassportSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            // Removes every passport of the employee regardless of sequence number; DeletePassport
            // below removes just one.
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_PASSPORT WHERE EMP_ID = '" + EscapeSql(_empSchema.EmployeeID) + "'");
        }


        public int DeletePassport(IEnvelope _envelope)
        {
            EmployeePassportSchema _empSchema = (EmployeePassportSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_PASSPORT WHERE EMP_ID = '" + EscapeSql(_empSchema.EmployeeID) + "' AND EPT_SEQUENCENO=" + _empSchema.SequenceNumber);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Here the master is the employee id string itself, not a schema; the cast throws for
            // any other type.
            string _empId = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();            
            string _query = "SELECT * FROM SETUP_EMP_PASSPORT where EMP_ID = '" + EscapeSql(_empId) + "'";
            DataSet _dataset = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_dataset);
            return _env;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _query = "SELECT * FROM SETUP_EMP_PASSPORT ";
            DataSet _dataset = _db.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_dataset);
            return _env;

        }
        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            object _ob = _db.ExecuteScalar(CommandType.Text, "SELECT MAX(EPT_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_PASSPORT WHERE EMP_ID='" + EscapeSql(employeeId.ToString()) + "'");
            // MAX over no rows gives NULL, returned as DBNull, so an employee without passports
            // yields 0; with sequences 1, 2 and 5 it yields 5.
            if (_ob != DBNull.Value)
                return Convert.ToInt32(_ob);
            else return 0;
        }
    }
}
