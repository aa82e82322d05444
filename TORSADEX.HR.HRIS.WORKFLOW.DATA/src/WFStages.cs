/*
 * Stores and reads workflow stages in SETUP_WF_STAGES, where each stage of a workflow (WF_ID) has
 * its own WSG_ID and a WSG_SEQUENCENO giving its place in that workflow, plus actor, criteria and
 * actor-modify settings. All SQL here is built as text, with string values quoted and numbers
 * written bare, and run through a Database from DatabaseFactory. Write methods return the affected
 * count; reads wrap the DataSet as the master of a new Envelope. SelectModifiableActors also reads
 * the per-request actor rows of SETUP_WF_MODIFY_ACTOR for a stage.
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
    class WFStages:IDBWFStages
    {
        /// <summary>
        /// Neither activation nor deactivation applies to stages; both throw NotSupportedException.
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
        /// Inserts one stage and returns the affected count. Actors, AddCriteria and ActorModify
        /// are written unquoted as their ToString text, and the value of
        /// Utilities.GetCurrentCompanyID() fills CPY_ID as the last item.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            WFStagesSchema wfStagesSchema = (WFStagesSchema)_envelope.GetMaster();
            System.Text.StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO SETUP_WF_STAGES(WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_DESCRIPTION\r\n");
            strBuilder.Append("                            ,WSG_ACTORS,WSG_MORE_CRITERIA,WSG_ACTOR_MODIFY ,CPY_ID) VALUES (");
            strBuilder.Append(" '" + wfStagesSchema.WFStageID + "',");
            strBuilder.Append(" '" + wfStagesSchema.WorkFlowID.Replace("'", "''") + "',");
            strBuilder.Append(wfStagesSchema.SequenceNo + ",");
            // An empty Title is stored as NULL rather than ''. A null Title is not equal to
            // string.Empty, so it reaches Replace and throws NullReferenceException, as a null
            // WorkFlowID or Description does on the neighbouring lines.
            strBuilder.Append(wfStagesSchema.Title == string.Empty ? "NULL," : " '" + wfStagesSchema.Title.Replace("'", "''") + "',");
            strBuilder.Append(" '" + wfStagesSchema.Description.Replace("'", "''") + "',");
            strBuilder.Append(" " + wfStagesSchema.Actors + ",");
            strBuilder.Append(" " + wfStagesSchema.AddCriteria + ",");
            strBuilder.Append(" " + wfStagesSchema.ActorModify + ",");
            strBuilder.Append(Utilities.GetCurrentCompanyID() + ")");

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }

        /// <summary>
        /// Rewrites every column of the stage found by WSG_ID except CPY_ID. Unlike Create, an
        /// empty Title is written as '' rather than NULL.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            WFStagesSchema wfStagesSchema = (WFStagesSchema)_envelope.GetMaster();
            System.Text.StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE SETUP_WF_STAGES SET ");
            strBuilder.Append(" WF_ID = '" + wfStagesSchema.WorkFlowID.Replace("'", "''") + "',");
            strBuilder.Append(" WSG_SEQUENCENO = " + wfStagesSchema.SequenceNo + ", ");
            strBuilder.Append(" WSG_TITLE = '" + wfStagesSchema.Title.Replace("'", "''") + "',");
            strBuilder.Append(" WSG_DESCRIPTION = '" + wfStagesSchema.Description.Replace("'", "''") + "',");
            strBuilder.Append(" WSG_ACTORS = " + wfStagesSchema.Actors + ",");
            strBuilder.Append(" WSG_MORE_CRITERIA = " + wfStagesSchema.AddCriteria + ",");
            strBuilder.Append(" WSG_ACTOR_MODIFY = " + wfStagesSchema.ActorModify);
            strBuilder.Append(" WHERE WSG_ID = '" + wfStagesSchema.WFStageID + "'");

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }

        public int Delete(IEnvelope _envelope)
        {
            WFStagesSchema wfStagesSchema = (WFStagesSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_WF_STAGES WHERE WSG_ID = '" + wfStagesSchema.WFStageID + "'");
        }

        /// <summary>
        /// Returns the stage row with this WSG_ID, or an empty table when there is none.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            WFStagesSchema wfStagesSchema = (WFStagesSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGES WHERE WSG_ID = '" + wfStagesSchema.WFStageID + "' ");
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        /// <summary>
        /// Returns all stages of one workflow ordered by WSG_SEQUENCENO, so the first row is the
        /// earliest stage.
        /// </summary>
        public IEnvelope SelectByWFID(IEnvelope _envelope)
        {
            WFStagesSchema wfStagesSchema = (WFStagesSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGES WHERE WF_ID = '" + wfStagesSchema.WorkFlowID.Replace("'", "''") + "' ORDER BY WSG_SEQUENCENO");
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        /// <summary>
        /// Returns every stage of every workflow and company, in no set order; the status argument
        /// is not used.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGES");
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        /// <summary>
        /// Finds the stage at one position of a workflow. A null _wf_ID adds nothing to the
        /// concatenated text, so the query compares WF_ID with ''.
        /// </summary>
        public IEnvelope SelectByWFAndSeqNo(string _wf_ID, int _seqNo)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGES WSG WHERE WSG.WF_ID = '" + (_wf_ID == null ? null : _wf_ID.Replace("'", "''")) + "' AND WSG.WSG_SEQUENCENO = " + _seqNo);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        /// <summary>
        /// Does the same lookup as SelectByWFAndSeqNo but takes the stage number as a string.
        /// Convert.ToInt32 turns "2" into 2 and null into 0, and throws FormatException for text
        /// that is not a number.
        /// </summary>
        public IEnvelope SelectActorModifiableStage(string _wfId, string _stageNo)
        {
            string strCmd = @"SELECT * 
                            FROM SETUP_WF_STAGES STG
                            WHERE STG.WF_ID='" + (_wfId == null ? null : _wfId.Replace("'", "''")) + @"' AND 
                            STG.WSG_SEQUENCENO= " + Convert.ToInt32(_stageNo);
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strCmd);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        /// <summary>
        /// Lists the actors set for one stage of one request, identified by template id and
        /// template sequence number. It returns contact columns and an EMPFULLNAME built from code,
        /// first name and last name by GlobalVariableClass.CancatenateString.
        /// </summary>
        public IEnvelope SelectModifiableActors(string _wsgId, string _tmpId, string _tmpSeqNo)
        {
            // With the left join, an actor whose EMP_ID has no employee row gets NULL in every EMP
            // column. EMP.EMP_DATELEAVE IS NULL is then true, so the leave-date filter keeps that
            // actor while still dropping employees whose leave date is set.
            string strCmd = @"SELECT EMP.USER_ID,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_EMAIL,MA.EMP_ID,
                            " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME
                            FROM SETUP_WF_MODIFY_ACTOR MA
                            LEFT OUTER JOIN SETUP_EMPLOYEE EMP ON EMP.EMP_ID = MA.EMP_ID 
                            WHERE MA.WSG_ID = '" + (_wsgId == null ? null : _wsgId.Replace("'", "''")) + @"' AND MA.TMP_ID='" + (_tmpId == null ? null : _tmpId.Replace("'", "''")) + @"' AND MA.TMP_SEQ_NO=" + Convert.ToInt32(_tmpSeqNo) + @"
                            AND (EMP.EMP_DATELEAVE IS NULL OR EMP.EMP_DATELEAVE='' OR EMP.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strCmd);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        /// <summary>
        /// Returns every row of SYS_SETUP_REPORTING_TYPE, with no filter or ordering; the empty
        /// initial value of strCmd is always replaced before use.
        /// </summary>
        public IEnvelope SelectAllImmediateActor()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strCmd = string.Empty;
            strCmd = "select * from SYS_SETUP_REPORTING_TYPE";
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strCmd);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(ds);
            return _returnEnvelope;
        }
        #endregion
    }
}
