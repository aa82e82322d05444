/*
 * Reads and writes the SYS_SETUP_LANGUAGE table in the same pattern as the job title data access.
 * Each call opens the default Database, and writes bind LanguageSchema fields as named parameters
 * through AddParameters. Reads return a DataSet as the master of a new Envelope, while Delete and
 * SelectByID expect the bare LAN_ID string as their master instead of a schema.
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
    /// Data access for SYS_SETUP_LANGUAGE, the language list keyed by LAN_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class Language : IDBLanguage, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Status changes are not supported: this method and Deactivate always throw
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

        public int Create(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // The placeholder names come from BuildParameterName and must match the names
            // AddParameters registers, or the values will not bind.
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SYS_SETUP_LANGUAGE (LAN_ID, LAN_CODE, LAN_TITLE) VALUES (" + database.BuildParameterName("LAN_ID") + ", " + database.BuildParameterName("LAN_CODE") + ", " + database.BuildParameterName("LAN_TITLE") + ")");
            AddParameters(database, command, (LanguageSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // LAN_ID is only the match key here, so it is never rewritten; an unknown ID changes
            // no rows and returns 0.
            DbCommand command = database.GetSqlStringCommand("UPDATE SYS_SETUP_LANGUAGE SET LAN_CODE = " + database.BuildParameterName("LAN_CODE") + ", LAN_TITLE = " + database.BuildParameterName("LAN_TITLE") + " WHERE LAN_ID = " + database.BuildParameterName("LAN_ID"));
            AddParameters(database, command, (LanguageSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the language ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SYS_SETUP_LANGUAGE WHERE LAN_ID = " + database.BuildParameterName("LAN_ID"));
            database.AddInParameter(command, "LAN_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SYS_SETUP_LANGUAGE WHERE LAN_ID = " + database.BuildParameterName("LAN_ID"));
            // The cast requires the master to be the string ID; passing a LanguageSchema here
            // throws InvalidCastException.
            database.AddInParameter(command, "LAN_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
            // The DataSet is returned as it is, so a missing ID gives an empty table, not a null
            // master.
            envelope.SetMaster(database.ExecuteDataSet(command));
            return envelope;
        }

        /// <summary>
        /// _status is not used: every row is returned, sorted by title.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_LANGUAGE ORDER BY LAN_TITLE ASC"));
            return envelope;
        }

        #endregion

        private static void AddParameters(Database database, DbCommand command, LanguageSchema schema)
        {
            // Create and Update share this helper, so both always bind the ID, code and title
            // together.
            database.AddInParameter(command, "LAN_ID", DbType.String, schema.LanguageID);
            database.AddInParameter(command, "LAN_CODE", DbType.String, schema.LanguageCode);
            database.AddInParameter(command, "LAN_TITLE", DbType.String, schema.LanguageTitle);
        }
    }
}
