/*
 * Reads and writes rows of SETUP_CUSTOM_CARDTYPE through Enterprise Library. Each call creates the
 * default database and builds SQL whose placeholders come from BuildParameterName, so the
 * provider's own prefix is used. It then binds the values as string parameters and runs the
 * statement. Create and Update share AddParameters, which binds all three columns from a
 * CustomCardTypeSchema, while Delete and SelectByID bind only the ID taken straight from the
 * envelope's master. Each select wraps its DataSet in a new Envelope, and Activate and Deactivate
 * are not supported.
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
    /// Data access for SETUP_CUSTOM_CARDTYPE, the custom card type list keyed by CRDT_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class CustomCardType : IDBCustomCardType, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Always throws NotSupportedException, so card types cannot be activated or deactivated
        /// through this class.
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
            // The columns are named, so the order of the values does not depend on the table's
            // column order. The three placeholder names must match the names AddParameters binds,
            // or execution fails for a missing parameter.
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SETUP_CUSTOM_CARDTYPE (CRDT_ID, CRDT_CODE, CRDT_TITLE) VALUES (" + database.BuildParameterName("CRDT_ID") + ", " + database.BuildParameterName("CRDT_CODE") + ", " + database.BuildParameterName("CRDT_TITLE") + ")");
            // The master must be a CustomCardTypeSchema; any other type throws
            // InvalidCastException before any SQL runs.
            AddParameters(database, command, (CustomCardTypeSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("UPDATE SETUP_CUSTOM_CARDTYPE SET CRDT_CODE = " + database.BuildParameterName("CRDT_CODE") + ", CRDT_TITLE = " + database.BuildParameterName("CRDT_TITLE") + " WHERE CRDT_ID = " + database.BuildParameterName("CRDT_ID"));
            AddParameters(database, command, (CustomCardTypeSchema)_envelope.GetMaster());
            // Returns 0 when no row has the given CRDT_ID, which lets a caller tell a missing row
            // from an updated one.
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the custom card type ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_CUSTOM_CARDTYPE WHERE CRDT_ID = " + database.BuildParameterName("CRDT_ID"));
            database.AddInParameter(command, "CRDT_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_CUSTOM_CARDTYPE WHERE CRDT_ID = " + database.BuildParameterName("CRDT_ID"));
            // A master that is not a string throws InvalidCastException here, before the query
            // runs.
            database.AddInParameter(command, "CRDT_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
            // An ID with no matching row still yields a DataSet, with an empty table, so callers
            // must check the row count rather than test for null.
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_CUSTOM_CARDTYPE ORDER BY CRDT_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// Binds the ID, code and title by name from the schema, and both Create and Update rely on
        /// these names matching their placeholders. Changing a name here means changing it in both
        /// SQL strings as well.
        /// </summary>
        private static void AddParameters(Database database, DbCommand command, CustomCardTypeSchema schema)
        {
            database.AddInParameter(command, "CRDT_ID", DbType.String, schema.CustomCardTypeID);
            database.AddInParameter(command, "CRDT_CODE", DbType.String, schema.CustomCardTypeCode);
            database.AddInParameter(command, "CRDT_TITLE", DbType.String, schema.CustomCardTypeTitle);
        }
    }
}
