/*
 * Stores and updates the scored parameters of an assessment section in PRFM_ASMNTPARAM, one row
 * per rated paper parameter. Create and Update write the schema's numbers straight into the SQL
 * text, turning a scale id of 0 and a percent rating of 0 or less into NULL. getMaxID gives the
 * largest stored id, and GetAssessmentParamBySectionID returns one section's rows in an envelope's
 * master.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using System;
    using System.Data;
    using System.Data.Common;

    internal class AssessmentParam : IDBAssessmentParam, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            AssessmentParamSchema schema = (AssessmentParamSchema) _envelope.GetMaster();
            // Values are written unquoted, so each field must render as a number, and the appended
            // values must follow this column order.
            string str = "INSERT INTO PRFM_ASMNTPARAM (ASMPRM_ID,ASMSCT_Id,AstPprParm_Id,AstPprScl_Id,ASMPRM_Weightage,ASMPRM_Score, ASMPRM_PRCNTSCORE) VALUES ( ";
            str = str + schema.ID.ToString() + ", ";
            str = str + schema.AssessmentSectionID.ToString() + ", ";
            str = str + schema.AssessmentPaperParamID.ToString() + ", ";
            // A scale id of 0 stands for no scale and is stored as NULL; a scale id of 3 is stored
            // as 3.
            str = str + ((schema.AssessmentPaperScaleID.ToString() == "0") ? "NULL ," : (schema.AssessmentPaperScaleID.ToString() + ", "));
            str = str + schema.AssessmentParamWeightage.ToString() + ", ";
            str = str + schema.AssessmentParamScore.ToString() + ", ";
            // Only a positive rating is stored: 62.5 is written as 62.5, while 0 or a negative
            // value becomes null.
            if ((double) schema.PercentRating > 0f)
            {
                str = str + ((double) schema.PercentRating).ToString();
            }
            else
            {
                str = str + " null ";
            }
            str = str + " ) ";
            return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, str);
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be a boxed int; a string or long id makes this unboxing cast throw.
            int master = (int) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "Delete From PRFM_ASMNTPARAM WHERE ASMPRM_ID = " + master);
        }

        public IEnvelope GetAssessmentParamBySectionID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            AssessmentParamSchema schema = (AssessmentParamSchema) _envelope.GetMaster();
            IEnvelope envelope = new Envelope();
            // The section id is taken from the AssessmentParamSchema in the master, not from a
            // bare id.
            DataSet ds = database.ExecuteDataSet(CommandType.Text, "Select * from PRFM_ASMNTPARAM where ASMSCT_Id = " + schema.AssessmentSectionID);
            envelope.SetMaster(ds);
            ds.Dispose();
            return envelope;
        }

        public int getMaxID()
        {
            Database database = DatabaseFactory.CreateDatabase();
            int num = 0;
            DataSet ds = database.ExecuteDataSet(CommandType.Text, "Select Max(ASMPRM_ID) as ID from PRFM_ASMNTPARAM");
            // With no rows MAX returns null, whose text is empty, so the method returns 0;
            // otherwise the largest ASMPRM_ID is parsed.
            if (ds.Tables[0].Rows[0][0].ToString() != "")
            {
                num = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            }
            ds.Dispose();
            return num;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            return null;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }

        public int Update(IEnvelope _envelope)
        {
            AssessmentParamSchema schema = (AssessmentParamSchema) _envelope.GetMaster();
            string str = "";
            str = str + "Update PRFM_ASMNTPARAM ";
            str = str + "   Set ASMPRM_Score = " + schema.AssessmentParamScore.ToString() + ", ";
            if ((double) schema.PercentRating > 0f)
            {
                str = (str + "       ASMPRM_PRCNTSCORE = " + ((double) schema.PercentRating).ToString()) + ", ";
            }
            else
            {
                str = str + "       ASMPRM_PRCNTSCORE = null, ";
            }
            // Applies the same NULL rule as Create; only score, percent rating and scale change,
            // while section, paper parameter and weightage stay as stored.
            if (schema.AssessmentPaperScaleID == 0)
            {
                str = str + "   AstPprScl_Id = NULL ";
            }
            else
            {
                str = str + "   AstPprScl_Id = " + schema.AssessmentPaperScaleID.ToString();
            }
            // The row to change is chosen by schema.ID, which itself is never rewritten.
            str = str + " WHERE ASMPRM_ID = " + schema.ID;
            return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, str);
        }
    }
}
