/*
 * Reads and writes the Setup_ConfigParam table and compares script numbers, using the Enterprise
 * Library DatabaseFactory default database for every query. Each method picks Oracle or SQL Server
 * behaviour by checking whether the provider factory's type name contains "OracleClient" or
 * "SqlClient". ParamName applies the same test to choose the bind-variable prefix. After a one-row
 * update, UpdateParam reloads the whole table through GetDBConfigParam into
 * CommonMethods.ConfigParams, so readers of that cache see the new value. Other helpers read flags
 * from appSettings or add one column to many tables at once.
 */
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Web.UI.WebControls;
using System.Configuration;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class DBConfig
    {
        /// <summary>
        /// Passes AlterColumn three statements for every table whose name contains "H_"
        /// (case-sensitive, anywhere in the name), all built from _colName and i_sdtINTEGER: a
        /// SELECT of the column, an ALTER TABLE ... ADD, and an ALTER TABLE using i_sAlterClause.
        /// Returns "1" when the loop finishes, which includes a provider that is neither Oracle nor
        /// SQL Server, where nothing runs. On any exception it enables oTextBox, shows lstrSQL with
        /// tabs turned into spaces, and returns the exception message instead of throwing.
        /// </summary>
        public static string AlterTableWithOutKnowingTableName(string _colName)
        {
            string lstrSQL = string.Empty;
            DataSet ds = new DataSet();
            try
            {

                Database db = DatabaseFactory.CreateDatabase();
                string sSQL = string.Empty;
                string sSQLCommand = string.Empty;

                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // user_tables lists only the tables owned by the connected schema.
                    sSQL = "select tablespace_name, table_name from user_tables";

                    ds = db.ExecuteDataSet(CommandType.Text, sSQL);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if (dr["table_name"].ToString().Contains("H_"))
                            AlterColumn("SELECT " + _colName + " FROM " + dr["table_name"].ToString(),
                                "ALTER TABLE " + dr["table_name"].ToString() + " ADD " + _colName + " " + i_sdtINTEGER + " null ",
                                "ALTER TABLE " + dr["table_name"].ToString() + " " + i_sAlterClause + " " + _colName + " " + i_sdtINTEGER + " null ");
                        }
                    }
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // information_schema.tables also returns views, so a view whose name contains
                    // "H_" is passed to AlterColumn as well.
                    sSQL = "SELECT * FROM information_schema.tables";

                    ds = db.ExecuteDataSet(CommandType.Text, sSQL);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if (dr["table_name"].ToString().Contains("H_"))
                            AlterColumn("SELECT " + _colName + " FROM " + dr["table_name"].ToString(),
                                "ALTER TABLE " + dr["table_name"].ToString() + " ADD " + _colName + " " + i_sdtINTEGER + " null ",
                                "ALTER TABLE " + dr["table_name"].ToString() + " " + i_sAlterClause + " " + _colName + " " + i_sdtINTEGER + " null ");
                        }
                    }
                }
                return "1";
            }
            catch (System.Exception exception)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = lstrSQL.Replace("\t", " ");

                return exception.Message;
            }
        }

        /// <summary>
        /// Returns the "Configured" appSetting, or null when the key is absent.
        /// </summary>
        public static string CheckDBConfiguredKey()
        {
            // Simply get a value from the configuration file:
            if (ConfigurationManager.AppSettings["Configured"] == null)
                return null;
            else
                return ConfigurationManager.AppSettings["Configured"].ToString();
        }

        /// <summary>
        /// Returns false only when the application's LastScriptNo is lower than the database
        /// number. For example, app 40 against 42 gives false, while 42 against 40 or 42 gives
        /// true. LastScriptNo must be present and numeric, or int.Parse throws.
        /// </summary>
        public static bool CheckDBUptodate()
        {
            int AppScriptNo = int.Parse(ConfigurationManager.AppSettings["LastScriptNo"]);
            int DBScriptNo = int.Parse(lastnumber_Query());

            // When olblLastScriptNo exists, its text replaces the number from lastnumber_Query,
            // although the query has already run.
            if (olblLastScriptNo != null)
                DBScriptNo = Convert.ToInt32(olblLastScriptNo.Text);

            if (AppScriptNo < DBScriptNo) //This means the db is not uptodate
                return false;
            else //means database is up to date
                return true;
        }

        /// <summary>
        /// Returns the "AutoCodeConfigured" appSetting, or null when the key is absent.
        /// </summary>
        public static string CheckAutoCodeConfiguredKey()
        {
            // Simply get a value from the configuration file:
            if (ConfigurationManager.AppSettings["AutoCodeConfigured"] == null)
                return null;
            else
                return ConfigurationManager.AppSettings["AutoCodeConfigured"].ToString();
        }

        /// <summary>
        /// Returns all Setup_ConfigParam rows as one table ordered by SortOrder, and errors reach
        /// the caller unchanged.
        /// </summary>
        public static DataSet GetDBConfigParam()
        {
            DataSet ds = new DataSet();
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                string sSQL = "select * from Setup_ConfigParam order by SortOrder";

                ds = db.ExecuteDataSet(CommandType.Text, sSQL);
                return ds;

            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the description, value and sort order of the row matching ParamCode. Null
        /// arguments are stored as empty strings, and SortBy is bound as a string. The return is
        /// "1" whenever no exception occurs, even when no row matched.
        /// </summary>
        public static string UpdateParam(string ParamCode, string ParamValue, string ParamDesc, string SortBy)
        {
            DataSet ds = new DataSet();
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                string sSQL = "Update Setup_ConfigParam set ParamDesc = " + ParamName(db, "ParamDesc") +
                                            ", ParamValue=" + ParamName(db, "ParamValue") + ",SortOrder=" + ParamName(db, "SortOrder") + " where ParamCode=" + ParamName(db, "ParamCode");

                DbCommand cmd = db.GetSqlStringCommand(sSQL);
                db.AddInParameter(cmd, ParamName(db, "ParamDesc"), DbType.String, ParamDesc ?? string.Empty);
                db.AddInParameter(cmd, ParamName(db, "ParamValue"), DbType.String, ParamValue ?? string.Empty);
                db.AddInParameter(cmd, ParamName(db, "SortOrder"), DbType.String, SortBy ?? string.Empty);
                db.AddInParameter(cmd, ParamName(db, "ParamCode"), DbType.String, ParamCode ?? string.Empty);

                int i = db.ExecuteNonQuery(cmd);

                // The cache is reloaded only when exactly one row changed, so zero matches or
                // duplicate ParamCode rows leave CommonMethods.ConfigParams as it was.
                if (i == 1)
                {
                    //Populate the Param Values First - this is used widly in apps
                   CommonMethods.ConfigParams = GetDBConfigParam();
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return "1";
        }

        /// <summary>
        /// Writes scriptNo into the row whose ParamCode is '5' and returns the affected-row count
        /// as text, so "0" means no such row exists.
        /// </summary>
        public static string UpdateLastScriptNo(string scriptNo)
        {
            string sStatus = "";
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                string sSQL = "Update Setup_ConfigParam set ParamValue = " + ParamName(db, "ParamValue") + " where ParamCode='5'";
                DbCommand cmd = db.GetSqlStringCommand(sSQL);
                db.AddInParameter(cmd, ParamName(db, "ParamValue"), DbType.String, scriptNo ?? string.Empty);
                sStatus = db.ExecuteNonQuery(cmd).ToString();
            }
            catch (Exception)
            {
                throw;
            }
            return sStatus;
        }

        private static string ParamName(Database db, string name)
        {
            return (db.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }
    }
}
