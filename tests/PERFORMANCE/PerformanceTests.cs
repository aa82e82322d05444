/*
 * Runs the bell curve, task management, summary and evidence business objects from
 * PerformanceBLFactory against the default configured database. The rows those reads join, such as
 * departments, employees, clients and assessments, are seeded by raw SQL. Text keys come from
 * Key(). Numeric keys come from NextId, from random ranges or from the objects' own GetMax calls,
 * so each test can find and delete its rows by those keys. The order of calls matters in several
 * tests: a band's serial is read just before its insert, and the bell curve counts need the bands
 * and the final assessments in place first. Reads return DataSets inside an envelope, usually in
 * the master; the count query fills both the master and the detail.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Xunit;

// One at a time: on Mono the first DbProviderFactories lookups collide when run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORSADEX.HR.HRIS.PERFORMANCE.Tests
{
    // The business calls of the performance screens through PerformanceBLFactory, against MariaDB.
    public class PerformanceTests
    {
        /// <summary>
        /// One generator serves every text key and random ID drawn in this class.
        /// </summary>
        static readonly Random Rnd = new Random();

        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }
        /// <summary>
        /// A text key of "P" followed by a number below 10000000, e.g. "P4821377"; used for
        /// department, employee and client IDs.
        /// </summary>
        static string Key() { return "P" + Rnd.Next(10000000); }
        /// <summary>
        /// Next integer key of a column: IFNULL turns the MAX of an empty table into 0, so the
        /// first key is 1.
        /// </summary>
        static int NextId(string table, string column) { return Convert.ToInt32(Scalar("SELECT IFNULL(MAX(" + column + "), 0) + 1 FROM " + table)); }

        // BellCurveDefinition: a band is added with its history row, listed for its department,
        // edited (by ID and serial number, and through Edit) and removed.
        [Fact]
        public void BellCurveBand_AddedListedEditedRemoved_WithHistory()
        {
            IBLBellCurve bl = PerformanceBLFactory.GetBellCurve();
            string dept = Key();
            // S_NO and BCD_ID are used exactly as GetMaxSNO and GetMaxID return them, with no + 1.
            var band = new BellCurveSchema { S_NO = bl.GetMaxSNO(), BCD_ID = bl.GetMaxID(), DPT_ID = dept, BCD_DESC = "Average",
                BCD_MINVALUE = 40, BCD_MAXVALUE = 70, BCD_VALUE = 70, BCD_DATE = DateTime.Today, PERIOD = "1", BCD_STATUS = 1,
                CREATED_BY = "E1", CREATED_WHEN = DateTime.Today };
            Assert.Equal(1, bl.Insert(Env(band)));
            var history = new BellCurveHistorySchema { S_NO = bl.GetMaxSNOHistory(), BCD_ID = band.BCD_ID, DPT_ID = dept, BCDH_DESC = "Average",
                BCDH_ACTION = "Add", BCDH_STATUS = 1, BCDH_DATE = DateTime.Today };
            Assert.Equal(1, bl.InsertHistory(Env(history)));
            // After the insert the history serial has moved up by one, so GetMaxSNOHistory gives
            // the number to use next, not the last one used.
            Assert.Equal(history.S_NO + 1, bl.GetMaxSNOHistory());

            // The department key goes in as the envelope master, while
            // SelectSetupValuebyDepartmentID below takes it as a plain string.
            DataTable listed = Table(bl.GetBellCurvebyDPTID(Env(dept)));
            Assert.Equal(band.BCD_ID, Convert.ToInt32(listed.Rows[0]["BCD_ID"]));

            band.BCD_DESC = "Good"; band.BCD_MAXVALUE = 80;
            // The update keyed by BCD_ID and S_NO changes the description and the maximum; the
            // read that follows must show the maximum as 80.
            Assert.Equal(1, bl.Update_BellCurvebyIDandSno(Env(band)));
            Assert.Equal(80m, Convert.ToDecimal(Table(bl.SelectSetupValuebyDepartmentID(dept)).Rows[0]["BCD_MAXVALUE"]));
            band.BCD_MAXVALUE = 90;
            // Edit is a second update path, and reading back 90 shows it changed the same band.
            Assert.Equal(1, bl.Edit(Env(band)));
            Assert.Equal(90m, Convert.ToDecimal(Table(bl.SelectSetupValuebyDepartmentID(dept)).Rows[0]["BCD_MAXVALUE"]));

            Assert.Equal(1, bl.Remove(Env(band)));
            // After Remove the department lists no band.
            Assert.Empty(Table(bl.GetBellCurvebyDPTID(Env(dept))).Rows);
        }

        // BellCurveChart and Evaluation: the band holding a percentage, and the count of final
        // assessments at or below a band's value.
        [Fact]
        public void BellCurve_BandOfAValue_AndFinalEmployeeCount()
        {
            IBLBellCurve bl = PerformanceBLFactory.GetBellCurve();
            string dept = Key();
            int id = bl.GetMaxID();
            // Three bands cover 0–40, 40–70 and 70–100, each with BCD_VALUE equal to its upper
            // bound; all share one BCD_ID, and S_NO is read again before each insert so every band
            // gets its own serial.
            foreach (var b in new[] { new[] { 0, 40 }, new[] { 40, 70 }, new[] { 70, 100 } })
            {
                Assert.Equal(1, bl.Insert(Env(new BellCurveSchema { S_NO = bl.GetMaxSNO(), BCD_ID = id, DPT_ID = dept, BCD_MINVALUE = b[0], BCD_MAXVALUE = b[1], BCD_VALUE = b[1], BCD_STATUS = 1 })));
            }
            // A percentage of 55 lies in the 40–70 band, so the band found has maximum 70.
            Assert.Equal(70m, Convert.ToDecimal(Table(bl.GetSetupValuebyDepartmentID(dept, 55)).Rows[0]["BCD_MAXVALUE"]));
            // The listing is read three times and must give the values in the order 40, 70, 100.
            Assert.Equal(new[] { 40m, 70m, 100m }, new[] { 0, 1, 2 }.Select(i => Convert.ToDecimal(Table(bl.SelectSetupValuebyDepartmentID(dept)).Rows[i]["BCD_VALUE"])).ToArray());

            int plan = 1000000 + Rnd.Next(1000000);
            // asm is post-incremented at each insert, so the three assessments take consecutive
            // IDs starting from the next free one.
            int asm = NextId("PRFM_ASMNT", "ASM_ID");
            foreach (var p in new[] { 30, 60, 90 })
            {
                // The rating is p / 20.0, so percentages 30, 60 and 90 give ratings 1.5, 3 and
                // 4.5; all three rows are Final and share the plan and the date.
                Exec("INSERT INTO PRFM_ASMNT (ASM_ID, DPT_ID, PLN_ID, ASM_STATUS, SchLastAvg_Rating, SchLastAvg_Percentage, SchPlan_Date) VALUES (" + (asm++) + ", '" + dept + "', " + plan + ", 'Final', " + (p / 20.0) + ", " + p + ", '2026-01-05')");
            }
            // The arguments are the department, the plan as text, a schedule date equal to the
            // seeded '2026-01-05', then the rating 2.0 and the percentage 70.
            IEnvelope counts = bl.SelectSchDateandFinalEmpCountbyCri(dept, plan.ToString(), new DateTime(2026, 1, 5), 2.0, 70);
            // One call fills both tables: for the three rows above, the detail's FinalEmpCount
            // must be 2 and the master's must be 1.
            Assert.Equal(2, Convert.ToInt32(((DataSet)counts.GetDetail()).Tables[0].Rows[0]["FinalEmpCount"]));
            Assert.Equal(1, Convert.ToInt32(Table(counts).Rows[0]["FinalEmpCount"]));
            // All three Final rows of the department are listed.
            Assert.Equal(3, Table(bl.GetFinalAssessmentbyDepartmentID(dept)).Rows.Count);
            // The department key is unique to this test, so deleting by it removes the seeded
            // assessments and bands.
            Exec("DELETE FROM PRFM_ASMNT WHERE DPT_ID = '" + dept + "'");
            Exec("DELETE FROM SETUP_BELLCURVEDEF WHERE DPT_ID = '" + dept + "'");
        }

        // BellCurveDefinition and ParameterForm_BellCurve: a department's headcount (those who have
        // not left) and the departments that hold a final assessment.
        [Fact]
        public void BellCurve_ActiveEmployeesAndFinalAssessmentDepartments()
        {
            IBLBellCurve bl = PerformanceBLFactory.GetBellCurve();
            string dept = Key(), e1 = Key(), e2 = Key();
            Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + dept + "', 'C" + dept + "', 'Sales')");
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE) VALUES ('" + e1 + "', '" + e1 + "')");
            // e2 has a leaving date, so only e1 may appear among the active employees.
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_DATELEAVE) VALUES ('" + e2 + "', '" + e2 + "', '2025-01-01')");
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_DEPARTMENT) VALUES ('" + e1 + "', '" + dept + "'), ('" + e2 + "', '" + dept + "')");
            DataTable active = Table(bl.SelectActiveEmployeesbyDepartmentID(dept));
            Assert.Equal(1, active.Rows.Count);
            Assert.Equal(e1, active.Rows[0]["EMP_ID"]);

            // The new department has no final assessment yet, so it must be absent; this call
            // takes an envelope with a null master.
            Assert.Empty(Table(bl.GetFinalAssessmentDepartments(Env(null))).Select("DPT_ID = '" + dept + "'"));
            int asm = NextId("PRFM_ASMNT", "ASM_ID");
            Exec("INSERT INTO PRFM_ASMNT (ASM_ID, DPT_ID, EMP_ID, ASM_STATUS) VALUES (" + asm + ", '" + dept + "', '" + e1 + "', 'Final')");
            // After one Final assessment the department appears, with the title of its
            // SETUP_DEPARTMENT row.
            Assert.Equal("Sales", Table(bl.GetFinalAssessmentDepartments(Env(null))).Select("DPT_ID = '" + dept + "'")[0]["DPT_TITLE"]);

            Exec("DELETE FROM PRFM_ASMNT WHERE ASM_ID = " + asm);
            // The placement rows refer to the employees and the department, so they are deleted
            // before them.
            Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE PL_DEPARTMENT = '" + dept + "'");
            Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + e1 + "', '" + e2 + "')");
            Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dept + "'");
        }

        // TaskManagement screen: the tasks of the employees picked in the list, with the client,
        // product, project and working mode titles.
        [Fact]
        public void Tasks_OfSelectedEmployees()
        {
            IBLTaskManagement bl = (IBLTaskManagement)PerformanceBLFactory.GetTaskManagement();
            string e1 = Key(), e2 = Key(), cli = Key();
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + e1 + "', 'C1', 'Ann', 'Lee'), ('" + e2 + "', 'C2', 'Bob', 'Ray')");
            Exec("INSERT INTO SETUP_CLIENT (CLI_ID, CLI_TITLE) VALUES ('" + cli + "', 'Acme')");
            int ts = NextId("PRFM_TASKMANAGEMENT", "TS_ID");
            // The second task has no client, yet both tasks must come back below, so a task
            // without a client still appears in the list.
            Exec("INSERT INTO PRFM_TASKMANAGEMENT (TS_ID, EMP_ID, TS_TASK, CLI_ID) VALUES (" + ts + ", '" + e1 + "', 'Audit', '" + cli + "'), (" + (ts + 1) + ", '" + e2 + "', 'Review', NULL)");

            // GetTaskbyCriteria takes one employee ID and returns the client title with the task.
            DataTable one = Table(bl.GetTaskbyCriteria(e1));
            Assert.Equal("Acme", one.Rows[0]["CLI_TITLE"]);
            // SelectTaskbyCriteria takes IDs that are already quoted and comma separated, forming
            // a SQL list.
            DataTable both = Table(bl.SelectTaskbyCriteria("'" + e1 + "','" + e2 + "'"));
            Assert.Equal(2, both.Rows.Count);
            // The full name is expected with two spaces between the first and last name.
            Assert.Single(both.Select("EMPFULLNAME = 'Bob  Ray'"));

            Exec("DELETE FROM PRFM_TASKMANAGEMENT WHERE TS_ID IN (" + ts + ", " + (ts + 1) + ")");
            Exec("DELETE FROM SETUP_CLIENT WHERE CLI_ID = '" + cli + "'");
            Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + e1 + "', '" + e2 + "')");
        }

        // Summary screen: one summary per assessment, stage, assessor and kind; saved once, then
        // updated in place.
        [Fact]
        public void Summary_SavedThenUpdatedByAssessmentAndStage()
        {
            IBLAssessmentSummary bl = PerformanceBLFactory.GetAssessmentSummary();
            // The next ASM_ID of the summary table is one that no summary uses yet, so the first
            // retrieve below must be empty.
            int asm = NextId("PRFM_ASMNTSUMMARY", "ASM_ID");
            var s = new AssessmentSummarySchema { ID = bl.GetMaxID() + 1, AssessmentID = asm, PlanStageID = 3, AssessorID = "E9", Strength = 1,
                Remarks = "Strong", TR_Needs_CRSID = "C1", EntryTime = DateTime.Today, CompanyID = 1 };
            Assert.Empty(Table(bl.RetrieveByAsmnt_and_StgId(Env(s))).Rows);
            Assert.Equal(1, bl.Insert(Env(s)));
            // A single row, found by assessment and stage, shows the insert wrote one summary.
            Assert.Single(Table(bl.RetrieveByAsmnt_and_StgId(Env(s))).Rows);

            s.Remarks = "Very strong";
            // Updating by assessment and stage rewrites the remarks in place.
            Assert.Equal(1, bl.Update_ByAsmnt_and_StgId(Env(s)));
            // GetSummaryByAsmntID filters on the kind held in Strength: kind 1 finds the row and
            // kind 0 finds none.
            DataTable kind1 = Table(bl.GetSummaryByAsmntID(Env(new AssessmentSummarySchema { AssessmentID = asm, Strength = 1 })));
            Assert.Equal("Very strong", kind1.Rows[0]["ASMSUM_REMARKS"]);
            Assert.Empty(Table(bl.GetSummaryByAsmntID(Env(new AssessmentSummarySchema { AssessmentID = asm, Strength = 0 }))).Rows);
            // Remove takes the summary ID itself as the master, not the schema.
            Assert.Equal(1, bl.Remove(Env(s.ID)));
        }

        // ViewReport (evaluation summary): the scheduled candidates of a plan and year with their
        // stage, and in detail mode the stage summaries; the criteria come as the report screen
        // builds them.
        [Fact]
        public void EvaluationSummaryReport_ByPlanAndYear()
        {
            IBLAssessmentSummary bl = PerformanceBLFactory.GetAssessmentSummary();
            // k from 5000000 to 5999999 keys the schedule, schedule detail, assessment and stage
            // rows, which ties them together.
            int k = 5000000 + Rnd.Next(1000000);
            string emp = Key();
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME) VALUES ('" + emp + "', '" + emp + "', 'Ann')");
            Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, PLN_ID, ASMSCH_YEAR) VALUES (" + k + ", '" + emp + "', " + k + ", 2026)");
            Exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_STATUS) VALUES (" + k + ", " + k + ", " + k + ", 'Scheduled')");
            Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR) VALUES (" + k + ", '" + emp + "', " + k + ", '2026')");
            Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + k + ", " + k + ", " + k + ", 'Final', 4)");
            // The summary belongs to assessment k and plan stage k, so the detail report can show
            // it.
            Assert.Equal(1, bl.Insert(Env(new AssessmentSummarySchema { ID = bl.GetMaxID() + 1, AssessmentID = k, PlanStageID = k, AssessorID = "M1", Strength = 1, Remarks = "Strong" })));

            // A raw SQL fragment on the schedule alias SCH; its plan and year match the schedule
            // row seeded above.
            string cri = "SCH.PLN_ID = '" + k + "' AND SCH.ASMSCH_YEAR = 2026 ";
            DataTable summary = Table(bl.EvalutionSummeryReport(cri));
            Assert.Equal(1, summary.Rows.Count);
            Assert.Equal("Final", summary.Rows[0]["ASMSTG_STATUS"]);
            // The detail report adds the stage summaries, so the remark saved above shows up.
            Assert.Equal("Strong", Table(bl.EvalutionDetailReport(cri)).Rows[0]["ASMSUM_REMARKS"]);

            // Summaries are deleted by assessment, then the rest by k, from stage up to schedule.
            Exec("DELETE FROM PRFM_ASMNTSUMMARY WHERE ASM_ID = " + k);
            foreach (var t in new[] { "PRFM_ASMNTSTAGE WHERE ASMSTG_ID", "PRFM_ASMNT WHERE ASM_ID", "PRFM_ASMNTSCHDETAIL WHERE ASMSCHDT_ID", "PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID" })
                Exec("DELETE FROM " + t + " = " + k);
            Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
        }

        [Fact]
        public void Summary_InsertRefusesIdZero()
        {
            IBLAssessmentSummary bl = PerformanceBLFactory.GetAssessmentSummary();
            // A default schema has ID 0, which Insert must refuse with this exact message.
            Assert.Equal("ID can't be zero", Assert.Throws<Exception>(() => bl.Insert(Env(new AssessmentSummarySchema()))).Message);
        }

        // AttachEvidence: a document is attached to a paper parameter, listed and detached.
        [Fact]
        public void Evidence_AttachedListedDetached()
        {
            IBLAssessmentEvidence bl = PerformanceBLFactory.GetAssessmentEvidence();
            // A random parameter ID from 0 to 999999 lets the listing be checked for this document
            // alone.
            int param = Rnd.Next(1000000);
            // EvidenceID is a new GUID string, and Remove below uses this same schema.
            var doc = new AssessmentEvidenceSchema { EvidenceID = Guid.NewGuid().ToString(), ParameterID = param, EvidenceName = "cv.pdf", EvidenceType = "application/pdf", EvidenceExt = ".pdf" };
            Assert.Equal(1, bl.Insert(Env(doc)));
            // The stored name is listed under the column Doc_Name.
            Assert.Equal("cv.pdf", Table(bl.GetByParamID(param)).Rows[0]["Doc_Name"]);
            Assert.Equal(1, bl.Remove(Env(doc)));
            Assert.Empty(Table(bl.GetByParamID(param)).Rows);
        }

        [Theory]
        [InlineData(" ", "application/pdf", ".pdf", "Evidence Name cannot be empty")]
        [InlineData("cv.pdf", "", ".pdf", "Type cannot be empty")]
        [InlineData("cv.pdf", "application/pdf", " ", "Extension cannot be empty")]
        public void Evidence_RefusedWithoutNameTypeOrExtension(string name, string type, string ext, string message)
        {
            IBLAssessmentEvidence bl = PerformanceBLFactory.GetAssessmentEvidence();
            // EvidenceID is set, so only the name, type or extension rule can fail.
            var doc = new AssessmentEvidenceSchema { EvidenceID = "x", EvidenceName = name, EvidenceType = type, EvidenceExt = ext };
            Assert.Equal(message, Assert.Throws<Exception>(() => bl.Insert(Env(doc))).Message);
        }
    }
}
