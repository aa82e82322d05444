/*
 * Stores and reads working-from records in SETUP_MT_WORKFROM, each with an ID, a code and a title.
 * Most queries use named parameters whose placeholders come from BuildParameterName, so the
 * provider's prefix is used, and values go in through AddInParameter rather than the SQL text.
 * Create and Update read a WorkingFromSchema from the envelope master, while Delete and SelectByID
 * expect the ID itself as a string master. SelectMaxCode suggests the next code,
 * SelectWorkingFromIDbyName looks a record up by title, and Activate and Deactivate throw
 * NotImplementedException.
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
    /// this class contains code for save/modify data in SQL Server
    /// This class is derived from iDBWorkingFrom
    /// </summary>
    internal class WorkingFrom : IDBWorkingFrom
    {
        #region IDBRecord Members

        //unwanted in real life
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        //unwanted in real life
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        #endregion
        #region ICRUDOperations Members
        /// <summary>
        /// Create WorkingFrom in Database
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            WorkingFromSchema _schema = (WorkingFromSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // No column list is given, so the three values fill the table's columns in their
            // declared order: ID, code, title.
            string _query = "INSERT INTO SETUP_MT_WORKFROM VALUES (";
            _query += " " + _database.BuildParameterName("MTWF_ID") + ",";
            _query += " " + _database.BuildParameterName("MTWF_CODE") + ",";
            _query += " " + _database.BuildParameterName("MTWF_TITLE") + ")";

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // The ID is sent as a string whatever its type in the schema, matching the
            // DbType.String used for MTWF_ID in every other query here.
            _database.AddInParameter(_command, "MTWF_ID", DbType.String, Convert.ToString(_schema.MTWF_ID));
            _database.AddInParameter(_command, "MTWF_CODE", DbType.String, _schema.MTWF_CODE);
            _database.AddInParameter(_command, "MTWF_TITLE", DbType.String, _schema.MTWF_TITLE);
            return _database.ExecuteNonQuery(_command);

        }
        /// <summary>
        /// Update WorkingFrom  in Database
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            WorkingFromSchema _schema = (WorkingFromSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE SETUP_MT_WORKFROM SET ";
            _query += " MTWF_CODE = " + _database.BuildParameterName("MTWF_CODE") + ",";
            _query += " MTWF_TITLE = " + _database.BuildParameterName("MTWF_TITLE");
            _query += " WHERE MTWF_ID = " + _database.BuildParameterName("MTWF_ID");

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // Parameters are added in the same order as their placeholders appear, which keeps
            // binding correct for providers that match by position rather than name.
            _database.AddInParameter(_command, "MTWF_CODE", DbType.String, _schema.MTWF_CODE);
            _database.AddInParameter(_command, "MTWF_TITLE", DbType.String, _schema.MTWF_TITLE);
            _database.AddInParameter(_command, "MTWF_ID", DbType.String, Convert.ToString(_schema.MTWF_ID));
            return _database.ExecuteNonQuery(_command);
        }
        /// <summary>
        /// Delete WorkingFrom  in Database
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // The master must be the ID string; another type fails the cast, and a null ID throws
            // at ToString before the command runs.
            string _WorkingFrom = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_MT_WORKFROM WHERE MTWF_ID = " + _database.BuildParameterName("MTWF_ID"));
            _database.AddInParameter(_command, "MTWF_ID", DbType.String, _WorkingFrom.ToString());
            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Returns the matching rows as a DataSet in a new envelope's master; an unknown ID
            // gives a table with no rows rather than null.
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_MT_WORKFROM WHERE MTWF_ID = " + _database.BuildParameterName("MTWF_ID"));
            _database.AddInParameter(_command, "MTWF_ID", DbType.String, _id.ToString());
            DataSet _dataSet = _database.ExecuteDataSet(_command);
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// Get all records from database and return it's result set
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            // The status argument is ignored; every row comes back sorted by title.
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_MT_WORKFROM ORDER BY MTWF_TITLE ASC");
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// To Get WorkingFromID for Existing validation
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public string SelectWorkingFromIDbyName(string Name)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_MT_WORKFROM WHERE MTWF_TITLE = " + _database.BuildParameterName("MTWF_TITLE"));
            // A null name is sent as an empty string, so it matches only rows whose title is
            // empty.
            _database.AddInParameter(_command, "MTWF_TITLE", DbType.String, Name ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);
            if (_dataSet.Tables[0].Rows.Count > 0)
            {
                // The title column of the first matching row is returned, not MTWF_ID; null means
                // no row has that title.
                return _dataSet.Tables[0].Rows[0]["MTWF_TITLE"].ToString();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// select max code
        /// </summary>
        /// <returns></returns>
        public int SelectMaxCode()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // MAX over an empty table yields NULL, and NULL + 1 stays NULL, so the first code is
            // 1; with codes 3 and 7 stored, the result is 8.
            object _maxCode = _database.ExecuteScalar(CommandType.Text, "SELECT Max(MTWF_CODE) + 1 as maxCode FROM SETUP_MT_WORKFROM");
            // Both null and DBNull are checked because ExecuteScalar can report no value in either
            // form.
            return (_maxCode == null || _maxCode == DBNull.Value) ? 1 : Convert.ToInt32(_maxCode);
        }
        #endregion
    }
}
