/*
 * Runs the evaluation business objects against the default database configured for Enterprise
 * Library. Each test seeds rows, either through the objects from PerformanceBLFactory or by raw
 * SQL, then calls the business or report methods and checks what comes back. Tests that write rows
 * delete them at the end. Every call takes and returns an IEnvelope: Env wraps the input as the
 * envelope's master, and Table unwraps the first table of a returned DataSet. Keys come from
 * GetMaxID() + 1 or from random numbers in a high range, so each test can find and delete its own
 * rows. In the main test an assessment is written first, then its stage, then its sections, and
 * they are deleted in the opposite order.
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
    // The evaluation screens: an assessment of a candidate, its stage, the section ratings of the
    // stage, the stage comments.
    public class EvaluationTests
    {
        /// <summary>
        /// Runs a statement on the default configured database and returns the affected row count;
        /// used for seeding and cleanup outside the business layer.
        /// </summary>
        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        /// <summary>
        /// Returns the first column of the first row; the tests read several stored columns back at
        /// once as one CONCAT string.
        /// </summary>
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        /// <summary>
        /// Business reads put a DataSet in the envelope master; this takes its first table, so a
        /// call returning anything else fails with a cast error here.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        /// <summary>
        /// Wraps one object, a schema or a plain key, as the master of a new envelope, which is how
        /// every business call here gets its input.
        /// </summary>
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        [Fact]
        public void Assessment_StageAndSections_RatedFinalisedAndDraftedBack()
        {
            IBLAssessment assessments = PerformanceBLFactory.GetAssessment();
            IBLAssessmentStage stages = PerformanceBLFactory.GetAssessmentStage();
            IBLAssessmentSection sections = PerformanceBLFactory.GetAssessmentSection();

            // Here GetMaxID is followed by + 1 to give the next ID; the stage and sections below
            // refer to this ID, so the assessment is inserted first.
            var a = new AssessmentSchema { ID = assessments.GetMaxID() + 1, ModuleID = 3, PlanID = 5, EmployID = "E1", AssessmentYear = "2026", AssessmentDate = DateTime.Today,
                AssessmentStatus = "Pending", User = "", CompanyCode = "1", DepartmentCode = "" };
            // The code is the ID behind a "000" prefix, e.g. ID 57 gives "00057".
            a.AssessmentCode = "000" + a.ID;
            Assert.Equal(1, assessments.Insert(Env(a)));

            var st = new AssessmentStageSchema { ID = stages.GetMaxID() + 1, AssessmentID = a.ID, PlanStageID = 4, DateInitiated = DateTime.Today, Status = "Drafted", User = "", AssessorID = "M1" };
            Assert.Equal(1, stages.Insert(Env(st)));
            // The stage is read back by the assessment ID and plan stage ID held in st, not by its
            // own ID, and must keep the Drafted status it was saved with.
            Assert.Equal("Drafted", Table(stages.GetStageByAssessmentNPlanStageID(Env(st))).Rows[0]["ASMSTG_STATUS"]);

            int sec = sections.GetMaxID() + 1;
            // The first section carries weightage 60 and rating 3; the second starts at rating 0,
            // so the edit below is what gives it a score.
            Assert.Equal(1, sections.Insert(Env(new AssessmentSectionSchema { ID = sec, StageID = st.ID, PlaneSectionID = 1, Weightage = 60, AvgRating = 3, User = "", CompanyID = 1 })));
            Assert.Equal(1, sections.Insert(Env(new AssessmentSectionSchema { ID = sec + 1, StageID = st.ID, PlaneSectionID = 2, AvgRating = 0, User = "", CompanyID = 1 })));
            // Edit gets only the ID and the new rating and must change one row; afterwards the
            // ratings are 3 and 5, so the total checked next is (3 + 5) / 2 = 4.0.
            Assert.Equal(1, sections.Edit(Env(new AssessmentSectionSchema { ID = sec + 1, AvgRating = 5 })));
            // The stage total is the mean of the sections rated above zero.
            Assert.Equal(4.0, sections.GetTotalScore(Env(new AssessmentSectionSchema { StageID = st.ID })));
            // Saving a section already there adds nothing.
            Assert.Equal(0, sections.SaveOrUpdateSection(Env(new AssessmentSectionSchema { StageID = st.ID, PlaneSectionID = 2, CompanyID = 1 })));
            // Two rows still means the 0 returned above added nothing for plane section 2 of this
            // stage.
            Assert.Equal(2, Table(sections.GetSectionByStageID(Env(new AssessmentSectionSchema { StageID = st.ID }))).Rows.Count);

            // st is reused, so UpdateStatus finds the same stage and writes status Final with
            // score 4.
            st.Status = "Final"; st.Score = 4;
            Assert.Equal(1, stages.UpdateStatus(Env(st)));
            // Besides the status, this call writes the department, the last average rating and
            // percentage, and the plan date.
            Assert.Equal(1, assessments.UpdateStatus(Env(new AssessmentSchema { ID = a.ID, AssessmentStatus = "Final", DepartmentCode = "D1", SchLastAvg_Rating = 4, SchLastAvg_Percentage = 80, SchPlan_Date = new DateTime(2026, 3, 1) })));
            // Reading the columns straight from the table checks what UpdateStatus stored; the
            // percentage 80 comes back with four decimals as 80.0000.
            Assert.Equal("Final,D1,80.0000", Scalar("SELECT CONCAT(ASM_STATUS, ',', DPT_ID, ',', SchLastAvg_Percentage) FROM PRFM_ASMNT WHERE ASM_ID = " + a.ID));

            // A rating outside the bell curve sends the stage back to Drafted with no score.
            Assert.Equal(1, stages.UpdateStatusDraftedBell(Env(new AssessmentStageSchema { ID = st.ID })));
            // Both columns are checked: the score written as 4 above must now read 0.
            Assert.Equal("Drafted,0.0000", Scalar("SELECT CONCAT(ASMSTG_STATUS, ',', ASMSTG_SCORE) FROM PRFM_ASMNTSTAGE WHERE ASMSTG_ID = " + st.ID));

            // Children go first: the sections, then the stage, then the assessment they point to.
            Exec("DELETE FROM PRFM_ASMNTSECTION WHERE ASMSTG_ID = " + st.ID);
            Exec("DELETE FROM PRFM_ASMNTSTAGE WHERE ASMSTG_ID = " + st.ID);
            Exec("DELETE FROM PRFM_ASMNT WHERE ASM_ID = " + a.ID);
        }

        [Fact]
        public void Assessment_StageAndSection_RefusedWithoutId()
        {
            // Each default schema has ID 0, so each Insert must throw a plain Exception with
            // exactly the message compared here; the section refusal speaks of a parameter.
            Assert.Equal("Assessment ID could not be null or zero", Assert.Throws<Exception>(() => PerformanceBLFactory.GetAssessment().Insert(Env(new AssessmentSchema()))).Message);
            Assert.Equal("Assessment Stage ID could not be null or zero", Assert.Throws<Exception>(() => PerformanceBLFactory.GetAssessmentStage().Insert(Env(new AssessmentStageSchema()))).Message);
            Assert.Equal("Assessment Parameter ID could not be null or zero", Assert.Throws<Exception>(() => PerformanceBLFactory.GetAssessmentSection().Insert(Env(new AssessmentSectionSchema()))).Message);
        }

        // The assessment report's section lines: weighted award and the share of the top rating.
        [Fact]
        public void Report_SectionScoresOfAStage()
        {
            // Random.Next(1000000) gives 0 to 999999, so k lies between 4000000 and 4999999; the
            // same k keys every seeded row and links plan, plan stage, plan section, assessment,
            // stage and section.
            int k = 4000000 + new Random().Next(1000000);
            Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE) VALUES (" + k + ", 'Annual')");
            Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_DESCRIPTION) VALUES (" + k + ", " + k + ", 'Self')");
            // Weightage 40, together with the section score 4 seeded below, yields both expected
            // report figures.
            Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_DESCRIPTION, PLNSCT_WEIGHTAGE) VALUES (" + k + ", " + k + ", 'Skills', 40)");
            Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID) VALUES (" + k + ", 'E1', " + k + ")");
            Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID) VALUES (" + k + ", " + k + ", " + k + ")");
            Exec("INSERT INTO PRFM_ASMNTSECTION (ASMSCT_ID, ASMSTG_ID, PLNSCT_ID, ASMSCT_SCORE) VALUES (" + k + ", " + k + ", " + k + ", 4)");

            IBLReports bl = (IBLReports)PerformanceBLFactory.GetReports();
            // The report is asked for plan stage k alone, so its first line is the one seeded
            // section.
            DataRow line = Table(bl.GetAsmntSectionsData(Env(new CriteriaSchema { PlanStageId = k }))).Rows[0];
            // The expected award 1.6 equals 4 × 40 / 100, and the obtained 32 equals 1.6 as a
            // percentage of 5; both are compared to four decimal places.
            Assert.Equal(1.6, Convert.ToDouble(line["Award"]), 4);
            Assert.Equal(32.0, Convert.ToDouble(line["Obtained"]), 4);

            // Each entry ends with its key column, so appending " = k" completes the WHERE clause;
            // the list runs from child tables up to the plan.
            foreach (var t in new[] { "PRFM_ASMNTSECTION WHERE ASMSCT_ID", "PRFM_ASMNTSTAGE WHERE ASMSTG_ID", "PRFM_ASMNT WHERE ASM_ID", "PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID", "PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID", "PRFM_ASMNTPLAN WHERE PLN_ID" })
                Exec("DELETE FROM " + t + " = " + k);
        }

        // The comments report of one company lists that company's assessment comments.
        [Fact]
        public void Report_CommentsOfACompany()
        {
            int k = 4000000 + new Random().Next(1000000);
            Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE) VALUES (" + k + ", " + k + ", 'Self')");
            Exec("INSERT INTO PRFM_ASMNT (ASM_ID, CPY_ID, EMP_ID, ASM_YEAR) VALUES (" + k + ", 1, 'E1', 2026)");
            Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID) VALUES (" + k + ", " + k + ", " + k + ")");
            // The assessor ID is "M" followed by k, and the employee row inserted next carries the
            // same ID and code, so the comment's assessor exists as an employee.
            Exec("INSERT INTO PRFM_ASMNTCOMMENTS (ASMCMT_ID, ASM_ID, ASMCMT_TITLE, PLNSTG_ID, ASMCMT_ASSESSORID, CPY_ID) VALUES (" + k + ", " + k + ", 'Overall', " + k + ", 'M" + k + "', 1)");
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE) VALUES ('M" + k + "', 'M" + k + "')");

            IBLReports bl = (IBLReports)PerformanceBLFactory.GetReports();
            // Company 1 and plan stage k match the seeded assessment, comment and stage; the first
            // row returned must be this comment.
            DataTable rows = Table(bl.GetAll_RptComment(Env(new CriteriaSchema { CompanyId = "1", CandidateId = "0", PlanStageId = k, YearId = "000" })));
            Assert.Equal("Overall", rows.Rows[0]["ASMCMT_TITLE"]);

            foreach (var t in new[] { "PRFM_ASMNTCOMMENTS WHERE ASMCMT_ID", "PRFM_ASMNTSTAGE WHERE ASMSTG_ID", "PRFM_ASMNT WHERE ASM_ID", "PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID" })
                Exec("DELETE FROM " + t + " = " + k);
            // The employee key is text with the "M" prefix, so it is deleted apart from the
            // numeric keys in the loop.
            Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'M" + k + "'");
        }

        // The target status and assessment training reports run for one company.
        [Fact]
        public void Report_TargetStatusAndTrainingOfACompany()
        {
            int k = 4000000 + new Random().Next(1000000);
            // The year column holds k, so the report for that year sees only this objective; its
            // status is stored as '0'.
            Exec("INSERT INTO PRFM_OBJECTIVES (OBJT_ID, CPY_ID, EMP_ID, OBJT_STATUS, OBJT_YEAR) VALUES (" + k + ", 1, 'E1', '0', " + k + ")");
            IBLReports bl = (IBLReports)PerformanceBLFactory.GetReports();
            // The report returns the stored status '0' as the text "Submitted".
            Assert.Equal("Submitted", Table(bl.GetAll_RptTargetStatus(Env(new CriteriaSchema { CompanyId = "1", YearId = k.ToString() }))).Rows[0]["objt_status"]);
            // Nothing is seeded for plan stage k in the training report's sense, so it must come
            // back empty.
            Assert.Equal(0, Table(bl.GetAll_RptAsmntTraining(Env(new CriteriaSchema { CompanyId = "1", DepartmentId = "0", CandidateId = "0", PlanStageId = k }))).Rows.Count);
            Exec("DELETE FROM PRFM_OBJECTIVES WHERE OBJT_ID = " + k);
        }

        [Fact]
        public void Report_TrainingOfADepartment()
        {
            IBLReports bl = (IBLReports)PerformanceBLFactory.GetReports();
            // A department key that no row uses must give an empty table, not an error.
            Assert.Equal(0, Table(bl.GetAll_RptAsmntTraining(Env(new CriteriaSchema { CompanyId = "0", DepartmentId = "D-none", CandidateId = "0" }))).Rows.Count);
        }

        // Comments box of a stage: saved once, then rewritten in place for the same assessment and stage.
        [Fact]
        public void Comment_SavedThenUpdatedByAssessmentAndStage()
        {
            IBLAssessmentComments bl = PerformanceBLFactory.GetAssessmentComments();
            // A random assessment key from 1000000 to 1999999, held as a string because the
            // comments schema carries its assessment and stage IDs as text.
            string asm = (1000000 + new Random().Next(1000000)).ToString();
            var c = new AssessmentCommentsSchema { ID = bl.GetMaxID() + 1, AssessmentID = asm, PlanStageID = "4", Title = "Overall", Description = "Good year", EntryTime = DateTime.Today, AssessorID = "M1", CompanyID = 1 };
            Assert.Equal(1, bl.Insert(Env(c)));
            c.Description = "Very good year";
            // The update finds the row by assessment and plan stage, not by ID, and must change
            // exactly that one row.
            Assert.Equal(1, bl.Update_ByAsmnt_and_StgId(Env(c)));
            DataTable saved = Table(bl.RetrieveByAsmnt_and_StgId(Env(c)));
            // A single row shows the update rewrote the comment and did not add a second one.
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal("Very good year", saved.Rows[0]["ASMCMT_DESCRIPTION"]);
            // Remove takes the comment ID as a string master.
            Assert.Equal(1, bl.Remove(Env(c.ID.ToString())));
        }

        [Theory]
        [InlineData("", "4", "AssessmentID cannot be empty")]
        [InlineData("7", "", "Plan Stage cannot be empty")]
        public void Comment_RefusedWithoutAssessmentOrStage(string asm, string stage, string message)
        {
            // Title and description are filled, so only the empty assessment or stage can trigger
            // the refusal.
            var c = new AssessmentCommentsSchema { AssessmentID = asm, PlanStageID = stage, Title = "t", Description = "d" };
            Assert.Equal(message, Assert.Throws<Exception>(() => PerformanceBLFactory.GetAssessmentComments().Insert(Env(c))).Message);
        }
    }
}
