/*
 * Saves, changes, removes and reads course types in SETUP_COURSETYPE, keyed by CST_ID. Create and
 * Update read a CourseTypeSchema from the envelope master, Delete and SelectByID read the id as a
 * string, and SelectAll returns every row ordered by title. Each method opens its own default
 * Database and binds values through BuildParameterName placeholders, and reads wrap the DataSet in
 * a new Envelope. Activation is not implemented.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Dynamic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// this class contains code for save/modify data in Databse
    /// This class is derived from iDBCourseType
    /// </summary>
    internal class CourseType : IDBCourseType
    {
        #region IDBRecord Members

        //unwanted in real life
        public int Activate(IEnvelope _envelope)
        {
            // Callers get NotImplementedException, so activation must not be routed to this class.
            throw new NotImplementedException();
        }

        //unwanted in real life
        public int Deactivate(IEnvelope _envelope)
        {
            // Deactivate likewise throws NotImplementedException.
            throw new NotImplementedException();
        }
        #endregion
        #region ICRUDOperations Members
        /// <summary>
        /// Create CourseType in Database
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            // Throws InvalidCastException unless the master is a CourseTypeSchema.
            CourseTypeSchema _schema = (CourseTypeSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "INSERT INTO SETUP_COURSETYPE VALUES (";
            _query += " " + _database.BuildParameterName("CST_ID") + ",";
            _query += " " + _database.BuildParameterName("CST_CODE") + ",";
            _query += " " + _database.BuildParameterName("CST_TITLE") + ",";
            // With no column list, the values follow the table's column order. The current company
            // id is written as an unquoted literal in the fourth position, not as a parameter.
            _query += "" + Utilities.GetCurrentCompanyID() + ")";

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // The id is converted to text before binding, and the parameters are added in the same
            // order as the placeholders: id, code, title.
            _database.AddInParameter(_command, "CST_ID", DbType.String, Convert.ToString(_schema.CourseTypeID));
            _database.AddInParameter(_command, "CST_CODE", DbType.String, _schema.CourseTypeCode);
            _database.AddInParameter(_command, "CST_TITLE", DbType.String, _schema.CourseTypeTitle);
            return _database.ExecuteNonQuery(_command);

        }
        /// <summary>
        /// Update CourseType  in Database
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            CourseTypeSchema _schema = (CourseTypeSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE SETUP_COURSETYPE SET ";
            _query += " CST_CODE = " + _database.BuildParameterName("CST_CODE") + ",";
            _query += " CST_TITLE = " + _database.BuildParameterName("CST_TITLE");
            // Only code and title change. CST_ID selects the row, and 0 is returned when no row
            // matches.
            _query += " WHERE CST_ID = " + _database.BuildParameterName("CST_ID");

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "CST_CODE", DbType.String, _schema.CourseTypeCode);
            _database.AddInParameter(_command, "CST_TITLE", DbType.String, _schema.CourseTypeTitle);
            // Parameters are added as code, title, id, matching the order of the placeholders
            // above.
            _database.AddInParameter(_command, "CST_ID", DbType.String, Convert.ToString(_schema.CourseTypeID));
            return _database.ExecuteNonQuery(_command);
        }
        /// <summary>
        /// Delete CourseType  in Database
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // Here the master is the id string. A schema object makes this cast throw
            // InvalidCastException, and a null id throws at ToString below.
            string _CourseType = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_COURSETYPE WHERE CST_ID = " + _database.BuildParameterName("CST_ID"));
            _database.AddInParameter(_command, "CST_ID", DbType.String, _CourseType.ToString());
            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // SelectByID expects the same master as Delete: the id string.
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_COURSETYPE WHERE CST_ID = " + _database.BuildParameterName("CST_ID"));
            _database.AddInParameter(_command, "CST_ID", DbType.String, _id.ToString());
            // An unknown id returns a DataSet with an empty table.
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
            Database _database = DatabaseFactory.CreateDatabase();
            // _status is not used, so every row comes back sorted by CST_TITLE ascending.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_COURSETYPE ORDER BY CST_TITLE ASC");
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        #endregion
    }
}
