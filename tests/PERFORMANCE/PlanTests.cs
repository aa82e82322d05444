/*
 * Tests the assessment plan calls: plans and their stages, sections, grades, positions and
 * compensation rules. NewPlan saves a plan with the next free PLN_ID and is shared by several
 * tests. Each of those tests removes its plan only after the plan's children are gone. Rows the
 * business layer does not create, such as schedules and source stages to copy, are written with
 * plain SQL. The theories check the messages Insert throws for missing or conflicting fields.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.PERFORMANCE.Tests
{
    // The assessment plan screens: plans, their stages, grades and positions.
    public class PlanTests
    {
        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }
        static int NextId(string table, string column) { return Convert.ToInt32(Scalar("SELECT IFNULL(MAX(" + column + "), 0) + 1 FROM " + table)); }

        /// <summary>
        /// Internal so other test classes in the assembly can make a plan. Returns the new id as a
        /// string.
        /// </summary>
        internal static string NewPlan()
        {
            IBLAssessmentPlan bl = PerformanceBLFactory.GetAssessmentPlan();
            string id = NextId("PRFM_ASMNTPLAN", "PLN_ID").ToString();
            Assert.Equal(1, bl.Insert(Env(new AssessmentPlanSchema { PlanID = id, PlanCode = "AP" + id, PlanTitle = "Annual", PlanStatus = "1", CompanyID = "1" })));
            return id;
        }

        [Fact]
        public void Plan_SavedReadEditedRemoved()
        {
            IBLAssessmentPlan bl = PerformanceBLFactory.GetAssessmentPlan();
            string id = NewPlan();
            Assert.Equal("Annual", Table(bl.GetByID(Env(id))).Rows[0]["PLN_TITLE"]);
            // The new plan, saved with PlanStatus 1, is among the active plans.
            Assert.Single(Table(bl.GetAllActivePlans(Env(""))).Select("PLN_ID = " + id));

            // Edit sends code, title and description, and the title read back is the new one.
            Assert.Equal(1, bl.Edit(Env(new AssessmentPlanSchema { PlanID = id, PlanCode = "AP" + id, PlanTitle = "Mid year", PlanDescription = "d" })));
            Assert.Equal("Mid year", Table(bl.GetByID(Env(id))).Rows[0]["PLN_TITLE"]);

            Assert.Equal(1, bl.Remove(Env(id)));
            Assert.Empty(Table(bl.GetByID(Env(id))).Rows);
        }

        [Fact]
        public void Plan_RemoveRefusedWhileScheduled()
        {
            IBLAssessmentPlan bl = PerformanceBLFactory.GetAssessmentPlan();
            string id = NewPlan();
            Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, PLN_ID) VALUES (" + NextId("PRFM_ASMNTSCHEDULE", "ASMSCH_ID") + ", " + id + ")");
            // -1 is the refusal while a schedule refers to the plan. After the schedule is
            // deleted, the same call returns 1.
            Assert.Equal(-1, bl.Remove(Env(id)));
            Exec("DELETE FROM PRFM_ASMNTSCHEDULE WHERE PLN_ID = " + id);
            Assert.Equal(1, bl.Remove(Env(id)));
        }

        /// <summary>
        /// An empty code is reported first. The title is checked under the description message, and
        /// an empty or a null title fails alike.
        /// </summary>
        [Theory]
        [InlineData("", "Annual", "Code cannot be empty")]
        [InlineData("AP1", "", "Description cannot be empty")]
        [InlineData("AP1", null, "Description cannot be empty")]
        public void Plan_InsertRefusedWithoutCodeOrTitle(string code, string title, string message)
        {
            IBLAssessmentPlan bl = PerformanceBLFactory.GetAssessmentPlan();
            Assert.Equal(message, Assert.Throws<Exception>(() => bl.Insert(Env(new AssessmentPlanSchema { PlanID = "0", PlanCode = code, PlanTitle = title }))).Message);
        }

        [Fact]
        public void PlanStage_SavedListedByPlanRemoved()
        {
            IBLAssessmentPlanStage bl = PerformanceBLFactory.GetAssessmentPlaneStage();
            string plan = NewPlan();
            string id = NextId("PRFM_ASMNTPLANSTAGE", "PLNSTG_ID").ToString();
            var s = new AssessmentPlanStageSchema { ID = id, AssessmentPlaneID = plan, Code = "S1", Title = "Self", Description = "Self review",
                DueAfter = "7", MinScore = "1", SortOrder = "1", CompanyID = "1", IsInterView = "0", IsComments = "1" };
            Assert.Equal(1, bl.Insert(Env(s)));
            Assert.Equal("Self", Table(bl.GetPlanStageByPlanID(Env(plan))).Rows[0]["PLNSTG_TITLE"]);
            // The stage is removed before its plan, whose removal is expected to succeed.
            Assert.Equal(1, bl.Remove(Env(id)));
            Assert.Empty(Table(bl.GetByID(Env(id))).Rows);
            Assert.Equal(1, PerformanceBLFactory.GetAssessmentPlan().Remove(Env(plan)));
        }

        // A stage copied from the form keeps its sections, also once section ids have passed 32767.
        [Fact]
        public void PlanStage_CopiedWithItsSections()
        {
            IBLAssessmentPlanStage bl = PerformanceBLFactory.GetAssessmentPlaneStage();
            // from is the stage to copy and id is the copy's id, one after it.
            string plan = NewPlan(), from = NextId("PRFM_ASMNTPLANSTAGE", "PLNSTG_ID").ToString(), id = (int.Parse(from) + 1).ToString();
            // Math.Max keeps the section id at 40000 or more, even on an empty table.
            int section = Math.Max(40000, NextId("PRFM_ASMNTPLNSECTION", "PLNSCT_ID"));
            Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE) VALUES (" + from + ", " + plan + ", 'Self')");
            Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, PLNSCT_EXTERNALENTITY, CPY_ID, PLNSCT_WEIGHTAGE) VALUES ("
                + section + ", " + from + ", 'Skills', '0', 1, 40)");
            IEnvelope env = Env(new AssessmentPlanStageSchema { ID = id, AssessmentPlaneID = plan, Code = "S1", Title = "Self(Copy)", Description = "Self review",
                DueAfter = "7", MinScore = "1", SortOrder = "1", CompanyID = "1", IsInterView = "0", IsComments = "1" });
            // The detail carries the id of the stage to copy from.
            env.SetDetail(from);
            try
            {
                Assert.Equal(1, bl.InsertCopy(env));
                // The copied section gets id section + 1 under the new stage, e.g. 40000 becomes
                // 40001.
                Assert.Equal("Skills", Scalar("SELECT PLNSCT_TITLE FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID = " + id + " AND PLNSCT_ID = " + (section + 1)));
            }
            finally
            {
                // Runs even when the copy fails: sections first, then stages, then the plan.
                Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (" + from + ", " + id + ")");
                Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID IN (" + from + ", " + id + ")");
                PerformanceBLFactory.GetAssessmentPlan().Remove(Env(plan));
            }
        }

        [Fact]
        public void PlanGradeAndPosition_AddedListedRemoved()
        {
            string plan = NewPlan();
            IBLAssessmentPlanEmpGrade grades = PerformanceBLFactory.GetAssessmentPlanEmpGrade();
            int grd = NextId("PRFM_ASMNTPLANEMPGRD", "PLNGRD_ID");
            Assert.Equal(1, grades.Insert(Env(new AssessmentPlanEmpGradeSchema { ID = grd, PlanId = int.Parse(plan), EmployeeGradeId = "G1", IsSelected = 1 })));
            // Edit sends only the selection flag, read back below as PLNGRD_SELECT 0.
            Assert.Equal(1, grades.Edit(Env(new AssessmentPlanEmpGradeSchema { ID = grd, IsSelected = 0 })));
            DataTable listed = Table(PerformanceBLFactory.GetAssessmentPlan().GetPlan_EmpGrade(Env(plan)));
            Assert.Equal(0, Convert.ToInt32(listed.Rows[0]["PLNGRD_SELECT"]));
            Assert.Equal(1, grades.Remove(Env(grd.ToString())));

            IBLAssessmentPlanEmpJD positions = PerformanceBLFactory.GetAssessmentPlanEmpJD();
            // No Id is set here. Insert fills jd.Id, which Remove then uses.
            var jd = new AssessmentPlanEmpJDSchema { PlanId = int.Parse(plan), JDId = "JD1", IsSelected = 1 };
            Assert.Equal(1, positions.Insert(Env(jd)));
            Assert.NotNull(jd.Id);
            Assert.Equal("JD1", Table(PerformanceBLFactory.GetAssessmentPlan().GetPlan_EmpJD(Env(plan))).Rows[0]["JD_ID"]);
            Assert.Equal(1, positions.Remove(Env(jd.Id)));
            Assert.Equal(1, PerformanceBLFactory.GetAssessmentPlan().Remove(Env(plan)));
        }
        [Fact]
        public void PlanSection_SavedListedByStageEditedRemoved()
        {
            IBLAssessmentPlanSection bl = PerformanceBLFactory.GetAssesmentPlanSection();
            // The stage id is the section id with 7 put in front, e.g. 15 gives 715.
            string id = NextId("PRFM_ASMNTPLNSECTION", "PLNSCT_ID").ToString(), stage = "7" + id;
            Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLNSTG_TITLE) VALUES (" + stage + ", 'Self')");
            var s = new AssessmentPlanSectionSchema { ID = id, AssessmentPlanStageID = stage, Title = "Skills", ExternalEntity = "0", CompanyID = "1",
                PlanSectionWeitage = "40", MaxRating = 5 };
            Assert.Equal(1, bl.Insert(Env(s)));
            Assert.Equal(40m, Convert.ToDecimal(Table(bl.GetPlanSectionByStageID(Env(stage))).Rows[0]["PLNSCT_WEIGHTAGE"]));
            // Saving an empty weightage stores NULL, as read back below.
            s.Title = "Core skills"; s.PlanSectionWeitage = "";
            Assert.Equal(1, bl.Edit(Env(s)));
            DataRow row = Table(bl.GetByID(Env(id))).Rows[0];
            Assert.Equal("Core skills", row["PLNSCT_TITLE"]);
            Assert.Equal(DBNull.Value, row["PLNSCT_WEIGHTAGE"]);
            Assert.Equal(1, bl.Remove(Env(id)));
            Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = " + stage);
        }

        // Compensation criteria: the rule whose score band holds a stage score.
        [Fact]
        public void PlanRule_SavedAndFoundByScore()
        {
            IBLAssessmentPlanRules bl = PerformanceBLFactory.GetAssessmentPlanRule();
            // The plan id is the next PLN_ID with 8 put in front, e.g. 5 gives 85.
            string plan = "8" + NextId("PRFM_BRCALCULATION", "PLN_ID");
            int id = NextId("PRFM_BRCALCULATION", "BRCLC_ID");
            // Two bands, 0–2.99 and 3–5. The second leaves IncrementAbsolute unset and still
            // saves.
            Assert.Equal(1, bl.Insert(Env(new AssessmentPlanRuleSchema { ID = id.ToString(), PlanId = plan, MinScore = "0", MaxScore = "2.99", IncrementPercentage = "5", IncrementAbsolute = "0", CompanyID = "1" })));
            Assert.Equal(1, bl.Insert(Env(new AssessmentPlanRuleSchema { ID = (id + 1).ToString(), PlanId = plan, MinScore = "3", MaxScore = "5", IncrementPercentage = "10", CompanyID = "1" })));
            // 3.5 falls only in the 3–5 band, so a single rule with 10 percent comes back.
            DataTable found = Table(bl.GetPlanRuleByPlanIdAndScore(Env(new AssessmentPlanRuleSchema { PlanId = plan, StageScore = 3.5 })));
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal(10m, Convert.ToDecimal(found.Rows[0]["BRCLC_INCRPERCENTAGE"]));
            Assert.Equal(2, Table(bl.GetPlanRuleByPlanID(Env(plan))).Rows.Count);
            Assert.Equal(1, bl.Remove(Env(id.ToString())));
            Assert.Equal(1, bl.Remove(Env((id + 1).ToString())));
        }

        /// <summary>
        /// The third case fills both the percentage and the amount, 10 and 500, and gets the
        /// increment message.
        /// </summary>
        [Theory]
        [InlineData("", "5", "10", "0", "Please enter Min. Score")]
        [InlineData("0", null, "10", "0", "Please enter Max. Score")]
        [InlineData("0", "5", "10", "500", "Please enter Increment % or Increment Amount in each compensation row")]
        public void PlanRule_InsertRefused(string min, string max, string pct, string abs, string message)
        {
            IBLAssessmentPlanRules bl = PerformanceBLFactory.GetAssessmentPlanRule();
            var rule = new AssessmentPlanRuleSchema { ID = "0", PlanId = "0", MinScore = min, MaxScore = max, IncrementPercentage = pct, IncrementAbsolute = abs };
            Assert.Equal(message, Assert.Throws<Exception>(() => bl.Insert(Env(rule))).Message);
        }
    }
}
