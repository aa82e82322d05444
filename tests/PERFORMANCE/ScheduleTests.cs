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
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }

        [Fact]
        public void Schedule_WithStageDetailAndAssessor_SavedReassignedRemoved()
        {
            IBLSchedule schedules = PerformanceBLFactory.GetSchedule();
            IBLScheduleDetail details = PerformanceBLFactory.GetScheduleDetail();
            IBLScheduleAssessor assessors = PerformanceBLFactory.GetScheduleAssessor();

            string sch = (schedules.GetMaxId() + 1).ToString(), stage = "9" + sch;
            Assert.Equal(1, schedules.Insert(Env(new ScheduleSchema { ID = sch, CandidateId = "E1", ModuleId = "1", PlanId = "5", PeriodId = "1", CompanyID = "1", ScheduleYear = 2026 })));
            Assert.Equal("E1", Table(schedules.GetByID(Env(sch))).Rows[0]["ASMSCH_CANDIDATEID"]);

            string det = details.GetMaxId().ToString();
            var d = new ScheduleSchemaDetail { ID = det, ScheduleId = sch, PlanStageId = stage, DateScheduled = new DateTime(2026, 3, 1), DateScheduledEnd = new DateTime(2026, 3, 15),
                DateUserSch = new DateTime(2026, 3, 1), DateSystemSch = new DateTime(2026, 3, 1), Status = "Scheduled", CompanyID = "1", SendEmail = "0" };
            Assert.Equal(1, details.Insert(Env(d)));
            Assert.Equal(new DateTime(2026, 3, 1), Convert.ToDateTime(Table(details.SelectSCHDateforBellCurvebyPlnstgid(stage)).Rows[0]["ASMSCHDT_DATESCHEDULED"]));

            string asr = (assessors.GetMaxId() + 1).ToString();
            var a = new ScheduleAssessorSchema { Id = asr, ScheduleDetailId = det, AssessorId = "M1", CompanyID = "1", EnterById = "HR" };
            Assert.Equal(1, assessors.Insert(Env(a)));
            // A second insert for the same detail updates the row already there.
            Assert.Equal(1, assessors.Insert(Env(new ScheduleAssessorSchema { Id = "0", ScheduleDetailId = det, AssessorId = "M2", CompanyID = "1" })));
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PRFM_ASMNTSCHASESOR WHERE ASMSCHDT_ID = " + det)));

            Assert.Equal(1, assessors.UpdateAssessorByScheduledAssessorId(Env(new ScheduleAssessorSchema { Id = asr, AssessorId = "M3", Remarks = "on leave" })));
            Assert.Equal("M3,M2,1", Scalar("SELECT CONCAT(SCHASR_ASSESSORID, ',', SCHASR_OLD_ASSESSORID, ',', SCHASR_CHANGED) FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = " + asr));

            Assert.Equal(1, details.Remove(Env(det)));
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM PRFM_ASMNTSCHASESOR WHERE ASMSCHDT_ID = " + det)));
            Assert.Equal(1, schedules.Remove(Env(sch)));
        }
    }
}
