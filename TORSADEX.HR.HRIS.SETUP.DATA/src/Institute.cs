/*
 * Stores and reads SETUP_Institute rows, each holding code, name, address and contact columns, a
 * status flag, a city id and a company id. Create, Update, Delete, SelectByID and
 * SelectInstituteIDbyName bind the institute id, city id or name as string parameters through
 * ParameterName and AddTextParameter. The other text columns are written into the SQL as quoted
 * literals with their quotes doubled. Each call gets its own Database from DatabaseFactory, so no
 * state is kept between calls. Selects return a DataSet wrapped in a new Envelope, while the name
 * lookup returns the id string.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Institute : IDBInstitute
    {
        private static string ParameterName(Database _database, string name)
        {
            return (_database.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }

        /// <summary>
        /// Adds a string input parameter, and Convert.ToString turns a null value into an empty
        /// string. The name must match the placeholder used in the SQL text.
        /// </summary>
        private static void AddTextParameter(Database _database, DbCommand _command, string name, object value)
        {
            _database.AddInParameter(_command, ParameterName(_database, name), DbType.String, Convert.ToString(value));
        }

        #region IDBInstitute Members

        /// <summary>
        /// Activation is not supported for institutes, so every call throws NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            InstituteSchema _InstituteSchema = (InstituteSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            // VALUES is positional and takes sixteen values in column order: the id, eleven text
            // columns, the status, the URL, the city id and the company id.
            string strQuery = "INSERT INTO SETUP_Institute VALUES (";

            strQuery += " " + ParameterName(_database, "IstId") + ",";
            // Each inlined text field must be non-null because Replace is called on it, and
            // doubling quotes turns it's into 'it''s'.
            strQuery += " '" + _InstituteSchema.InstituteCode.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteName.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteAddress1.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteAddress2.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstitutePobox.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstitutePostalCode.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteTelePhone.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteFax.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteEmail.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteContactPerson1.Replace("'", "''") + "',";
            strQuery += " '" + _InstituteSchema.InstituteContactPerson2.Replace("'", "''") + "',";
            // Status is appended without quotes, so it must render as a numeric SQL literal.
            strQuery += _InstituteSchema.InstituteStatus + ",";
            strQuery += " '" + _InstituteSchema.InstituteUrl.Replace("'", "''") + "',";
            strQuery += " " + ParameterName(_database, "CtyId") + ",";

            // The current company id is appended without quotes as the sixteenth value and closes
            // the list.
            strQuery += HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            DbCommand _command = _database.GetSqlStringCommand(strQuery);
            // Parameters are added in the order their placeholders appear in the text, which
            // matters to any provider that binds by position.
            AddTextParameter(_database, _command, "IstId", _InstituteSchema.InstituteID);
            AddTextParameter(_database, _command, "CtyId", _InstituteSchema.CityId);
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            InstituteSchema _InstituteSchema = (InstituteSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string strQuery = "UPDATE SETUP_Institute SET ";

            strQuery += " IST_CODE = '" + _InstituteSchema.InstituteCode.Replace("'", "''") + "',";
            strQuery += " IST_NAME = '" + _InstituteSchema.InstituteName.Replace("'", "''") + "',";
            strQuery += " IST_ADDRESS1 = '" + _InstituteSchema.InstituteAddress1.Replace("'", "''") + "',";
            strQuery += " IST_ADDRESS2  = '" + _InstituteSchema.InstituteAddress2.Replace("'", "''") + "',";
            strQuery += " IST_POBOX = '" + _InstituteSchema.InstitutePobox.Replace("'", "''") + "',";
            strQuery += " IST_POSTALCODE = '" + _InstituteSchema.InstitutePostalCode.Replace("'", "''") + "',";
            strQuery += " IST_TELEPHONE = '" + _InstituteSchema.InstituteTelePhone.Replace("'", "''") + "',";
            strQuery += " IST_FAX = '" + _InstituteSchema.InstituteFax.Replace("'", "''") + "',";
            strQuery += " IST_EMAIL = '" + _InstituteSchema.InstituteEmail.Replace("'", "''") + "',";
            strQuery += " IST_CONTACTPERSON1 = '" + _InstituteSchema.InstituteContactPerson1.Replace("'", "''") + "',";
            strQuery += " IST_CONTACTPERSON2 = '" + _InstituteSchema.InstituteContactPerson2.Replace("'", "''") + "',";
            // Like Create, status goes in without quotes and must render as a number.
            strQuery += " IST_STATUS = " + _InstituteSchema.InstituteStatus + ",";
            strQuery += " IST_URL = '" + _InstituteSchema.InstituteUrl.Replace("'", "''") + "',";
            strQuery += " CTY_ID = " + ParameterName(_database, "CtyId");
            // Only the row whose IST_ID equals the bound id changes, and if no row matches,
            // ExecuteNonQuery returns 0.
            strQuery += " WHERE IST_ID = " + ParameterName(_database, "IstId");

            DbCommand _command = _database.GetSqlStringCommand(strQuery);
            AddTextParameter(_database, _command, "CtyId", _InstituteSchema.CityId);
            // CtyId is added before IstId because its placeholder comes first in the UPDATE text.
            AddTextParameter(_database, _command, "IstId", _InstituteSchema.InstituteID);
            return _database.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the id string, and a null master makes ToString throw
            // NullReferenceException.
            string _Institute = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_Institute WHERE IST_ID = " + ParameterName(_database, "IstId"));
            AddTextParameter(_database, _command, "IstId", _Institute.ToString());
            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _Institute = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_Institute WHERE IST_ID = " + ParameterName(_database, "IstId"));
            AddTextParameter(_database, _command, "IstId", _Institute.ToString());
            // When no row matches, the DataSet holds an empty table rather than being null.
            DataSet _dataset = _database.ExecuteDataSet(_command);
            IEnvelope _rolesDirCollection = new Envelope();
            _rolesDirCollection.SetMaster(_dataset);
            return _rolesDirCollection;
        }

        public IEnvelope SelectAllInstitute(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Returns every institute whatever its status, sorted by name.
            string strOrderBy = @"SELECT * FROM SETUP_Institute 
                              ORDER BY IST_NAME ASC";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, strOrderBy);
            IEnvelope _locCollection = new Envelope();
            _locCollection.SetMaster(_dataset);
            return _locCollection;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Returns only institutes whose IST_STATUS is 1, sorted by name.
            string strOrderBy = @"SELECT * FROM SETUP_Institute where IST_STATUS = 1 
                              ORDER BY IST_NAME ASC";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, strOrderBy);
            IEnvelope _locCollection = new Envelope();
            _locCollection.SetMaster(_dataset);
            return _locCollection;
        }

        public string SelectInstituteIDbyName(string Name)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_Institute WHERE IST_NAME = " + ParameterName(_database, "IstName"));
            AddTextParameter(_database, _command, "IstName", Name);
            DataSet _dataset = _database.ExecuteDataSet(_command);

            // If several institutes share the name, the first row returned is used, and with no
            // ORDER BY the database decides which row that is. When no row matches, the method
            // returns null.
            if (_dataset.Tables[0].Rows.Count > 0)
            {
                return _dataset.Tables[0].Rows[0]["IST_ID"].ToString();
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
