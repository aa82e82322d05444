/*
 * Reads and writes countries in SETUP_COUNTRY by building the SQL text directly. Each string value
 * is wrapped in single quotes after SqlText or Replace doubles any quote inside it. Create and
 * Update take a CountrySchema master, while Delete and SelectByID take the CON_ID string, and
 * Delete also needs an HRMSSynlogSchema as the detail. Beyond the CRUD calls, the class looks up
 * an id by exact title and proposes the next code.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Country : TORSADEX.HR.HRIS.SETUP.CORE.IDBCountry
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the value to text and doubles each single quote, so Côte d'Ivoire becomes Côte
        /// d''Ivoire and stays inside the quoted literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICRUDOperations Members

        public int Create(HRIS.CORE.IEnvelope _envelope)
        {
            CountrySchema _Master = (CountrySchema)_envelope.GetMaster();
            string sqlCommand = "INSERT INTO SETUP_COUNTRY VALUES (";
            sqlCommand += " '" + SqlText(_Master.CountryID) + "',";
            // A null CountryCode or CountryTitle throws NullReferenceException here, unlike the
            // id, which goes through SqlText.
            sqlCommand += " '" + _Master.CountryCode.Replace("'", "''") + "',";
            sqlCommand += " '" + _Master.CountryTitle.Replace("'", "''") + "'" + ",";
            // With no column list, the values follow the table's column order, and the current
            // company id is appended unquoted as the fourth value.
            sqlCommand += HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        public int Update(HRIS.CORE.IEnvelope _envelope)
        {
            CountrySchema _Master = (CountrySchema)_envelope.GetMaster();

            string sqlCommand = "UPDATE SETUP_COUNTRY SET ";
            sqlCommand += " CON_CODE = '" + _Master.CountryCode.Replace("'", "''") + "',";
            sqlCommand += " CON_TITLE = '" + _Master.CountryTitle.Replace("'", "''") + "'";
            sqlCommand += " WHERE CON_ID = '" + SqlText(_Master.CountryID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        public int Delete(HRIS.CORE.IEnvelope _envelope)
        {
            string _masterid = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            HRMSSynlogSchema MySynSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            // This hr_generalinfo delete runs first as its own command, and its row count is
            // discarded. If the country delete then fails, these rows stay deleted.
            _db.ExecuteNonQuery(CommandType.Text, @"DELETE FROM hr_generalinfo Where gi_scode ='" + SqlText(MySynSchema.HSL_spkname1) + "'");

            // Only the SETUP_COUNTRY row count is returned.
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_COUNTRY WHERE CON_ID = '" + SqlText(_masterid.ToString()) + "'");
        }

        public HRIS.CORE.IEnvelope SelectByID(HRIS.CORE.IEnvelope _envelope)
        {
            string _masterid = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_COUNTRY WHERE CON_ID = '" + SqlText(_masterid.ToString()) + "'");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);

            return _envelope1;
        }

        public HRIS.CORE.IEnvelope SelectAll(HRIS.CORE.RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // _status is ignored, and every country comes back sorted by title.
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_COUNTRY ORDER BY CON_TITLE ASC");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);

            return _envelope1;
        }

        #endregion


        #region IDBCountry Members


        public string SelectCountryIDbyName(string Name)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Matches the title exactly. If several rows share it, the first row the database
            // returns wins, and no match gives null.
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_COUNTRY WHERE CON_TITLE = '" + SqlText(Name) + "'"); 
            
            if(_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["CON_ID"].ToString();
            else
                return null;
        }

        public int SelectMaxCode()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // The database computes Max(CON_CODE) + 1, so a highest code of 7 yields 8. An empty
            // table yields NULL, and the method then returns 1.
            object maxCode = _db.ExecuteScalar(CommandType.Text, "SELECT Max(CON_CODE) + 1 as maxCode FROM SETUP_COUNTRY");
            return (maxCode == null || maxCode == DBNull.Value) ? 1 : Convert.ToInt32(maxCode);
        }

        #endregion
    }
}
