/*
 * Runs raw SQL text against the default Enterprise Library database and turns date strings into
 * text for the target HCM database. The three query methods each create their own Database from
 * configuration and return a count, a scalar string or a DataSet. The three date methods read the
 * "HCMDatabaseName" app setting and pick a format from it. The "ORADateFormat" and "SQLDateFormat"
 * settings control the result. All three return an empty string for Sybase, for empty input or for
 * DateTime.MinValue.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Configuration;
using System.Data.OracleClient;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// This class is responsible for executing the sync queries and formatting dates for the target database
    /// </summary>
    partial class HRMSSynclog : IDBHRMSSynclog, ICRUDOperations
    {
        /// <summary>
        /// Activate and Deactivate exist only to satisfy the interfaces and always throw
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

        #region Public Methods
        /// <summary>
        /// Method use to execute a non-query sql statement against the database
        /// </summary>
        /// <param name="sqlquery">sql statement to execute</param>
        /// <returns>Returns integer value : 1.</returns>
        public int ExecuteQueryHRMSToHCM(string sqlquery)
        {
            // With no name given, CreateDatabase builds the default database set in the Enterprise
            // Library configuration.
            Database crdb = DatabaseFactory.CreateDatabase();
            int result = crdb.ExecuteNonQuery(CommandType.Text, sqlquery);
            // The affected-row count in result is discarded, so callers get 1 whatever the
            // statement changed.
            return 1;

        }


        /// <summary>
        /// To execute the singleton value in the Database
        /// </summary>
        /// <param name="sql">sql query tio execute</param>
        /// <returns></returns>
        public static string GetHRMSSingletonValue(string sql)
        {
            Database crdb = DatabaseFactory.CreateDatabase();
            // Convert.ToString turns a null or DBNull scalar, such as from a query that returns no
            // rows, into an empty string.
            return Convert.ToString(crdb.ExecuteScalar(CommandType.Text, sql));

        }

        public DataSet SelectData(string sqlquery)
        {
            Database crdb = DatabaseFactory.CreateDatabase();
            // ExecuteDataSet loads every result set of the query into one DataSet.
            return crdb.ExecuteDataSet(CommandType.Text, sqlquery);
        }
        #endregion

        #region Date formatting methods

        /// <summary>
        /// Same flow as SetDateFormat, except the Oracle branch always uses "dd-MMM-yyyy". There,
        /// ORADateFormat only has to be non-empty and its value is ignored.
        /// </summary>
        public string SetDateFormat3(string _fieldvalue)
        {
            string FormattedDate = string.Empty;
            string Format = string.Empty;
            DateTime date = new DateTime();
            // The HCMDatabaseName setting must exist, since ToString is called on it. Any value
            // other than SYBASE or ORACLE takes the SQL Server branch.
            if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() != "SYBASE")
            {
                if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ORADateFormat"].ToString()))
                    {
                        Format = "dd-MMM-yyyy";
                        if (!String.IsNullOrEmpty(_fieldvalue))
                        {
                            // Convert.ToDateTime parses with the current culture and throws
                            // FormatException on text it cannot read.
                            date = Convert.ToDateTime(_fieldvalue);
                            // A value equal to DateTime.MinValue, shown as "01/01/0001", is
                            // treated as "no date" and yields an empty string.
                            if (date.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                FormattedDate = date.ToString(Format);
                            }
                            return FormattedDate;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                    {
                        Format = ConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                        if (!String.IsNullOrEmpty(_fieldvalue))
                        {
                            date = Convert.ToDateTime(_fieldvalue);
                            if (date.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                FormattedDate = date.ToString(Format);
                            }
                            return FormattedDate;
                        }
                    }
                }
            }
            // Reached for SYBASE, an empty format setting or an empty _fieldvalue, and always
            // returns the empty string.
            return FormattedDate;
        }

        /// <summary>
        /// Formats the date with the configured ORADateFormat for Oracle or SQLDateFormat
        /// otherwise, so the pattern comes from configuration.
        /// </summary>
        public string SetDateFormat(string _fieldvalue)
        {
            string FormattedDate = string.Empty;
            string Format = string.Empty;
            DateTime date = new DateTime();
            if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() != "SYBASE")
            {
                if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ORADateFormat"].ToString()))
                    {
                        Format = ConfigurationManager.AppSettings["ORADateFormat"].ToString();
                        if (!String.IsNullOrEmpty(_fieldvalue))
                        {
                            date = Convert.ToDateTime(_fieldvalue);
                            if (date.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                FormattedDate = date.ToString(Format);
                            }
                            return FormattedDate;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                    {
                        Format = ConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                        if (!String.IsNullOrEmpty(_fieldvalue))
                        {
                            date = Convert.ToDateTime(_fieldvalue);
                            if (date.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                FormattedDate = date.ToString(Format);
                            }
                            return FormattedDate;
                        }
                    }
                }
            }
            return FormattedDate;
        }
      /// <summary>
      /// Returns a piece of Oracle SQL, not a formatted date, for splicing into a statement. Only
      /// Oracle with a non-empty ORADateFormat gives a non-empty result.
      /// </summary>
      public string  SetDateFormat2(string _fieldvalue)
        {
        string FormattedDate=string .Empty ;
        DateTime date=new DateTime ();
        if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE" && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["ORADateFormat"].ToString()))
        {
            if (!String.IsNullOrEmpty(_fieldvalue))
            {
                date = Convert.ToDateTime(_fieldvalue);
                if (date.ToString("MM/dd/yyyy") != "01/01/0001")
                {
                    // The date is written with the full month name and parsed back by TO_DATE with
                    // the 'DD-Month-YYYY' mask. TO_CHAR then re-renders it as day, abbreviated
                    // month and four-digit year. The month name comes from the current .NET
                    // culture, so Oracle must accept that language.
                    FormattedDate = "TO_CHAR(TO_DATE('" + string.Format("{0:dd/MMMM/yyyy}", (date)) + "','DD-Month-YYYY'),'DD-MON-YYYY')";
                }
                return FormattedDate;
            }

        }
            return FormattedDate;
        }
        #endregion
    }
}
