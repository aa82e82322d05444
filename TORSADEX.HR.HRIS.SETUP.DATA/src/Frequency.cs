/*
 * Maps frequency records between FrequencySchema objects and SYS_SETUP_FREQUENCY by building
 * literal SQL strings, doubling single quotes in text values before splicing them in. Create and
 * Update take the schema from the envelope master, while Delete and SelectByID take a bare string
 * id. Reads return a DataSet inside a new Envelope.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Frequency:IDBFrequency
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            //	Create method implementation

            FrequencySchema frequencySchema = (FrequencySchema)_envelope.GetMaster();
            // The INSERT names no columns, so values fill the table's columns in declared order:
            // id, code, title, then the current company id, unquoted.
            string QueryString = "INSERT INTO SYS_SETUP_FREQUENCY VALUES (";
            // EscapeQuotes doubles quotes, so O'Neil becomes O''Neil. Code and title call Replace
            // directly, so both must be non-null.
            QueryString = QueryString + " '" + EscapeQuotes(frequencySchema.FrequencyID) + "',";
            QueryString = QueryString + " '" + frequencySchema.FrequencyCode.Replace("'", "''") + "',";
            QueryString = QueryString + " '" + frequencySchema.FrequencyTitle.Replace("'", "''") + "',";
            QueryString = QueryString + Utilities.GetCurrentCompanyID() + ")";

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, QueryString);
        }

        public int Update(IEnvelope _envelope)
        {
            //	Update method implementation

            FrequencySchema frequencySchema = (FrequencySchema)_envelope.GetMaster();
            string QueryString = "UPDATE SYS_SETUP_FREQUENCY SET ";
            QueryString = QueryString + " FRE_CODE = '" + frequencySchema.FrequencyCode.Replace("'", "''") + "',";
            QueryString = QueryString + " FRE_TITLE = '" + frequencySchema.FrequencyTitle.Replace("'", "''") + "'";
            // The id is matched only in WHERE; an id that matches no row updates nothing and
            // returns 0.
            QueryString = QueryString + " WHERE FRE_ID = '" + EscapeQuotes(frequencySchema.FrequencyID) + "'";

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, QueryString);
        }

        public int Delete(IEnvelope _envelope)
        {
            //	Delete method implementation

            string frequencyID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            // The master must be a string; a null id throws at ToString before any SQL is built.
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYS_SETUP_FREQUENCY WHERE FRE_ID = '" + EscapeQuotes(frequencyID.ToString()) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            //	SelectByID method implementation

            string frequencyID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            // An unknown id returns an envelope whose DataSet has an empty first table.
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_FREQUENCY WHERE FRE_ID = '" + EscapeQuotes(frequencyID.ToString()) + "'");
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // _status is ignored; all rows come back sorted by FRE_ID.
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_FREQUENCY ORDER BY FRE_ID ASC");
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

        #endregion

        /// <summary>
        /// The parameter is object, so Convert.ToString turns null into an empty string, and a null
        /// id becomes '' in the SQL rather than throwing.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
