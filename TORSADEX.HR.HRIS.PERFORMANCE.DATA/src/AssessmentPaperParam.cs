/*
 * Reads and writes rows of PRFM_ASMNTPAPERPARAM, the paper parameters that belong to a plan
 * section, each time against the default Enterprise Library database from DatabaseFactory. Every
 * method takes its input from the envelope's master (and, for the assessment query, also its
 * detail) and returns result sets as a DataSet set into the master of a new Envelope. Create and
 * Update build their SQL by joining the schema's values into the text, while Delete and the select
 * methods bind the key as a provider-named string parameter. GetMaxId reports the largest stored
 * id, and Create writes whatever id the schema already carries.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using System;
    using System.Data;
    using System.Data.Common;

    public class AssessmentPaperParam : IDBAssessmentPaperParam, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            // The master must be an AssessmentPaperParamSchema; any other object makes this cast
            // throw InvalidCastException.
            AssessmentPaperParamSchema schema = (AssessmentPaperParamSchema) _envelope.GetMaster();
            string str = "INSERT INTO PRFM_ASMNTPAPERPARAM(AstPprParm_Id,AstPprParm_Code,AstPprParm_TITLE,AstPprParm_DESCRIPTION,AstPprParm_Link,EntRef_Id,AstPprParm_Weightage,CPY_ID,PLNSCT_ID,AstPprParm_CorrectChoice) VALUES (";
            // Every value is wrapped in single quotes, numeric ones included, and each text field
            // doubles its embedded quotes, so O'Neil is written as 'O''Neil' and stays one string
            // literal.
            str = str + " '" + schema.PaperParamId + "',";
            str = str + " '" + schema.paramCode.Replace("'", "''") + "',";
            str = str + " '" + schema.ParamTitle.Replace("'", "''") + "',";
            str = str + " '" + schema.ParamDescription.Replace("'", "''") + "',";
            str = str + " '" + schema.ParamLink.Replace("'", "''") + "',";
            str = str + " '" + schema.RefrenceId + "',";
            str = str + " '" + schema.Weightage + "',";
            str = str + " '" + schema.CompanyID + "',";
            str = str + " '" + schema.SectionId + "',";
            str = str + " '" + schema.CorrectChoice + "')";
            // Returns the affected-row count from ExecuteNonQuery, which is 1 when the row was
            // inserted.
            return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, str);
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master is expected to be the id as a string; it is bound as a string parameter
            // whose name BuildParameterName prefixes for the configured provider.
            string str = (string) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM PRFM_ASMNTPAPERPARAM WHERE AstPprParm_Id = " + database.BuildParameterName("AstPprParm_Id"));
            database.AddInParameter(command, "AstPprParm_Id", DbType.String, str);
            // Returns the number of rows removed, 0 when no row has that id.
            return database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Lists every paper parameter of the plan section whose id is in the master, adding the
        /// section title and sorting by paper-parameter id.
        /// </summary>
        public IEnvelope GetPaperParamBySection(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            IEnvelope envelope = new Envelope();
            string sql = "";
            string str2 = _envelope.GetMaster().ToString();
            sql = sql + "  SELECT PRFM_ASMNTPAPERPARAM.*, ";
            sql = sql + "         PRFM_ASMNTPLNSECTION.PLNSCT_TITLE, ";
            sql = sql + "         PRFM_ASMNTPAPERPARAM.PLNSCT_ID, ";
            // Repeats the paper-parameter id under the alias ASMPRM_ID, the column name
            // Assessment_GetPaperParamBySection fills from PRFM_ASMNTPARAM, so both results carry
            // that column.
            sql = sql + "         PRFM_ASMNTPAPERPARAM.AstPprParm_Id as ASMPRM_ID ";
            sql = sql + "    FROM PRFM_ASMNTPLNSECTION, ";
            sql = sql + "         PRFM_ASMNTPAPERPARAM ";
            // The comma join with the section table acts as an inner join, so a paper parameter
            // whose PLNSCT_ID has no matching section row is left out.
            sql = (sql + "   WHERE ( PRFM_ASMNTPAPERPARAM.PLNSCT_ID = " + database.BuildParameterName("PLNSCT_ID") + " ) and ") + "         ( PRFM_ASMNTPLNSECTION.PLNSCT_ID = PRFM_ASMNTPAPERPARAM.PLNSCT_ID ) ";
            sql = sql + "Order By PRFM_ASMNTPAPERPARAM.AstPprParm_Id ";
            DbCommand command = database.GetSqlStringCommand(sql);
            database.AddInParameter(command, "PLNSCT_ID", DbType.String, str2);
            DataSet ds = database.ExecuteDataSet(command);
            envelope.SetMaster(ds);
            return envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            // The status argument is not used here; every row of the table is returned.
            DataSet ds = DatabaseFactory.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTPAPERPARAM");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string str = (string) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTPAPERPARAM WHERE AstPprParm_Id = " + database.BuildParameterName("AstPprParm_Id"));
            database.AddInParameter(command, "AstPprParm_Id", DbType.String, str);
            DataSet ds = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        public IEnvelope SelectByPlanSecId(IEnvelope _envelope)
        {
            string str = (string) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + database.BuildParameterName("PLNSCT_ID"));
            database.AddInParameter(command, "PLNSCT_ID", DbType.String, str);
            DataSet ds = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        public int Update(IEnvelope _envelope)
        {
            try
            {
                // Only title, weightage and company are written; code, description, link, section
                // and correct choice keep their stored values.
                AssessmentPaperParamSchema schema = (AssessmentPaperParamSchema) _envelope.GetMaster();
                string str = "UPDATE PRFM_ASMNTPAPERPARAM SET ";
                str = str + " AstPprParm_TITLE = '" + schema.ParamTitle.Replace("'", "''") + "',";
                str = str + " AstPprParm_Weightage = '" + schema.Weightage + "',";
                str = str + " CPY_ID = '" + schema.CompanyID + "'";
                str = str + " WHERE AstPprParm_Id = '" + schema.PaperParamId + "'";
                return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, str);
            }
            catch (Exception exception)
            {
                // Any failure reaches the caller as a plain Exception carrying only the original
                // message.
                throw new Exception(exception.Message);
            }
        }

        #region Assessment Code

        /// <summary>
        /// The master holds the plan section id and the detail the assessment section id; both are
        /// bound below as string parameters.
        /// </summary>
        public IEnvelope Assessment_GetPaperParamBySection(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            IEnvelope envelope = new Envelope();
            string str2 = "";
            string sec_id = "";
            string sql = "";
            str2 = _envelope.GetMaster().ToString();
            sec_id = _envelope.GetDetail().ToString();
            sql = sql + "  SELECT PRFM_ASMNTPAPERPARAM.*, ";
            sql = sql + "         PRFM_ASMNTPLNSECTION.PLNSCT_TITLE, ";
            sql = sql + "         PRFM_ASMNTPARAM.ASMPRM_ID ,";
            // AttachCounter counts attachments of the joined assessment parameter; for a row with
            // no match the comparison with null finds nothing, so the count is 0.
            sql = sql + " (SELECT COUNT(*)   FROM PRFM_ASMATTACHMENT ";
            sql = sql + "where PRFM_ASMATTACHMENT.ASMPRM_ID=PRFM_ASMNTPARAM.ASMPRM_ID )     AttachCounter ";
            sql = sql + "    FROM PRFM_ASMNTPLNSECTION, ";
            // The left outer join keeps every paper parameter of the plan section even when no
            // PRFM_ASMNTPARAM row exists for it in this assessment section; such rows come back
            // with ASMPRM_ID null.
            sql = sql + "         PRFM_ASMNTPAPERPARAM LEFT OUTER JOIN PRFM_ASMNTPARAM ON ";
            sql = sql + "              ( PRFM_ASMNTPARAM.ASTPPRPARM_ID = PRFM_ASMNTPAPERPARAM.ASTPPRPARM_ID ) And ";
            // The assessment-section filter sits in the ON clause rather than WHERE, so it limits
            // which PRFM_ASMNTPARAM rows are joined without dropping paper parameters.
            sql = sql + "              ( PRFM_ASMNTPARAM.ASMSCT_ID = " + database.BuildParameterName("ASMSCT_ID") + " ) ";
            sql = sql + "   WHERE ( PRFM_ASMNTPAPERPARAM.PLNSCT_ID = " + database.BuildParameterName("PLNSCT_ID") + " ) and ";
            sql = sql + "         ( PRFM_ASMNTPLNSECTION.PLNSCT_ID = PRFM_ASMNTPAPERPARAM.PLNSCT_ID ) ";
            sql = sql + "Order By PRFM_ASMNTPAPERPARAM.AstPprParm_Id ";
            DbCommand command = database.GetSqlStringCommand(sql);
            database.AddInParameter(command, "ASMSCT_ID", DbType.String, sec_id);
            database.AddInParameter(command, "PLNSCT_ID", DbType.String, str2);
            DataSet ds = database.ExecuteDataSet(command);
            envelope.SetMaster(ds);
            return envelope;
        }

        public int GetMaxId()
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet ds = database.ExecuteDataSet(CommandType.Text, "SELECT Max(AstPprParm_Id) as AstPprParm_Id " + "FROM PRFM_ASMNTPAPERPARAM " + "Order By AstPprParm_Id ASC");
            // MAX over an empty table still yields one row holding null, which ToString turns into
            // an empty string; that case and a stored 0 both give 0, so an empty table reports 0
            // and a table whose largest id is 42 reports 42.
            if ((ds.Tables[0].Rows.Count == 0) || (ds.Tables[0].Rows[0]["AstPprParm_Id"].ToString() == "0") || (ds.Tables[0].Rows[0]["AstPprParm_Id"].ToString() == "") || (ds.Tables[0].Rows[0]["AstPprParm_Id"].ToString() == null))
            {
                return 0;
            }
            return Convert.ToInt32(ds.Tables[0].Rows[0]["AstPprParm_Id"]);
        }

        #endregion
    }
}
