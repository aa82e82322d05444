/*
 * Reads and writes marital status rows in SYS_SETUP_MARITALSTATUS through Enterprise Library's
 * default configured database. Callers send and receive data in IEnvelope objects. Writes take a
 * MaritalStatusSchema or an ID string from the envelope's master. Reads return a DataSet as the
 * master of a new Envelope. Each method opens its own Database and binds every value as a named
 * string parameter through AddStringParameter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Holds no fields, so each call is independent and depends only on its arguments and the
    /// configured database.
    /// </summary>
    class MaritalStatus : IDBMaritalStatus, ICRUDOperations
    {
        /// <summary>
        /// Activate and Deactivate both throw, so callers working through ICRUDOperations cannot
        /// use them for this entity.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            MaritalStatusSchema _schema = (MaritalStatusSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            
            // The INSERT has no column list, so the three values go in by position and must match
            // the table's column order: ID, code, title.
            string queryString = "INSERT INTO SYS_SETUP_MARITALSTATUS VALUES (";
            // BuildParameterName adds the provider's prefix, for example "@matId" on SQL Server,
            // so the text and the AddInParameter names refer to the same placeholder.
            queryString += " " + _database.BuildParameterName("matId") + "," ;
            queryString += " " + _database.BuildParameterName("matCode") + "," ;
            queryString += " " + _database.BuildParameterName("matTitle") + ")";

            DbCommand _command = _database.GetSqlStringCommand(queryString);
            AddStringParameter(_database, _command, "matId", _schema.MaritalStatusID);
            AddStringParameter(_database, _command, "matCode", _schema.MaritalStatusCode);
            AddStringParameter(_database, _command, "matTitle", _schema.MaritalStatusTitle);
            // Returns the affected-row count, which is 1 for a successful insert.
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            MaritalStatusSchema _schema = (MaritalStatusSchema)_envelope.GetMaster();
            Database _database =DatabaseFactory.CreateDatabase();
            
			string queryString = "UPDATE SYS_SETUP_MARITALSTATUS SET " ;
			queryString += " MAT_CODE = " + _database.BuildParameterName("matCode") + "," ;
			queryString += " MAT_TITLE = " + _database.BuildParameterName("matTitle") ;
			// Code and title are overwritten for the row matched by MAT_ID, and a result of 0
			// means no row had that ID.
			queryString += " WHERE MAT_ID = " + _database.BuildParameterName("matId") ;

            DbCommand _command = _database.GetSqlStringCommand(queryString);
            AddStringParameter(_database, _command, "matCode", _schema.MaritalStatusCode);
            AddStringParameter(_database, _command, "matTitle", _schema.MaritalStatusTitle);
            AddStringParameter(_database, _command, "matId", _schema.MaritalStatusID);
            return _database.ExecuteNonQuery(_command);
           
        }
        public int Delete(IEnvelope _envelope)
        {
            // Delete needs two inputs: the master holds the MAT_ID string, and the detail must be
            // an HRMSSynlogSchema whose HSL_spkname1 selects rows in gn_code.
            string _id =(string)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            HRMSSynlogSchema _HRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

            // The gn_code rows are removed first, and their count is discarded, so the returned
            // value counts only marital status rows.
            DbCommand _codeCommand = _database.GetSqlStringCommand("DELETE FROM gn_code Where cd_scode =" + _database.BuildParameterName("scode"));
            AddStringParameter(_database, _codeCommand, "scode", _HRMSSynlogSchema.HSL_spkname1);
            _database.ExecuteNonQuery(_codeCommand);

            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SYS_SETUP_MARITALSTATUS WHERE MAT_ID = " + _database.BuildParameterName("matId"));
            AddStringParameter(_database, _command, "matId", _id);
            return _database.ExecuteNonQuery(_command);
        }
            


        /// <summary>
        /// Returns a DataSet whose first table has zero or one row for the given MAT_ID, wrapped as
        /// the master of a fresh envelope.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {

            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SYS_SETUP_MARITALSTATUS WHERE MAT_ID = " + _database.BuildParameterName("matId"));
            AddStringParameter(_database, _command, "matId", _id);
            DataSet _dataSetMaritalStatus = _database.ExecuteDataSet(_command);

            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSetMaritalStatus);

            return _returnEnvelope;

        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database =DatabaseFactory.CreateDatabase();

            // Unlike SelectAllMaritalStatus, this excludes the row with MAT_ID '5', and the
            // _status argument plays no part in the query.
            DataSet _dataSetMaritalStatus = _database.ExecuteDataSet(CommandType.Text,
                                                "SELECT * FROM SYS_SETUP_MARITALSTATUS WHERE MAT_ID<>'5' ORDER BY MAT_TITLE ASC");

            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSetMaritalStatus);

            return _returnEnvelope;
        }
        
        public IEnvelope SelectAllMaritalStatus()
        {
            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSetMaritalStatus = _database.ExecuteDataSet(CommandType.Text, 
                                                "SELECT * FROM SYS_SETUP_MARITALSTATUS ORDER BY MAT_TITLE ASC");

            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSetMaritalStatus);

            return _returnEnvelope;

        }

        /// <summary>
        /// Looks up a title by exact match and returns the MAT_ID of the first row as text, or null
        /// when no row matches.
        /// </summary>
        public string SelectMaritalStatusIDbyName(string Name)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SYS_SETUP_MARITALSTATUS WHERE MAT_TITLE = " + _database.BuildParameterName("matTitle"));
            AddStringParameter(_database, _command, "matTitle", Name);
            DataSet _dataSetMaritalStatus = _database.ExecuteDataSet(_command);

            // Tables[0] always exists after ExecuteDataSet on a SELECT, even when it holds no
            // rows, so only the row count needs checking.
            if (_dataSetMaritalStatus.Tables[0].Rows.Count > 0)
            {
                return _dataSetMaritalStatus.Tables[0].Rows[0]["MAT_ID"].ToString();
            }

            return null;
        }

        /// <summary>
        /// Every value is sent as DbType.String after Convert.ToString, so IDs and codes reach the
        /// database as text.
        /// </summary>
        private static void AddStringParameter(Database _database, DbCommand _command, string _name, object _value)
        {
            _database.AddInParameter(_command, _name, DbType.String, Convert.ToString(_value));
        }
    }
    
}
