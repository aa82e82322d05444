/*
 * Stores and reads rows of SETUP_WF_MODIFY_ACTOR, which tie an employee to a workflow, stage and
 * template slot under a serial number. Each method reads its key values from the
 * WFModifyActorSchema master of the incoming envelope, opens the default Enterprise Library
 * database and runs one SQL command. Writes return the affected row count, and selects wrap the
 * result DataSet as the master of a new Envelope. ID strings are sent as named parameters, with
 * null turned into an empty string, while the two sequence numbers and the company ID are written
 * into the SQL text. No state is kept between calls.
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
    /// Activate and Deactivate throw NotSupportedException, so callers can only create, update,
    /// delete and select through this class.
    /// </summary>
    internal class WFModifyActor : IDBWFModifyActor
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
            WFModifyActorSchema mas = (WFModifyActorSchema)_envelope.GetMaster();

            // CreateDatabase with no name uses the default database from configuration, and
            // BuildParameterName adds that provider's parameter prefix to each name.
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder sb = new StringBuilder();

            // The column list and the VALUES list must stay in the same order; the fourth, sixth
            // and eighth values are literals, not parameters.
            sb.Append("INSERT INTO SETUP_WF_MODIFY_ACTOR (SAM_SERIAL_NO,WF_ID,WSG_ID,WSG_SEQUENCENO,TMP_ID,TMP_SEQ_NO,EMP_ID,CPY_ID) VALUES (");
            sb.Append(" " + db.BuildParameterName("SAM_SERIAL_NO") + ",");
            sb.Append(" " + db.BuildParameterName("WF_ID") + ",");
            sb.Append(" " + db.BuildParameterName("WSG_ID") + ",");
            // With a provider that uses "@", a StageSeqNo of 3 and a TemplateSequenceNo of 1 give
            // VALUES ( @SAM_SERIAL_NO, @WF_ID, @WSG_ID,3, @TMP_ID, 1, @EMP_ID, followed by the
            // company ID and ")".
            sb.Append(mas.StageSeqNo + ",");
            sb.Append(" " + db.BuildParameterName("TMP_ID") + ",");
            sb.Append(" "+mas.TemplateSequenceNo+",");
            sb.Append(" " + db.BuildParameterName("EMP_ID") + ",");
            sb.Append(Utilities.GetCurrentCompanyID() + ")");

            DbCommand cmd = db.GetSqlStringCommand(sb.ToString());
            // Parameters are added in the order their placeholders appear, which matters for
            // providers that bind by position; a null ID is stored as an empty string, not NULL.
            db.AddInParameter(cmd, "SAM_SERIAL_NO", DbType.String, mas.SerialNo ?? string.Empty);
            db.AddInParameter(cmd, "WF_ID", DbType.String, mas.WorkFlowID ?? string.Empty);
            db.AddInParameter(cmd, "WSG_ID", DbType.String, mas.StageID ?? string.Empty);
            db.AddInParameter(cmd, "TMP_ID", DbType.String, mas.TemplateID ?? string.Empty);
            db.AddInParameter(cmd, "EMP_ID", DbType.String, mas.EmployeeID ?? string.Empty);

            return db.ExecuteNonQuery(cmd);
        }

        public int Update(IEnvelope _envelope)
        {
            WFModifyActorSchema mas = (WFModifyActorSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder sb = new StringBuilder();

            // The row is found by SAM_SERIAL_NO alone, and every other key column except CPY_ID is
            // overwritten from the schema.
            sb.Append("UPDATE SETUP_WF_MODIFY_ACTOR SET ");
            sb.Append(" WF_ID = " + db.BuildParameterName("WF_ID") + ",");
            sb.Append(" TMP_ID = " + db.BuildParameterName("TMP_ID") + ",");
            sb.Append(" TMP_SEQ_NO = " + mas.TemplateSequenceNo + ",");
            sb.Append(" WSG_ID = " + db.BuildParameterName("WSG_ID") + ",");
            sb.Append(" WSG_SEQUENCENO = " + mas.StageSeqNo + ",");
            sb.Append(" EMP_ID = " + db.BuildParameterName("EMP_ID"));
            sb.Append(" WHERE SAM_SERIAL_NO = " + db.BuildParameterName("SAM_SERIAL_NO"));

            DbCommand cmd = db.GetSqlStringCommand(sb.ToString());
            db.AddInParameter(cmd, "WF_ID", DbType.String, mas.WorkFlowID ?? string.Empty);
            db.AddInParameter(cmd, "TMP_ID", DbType.String, mas.TemplateID ?? string.Empty);
            db.AddInParameter(cmd, "WSG_ID", DbType.String, mas.StageID ?? string.Empty);
            db.AddInParameter(cmd, "EMP_ID", DbType.String, mas.EmployeeID ?? string.Empty);
            db.AddInParameter(cmd, "SAM_SERIAL_NO", DbType.String, mas.SerialNo ?? string.Empty);

            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            WFModifyActorSchema mas = (WFModifyActorSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            // Serial number and employee are not in the filter, so every actor row for this
            // workflow, stage, stage sequence, template and template sequence is removed, whatever
            // its serial number or employee.
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM SETUP_WF_MODIFY_ACTOR WHERE WF_ID = " + db.BuildParameterName("WF_ID")
                + " AND WSG_ID = " + db.BuildParameterName("WSG_ID") + " AND "
                +" WSG_SEQUENCENO = " + mas.StageSeqNo  +" "
                +" AND TMP_ID = " + db.BuildParameterName("TMP_ID") + " AND TMP_SEQ_NO = " + mas.TemplateSequenceNo);
            db.AddInParameter(cmd, "WF_ID", DbType.String, mas.WorkFlowID ?? string.Empty);
            db.AddInParameter(cmd, "WSG_ID", DbType.String, mas.StageID ?? string.Empty);
            db.AddInParameter(cmd, "TMP_ID", DbType.String, mas.TemplateID ?? string.Empty);

            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            WFModifyActorSchema mas = (WFModifyActorSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            // Stage and employee are not in the filter, so the DataSet can hold several rows for
            // one serial number, workflow and template.
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM SETUP_WF_MODIFY_ACTOR   WHERE SAM_SERIAL_NO = " + db.BuildParameterName("SAM_SERIAL_NO")
                + " AND WF_ID = " + db.BuildParameterName("WF_ID") + " AND TMP_ID = " + db.BuildParameterName("TMP_ID"));
            db.AddInParameter(cmd, "SAM_SERIAL_NO", DbType.String, mas.SerialNo ?? string.Empty);
            db.AddInParameter(cmd, "WF_ID", DbType.String, mas.WorkFlowID ?? string.Empty);
            db.AddInParameter(cmd, "TMP_ID", DbType.String, mas.TemplateID ?? string.Empty);

            DataSet ds = db.ExecuteDataSet(cmd);

            IEnvelope predecessor = new Envelope();
            predecessor.SetMaster(ds);

            return predecessor;
        }

        public IEnvelope SelectForWFModifyActor(IEnvelope _envelope)
        {
            WFModifyActorSchema mas = (WFModifyActorSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            // The inner join drops actor rows whose EMP_ID has no SETUP_EMPLOYEE row; emp_id is
            // qualified in the filter because both tables carry that column.
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM SETUP_WF_MODIFY_ACTOR INNER JOIN SETUP_EMPLOYEE ON SETUP_WF_MODIFY_ACTOR.EMP_ID = SETUP_EMPLOYEE.EMP_ID"
                + " WHERE SAM_SERIAL_NO = " + db.BuildParameterName("SAM_SERIAL_NO")
                + " AND WF_ID = " + db.BuildParameterName("WF_ID") + " AND TMP_ID = " + db.BuildParameterName("TMP_ID")
                + " AND SETUP_WF_MODIFY_ACTOR.emp_id = " + db.BuildParameterName("EMP_ID"));
            db.AddInParameter(cmd, "SAM_SERIAL_NO", DbType.String, mas.SerialNo ?? string.Empty);
            db.AddInParameter(cmd, "WF_ID", DbType.String, mas.WorkFlowID ?? string.Empty);
            db.AddInParameter(cmd, "TMP_ID", DbType.String, mas.TemplateID ?? string.Empty);
            db.AddInParameter(cmd, "EMP_ID", DbType.String, mas.EmployeeID ?? string.Empty);

            DataSet ds = db.ExecuteDataSet(cmd);

            IEnvelope predecessor = new Envelope();
            predecessor.SetMaster(ds);

            return predecessor;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // _status is not used, and every row of the table is returned across all companies.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_MODIFY_ACTOR");

            IEnvelope predecessor = new Envelope();
            predecessor.SetMaster(ds);

            return predecessor;
        }

        #endregion
    }
}
