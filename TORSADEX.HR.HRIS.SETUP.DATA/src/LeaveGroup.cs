/*
 * Stores leave groups in SETUP_LEAVEGROUP using SQL text built by concatenation. Each call runs
 * one statement, except Delete, which runs two. Create and Update take a LeaveGroupSchema master,
 * while Delete and SelectByID take the LVG_ID string as master. Select results are returned as a
 * DataSet in a new envelope's master. Activate and Deactivate throw NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class LeaveGroup : IDBLeaveGroup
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
            //	Create method implementation

            LeaveGroupSchema leaveGroupSchema = (LeaveGroupSchema)_envelope.GetMaster();
            // There is no column list, so the values must follow the table's column order: id,
            // code, title, then company id. The company id from Utilities.GetCurrentCompanyID is
            // appended without quotes.
            string QueryString = "INSERT INTO SETUP_LEAVEGROUP VALUES (";
            QueryString = QueryString + " '" + EscapeQuotes(leaveGroupSchema.LeaveGroupID) + "',";
            QueryString = QueryString + " '" + leaveGroupSchema.LeaveGroupCode.Replace("'", "''") + "',";
            QueryString = QueryString + " '" + leaveGroupSchema.LeaveGroupTitle.Replace("'", "''") + "',";
            QueryString = QueryString + Utilities.GetCurrentCompanyID() + ")";

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, QueryString);
        }

        public int Update(IEnvelope _envelope)
        {
            //	Update method implementation

            LeaveGroupSchema leaveGroupSchema = (LeaveGroupSchema)_envelope.GetMaster();
            // The row is found by LVG_ID, so the id and the company column keep their values. Only
            // the code and the title change.
            string QueryString = "UPDATE SETUP_LEAVEGROUP SET ";
            QueryString = QueryString + " LVG_CODE = '" + leaveGroupSchema.LeaveGroupCode.Replace("'", "''") + "',";
            QueryString = QueryString + " LVG_TITLE = '" + leaveGroupSchema.LeaveGroupTitle.Replace("'", "''") + "' ";
            QueryString = QueryString + " WHERE LVG_ID = '" + EscapeQuotes(leaveGroupSchema.LeaveGroupID) + "'";

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, QueryString);
        }

        public int Delete(IEnvelope _envelope)
        {
            //	Delete method implementation

            string leaveGroupID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            HRMSSynlogSchema hrms = (HRMSSynlogSchema)_envelope.GetDetail();
            // The gn_code row whose cd_scode equals HSL_spkname1 is deleted first, as its own
            // command. It stays deleted even if the leave group delete fails, and only the second
            // delete's row count is returned.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM gn_code Where cd_scode ='" + EscapeQuotes(hrms.HSL_spkname1) + "'");
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_LEAVEGROUP WHERE LVG_ID = '" + EscapeQuotes(leaveGroupID.ToString()) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            //	SelectByID method implementation

            string leaveGroupID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            // This returns zero rows when the id is not found.
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_LEAVEGROUP WHERE LVG_ID = '" + EscapeQuotes(leaveGroupID.ToString()) + "'");
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }


        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // _status has no effect, and every leave group is returned sorted by title.
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_LEAVEGROUP ORDER BY LVG_TITLE ASC");
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

  

        #endregion

        /// <summary>
        /// A null value becomes an empty string, and quotes are doubled. Example: a'b becomes a''b.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
