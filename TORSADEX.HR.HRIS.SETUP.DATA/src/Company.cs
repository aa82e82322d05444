/*
 * Reads and writes rows of SYS_CONFIG_COMPANY through the Enterprise Library default database, and
 * wraps each result DataSet in a new Envelope. Create and Update take a CompanySchema as the
 * envelope master, while Delete and SelectByID take the id string itself. Each method opens its
 * own Database from DatabaseFactory, so calls share no state. ParameterName chooses the
 * placeholder prefix from the provider, and the values are added under the bare names.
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
    /// Data access for SYS_CONFIG_COMPANY. It follows the same query and parameter rules as
    /// Department.
    /// </summary>
    internal class Company : IDBCompany, ICRUDOperations
    {

        #region ICRUDOperations Members

        /// <summary>
        /// Activation is not implemented: this method and Deactivate both throw
        /// NotImplementedException.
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
            // The cast throws InvalidCastException unless the envelope master is a CompanySchema.
            CompanySchema company = (CompanySchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            // The INSERT names no columns, so the values follow the table's order: id, code,
            // title, then the current company id as a literal in the fourth column.
            String query = "INSERT INTO SYS_CONFIG_COMPANY VALUES (";
            query += " " + ParameterName(database, "CPY_ID") + ",";
            query += " " + ParameterName(database, "CPY_CODE") + ",";
            query += " " + ParameterName(database, "CPY_TITLE") + ",";
            query += Utilities.GetCurrentCompanyID() + ")";            

            DbCommand command = database.GetSqlStringCommand(query);
            // Parameters are added in the order their placeholders appear in the text, and a null
            // id string becomes an empty string rather than a null value.
            database.AddInParameter(command, "CPY_ID", DbType.String, Convert.ToString(company.CompanyID) ?? String.Empty);
            database.AddInParameter(command, "CPY_CODE", DbType.String, company.CompanyCode);
            database.AddInParameter(command, "CPY_TITLE", DbType.String, company.CompanyTitle);
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            CompanySchema company = (CompanySchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            String query = "UPDATE SYS_CONFIG_COMPANY SET ";
            query += " CPY_CODE = " + ParameterName(database, "CPY_CODE") + ",";
            query += " CPY_TITLE = " + ParameterName(database, "CPY_TITLE") + " ";            
            // CPY_ID is only matched and never changed. If no row matches, the statement affects 0
            // rows and 0 is returned.
            query += " WHERE CPY_ID = " + ParameterName(database, "CPY_ID");

            DbCommand command = database.GetSqlStringCommand(query);
            // Values are added in placeholder order: code, title, then id.
            database.AddInParameter(command, "CPY_CODE", DbType.String, company.CompanyCode);
            database.AddInParameter(command, "CPY_TITLE", DbType.String, company.CompanyTitle);
            database.AddInParameter(command, "CPY_ID", DbType.String, Convert.ToString(company.CompanyID) ?? String.Empty);
            return database.ExecuteNonQuery(command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the company id as a string. Unlike the other deletes, no related
            // rows are removed first.
            string companyID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM SYS_CONFIG_COMPANY " +
                                                         "WHERE CPY_ID = " + ParameterName(database, "CPY_ID"));
            database.AddInParameter(command, "CPY_ID", DbType.String, companyID.ToString());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // A master that is not a string throws InvalidCastException at this cast, and a null
            // one throws NullReferenceException at companyID.ToString() below.
            string companyID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SYS_CONFIG_COMPANY " +
                                                         "WHERE CPY_ID = " + ParameterName(database, "CPY_ID"));
            database.AddInParameter(command, "CPY_ID", DbType.String, companyID.ToString());
            // An unknown id gives a DataSet whose table has no rows, so the caller must check the
            // row count.
            DataSet dsCompany = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsCompany);

            return envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            // Every row is returned, because _status is not used.
            Database database = DatabaseFactory.CreateDatabase();
            // There is no ORDER BY, so row order is whatever the database returns.
            DataSet dsCompany = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_CONFIG_COMPANY");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsCompany);

            return envelope;
        }
        #endregion

        /// <summary>
        /// compID is an int, so building the quoted literal from it cannot add SQL syntax. For
        /// example, 5 becomes CPY_ID = '5'.
        /// </summary>
        public IEnvelope SelectCompanyNamebyCompanyId(int compID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Returns every column of the matching rows, not just the name, and an empty table
            // when no row matches.
            DataSet dsCompany = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_CONFIG_COMPANY WHERE CPY_ID = '" + compID.ToString() + "'");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsCompany);

            return envelope;
        }

        private static String ParameterName(Database database, String name)
        {
            // The provider factory's type name decides the prefix: with an OracleClient factory
            // "CPY_ID" becomes ":CPY_ID", and with any other it becomes "@CPY_ID".
            return (database.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }
    }
}
