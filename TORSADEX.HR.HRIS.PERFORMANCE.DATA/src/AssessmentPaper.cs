/*
 * Stores assessment papers in PRFM_ASMNTPAPER. Create, Update and SaveFormPaperParam build their
 * SQL by joining field values into the text, quoting each value and doubling single quotes in the
 * free-text fields. Delete and SelectByID pass the paper id as a named parameter instead. The
 * caller supplies the paper id, and GetMaxId and SaveFormPaperParam read back the largest stored
 * id. Failures are handled differently by method: Create returns 0, SaveFormPaperParam rethrows,
 * and the others let exceptions propagate.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using System;
    using System.Data;
    using System.Data.Common;

    public class AssessmentPaper : IDBAssessmentPaper, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            // Neither Activate nor Deactivate is implemented, and both throw
            // NotImplementedException.
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            try
            {
                AssessmentPaperSchema schema = (AssessmentPaperSchema) _envelope.GetMaster();
                // Every value, ids and flags included, is written inside quotes, so the database
                // converts the text to each column's type.
                string str = "INSERT INTO PRFM_ASMNTPAPER(ASMNTPPR_ID,CPY_ID,DEPT_CODE,ASMNTPPR_MAMAGEMENT,JOBPFL_ID,ASMNTPPR_CODE,ASMNTPPR_TITLE,AsmntPpr_DESCRIPTION,ASTPPRTYP_ID,ASMNTPPR_ISINTERVIEW,ASMNTPPR_DURATION,ASMNTPPR_NOOFQUESTODISP,ASMNTPPR_ISLEADERSHIP) VALUES (";
                str = str + " '" + schema.PaperId + "',";
                str = str + " '" + schema.CompanyID + "',";
                // Doubling quotes keeps an apostrophe inside the literal, e.g. it's becomes it''s.
                // A null DepartmentCode, PaperCode, PaperTitle or PaperDescription throws at its
                // Replace call.
                str = str + " '" + schema.DepartmentCode.Replace("'", "''") + "',";
                str = str + " '" + schema.PaperManagement + "',";
                str = str + " '" + schema.JobProfileId + "',";
                str = str + " '" + schema.PaperCode.Replace("'", "''") + "',";
                str = str + " '" + schema.PaperTitle.Replace("'", "''") + "',";
                str = str + " '" + schema.PaperDescription.Replace("'", "''") + "',";
                str = str + " '" + schema.PaperTypeId + "',";
                str = str + " '" + schema.IsInterview + "',";
                str = str + " '" + schema.Duration + "',";
                str = str + " '" + schema.NoOfQuestions + "',";
                str = str + " '" + schema.IsLeaderShip + "')";
                return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, str);
            }
            catch
            {
                // Any failure, including a null text field or a rejected conversion, ends here,
                // and the caller sees 0 with no exception.
                return 0;
            }
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the paper id as a string. BuildParameterName adds the provider's
            // parameter prefix to the name.
            string str = (string) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM PRFM_ASMNTPAPER WHERE ASMNTPPR_Id = " + database.BuildParameterName("ASMNTPPR_Id"));
            database.AddInParameter(command, "ASMNTPPR_Id", DbType.String, str);
            return database.ExecuteNonQuery(command);
        }

        public int GetMaxId()
        {
            Database database = DatabaseFactory.CreateDatabase();
            // MAX over an empty table still returns one row, holding DBNull.
            DataSet ds = database.ExecuteDataSet(CommandType.Text, "SELECT Max(ASMNTPPR_Id) as ASMNTPPR_Id " + "FROM PRFM_ASMNTPAPER " + "Order By ASMNTPPR_Id ASC");
            // DBNull turns into an empty string, so an empty table returns 0. A stored maximum of
            // 0 also returns 0.
            if ((ds.Tables[0].Rows.Count == 0) || (ds.Tables[0].Rows[0]["ASMNTPPR_Id"].ToString() == "0") || (ds.Tables[0].Rows[0]["ASMNTPPR_Id"].ToString() == "") || (ds.Tables[0].Rows[0]["ASMNTPPR_Id"].ToString() == null))
            {
                return 0;
            }
            return Convert.ToInt32(ds.Tables[0].Rows[0]["ASMNTPPR_Id"]);
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            // The status argument is ignored, so all papers are returned in id order.
            DataSet ds = DatabaseFactory.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTPAPER Order By ASMNTPPR_Id ASC");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master must be a string id, or the cast fails.
            string str = (string) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTPAPER WHERE ASMNTPPR_Id = " + database.BuildParameterName("ASMNTPPR_Id"));
            database.AddInParameter(command, "ASMNTPPR_Id", DbType.String, str);
            DataSet ds = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        public int SaveFormPaperParam(IEnvelope _envelope)
        {
            try
            {
                AssessmentPaperSchema schema = (AssessmentPaperSchema) _envelope.GetMaster();
                // Only id, title, company and type are written, so the other columns take their
                // defaults or NULL.
                string str = "INSERT INTO PRFM_ASMNTPAPER(ASMNTPPR_Id,ASMNTPPR_TITLE,CPY_ID,ASTPPRTYP_ID) VALUES (";
                str = str + "'" + schema.PaperId + "' ,";
                str = str + "'" + schema.PaperTitle.Replace("'", "''") + "' ,";
                str = str + "'" + schema.CompanyID + "' ,";
                // PaperTypeId is the one value left unquoted, so its text must form a valid SQL
                // number.
                str = str + schema.PaperTypeId + " )";
                Database database = DatabaseFactory.CreateDatabase();
                int num = database.ExecuteNonQuery(CommandType.Text, str);
                // On success, the result is the largest paper id, not the row count. For example,
                // inserting id 42 when 42 is now the maximum returns 42. A zero row count is
                // returned unchanged.
                if (num > 0)
                {
                    DataSet ds = database.ExecuteDataSet(CommandType.Text, "Select Max(ASMNTPPR_Id) as ID from PRFM_ASMNTPAPER");
                    num = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                return num;
            }
            catch (Exception exception)
            {
                // The original exception is replaced by a plain Exception that carries only its
                // message.
                throw new Exception(exception.Message);
            }
        }

        public int Update(IEnvelope _envelope)
        {
            // Every column, company included, is overwritten and matched on PaperId, with no
            // catch. A null text field throws NullReferenceException, and a PaperId that matches
            // no row returns 0.
            AssessmentPaperSchema schema = (AssessmentPaperSchema) _envelope.GetMaster();
            string str = "UPDATE PRFM_ASMNTPAPER SET ";
            str = str + " DEPT_CODE = '" + schema.DepartmentCode.Replace("'", "''") + "',";
            str = str + " ASMNTPPR_MAMAGEMENT = '" + schema.PaperManagement + "',";
            str = str + " JOBPFL_ID = '" + schema.JobProfileId + "',";
            str = str + " ASMNTPPR_CODE = '" + schema.PaperCode.Replace("'", "''") + "',";
            str = str + " ASMNTPPR_TITLE = '" + schema.PaperTitle.Replace("'", "''") + "',";
            str = str + " AsmntPpr_DESCRIPTION = '" + schema.PaperDescription.Replace("'", "''") + "',";
            str = str + " ASTPPRTYP_ID = '" + schema.PaperTypeId + "',";
            str = str + " ASMNTPPR_ISINTERVIEW = '" + schema.IsInterview + "',";
            str = str + " ASMNTPPR_DURATION = '" + schema.Duration + "',";
            str = str + " ASMNTPPR_NOOFQUESTODISP = '" + schema.NoOfQuestions + "',";
            str = str + " ASMNTPPR_ISLEADERSHIP = '" + schema.IsLeaderShip + "',";
            str = str + " CPY_ID = '" + schema.CompanyID + "'";
            str = str + " WHERE ASMNTPPR_Id = '" + schema.PaperId + "'";
            return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, str);
        }
    }
}
