/*
 * Maps employee type records between EmployeeTypeSchema objects and the SETUP_EMPLOYEETYPE table
 * using parameterized commands. Create and Update take the schema from the envelope master and
 * bind the same four parameters through AddParameters. Delete and SelectByID expect the master to
 * be the bare string id. Reads wrap the resulting DataSet as the master of a new Envelope.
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
    /// Data access for SETUP_EMPLOYEETYPE, the employee type list keyed by EMT_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class EmployeeType : IDBEmployeeType, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Always throws NotSupportedException, as does Deactivate, so employee type status cannot
        /// be toggled through this class.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The envelope master must be an EmployeeTypeSchema or the cast throws
        /// InvalidCastException. The result is the affected row count from ExecuteNonQuery.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES (" + database.BuildParameterName("EMT_ID") + ", " + database.BuildParameterName("EMT_CODE") + ", " + database.BuildParameterName("EMT_TITLE") + ", " + database.BuildParameterName("EMT_ALLOWPROBATION") + ")");
            AddParameters(database, command, (EmployeeTypeSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Binds the same four parameters as Create, but EMT_ID appears only in the WHERE clause. A
        /// record's id therefore cannot be changed here, and an id that matches no row updates
        /// nothing and returns 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("UPDATE SETUP_EMPLOYEETYPE SET EMT_CODE = " + database.BuildParameterName("EMT_CODE") + ", EMT_TITLE = " + database.BuildParameterName("EMT_TITLE") + ", EMT_ALLOWPROBATION = " + database.BuildParameterName("EMT_ALLOWPROBATION") + " WHERE EMT_ID = " + database.BuildParameterName("EMT_ID"));
            AddParameters(database, command, (EmployeeTypeSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the employee type ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = " + database.BuildParameterName("EMT_ID"));
            // The master is cast to string to match DbType.String; any other master type throws
            // InvalidCastException before the command runs.
            database.AddInParameter(command, "EMT_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // An id that matches no row still returns an envelope, holding a DataSet whose first
            // table has no rows.
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = " + database.BuildParameterName("EMT_ID"));
            database.AddInParameter(command, "EMT_ID", DbType.String, (string)_envelope.GetMaster());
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMPLOYEETYPE ORDER BY EMT_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// These parameter names must match the names given to BuildParameterName in Create and
        /// Update. The probation flag is bound as Boolean; the other three values are strings.
        /// </summary>
        private static void AddParameters(Database database, DbCommand command, EmployeeTypeSchema schema)
        {
            database.AddInParameter(command, "EMT_ID", DbType.String, schema.EmployeeTypeID);
            database.AddInParameter(command, "EMT_CODE", DbType.String, schema.EmployeeTypeCode);
            database.AddInParameter(command, "EMT_TITLE", DbType.String, schema.EmployeeTypeTitle);
            database.AddInParameter(command, "EMT_ALLOWPROBATION", DbType.Boolean, schema.EmployeeTypeAllowProbation);
        }
    }
}
