/*
 * Stores per-user grid settings for named screens in SETUP_SCREEN_SETTINGS. A row is keyed by
 * screen ID together with user ID, and it holds a screen name and a grid page size. Create and
 * Update take a ScreenSettingsSchema from the envelope's master. Reads return a DataSet wrapped as
 * the master of a new Envelope. The helper binds all string values as named parameters against the
 * default configured database.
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
    class ScreenSettings : IDBScreenSettings, ICRUDOperations
    {
        /// <summary>
        /// Activate and Deactivate throw, so this entity has no active or inactive state.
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
            ScreenSettingsSchema _schema = (ScreenSettingsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // The INSERT names its four columns, so it does not depend on the table's column
            // order.
            string queryString = "INSERT INTO SETUP_SCREEN_SETTINGS(SCR_ID,USER_ID,SCR_NAME,GRID_PAGESIZE) VALUES (";
            queryString += " " + _database.BuildParameterName("scrId") +","; 
            queryString += " " + _database.BuildParameterName("userId") +"," ;
            queryString += " " + _database.BuildParameterName("scrName") + "," ;
            // GridPageSize is written into the SQL text as its ToString form rather than bound as
            // a parameter. A page size of 20, for example, becomes the literal 20 in the
            // statement.
            queryString += " " + _schema.GridPageSize + ")" ;

            DbCommand _command = _database.GetSqlStringCommand(queryString);
            AddStringParameter(_database, _command, "scrId", _schema.ScreenID);
            AddStringParameter(_database, _command, "userId", _schema.UserId);
            AddStringParameter(_database, _command, "scrName", _schema.ScreenName);
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            ScreenSettingsSchema _schema = (ScreenSettingsSchema)_envelope.GetMaster();
            Database _database =DatabaseFactory.CreateDatabase();
            
			string queryString = "UPDATE SETUP_SCREEN_SETTINGS SET " ;
			queryString += " SCR_NAME = " + _database.BuildParameterName("scrName") + "," ;
			// The empty string appended here has no effect, and the page size is again placed in
			// the text directly.
			queryString += " GRID_PAGESIZE = " + _schema.GridPageSize+ "" ;
			// The WHERE clause needs both screen ID and user ID, so one user's update leaves other
			// users' settings for the same screen unchanged.
			queryString += " WHERE SCR_ID = " + _database.BuildParameterName("scrId") + " AND USER_ID = " + _database.BuildParameterName("userId") ;

            DbCommand _command = _database.GetSqlStringCommand(queryString);
            AddStringParameter(_database, _command, "scrName", _schema.ScreenName);
            AddStringParameter(_database, _command, "scrId", _schema.ScreenID);
            AddStringParameter(_database, _command, "userId", _schema.UserId);
            return _database.ExecuteNonQuery(_command);
           
        }
        public int Delete(IEnvelope _envelope)
        {
            string _id =(string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Delete filters only by SCR_ID, so it removes that screen's settings for every user,
            // and the return value counts all such rows.
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_SCREEN_SETTINGS WHERE SCR_ID = " + _database.BuildParameterName("scrId"));
            AddStringParameter(_database, _command, "scrId", _id);
            return _database.ExecuteNonQuery(_command);
        }
            


        public IEnvelope SelectByID(IEnvelope _envelope)
        {

            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            // Because the filter is SCR_ID alone, the DataSet can hold one row per user who has
            // settings for that screen.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_SCREEN_SETTINGS WHERE SCR_ID = " + _database.BuildParameterName("scrId"));
            AddStringParameter(_database, _command, "scrId", _id);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSet);

            return _returnEnvelope;

        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database =DatabaseFactory.CreateDatabase();

            // Returns every row for all users and screens, with no ordering, and the _status
            // argument plays no part in the query.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text,
                                                "SELECT * FROM SETUP_SCREEN_SETTINGS");

            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSet);

            return _returnEnvelope;
        }
        
        /// <summary>
        /// Looks up settings by screen name and user. The first table is empty when that user has
        /// saved nothing for the screen, so callers should check the row count.
        /// </summary>
        public IEnvelope SelectByScreenName(string _screenName, string _userId)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(
                "SELECT * FROM SETUP_SCREEN_SETTINGS WHERE SCR_NAME = " + _database.BuildParameterName("scrName") + " AND USER_ID=" + _database.BuildParameterName("userId"));
            AddStringParameter(_database, _command, "scrName", _screenName);
            AddStringParameter(_database, _command, "userId", _userId);
            DataSet _dataSet=_database.ExecuteDataSet(_command);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSet);

            return _returnEnvelope;

        }

        /// <summary>
        /// Every bound value goes through Convert.ToString and DbType.String, so IDs compare as
        /// text in the SQL.
        /// </summary>
        private static void AddStringParameter(Database _database, DbCommand _command, string _name, object _value)
        {
            _database.AddInParameter(_command, _name, DbType.String, Convert.ToString(_value));
        }
    }
    
}
