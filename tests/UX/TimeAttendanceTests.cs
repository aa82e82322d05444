/*
 * Drives the attendance pages the way a browser would: a test signs in through Site for a session
 * token, opens a page with it, posts back a named control along with name and value pairs for the
 * form fields, then reads a label's text or searches the returned HTML. Rows the pages read are
 * first put into the database with Site.Exec, then checked with Scalar or removed with Exec. Keys
 * come either from the clock, so runs don't collide, or are fixed ids that are cleared first or
 * inserted with INSERT IGNORE, so a rerun still starts from known rows.
 */
using System;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The attendance screens: shifts, the attendance of the user, his team and an employee, the flash box and the calendar.</summary>
    public class TimeAttendanceTests
    {
        /// <summary>A shift saved on the shift screen is found by its description on the shift listing.</summary>
        [Fact]
        public void ShiftSavedAndFoundOnTheListing()
        {
            // The clock read to hundredths makes the description unique per run; at 14:03:27.45 it
            // is "S14032745". The same text is later searched for on the listing and used to
            // delete the row.
            string description = "S" + DateTime.Now.ToString("HHmmssff");
            string token;
            // SignedIn hands the token back through its out parameter, and every Opened call in
            // this file is given it.
            Site site = SignedIn(out token);
            Opened(site, "Atten/AttendanceShift.aspx?M=8&S=0", token);
            // The checkboxes are posted as "on", the value a browser sends for a ticked box. Two
            // ticked days match the two off days, which the refusal cases below show must agree.
            site.PostBack(P + "btnSave", P + "txt_description", description, P + "txt_offdays", "2", P + "chk_saterday", "on",
                P + "chk_sunday", "on", P + "rtp_TimeStart$dateInput", "09:00", P + "rtp_TimeEnd$dateInput", "17:00", P + "txt_WorkingHours", "8");
            Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Opened(site, "Atten/AttendanceShifListing.aspx?ClickTag=0&M=8&S=0", token);
            site.PostBack(P + "btnSearch", P + "txt_Description", description, P + "rdb_Both", "rdb_Both");
            Assert.Contains(description, site.Html);
            // Cleanup runs only once the assertions have passed, and it deletes by the run's
            // unique description so no other shift is touched.
            Site.Exec("DELETE FROM ATT_SHIFT WHERE ATS_SHORT_DESC = '" + description + "'");
        }

        /// <summary>A shift saved again with another count of leaves for early outs keeps the new count.</summary>
        [Fact]
        public void ShiftSavedAgainKeepsItsLeavesForEarlyOuts()
        {
            string description = "E" + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Atten/AttendanceShift.aspx?M=8&S=0", token);
            // The first save stores one early leave.
            site.PostBack(P + "btnSave", P + "txt_description", description, P + "txt_offdays", "2", P + "chk_saterday", "on",
                P + "chk_sunday", "on", P + "rtp_TimeStart$dateInput", "09:00", P + "rtp_TimeEnd$dateInput", "17:00", P + "txt_WorkingHours", "8", P + "txt_EarlyLeaves", "1");
            // The second post-back sends only the save button and early leaves 3; every other
            // field is left to what the page kept from the first save.
            site.PostBack(P + "btnSave", P + "txt_EarlyLeaves", "3");
            Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // Converting Scalar's result to a string lets the comparison hold whatever numeric
            // type the column comes back as.
            Assert.Equal("3", Convert.ToString(Scalar("SELECT ATS_EARLY_LEAVES FROM ATT_SHIFT WHERE ATS_SHORT_DESC = '" + description + "'")));
            Site.Exec("DELETE FROM ATT_SHIFT WHERE ATS_SHORT_DESC = '" + description + "'");
        }

        /// <summary>Back on the shift listing (ClickTag=1) a session finds its own last search, not another session's (one was kept for the whole site).</summary>
        [Fact]
        public void ShiftListingReturnsTheSessionsOwnSearch()
        {
            string token, other;
            // Two separate sign-ins give two sessions, each with its own token.
            Site site = SignedIn(out token), second = SignedIn(out other);
            Opened(site, "Atten/AttendanceShifListing.aspx?ClickTag=0&M=8&S=0", token);
            site.PostBack(P + "btnSearch", P + "txt_Description", "First search", P + "rdb_Both", "rdb_Both");
            Opened(second, "Atten/AttendanceShifListing.aspx?ClickTag=0&M=8&S=0", other);
            // This search comes after the first session's, so a search kept for the whole site
            // would now hold "Second search".
            second.PostBack(P + "btnSearch", P + "txt_Description", "Second search", P + "rdb_Both", "rdb_Both");
            Opened(site, "Atten/AttendanceShifListing.aspx?ClickTag=1&M=8&S=0", token);
            // Box reads the description box of the restored listing, and "First search" shows the
            // search came back from this session.
            Assert.Equal("First search", Box(site, "txt_Description"));
        }

        /// <summary>Back on the shift screen opens the shift listing (ClickTag=1) with the menu values, and no session token in its address.</summary>
        [Fact]
        public void ShiftBackOpensTheListingWithoutTheToken()
        {
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Atten/AttendanceShift.aspx?M=8&S=0", token);
            site.PostBack(P + "btnBack");
            // PathAndQuery drops the host, and the exact match rules out any extra token parameter
            // in the address.
            Assert.Equal("/Atten/AttendanceShifListing.aspx?ClickTag=1&M=8&S=0", site.Url.PathAndQuery);
            Assert.DoesNotContain("Server Error", site.Html);
        }

        /// <summary>
        /// Each case is refused: an empty description, or one off day while Saturday and Sunday are
        /// both ticked, which is a count of two. No times or working hours are posted, and only the
        /// message shown is checked.
        /// </summary>
        [Theory]
        [InlineData("", "2", "Please Enter Description")]
        [InlineData("x", "1", "OFF Days must match the selected days")]
        public void ShiftRefusedWithout(string description, string offDays, string message)
        {
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Atten/AttendanceShift.aspx?M=8&S=0", token);
            site.PostBack(P + "btnSave", P + "txt_description", description, P + "txt_offdays", offDays, P + "chk_saterday", "on", P + "chk_sunday", "on");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
        }

            /// <summary>The attendance flash box of the signed-in employee: the month chosen summarised (late days, average hours) and each day of it listed.</summary>
        [Fact]
        public void AttendanceFlashboxSummarisesTheMonthChosen()
        {
            // The fixed shift and schedule ids are deleted before they are inserted, so rows left
            // by an earlier run don't break the inserts.
            Site.Exec("DELETE FROM ATT_SHIFT WHERE ATS_ID = 'UX15SH'");
            Site.Exec("INSERT INTO ATT_SHIFT (ATS_ID, ATS_SHORT_DESC, ATS_NONWORKING) VALUES ('UX15SH', 'Day shift', 0)");
            Site.Exec("DELETE FROM ATT_ATTENDANCE_SCHEDULE WHERE ASS_ID IN (91501, 91502)");
            // Two days of UXT1: 7 Dec, late by 20 minutes with 8.40 hours worked, and 8 Dec, on
            // time with 10.05 hours.
            Site.Exec("INSERT INTO ATT_ATTENDANCE_SCHEDULE (ASS_ID, EMP_ID, CLP_ID, ATS_ID, ATD_SCHEDULE_DATE, ATD_ACTUAL_ARRIVAL_TIME, ATD_ACTUAL_DEPARTURE_TIME, ATD_WORKED_HOURS, ATD_LATE_IN, ATD_LATE_MINUTES, ATD_STATUS, ATD_REMARKS) VALUES " +
                "(91501, 'UXT1', 12, 'UX15SH', '2026-12-07', '2026-12-07 09:20', '2026-12-07 18:00', 8.40, 1, 20, 1, 'traffic'), (91502, 'UXT1', 12, 'UX15SH', '2026-12-08', '2026-12-08 08:55', '2026-12-08 19:00', 10.05, 0, 0, 1, NULL)");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Ess/AttendanceFlashbox.aspx?M=7&S=0", token);
            // The month list is the post-back target, and the year and month are sent as field
            // values.
            site.PostBack(P + "ddlMonth", P + "ddlYear", "2026", P + "ddlMonth", "12");
            // The summary has one late day, and the average of 8.40 and 10.05 is 9.225, shown as
            // 09.23.
            Assert.Contains("<div>Dec 2026 | 1 | 09.23 |", site.Html);
            // The 20 late minutes show as 20.00, and the empty column between them and the remark
            // is part of the expected text.
            Assert.Contains("<div>07-Dec-2026 | 09:20 | 18:00 | 8.40 | 20.00 |  | traffic</div>", site.Html);
            Assert.Contains("<div>08-Dec-2026 | 08:55 | 19:00 | 10.05 |", site.Html);
            Site.Exec("DELETE FROM ATT_ATTENDANCE_SCHEDULE WHERE ASS_ID IN (91501, 91502)");
        }

            /// <summary>The attendance screen lists the signed-in employee's own attendance of the month (its fixed search range), not other months'; a team search needs its employee.</summary>
        [Fact]
        public void OwnAttendanceOfTheMonthListed()
        {
            DateTime today = DateTime.Today;
            string remark = "Visit " + DateTime.Now.ToString("HHmmssff");
            // Both rows share the remark: today's falls inside the month's search range, and the
            // one dated a month back must be left out. The " before" suffix tells them apart, and
            // a single LIKE on the remark deletes both.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE_ATTENDENCE (EMP_ID, CLP_ID, EA_DATE, EA_DAY, EA_IN, EA_OUT, EA_WORK_HOURS, EA_STATUS, EA_REMARKS) VALUES " +
                "('UXT1', '0', '" + today.ToString("yyyy-MM-dd") + "', 'Today', '" + today.ToString("yyyy-MM-dd") + " 09:05', '" + today.ToString("yyyy-MM-dd") + " 17:35', 8.50, 1, '" + remark + "'), " +
                "('UXT1', '0', '" + today.AddMonths(-1).ToString("yyyy-MM-dd") + "', 'Before', NULL, NULL, 8.00, 1, '" + remark + " before')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Attendance.aspx", token);
            // Whose selects own attendance.
            site.PostBack("btnSearch", "Whose", "rbOwn", "Team", "rbFuncTeam");
            Assert.Contains("<div>" + today.ToString("dd-MMM-yyyy") + " | Today | 09:05 | 17:35 | 8.50 | " + remark + "</div>", site.Html);
            Assert.DoesNotContain(remark + " before", site.Html);
            // The same form switched to the team, with no employee chosen, is refused.
            site.PostBack("btnSearch", "Whose", "rbTeam", "Team", "rbFuncTeam");
            Assert.Equal("Please Select Employee !!", site.Text("lblMessage"));
            Site.Exec("DELETE FROM SETUP_EMPLOYEE_ATTENDENCE WHERE EA_REMARKS LIKE '" + remark + "%'");
        }

            /// <summary>The team search lists the attendance of the team member chosen (one placed under the signed-in employee), kept chosen through the post-back.</summary>
        [Fact]
        public void TeamMembersAttendanceListed()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd"), remark = "Team " + DateTime.Now.ToString("HHmmssff");
            // INSERT IGNORE leaves an employee from an earlier run in place instead of failing on
            // its key.
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UX15TM-ID', 'UX15TM', 'Team', 'Member', '1')");
            // The placement names UXT1 in jbt_id_func, which places the member under the signed-in
            // employee for the team search.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, jbt_id_func) VALUES ('UX15TM-ID', '1', 'UXT1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE_ATTENDENCE (EMP_ID, CLP_ID, EA_DATE, EA_DAY, EA_IN, EA_OUT, EA_WORK_HOURS, EA_STATUS, EA_REMARKS) VALUES " +
                "('UX15TM-ID', '0', '" + today + "', 'Today', '" + today + " 08:10', '" + today + " 16:40', 8.50, 1, '" + remark + "')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Attendance.aspx", token);
            // ddlEmployees carries the member's id, and the row expected is his 08:10 to 16:40
            // day.
            site.PostBack("btnSearch", "Whose", "rbTeam", "Team", "rbFuncTeam", "ddlEmployees", "UX15TM-ID");
            // The rows are removed before the assertion, while the page HTML is already held, so a
            // failing assertion doesn't leave them behind.
            Site.Exec("DELETE FROM SETUP_EMPLOYEE_ATTENDENCE WHERE EA_REMARKS = '" + remark + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX15TM-ID'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'UX15TM-ID'");
            Assert.Contains("| Today | 08:10 | 16:40 | 8.50 | " + remark + "</div>", site.Html);
        }

        /// <summary>
        /// An employee searched with the all-employees option over 1 to 13 Dec 2026 has his 10 Dec
        /// schedule row listed, and the CSV export of the same search holds that row.
        /// </summary>
        [Fact]
        public void AttendanceOfAnEmployeeListedForTheDatesAndExported()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXAT18', 'UXAT18', 'Attending', 'Employee', '1')");
            // The insert selects from DUAL under NOT EXISTS, so a placement is added only when the
            // employee has none and reruns add no second one.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) SELECT 'UXAT18', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXAT18')");
            Site.Exec("INSERT IGNORE INTO ATT_ATTENDANCE_SCHEDULE (ASS_ID, EMP_ID, CLP_ID, ATD_SCHEDULE_DATE, ATD_REMARKS, ATD_LATE_IN, LT_ID, ATD_DISASTER_TAG, ATD_LATEIN_ALLOWED, ATD_EARLYOUT_ALLOWED) VALUES (918018, 'UXAT18', 12, '2026-12-10', 'On site 918018', 0, '0', 0, 0, 0)");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Atten/ManualAttendance.aspx?M=8&S=2", token);
            // Choosing the all-employees option is a post-back of its own, made before the search.
            site.PostBack(P + "rbAllEmployee", P + "Team", "rbAllEmployee");
            // The employee is picked in the list box, and the date range goes in as the date
            // pickers' text inputs.
            site.PostBack(P + "btnSearch", P + "Team", "rbAllEmployee", P + "lsbEmployee", "UXAT18",
                P + "rdpFromDateSearch$dateInput", "2026-12-01", P + "rdpToDateSearch$dateInput", "2026-12-13");
            Assert.Contains("On site 918018", site.Html);
            // The export posts the same employee and dates as the search.
            site.PostBack(P + "btnCsvExport", P + "Team", "rbAllEmployee", P + "lsbEmployee", "UXAT18",
                P + "rdpFromDateSearch$dateInput", "2026-12-01", P + "rdpToDateSearch$dateInput", "2026-12-13");
            // After the export, Html holds the CSV text, which begins with its quoted header row.
            Assert.StartsWith("\"Employee\",\"Date\",", site.Html);
            Assert.Contains("\"2026-12-10\"", site.Html);
            Assert.Contains("\"On site 918018\"", site.Html);
        }

        /// <summary>
        /// The attendance calendar opens with 2026 selected in its year list and a period of 2026
        /// selected.
        /// </summary>
        [Fact]
        public void AttendanceCalendarOpensOnTheActivePeriodOfItsYear()
        {
            string token;
            Site site = SignedIn(out token);
            // Opened also returns the page HTML, and it is matched here directly.
            string html = Opened(site, "Atten/index.aspx?M=8&S=0", token);
            // The regex lets any attributes follow ddlYear" before the list's first option, which
            // must be 2026 and selected.
            Assert.Matches("ddlYear\"[^>]*>\\s*<option value=\"2026\" selected=\"selected\">", html);
            // The option value must be digits, then 1, then anything up to the quote, and its text
            // a three-letter month with 2026, such as "Dec 2026".
            Assert.Matches("<option value=\"[0-9]+,1,[^\"]*\" selected=\"selected\">\\s*[A-Z][a-z]{2} 2026\\s*</option>", html);
        }
    }
}
