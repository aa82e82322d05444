/*
 * Maintains language rows in SETUP_LANGUAGE, opening a fresh connection through
 * DatabaseFactory.CreateDatabase in every method and running SQL text built by concatenation.
 * Create and Update read an SLanguageSchema from the envelope's master, and Delete reads a string
 * ID; each returns the affected row count. SelectAll and LanguageSelection run the same query and
 * return its DataSet as the master of a new Envelope. Most methods test whether the provider
 * factory's type name contains OracleClient, but in each of them both branches build identical
 * text.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Slanguage : IDBSlanguage
    {
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Prepares a value for a quoted literal: Convert.ToString maps null to an empty string,
        /// then each single quote is doubled, so a null ID becomes '' and it's becomes it''s.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public int Create(HRIS.CORE.IEnvelope _envelope)
        {
            // LANGUAGE_CODE and LANGUAGE_TITLE go through Replace directly and must not be null;
            // only LANGUAGE_ID passes through SqlText and so tolerates null.
            SLanguageSchema _Master = (SLanguageSchema)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();

            string sqlCommand = "";

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // No column list is given, so the values follow the table's column order: ID,
                // code, title, then the unquoted current company ID.
                sqlCommand += "INSERT INTO SETUP_LANGUAGE VALUES (";
                sqlCommand += " '" + SqlText(_Master.LANGUAGE_ID) + "',";
                sqlCommand += " '" + _Master.LANGUAGE_CODE.Replace("'", "''") + "',";
                sqlCommand += " '" + _Master.LANGUAGE_TITLE.Replace("'", "''") + "'" + ",";
                sqlCommand += HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";
            }
            else
            {
                sqlCommand += "INSERT INTO SETUP_LANGUAGE VALUES (";
                sqlCommand += " '" + SqlText(_Master.LANGUAGE_ID) + "',";
                sqlCommand += " '" + _Master.LANGUAGE_CODE.Replace("'", "''") + "',";
                sqlCommand += " '" + _Master.LANGUAGE_TITLE.Replace("'", "''") + "'" + ",";
                sqlCommand += HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";
            }

            return _db.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        public int Update(HRIS.CORE.IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            SLanguageSchema _Master = (SLanguageSchema)_envelope.GetMaster();

            string sqlCommand = "";

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Only code and title change; the company column written at Create keeps its
                // value.
                sqlCommand += "UPDATE SETUP_LANGUAGE SET ";
                sqlCommand += " LANGUAGE_CODE = '" + _Master.LANGUAGE_CODE.Replace("'", "''") + "',";
                sqlCommand += " LANGUAGE_TITLE = '" + _Master.LANGUAGE_TITLE.Replace("'", "''") + "'";
                sqlCommand += " WHERE LANGUAGE_ID = '" + SqlText(_Master.LANGUAGE_ID) + "'";
            }
            else
            {
                sqlCommand += "UPDATE SETUP_LANGUAGE SET ";
                sqlCommand += " LANGUAGE_CODE = '" + _Master.LANGUAGE_CODE.Replace("'", "''") + "',";
                sqlCommand += " LANGUAGE_TITLE = '" + _Master.LANGUAGE_TITLE.Replace("'", "''") + "'";
                sqlCommand += " WHERE LANGUAGE_ID = '" + SqlText(_Master.LANGUAGE_ID) + "'";
            }

            return _db.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        public int Delete(HRIS.CORE.IEnvelope _envelope)
        {
            // The master must be the ID as a string; a null master passes the cast but fails at
            // ToString.
            string _masterid = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            int result = 0;

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                result = _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_LANGUAGE WHERE LANGUAGE_ID = '" + SqlText(_masterid.ToString()) + "'");
            }
            else
            {
                result = _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_LANGUAGE WHERE LANGUAGE_ID = '" + SqlText(_masterid.ToString()) + "'");
            }

            return result;
        }

        public HRIS.CORE.IEnvelope SelectAll(HRIS.CORE.RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // This empty DataSet is replaced by the query result in either branch.
            DataSet _result = new DataSet();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Rows come back sorted by Language_Title in the database's collation.
                _result = _db.ExecuteDataSet(CommandType.Text, "Select * from Setup_Language ORDER BY Language_Title");
            }
            else
            {
                _result = _db.ExecuteDataSet(CommandType.Text, "Select * from Setup_Language ORDER BY Language_Title");
            }

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_result);

            return _envelope;
        }





        #region IDBSlanguage Members


        /// <summary>
        /// Returns the same rows, in the same title order, as SelectAll.
        /// </summary>
        public IEnvelope LanguageSelection()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _result = new DataSet();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _result = _db.ExecuteDataSet(CommandType.Text, "Select * from Setup_Language ORDER BY Language_Title");
            }
            else
            {
                _result = _db.ExecuteDataSet(CommandType.Text, "Select * from Setup_Language ORDER BY Language_Title");
            }

            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_result);

            return _envelope;
        }

        #endregion
    }
}
