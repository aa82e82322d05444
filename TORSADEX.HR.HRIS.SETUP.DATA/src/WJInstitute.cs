/*
 * Reads and writes institute records in SYS_SETUP_WJ_INSTITUTE, and can look up an institute's ID
 * by its exact name. Create, Update and Delete take a WJInstituteSchema from the envelope master,
 * while SelectByID expects the ID string. SelectAll reads from SETUP_INSTITUTE and SETUP_CITY
 * instead, shaping the rows into ID, name, country, city and enabled columns. Bound values go
 * through CreateCommand as string parameters.
 */
#region Using
using System;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
#endregion
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class WJInstitute : IDBWJInstitute, ICRUDOperations
    {
        #region ICRUDList Members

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
            WJInstituteSchema data = (WJInstituteSchema)_envelope.GetMaster();
            
            string sqlCommand = "INSERT INTO SYS_SETUP_WJ_INSTITUTE VALUES (";

            // Five values are bound as {0} to {4}. WJInstituteEnabled is appended as text through
            // its string conversion, and no company ID is written into this INSERT.
            sqlCommand += " {0}," +
                          " {1}," +
                          " {2}," +
                          " {3}," +
                          " {4}," +
                          "  " + data.WJInstituteEnabled + " )";

            Database db =
                DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.WJInstituteID, data.WJInstituteName, data.WJInstituteAddress, data.WJInstituteCity, data.WJInstituteCountry));

            return numRowsEffected;
        }

        public int Update(IEnvelope _envelope)
        {
            WJInstituteSchema data = (WJInstituteSchema)_envelope.GetMaster();
            
            string sqlCommand = "UPDATE SYS_SETUP_WJ_INSTITUTE SET ";

            // The enabled flag is not part of the update; only name, address, city and country
            // change, and the row is found by {4}, the institute ID.
            sqlCommand += " INS_NAME = {0}," +
                           " INS_ADDRESS = {1}," +
                           " INS_CITY = {2}," +
                           " INS_COUNTRY = {3}" +
                 " WHERE INS_ID = {4}";

            Database db =
                  DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.WJInstituteName, data.WJInstituteAddress, data.WJInstituteCity, data.WJInstituteCountry, data.WJInstituteID));

            return numRowsEffected;
        }

        public int Delete(IEnvelope _envelope)
        {
            // Unlike SelectByID, Delete reads a full schema and uses only its ID.
            WJInstituteSchema data = (WJInstituteSchema)_envelope.GetMaster();

            Database db =
                DatabaseFactory.CreateDatabase();

            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, "DELETE FROM SYS_SETUP_WJ_INSTITUTE WHERE INS_ID = {0}", data.WJInstituteID));

            return numRowsEffected;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _data = (string)_envelope.GetMaster();

            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CreateCommand(db, "SELECT * FROM SYS_SETUP_WJ_INSTITUTE WHERE INS_ID = {0}", _data.ToString()));

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            // The country column is the literal NULL. CITY comes from a correlated subquery on
            // SETUP_CITY and is NULL when no city matches, and ENAB carries CPY_ID. Callers read
            // these aliases, so renaming them changes the DataSet's column names.
            string sqlcmd = @"SELECT 
	                                SETUP_INSTITUTE.IST_ID IST_ID , 
	                                SETUP_INSTITUTE.IST_NAME IST_NAME, 
	                                NULL CONTURY,
	                                (
		                                SELECT CTY_TITLE 
		                                FROM SETUP_CITY 
		                                WHERE CTY_ID = SETUP_INSTITUTE.CTY_ID
	                                ) CITY, 
	                                SETUP_INSTITUTE.CPY_ID ENAB
                                FROM SETUP_INSTITUTE
                                ORDER BY IST_NAME ASC";
            DataSet ds =
                db.ExecuteDataSet(CommandType.Text, sqlcmd);

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        /// <summary>
        /// Exact-match lookup: returns the INS_ID of the first matching row as a string, or null
        /// when the name is not found. If several rows share the name, which one comes first
        /// depends on the database.
        /// </summary>
        public string SelectInstituteIDbyName(string Name)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CreateCommand(db, "SELECT * FROM SYS_SETUP_WJ_INSTITUTE WHERE INS_NAME = {0}", Name));
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["INS_ID"].ToString();
            }
            else
            {
                return null;
            }

        }

        #endregion

        /// <summary>
        /// Builds commands the same way as the other data classes: {i} becomes "p" + i under the
        /// provider's naming, each value is bound as a string, and a null value binds as an empty
        /// string.
        /// </summary>
        private static DbCommand CreateCommand(Database db, string sqlCommand, params string[] values)
        {
            object[] names = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = db.BuildParameterName("p" + i);
            }
            DbCommand command = db.GetSqlStringCommand(string.Format(sqlCommand, names));
            for (int i = 0; i < values.Length; i++)
            {
                db.AddInParameter(command, "p" + i, DbType.String, values[i] ?? string.Empty);
            }
            return command;
        }
    }
}
