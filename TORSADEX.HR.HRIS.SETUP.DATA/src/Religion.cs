/*
 * Stores and reads religion rows in SETUP_RELIGION, and Delete also clears the matching
 * Gn_Religion_Setup row. Each method opens the default database from DatabaseFactory and builds
 * SQL whose placeholders come from ParameterName. It binds values under the bare names, then
 * returns the affected-row count or wraps the DataSet as the master of a new Envelope. Create and
 * Update take a ReligionSchema as master, while Delete and SelectByID take the ID string.
 */
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    using System;
    using System.Linq;

    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Data access for SETUP_RELIGION. It follows the same query and parameter rules as Department.
    /// </summary>
    internal class Religion : IDBReligion, ICRUDOperations
    {

        #region ICRUDOperations Members

        /// <summary>
        /// Both status changes throw NotImplementedException, so a religion cannot be activated or
        /// deactivated through this class.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            ReligionSchema religion = (ReligionSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            // The INSERT names no columns, so the values must keep the table's order: id, code,
            // title, then the company id added as a literal.
            String query = "INSERT INTO SETUP_RELIGION VALUES (";
            // Placeholders carry the provider prefix from ParameterName, while AddInParameter
            // below is given the bare names such as REL_ID.
            query += " " + ParameterName(database, "REL_ID") + ",";
            query += " " + ParameterName(database, "REL_CODE") + ",";
            query += " " + ParameterName(database, "REL_TITLE") + ",";
            query += Utilities.GetCurrentCompanyID() + ")";

            DbCommand command = database.GetSqlStringCommand(query);
            // A null ReligionID is sent as an empty string; code and title are bound exactly as
            // the schema holds them.
            database.AddInParameter(command, "REL_ID", DbType.String, Convert.ToString(religion.ReligionID) ?? String.Empty);
            database.AddInParameter(command, "REL_CODE", DbType.String, religion.ReligionCode);
            database.AddInParameter(command, "REL_TITLE", DbType.String, religion.ReligionTitle);
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            ReligionSchema religion = (ReligionSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            String query = "UPDATE SETUP_RELIGION SET ";
            query += " REL_CODE = " + ParameterName(database, "REL_CODE") + ",";
            query += " REL_TITLE = " + ParameterName(database, "REL_TITLE");
            query += " WHERE REL_ID = " + ParameterName(database, "REL_ID");

            DbCommand command = database.GetSqlStringCommand(query);
            // Values are added in the order their placeholders appear: code, title, then the ID in
            // the WHERE clause.
            database.AddInParameter(command, "REL_CODE", DbType.String, religion.ReligionCode);
            database.AddInParameter(command, "REL_TITLE", DbType.String, religion.ReligionTitle);
            database.AddInParameter(command, "REL_ID", DbType.String, Convert.ToString(religion.ReligionID) ?? String.Empty);
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master must be the religion id as a string, and the detail an HRMSSynlogSchema.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            // A master that is not a string fails this cast before any SQL runs.
            string religionID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            HRMSSynlogSchema hrmsSynlog = (HRMSSynlogSchema)_envelope.GetDetail();
            // Gn_Religion_Setup rows are deleted first, with no transaction around the two
            // deletes. A failure on the second delete leaves the first one done.
            DbCommand setupCommand = database.GetSqlStringCommand("DELETE FROM Gn_Religion_Setup Where grs_scode =" + ParameterName(database, "GRS_SCODE"));
            // A null HSL_spkname1 is matched as an empty string. This delete's row count is
            // dropped, and Delete returns only the SETUP_RELIGION count.
            database.AddInParameter(setupCommand, "GRS_SCODE", DbType.String, Convert.ToString(hrmsSynlog.HSL_spkname1) ?? String.Empty);
            database.ExecuteNonQuery(setupCommand);

            DbCommand command = database.GetSqlStringCommand("DELETE FROM SETUP_RELIGION " +
                                                         "WHERE REL_ID = " + ParameterName(database, "REL_ID"));
            // If the master was null, ToString throws here, after the Gn_Religion_Setup delete has
            // already run.
            database.AddInParameter(command, "REL_ID", DbType.String, religionID.ToString());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string religionID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SETUP_RELIGION " +
                                                         "WHERE REL_ID = " + ParameterName(database, "REL_ID"));
            database.AddInParameter(command, "REL_ID", DbType.String, religionID.ToString());
            // An unknown ID gives a DataSet whose table has no rows, not a null result.
            DataSet dsReligion = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsReligion);

            return envelope;
        }

        /// <summary>
        /// _status is not used. Every religion row is returned, sorted by title.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dsReligion = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_RELIGION " +
                                                         "ORDER BY REL_TITLE ASC");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsReligion);

            return envelope;
        }

        #endregion

        /// <summary>
        /// Chooses ':' for Oracle and '@' for other providers.
        /// </summary>
        private static String ParameterName(Database database, String name)
        {
            return (database.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }
    }
}
