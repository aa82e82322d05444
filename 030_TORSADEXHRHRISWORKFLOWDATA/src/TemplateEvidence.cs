using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    class TemplateEvidence : IDBTemplateEvidence
    {

        #region ICRUDOperations Members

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
            int i = _database.ExecuteNonQuery(CommandType.Text, query.ToString());
            return i;

        }

        public int Delete(IEnvelope _envelope)
        {

            TemplateEvidencecsSchema _schema = (TemplateEvidencecsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string query = "DELETE FROM WF_TEMPLATE_EVIDENCE where TEVD_GUID='" + EscapeQuotes(_schema.EvidenceID) + "'\r\n            " +
                       "AND FLD_SEQUENCENO=" + _schema.SequenceNo + " AND TMP_ID='" + EscapeQuotes(_schema.TemplateId) + "' AND EMP_ID='" + EscapeQuotes(_schema.EmployeeID) + "'";

            int i = _database.ExecuteNonQuery(CommandType.Text, query);
            return i;

        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _dataBase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dataBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_REFERENCE_DOCS ORDER BY EVD_FILENAME ASC");
            IEnvelope _mEnvelope = new Envelope();
            _mEnvelope.SetMaster(_dataSet);
            return _mEnvelope;
        }


        #endregion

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

        private static string EscapeQuotes(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
