/*
 * Data access for cities in SETUP_CITY, with two lookups beyond the CRUD set: finding a city ID by
 * exact title and proposing the next numeric code. Create and Update take a CitySchema from the
 * envelope's master. Delete and SelectByID take the ID string itself, and Delete also needs an
 * HRMSSynlogSchema in the detail so it can remove a linked hr_generalinfo row first. All SQL is
 * literal text with single quotes doubled.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class City : TORSADEX.HR.HRIS.SETUP.CORE.IDBCity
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
        /// Convert.ToString turns null into an empty string, so a null value is written as '' in
        /// the SQL; quotes are doubled, so A'B becomes A''B.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICRUDOperations Members

        public int Create(HRIS.CORE.IEnvelope _envelope)
        {
            CitySchema _Master = (CitySchema)_envelope.GetMaster();
            // This is a positional insert with no column list, so ID, code, title and company ID
            // must follow the table's column order.
            string sqlCommand = "INSERT INTO SETUP_CITY VALUES (";
            sqlCommand += " '" + SqlText(_Master.CityID) + "',";
            sqlCommand += " '" + _Master.CityCode.Replace("'", "''") + "',";
            sqlCommand += " '" + _Master.CityTitle.Replace("'", "''") + "'" + ",";
            sqlCommand += HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        public int Update(HRIS.CORE.IEnvelope _envelope)
        {
            CitySchema _Master = (CitySchema)_envelope.GetMaster();            

            string sqlCommand = "UPDATE SETUP_CITY SET ";
            sqlCommand += " CTY_CODE = '" + _Master.CityCode.Replace("'", "''") + "',";
            sqlCommand += " CTY_TITLE = '" + _Master.CityTitle.Replace("'", "''") + "'";
            sqlCommand += " WHERE CTY_ID = '" + SqlText(_Master.CityID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        public int Delete(HRIS.CORE.IEnvelope _envelope)
        {
            string _masterid = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            HRMSSynlogSchema MySynSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            // The hr_generalinfo row whose gi_scode equals the detail's HSL_spkname1 is deleted
            // first, and its row count is discarded. The two statements run separately, and the
            // returned count covers SETUP_CITY only.
            _db.ExecuteNonQuery(CommandType.Text, @"DELETE FROM hr_generalinfo Where gi_scode ='" + SqlText(MySynSchema.HSL_spkname1) + "'");

            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_CITY WHERE CTY_ID = '" + SqlText(_masterid.ToString()) + "'");
        }

        public HRIS.CORE.IEnvelope SelectByID(HRIS.CORE.IEnvelope _envelope)
        {
            // The master is the raw ID string; a schema object placed there fails this cast.
            string _masterid = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_CITY WHERE CTY_ID = '" + SqlText(_masterid.ToString()) + "'");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);

            return _envelope1;
        }

        public HRIS.CORE.IEnvelope SelectAll(HRIS.CORE.RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Rows are sorted by title, and _status is not used.
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_CITY ORDER BY CTY_TITLE ASC");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);

            return _envelope1;
        }

        #endregion


        #region IDBCity Members


        public string SelectCityIDbyName(string Name)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Matches the full title exactly. If several cities share a title, the first row the
            // database returns wins; no match returns null.
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_CITY WHERE CTY_TITLE = '" + SqlText(Name) + "'"); 
            
            if (_result.Tables[0].Rows.Count > 0)
                return _result.Tables[0].Rows[0]["CTY_ID"].ToString();
            else
                return null;
        }

        public int SelectMaxCode()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // The database adds one to the largest code, so codes 1 to 7 give 8. An empty table
            // makes MAX NULL, which arrives as DBNull and yields 1.
            object maxCode = _db.ExecuteScalar(CommandType.Text, "SELECT Max(CTY_CODE) + 1 as maxCode FROM SETUP_CITY");
            return Convert.IsDBNull(maxCode) ? 1 : Convert.ToInt32(maxCode);
        }

        #endregion
    }
}
