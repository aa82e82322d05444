/*
 * Reads and writes rows of the SETUP_JOBTITLE table through Enterprise Library. Every method
 * creates the default Database itself, so calls share no connection or state. Create and Update
 * take a JobTitleSchema from the envelope's master and bind its three fields as named parameters
 * through AddParameters. Delete and SelectByID take the bare ID string as the master instead.
 * Queries wrap the resulting DataSet as the master of a fresh Envelope, and two extra helpers look
 * up an ID by exact title and propose the next numeric code.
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
    /// Data access for SETUP_JOBTITLE, the job title list keyed by JBT_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class JobTitle : IDBJobTitle, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Status changes are not supported for job titles: this method and Deactivate always throw
        /// NotSupportedException, so callers must not route activation here.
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
            // BuildParameterName adds the provider's parameter prefix, so each placeholder name
            // here must stay identical to the name AddParameters registers, or the value will not
            // bind.
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SETUP_JOBTITLE (JBT_ID, JBT_CODE, JBT_TITLE) VALUES (" + database.BuildParameterName("JBT_ID") + ", " + database.BuildParameterName("JBT_CODE") + ", " + database.BuildParameterName("JBT_TITLE") + ")");
            AddParameters(database, command, (JobTitleSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // JBT_ID appears only in the WHERE clause, so the key itself is never rewritten; an ID
            // with no matching row updates nothing and 0 is returned.
            DbCommand command = database.GetSqlStringCommand("UPDATE SETUP_JOBTITLE SET JBT_CODE = " + database.BuildParameterName("JBT_CODE") + ", JBT_TITLE = " + database.BuildParameterName("JBT_TITLE") + " WHERE JBT_ID = " + database.BuildParameterName("JBT_ID"));
            AddParameters(database, command, (JobTitleSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the job title ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_JOBTITLE WHERE JBT_ID = " + database.BuildParameterName("JBT_ID"));
            database.AddInParameter(command, "JBT_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_JOBTITLE WHERE JBT_ID = " + database.BuildParameterName("JBT_ID"));
            // The master must be the ID string, not a schema; any other non-null type makes the
            // cast throw InvalidCastException.
            database.AddInParameter(command, "JBT_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
            // Callers get the whole DataSet, so an unknown ID yields a table with no rows rather
            // than a null master.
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_JOBTITLE ORDER BY JBT_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// The ID of the first job title whose title matches exactly, or null when none does.
        /// </summary>
        public string SelectJobTitleIDbyName(string Name)
        {
            return SelectIDByTitle(Name);
        }

        public int SelectMaxCode()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            object maxCode = _db.ExecuteScalar(CommandType.Text, "SELECT Max(JBT_CODE) + 1 as maxCode FROM SETUP_JOBTITLE");
            // On an empty table MAX returns NULL, which arrives as DBNull and maps to 1. Otherwise
            // the database has already added one, so a highest code of 7 returns 8.
            return (maxCode == null || maxCode == DBNull.Value) ? 1 : Convert.ToInt32(maxCode);
        }

        private static void AddParameters(Database database, DbCommand command, JobTitleSchema schema)
        {
            // Create and Update both use this helper, so all three values are always bound, even
            // for Update, where JBT_ID serves only as the WHERE key.
            database.AddInParameter(command, "JBT_ID", DbType.String, schema.JobTitleID);
            database.AddInParameter(command, "JBT_CODE", DbType.String, schema.JobTitleCode);
            database.AddInParameter(command, "JBT_TITLE", DbType.String, schema.JobTitleTitle);
        }

        private static string SelectIDByTitle(string title)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT JBT_ID FROM SETUP_JOBTITLE WHERE JBT_TITLE = " + database.BuildParameterName("JBT_TITLE"));
            // A null title is bound as an empty string instead of a null value.
            database.AddInParameter(command, "JBT_TITLE", DbType.String, title ?? string.Empty);
            DataSet ds = database.ExecuteDataSet(command);
            // The query has no ORDER BY, so when several rows share the title, the ID returned
            // belongs to whichever row the database yields first.
            return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["JBT_ID"].ToString() : null;
        }
    }
}
