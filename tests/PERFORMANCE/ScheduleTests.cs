/*
 * Exercises the performance scheduling business objects from PerformanceBLFactory against a live
 * database. The first test takes a schedule, one stage detail and its assessor through insert,
 * reassignment and removal using only business calls, and checks stored rows with raw SQL through
 * Scalar. The second seeds every joined table directly with SQL under one random number, reads the
 * assessor's list and the candidate's stage statuses, then deletes the rows from children to
 * parents. Each request travels as an envelope master, and each query result comes back as a
 * DataSet master, which Table unwraps.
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
    // The scheduling screens: a schedule per candidate, a detail row per plan stage, the assessor of
    // each detail.
    public class ScheduleTests
    {
        /// <summary>
        /// Opens the default configured database on each call and returns the first column of the
        /// first row, so the checks see what was stored, not what the business objects report.
        /// </summary>
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        /// <summary>
        /// Query calls return an envelope whose master is a DataSet, and the checks only ever read
        /// its first table.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        /// <summary>
        /// Wraps a schema, an id string or a criteria object as the envelope master, the one input
        /// each business call here reads.
        /// </summary>
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        [Fact]
        public void Schedule_WithStageDetailAndAssessor_SavedReassignedRemoved()
        {
            // All three objects work on the same tables, so the detail refers to the schedule
            // created in this run and the assessor refers to that detail.
            IBLSchedule schedules = PerformanceBLFactory.GetSchedule();
            IBLScheduleDetail details = PerformanceBLFactory.GetScheduleDetail();
            IBLScheduleAssessor assessors = PerformanceBLFactory.GetScheduleAssessor();

            // The schedule id is one past the current maximum so it clashes with no stored row,
            // and the stage id puts 9 in front of it (schedule 41 gives stage 941), so the
            // stage-keyed read below finds only this run's detail.
            string sch = (schedules.GetMaxId() + 1).ToString(), stage = "9" + sch;
            Assert.Equal(1, schedules.Insert(Env(new ScheduleSchema { ID = sch, CandidateId = "E1", ModuleId = "1", PlanId = "5", PeriodId = "1", CompanyID = "1", ScheduleYear = 2026 })));
            // Reading ASMSCH_CANDIDATEID back shows the candidate was stored, not just that one
            // row was affected.
            Assert.Equal("E1", Table(schedules.GetByID(Env(sch))).Rows[0]["ASMSCH_CANDIDATEID"]);

            // The detail id is GetMaxId unchanged, with no +1, and the later count and Remove
            // address the row by this same value.
            string det = details.GetMaxId().ToString();
            var d = new ScheduleSchemaDetail { ID = det, ScheduleId = sch, PlanStageId = stage, DateScheduled = new DateTime(2026, 3, 1), DateScheduledEnd = new DateTime(2026, 3, 15),
                DateUserSch = new DateTime(2026, 3, 1), DateSystemSch = new DateTime(2026, 3, 1), Status = "Scheduled", CompanyID = "1", SendEmail = "0" };
            Assert.Equal(1, details.Insert(Env(d)));
            // Since the stage id is unique to this run, the first row of the bell-curve date read
            // for it must be this detail with its scheduled date.
            Assert.Equal(new DateTime(2026, 3, 1), Convert.ToDateTime(Table(details.SelectSCHDateforBellCurvebyPlnstgid(stage)).Rows[0]["ASMSCHDT_DATESCHEDULED"]));

            string asr = (assessors.GetMaxId() + 1).ToString();
            var a = new ScheduleAssessorSchema { Id = asr, ScheduleDetailId = det, AssessorId = "M1", CompanyID = "1", EnterById = "HR" };
            // asr, one past the maximum assessor id, becomes the id of this first assessor row,
            // which names M1.
            Assert.Equal(1, assessors.Insert(Env(a)));
            // A second insert for the same detail updates the row already there.
            Assert.Equal(1, assessors.Insert(Env(new ScheduleAssessorSchema { Id = "0", ScheduleDetailId = det, AssessorId = "M2", CompanyID = "1" })));
            // Counting by detail id shows that the two inserts together left exactly one assessor
            // row for the detail.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PRFM_ASMNTSCHASESOR WHERE ASMSCHDT_ID = " + det)));

            // The reassignment finds the row by its own id asr, not by detail, and records a
            // remark with the new assessor.
            Assert.Equal(1, assessors.UpdateAssessorByScheduledAssessorId(Env(new ScheduleAssessorSchema { Id = asr, AssessorId = "M3", Remarks = "on leave" })));
            // CONCAT returns current assessor, old assessor and changed flag in one string: M3 is
            // current, M2 (set by the second insert in place of M1) moved to old, and the flag
            // reads 1.
            Assert.Equal("M3,M2,1", Scalar("SELECT CONCAT(SCHASR_ASSESSORID, ',', SCHASR_OLD_ASSESSORID, ',', SCHASR_CHANGED) FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = " + asr));

            // Removing the detail also takes its assessor rows with it, as the zero count below
            // shows.
            Assert.Equal(1, details.Remove(Env(det)));
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PRFM_ASMNTSCHASESOR WHERE ASMSCHDT_ID = " + det)));
            // The schedule is removed last because the detail referred to it.
            Assert.Equal(1, schedules.Remove(Env(sch)));
        }
        // ScheduledEvaluations: the assessor's list of scheduled candidates, and a candidate's stage
        // statuses in the year.
        [Fact]
        public void ScheduledEvaluations_OfTheAssessor_WithStageStatus()
        {
            // Raw SQL runner for seeding and cleanup; each call opens the default database and
            // returns the affected row count.
            Func<string, int> exec = sql => DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql);
            // The random key makes the candidate and assessor employee ids distinct from rows of
            // other runs.
            string key = new Random().Next(10000000).ToString(), cand = "C" + key, asr = "A" + key;
            // One random number from 3000000 up serves as the id in every seeded table; as each id
            // lives in a different table they don't clash, and equal values make the links: plan
            // to stage, schedule to detail, detail to assessor, assessment to its stage.
            int plan = 3000000 + new Random().Next(1000000), stage = plan, sch = plan, det = plan, asm = plan, period = plan;
            // The calendar period and the candidate's placement in it give the candidate a period
            // for the year under test.
            exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DATESTART, CLP_DATEEND) VALUES ('" + period + "', '2026-01-01', '2026-12-31')");
            exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + cand + "', '" + cand + "', 'Ann', 'Lee'), ('" + asr + "', '" + asr + "', 'Bob', 'Ray')");
            exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + cand + "', '" + period + "')");
            exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE) VALUES (" + plan + ", 'Annual')");
            exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_SORTORDER) VALUES (" + stage + ", " + plan + ", 'Self', 1)");
            exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, PLN_ID, ASMSCH_YEAR) VALUES (" + sch + ", '" + cand + "', " + plan + ", 2026)");
            exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_DATESCHEDULED, ASMSCHDT_STATUS) VALUES (" + det + ", " + sch + ", " + stage + ", '2026-03-01', 'Scheduled')");
            // The assessor row reuses det as its own id and points at the detail with det, naming
            // the seeded assessor employee.
            exec("INSERT INTO PRFM_ASMNTSCHASESOR (SCHASR_ID, ASMSCHDT_ID, SCHASR_ASSESSORID) VALUES (" + det + ", " + det + ", '" + asr + "')");
            // An assessment for the same candidate, plan and year with one stage in Drafted
            // supplies the status both reads are expected to show.
            exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR) VALUES (" + asm + ", '" + cand + "', " + plan + ", '2026')");
            exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS) VALUES (" + asm + ", " + asm + ", " + stage + ", 'Drafted')");

            IBLScheduledEvaluation bl = PerformanceBLFactory.GetScheduleEvaluation();
            // Only assessor, plan and year identify the seeded rows; department, location, section
            // and employee are passed as 0.
            var criteria = new AssessmentPlanSchema { CurrentUserId = asr, PlanID = plan.ToString(), DepartmentCode = "0", LocationCode = "0", SectionCode = "0", SchYear = "2026", employeeidJD = "0" };
            // With the flag true the seeded candidate is the single row; the same criteria with
            // false return none, so the flag splits the assessor's list.
            DataTable mine = Table(bl.GetSechduleCustomelyConditionedByAssessor(Env(criteria), true));
            Assert.Equal(1, mine.Rows.Count);
            Assert.Equal("Drafted", mine.Rows[0]["ASMSTG_STATUS"]);
            // The expected full name has two spaces between the first and last names the test
            // inserted.
            Assert.Equal("Bob  Ray", mine.Rows[0]["Assessor_FullName"]);
            Assert.Empty(Table(bl.GetSechduleCustomelyConditionedByAssessor(Env(criteria), false)).Rows);

            // This read takes the candidate as CurrentUserId, not the assessor, with the same plan
            // and year.
            DataTable stages = Table(bl.GetPreviousStageStatus(Env(new AssessmentPlanSchema { CurrentUserId = cand, SchYear = "2026", PlanID = plan.ToString() })));
            // Joining title and status lets one assert check the plan stage title and the
            // assessment stage status together.
            Assert.Equal("Self,Drafted", stages.Rows[0]["PrevStgTitle"] + "," + stages.Rows[0]["PrevStgStatus"]);

            // Deletes run children first, then the setup rows; with no finally they only run when
            // every assert above passed.
            exec("DELETE FROM PRFM_ASMNTSTAGE WHERE ASMSTG_ID = " + asm);
            exec("DELETE FROM PRFM_ASMNT WHERE ASM_ID = " + asm);
            exec("DELETE FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = " + det);
            exec("DELETE FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCHDT_ID = " + det);
            exec("DELETE FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID = " + sch);
            exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = " + stage);
            exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + plan);
            exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + cand + "'");
            exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + cand + "', '" + asr + "')");
            exec("DELETE FROM SETUP_CALENDER_PERIOD WHERE CLP_ID = '" + period + "'");
        }
    }
}
