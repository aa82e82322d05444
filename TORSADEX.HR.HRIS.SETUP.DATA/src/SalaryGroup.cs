/*
 * Creates, updates, deletes and reads salary groups in SETUP_SALARYGROUP. Create and Update take a
 * SalaryGroupSchema as master and share AddParameters to bind the ID, code and title. Delete and
 * SelectByID take the ID string as master. Placeholders come from the Database's
 * BuildParameterName, so the provider supplies its own marker. Reads return the DataSet as the
 * master of a new Envelope, and Activate and Deactivate throw NotSupportedException.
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
    /// Data access for SETUP_SALARYGROUP, the salary group list keyed by SLG_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class SalaryGroup : IDBSalaryGroup, ICRUDOperations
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
            // The columns are named and no company ID is written. Only these three columns are
            // set, and the table's column order does not matter.
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SETUP_SALARYGROUP (SLG_ID, SLG_CODE, SLG_TITLE) VALUES (" + database.BuildParameterName("SLG_ID") + ", " + database.BuildParameterName("SLG_CODE") + ", " + database.BuildParameterName("SLG_TITLE") + ")");
            AddParameters(database, command, (SalaryGroupSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Rows are matched on SLG_ID only. Code and title are overwritten with the schema
            // values, and the result is the number of rows changed, which is zero for an unknown
            // ID.
            DbCommand command = database.GetSqlStringCommand("UPDATE SETUP_SALARYGROUP SET SLG_CODE = " + database.BuildParameterName("SLG_CODE") + ", SLG_TITLE = " + database.BuildParameterName("SLG_TITLE") + " WHERE SLG_ID = " + database.BuildParameterName("SLG_ID"));
            AddParameters(database, command, (SalaryGroupSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the salary group ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_SALARYGROUP WHERE SLG_ID = " + database.BuildParameterName("SLG_ID"));
            // A master that is not a string throws InvalidCastException; a null master passes the
            // cast and is bound as null.
            database.AddInParameter(command, "SLG_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_SALARYGROUP WHERE SLG_ID = " + database.BuildParameterName("SLG_ID"));
            database.AddInParameter(command, "SLG_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_SALARYGROUP ORDER BY SLG_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// Binds all three values under their bare names. The values are passed exactly as the
        /// schema holds them, with no null-to-empty conversion.
        /// </summary>
        private static void AddParameters(Database database, DbCommand command, SalaryGroupSchema schema)
        {
            database.AddInParameter(command, "SLG_ID", DbType.String, schema.SalaryGroupID);
            database.AddInParameter(command, "SLG_CODE", DbType.String, schema.SalaryGroupCode);
            database.AddInParameter(command, "SLG_TITLE", DbType.String, schema.SalaryGroupTitle);
        }
    }
}
