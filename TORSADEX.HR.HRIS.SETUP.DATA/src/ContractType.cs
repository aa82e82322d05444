/*
 * Stores and reads contract types in SETUP_CONTRACTTYPE, keyed by CNT_TYPE_ID. Create and Update
 * take a ContractTypeSchema master and share AddParameters to bind id, code and title. Delete and
 * SelectByID take the id string as the master. Placeholders come from BuildParameterName, so each
 * provider gets its own prefix, and reads return the DataSet inside a new Envelope.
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
    /// Data access for SETUP_CONTRACTTYPE, the contract type list keyed by CNT_TYPE_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class ContractType : IDBContractType, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Contract types cannot be activated or deactivated: both methods throw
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
            // The column list is explicit, so only these three columns are written and the table's
            // column order does not matter.
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SETUP_CONTRACTTYPE (CNT_TYPE_ID, CNT_TYPE_CODE, CNT_TYPE_TITLE) VALUES (" + database.BuildParameterName("CNT_TYPE_ID") + ", " + database.BuildParameterName("CNT_TYPE_CODE") + ", " + database.BuildParameterName("CNT_TYPE_TITLE") + ")");
            AddParameters(database, command, (ContractTypeSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Returns the number of rows changed, which is 0 when no row has this CNT_TYPE_ID. The
            // id itself is never changed.
            DbCommand command = database.GetSqlStringCommand("UPDATE SETUP_CONTRACTTYPE SET CNT_TYPE_CODE = " + database.BuildParameterName("CNT_TYPE_CODE") + ", CNT_TYPE_TITLE = " + database.BuildParameterName("CNT_TYPE_TITLE") + " WHERE CNT_TYPE_ID = " + database.BuildParameterName("CNT_TYPE_ID"));
            // AddParameters binds all three values, even though the id is used only in the WHERE
            // clause.
            AddParameters(database, command, (ContractTypeSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the contract type ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_CONTRACTTYPE WHERE CNT_TYPE_ID = " + database.BuildParameterName("CNT_TYPE_ID"));
            // A master that is not a string makes this cast throw InvalidCastException.
            database.AddInParameter(command, "CNT_TYPE_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_CONTRACTTYPE WHERE CNT_TYPE_ID = " + database.BuildParameterName("CNT_TYPE_ID"));
            database.AddInParameter(command, "CNT_TYPE_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
            // An unknown id yields a DataSet with an empty table rather than null.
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_CONTRACTTYPE ORDER BY CNT_TYPE_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// Create and Update both use this method, so a renamed parameter must change here and in
        /// both SQL texts. Each value is bound as a string.
        /// </summary>
        private static void AddParameters(Database database, DbCommand command, ContractTypeSchema schema)
        {
            database.AddInParameter(command, "CNT_TYPE_ID", DbType.String, schema.ContractTypeID);
            database.AddInParameter(command, "CNT_TYPE_CODE", DbType.String, schema.ContractTypeCode);
            database.AddInParameter(command, "CNT_TYPE_TITLE", DbType.String, schema.ContractTypeTitle);
        }
    }
}
