/*
 * Stores and reads the attachment rows of PRFM_EMPTARGET_ATTACHMENT that belong to an objective
 * and one of its detail lines. Every write and every single-row read takes a
 * DefineTargetAttachmentSchema from the envelope's master. Rows are identified by three values
 * together: the evidence id (the Doc_Guid column), Objt_Id and ObjtDt_Id. Each call opens its own
 * Database from DatabaseFactory's default configuration, so calls share no state. Reads return the
 * raw DataSet as the master of a new Envelope, and writes return the rows-affected count from
 * ExecuteNonQuery.
 */
using System;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;

using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.SqlTypes;
using System.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
   internal class AssessmentDefineTarget: TORSADEX.HR.HRIS.PERFORMANCE.CORE.IDBDefineTargetAttachment
    {
        #region ICRUDOperations Members

        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The INSERT names no columns, so the values must follow the table's column order:
        /// evidence id, Objt_Id, ObjtDt_Id, name, type, extension. The two ids go into the SQL text
        /// in their ToString form, while the four evidence strings travel as parameters passed
        /// through ParamValue.
        /// </summary>
        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.DefineTargetAttachmentSchema obj = ((PERFORMANCE.CORE.DefineTargetAttachmentSchema)_envelope.GetMaster());
            string str = "INSERT INTO PRFM_EMPTARGET_ATTACHMENT VALUES (";
            str = str + " @EvidenceID,";
            str = str + "  " + obj.Objt_Id + ",";
            str = str + "  " + obj.ObjtDt_Id + ",";
            str = str + " @EvidenceName,";
            str = str + " @EvidenceType,";
            str = str + " @EvidenceExt)";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(str);
            db.AddInParameter(cmd, "@EvidenceID", DbType.String, ParamValue(obj.EvidenceID));
            db.AddInParameter(cmd, "@EvidenceName", DbType.String, ParamValue(obj.EvidenceName));
            db.AddInParameter(cmd, "@EvidenceType", DbType.String, ParamValue(obj.EvidenceType));
            db.AddInParameter(cmd, "@EvidenceExt", DbType.String, ParamValue(obj.EvidenceExt));
            return db.ExecuteNonQuery(cmd);
        }

      
        /// <summary>
        /// Only name, type and extension change. The evidence id and both ids form the WHERE
        /// clause, so a wrong set of ids updates nothing and returns 0 rather than failing.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.DefineTargetAttachmentSchema obj = ((PERFORMANCE.CORE.DefineTargetAttachmentSchema)_envelope.GetMaster());
            string str = "UPDATE PRFM_EMPTARGET_ATTACHMENT SET ";
            str = str + " Doc_Name = @EvidenceName,";
            str = str + " Doc_Type = @EvidenceType,";
            str = str + " Doc_Ext = @EvidenceExt";
            str = str + " WHERE Doc_Guid = @EvidenceID AND Objt_Id=" + obj.Objt_Id + " AND ObjtDt_Id=" + obj.ObjtDt_Id + "";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(str);
            db.AddInParameter(cmd, "@EvidenceName", DbType.String, ParamValue(obj.EvidenceName));
            db.AddInParameter(cmd, "@EvidenceType", DbType.String, ParamValue(obj.EvidenceType));
            db.AddInParameter(cmd, "@EvidenceExt", DbType.String, ParamValue(obj.EvidenceExt));
            db.AddInParameter(cmd, "@EvidenceID", DbType.String, ParamValue(obj.EvidenceID));
            return db.ExecuteNonQuery(cmd);
        }
        
        /// <summary>
        /// Matches on the same three values as Update and returns how many rows were removed, 0
        /// when none matched.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.DefineTargetAttachmentSchema obj = ((PERFORMANCE.CORE.DefineTargetAttachmentSchema)_envelope.GetMaster());

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM PRFM_EMPTARGET_ATTACHMENT WHERE Doc_Guid = @EvidenceID AND Objt_Id=" + obj.Objt_Id + " AND ObjtDt_Id=" + obj.ObjtDt_Id + "");
            db.AddInParameter(cmd, "@EvidenceID", DbType.String, ParamValue(obj.EvidenceID));
            return db.ExecuteNonQuery(cmd);
        }


        /// <summary>
        /// The caller reads the row from the returned envelope's master, a DataSet whose first
        /// table has no rows when no attachment matches.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.DefineTargetAttachmentSchema obj = ((PERFORMANCE.CORE.DefineTargetAttachmentSchema)_envelope.GetMaster());
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_EMPTARGET_ATTACHMENT  WHERE Doc_Guid = @EvidenceID AND Objt_Id=" + obj.Objt_Id + " AND ObjtDt_Id=" + obj.ObjtDt_Id + "");
            db.AddInParameter(cmd, "@EvidenceID", DbType.String, ParamValue(obj.EvidenceID));
            System.Data.DataSet result = db.ExecuteDataSet(cmd);

           
            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            retEnv.SetMaster(result);  

            return retEnv;
        }

        
        /// <summary>
        /// Filters on Objt_Id alone, so the result holds every attachment for that objective across
        /// all of its detail lines.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByParamID(int PId)
        {
            Database db = DatabaseFactory.CreateDatabase();
             System.Data.DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_EMPTARGET_ATTACHMENT  WHERE  Objt_Id=" + PId + "");

           
            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            retEnv.SetMaster(result);  

            return retEnv;
        }


        /// <summary>
        /// The status argument is not used; every row is returned, sorted by Doc_Name.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            System.Data.DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_EMPTARGET_ATTACHMENT ORDER BY Doc_Name ASC");

            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            retEnv.SetMaster(result);

            return retEnv;
        }
        #endregion

        /// <summary>
        /// Null becomes an empty string rather than DBNull, so a missing evidence field is stored
        /// as '' and a null EvidenceID matches only rows whose Doc_Guid is ''.
        /// </summary>
        private static string ParamValue(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
