/*
 * Keeps the links between workflow stages and actions in SETUP_WF_STAGEACTIONS, one row per stage
 * and action pair, tagged with the current company. Create, Update, Delete and SelectByID read the
 * stage and action IDs from the WFStageActionSchema master of the envelope, open the default
 * database and each run one parameterized command. The selects wrap their DataSet as the master of
 * a new Envelope. SelectByWFStageID takes the stage ID directly and adds each action's title and
 * description from the system action table. No state is shared between calls.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    /// <summary>
    /// Activation is not supported here, because Activate and Deactivate always throw
    /// NotSupportedException.
    /// </summary>
    internal class WFStageActions : IDBWFStageActions
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            WFStageActionSchema mas = (WFStageActionSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder sb = new StringBuilder();

            sb.Append("INSERT INTO SETUP_WF_STAGEACTIONS(WSG_ID, WAC_ID, CPY_ID) VALUES (");
            sb.Append(" " + db.BuildParameterName("WSG_ID") + ",");
            sb.Append(" " + db.BuildParameterName("WAC_ID") + ",");
            // The company ID is written into the SQL text as a literal, so the row is tagged with
            // whichever company Utilities reports at call time.
            sb.Append(Utilities.GetCurrentCompanyID() + ")");

            DbCommand cmd = db.GetSqlStringCommand(sb.ToString());
            // A null stage or action ID is stored as an empty string rather than NULL.
            db.AddInParameter(cmd, "WSG_ID", DbType.String, mas.WFStageID ?? string.Empty);
            db.AddInParameter(cmd, "WAC_ID", DbType.String, mas.WorkFlowActionID ?? string.Empty);

            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Matches on WSG_ID and WAC_ID, so only that action row of the stage is touched; the
        /// stage's other actions stay as they were.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            WFStageActionSchema mas = (WFStageActionSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder sb = new StringBuilder();

            sb.Append("UPDATE SETUP_WF_STAGEACTIONS SET ");
            sb.Append(" WAC_ID = " + db.BuildParameterName("WAC_ID"));
            // The WAC_ID placeholder appears twice but is added once, so the value written and the
            // value matched are the same WorkFlowActionID.
            sb.Append(" WHERE WSG_ID = " + db.BuildParameterName("WSG_ID") + " AND WAC_ID = " + db.BuildParameterName("WAC_ID"));

            DbCommand cmd = db.GetSqlStringCommand(sb.ToString());
            db.AddInParameter(cmd, "WAC_ID", DbType.String, mas.WorkFlowActionID ?? string.Empty);
            db.AddInParameter(cmd, "WSG_ID", DbType.String, mas.WFStageID ?? string.Empty);

            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            WFStageActionSchema mas = (WFStageActionSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            // WAC_ID is not in the filter, so every action linked to the stage is removed at once,
            // not a single link.
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID = " + db.BuildParameterName("WSG_ID"));
            db.AddInParameter(cmd, "WSG_ID", DbType.String, mas.WFStageID ?? string.Empty);

            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            WFStageActionSchema mas = (WFStageActionSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            // Returns every action link of the stage without titles; SelectByWFStageID gives the
            // same rows joined to their action details.
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID = " + db.BuildParameterName("WSG_ID"));
            db.AddInParameter(cmd, "WSG_ID", DbType.String, mas.WFStageID ?? string.Empty);

            DataSet ds = db.ExecuteDataSet(cmd);

            IEnvelope predecessor = new Envelope();
            predecessor.SetMaster(ds);

            return predecessor;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGEACTIONS");

            IEnvelope predecessor = new Envelope();
            predecessor.SetMaster(ds);

            return predecessor;
        }

        #endregion

        public IEnvelope SelectByWFStageID(string _wsg_ID)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // The inner join leaves out links whose WAC_ID has no row in SYS_SETUP_WF_ACTIONS, and
            // only the four listed columns come back.
            DbCommand cmd = db.GetSqlStringCommand(@"SELECT WSA.WSG_ID, WSA.WAC_ID, WAC.WAC_TITLE,WAC.WAC_DESCRIPTION FROM SETUP_WF_STAGEACTIONS WSA
                                                                    INNER JOIN SYS_SETUP_WF_ACTIONS WAC
                                                                    ON WSA.WAC_ID = WAC.WAC_ID
                                                                    WHERE WSA.WSG_ID =" + db.BuildParameterName("WSG_ID"));
            // A null stage ID is sent as an empty string, which matches only rows stored with an
            // empty WSG_ID.
            db.AddInParameter(cmd, "WSG_ID", DbType.String, _wsg_ID ?? string.Empty);

            DataSet ds = db.ExecuteDataSet(cmd);

            IEnvelope predecessor = new Envelope();
            predecessor.SetMaster(ds);

            return predecessor;
        }
    }
}
