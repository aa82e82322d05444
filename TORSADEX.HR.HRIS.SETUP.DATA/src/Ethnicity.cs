/*
 * Keeps SETUP_ETHNICITY rows and checks whether a value is used by SETUP_EMPLOYEE, sending text
 * SQL to the Enterprise Library default Database. Most methods first test whether the provider
 * factory's text contains "OracleClient" and branch on it, though both branches of each method
 * send the same statement. Create and Update read an EthnicitySchema from the envelope, Delete
 * takes the ID string, and the list methods return a DataSet as the master of a new Envelope.
 * SelectByID throws NotSupportedException, so single rows come from the lists.
 */
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
    using Microsoft.Practices.EnterpriseLibrary.Data;

    internal class Ethnicity : IDBEthnicity
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Values go in table column order with no column list: ID, code, title, then the company
        /// ID unquoted. The ID passes through Quote, while code and title call Replace directly, so
        /// a null code or title throws NullReferenceException.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            EthnicitySchema mObject = (EthnicitySchema) _envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();
            string strQuery = "";
            // The Database must exist before the query is built because the branch depends on its
            // provider factory; any provider whose name lacks OracleClient takes the else branch.
            if (oDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery += "INSERT INTO SETUP_ETHNICITY VALUES (";
                strQuery = strQuery + " '" + Quote(mObject.ETHNICITY_ID) + "',";
                strQuery = strQuery + " '" + mObject.ETHNICITY_CODE.Replace("'", "''") + "',";
                strQuery = strQuery + " '" + mObject.ETHNICITY_TITLE.Replace("'", "''") + "',";
                strQuery += Utilities.GetCurrentCompanyID() + ")";
               
            }
            else
            {
                strQuery += "INSERT INTO SETUP_ETHNICITY VALUES (";
                strQuery = strQuery + " '" + Quote(mObject.ETHNICITY_ID) + "',";
                strQuery = strQuery + " '" + mObject.ETHNICITY_CODE.Replace("'", "''") + "',";
                strQuery = strQuery + " '" + mObject.ETHNICITY_TITLE.Replace("'", "''") + "',";
                strQuery += Utilities.GetCurrentCompanyID() + ")";
            }
            return oDatabase.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Changes code and title of the row whose ETHNICITY_ID matches and returns the affected
        /// row count, which is 0 when the ID does not exist.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database oDatabase = DatabaseFactory.CreateDatabase();
            EthnicitySchema mObject = (EthnicitySchema)_envelope.GetMaster();
            string strQuery = "";
            if (oDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery += "UPDATE SETUP_ETHNICITY SET ";
                strQuery = strQuery + " ETHNICITY_CODE = '" + mObject.ETHNICITY_CODE.Replace("'", "''") + "',";
                strQuery = strQuery + " ETHNICITY_TITLE = '" + mObject.ETHNICITY_TITLE.Replace("'", "''") + "'";
                strQuery = strQuery + " WHERE ETHNICITY_ID = '" + Quote(mObject.ETHNICITY_ID) + "'";
            }
            else
            {
                strQuery += "UPDATE SETUP_ETHNICITY SET ";
                strQuery = strQuery + " ETHNICITY_CODE = '" + mObject.ETHNICITY_CODE.Replace("'", "''") + "',";
                strQuery = strQuery + " ETHNICITY_TITLE = '" + mObject.ETHNICITY_TITLE.Replace("'", "''") + "'";
                strQuery = strQuery + " WHERE ETHNICITY_ID = '" + Quote(mObject.ETHNICITY_ID) + "'";
            }

            return oDatabase.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// The master must be the ID string. The method returns the number of deleted rows, which
        /// is 0 when nothing matched.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string _objectid = (string)_envelope.GetMaster();          
            Database oDatabase = DatabaseFactory.CreateDatabase();
            int iRetVal = 0;
            if (oDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                iRetVal = oDatabase.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_ETHNICITY WHERE ETHNICITY_ID = '" + _objectid.ToString().Replace("'", "''") + "'");
            }
            else 
            {
                iRetVal = oDatabase.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_ETHNICITY WHERE ETHNICITY_ID = '" + _objectid.ToString().Replace("'", "''") + "'");
            }
            return iRetVal;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns every ethnicity sorted by title; the empty DataSet made before the branch is
        /// always replaced by the query result.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database oDatabase = DatabaseFactory.CreateDatabase();
            DataSet oDataset = new DataSet();
            if (oDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                oDataset = oDatabase.ExecuteDataSet(CommandType.Text, "Select * from Setup_Ethnicity ORDER BY Ethnicity_Title");
            }
            else
            {
                 oDataset = oDatabase.ExecuteDataSet(CommandType.Text, "Select * from Setup_Ethnicity ORDER BY Ethnicity_Title");
            }
            IEnvelope _retValues = new Envelope();
            _retValues.SetMaster(oDataset);
            return _retValues;
        }

        /// <summary>
        /// Returns 1 when at least one SETUP_EMPLOYEE row holds getId in the column named
        /// ColumnName, otherwise 0, so it tells whether any employee uses the value rather than how
        /// many do.
        /// </summary>
        public int SelectRecords(string ColumnName, string getId)
        {
            // The column name is placed in the SQL unquoted, so it must be a plain identifier: a
            // letter or underscore, then letters, digits or underscores. ETHNICITY_ID passes,
            // while 1ID or ETHNICITY ID fail. A null name is tested as an empty string and fails
            // too, with ArgumentException raised before any database call.
            if (!Regex.IsMatch(ColumnName ?? "", "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                throw new ArgumentException("Invalid column name.", "ColumnName");
            }
            Database oDatabase = DatabaseFactory.CreateDatabase();
            DataSet oDataset = new DataSet();
            if (oDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                oDataset = oDatabase.ExecuteDataSet(CommandType.Text, "Select * from SETUP_EMPLOYEE WHERE " + ColumnName + " = '" + Quote(getId) + "'");
            }
            else
            {
                oDataset = oDatabase.ExecuteDataSet(CommandType.Text, "Select * from SETUP_EMPLOYEE WHERE " + ColumnName + " = '" + Quote(getId) + "'");
            }
            int count;
            // The single SELECT fills Tables[0]; any count above zero collapses to 1, so three
            // matching employees still give 1.
            if (oDataset.Tables[0].Rows.Count > 0)
            {
                count = 1;
            }
            else
            {
                count = 0;
            }
            return count;
        }
        #endregion

        /// <summary>
        /// Gives the same rows in the same order as SelectAll, but skips the provider check.
        /// </summary>
        public IEnvelope EthnicityTitle()
        {
            Database oDatabase = DatabaseFactory.CreateDatabase();
            DataSet oDataset = oDatabase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_ETHNICITY ORDER BY ETHNICITY_TITLE ASC");
            IEnvelope _retValues = new Envelope();
            _retValues.SetMaster(oDataset);
            return _retValues;
        }

        /// <summary>
        /// Doubles single quotes so the text stays inside a SQL string literal; for example, A'B
        /// becomes A''B.
        /// </summary>
        private static string Quote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
