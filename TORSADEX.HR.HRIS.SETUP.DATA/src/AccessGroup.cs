/*
 * Reads and writes access groups in SETUP_ACCESSGROUP by building SQL text and running it through
 * an Enterprise Library Database from DatabaseFactory. Create and Update take an AccessGroupSchema
 * from the envelope's master. Delete and SelectByID take the group ID string as the master, and
 * Delete also takes an HRMSSynlogSchema as the detail.
 */
#region NameSpaces used

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class AccessGroup : IDBAccessGroup
    {

        #region IDBAccessGroup Members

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
            AccessGroupSchema _item = (AccessGroupSchema)_envelope.GetMaster();

            // The insert lists no columns, so the values must follow the table's column order: ID,
            // code, title, then the current company ID, unquoted.
            string _strQuery = "INSERT INTO SETUP_ACCESSGROUP VALUES (";
            _strQuery = _strQuery + " '" + EscapeSql(_item.AccessGroupID) + "',";
            // Code and title call Replace directly, so a null one throws NullReferenceException,
            // while a null ID goes through EscapeSql and ends up as ''.
            _strQuery = _strQuery + " '" + _item.AccessGroupCode.Replace("'", "''") + "',";
            _strQuery = _strQuery + " '" + _item.AccessGroupTitle.Replace("'", "''") + "',";
            _strQuery = _strQuery + Utilities.GetCurrentCompanyID() + ")";

            Database _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
        }

        public int Update(IEnvelope _envelope)
        {
            AccessGroupSchema _item = (AccessGroupSchema)_envelope.GetMaster();

            string _strQuery = "UPDATE SETUP_ACCESSGROUP SET ";
            _strQuery = _strQuery + " ACG_CODE = '" + _item.AccessGroupCode.Replace("'", "''") + "',";
            _strQuery = _strQuery + " ACG_TITLE = '" + _item.AccessGroupTitle.Replace("'", "''") + "' ";
            _strQuery = _strQuery + " WHERE ACG_ID = '" + EscapeSql(_item.AccessGroupID) + "'";

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
        }

        public int Delete(IEnvelope _envelope)
        {
            string _strCode = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            HRMSSynlogSchema _hrmsSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

            // The gn_code row named by the log's HSL_spkname1 is deleted first in a separate
            // statement. The returned count covers only SETUP_ACCESSGROUP rows, so 0 can come back
            // after a gn_code row was removed.
            _database.ExecuteNonQuery(CommandType.Text, ("DELETE FROM gn_code Where cd_scode ='" + EscapeSql(_hrmsSynlogSchema.HSL_spkname1) + "'"));
            return _database.ExecuteNonQuery(CommandType.Text, ("DELETE FROM SETUP_ACCESSGROUP WHERE ACG_ID = '" + EscapeSql(_strCode) + "'"));
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _strCode = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text,
                ("SELECT * FROM SETUP_ACCESSGROUP WHERE ACG_ID = '" + EscapeSql(_strCode) + "'"));

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, ("SELECT * FROM SETUP_ACCESSGROUP ORDER BY ACG_TITLE ASC"));

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil inside a quoted literal. Null stays
        /// null, and concatenating null adds nothing.
        /// </summary>
        private static string EscapeSql(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
    }
}
