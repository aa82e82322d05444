/*
 * Reads and writes SETUP_REJECTIONREASON rows through the default Enterprise Library database.
 * Each method opens its own Database from DatabaseFactory, builds SQL text, binds the reason ID
 * through AddTextParameter and runs the command; no state is kept between calls. Code and title go
 * into the SQL text as quoted literals, and the company ID goes in as a bare literal. Reads wrap
 * the raw DataSet as the master of a new Envelope.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class RejectionReason : IDBRejectionReason
    {
        private static string ParameterName(Database _database, string name)
        {
            return (_database.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }

        /// <summary>
        /// Binds a string input parameter under the prefixed name, so it matches the placeholder
        /// that ParameterName put into the SQL. Convert.ToString turns a null value into an empty
        /// string.
        /// </summary>
        private static void AddTextParameter(Database _database, DbCommand _command, string name, object value)
        {
            _database.AddInParameter(_command, ParameterName(_database, name), DbType.String, Convert.ToString(value));
        }

        #region IDBRejectionReason Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            RejectionReasonSchema _reasonSchema = (RejectionReasonSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string strQuery = "INSERT INTO SETUP_REJECTIONREASON VALUES (";

            strQuery += " " + ParameterName(_database, "RjrId") + ",";
            // Each single quote is doubled, so O'Neil is written as 'O''Neil'. A null code or
            // title throws here, before the database is reached.
            strQuery += " '" + _reasonSchema.RejectionReasonCode.Replace("'", "''") + "',";
            strQuery += " '" + _reasonSchema.RejectionReasonTitle.Replace("'", "''") + "',";
            // The INSERT names no columns, so the values must follow the table's column order: ID,
            // code, title, then the current company ID.
            strQuery += HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            DbCommand _command = _database.GetSqlStringCommand(strQuery);
            AddTextParameter(_database, _command, "RjrId", _reasonSchema.RejectionReasonID);
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            RejectionReasonSchema _reasonSchema = (RejectionReasonSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string strQuery = "UPDATE SETUP_REJECTIONREASON SET ";

            strQuery += " RJR_CODE = '" + _reasonSchema.RejectionReasonCode.Replace("'", "''") + "',";
            strQuery += " RJR_TITLE = '" + _reasonSchema.RejectionReasonTitle.Replace("'", "''") + "' ";
            // Only code and title change; the company ID written at insert stays as it was.
            strQuery += " WHERE RJR_ID = " + ParameterName(_database, "RjrId");

            DbCommand _command = _database.GetSqlStringCommand(strQuery);
            AddTextParameter(_database, _command, "RjrId", _reasonSchema.RejectionReasonID);
            return _database.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master here is the reason ID string, not a schema; any other type fails the
            // cast.
            string _company = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_REJECTIONREASON WHERE RJR_ID = " + ParameterName(_database, "RjrId"));
            AddTextParameter(_database, _command, "RjrId", _company.ToString());
            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _company = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_REJECTIONREASON WHERE RJR_ID = " + ParameterName(_database, "RjrId"));
            AddTextParameter(_database, _command, "RjrId", _company.ToString());
            DataSet _dataset = _database.ExecuteDataSet(_command);
            IEnvelope _rolesDirCollection = new Envelope();
            _rolesDirCollection.SetMaster(_dataset);
            return _rolesDirCollection;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // _status is ignored and there is no ORDER BY, so every row comes back in whatever
            // order the database returns.
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_REJECTIONREASON");
            IEnvelope _locCollection = new Envelope();
            _locCollection.SetMaster(_dataset);
            return _locCollection;
        }

        #endregion
    }
}
