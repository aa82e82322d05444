/*
 * Data access for the employee rows of an alert configuration, held in SETUP_ALERT_CONFIG_EMPLOYEE
 * and keyed by alert ID plus a per-alert sequence number. Each method casts the envelope's master
 * (or its detail, for DeleteById) to AlertConfigEmployeeDetailSchema. It then builds SQL with
 * provider-specific parameter names from the Enterprise Library Database object and runs it. Reads
 * return a DataSet placed in a new envelope's master. SelectMaxSeqNo reports the highest sequence
 * number an alert already uses, or 0 when it has none.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class AlertConfigEmployeeDetail : IDBAlertConfigEmployeeDetail
    {
        #region IDBRecord Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        #endregion
        #region ICRUDOperations Members
        /// <summary>
        /// Create  Alert Configuration
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            // Alert ID, employee ID, group ID and the for-value are bound as parameters. The
            // sequence number, the recipient flag and the company ID are written into the SQL text
            // unquoted, so each must render through ToString as a literal the column accepts.
            AlertConfigEmployeeDetailSchema _schema = (AlertConfigEmployeeDetailSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "INSERT INTO SETUP_ALERT_CONFIG_EMPLOYEE(ALC_ID,ALCE_SEQNO,EMP_ID, ";
            _query += "EMPGRM_ID,ALC_EMPLOYEE_FOR,ALC_IMP_AS_RECIPIENT,CPY_ID) VALUES (";
            _query += " " + _database.BuildParameterName("ALC_ID") + ",";
            // SequenceNO goes in as its plain text form with no quotes, so a value of 3 becomes
            // the literal 3 in the VALUES list.
            _query += " " + _schema.SequenceNO + ",";
            _query += " " + _database.BuildParameterName("EMP_ID") + ",";
            _query += " " + _database.BuildParameterName("EMPGRM_ID") + ",";
            _query += " " + _database.BuildParameterName("ALC_EMPLOYEE_FOR") + ",";
            _query += " " + _schema.MarkImplementAsRecipeint + ",";
            _query += "" + Utilities.GetCurrentCompanyID() + ")";

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // Parameters are added in the same order as their placeholders appear in the
            // statement. This matters for providers such as OLE DB that bind by position rather
            // than by name.
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _schema.AlertID);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, Convert.ToString(_schema.EmployeeID));
            _database.AddInParameter(_command, "EMPGRM_ID", DbType.String, Convert.ToString(_schema.EmpGroupID));
            _database.AddInParameter(_command, "ALC_EMPLOYEE_FOR", DbType.String, _schema.EmpLoyeeFor);
            return _database.ExecuteNonQuery(_command);
}
        /// <summary>
        /// Update  Alert Configuration
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            AlertConfigEmployeeDetailSchema _schema = (AlertConfigEmployeeDetailSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "UPDATE SETUP_ALERT_CONFIG_EMPLOYEE SET ";
            _query += " EMP_ID = " + _database.BuildParameterName("EMP_ID") + "," ;
            _query += " EMPGRM_ID = " + _database.BuildParameterName("EMPGRM_ID") + "," ;
            _query += " ALC_EMPLOYEE_FOR = " + _database.BuildParameterName("ALC_EMPLOYEE_FOR") + "," ;
            _query += " ALC_IMP_AS_RECIPIENT = " + _schema.MarkImplementAsRecipeint + "";
            // Only the row for this alert at this sequence number is changed; ALC_ID and
            // ALCE_SEQNO themselves are not updated by this statement.
            _query += " WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID") + " AND ALCE_SEQNO = " + _schema.SequenceNO + "";

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // Parameters are added in placeholder order again: the three SET values first, then
            // ALC_ID for the WHERE clause.
            _database.AddInParameter(_command, "EMP_ID", DbType.String, Convert.ToString(_schema.EmployeeID));
            _database.AddInParameter(_command, "EMPGRM_ID", DbType.String, Convert.ToString(_schema.EmpGroupID));
            _database.AddInParameter(_command, "ALC_EMPLOYEE_FOR", DbType.String, _schema.EmpLoyeeFor);
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _schema.AlertID);
            return _database.ExecuteNonQuery(_command);
        }
        /// <summary>
        /// Delete  Alert Configuration
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            AlertConfigEmployeeDetailSchema _schema = (AlertConfigEmployeeDetailSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // The filter is on ALC_ID alone, so every employee row of the alert is removed
            // whatever its sequence number; an alert with rows 1 to 3 loses all three.
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_ALERT_CONFIG_EMPLOYEE WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID"));
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _schema.AlertID.ToString());
            return _database.ExecuteNonQuery(_command);
        }
        /// <summary>
        /// Delete  Alert Configuration by ID
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int DeleteById(IEnvelope _envelope)
        {
            // Same statement as Delete, but the schema is read from the envelope's detail slot, so
            // a caller whose master holds something else can still clear an alert's employee rows.
            AlertConfigEmployeeDetailSchema _schema = (AlertConfigEmployeeDetailSchema)_envelope.GetDetail();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_ALERT_CONFIG_EMPLOYEE WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID"));
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _schema.AlertID.ToString());
            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            AlertConfigEmployeeDetailSchema _schema = (AlertConfigEmployeeDetailSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _query = "";

            // Both branches build the same text, so the provider check does not change the query
            // that runs.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Only rows with no group ID are returned. On Oracle an empty string is stored as
                // NULL, so IS NULL is the test that matches there, while the ='' test covers
                // databases that keep empty strings distinct.
                _query = @"SELECT * FROM SETUP_ALERT_CONFIG_EMPLOYEE 
                             WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID") + " AND ALC_EMPLOYEE_FOR=" + _database.BuildParameterName("ALC_EMPLOYEE_FOR") + @" 
                             AND (EMPGRM_ID IS NULL OR EMPGRM_ID='')";
            }
            else
            {
                _query = @"SELECT * FROM SETUP_ALERT_CONFIG_EMPLOYEE 
                             WHERE ALC_ID = " + _database.BuildParameterName("ALC_ID") + " AND ALC_EMPLOYEE_FOR=" + _database.BuildParameterName("ALC_EMPLOYEE_FOR") + @" 
                             AND (EMPGRM_ID IS NULL OR EMPGRM_ID='')";
            }

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _schema.AlertID);
            _database.AddInParameter(_command, "ALC_EMPLOYEE_FOR", DbType.String, _schema.EmpLoyeeFor);
            DataSet _dataSet = _database.ExecuteDataSet(_command);
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// Select All Data
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // There is no filter on status, company or alert: every row of the table is returned,
            // and _status is not used.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_ALERT_CONFIG_EMPLOYEE");
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }

        public int SelectMaxSeqNo(string _id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT Max(ALCE_SEQNO) AS MAXSEQUENCE FROM SETUP_ALERT_CONFIG_EMPLOYEE WHERE ALC_ID=" + _database.BuildParameterName("ALC_ID"));
            // A null ID is sent as an empty string, so the query still runs. It matches only rows
            // whose ALC_ID equals that empty value, and on Oracle, where the empty string becomes
            // NULL, it matches none.
            _database.AddInParameter(_command, "ALC_ID", DbType.String, _id ?? string.Empty);
            Object _result = _database.ExecuteScalar(_command);

            // MAX over no matching rows yields SQL NULL, which arrives as DBNull.Value. An alert
            // with rows numbered 1, 2 and 5 returns 5; one with no rows returns 0.
            if (_result != DBNull.Value)
            {
                return Convert.ToInt32(_result);
            }
            else
            {
                return 0;
            }
        }
        #endregion
    }
}
