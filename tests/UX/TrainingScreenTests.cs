/*
 * Drives the training screens as a signed-in user would, seeding each test's rows straight into
 * the database and deleting them again in a finally block. Each test builds one key for its run
 * and uses it as the id and code of every row it inserts, and inside their titles, so screen
 * lookups, SQL checks and cleanup all find only that run's rows. Pages are loaded with Get and
 * driven with PostBack: first an event target, or an empty string where the button itself is sent
 * as a name/value pair, then name/value pairs. Results are checked through the message label,
 * matches on the returned HTML, or Scalar queries.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Training: the recommendation walked as a user does it, from its screen to the enrolment and the plan report.
    public class TrainingScreenTests
    {
        // A recommendation for an employee of another department on a course calendar: the course list reads the
        // course's title, the recommendation is saved, submitted, found on the tracking screen, opened there and
        // recommended by the stage's approver; enrolment then generates the employee for the calendar and saves the
        // enrolment, and the training plan report lists the course with the employee.
        [Fact]
        public void Recommendation_SubmittedRecommended_EnrolledAndReported()
        {
            // Ticks modulo 100000000 leave at most eight digits, so a tick count ending in
            // 123456789 gives the key U35T23456789.
            string k = "U35T" + DateTime.Now.Ticks % 100000000;
            // Each {0} becomes the key. The order matters: the department comes before the
            // placement that points at it, the course, institute and trainer before the calendar,
            // and the workflow before its stage and stage rows. The calendar's active-before date
            // is set 30 days after the current time, not to a fixed value.
            string[] fixtures = {
                "INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('{0}', '{0}', 'Dept {0}')",
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_EMAIL) VALUES ('{0}', '{0}', 'Trainee', 'Person', '1', '{0}@example.com')",
                "INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('{0}', 12, '{0}')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_TRAININGRESOURCE (TR_ID, TR_CODE, TR_TITLE) VALUES ('{0}', '{0}', 'Trainer {0}')",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TR_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MAX_SEATS, TCC_MIN_SEATS) VALUES ('{0}', 1, '{0}', '{0}', '{0}', 'Run {0}', '2026-12-20', '2026-12-22', DATE_ADD(NOW(), INTERVAL 30 DAY), 10, 1)",
                "INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WF_EMAILINTIMATION, WF_ADMINEMAILADDRESS, CPY_ID, WFE_ID) VALUES ('{0}', 'Flow {0}', 1, 'A', 0, 'hr@example.com', 1, 4)",
                "INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('{0}', '{0}', 1, 'HR', 1, 1)",
                "INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) SELECT '{0}', WAC_ID, 1 FROM SYS_SETUP_WF_ACTIONS WHERE WAC_TITLE IN ('Recommend', 'Reject')",
                "INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('{0}', 'UXT1', 1)" };
            // The screen assigns RCOM_ID, so the test never knows it. This clause finds the
            // recommendation through its workflow key instead. Cleanup must use it before the
            // recommendation row itself is deleted, or the subquery matches nothing.
            string rcom = " WHERE RCOM_ID IN (SELECT RCOM_ID FROM TND_RECOMMENDATION WHERE WF_ID = '" + k + "')";
            try
            {
                // The inserts run inside the try, so rows added before a failing insert are still
                // removed by the finally block.
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                Site site = Site.SignedIn();
                // The token is appended as sys= to every screen URL opened in this session.
                string token = Token(site);
                site.Get("tnd/Recommendation.aspx?id=0&M=3&S=2&sys=" + token);
                // The course's option value must be the key, because it is posted back as the
                // course id on the next lines.
                Assert.Equal(k, Option(site, P + "lstCourses", "Course " + k));
                // Choosing all employees lets the search reach an employee of another department,
                // here department k.
                site.PostBack(P + "rbAllEmp", P + "Team", "rbAllEmp");
                // The filters are employee code k and department k. Designation 0 is posted for
                // that list.
                string[] who = { P + "Team", "rbAllEmp", P + "ddlEmpCodes", k, P + "ddlDepartment", k, P + "ddlDesignation", "0" };
                site.PostBack(P + "btnSearch", who);
                // The employee's option value is read from the list by its text, not assumed.
                site.PostBack("", P + "btnAddEmp", ">", P + "lstEmployee", Option(site, P + "lstEmployee", "Trainee"));
                site.PostBack("", P + "btnAddCourse", ">", P + "lstCourses", k);
                Assert.Equal(k, Option(site, P + "lstSelectedCourses", "Course " + k));
                // The description Reco k is what the tracking grid's row is matched on later. The
                // workflow chosen is the seeded one.
                site.PostBack(P + "btnSave", P + "ddlPriority", "High", P + "rdpRequestDate$dateInput", "2026-12-13", P + "ddlWorkflow", k, P + "txtDescription", "Reco " + k);
                Assert.Equal("Record is saved successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Submit comes after Save, which creates the record it acts on.
                site.PostBack(P + "btnSubmit");
                Assert.Equal("Recommendation is submitted.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));

                // The approver finds it on the tracking screen and opens it from its row.
                site.Get("tnd/RecommendationTracking.aspx?ClickTag=0&M=3&S=2&sys=" + token);
                site.PostBack(P + "btnSearch", P + "ddlRcomEmp", k);
                // This captures the naming-container prefix of the edit image button in the row
                // whose cells are a number and then Reco k. If no such row exists, the group is
                // empty and the next assertion fails.
                string row = Regex.Match(site.Html, "name=\"([^\"]+)\\$lnkEditRcom\"[^>]*/></td><td>\\d+</td><td>Reco " + k + "<").Groups[1].Value;
                Assert.NotEqual("", row);
                // An image button is clicked by posting its .x and .y coordinates. The employee
                // filter is sent again so the grid keeps the same rows.
                site.PostBack("", row + "$lnkEditRcom.x", "1", row + "$lnkEditRcom.y", "1", P + "ddlRcomEmp", k);
                // PopUp returns the relative address of the popup the response opens. It must name
                // the seeded workflow.
                string action = PopUp(site, "ActionOnRecommendation.aspx");
                Assert.Contains("WFId=" + k, action);
                site.Get("tnd/" + action);
                // The popup's controls sit outside the content placeholder, so they are addressed
                // by bare names.
                Assert.Equal(k, Option(site, "lstCourses", "Course " + k));
                // The value of the Recommend action is read from ddlAction rather than assumed.
                site.PostBack("", "btnSubmitRequest", "Submit", "ddlAction", Option(site, "ddlAction", "Recommend"), "txtComment", "Go");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // The screen's message is checked against the stored state: the recommendation's
                // last action is now Recommend.
                Assert.Equal("Recommend", Scalar("SELECT RCOM_LAST_ACTION FROM TND_RECOMMENDATION WHERE WF_ID = '" + k + "'"));

                // Enrolment lists the recommended employee for the calendar and saves the enrolment.
                site.Get("tnd/Enrollment.aspx?M=3&S=3&sys=" + token);
                // Each postback sends the earlier choices again: the course loads its calendars,
                // the calendar is chosen, then Generate lists the employees.
                site.PostBack(P + "ddlCourse", P + "ddlCourse", k);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourse", k, P + "ddlCourseCalender", k);
                site.PostBack(P + "btnGenerate", P + "ddlCourse", k, P + "ddlCourseCalender", k);
                // The generated row shows the employee's code, which is the key, and then the
                // first and last names.
                Assert.Contains("<td>" + k + "</td><td>Trainee</td><td>Person</td>", site.Html);
                site.PostBack(P + "btnSave", P + "ddlCourse", k, P + "ddlCourseCalender", k);
                Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Exactly one enrolment row must exist for this employee on this calendar.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM TND_ENROLLMENT WHERE TCC_ID = '" + k + "' AND EMP_ID = '" + k + "'")));

                // The training plan of the course lists the enrolled employee.
                site.Get("tnd/ParameterForm_TrainingPlan.aspx?M=3&S=5&sys=" + token);
                site.PostBack("", P + "btnView", "View", P + "rdc_Course", k);
                // The form names the folder "home"; the viewer stands in Home.
                site.Get(Regex.Replace(PopUp(site, "ViewReport.aspx"), "^home/", "Home/"));
                // Assert.Matches takes a regular expression, so the parentheses around the code
                // are escaped. The key holds only letters and digits and needs no escaping.
                Assert.Matches("<td>Course " + k + "</td><td>Run " + k + "</td><td>Institute " + k + "</td><td>Trainee Person \\( " + k + " \\) </td>", site.Html);
            }
            finally
            {
                // Cleanup deletes children before their parents, starting with the enrolment that
                // points at the calendar.
                Site.Exec("DELETE FROM TND_ENROLLMENT WHERE TCC_ID = '" + k + "'");
                // Mails queued during the flow are addressed to the seeded employee's address.
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_RECIPIENT = '" + k + "@example.com'");
                foreach (string t in new[] { "TND_RECOMMENDATION_HISTORY", "TND_RECOMMENDATION_DETAIL" }) Site.Exec("DELETE FROM " + t + rcom);
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + t + " WHERE WSG_ID = '" + k + "'");
                // Each table:prefix entry deletes where prefix_ID equals the key. The order puts
                // the recommendation before the workflow, the calendar before course, trainer and
                // institute, the placement before the employee, and the department last.
                foreach (string t in new[] { "TND_RECOMMENDATION:WF", "SETUP_WF:WF", "TND_COURSECALENDER:TCC", "SETUP_COURSE:CRS", "SETUP_TRAININGRESOURCE:TR", "SETUP_INSTITUTE:IST", "SETUP_EMPLOYEEPLACEMENT:EMP", "SETUP_EMPLOYEE:EMP", "SETUP_DEPARTMENT:DPT" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // A recommendation submitted by someone else, at its first stage, open in two windows of its stage's approver: the second window's submit,
        // after the first moved it to the second stage (another approver's), is refused and leaves it there (it was
        // written again from the stage the window had kept).
        [Fact]
        public void ActionOnRecommendation_SecondWindowAfterStageMovedOnRefused()
        {
            string k = NewKey();
            // Ids fall in 61000000 to 61999998, apart from the 60000000 to 60999998 range of the
            // enrolment test, so the two never collide.
            int rcom = 61000000 + new Random().Next(999999);
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WF_EMAILINTIMATION, CPY_ID) VALUES ('" + k + "', 'Flow " + k + "', 2, 'A', 0, 1)");
            // The second stage has the key plus 2 as its id. It gets no action or approver rows,
            // so the approver of stage one has no right on stage two.
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + k + "', '" + k + "', 1, 'HR', 1, 1), ('" + k + "2', '" + k + "', 2, 'Head', 1, 1)");
            // Only the first stage offers Approve.
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) SELECT '" + k + "', WAC_ID, 1 FROM SYS_SETUP_WF_ACTIONS WHERE WAC_TITLE = 'Approve'");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + k + "', 'UXT1', 1)");
            // The recommendation waits at stage 1 after a Submit, with one history row from
            // another user.
            Site.Exec("INSERT INTO TND_RECOMMENDATION (RCOM_ID, RCOM_DESCRIPTION, RCOM_PRIORITY, RCOM_REQUEST_DATE, RCOM_CURRENT_STAGE, RCOM_LAST_ACTION, RCOM_CLOSE, RCOM_CANCEL, WF_ID, CPY_ID) VALUES (" + rcom + ", 'Reco " + k + "', 'High', '2026-12-01', 1, 'Submit', 0, 0, '" + k + "', 1)");
            Site.Exec("INSERT INTO TND_RECOMMENDATION_HISTORY (RCOM_ID, SEQ_NO, RCOM_ACTION_BY, RCOM_ACTION_DATE, RCOM_COMMENTS, RCOM_ACTION, CPY_ID) VALUES (" + rcom + ", 1, 'someone', NOW(), 'Please', 'Submit', 1)");
            try
            {
                // The query values repeat the seeded row: id, workflow, current stage 1 and the
                // last action.
                string page = "tnd/ActionOnRecommendation.aspx?M=1&S=1&RcomId=" + rcom + "&WFId=" + k + "&CruStage=1&Canceltag=0&Action=Submit&ActionBy=someone";
                // Both sessions load the page before either posts, so both hold stage 1.
                Site first = Open(page), second = Open(page);
                first.PostBack("", "btnSubmitRequest", "Submit", "ddlAction", Option(first, "ddlAction", "Approve"), "txtComment", "Go");
                Assert.Equal("Record Saved Successfully", first.Text("lblMessage"));
                // The second window posts the same form that the first one just posted.
                second.PostBack("", "btnSubmitRequest", "Submit", "ddlAction", Option(second, "ddlAction", "Approve"), "txtComment", "Go");
                Assert.Equal("You are not authorize to act on this recommendation", second.Text("lblMessage"));
                // It stays at stage 2, where the first approval moved it.
                Assert.Equal(2, Convert.ToInt32(Scalar("SELECT RCOM_CURRENT_STAGE FROM TND_RECOMMENDATION WHERE RCOM_ID = " + rcom)));
                // Two history rows: the seeded Submit and the first window's Approve. The refused
                // post added none.
                Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID = " + rcom)));
            }
            finally
            {
                foreach (string t in new[] { "TND_RECOMMENDATION_HISTORY", "TND_RECOMMENDATION" }) Site.Exec("DELETE FROM " + t + " WHERE RCOM_ID = " + rcom);
                // Both stage ids, the key and the key plus 2, are removed.
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + t + " WHERE WSG_ID IN ('" + k + "', '" + k + "2')");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + k + "'");
            }
        }

        // Enrolment counts the seats the calendar has registered already: with one of its one seat taken, a recommended
        // employee is refused (he was enrolled, two on a one-seat calendar).
        [Fact]
        public void Enrollment_RegisteredSeatsCounted_OverTheMaxRefused()
        {
            // The employee from Fixtures.NewEmployee is expected on screen as Track Me.
            string k = NewKey(), id = Fixtures.NewEmployee();
            int rcom = 60000000 + new Random().Next(999999);
            // The employee's address is tied to the key, so the mail-queue cleanup can find its
            // mails.
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_EMAIL = '" + k + "@example.com' WHERE EMP_ID = '" + id + "'");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE, CPY_ID) VALUES ('" + k + "', 'Course " + k + "', '" + k + "', 1, 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + k + "', '" + k + "', 'Institute " + k + "')");
            // Minimum and maximum seats are both 1.
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MIN_SEATS, TCC_MAX_SEATS) VALUES ('" + k + "', 1, '" + k + "', '" + k + "', 'Run " + k + "', '2030-01-10', '2030-01-12', '2030-01-01', 1, 1)");
            // UXT1's enrolment takes the one seat before the screen is used. One registered plus
            // one generated makes 2, over the maximum of 1.
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO) VALUES ('" + k + "', '" + k + "', 'UXT1', '1')");
            // The last action Recommend matches the state the first test leaves before it enrols.
            Site.Exec("INSERT INTO TND_RECOMMENDATION (RCOM_ID, RCOM_DESCRIPTION, RCOM_PRIORITY, RCOM_REQUEST_DATE, RCOM_CURRENT_STAGE, RCOM_LAST_ACTION, RCOM_CLOSE, RCOM_CANCEL, WF_ID, CPY_ID, EMP_ID) VALUES (" + rcom + ", 'Reco " + k + "', 'High', '2026-12-01', 1, 'Recommend', 0, 0, '" + k + "', 1, 'UXT1')");
            // The detail row ties the new employee to calendar k.
            Site.Exec("INSERT INTO TND_RECOMMENDATION_DETAIL (RCOM_ID, SEQ_NO, EMP_ID, TCC_ID, CPY_ID) VALUES (" + rcom + ", 1, '" + id + "', '" + k + "', 1)");
            try
            {
                Site site = Open("tnd/Enrollment.aspx?M=3&S=3");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", k);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourse", k, P + "ddlCourseCalender", k);
                site.PostBack(P + "btnGenerate", P + "ddlCourse", k, P + "ddlCourseCalender", k);
                Assert.Contains("<td>" + id + "</td><td>Track</td><td>Me</td>", site.Html);
                site.PostBack(P + "btnSave", P + "ddlCourse", k, P + "ddlCourseCalender", k);
                Assert.Equal("Enrollments cannot be exceeded from max seats.Please mark as pending as per your priority.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // No enrolment was written for the recommended employee.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM TND_ENROLLMENT WHERE TCC_ID = '" + k + "' AND EMP_ID = '" + id + "'")));
            }
            finally
            {
                // This also removes UXT1's seeded enrolment, because it is deleted by calendar.
                Site.Exec("DELETE FROM TND_ENROLLMENT WHERE TCC_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_RECIPIENT = '" + k + "@example.com'");
                foreach (string t in new[] { "TND_RECOMMENDATION_DETAIL", "TND_RECOMMENDATION" }) Site.Exec("DELETE FROM " + t + " WHERE RCOM_ID = " + rcom);
                foreach (string t in new[] { "TND_COURSECALENDER:TCC", "SETUP_INSTITUTE:IST", "SETUP_COURSE:CRS" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
                Fixtures.RemoveEmployee(id);
            }
        }

        // The course chosen on the course calendar listing is chosen again when its session comes back to the listing
        // (ClickTag=1, the calendar's Back), not in another user's session (it was kept for the whole application).
        [Fact]
        public void CourseCalendarListing_ReturnRestoresTheSessionsOwnCourse()
        {
            // The id is UX plus eight hex digits. The chosen string is the markup of the course's
            // selected option.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), chosen = "<option value=\"" + id + "\" selected=\"selected\">";
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_TYPE, CRS_ACTIVE, CPY_ID) VALUES ('" + id + "', 'Course " + id + "', '" + id + "', 'a', 1, 1)");
            try
            {
                Site site = Open("tnd/CourseCalendarListing.aspx?M=3&S=1");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                // A new session returning with ClickTag=1 must not see the first session's course
                // selected.
                Assert.DoesNotContain(chosen, Open("tnd/CourseCalendarListing.aspx?ClickTag=1&M=3&S=1").Html);
                // Open with site reuses that session, whose choice must come back.
                Assert.Contains(chosen, Open("tnd/CourseCalendarListing.aspx?ClickTag=1&M=3&S=1", site).Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'"); }
        }

        // Two course calendars added from the listing's Add New for the course chosen: the second is deleted with its row's
        // Delete button, the first stays listed.
        [Fact]
        public void CourseCalendarListing_CalendarDeletedFromItsRow()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_TYPE, CRS_ACTIVE, CPY_ID) VALUES ('" + id + "', 'Course " + id + "', '" + id + "', 'a', 1, 1)");
            // Frequency, institute, language and trainer rows keyed by id give the calendar form's
            // lists a value to post.
            Site.Exec("INSERT INTO SYS_SETUP_FREQUENCY (FRE_ID, FRE_CODE, FRE_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Yearly', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Institute " + id + "', 1, 1)");
            Site.Exec("INSERT INTO SYS_SETUP_LANGUAGE (LAN_ID, LAN_CODE, LAN_TITLE) VALUES ('" + id + "', '" + id + "', 'Lang')");
            Site.Exec("INSERT INTO SETUP_TRAININGRESOURCE (TR_ID, TR_CODE, TR_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Trainer', 1)");
            try
            {
                Site site = Open("tnd/CourseCalendarListing.aspx?M=3&S=1");
                // The listing's address is kept so each round, and the check after it, starts from
                // the same page.
                string listing = site.Url.PathAndQuery;
                foreach (string venue in new[] { "Hall A", "Hall B" })
                {
                    site.Get(listing);
                    // The course is chosen again after each reload before Add New is posted.
                    site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                    site.PostBack(P + "AddNew");
                    site.PostBack(P + "SaveChanges", P + "TCC_VENUE", venue, P + "IST_ID", id, P + "FRE_ID", id, P + "LAN_ID", id, P + "TR_ID", id,
                        P + "TCC_FROMDATE$dateInput", "2026-05-05", P + "TCC_TODATE$dateInput", "2026-05-09", P + "TCC_MAX_SEATS", "8", P + "txtDescription", "Basics",
                        P + "TCC_ACTIVE_BEFORE_DATE$dateInput", "2026-05-20", P + "TCC_MIN_SEATS", "2");
                    Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                }

                site.Get(listing);
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                // The lazy match takes the first Delete button after the Hall B cell. Without
                // RegexOptions.Singleline the dot matches no newline, so the cell and button must
                // sit on one line of HTML.
                string delete = Regex.Match(site.Html, "<td>Hall B</td>.*?name=\"([^\"]+lnkDelete)\"").Groups[1].Value;
                // The Delete image button is clicked by posting its .x and .y coordinates.
                site.PostBack("", delete + ".x", "4", delete + ".y", "4");
                Assert.Equal("Record Deleted Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // GROUP_CONCAT returns exactly Hall A only if Hall A is the one calendar left for
                // the course.
                Assert.Equal("Hall A", Scalar("SELECT GROUP_CONCAT(TCC_VENUE) FROM TND_COURSECALENDER WHERE CRS_ID = '" + id + "'"));
                Assert.Contains("<td>Hall A</td>", site.Html);
                Assert.DoesNotContain("<td>Hall B</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE CRS_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
                Site.Exec("DELETE FROM SYS_SETUP_FREQUENCY WHERE FRE_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SYS_SETUP_LANGUAGE WHERE LAN_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_TRAININGRESOURCE WHERE TR_ID = '" + id + "'");
            }
        }

        // HR's feedback on a trainee: the course chosen lists its calendars, the calendar its enrolled employees; the
        // employee chosen brings the questions of the calendar's HR form, and the rating given is saved with the comment.
        [Fact]
        public void HRFeedBack_CourseCalendarEmployeeChosen_RatingSaved()
        {
            string k = "U35F" + DateTime.Now.Ticks % 100000000;
            // The rating, from 900000 to 999998, is both the rating's id and the question's
            // required rating. It is posted as the dropdown value and read back.
            int rating = new Random().Next(900000, 999999);
            string[] fixtures = {
                "INSERT INTO SETUP_EVALUATIONSECTION (SEV_ID, SEV_CODE, SEV_TITLE) VALUES ('{0}', '{0}', 'Section {0}')",
                "INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS) VALUES ('{0}', 'Form {0}', 1)",
                "INSERT INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('{1}', 'Good {0}')",
                "INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING) VALUES ('{0}', 1, '{0}', 'Applied it?', 5, {1})",
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('{0}', '{0}', 'Rated', 'Trainee', '1')",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('{0}', '{0}', 'Course {0}', 1)",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('{0}', '{0}', 'Inst {0}')",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MAX_SEATS, TCC_MIN_SEATS, ASF_ID_HR) VALUES ('{0}', '{0}', 1, '{0}', 'Run {0}', '2026-12-01', '2026-12-02', '2099-01-01', 10, 1, '{0}')",
                "INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO, ENR_ISPRESENT) VALUES ('{0}', '{0}', '{0}', 'ENR{0}', 1)" };
            try
            {
                // {0} is the key and {1} is the rating.
                foreach (string f in fixtures) Site.Exec(string.Format(f, k, rating));
                Site site = Site.SignedIn();
                site.Get("tnd/HRFeedBack.aspx?M=3&S=4&sys=" + Token(site));
                // The course option's text reads (k) Course k. Its value is then posted as k.
                site.PostBack(P + "ddlCourse", P + "ddlCourse", Option(site, P + "ddlCourse", "(" + k + ") Course " + k));
                string calendar = Option(site, P + "ddlCourseCalender", "Run " + k);
                Assert.Equal(k, calendar);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourse", k, P + "ddlCourseCalender", calendar);
                site.PostBack(P + "ddlEmployee", P + "ddlCourse", k, P + "ddlCourseCalender", calendar, P + "ddlEmployee", k);
                // This finds the name of the rating dropdown inside the feedback repeater. It is
                // empty if the employee's questions did not load.
                string ratingList = Regex.Match(site.Html, "name=\"([^\"]*rptTFBDetail[^\"]*dll_AssessRating)\"").Groups[1].Value;
                Assert.NotEqual("", ratingList);
                Assert.Contains("Applied it?", site.Html);
                // The earlier choices are sent again along with the rating and the comment.
                site.PostBack(P + "SaveTrainingFeedBack", P + "ddlCourse", k, P + "ddlCourseCalender", calendar, P + "ddlEmployee", k, ratingList, rating.ToString(), P + "txtOtherComments", "Applies it");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The detail row's rating is reached through the feedback row, found by calendar,
                // employee and comment.
                Assert.Equal(rating.ToString(), Convert.ToString(Scalar("SELECT D.TFB_RATING FROM TND_TRAINING_FEEDBACK F JOIN TND_TRAINING_FEEDBACK_DETAIL D ON D.TFB_ID = F.TFB_ID WHERE F.TCC_ID = '" + k + "' AND F.EMP_ID = '" + k + "' AND F.TFB_COMMENT = 'Applies it'")));
            }
            finally
            {
                // The feedback detail is deleted before the feedback.
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TCC_ID = '" + k + "'");
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK WHERE TCC_ID = '" + k + "'");
                Site.Exec("DELETE FROM SYS_SETUP_RATING WHERE RAT_ID = '" + rating + "'");
                // The ASF prefix serves both the questions and their form, so the questions go
                // first.
                foreach (string t in new[] { "TND_ENROLLMENT:ENR", "TND_COURSECALENDER:TCC", "SETUP_INSTITUTE:IST", "SETUP_COURSE:CRS", "SETUP_EMPLOYEE:EMP", "RECT_ASF_QUESTIONS:ASF", "RECT_ASSESMENTFORM:ASF", "SETUP_EVALUATIONSECTION:SEV" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }
    }
}
