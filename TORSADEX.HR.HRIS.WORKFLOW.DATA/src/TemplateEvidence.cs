/*
 * Reads and writes evidence rows in WF_TEMPLATE_EVIDENCE, each tied to a workflow, template,
 * sequence number and employee and identified by TEVD_GUID. Each method takes the
 * TemplateEvidencecsSchema held as the envelope's master and opens a Database from
 * DatabaseFactory's default configuration. Each returns either the affected row count or a new
 * Envelope whose master is the resulting DataSet. Create, Delete and SelectEvidenceById build SQL
 * text from values passed through EscapeQuotes, while Update, SelectByID and DeleteByEmpIDAndRefID
 * bind named parameters. No state is kept between calls.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    /// <summary>
    /// Holds no fields; every call builds its own Database and command.
    /// </summary>
    class TemplateEvidence : IDBTemplateEvidence
    {

        #region ICRUDOperations Members

        /// <summary>
        /// Inserts one evidence row and returns the affected count. String values are wrapped in
        /// single quotes after EscapeQuotes, while SequenceNo is written bare as a number, e.g. 3
        /// gives " 3,". The column order in the first two lines must match the value order that
        /// follows.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {

            TemplateEvidencecsSchema _schema = (TemplateEvidencecsSchema)_envelope.GetMaster();

            string query = "INSERT INTO WF_TEMPLATE_EVIDENCE(WF_ID,TMP_ID,FLD_SEQUENCENO,EMP_ID,TEVD_GUID,TEVD_TYPE, ";
            query += " TEVD_EXT,TEVD_DESC,TEVD_FILENAME) VALUES (";
            query = query + " '" + EscapeQuotes(_schema.WorkFlowId) + "',";
            query = query + " '" + EscapeQuotes(_schema.TemplateId) + "',";
            query = query + " " + _schema.SequenceNo + ",";
            query = query + " '" + EscapeQuotes(_schema.EmployeeID) + "',";
            query = query + " '" + EscapeQuotes(_schema.EvidenceID) + "',";
            query = query + " '" + EscapeQuotes(_schema.EvidenceType) + "',";
            query = query + " '" + EscapeQuotes(_schema.EvidenceExt) + "',";
            query = query + " '" + EscapeQuotes(_schema.EvidenceDescription) + "',";
            query = query + " '" + EscapeQuotes(_schema.EvidenceName) + "')";

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, query.ToString());

        }

        /// <summary>
        /// Removes one evidence row matched on its GUID together with sequence number, template and
        /// employee. The workflow id is not part of the match, and the count is 0 when any key
        /// differs.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {

            TemplateEvidencecsSchema _schema = (TemplateEvidencecsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string query = "DELETE FROM WF_TEMPLATE_EVIDENCE where TEVD_GUID='" + EscapeQuotes(_schema.EvidenceID) + "'\r\n            " +
                       "AND FLD_SEQUENCENO=" + _schema.SequenceNo + " AND TMP_ID='" + EscapeQuotes(_schema.TemplateId) + "' AND EMP_ID='" + EscapeQuotes(_schema.EmployeeID) + "'";

            return _database.ExecuteNonQuery(CommandType.Text, query);

        }

        /// <summary>
        /// Returns every evidence row of all requests, ordered by file name; the status argument is
        /// not used.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM WF_TEMPLATE_EVIDENCE ORDER BY TEVD_FILENAME ASC");
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }


        /// <summary>
        /// Rewrites only the type, extension, description and file name of the row with this GUID;
        /// the workflow, template, sequence and employee keys stay as they were.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            TemplateEvidencecsSchema _schema = (TemplateEvidencecsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _database.GetSqlStringCommand("UPDATE WF_TEMPLATE_EVIDENCE SET TEVD_TYPE=@TEVD_TYPE, TEVD_EXT=@TEVD_EXT, TEVD_DESC=@TEVD_DESC, TEVD_FILENAME=@TEVD_FILENAME WHERE TEVD_GUID=@TEVD_GUID");
            _database.AddInParameter(_cmd, "@TEVD_TYPE", DbType.String, _schema.EvidenceType);
            _database.AddInParameter(_cmd, "@TEVD_EXT", DbType.String, _schema.EvidenceExt);
            _database.AddInParameter(_cmd, "@TEVD_DESC", DbType.String, _schema.EvidenceDescription);
            _database.AddInParameter(_cmd, "@TEVD_FILENAME", DbType.String, _schema.EvidenceName);
            _database.AddInParameter(_cmd, "@TEVD_GUID", DbType.String, _schema.EvidenceID);
            return _database.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Looks up one evidence row by GUID; the DataSet's table is empty when no row matches.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            TemplateEvidencecsSchema _schema = (TemplateEvidencecsSchema)_envelope.GetMaster();
            Database _dataBase = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _dataBase.GetSqlStringCommand("SELECT * FROM WF_TEMPLATE_EVIDENCE WHERE TEVD_GUID=@TEVD_GUID");
            _dataBase.AddInParameter(_cmd, "@TEVD_GUID", DbType.String, _schema.EvidenceID);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataBase.ExecuteDataSet(_cmd));
            return _mEnvelope;
        }

        #endregion

        /// <summary>
        /// Activation and deactivation do not apply to evidence rows; both throw
        /// NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes every evidence of the employee under one request (template id and sequence no).
        /// </summary>
        public int DeleteByEmpIDAndRefID(IEnvelope _envelope)
        {
            // Unlike Delete, the schema's evidence GUID plays no part here, so every file of the
            // request is removed at once.
            TemplateEvidencecsSchema _schema = (TemplateEvidencecsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _database.GetSqlStringCommand("DELETE FROM WF_TEMPLATE_EVIDENCE WHERE EMP_ID=@EMP_ID AND TMP_ID=@TMP_ID AND FLD_SEQUENCENO=@FLD_SEQUENCENO");
            _database.AddInParameter(_cmd, "@EMP_ID", DbType.String, _schema.EmployeeID);
            _database.AddInParameter(_cmd, "@TMP_ID", DbType.String, _schema.TemplateId);
            _database.AddInParameter(_cmd, "@FLD_SEQUENCENO", DbType.Int32, _schema.SequenceNo);
            return _database.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Lists all evidence for one employee under one template and sequence number, in no set
        /// order; the string arguments pass through EscapeQuotes and SeqNo is written as a plain
        /// integer.
        /// </summary>
        public IEnvelope SelectEvidenceById(string _empid, string TempId, int SeqNo)
        {
            string q = "SELECT *\r\n                            " +
                            "FROM  WF_TEMPLATE_EVIDENCE EVD\r\n                            " +
                            "WHERE EVD.EMP_ID='" + EscapeQuotes(_empid) + "' AND EVD.TMP_ID='" + EscapeQuotes(TempId) + "' AND EVD.FLD_SEQUENCENO=" + SeqNo + "";

            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, q);
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }

        /// <summary>
        /// Converts the value to text and doubles each single quote so it can sit inside a quoted
        /// SQL literal, e.g. it's becomes it''s. Convert.ToString gives an empty string for null,
        /// so a null value is written as ''.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
