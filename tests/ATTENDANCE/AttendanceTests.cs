/*
 * Runs the attendance business calls against a live database, each test making its own employees,
 * shifts and roster rows under fresh random IDs so that runs and tests do not collide. Rows are
 * made either by raw SQL through the configured default database or by the business calls
 * themselves, then read back through the same interfaces. Masters go in through Env and come out
 * through Table, the first table of the returned DataSet. Most rows are left in the database. The
 * static DefaultNullDate set in the constructor, the payroll setting row and the calendar periods
 * are shared with other code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using Xunit;

namespace TORSADEX.HR.HRIS.ATTENDANCE.Tests
{
    // The business calls of the attendance screens (AttendanceShift, roster planning, manual attendance,
    // leave posting, the dashboard) through AttendanceBLFactory, against MariaDB.
    public class AttendanceTests
    {
        /// <summary>
        /// Gives calendar period IDs from 900000 to 999998, as Next(99999) returns 0 to 99998.
        /// </summary>
        static readonly Random Rnd = new Random();
        static readonly DateTime Day1 = new DateTime(2031, 11, 10), Day2 = new DateTime(2031, 11, 11);

        static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }
        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }
        /// <summary>
        /// Only the first table is read, and a master that is not a DataSet makes the cast throw.
        /// </summary>
        static DataTable Table(IEnvelope env) { return ((DataSet)env.GetMaster()).Tables[0]; }
        static IEnvelope Env(object master) { IEnvelope e = new Envelope(); e.SetMaster(master); return e; }
        /// <summary>
        /// The first ten hex digits of a new GUID; the employee code ("C" + id) and leave group
        /// ("G" + id) are built from it, so these stay unique too.
        /// </summary>
        static string Id() { return Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>
        /// xUnit makes a new instance for each test, so this static is set again before every test
        /// runs.
        /// </summary>
        public AttendanceTests() { GlobalVariableClass.DefaultNullDate = "'01/01/1900'"; }  // as Login sets it

        // An employee in his latest placement under a boss, as SETUP keeps them.
        static string NewEmployee(string boss = "B1")
        {
            string emp = Id();
            // The leave group "G" + emp is the one the leave type in LeavePosting is inserted
            // under, which lets GetLeaveTypeByEmpId find it.
            Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, LVG_ID) VALUES ('" + emp + "', 'C" + emp + "', 'Sara', 'Ali', 'G" + emp + "')");
            // The boss goes in both job-title columns, so the team query in ManualAttendance
            // matches on either one.
            Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_ADMIN, JBT_ID_FUNC) VALUES ('" + emp + "', '1', '" + boss + "', '" + boss + "')");
            return emp;
        }

        static AttendanceShiftSchema NewShift()
        {
            // A shift from 9:00 to 17:00 on Day1 with eight working hours and Sunday as its off
            // day.
            return new AttendanceShiftSchema { ShortDescription = "Morning " + Id(), TimeStart = Day1.AddHours(9), TimeEnd = Day1.AddHours(17),
                WorkingHours = 8, ATS_NO_OF_DAYS = "5", ATS_OFFDAY_SUN = 1, GeneralOTType = "OT1" };
        }

        [Fact]
        public void Shift_SavedFoundEditedRemoved()
        {
            IBLAttendanceShift shifts = AttendanceBLFactory.GetAttendanceShift();
            AttendanceShiftSchema s = NewShift();
            // Insert must fill in s.ID, because every lookup below goes by it.
            Assert.Equal(1, shifts.Insert(Env(s)));
            DataRow row = Table(shifts.GetByID(Env(s.ID))).Rows[0];
            Assert.Equal(s.ShortDescription, row["ATS_SHORT_DESC"]);
            Assert.Equal(1, Convert.ToInt32(row["ATS_OFFDAY_SUN"]));
            // The criterion is a raw SQL condition that uses the SHT alias of the shift query.
            Assert.Single(Table(shifts.GetBySearchCri(Env("SHT.ATS_ID = '" + s.ID + "'"))).Rows);
            Assert.Single(Table(shifts.GetAllShift()).Select("ATS_ID = '" + s.ID + "'"));
            Assert.Single(Table(shifts.GetAll(RecordStatus.All)).Select("ATS_ID = '" + s.ID + "'"));

            s.ShortDescription = "Evening"; s.ATS_OFFDAY_SUN = 0; s.ATS_OFFDAY_FRI = 1;
            Assert.Equal(1, shifts.Edit(Env(s)));
            row = Table(shifts.GetByID(Env(s.ID))).Rows[0];
            Assert.Equal("Evening", row["ATS_SHORT_DESC"]);
            // Both off-day flags are compared as one string, so a failure shows both values.
            Assert.Equal("0,1", row["ATS_OFFDAY_SUN"] + "," + row["ATS_OFFDAY_FRI"]);

            Assert.Equal(1, shifts.Remove(Env(s)));
            Assert.Empty(Table(shifts.GetByID(Env(s.ID))).Rows);
        }

        [Fact]
        public void NonWorkingShift_IsSavedWithoutTimes_AndOfferedAsTheOffDayShift()
        {
            IBLAttendanceShift shifts = AttendanceBLFactory.GetAttendanceShift();
            AttendanceShiftSchema s = NewShift();
            s.NonWorking = 1;
            Assert.Equal(1, shifts.Insert(Env(s)));
            DataRow row = Table(shifts.GetByID(Env(s.ID))).Rows[0];
            Assert.Equal(DBNull.Value, row["ATS_START_TIME"]);
            Assert.Equal(s.ShortDescription, row["ATS_SHORT_DESC"]);
            // Only checks that the shift GetNonWorkingShift returns is flagged non-working,
            // because other non-working shifts may already exist.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT ATS_NONWORKING FROM ATT_SHIFT WHERE ATS_ID = '" + shifts.GetNonWorkingShift() + "'")));
            Assert.Equal(1, shifts.Remove(Env(s)));
        }

        static AttendanceScheduleSchema Day(string emp, string shift, DateTime day, int period = 1)
        {
            return new AttendanceScheduleSchema { EmployeeID = emp, ShiftID = shift, ScheduleDate = day, PeriodID = period, Remarks = "",
                ShiftArrivalTime = day.AddHours(9), ShiftDepartureTime = day.AddHours(17) };
        }

        static string Plan(IBLAttendanceSchedule schedule, string emp, int period = 1)
        {
            IBLAttendanceShift shifts = AttendanceBLFactory.GetAttendanceShift();
            AttendanceShiftSchema s = NewShift();
            shifts.Insert(Env(s));
            // The list mixes a plain string in between the two schedule days; the call is expected
            // to return 1 for the whole list, and the test that follows expects only two planned
            // rows.
            Assert.Equal(1, schedule.InsertAttendanceSchedule(Env(new List<object> { Day(emp, s.ID, Day1, period), "skipped", Day(emp, s.ID, Day2, period) })));
            return s.ID;
        }

        static DataTable Planned(IBLAttendanceSchedule schedule, string emp)
        {
            // The employee filter is passed as a quoted SQL list; both Day1 and Day2 are expected
            // back, so the range includes its ends.
            return Table(schedule.GetSchedulesbyDateAndEmp("'" + emp + "'", Day1, Day2));
        }

        [Fact]
        public void Roster_PlannedReplacedEditedDeleted()
        {
            IBLAttendanceSchedule schedule = AttendanceBLFactory.GetAttendanceSchedule();
            string emp = NewEmployee(), shift = Plan(schedule, emp);
            DataTable planned = Planned(schedule, emp);
            Assert.Equal(2, planned.Rows.Count);
            Assert.StartsWith("Morning", planned.Rows[0]["ATS_SHORT_DESC"].ToString());

            // Planning the same days again replaces the unposted rows instead of adding to them.
            Plan(schedule, emp);
            planned = Planned(schedule, emp);
            Assert.Equal(2, planned.Rows.Count);
            // Each Plan call inserts a new shift, so the replacing rows carry the new shift's ID.
            Assert.NotEqual(shift, planned.Rows[0]["ATS_ID"]);

            AttendanceScheduleSchema day = Day(emp, shift, Day1);
            // The edit puts the first shift back on the day, which the next check reads by ASS_ID.
            day.ID = Convert.ToInt32(planned.Rows[0]["ASS_ID"]); day.oldShift = "0"; day.Remarks = "swapped";
            Assert.Equal(1, schedule.EditScheduleByDateAndEmpId(Env(day)));
            Assert.Equal(shift, Table(schedule.GetByID(Env(day.ID.ToString()))).Rows[0]["ATS_ID"]);

            // Only ASS_ID is filled; the delete is expected to report both rows.
            var both = planned.Rows.Cast<DataRow>().Select(r => (object)new AttendanceScheduleSchema { ID = Convert.ToInt32(r["ASS_ID"]) }).ToList();
            Assert.Equal(2, schedule.DeleteBulkSchedule(Env(both)));
            Assert.Empty(Planned(schedule, emp).Rows);
        }

        // A roster planned over the turn of a year is listed for those days (they were compared as month-first texts).
        [Fact]
        public void Roster_PlannedOverTheYearEnd_IsListed()
        {
            IBLAttendanceSchedule schedule = AttendanceBLFactory.GetAttendanceSchedule();
            IBLAttendanceShift shifts = AttendanceBLFactory.GetAttendanceShift();
            AttendanceShiftSchema s = NewShift();
            shifts.Insert(Env(s));
            string emp = NewEmployee();
            DateTime last = new DateTime(2031, 12, 31), first = last.AddDays(1);
            Assert.Equal(1, schedule.InsertAttendanceSchedule(Env(new List<object> { Day(emp, s.ID, last), Day(emp, s.ID, first) })));
            Assert.Equal(2, Table(schedule.GetSchedulesbyDateAndEmp("'" + emp + "'", last, first)).Rows.Count);
        }

        [Theory]
        [InlineData(true, "late")]
        [InlineData(false, "late")]
        public void Roster_BulkUpdate_CommitsEveryItemThatMatches(bool lastMatches, string expected)
        {
            IBLAttendanceSchedule schedule = AttendanceBLFactory.GetAttendanceSchedule();
            string emp = NewEmployee();
            Plan(schedule, emp);
            DataTable planned = Planned(schedule, emp);
            var items = new List<object>();
            foreach (DataRow r in planned.Rows)
                items.Add(new AttendanceScheduleSchema { ID = Convert.ToInt32(r["ASS_ID"]), oldShift = "1", Remarks = "late" });
            if (!lastMatches) items.Add(new AttendanceScheduleSchema { ID = -1, oldShift = "1", Remarks = "late" });
            Assert.Equal(planned.Rows.Count, schedule.UpdateBulkSchedule(Env(items)));
            Assert.All(Planned(schedule, emp).Rows.Cast<DataRow>(), r => Assert.Equal(expected, r["ATD_REMARKS"].ToString()));
        }

        [Fact]
        public void ManualAttendance_MarkedAndListedForTheTeam()
        {
            IBLAttendanceSchedule schedule = AttendanceBLFactory.GetAttendanceSchedule();
            string boss = Id(), emp = NewEmployee(boss);
            Plan(schedule, emp);
            DataRow planned = Planned(schedule, emp).Rows[0];
            // Arrival at 9.5 hours is 9:30, half an hour after the shift's start, recorded with
            // LateInTag 1.
            var day = new AttendanceScheduleSchema { ID = Convert.ToInt32(planned["ASS_ID"]), EmployeeID = emp, Remarks = "traffic", LeaveTypeID = "",
                ActualArrivalTime = Day1.AddHours(9.5), ActualDepartureTime = Day1.AddHours(17), WorkedHours = 7.3m, LateInTag = 1, Status = 1, LoginUserId = boss };
            Assert.Equal(1, schedule.EditTeamManualAttendance(Env(day)));

            DataRow[] marked = Table(schedule.SelectAttendancebyCri("EMP.EMP_ID = '" + emp + "'", Day1, Day2)).Select("ASS_ID = " + day.ID);
            Assert.Equal("traffic", marked[0]["ATD_REMARKS"]);
            Assert.Equal(7.3m, Convert.ToDecimal(marked[0]["ATD_WORKED_HOURS"]));
            // The boss ID is new in this test, so only this employee's two planned days can match.
            Assert.Equal(2, Table(schedule.GetTeamAttendaceByCri("(PLAC.JBT_ID_ADMIN = '" + boss + "' OR PLAC.JBT_ID_FUNC = '" + boss + "')")).Rows.Count);
            // No attendance exists in the days after Day2, so this window must come back empty.
            Assert.Empty(Table(schedule.SelectAttendancebyCri("EMP.EMP_ID = '" + emp + "'", Day2.AddDays(1), Day2.AddDays(2))).Rows);
        }

        [Fact]
        public void LeavePosting_MarksTheDayAndKeepsOneRosterRowPerDay()
        {
            IBLAttendanceSchedule schedule = AttendanceBLFactory.GetAttendanceSchedule();
            string emp = NewEmployee(), lt = Id();
            // The leave type is put in the employee's leave group "G" + emp.
            Exec("INSERT INTO SETUP_LEAVETYPE (LT_ID, LT_CODE, LT_DESCRIPTION, LVG_ID) VALUES ('" + lt + "', 'AL', 'Annual', 'G" + emp + "')");
            Assert.Equal("Annual", Table(schedule.GetLeaveTypeByEmpId(emp)).Rows[0]["LT_DESCRIPTION"]);
            Plan(schedule, emp);
            var leave = new AttendanceScheduleSchema { EmployeeID = emp, EmployeeCode = "C" + emp, ScheduleDate = Day1, LeaveTypeID = lt, LeaveTypeCode = "AL",
                Status = 1, Remarks = "on leave", LoginUserId = "u1", PeriodID = 1, RosterIday = 10, HalfLeave = 0 };
            Assert.Equal(1, schedule.UpdateLeavesOnPosting(Env(new List<object> { leave })));
            // DataTable.Select reads a date literal between # signs in month/day/year order.
            DataRow day = Planned(schedule, emp).Select("ATD_SCHEDULE_DATE = #" + Day1.ToString("MM/dd/yyyy") + "#").FirstOrDefault();
            Assert.Null(day);  // posted (status 1): no longer among the planned days
            Assert.Equal(lt, Scalar("SELECT LT_ID FROM ATT_ATTENDANCE_SCHEDULE WHERE EMP_ID = '" + emp + "' AND ATD_STATUS = 1"));

            leave.HalfLeave = 1;
            Assert.Equal(1, schedule.UpdateLeavesOnPosting(Env(new List<object> { leave })));
            // Posting the same day again with HalfLeave 1 must keep one roster detail row and set
            // its half-day flag, giving "1,1" for count and maximum.
            Assert.Equal("1,1", Scalar("SELECT CONCAT(COUNT(*), ',', MAX(rsd_ihalf_day)) FROM HR_ROSTER_DETAIL WHERE rsd_semployee = 'C" + emp + "'"));
        }

        [Theory]
        [InlineData("1", true)]
        [InlineData("0", false)]
        public void RosterOnPayroll_FollowsThePayrollSetting(string value, bool enabled)
        {
            // Deleting first leaves exactly one row for the setting, whichever case ran before.
            Exec("DELETE FROM PR_DEFAULT_VALUES WHERE pdv_desc = 'UO_PR_SYSTEM.I_IROSTER'");
            Exec("INSERT INTO PR_DEFAULT_VALUES (pdv_desc, pdv_value) VALUES ('UO_PR_SYSTEM.I_IROSTER', '" + value + "')");
            Assert.Equal(enabled, AttendanceBLFactory.GetAttendanceSchedule().CheckRosterEnabledonPayroll());
        }

        [Fact]
        public void Dashboard_PeriodsOfTheYear_AndTheEmployeesSummary()
        {
            IBLAttendanceDashboard dashboard = AttendanceBLFactory.GetAttendanceDashboard();
            object active = Scalar("SELECT CLP_ID FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD = 1");
            // The random ID keeps this period apart from real ones, and the finally block deletes
            // it.
            int period = 900000 + Rnd.Next(99999);
            // The new period is made active only when no active period exists, so there is never
            // more than one active.
            Exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DESCRIPTION, CLP_DATESTART, CLP_ACTIVEPERIOD) VALUES (" + period + ", 'Nov 2031', '2031-11-01', " + (active == null ? 1 : 0) + ")");
            try
            {
                Assert.Single(Table(dashboard.GetPeriodsByCurrentYear()).Select("CLP_ACTIVEPERIOD = 1"));

                IBLAttendanceSchedule schedule = AttendanceBLFactory.GetAttendanceSchedule();
                string emp = NewEmployee();
                Plan(schedule, emp, period);
                // The employee's own ID is passed as the login user, and exactly one row for that
                // employee is expected.
                Assert.Equal(emp, Table(dashboard.SelectByLoginUser(emp, period.ToString())).Rows.Cast<DataRow>().Single()["emp_id"]);
                foreach (DataRow r in Planned(schedule, emp).Rows)
                    schedule.EditTeamManualAttendance(Env(new AttendanceScheduleSchema { ID = Convert.ToInt32(r["ASS_ID"]), EmployeeID = emp, Remarks = "",
                        LeaveTypeID = "", WorkedHours = 8, LateInTag = 1, Status = 1, ActualArrivalTime = Day1, ActualDepartureTime = Day1 }));
                DataRow summary = Table(dashboard.SelectAttendanceSummary(emp, period)).Rows.Cast<DataRow>().Single();
                Assert.Equal("Nov 2031", summary["clp_description"]);
                Assert.Equal(2, Convert.ToInt32(summary["late"]));
                Assert.Equal(2, Convert.ToInt32(summary["less_than_9"]));
            }
            finally { Exec("DELETE FROM SETUP_CALENDER_PERIOD WHERE CLP_ID = " + period); }
        }
    }
}
