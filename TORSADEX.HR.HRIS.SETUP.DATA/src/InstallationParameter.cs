/*
 * Stores and reads rows of SETUP_INSTALLATIONPARAMETER, which hold per setup table an ID, table
 * name, optional prefix, length and auto-tag value, and runs related lookups such as the highest
 * existing code in a table. Each method opens its own Database through
 * DatabaseFactory.CreateDatabase from the default configuration, builds SQL text by concatenation
 * and runs it, so calls share no state and need no order. Input arrives in an IEnvelope's master
 * slot as a schema object or a string. Results return in a new envelope's master slot as a
 * DataSet, a string or a bool. Literal values pass through Escape and table or column names
 * through Identifier before they enter the SQL.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Configuration;

using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class InstallationParameter : IDBInstallationParameter, ICRUDOperations
    {
        #region InstallationParameter Members

        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The INSERT has no column list, so the values must follow the table's column order: ID,
        /// table name, prefix, length, auto-tag.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            InstallationParameterSchema o_InstallatioParameterSchema = (InstallationParameterSchema)_envelope.GetMaster();
            string l_Query = "INSERT INTO SETUP_INSTALLATIONPARAMETER VALUES (";
            l_Query = l_Query + " '" + Escape(o_InstallatioParameterSchema.InstallationParameterID) + "',";
            l_Query = l_Query + " '" + Escape(o_InstallatioParameterSchema.InstallationParameterTableName) + "',";
            // A null or empty prefix is stored as SQL NULL rather than as an empty string, and
            // Update does the same.
            if (o_InstallatioParameterSchema.InstallationParameterPrefix != null && o_InstallatioParameterSchema.InstallationParameterPrefix != string.Empty)
            {
                l_Query = l_Query + " '" + o_InstallatioParameterSchema.InstallationParameterPrefix.Replace("'", "''") + "',";
            }
            else
            {
                l_Query = l_Query + " Null,";
            }
            // Length and auto-tag are added unquoted through their string form, so that text must
            // itself be a valid SQL literal.
            l_Query = l_Query + " " + o_InstallatioParameterSchema.InstallationParameterLength + ","
                                        + " " + o_InstallatioParameterSchema.InstallationParameterAutoTag + ")";

            Database o_Database = DatabaseFactory.CreateDatabase();
            return o_Database.ExecuteNonQuery(CommandType.Text, l_Query);
        }

        /// <summary>
        /// Rewrites every column except ID on the row whose ID matches. The returned row count is 0
        /// when no row has that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            InstallationParameterSchema o_InstallatioParameterSchema = (InstallationParameterSchema)_envelope.GetMaster();
            string l_Query = "UPDATE SETUP_INSTALLATIONPARAMETER SET ";
            l_Query = l_Query + " TABLENAME = '" + Escape(o_InstallatioParameterSchema.InstallationParameterTableName) + "',";
            if (o_InstallatioParameterSchema.InstallationParameterPrefix != null && o_InstallatioParameterSchema.InstallationParameterPrefix != string.Empty)
            {
                 l_Query = l_Query + " PREFIX = '" + o_InstallatioParameterSchema.InstallationParameterPrefix.Replace("'", "''") + "',";
            }
            else
            {
                l_Query = l_Query + " PREFIX =  Null,";
            }
            l_Query = l_Query + " LENGTH = " + o_InstallatioParameterSchema.InstallationParameterLength + ","
                                    + " AUTOTAG = " + o_InstallatioParameterSchema.InstallationParameterAutoTag;
            l_Query = l_Query + " WHERE ID = '" + Escape(o_InstallatioParameterSchema.InstallationParameterID) + "'";

            Database o_Database = DatabaseFactory.CreateDatabase();
            return o_Database.ExecuteNonQuery(CommandType.Text, l_Query);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must hold the ID as a string, or the cast throws InvalidCastException.
            string o_BankID =(string)( _envelope.GetMaster());
            Database o_Database = DatabaseFactory.CreateDatabase();
            // Removes rows from SETUP_INSTALLATIONPARAMETER by ID, the table and key used by
            // Create and Update.
            return o_Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE ID = '" + Escape(o_BankID) + "'");
        }

        /// <summary>
        /// The master string is matched against TABLENAME, not ID, so this runs the same query as
        /// SelectTableInformation but takes its argument from an envelope. When no row matches, the
        /// DataSet's table is empty.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string l_StrTableName = (string)(_envelope.GetMaster());
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet o_DataSetBank = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = '" + Escape(l_StrTableName) + "'");
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(o_DataSetBank);
            return o_Envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns every row of SYS_SETUP_TABLES. SelectTotalInstalledParameters compares this
        /// table's row count with that of SETUP_INSTALLATIONPARAMETER.
        /// </summary>
        public IEnvelope SelectAllSetupTablesNames()
        {
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet o_DataSetBank = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_TABLES");
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(o_DataSetBank);
            return o_Envelope;
        }


        public IEnvelope SelectTableInformation(string TableName)
        {
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet o_DataSetBank = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME='" + Escape(TableName) + "'");
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(o_DataSetBank);
            return o_Envelope;
        }
        

        /// <summary>
        /// Both names pass through Identifier, so a name with a space or a quote throws
        /// ArgumentException before any query runs. MAX works on the raw column, so on a text
        /// column '9' ranks above '10'. SelectMaxCodeForWithOuterPrefix converts to a number first.
        /// </summary>
        public IEnvelope SelectMaxCode(string TableName, string ColumnName)
        {
            string l_Query = "SELECT Max(" + Identifier(ColumnName) + ") MaxCode FROM " + Identifier(TableName);
            Database o_Database = DatabaseFactory.CreateDatabase();
            object l_RetVal = o_Database.ExecuteScalar(CommandType.Text, l_Query);
            IEnvelope l_Evelope = new Envelope();

            // MAX over an empty table returns DBNull, whose ToString is empty, so an empty table,
            // like a null scalar, yields "0".
            if (l_RetVal != null && l_RetVal.ToString() != string.Empty)
            {
                l_Evelope.SetMaster(l_RetVal.ToString());
            }
            else
            {
                l_Evelope.SetMaster("0");
            }
            return l_Evelope;
        }

        /// <summary>
        /// Returns the first column of the first matching pr_default_values row as a string, or "9"
        /// when no row matches.
        /// </summary>
        public IEnvelope SelectMaxWWIDLength()
        {
            string l_Query = "SELECT pdv_value  FROM pr_default_values where pdv_code= '999'";
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet l_DS = o_Database.ExecuteDataSet(CommandType.Text, l_Query);
            IEnvelope l_Evelope = new Envelope();

            if (l_DS != null && l_DS.Tables[0].Rows.Count >0)
            {
                l_Evelope.SetMaster(l_DS.Tables[0].Rows[0][0].ToString());
            }
            else
            {
                l_Evelope.SetMaster("9");
            }
            return l_Evelope;
        }

        /// <summary>
        /// When no row matches, SetMaster is never called, so the caller gets a new envelope whose
        /// master was not set, unlike SelectMaxWWIDLength, which falls back to "9".
        /// </summary>
        public IEnvelope SelectWWIDParameter()
        {
            string l_Query = "SELECT PDV_VALUE FROM pr_default_values WHERE PDV_DESC = 'UO_PR_EMPBASIC.I_IMANUAL_WWID'";
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet l_DS = o_Database.ExecuteDataSet(CommandType.Text, l_Query);
            IEnvelope l_Evelope = new Envelope();

            if (l_DS != null && l_DS.Tables[0].Rows.Count > 0)
            {
                l_Evelope.SetMaster(l_DS.Tables[0].Rows[0][0].ToString());
            }
            return l_Evelope;
        }

        /// <summary>
        /// Chooses SQL by provider so that text codes compare as numbers, for example '10' above
        /// '9'. Oracle uses to_number and SQL Server uses CAST AS int. The conversion fails in the
        /// database if any value in the column is not numeric.
        /// </summary>
        public IEnvelope SelectMaxCodeForWithOuterPrefix(string TableName, string ColumnName)
        {
            string l_Query = string.Empty;
            Database o_Database = DatabaseFactory.CreateDatabase();

            // The provider is detected from the string form of the DbProviderFactory. If neither
            // OracleClient nor SqlClient appears in it, l_Query stays empty and that empty text is
            // what ExecuteScalar receives.
            if (o_Database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // When the ForDaldenexEmp setting is "1", employee codes come from
                // pr_default_values and not from MAX. If the setting is missing, ToString throws
                // NullReferenceException.
                if (ConfigurationManager.AppSettings["ForDaldenexEmp"].ToString() == "1" && TableName == "SETUP_EMPLOYEE" && ColumnName == "EMP_CODE")
                {
                    l_Query = "SELECT PDV_VALUE FROM pr_default_values  WHERE PDV_DESC like 'NEWEMPLOYEE'";
                }
                else
                {
                    l_Query = "SELECT Max(to_number(" + Identifier(ColumnName) + ")) MaxCode FROM " + Identifier(TableName);
                }
            }
            else if (o_Database.DbProviderFactory.ToString().Contains("SqlClient"))
            {

                if (ConfigurationManager.AppSettings["ForDaldenexEmp"].ToString() == "1" && TableName == "SETUP_EMPLOYEE" && ColumnName == "EMP_CODE")
                {
                    l_Query = "SELECT PDV_VALUE FROM pr_default_values  WHERE PDV_DESC like 'NEWEMPLOYEE'";
                }
                else
                {
                    l_Query = "SELECT Max(CAST(" + Identifier(ColumnName) + " AS int)) MaxCode FROM " + Identifier(TableName);
                }
            }

            object l_RetVal = o_Database.ExecuteScalar(CommandType.Text, l_Query);
            IEnvelope l_Evelope = new Envelope();

            // An empty table or a null result yields "0", the same rule as SelectMaxCode.
            if (l_RetVal != null && l_RetVal.ToString() != string.Empty)
            {
                l_Evelope.SetMaster(l_RetVal.ToString());
            }
            else
            {
                l_Evelope.SetMaster("0");
            }
            return l_Evelope;
        }

        /// <summary>
        /// Returns the matching rows as a DataSet rather than a bool. The prefix is already in use
        /// when the first table has any rows.
        /// </summary>
        public IEnvelope CheckDuplicatePrefix(string Prefix)
        {
            string l_Query = "SELECT PREFIX FROM SETUP_INSTALLATIONPARAMETER WHERE PREFIX='" + Escape(Prefix) + "'";
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet ds = o_Database.ExecuteDataSet(CommandType.Text, l_Query);
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(ds);
            return o_Envelope;
        }

        public IEnvelope SelectTotalInstalledParameters()
        {
            // HAVING returns one row with the setup-table count only when it equals the
            // installed-parameter count, and no row otherwise.
            string l_Query = @"SELECT COUNT(*) TotalTables FROM SYS_SETUP_TABLES
                                HAVING COUNT(*) = (SELECT COUNT(*) TotalInstalled FROM SETUP_INSTALLATIONPARAMETER)";
            Database o_Database = DatabaseFactory.CreateDatabase();
            object l_RetVal = o_Database.ExecuteScalar(CommandType.Text, l_Query);
            IEnvelope l_Evelope = new Envelope();

            // For example, 12 tables and 12 parameters give 12 and true, while 12 and 11 give no
            // row, a null scalar and false. If both tables are empty, the count is "0", which also
            // gives false.
            if (l_RetVal != null && l_RetVal.ToString() != string.Empty && l_RetVal.ToString() != "0")
            {
                l_Evelope.SetMaster(true);
            }
            else
            {
                l_Evelope.SetMaster(false);
            }
            return l_Evelope;
        }
        #endregion
        #endregion

        /// <summary>
        /// Convert.ToString turns null into an empty string, so a null value becomes '' in the SQL
        /// rather than NULL. Doubling quotes turns abc'd into the literal 'abc''d'.
        /// </summary>
        private static string Escape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Rejects empty names and empty dot parts, such as ".T", "T." or "a..b", along with any
        /// character other than a letter, a digit, _, $, # or a dot. A name that passes, such as
        /// dbo.SETUP_BANK, is returned unchanged and unquoted.
        /// </summary>
        private static string Identifier(string name)
        {
            if (string.IsNullOrEmpty(name) || name.StartsWith(".") || name.EndsWith(".") || name.Contains(".."))
            {
                throw new ArgumentException("Invalid identifier.", "name");
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '$' && c != '#' && c != '.')
                {
                    throw new ArgumentException("Invalid identifier.", "name");
                }
            }
            return name;
        }
    }
}
