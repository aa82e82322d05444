/*
 * Covers the assessment paper: a parameter belongs to a plan section, an assessment section rates
 * that parameter, and a rating scale names each rating. The first test builds the chain in order:
 * plain SQL for the plan stage, then the business layer for section, parameter and rating. It then
 * reads the joined grid and deletes in reverse order. The second test reads one scale row and
 * compares its count with the scale total.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.PERFORMANCE.Tests
{
    // The parameters of a plan section, their ratings in an assessment section, the rating scale.
    public class PaperTests
    {
        /// <summary>
        /// Runs plain SQL on the configured default database, for rows the business layer has no
        /// call to create or remove.
        /// </summary>
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        [Fact]
        public void PaperParam_OfASection_RatedInAnAssessmentSection()
        {
            IBLAssessmentPlanSection sections = PerformanceBLFactory.GetAssesmentPlanSection();
            // The section id is one past the current maximum, or 1 on an empty table. The stage id
            // is that number with 8 put in front, e.g. section 12 gives stage 812.
            string sct = Convert.ToString(Scalar("SELECT IFNULL(MAX(PLNSCT_ID), 0) + 1 FROM PRFM_ASMNTPLNSECTION")), stg = "8" + sct;
            DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, "INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLNSTG_TITLE) VALUES (" + stg + ", 'Self')");
            Assert.Equal(1, sections.Insert(Env(new AssessmentPlanSectionSchema { ID = sct, AssessmentPlanStageID = stg, Title = "Skills", ExternalEntity = "0", CompanyID = "1" })));

            IBLAssessmentPaperParam parms = PerformanceBLFactory.GetAssessmentPaperParam();
            string prm = (parms.GetMaxId() + 1).ToString();
            Assert.Equal(1, parms.Insert(Env(new AssessmentPaperParamSchema { PaperParamId = prm, paramCode = "P1", ParamTitle = "Teamwork", ParamDescription = "Works with others",
                ParamLink = "", RefrenceId = "0", Weightage = "50", CompanyID = "1", SectionId = int.Parse(sct), CorrectChoice = "0" })));
            Assert.Equal("Skills", Table(parms.GetPaperParamBySection(Env(sct))).Rows[0]["PLNSCT_TITLE"]);

            IBLAssessmentParam ratings = (IBLAssessmentParam)PerformanceBLFactory.GetAssessmentParam();
            // The assessment section id is drawn from 2000000 to 2999999. No row is made for it;
            // the rating only refers to it.
            int asmSct = 2000000 + new Random().Next(1000000), id = ratings.getMaxID() + 1;
            Assert.Equal(1, ratings.Insert(Env(new AssessmentParamSchema { ID = id, AssessmentSectionID = asmSct, AssessmentPaperParamID = int.Parse(prm), AssessmentPaperScaleID = 3, AssessmentParamWeightage = 50, AssessmentParamScore = 3 })));
            // The edit sends only score and scale, and the score of 4 is read back through the
            // section lookup.
            Assert.Equal(1, ratings.Edit(Env(new AssessmentParamSchema { ID = id, AssessmentParamScore = 4, AssessmentPaperScaleID = 4 })));
            Assert.Equal(4.0, Convert.ToDouble(Table(ratings.GetAssessmentParamBySectionID(Env(new AssessmentParamSchema { AssessmentSectionID = asmSct }))).Rows[0]["ASMPRM_SCORE"]));

            // The evaluation grid: each parameter of the plan section with its rating in this assessment section.
            IEnvelope bySection = Env(sct);
            // The grid call takes the plan section from the master and the assessment section from
            // the detail.
            bySection.SetDetail(asmSct.ToString());
            DataRow row = Table(parms.Assessment_GetPaperParamBySection(bySection)).Rows[0];
            Assert.Equal(id, Convert.ToInt32(row["ASMPRM_ID"]));
            // AttachCounter is 0 because no evidence was attached to this parameter.
            Assert.Equal(0, Convert.ToInt32(row["AttachCounter"]));

            // The rating is deleted first so no row still refers to the parameter and section
            // removed next.
            DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_ASMNTPARAM WHERE ASMPRM_ID = " + id);
            Assert.Equal(1, parms.Remove(Env(prm)));
            Assert.Equal(1, sections.Remove(Env(sct)));
            DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = " + stg);
        }

        [Fact]
        public void PaperScale_TitleOfARating()
        {
            IBLAssessmentPaperScale bl = PerformanceBLFactory.GetAssessmentPaperScale();
            DataRow scale = Table(bl.SelectByRating(Env(new AssessmentPaperScaleSchema { Rating = 3 }))).Rows[0];
            Assert.Equal("Good", scale["ASTPPRSCL_TITLE"]);
            // Every scale row carries ScaleCount, expected to equal the overall count that
            // ScaleTotalCount returns.
            Assert.Equal(bl.ScaleTotalCount(Env(null)), Convert.ToInt32(scale["ScaleCount"]));
        }
    }
}
