/*
 * Data access for the employee-group rows of an alert configuration, keyed by alert ID and a
 * per-alert ALCG_SEQNO. Create and Update share AddParameters for the alert ID, group ID and
 * for-value, and write the sequence number (and, for Create, the company ID) into the SQL text.
 * Both delete entry points funnel into DeleteByAlert, which clears every group row of one alert.
 * Reads return a DataSet in the master of a new envelope, and SelectMaxSeqNo gives the highest
 * sequence number an alert already has.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Employee groups an alert goes to (SETUP_ALERT_CONFIG_GROUP), numbered per alert like the
    /// employee rows of AlertConfigEmployeeDetail.
    /// </summary>
    internal class AlertConfigGroupDetail : IDBAlertConfigGroupDetail
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            AlertConfigGroupDetailSchema _schema = (AlertConfigGroupDetailSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "INSERT INTO SETUP_ALERT_CONFIG_GROUP(ALC_ID,ALCG_SEQNO,EMPGRM_ID,ALC_GROUP_FOR,CPY_ID) VALUES (";
            // SequenceNO and the company ID are concatenated unquoted, so they must render as
            // numbers; only the three text values are bound as parameters.
            _query += _database.BuildParameterName("ALC_ID") + "," + _schema.SequenceNO + ",";
            _query += _database.BuildParameterName("EMPGRM_ID") + "," + _database.BuildParameterName("ALC_GROUP_FOR") + ",";
            _query += Utilities.GetCurrentCompanyID() + ")";
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddParameters(_database, _command, _schema);
            return _database.ExecuteNonQuery(_command);
        }

        public int Update(IEnvelope _envelope)
        {
            AlertConfigGroupDetailSchema _schema = (AlertConfigGroupDetailSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE SETUP_ALERT_CONFIG_GROUP SET EMPGRM_ID = " + _database.BuildParameterName("EMPGRM_ID") + ",";
            _query += " ALC_GROUP_FOR = " + _database.BuildParameterName("ALC_GROUP_FOR");
            // The WHERE clause picks one row by alert and sequence; neither the alert ID nor the
            // sequence number is changed by the update.
            _query += " WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID") + " AND ALCG_SEQNO = " + _schema.SequenceNO;
            DbCommand _command = _database.GetSqlStringCommand(_query);
            AddParameters(_database, _command, _schema);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Deletes every group row of the master's alert.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            // The schema is taken from the master and only its AlertID is used, so the sequence
            // number and group values in it have no effect.
            return DeleteByAlert(((AlertConfigGroupDetailSchema)_envelope.GetMaster()).AlertID);
        }

        /// <summary>
        /// As Delete, with the schema carried in the detail.
        /// </summary>
        public int DeleteById(IEnvelope _envelope)
        {
            return DeleteByAlert(((AlertConfigGroupDetailSchema)_envelope.GetDetail()).AlertID);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            AlertConfigGroupDetailSchema _schema = (AlertConfigGroupDetailSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Returns every group row of the alert whose ALC_GROUP_FOR equals the schema's
            // GroupFor. Unlike the employee table's SelectByID, no group-ID filter is applied.
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_ALERT_CONFIG_GROUP WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID")
                + " AND ALC_GROUP_FOR = " + _database.BuildParameterName("ALC_GROUP_FOR"));
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _schema.AlertID);
            _database.AddInParameter(_command, "ALC_GROUP_FOR", DbType.String, _schema.GroupFor);
            IEnvelope _response = new Envelope();
            _response.SetMaster(_database.ExecuteDataSet(_command));
            return _response;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _response = new Envelope();
            // Reads the whole table with no company or status filter; _status is not used.
            _response.SetMaster(_database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_ALERT_CONFIG_GROUP"));
            return _response;
        }

        public int SelectMaxSeqNo(string _id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT Max(ALCG_SEQNO) AS MAXSEQUENCE FROM SETUP_ALERT_CONFIG_GROUP WHERE ALC_ID=" + _database.BuildParameterName("ALC_ID"));
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _id ?? string.Empty);
            Object _result = _database.ExecuteScalar(_command);
            // Guards against both null and DBNull. An alert with group rows numbered 1 and 4 gives
            // 4, and an alert with none gives 0 because MAX over no rows is NULL.
            return _result != null && _result != DBNull.Value ? Convert.ToInt32(_result) : 0;
        }

        #endregion

        /// <summary>
        /// Filters on ALC_ID only, so all of the alert's group rows go in one statement. The return
        /// value is how many were removed, 0 when the alert had none.
        /// </summary>
        private static int DeleteByAlert(string _alertId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_ALERT_CONFIG_GROUP WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID"));
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _alertId);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Create and Update both call this, so the two statements bind the same three named values
        /// from the schema. The sequence number is not among them because both callers write it
        /// into the SQL text.
        /// </summary>
        private static void AddParameters(Database _database, DbCommand _command, AlertConfigGroupDetailSchema _schema)
        {
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _schema.AlertID);
            _database.AddInParameter(_command, "EMPGRM_ID", DbType.String, _schema.EmpGroupID);
            _database.AddInParameter(_command, "ALC_GROUP_FOR", DbType.String, _schema.GroupFor);
        }
    }
}
