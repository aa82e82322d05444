/*
 * Stores and reads qualification grades with parameterised commands whose placeholders come from
 * BuildParameterName. Create and Update share AddParameters, which binds all five fields of the
 * schema in the master: ID, code, title and the two percentages. Delete and SelectByID bind only
 * the ID, taken from a master that must be a string. Activate and Deactivate throw
 * NotSupportedException, and since no state is held, the other calls may come in any order.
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
    /// Data access for SETUP_QUALIFICATIONGRADE, the qualification grade list keyed by QLG_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class QualificationGrade : IDBQualificationGrade, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Throws for any input, before the envelope is read.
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
        /// Uses an explicit column list, so the table's column order does not matter. A master that
        /// is not a QualificationGradeSchema throws InvalidCastException after the command is built
        /// but before it runs.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SETUP_QUALIFICATIONGRADE (QLG_ID, QLG_CODE, QLG_TITLE, QLG_MIN_PERCENT, QLG_MAX_PERCENT) VALUES (" + database.BuildParameterName("QLG_ID") + ", " + database.BuildParameterName("QLG_CODE") + ", " + database.BuildParameterName("QLG_TITLE") + ", " + database.BuildParameterName("QLG_MIN_PERCENT") + ", " + database.BuildParameterName("QLG_MAX_PERCENT") + ")");
            AddParameters(database, command, (QualificationGradeSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// AddParameters adds QLG_ID first although its placeholder comes last in the text, so the
        /// values land correctly only because parameters bind by name. The ID itself is not
        /// changed, and an ID with no row updates nothing and returns 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("UPDATE SETUP_QUALIFICATIONGRADE SET QLG_CODE = " + database.BuildParameterName("QLG_CODE") + ", QLG_TITLE = " + database.BuildParameterName("QLG_TITLE") + ", QLG_MIN_PERCENT = " + database.BuildParameterName("QLG_MIN_PERCENT") + ", QLG_MAX_PERCENT = " + database.BuildParameterName("QLG_MAX_PERCENT") + " WHERE QLG_ID = " + database.BuildParameterName("QLG_ID"));
            AddParameters(database, command, (QualificationGradeSchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the qualification grade ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_QUALIFICATIONGRADE WHERE QLG_ID = " + database.BuildParameterName("QLG_ID"));
            // A master that is not a string throws InvalidCastException before the command runs.
            database.AddInParameter(command, "QLG_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_QUALIFICATIONGRADE WHERE QLG_ID = " + database.BuildParameterName("QLG_ID"));
            // The same string-cast rule as Delete applies; when no row matches, the returned
            // DataSet's first table holds zero rows.
            database.AddInParameter(command, "QLG_ID", DbType.String, (string)_envelope.GetMaster());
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_QUALIFICATIONGRADE ORDER BY QLG_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// The three text fields are bound as DbType.String and the percentages as DbType.Decimal.
        /// Delete and SelectByID bind QLG_ID on their own instead of calling this, since they have
        /// only the ID.
        /// </summary>
        private static void AddParameters(Database database, DbCommand command, QualificationGradeSchema schema)
        {
            database.AddInParameter(command, "QLG_ID", DbType.String, schema.QualificationGradeID);
            database.AddInParameter(command, "QLG_CODE", DbType.String, schema.QualificationGradeCode);
            database.AddInParameter(command, "QLG_TITLE", DbType.String, schema.QualificationGradeTitle);
            database.AddInParameter(command, "QLG_MIN_PERCENT", DbType.Decimal, schema.QualificationGradeMinPercentage);
            database.AddInParameter(command, "QLG_MAX_PERCENT", DbType.Decimal, schema.QualificationGradeMaxPercentage);
        }
    }
}
