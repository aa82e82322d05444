/*
 * Reads and writes rows of PRFM_ASMNTEVIDENCE, the evidence documents attached to an assessment
 * paper parameter, using named parameters through the Enterprise Library Database. Create and
 * Update share AddParameters, which binds all five values, so either statement can reference any
 * of them. Delete and the selects bind only what their WHERE clauses use. Each call creates its
 * own Database from the factory and keeps no state between calls. Every result set comes back as a
 * DataSet set as the master of a new Envelope.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Data handler for evidence documents attached to an assessment paper parameter, keyed by the
    /// document id together with the parameter id.
    /// </summary>
    internal class AssessmentEvidence : IDBAssessmentEvidence
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate are not supported here, so callers get NotSupportedException
        /// rather than a row count.
        /// </summary>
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
            AssessmentEvidenceSchema obj = (AssessmentEvidenceSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // The column list is named, so the table's column order does not matter. The envelope
            // master must be an AssessmentEvidenceSchema, or the cast throws.
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO PRFM_ASMNTEVIDENCE (Doc_Guid, AstPprParm_Id, Doc_Name, Doc_Type, Doc_Ext) VALUES (@EvidenceID, @ParameterID, @EvidenceName, @EvidenceType, @EvidenceExt)");
            AddParameters(db, cmd, obj);
            return db.ExecuteNonQuery(cmd);
        }

        public int Update(IEnvelope _envelope)
        {
            AssessmentEvidenceSchema obj = (AssessmentEvidenceSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // Only name, type and extension are rewritten. The document id and parameter id just
            // select the row, so a pair that matches nothing returns 0.
            DbCommand cmd = db.GetSqlStringCommand("UPDATE PRFM_ASMNTEVIDENCE SET Doc_Name = @EvidenceName, Doc_Type = @EvidenceType, Doc_Ext = @EvidenceExt WHERE Doc_Guid = @EvidenceID AND AstPprParm_Id = @ParameterID");
            AddParameters(db, cmd, obj);
            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            AssessmentEvidenceSchema obj = (AssessmentEvidenceSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // Both keys must match, so the same Doc_Guid stored under another parameter is kept.
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM PRFM_ASMNTEVIDENCE WHERE Doc_Guid = @EvidenceID AND AstPprParm_Id = @ParameterID");
            db.AddInParameter(cmd, "@EvidenceID", DbType.String, ParamValue(obj.EvidenceID));
            db.AddInParameter(cmd, "@ParameterID", DbType.Int32, obj.ParameterID);
            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            AssessmentEvidenceSchema obj = (AssessmentEvidenceSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // Unlike Update and Delete, this matches Doc_Guid alone, so every row holding that id
            // comes back, whatever its parameter.
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTEVIDENCE WHERE Doc_Guid = @EvidenceID");
            db.AddInParameter(cmd, "@EvidenceID", DbType.String, ParamValue(obj.EvidenceID));
            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(db.ExecuteDataSet(cmd));
            return retEnv;
        }

        public IEnvelope SelectByParamID(int PId)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // An unknown parameter id yields an empty table, not an error.
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTEVIDENCE WHERE AstPprParm_Id = @ParameterID ORDER BY Doc_Name ASC");
            db.AddInParameter(cmd, "@ParameterID", DbType.Int32, PId);
            IEnvelope retEnv = new Envelope();
            retEnv.SetMaster(db.ExecuteDataSet(cmd));
            return retEnv;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            IEnvelope retEnv = new Envelope();
            // The status argument is not used, so every row is returned.
            retEnv.SetMaster(db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTEVIDENCE ORDER BY Doc_Name ASC"));
            return retEnv;
        }
        #endregion

        /// <summary>
        /// Values are bound by name, so their order here need not follow the placeholders.
        /// ParameterID goes in as Int32 and the rest as strings.
        /// </summary>
        private static void AddParameters(Database db, DbCommand cmd, AssessmentEvidenceSchema obj)
        {
            db.AddInParameter(cmd, "@EvidenceID", DbType.String, ParamValue(obj.EvidenceID));
            db.AddInParameter(cmd, "@ParameterID", DbType.Int32, obj.ParameterID);
            db.AddInParameter(cmd, "@EvidenceName", DbType.String, ParamValue(obj.EvidenceName));
            db.AddInParameter(cmd, "@EvidenceType", DbType.String, ParamValue(obj.EvidenceType));
            db.AddInParameter(cmd, "@EvidenceExt", DbType.String, ParamValue(obj.EvidenceExt));
        }

        /// <summary>
        /// Null becomes an empty string, so a missing text field is stored as '' rather than NULL.
        /// </summary>
        private static string ParamValue(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
