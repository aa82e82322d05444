#region File Header
/*
 * 
 * Project Name:	Mimelin.TORSADEX.HR.HRIS.SETUP.DATA
 * File Name:		HRMSSynclog.cs
 * 
 */
#endregion

#region Import Directives

using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// This Class handle the all functions regarding to Sync Log in Database
    /// </summary>
    partial class HRMSSynclog : IDBHRMSSynclog
    {
        /// <summary>
        /// This function handles the Deletion request of a Sync Log entry in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required Sync ID to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Delete(IEnvelope _envelope)
        {
            // The master object must be a string holding the sync id; any other type makes this
            // cast throw InvalidCastException before the database is touched.
            string _req_isyncid = (string)_envelope.GetMaster();                //Retreieving the Sync ID from Envelope

            Database _db = DatabaseFactory.CreateDatabase();
            // Single quotes in the id are doubled so the value stays inside the SQL literal, e.g.
            // ab'c is sent as 'ab''c'. The returned count is the number of HRMS_SYNCLOG rows
            // removed, so 0 means no row carried that id.
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM HRMS_SYNCLOG WHERE HSL_Isyncid = '" + _req_isyncid.Replace("'", "''") + "'");
        }


        /// <summary>
        /// This function handles the Detail request of a Sync Log entry in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required Sync ID to be passed</param>
        /// <returns>IEnvelope object containing the Sync Log entry required</returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Same string cast as Delete; the id is matched as a quoted literal against
            // HSL_Isyncid.
            string _req_syncid = (string)_envelope.GetMaster();                     //Retreieving the Sync ID from Envelope

            Database _db = DatabaseFactory.CreateDatabase();
            // Every column of the matching row comes back in the DataSet's first table; an unknown
            // id yields an empty table, not a null DataSet.
            DataSet _group_ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM HRMS_SYNCLOG WHERE HSL_Isyncid = '" + _req_syncid.Replace("'", "''") + "'");

            IEnvelope _group_envelope = new Envelope();
            // The whole DataSet becomes the master object, so callers read Tables[0] themselves.
            _group_envelope.SetMaster(_group_ds);

            return _group_envelope;
        }


        /// <summary>
        /// This function returns all Sync Log entries from Database 
        /// </summary>
        /// <param name="_status">Status that specifies the records to be selected (Active/Inactive)</param>
        /// <returns>IEnvelope object containing the all Sync Log entries</returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // The query has no WHERE clause, so every log row is loaded into one DataSet.
            DataSet _sync_ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM HRMS_SYNCLOG");

            IEnvelope _sync_envelope = new Envelope();
            _sync_envelope.SetMaster(_sync_ds);

            return _sync_envelope;
        }

        /// <summary>
        /// Finds a log row by HSL_sEmployee and returns its HSL_Isyncid as text, or null when none
        /// matches. When several rows match, the first row the database hands back wins, since the
        /// query has no ORDER BY.
        /// </summary>
        public string SelectTableSyncIDbyName(string Name)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // EscapeText doubles quotes, and a null Name becomes an empty string, so it then
            // matches rows whose HSL_sEmployee is an empty string.
            DataSet _sync_ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM HRMS_SYNCLOG WHERE HSL_sEmployee = '" + EscapeText(Name) + "'");

            if (_sync_ds.Tables[0].Rows.Count > 0)
            {
                return _sync_ds.Tables[0].Rows[0]["HSL_Isyncid"].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Proposes the next sync id as one more than the current maximum. Example: a largest
        /// HSL_Isyncid of 41 gives 42. On an empty table MAX returns NULL, NULL + 1 stays NULL, the
        /// scalar renders as an empty string, and the method returns 1.
        /// </summary>
        public int GetMaxSyncID()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            IEnvelope res = new Envelope();
            object obj = _db.ExecuteScalar(CommandType.Text, "SELECT MAX(HSL_Isyncid) + 1 AS HSL_Isyncid FROM HRMS_SYNCLOG");

            if (obj.ToString() == string.Empty || obj == null)
                return 1;
            else
                return int.Parse(obj.ToString());
        }

        /// <summary>
        /// Builds the pending verification queue: rows not yet synced (tag 0), not verified ('N'),
        /// with a table id of 500 or more and with change data present.
        /// </summary>
        public IEnvelope SelectSyncLogDetail()
        {
            string _sql_string = @"SELECT syncLog.HSL_Isyncid,syncLog.HSL_spkname1, syncLog.HSL_sEmployee, syncLog.HSL_saction, 
                            syncLog.HSL_Verify,syncLog.HSL_HRMSsyncMessage,
                            syncLog.HSL_syncTag, syncLog.HSL_Approve, syncLog.HSL_Reject,syncLog.HSL_CHANGEDATA,
                            syncLog.HSL_Itable_id,syncLog.EMP_ID,
                            syncLog.Ref_No,synclog.HSL_ScreenName,synclog.HSL_PendingTableName
                            FROM HRMS_SYNCLOG syncLog 
                            WHERE syncLog.HSL_syncTag = 0 AND HSL_Verify='N'  
                            AND syncLog.HSL_Itable_id >=500 AND HSL_CHANGEDATA IS NOT NULL";
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _sync_ds = _db.ExecuteDataSet(CommandType.Text, _sql_string);
            IEnvelope _sync_envelope = new Envelope();

            // Rewrites the one-letter action codes in place for display: E becomes Edit, A becomes
            // Add, D becomes Delete, and any other value stays as stored. The three checks are
            // independent, but a rewritten word never equals a later letter, so each row changes
            // at most once.
            for (int i = 0; i < _sync_ds.Tables[0].Rows.Count; i++)
            {
                if (_sync_ds.Tables[0].Rows[i]["HSL_saction"].ToString() == "E")
                {
                    _sync_ds.Tables[0].Rows[i]["HSL_saction"] = "Edit";
                }
                if (_sync_ds.Tables[0].Rows[i]["HSL_saction"].ToString() == "A")
                {
                    _sync_ds.Tables[0].Rows[i]["HSL_saction"] = "Add";
                }
                if (_sync_ds.Tables[0].Rows[i]["HSL_saction"].ToString() == "D")
                {
                    _sync_ds.Tables[0].Rows[i]["HSL_saction"] = "Delete";
                }
            }

            _sync_envelope.SetMaster(_sync_ds);
            return _sync_envelope;
        }

        /// <summary>
        /// Returns the same pending queue as SelectSyncLogDetail, narrowed by a caller condition
        /// and joined to each employee's latest placement.
        /// </summary>
        public IEnvelope SelectSyncLogDetailByCriteria(IEnvelope _evnelope)
        {
            // The master object is a raw SQL predicate placed verbatim after AND. It must be a
            // complete boolean expression and may use the aliases syncLog, EMP, PLAC, DPT and
            // DESIG, e.g. EMP.EMP_ID IN (1,2).
            string emp_ids = (string)_evnelope.GetMaster();                     //Retreieving the criteria from Envelope
            
            // The correlated subquery keeps only the placement with the highest PL_PERIOD per
            // employee, so each log row yields one row per latest placement. The inner joins drop
            // log rows whose EMP_ID has no employee or no placement.
            string _sql_string = @"SELECT syncLog.HSL_Isyncid,syncLog.HSL_spkname1, syncLog.HSL_sEmployee, syncLog.HSL_saction, 
                            syncLog.HSL_Verify,syncLog.HSL_HRMSsyncMessage,
                            syncLog.HSL_syncTag, syncLog.HSL_Approve, syncLog.HSL_Reject,syncLog.HSL_CHANGEDATA,
                            syncLog.HSL_Itable_id,syncLog.EMP_ID,
                            syncLog.Ref_No,synclog.HSL_ScreenName,synclog.HSL_PendingTableName
                            FROM HRMS_SYNCLOG syncLog 
                            INNER JOIN SETUP_EMPLOYEE EMP ON synclog.EMP_ID=EMP.EMP_ID
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC  ON EMP.EMP_ID = PLAC.EMP_ID
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT=DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DESIG ON PLAC.PL_DESIGNATION=DESIG.DSG_ID
                            WHERE syncLog.HSL_syncTag = 0 AND HSL_Verify='N'  
                            AND syncLog.HSL_Itable_id >=500 AND HSL_CHANGEDATA IS NOT NULL AND " + emp_ids +
                            @"
                            AND  PLAC.PL_PERIOD = ( 
                            SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT EMPPLAC WHERE EMPPLAC.EMP_ID=PLAC.EMP_ID)";

            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _sync_ds = _db.ExecuteDataSet(CommandType.Text, _sql_string);
            IEnvelope _sync_envelope = new Envelope();
            // Adds a text column "Action By" that this method never fills, so every row holds
            // DBNull there.
            _sync_ds.Tables[0].Columns.Add("Action By");
            for (int i = 0; i < _sync_ds.Tables[0].Rows.Count; i++)
            {
                if (_sync_ds.Tables[0].Rows[i]["HSL_saction"].ToString() == "E")
                {
                    _sync_ds.Tables[0].Rows[i]["HSL_saction"] = "Edit";
                }
                if (_sync_ds.Tables[0].Rows[i]["HSL_saction"].ToString() == "A")
                {
                    _sync_ds.Tables[0].Rows[i]["HSL_saction"] = "Add";
                }
                if (_sync_ds.Tables[0].Rows[i]["HSL_saction"].ToString() == "D")
                {
                    _sync_ds.Tables[0].Rows[i]["HSL_saction"] = "Delete";
                }
            }

            _sync_envelope.SetMaster(_sync_ds);
            return _sync_envelope;
        }

        /// <summary>
        /// Writes only the approve, reject and verify flags of one log row, matching the id as a
        /// quoted literal, and returns the affected row count.
        /// </summary>
        public int UpdateHrmsLog(IEnvelope _envelope)
        {
            HRMSSynlogSchema _synLogSchema=(HRMSSynlogSchema)_envelope.GetMaster();
            string _sql_string = "UPDATE HRMS_SYNCLOG SET ";
            _sql_string += " HSL_Approve = '" + EscapeText(_synLogSchema.HSL_Approve) + "',";
            _sql_string += " HSL_Reject = '" + EscapeText(_synLogSchema.HSL_Reject) + "',";
            _sql_string += " HSL_Verify = '" + EscapeText(_synLogSchema.HSL_Verify) + "'";
            _sql_string += " WHERE HSL_Isyncid ='" + EscapeText(_synLogSchema.HSL_Isyncid) + "'";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }

        /// <summary>
        /// Unlike UpdateHrmsLog, this also writes the table id, sync tag and sync message of the
        /// log row.
        /// </summary>
        public int UpdateSyncLog(IEnvelope _envelope)
        {
            HRMSSynlogSchema _synLogSchema = (HRMSSynlogSchema)_envelope.GetMaster();                        //Retreieving the Sync Log Detail from Envelope

            string _sql_string = "UPDATE HRMS_SYNCLOG SET ";
            _sql_string += " HSL_Approve = '" + EscapeText(_synLogSchema.HSL_Approve) + "',";
            _sql_string += " HSL_Reject = '" + EscapeText(_synLogSchema.HSL_Reject) + "',";
            // HSL_Itable_id is concatenated without quotes, so it is sent as a numeric literal.
            _sql_string += " HSL_Itable_id = " + _synLogSchema.HSL_Itable_id + ",";
            _sql_string += " HSL_HRMSsyncTag = '" + EscapeText(_synLogSchema.HSL_HRMSsyncTag) + "',";
            _sql_string += " HSL_HRMSsyncMessage = '" + EscapeText(_synLogSchema.HSL_HRMSsyncMessage) + "',";
            _sql_string += " HSL_Verify = '" + EscapeText(_synLogSchema.HSL_Verify) + "'";

            // The sync id is also unquoted here, so it must render as a number; UpdateHrmsLog
            // quotes the same column instead.
            _sql_string += " WHERE HSL_Isyncid =" + _synLogSchema.HSL_Isyncid;

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }

        /// <summary>
        /// Returns the text of a value with its quotes doubled for use inside a SQL string literal
        /// </summary>
        private static string EscapeText(object _value)
        {
            // Convert.ToString turns null into an empty string, so null schema fields are written
            // as ''.
            return Convert.ToString(_value).Replace("'", "''");
        }
    }
}
