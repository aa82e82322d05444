/*
 * Reads and writes template rules in PRFM_TmplateRules. Each rule ties a section of a target
 * template (TrgtTplt_Id) to a range from TpltRule_ScoreMin to TpltRule_ScoreMax and to a
 * percentage and an absolute increment. Create inserts whatever TargetTemplateRulesID it is given,
 * and GetMaxRuleId reports the value one past the current maximum. Writes take a
 * TargetTemplateRulesSchema from the envelope master; only the company id is bound as a parameter,
 * and all other values are written into the SQL text. Reads return DataSets wrapped in new
 * Envelope objects.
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
    internal class TargetTemplateRules : IDBTargetTemplateRules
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
        /// Numeric fields enter the statement in their ToString form. The section text is quoted
        /// with each single quote doubled, so "Q1's goals" becomes the literal 'Q1''s goals'. A
        /// null section throws NullReferenceException from Replace before any database call.
        /// </summary>
        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.TargetTemplateRulesSchema obj = ((PERFORMANCE.CORE.TargetTemplateRulesSchema)_envelope.GetMaster());


            string str = "INSERT INTO PRFM_TmplateRules(TpltRule_Id,TrgtTplt_Id,CPY_ID,TpltRule_Section,TpltRule_ScoreMin,TpltRule_ScoreMax,TpltRule_IncrPercentage,TpltRule_IncrAbsolute) VALUES (";
            str = str + " " + obj.TargetTemplateRulesID + " ,";
            str = str + " " + obj.TargetTemplateID + ",";
            str = str + " @CompanyID,";
            str = str + " '" + obj.TargetTemplateRulesSection.Replace("'", "''") + "',";
            str = str + " " + obj.TargetTemplateRulesMinScore + ",";
            str = str + " " + obj.TargetTemplateRulesMaxScore + ",";
            str = str + " " + obj.TargetTemplateRulesIncrPercnt + ",";
            str = str + " " + obj.TargetTemplateRulesIncrAbsult + ")";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(str);
            db.AddInParameter(cmd, "@CompanyID", DbType.String, ParamValue(obj.CompanyID));
            return db.ExecuteNonQuery(cmd);
        }

        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.TargetTemplateRulesSchema obj = ((PERFORMANCE.CORE.TargetTemplateRulesSchema)_envelope.GetMaster());

            // Rewrites the section, score range, increments and company of the row with
            // TpltRule_Id, quoting the section as Create does. TrgtTplt_Id is not written, so a
            // rule cannot move to another template through this method.
            string str = "UPDATE PRFM_TmplateRules SET ";            str = str + " TpltRule_Section ='" + obj.TargetTemplateRulesSection.Replace("'", "''") + "',";
            str = str + " TpltRule_ScoreMin = " + obj.TargetTemplateRulesMinScore + ",";
            str = str + " TpltRule_ScoreMax = " + obj.TargetTemplateRulesMaxScore + ",";
            str = str + " TpltRule_IncrPercentage = " + obj.TargetTemplateRulesIncrPercnt + ",";
            str = str + " TpltRule_IncrAbsolute = " + obj.TargetTemplateRulesIncrAbsult + ",";
            str = str + " CPY_ID = @CompanyID  ";
            str = str + " WHERE ( TpltRule_Id = " + obj.TargetTemplateRulesID.ToString() + " ) ";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(str);
            db.AddInParameter(cmd, "@CompanyID", DbType.String, ParamValue(obj.CompanyID));
            return db.ExecuteNonQuery(cmd);
        }


        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.TargetTemplateRulesSchema obj = ((PERFORMANCE.CORE.TargetTemplateRulesSchema)_envelope.GetMaster());
            Database db = DatabaseFactory.CreateDatabase();
            // Only TargetTemplateRulesID is read from the schema.
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_TmplateRules  \r\n                 WHERE (TpltRule_Id = " + obj.TargetTemplateRulesID.ToString() + ")");
        }


        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.TargetTemplateRulesSchema obj = ((PERFORMANCE.CORE.TargetTemplateRulesSchema)_envelope.GetMaster());
            // The column list leaves out CPY_ID, so the returned DataSet has no company column.
            Database db = DatabaseFactory.CreateDatabase();       System.Data.DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT TpltRule_Id, TrgtTplt_Id, TpltRule_Section, TpltRule_ScoreMin, TpltRule_ScoreMax, TpltRule_IncrPercentage, TpltRule_IncrAbsolute FROM PRFM_TmplateRules" + " WHERE TpltRule_Id = " + obj.TargetTemplateRulesID.ToString());
            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            retEnv.SetMaster(result);
            return retEnv;

        }


        /// <summary>
        /// The status argument is not used. The query returns the same columns as SelectByID for
        /// every template, and with no ORDER BY the row order is whatever the database returns.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            System.Data.DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT TpltRule_Id, TrgtTplt_Id, TpltRule_Section, TpltRule_ScoreMin, TpltRule_ScoreMax, TpltRule_IncrPercentage, TpltRule_IncrAbsolute FROM PRFM_TmplateRules"); TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            // Dispose on a DataSet does not clear its tables, so the envelope still carries the
            // rows.
            retEnv.SetMaster(result);            result.Dispose();
            return retEnv;
        }

        /// <summary>
        /// The +1 is applied in SQL: with rule ids up to 7 the query yields 8. On an empty table
        /// MAX is NULL and NULL + 1 is NULL, whose ToString is "", so the method keeps its default
        /// of 1.
        /// </summary>
        public Int32 GetMaxRuleId()
        {
            Int32 ret = 1;
            Database db = DatabaseFactory.CreateDatabase();            System.Data.DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT MAX(TpltRule_Id) + 1 AS ID FROM PRFM_TmplateRules");
            if (result.Tables[0].Rows.Count > 0 && (result.Tables[0].Rows[0][0].ToString() != ""))
            {                ret = Convert.ToInt32(result.Tables[0].Rows[0][0].ToString());            }
            return ret;
        }
        /// <summary>
        /// Unlike the other readers, the master here is the template id value itself. Its ToString
        /// form is bound as a string parameter against TrgtTplt_Id, and the rules come back with
        /// every column, CPY_ID included, ordered by TpltRule_Id.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetRulesByTemplateID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();            Database db = DatabaseFactory.CreateDatabase();
            string sQry = " Select * From PRFM_TmplateRules where TrgtTplt_Id = @TemplateID Order By TpltRule_Id";
            DbCommand cmd = db.GetSqlStringCommand(sQry);
            db.AddInParameter(cmd, "@TemplateID", DbType.String, _envelope.GetMaster().ToString());
            DataSet empDataDs = db.ExecuteDataSet(cmd);            retEnv.SetMaster(empDataDs);            return retEnv;
        }
        #endregion

        private static string ParamValue(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
