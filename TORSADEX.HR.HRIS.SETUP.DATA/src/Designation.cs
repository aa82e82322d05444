/*
 * Data access for designations in SETUP_DESIGNATION, implementing both IDBDesignation and
 * ICRUDOperations. Create and Update read a DesignationSchema from the envelope's master and build
 * literal SQL with single quotes doubled. Delete and SelectByID expect the master to be the ID
 * string. Delete also reads an HRMSSynlogSchema from the detail to clear a gn_code row before the
 * designation row.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class Designation : IDBDesignation, ICRUDOperations
    {
        #region ICRUDOperations Members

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
            Database _database = null;

            DesignationSchema _schema = (DesignationSchema)_envelope.GetMaster();

            // There is no column list, so ID, code and title, then company ID, must follow the
            // table's column order. A null DesignationID is first turned into an empty string,
            // giving ''.
            string sqlcommand = "INSERT INTO SETUP_DESIGNATION VALUES (";
            sqlcommand = sqlcommand + " '" + (_schema.DesignationID ?? string.Empty).Replace("'", "''") + "',";
            sqlcommand = sqlcommand + " '" + _schema.DesignationCode.Replace("'", "''") + "',";
            sqlcommand = sqlcommand + " '" + _schema.DesignationTitle.Replace("'", "''") + "',";
            sqlcommand += Utilities.GetCurrentCompanyID() + ")";

            _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        public int Update(IEnvelope _envelope)
        {
            Database _database = null;

            DesignationSchema _schema = (DesignationSchema)_envelope.GetMaster();

            string sqlcommand = "UPDATE SETUP_DESIGNATION SET ";
            sqlcommand = sqlcommand + " DSG_CODE = '" + _schema.DesignationCode.Replace("'", "''") + "',";
            sqlcommand += " DSG_TITLE = '" + _schema.DesignationTitle.Replace("'", "''") + "' ";
            // Only code and title change. The row is found by DSG_ID, and a null ID matches the
            // row stored with an empty-string ID.
            sqlcommand += " WHERE DSG_ID = '" + (_schema.DesignationID ?? string.Empty).Replace("'", "''") + "'";

            _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        public int Delete(IEnvelope _envelope)
        {
            Database _database = null;
            string _id = (string)_envelope.GetMaster();
            _database = DatabaseFactory.CreateDatabase();
            HRMSSynlogSchema _schemaSynlog = (HRMSSynlogSchema)_envelope.GetDetail();
            
            // The gn_code row whose cd_scode equals HSL_spkname1 (an empty string when null) is
            // removed first and its count discarded, so the returned value counts only the
            // SETUP_DESIGNATION delete.
            _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM gn_code Where cd_scode ='" + (_schemaSynlog.HSL_spkname1 ?? string.Empty).Replace("'", "''") + "'");

            string sqlcommand = "DELETE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + _id.ToString().Replace("'", "''") + "'";

            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = null;
            string _id = (string)_envelope.GetMaster();

            _database = DatabaseFactory.CreateDatabase();
            // The master is the raw ID string, quoted with any single quotes doubled; a schema
            // object in the master fails the cast above.
            string sqlcommand = "SELECT * FROM SETUP_DESIGNATION WHERE DSG_ID = '" + _id.ToString().Replace("'", "''") + "'";
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, sqlcommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = null;
            _database = DatabaseFactory.CreateDatabase();
            // Rows are ordered by title, and _status is not used.
            string sqlcommand = "SELECT * FROM SETUP_DESIGNATION ORDER BY DSG_TITLE ASC";
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, sqlcommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }
        #endregion
    }
}
