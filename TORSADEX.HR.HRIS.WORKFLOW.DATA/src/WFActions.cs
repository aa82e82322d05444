/*
 * Stores and reads workflow action records in the SYS_SETUP_WF_ACTIONS table through the
 * Enterprise Library data block. Each write method takes a WFActionsSchema from the envelope's
 * master, builds a SQL text command by joining strings, and returns the number of rows affected.
 * Each read method runs a query and returns a new Envelope whose master is the resulting DataSet.
 * Calls share no state, and each one opens the database named as the default in configuration.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    class WFActions : IDBWFActions
    {
        /// <summary>
        /// Always throws, so callers cannot activate or deactivate actions through this class.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region Database Transactions
        /// <summary>
        /// The company column receives the current company ID appended without quotes.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            WFActionsSchema wfActionsSchema = (WFActionsSchema)_envelope.GetMaster();
            System.Text.StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO SYS_SETUP_WF_ACTIONS(WAC_ID, WAC_TITLE, CPY_ID) VALUES (");
            // Doubling each single quote keeps the value inside its quoted SQL literal, so O'Neil
            // becomes 'O''Neil'.
            strBuilder.Append(" '" + wfActionsSchema.WorkFlowActionID.Replace("'", "''") + "',");
            strBuilder.Append(" '" + wfActionsSchema.Title.Replace("'", "''") + "',");
            strBuilder.Append(Utilities.GetCurrentCompanyID() + ")");

            Database db = DatabaseFactory.CreateDatabase();
            // Returns the inserted row count, which is 1 when the insert succeeds.
            return db.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }

        /// <summary>
        /// Only the title is rewritten and the ID selects the row, so an unknown ID updates nothing
        /// and returns 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            WFActionsSchema wfActionsSchema = (WFActionsSchema)_envelope.GetMaster();
            System.Text.StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE SYS_SETUP_WF_ACTIONS SET ");
            strBuilder.Append(" WAC_TITLE = '" + wfActionsSchema.Title.Replace("'", "''") + "'");
            strBuilder.Append(" WHERE WAC_ID = '" + wfActionsSchema.WorkFlowActionID.Replace("'", "''") + "'");

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }

        /// <summary>
        /// Returns 0 when no row has the given ID.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            WFActionsSchema wfActionsSchema = (WFActionsSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYS_SETUP_WF_ACTIONS WHERE WAC_ID = '" + wfActionsSchema.WorkFlowActionID.Replace("'", "''") + "'");
        }

        /// <summary>
        /// The master of the returned envelope is a DataSet rather than a schema object, and its
        /// table is empty when the ID is not found.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            WFActionsSchema wfActionsSchema = (WFActionsSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_WF_ACTIONS WHERE WAC_ID = '" + wfActionsSchema.WorkFlowActionID.Replace("'", "''") + "' ");
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Rows are ordered by title.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_WF_ACTIONS ORDER BY WAC_TITLE ");
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }

        /// <summary>
        /// The filter matches exact title text, so renaming an action changes which of these lists
        /// show it; this list leaves out Return, Publish, Initiator and Post.
        /// </summary>
        public IEnvelope SelectActionsForESS()
        {
            string strSQL = "SELECT * FROM SYS_SETUP_WF_ACTIONS WHERE WAC_TITLE NOT IN('Return','Publish','Initiator','Post')";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }

        public IEnvelope SelectActionsForRecommenadtion()
        {
            // Excludes everything the self-service list excludes, and Submit as well.
            string strSQL = "SELECT * FROM SYS_SETUP_WF_ACTIONS WHERE WAC_TITLE NOT IN('Return','Publish','Initiator','Submit','Post')";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }

        public IEnvelope SelectActionsForAttendance()
        {
            // Unlike the other two lists, this one keeps Submit and Post but leaves out Accept.
            string strSQL = "SELECT * FROM SYS_SETUP_WF_ACTIONS WHERE WAC_TITLE NOT IN('Accept','Return','Publish','Initiator')";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        #endregion
    }
}
