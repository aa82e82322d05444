/*
 * Reads and writes SYS_SETUP_GENDER through the default Enterprise Library database. Every
 * statement is built with named parameters from BuildParameterName and AddInParameter, so no value
 * is spliced into the SQL text. Create and Update both take a GenderrSchema master and share
 * AddParameters, so the three GEN_ parameters are added in one place. Delete and SelectByID take
 * the bare ID string as master. Reads come back in a new Envelope whose master is the DataSet, and
 * Activate and Deactivate throw NotSupportedException.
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
    /// Data access for SYS_SETUP_GENDER, the gender list keyed by GEN_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class Gender : IDBGender, ICRUDOperations
    {
        #region ICRUDOperations Members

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
            // BuildParameterName gives each name the prefix the configured provider expects, so
            // this text is not tied to one provider. The names used here must match the ones
            // AddParameters registers.
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SYS_SETUP_GENDER (GEN_ID, GEN_CODE, GEN_TITLE) VALUES (" + database.BuildParameterName("GEN_ID") + ", " + database.BuildParameterName("GEN_CODE") + ", " + database.BuildParameterName("GEN_TITLE") + ")");
            // A master of any other type makes this cast throw InvalidCastException before the
            // command runs.
            AddParameters(database, command, (GenderrSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // GEN_ID is only the match key, and GEN_CODE and GEN_TITLE are overwritten. The
            // returned count is 0 when no row has the given ID.
            DbCommand command = database.GetSqlStringCommand("UPDATE SYS_SETUP_GENDER SET GEN_CODE = " + database.BuildParameterName("GEN_CODE") + ", GEN_TITLE = " + database.BuildParameterName("GEN_TITLE") + " WHERE GEN_ID = " + database.BuildParameterName("GEN_ID"));
            AddParameters(database, command, (GenderrSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the gender ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SYS_SETUP_GENDER WHERE GEN_ID = " + database.BuildParameterName("GEN_ID"));
            // The cast requires the master to be a string. An ID that matches nothing deletes
            // nothing and returns 0.
            database.AddInParameter(command, "GEN_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SYS_SETUP_GENDER WHERE GEN_ID = " + database.BuildParameterName("GEN_ID"));
            database.AddInParameter(command, "GEN_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
            // When no row matches, the master is a DataSet holding an empty table, not null, so
            // callers check the row count.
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_GENDER ORDER BY GEN_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// The ID of the first gender whose title matches exactly, or null when none does.
        /// </summary>
        public string SelectGenderIDbyName(string Name)
        {
            return SelectIDByTitle(Name);
        }

        public IEnvelope SelectAllGenders()
        {
            // The status passed here has no effect, because SelectAll never reads it.
            return SelectAll(RecordStatus.All);
        }

        private static void AddParameters(Database database, DbCommand command, GenderrSchema schema)
        {
            // All three values are bound as DbType.String, so the schema properties are sent as
            // text.
            database.AddInParameter(command, "GEN_ID", DbType.String, schema.GenderID);
            database.AddInParameter(command, "GEN_CODE", DbType.String, schema.GenderCode);
            database.AddInParameter(command, "GEN_TITLE", DbType.String, schema.GenderTitle);
        }

        private static string SelectIDByTitle(string title)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT GEN_ID FROM SYS_SETUP_GENDER WHERE GEN_TITLE = " + database.BuildParameterName("GEN_TITLE"));
            // A null title is sent as an empty string. It then matches only a row whose title is
            // empty text, never a row whose title is NULL.
            database.AddInParameter(command, "GEN_TITLE", DbType.String, title ?? string.Empty);
            DataSet ds = database.ExecuteDataSet(command);
            // When several rows share the title, the first row the database returns wins, and no
            // ORDER BY decides which one that is.
            return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["GEN_ID"].ToString() : null;
        }
    }
}
