/*
 * Drives the manual time sheet page end to end for a freshly inserted employee, placement and user
 * that all share one key k. Each test seeds these rows with Site.Exec, signs in as that user,
 * walks the page by post-backs, and checks both the message shown and the rows written. A finally
 * block then deletes every seeded and produced row, so a failing assertion still leaves the tables
 * as they were.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Attendance: the manual time sheet walked by an employee of the program's own (placed in the active period).
    public class AttendanceScreenTests
    {
        // The manual time sheet: one's own search lists the days of the period (it answered "The given key 'MT_WorkingFrom' was
        // not present": its grid had no columns), and a day checked in its row is submitted.
        [Fact]
        public void ManualTimeSheet_OwnDaysListed_CheckedDaySubmitted()
        {
            // Ticks modulo 100000000 leaves at most eight digits after the four-letter tag, so k
            // has at most twelve characters. The same k serves as the employee id, employee code
            // and user id.
            string k = "U32M" + DateTime.Now.Ticks % 100000000;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Time', 'Keeper', '" + k + "', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD) VALUES ('" + k + "', '" + k + "', 12)");
            Site.Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + k + "', 'Time', 'Keeper', '" + k + "@example.com', 'secret')");
            try
            {
                Site site = Site.SignedIn(k);
                site.Get("ManualTimeSheet.aspx");
                // Whose=rbOwn is posted again with every later post-back, so each request keeps
                // the own option selected.
                site.PostBack("rbOwn", "Whose", "rbOwn");
                site.PostBack("btnSearch", "Whose", "rbOwn");
                Assert.Contains("Not Submitted", site.Html);
                // Regex.Match returns the first match in page order. That is the check box of the
                // first listed day, or an empty string if the grid rendered no boxes.
                string first = Regex.Match(site.Html, "name=\"([^\"]*\\$chkH)\"").Groups[1].Value;
                site.PostBack("SubmitAtten", "Whose", "rbOwn");
                Assert.Equal("Please Select at Least One Day to Submit", site.Text("lblMessage"));
                site.PostBack("SubmitAtten", "Whose", "rbOwn", first, "on");
                Assert.Equal("Attendance Submitted Successfully", site.Text("lblMessage"));
                // The UPDATE sets a value to itself and is used only for its row count. Exactly
                // one detail row of this employee must have MT_STATUS 1 and a day-of-month of 1,
                // which ties the first box checked to day 1.
                Assert.Equal(1, Site.Exec("UPDATE MT_ATTEN_DETAIL SET MT_STATUS = 1 WHERE MT_EMP_ID = '" + k + "' AND MT_STATUS = 1 AND DAY(MT_DATE) = 1"));
            }
            finally
            {
                // Detail rows are removed first, then the master rows this user submitted, then
                // the seeded placement, employee and user.
                Site.Exec("DELETE FROM MT_ATTEN_DETAIL WHERE MT_EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM MT_ATTEN_MASTER WHERE MT_SubmitBy = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // A day submitted after an earlier request was deleted (so a request holds the id that counting gives) gets an id of its own.
        [Fact]
        public void ManualTimeSheet_SubmittedAfterADeletedRequest_GetsAnUnusedRequestId()
        {
            string k = "U32N" + DateTime.Now.Ticks % 100000000;
            // Seeds a request id two past the row count. For example, with 10 rows this row gets
            // id 12 and the table then holds 11 rows, so counting plus one gives 12 again. The X
            // suffix marks the row for cleanup.
            Site.Exec("INSERT INTO MT_ATTEN_MASTER (MT_REQ_ID, MT_SubmitBy) SELECT COUNT(*) + 2, '" + k + "X' FROM MT_ATTEN_MASTER");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Time', 'Keeper', '" + k + "', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD) VALUES ('" + k + "', '" + k + "', 12)");
            Site.Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + k + "', 'Time', 'Keeper', '" + k + "@example.com', 'secret')");
            try
            {
                Site site = Site.SignedIn(k);
                site.Get("ManualTimeSheet.aspx");
                site.PostBack("rbOwn", "Whose", "rbOwn");
                site.PostBack("btnSearch", "Whose", "rbOwn");
                string first = Regex.Match(site.Html, "name=\"([^\"]*\\$chkH)\"").Groups[1].Value;
                site.PostBack("SubmitAtten", "Whose", "rbOwn", first, "on");
                Assert.Equal("Attendance Submitted Successfully", site.Text("lblMessage"));
                // The highest request id submitted by k must belong to exactly one master row; a
                // clash with the seeded row would make the count 2.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM MT_ATTEN_MASTER WHERE MT_REQ_ID = (SELECT MAX(MT_REQ_ID) FROM MT_ATTEN_MASTER WHERE MT_SubmitBy = '" + k + "')")));
            }
            finally
            {
                Site.Exec("DELETE FROM MT_ATTEN_DETAIL WHERE MT_EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM MT_ATTEN_MASTER WHERE MT_SubmitBy IN ('" + k + "', '" + k + "X')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }
    }
}
