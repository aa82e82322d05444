/*
 * Stores and reads course categories in SETUP_COURSECATEGORY, keyed by CSC_ID. Create and Update
 * cast the envelope master to CourseCategorySchema and let AddParameters bind id, code and title.
 * Delete and SelectByID expect the bare id string. Provider-specific placeholder names come from
 * BuildParameterName, and each read hands back its DataSet inside a new Envelope.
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
    /// Data access for SETUP_COURSECATEGORY, the course category list keyed by CSC_ID; every method opens the default
    /// configured database.
    /// </summary>
    internal class CourseCategory : IDBCourseCategory, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Course categories have no activation: this method and Deactivate throw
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
            // Naming the three columns keeps the insert independent of the table's column order,
            // and this statement sets no other column.
            DbCommand command = database.GetSqlStringCommand("INSERT INTO SETUP_COURSECATEGORY (CSC_ID, CSC_CODE, CSC_TITLE) VALUES (" + database.BuildParameterName("CSC_ID") + ", " + database.BuildParameterName("CSC_CODE") + ", " + database.BuildParameterName("CSC_TITLE") + ")");
            AddParameters(database, command, (CourseCategorySchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Changes code and title for the matching CSC_ID and returns the row count, so 0 means
            // no such category exists.
            DbCommand command = database.GetSqlStringCommand("UPDATE SETUP_COURSECATEGORY SET CSC_CODE = " + database.BuildParameterName("CSC_CODE") + ", CSC_TITLE = " + database.BuildParameterName("CSC_TITLE") + " WHERE CSC_ID = " + database.BuildParameterName("CSC_ID"));
            // All three values are bound, and the id is used for the WHERE clause.
            AddParameters(database, command, (CourseCategorySchema)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master is the course category ID itself.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_COURSECATEGORY WHERE CSC_ID = " + database.BuildParameterName("CSC_ID"));
            // Throws InvalidCastException if the master is a schema object rather than the id
            // string.
            database.AddInParameter(command, "CSC_ID", DbType.String, (string)_envelope.GetMaster());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_COURSECATEGORY WHERE CSC_ID = " + database.BuildParameterName("CSC_ID"));
            database.AddInParameter(command, "CSC_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
            // No match gives an empty table in the DataSet, not null.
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
            envelope.SetMaster(database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_COURSECATEGORY ORDER BY CSC_TITLE ASC"));
            return envelope;
        }

        #endregion

        /// <summary>
        /// Create and Update both use this method, so keep these names in step with the
        /// placeholders in both statements, since Update also needs all three.
        /// </summary>
        private static void AddParameters(Database database, DbCommand command, CourseCategorySchema schema)
        {
            database.AddInParameter(command, "CSC_ID", DbType.String, schema.CourseCategoryID);
            database.AddInParameter(command, "CSC_CODE", DbType.String, schema.CourseCategoryCode);
            database.AddInParameter(command, "CSC_TITLE", DbType.String, schema.CourseCategoryTitle);
        }
    }
}
