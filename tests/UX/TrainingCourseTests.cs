/*
 * Exercises the training screens through Site: a test seeds its rows with Site.Exec, opens a page
 * either after signing in with a token or through Open, and posts back a control with name and
 * value pairs. It then checks a label, the returned HTML or a Scalar query. Most tests build their
 * keys fresh from a GUID, a random number or the clock's ticks, and delete their rows in a finally
 * block. Grid controls, whose names carry a generated row prefix, are found with regular
 * expressions or with Footer and Option and then posted by name. Recommendation, Enrolled and
 * Unenrolled are setup and teardown shared by several tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The training screens (tnd/): courses and their calendar, enrolment, costs and completion, feedback, budgets, trainers and recommendations.</summary>
    public class TrainingCourseTests
    {
            /// <summary>A training recommendation at stage 1 of a two-stage work flow whose stage offers approve and reject, submitted by the test user.</summary>
        static void Recommendation()
        {
            // Every fixed key is deleted first; the refusal test leaves its rows in place, so the
            // next call must clear them before inserting the same ids.
            Site.Exec("DELETE FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501");
            Site.Exec("DELETE FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID = 91501");
            Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = 'UX15WF'");
            Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = 'UX15WF'");
            Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID = 'UX15WS'");
            // WF_NOOFSTAGES is 2 and stage 1 is the only stage row; the approve case expects the
            // stage to become 2.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID, WF_EMAILINTIMATION) VALUES ('UX15WF', 'Recommendation flow', 2, 'A', 1, 0)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS) VALUES ('UX15WS', 'UX15WF', 1, 'Review', 1)");
            // The stage's two actions are 4 and 2, and the tests post 4 as the action chosen.
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID) VALUES ('UX15WS', '4'), ('UX15WS', '2')");
            // Seeded as already submitted: stage 1, last action Submit, neither closed nor
            // cancelled, requested by UXT1.
            Site.Exec("INSERT INTO TND_RECOMMENDATION (RCOM_ID, RCOM_DESCRIPTION, RCOM_PRIORITY, RCOM_REQUEST_DATE, RCOM_CURRENT_STAGE, RCOM_LAST_ACTION, RCOM_CLOSE, RCOM_CANCEL, WF_ID, CPY_ID, EMP_ID) VALUES (91501, 'Excel course', 'High', '2026-12-01', 1, 'Submit', 0, 0, 'UX15WF', 1, 'UXT1')");
            // The submission is history entry 1, so the action a test takes is expected to be
            // listed as entry 2.
            Site.Exec("INSERT INTO TND_RECOMMENDATION_HISTORY (RCOM_ID, SEQ_NO, RCOM_ACTION_BY, RCOM_ACTION_DATE, RCOM_COMMENTS, RCOM_ACTION) VALUES (91501, 1, 'uxtester', '2026-12-01', 'please', 'Submit')");
        }

        /// <summary>
        /// The query string repeats the seeded values: the recommendation id, its flow, stage 1,
        /// not cancelled, last action Submit and the submitter.
        /// </summary>
        const string RecommendationPath = "tnd/ActionOnRecommendation.aspx?M=1&S=1&RcomId=91501&WFId=UX15WF&CruStage=1&Canceltag=0&Action=Submit&ActionBy=uxtester";

        /// <summary>An action taken on a recommendation moves it to the next stage with the action as its last; its requester's cancel marks it cancelled; either is listed in its history.</summary>
        [Theory]
        [InlineData("btnSubmitRequest", "4", "2 Approve 0", "<td>2</td><td>Approve</td><td>Test</td>")]
        [InlineData("btnCancel", "0", "1 Cancel 1", "<td>2</td><td>Cancel</td><td>Test</td>")]
        public void RecommendationActedOn(string button, string action, string stored, string listed)
        {
            Recommendation();
            string token;
            Site site = SignedIn(out token);
            Opened(site, RecommendationPath, token);
            Assert.Equal("Excel course", site.Text("lblDesc"));
            // The button is both the post-back target and a posted field with value "Submit".
            // Action 4 is sent for the approve case and 0 for cancel, each with the same comment.
            site.PostBack(button, button, "Submit", "ddlAction", action, "txtComment", "Noted for Q1");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            // CONCAT joins stage, last action and cancel flag: approving gives "2 Approve 0", and
            // cancelling leaves stage 1 and gives "1 Cancel 1".
            Assert.Equal(stored, Scalar("SELECT CONCAT(RCOM_CURRENT_STAGE, ' ', RCOM_LAST_ACTION, ' ', RCOM_CANCEL) FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501"));
            Assert.Contains(listed, site.Html);
            Assert.Contains("<td>Noted for Q1</td>", site.Html);
            // History is deleted before the recommendation it belongs to.
            Site.Exec("DELETE FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID = 91501");
            Site.Exec("DELETE FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501");
        }

        /// <summary>
        /// A submit with no action (0), or with action 4 and an empty comment, is refused, and the
        /// recommendation keeps its seeded stage and last action.
        /// </summary>
        [Theory]
        [InlineData("0", "Approved", "Please Select Action")]
        [InlineData("4", "", "Please Enter Comments.")]
        public void RecommendationActionRefusedWithout(string action, string comment, string message)
        {
            Recommendation();
            string token;
            Site site = SignedIn(out token);
            Opened(site, RecommendationPath, token);
            site.PostBack("btnSubmitRequest", "btnSubmitRequest", "Submit", "ddlAction", action, "txtComment", comment);
            Assert.Equal(message, site.Text("lblMessage"));
            // "1 Submit" is exactly what Recommendation seeded, so neither refusal changed the
            // row.
            Assert.Equal("1 Submit", Scalar("SELECT CONCAT(RCOM_CURRENT_STAGE, ' ', RCOM_LAST_ACTION) FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501"));
        }

        // The course calendar: listed for the course chosen, opened from the list, its venue edited and saved; a new calendar
        // of the course (its next sequence) refused ending before it starts, added with its dates, and a change saved again on
        // the same page stored on it (it was sent to the calendar of the add link's keys, which is none).
        [Fact]
        public void CourseCalendar_ListedByCourse_EditSaved_NewOneAdded()
        {
            // The key is the first eight hex digits of a new GUID behind "UX", such as
            // "UX3f9a0c1b". Every row the test creates uses it, so each cleanup delete is a plain
            // key match.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_TYPE, CRS_ACTIVE, CPY_ID) VALUES ('" + id + "', 'Course " + id + "', '" + id + "', 'a', 1, 1)");
            Site.Exec("INSERT INTO SYS_SETUP_FREQUENCY (FRE_ID, FRE_CODE, FRE_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Yearly', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Institute " + id + "', 1, 1)");
            Site.Exec("INSERT INTO SYS_SETUP_LANGUAGE (LAN_ID, LAN_CODE, LAN_TITLE) VALUES ('" + id + "', '" + id + "', 'Lang')");
            Site.Exec("INSERT INTO SETUP_TRAININGRESOURCE (TR_ID, TR_CODE, TR_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Trainer', 1)");
            // The existing calendar is sequence 1 of the course, so the one added later is
            // expected as sequence 2.
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, FRE_ID, LAN_ID, TR_ID, TCC_INT_TR_RESOURCE, TCC_VENUE, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MIN_SEATS, TCC_MAX_SEATS, CPY_ID) " +
                "VALUES ('" + id + "', '" + id + "', 1, '" + id + "', '" + id + "', '" + id + "', '" + id + "', '0', 'Hall A', 'Basics', '2026-03-01', '2026-03-05', '2026-03-10', 2, 10, 1)");
            try
            {
                Site site = Open("tnd/CourseCalendarListing.aspx?M=3&S=1");
                // Choosing the course is itself the post-back, with the course id as the list's
                // value.
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                // Dates stored as 2026-03-01 and 2026-03-05 are listed day first, as 01/03/2026
                // and 05/03/2026.
                Assert.Contains("<td>Institute " + id + "</td><td>Hall A</td><td>01/03/2026</td><td>05/03/2026</td>", site.Html);

                // Add=0 with the calendar's own keys opens the existing calendar for editing.
                site = Open("tnd/CourseCalendar.aspx?crsid=" + id + "&seqno=1&tccid=" + id + "&Add=0&M=3&S=1");
                Assert.Contains("value=\"Hall A\"", site.Html);
                // The institute, frequency, language and trainer lists are posted again along with
                // the new venue.
                site.PostBack(P + "SaveChanges", P + "TCC_VENUE", "Hall B", P + "IST_ID", id, P + "FRE_ID", id, P + "LAN_ID", id, P + "TR_ID", id);
                Assert.Equal("Hall B", Scalar("SELECT TCC_VENUE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'"));

                // Add=1 with a zero sequence and a zero id opens an empty calendar for the course.
                site = Open("tnd/CourseCalendar.aspx?crsid=" + id + "&seqno=0&tccid=0&Add=1&M=3&S=1");
                // The array alternates names and values: index 1 is the venue, 13 the to-date and
                // 15 the maximum seats. A to-date of 1 May falls before the from-date of 5 May, so
                // the first save must be refused.
                string[] calendar = { P + "TCC_VENUE", "Hall C", P + "IST_ID", id, P + "FRE_ID", id, P + "LAN_ID", id, P + "TR_ID", id,
                    P + "TCC_FROMDATE$dateInput", "2026-05-05", P + "TCC_TODATE$dateInput", "2026-05-01", P + "TCC_MAX_SEATS", "8", P + "txtDescription", "Advanced",
                    P + "TCC_ACTIVE_BEFORE_DATE$dateInput", "2026-05-20", P + "TCC_MIN_SEATS", "2" };
                site.PostBack(P + "SaveChanges", calendar);
                Assert.Equal("ToDate must be Greater than FromDate. ", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Index 13 is the to-date, and 9 May falls after the 5 May start.
                calendar[13] = "2026-05-09";
                site.PostBack(P + "SaveChanges", calendar);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // CONCAT_WS with a space gives "2 2026-05-09 8": sequence 2, the to-date without
                // its time, and the 8 maximum seats.
                Assert.Equal("2 2026-05-09 8", Scalar("SELECT CONCAT_WS(' ', TCC_SEQ_NO, DATE(TCC_TODATE), TCC_MAX_SEATS) FROM TND_COURSECALENDER WHERE CRS_ID = '" + id + "' AND TCC_VENUE = 'Hall C'"));
                // Index 1 is the venue; the same array is saved again from the page that has just
                // added the calendar.
                calendar[1] = "Hall D";
                site.PostBack(P + "SaveChanges", calendar);
                // GROUP_CONCAT joins every sequence-2 venue with commas, so a second row, or a
                // "Hall C" still kept, would not equal "Hall D" alone.
                Assert.Equal("Hall D", Scalar("SELECT GROUP_CONCAT(TCC_VENUE) FROM TND_COURSECALENDER WHERE CRS_ID = '" + id + "' AND TCC_SEQ_NO = 2"));
            }
            finally
            {
                // Calendar rows are deleted first, because they hold the course, institute,
                // frequency, language and trainer ids.
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE CRS_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
                Site.Exec("DELETE FROM SYS_SETUP_FREQUENCY WHERE FRE_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SYS_SETUP_LANGUAGE WHERE LAN_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_TRAININGRESOURCE WHERE TR_ID = '" + id + "'");
            }
        }

        // A new course calendar whose minimum seats exceed its maximum is refused and not stored (it was stored, then refused).
        [Fact]
        public void CourseCalendar_MinimumSeatsAboveMaximum_NotStored()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_TYPE, CRS_ACTIVE, CPY_ID) VALUES ('" + id + "', 'Course " + id + "', '" + id + "', 'a', 1, 1)");
            Site.Exec("INSERT INTO SYS_SETUP_FREQUENCY (FRE_ID, FRE_CODE, FRE_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Yearly', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Institute " + id + "', 1, 1)");
            Site.Exec("INSERT INTO SYS_SETUP_LANGUAGE (LAN_ID, LAN_CODE, LAN_TITLE) VALUES ('" + id + "', '" + id + "', 'Lang')");
            Site.Exec("INSERT INTO SETUP_TRAININGRESOURCE (TR_ID, TR_CODE, TR_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Trainer', 1)");
            try
            {
                Site site = Open("tnd/CourseCalendar.aspx?crsid=" + id + "&seqno=0&tccid=0&Add=1&M=3&S=1");
                // The dates run from 5 to 9 May, so only the seat counts, nine minimum against
                // eight maximum, are out of order.
                site.PostBack(P + "SaveChanges", P + "TCC_VENUE", "Hall C", P + "IST_ID", id, P + "FRE_ID", id, P + "LAN_ID", id, P + "TR_ID", id, P + "txtDescription", "Advanced",
                    P + "TCC_FROMDATE$dateInput", "2026-05-05", P + "TCC_TODATE$dateInput", "2026-05-09", P + "TCC_ACTIVE_BEFORE_DATE$dateInput", "2026-05-20", P + "TCC_MIN_SEATS", "9", P + "TCC_MAX_SEATS", "8");
                Assert.Equal("Minimum Seats should be less than or equal to  Maximum Seats", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Convert.ToInt64 turns the count into a long, so it compares with 0L whatever
                // numeric type Scalar returns.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM TND_COURSECALENDER WHERE CRS_ID = '" + id + "'")));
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

        // Cost of training: an enrolled course offers the institutes of its calendars; the institute chosen shows its seats and
        // lists its enrollments; an employee marked absent needs a reason, and is saved absent with it.
        [Fact]
        public void CostOfTraining_InstituteListsEnrollments_AbsenceSavedWithReason()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Random.Next excludes its upper bound, so the sequence runs from 700000 to 799998.
            // The institute option text carries it.
            string seq = new Random().Next(700000, 799999).ToString();
            Enrolled(id, seq);
            try
            {
                Site site = Open("CostOfTraining.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourses", P + "ddlCourses", id);
                // The institute option reads "Institute <id> (<seq>)", with the calendar sequence
                // in brackets.
                Assert.Contains("Institute " + id + " (" + seq + ")", site.Html);
                // The institute list's value is the calendar sequence, not the institute id.
                site.PostBack(P + "ddlInstitute", P + "ddlCourses", id, P + "ddlInstitute", seq);
                // The available seats box holds 12, the maximum seats Enrolled gave the calendar.
                Assert.Contains("value=\"12\" name=\"ctl00$ContentPlaceHolder1$txtAvailSeats\"", site.Html);
                Assert.Contains("<td>E1</td><td>Test</td><td>Dept " + id + "</td><td>Course " + id + "</td><td>1</td>", site.Html);
                // The regex captures the naming prefix ending in "$" before chkStatus, so the same
                // row's reason box can be named from that prefix.
                string row = Regex.Match(site.Html, "name=\"([^\"]+\\$)chkStatus\"").Groups[1].Value;
                // Ticking the status box without a reason is refused.
                site.PostBack(P + "SaveCostOfTraining", row + "chkStatus", "on");
                Assert.Equal("Please Enter reason", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveCostOfTraining", row + "chkStatus", "on", row + "txtReason", "Sick leave");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // "0 Sick leave": the present flag, seeded as 1, is now 0, and the reason is
                // stored beside it.
                Assert.Equal("0 Sick leave", Scalar("SELECT CONCAT_WS(' ', EENR_ISPRESENT, EENR_ABSENTREASON) FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + id + "'"));
            }
            finally
            {
                Unenrolled(id);
            }
        }

        // Cost of training: a cost head and its amount added for the enrollment chosen (its Add cost) are stored with it.
        [Fact]
        public void CostOfTraining_CostAddedForAnEnrollment_IsStored()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string seq = new Random().Next(700000, 799999).ToString();
            Enrolled(id, seq);
            // The cost head's title is unique to this run, so its option can be found by text.
            Site.Exec("INSERT INTO SETUP_TRAININGCOSTHEAD (TCH_ID, TCH_CODE, TCH_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Travel " + id + "', 1)");
            try
            {
                Site site = Open("CostOfTraining.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourses", P + "ddlCourses", id);
                site.PostBack(P + "ddlInstitute", P + "ddlCourses", id, P + "ddlInstitute", seq);
                // The enrollment row's Add cost link is found by name and posted as the target
                // with no fields.
                site.PostBack(Regex.Match(site.Html, "name=\"([^\"]+\\$lnkAddCost)\"").Groups[1].Value);
                // Footer gives the posted name of the cost head list in the cost grid's footer;
                // the name serves as the field name and to look up the option.
                string head = Footer(site, "gvCostDetail", "ddlCostHeadAdd");
                // Option finds the list value whose text is "Travel <id>". The amount 150 goes in
                // the footer's cost box, and the footer's add link is the target.
                site.PostBack(Footer(site, "gvCostDetail", "lnkAdd"), head, Option(site, head, "Travel " + id), Footer(site, "gvCostDetail", "txtCostAdd"), "150");
                Assert.Contains("Record Saved Successfully", site.Html);
                // "150.00 UXT1": the amount with two decimals and the enrolled employee.
                Assert.Equal("150.00 UXT1", Scalar("SELECT CONCAT_WS(' ', TCH_COST, EMP_ID) FROM TND_COSTOFTRAINING WHERE EENR_ID = '" + id + "' AND TCH_ID = '" + id + "'"));
            }
            finally
            {
                // Costs are deleted before the cost head and the enrollment they name.
                Site.Exec("DELETE FROM TND_COSTOFTRAINING WHERE EENR_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_TRAININGCOSTHEAD WHERE TCH_ID = '" + id + "'");
                Unenrolled(id);
            }
        }

        /// <summary>A course with an institute's calendar (seq) and the test user enrolled in it (enrollment E1), keyed id.</summary>
        static void Enrolled(string id, string seq)
        {
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_TYPE, CRS_ACTIVE, CPY_ID) VALUES ('" + id + "', 'Course " + id + "', '" + id + "', 'a', 1, 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Institute " + id + "', 1, 1)");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "', 1)");
            // The calendar has 12 seats, a fee of 100 and other costs of 20; seq is its sequence,
            // which the enrollment repeats.
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_FROMDATE, TCC_TODATE, TCC_MAX_SEATS, TCC_COURSEFEE, TCC_OTHERCOST, CPY_ID) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', '2026-03-01', '2026-03-05', 12, 100, 20, 1)");
            // The enrollment starts present (1) with number E1, so the absence test can see the
            // flag turn to 0.
            Site.Exec("INSERT INTO TND_EMPLOYEE_ENROLLMENT (EENR_ID, CRS_ID, TCC_SEQ_NO, EMP_ID, DPT_ID, EENR_NO, EENR_ISPRESENT, CPY_ID) VALUES ('" + id + "', '" + id + "', " + seq + ", 'UXT1', '" + id + "', 'E1', 1, 1)");
        }

        /// <summary>
        /// Deletes what Enrolled inserted in exactly the reverse order: the enrollment before its
        /// calendar, and the calendar before the department, institute and course.
        /// </summary>
        static void Unenrolled(string id)
        {
            Site.Exec("DELETE FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + id + "'");
            Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
        }

        // Courses: a course needs its type; saved with type, level and category it is found by title in the course listing.
        [Fact]
        public void Courses_AddsCourse_NeedsType_CourseListingFindsIt()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COURSETYPE (CST_ID, CST_CODE, CST_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Type " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_COURSELEVEL (CSL_ID, CSL_CODE, CSL_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Level " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_COURSECATEGORY (CSC_ID, CSC_CODE, CSC_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            try
            {
                Site site = Open("tnd/Courses.aspx?M=3&S=0");
                // The first attempt sends a title, the type radio and the active flag, but no
                // course type list value.
                string[] course = { P + "txt_Title", "Course " + id, P + "CourseType", "rdo_TypeA", P + "chk_Active", "on" };
                site.PostBack(P + "SaveChanges", course);
                Assert.Equal("Course Type cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The second attempt adds the type, level and category lists, each set to the
                // seeded id.
                site.PostBack(P + "SaveChanges", P + "txt_Title", "Course " + id, P + "CourseType", "rdo_TypeA", P + "chk_Active", "on",
                    P + "RDC_CourseType", id, P + "RDC_CourseLevel", id, P + "RDC_CourseCategory", id);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The course is found by its title, because the test never sets a course id.
                Assert.Equal(id, Scalar("SELECT CST_ID FROM SETUP_COURSE WHERE CRS_TITLE = 'Course " + id + "'"));

                site = Open("tnd/CourseListing.aspx?M=3&S=0");
                // Searching by the id alone finds the course, because its title contains the id.
                site.PostBack(P + "btnSearch", P + "txtCourseTitle", id);
                Assert.Contains("<td>Course " + id + "</td>", site.Html);
            }
            finally
            {
                // The course is deleted by title before the type, level and category rows it
                // names.
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_TITLE = 'Course " + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSETYPE WHERE CST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSELEVEL WHERE CSL_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSECATEGORY WHERE CSC_ID = '" + id + "'");
            }
        }

        // Courses: a saved course's competency, chosen in the add row of its competency grid, is stored with the course.
        [Fact]
        public void Courses_CompetencyAddedInTheGrid_IsStored()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COURSETYPE (CST_ID, CST_CODE, CST_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Type " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_COURSELEVEL (CSL_ID, CSL_CODE, CSL_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Level " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_COURSECATEGORY (CSC_ID, CSC_CODE, CSC_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            Site.Exec("INSERT INTO SETUP_COMPETENCY (CPT_ID, CPT_CODE, CPT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Skill " + id + "', 1)");
            try
            {
                Site site = Open("tnd/Courses.aspx?M=3&S=0");
                // The course is saved first, and the competency is then added on the same page.
                site.PostBack(P + "SaveChanges", P + "txt_Title", "Course " + id, P + "CourseType", "rdo_TypeA", P + "chk_Active", "on", P + "RDC_CourseType", id, P + "RDC_CourseLevel", id, P + "RDC_CourseCategory", id);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                string competency = Footer(site, "gvCourseDetail", "ddlCDFDesAdd");
                // The footer's add link is the target, and the competency list's value is looked
                // up by its text "Skill <id>".
                site.PostBack(Footer(site, "gvCourseDetail", "lnkAdd"), competency, Option(site, competency, "Skill " + id));
                Assert.Contains("Record Saved Successfully", site.Html);
                // The join by title counts this course's detail rows that carry the seeded
                // competency; exactly one is expected.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_COURSE_DETAIL d JOIN SETUP_COURSE c ON c.CRS_ID = d.CRS_ID WHERE c.CRS_TITLE = 'Course " + id + "' AND d.CPT_ID = '" + id + "'")));
            }
            finally
            {
                // Detail rows go first, because they hold the course and competency ids.
                Site.Exec("DELETE FROM SETUP_COURSE_DETAIL WHERE CPT_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_TITLE = 'Course " + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSETYPE WHERE CST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSELEVEL WHERE CSL_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSECATEGORY WHERE CSC_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COMPETENCY WHERE CPT_ID = '" + id + "'");
            }
        }

        // Employee enrollment (training): the course lists the institutes of its calendar; the institute chosen lists the
        // employees enrolled in that calendar with their department and enrollment number.
        [Fact]
        public void EmployeeEnrollment_CourseAndInstitute_ListEnrolled()
        {
            string code = NewKey();
            // The random sequence lies between 900000 and 999998 and appears in the institute
            // option.
            int seq = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + code + "', '" + code + "', 'Course " + code + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + code + "', '" + code + "', 'Inst " + code + "')");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_FROMDATE, TCC_TODATE, TCC_MAX_SEATS, TCC_MIN_SEATS) VALUES ('" + code + "', '" + code + "', " + seq + ", '" + code + "', '2026-12-01', '2026-12-05', 10, 1)");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + code + "', '" + code + "', 'Dept " + code + "')");
            // The enrollment number is "ENR" plus the key, which the listing must show.
            Site.Exec("INSERT INTO TND_EMPLOYEE_ENROLLMENT (EENR_ID, CRS_ID, TCC_SEQ_NO, EMP_ID, DPT_ID, EENR_NO) VALUES ('" + code + "', '" + code + "', " + seq + ", 'UXT1', '" + code + "', 'ENR" + code + "')");
            try
            {
                Site site = Open("EmployeeEnrollment.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourses", P + "ddlCourses", code);
                // The regex allows whitespace between the option tag and its text; the value is
                // the sequence, and the text is "Inst <code> (<seq>)".
                Assert.Matches("<option value=\"" + seq + "\">\\s*Inst " + code + " \\(" + seq + "\\)", site.Html);
                // The institute is posted by its sequence value.
                site.PostBack(P + "ddlInstitute", P + "ddlInstitute", seq.ToString());
                Assert.Contains("<td>Test</td><td>Dept " + code + "</td><td>ENR" + code + "</td><td>Course " + code + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + code + "'");
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + code + "'");
            }
        }

        // Enrollment (training): the course lists its open calendars; a search of the calendar lists its enrollments
        // with the employee, calendar, enrollment number and remarks.
        [Fact]
        public void Enrollment_SearchCalendar_ListsEnrollments()
        {
            string id = NewEmployee();
            int seq = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + id + "', '" + id + "', 'Course " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            // An active-before date of 2099-01-01 keeps the calendar among the course's open ones.
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MAX_SEATS, TCC_MIN_SEATS) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', 'Cal " + id + "', '2026-12-20', '2026-12-22', '2099-01-01', 10, 1)");
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO, ENR_REMARKS) VALUES ('" + id + "', '" + id + "', '" + id + "', 'ENR" + id + "', 'Front row')");
            try
            {
                Site site = Open("tnd/Enrollment.aspx?M=3&S=3");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                // The calendar option's value is its id, and its text begins with the description.
                Assert.Matches("<option value=\"" + id + "\">\\s*Cal " + id, site.Html);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourseCalender", id);
                // The search is a third post-back, after the course and calendar have been chosen.
                site.PostBack(P + "btnSearch");
                // The [^>]* parts let the span tags carry any attributes; after the id, the row
                // holds the name columns Track and Me, then the calendar, number and remarks.
                Assert.Matches("<td>" + id + "</td><td>Track</td><td>Me</td><td><span [^>]*>Cal " + id + "</span></td><td><span [^>]*>ENR" + id + "</span></td><td><span [^>]*>Front row</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM TND_ENROLLMENT WHERE ENR_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        // Training feedback (self-service): the user's calendar brings the questions of its assessment form; a comment
        // over 500 characters is refused; rated, the feedback is saved with the rating of each question.
        [Fact]
        public void TrainingFeedBack_SavesRatings_LongCommentRefused()
        {
            string id = NewKey();
            // One random number serves as the rating id, the question's required rating and the
            // calendar's sequence.
            int rating = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO SETUP_EVALUATIONSECTION (SEV_ID, SEV_CODE, SEV_TITLE) VALUES ('" + id + "', '" + id + "', 'Section " + id + "')");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS) VALUES ('" + id + "', 'Form " + id + "', 1)");
            Site.Exec("INSERT INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('" + rating + "', 'Fine " + id + "')");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING) VALUES ('" + id + "', 1, '" + id + "', 'Useful?', 5, " + rating + ")");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + id + "', '" + id + "', 'Course " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            // ASF_ID_EMP ties the calendar to the form whose questions are asked.
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MAX_SEATS, TCC_MIN_SEATS, ASF_ID_EMP) VALUES ('" + id + "', '" + id + "', " + rating + ", '" + id + "', 'Cal " + id + "', '2026-12-20', '2026-12-22', '2099-01-01', 10, 1, '" + id + "')");
            // UXT1 is enrolled and marked present.
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO, ENR_ISPRESENT) VALUES ('" + id + "', '" + id + "', 'UXT1', 'ENR" + id + "', 1)");
            try
            {
                Site site = Open("tnd/EmpTrainingFeedBack.aspx?M=3&S=4");
                // Course, calendar and employee are chosen in three post-backs, one after another.
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourseCalender", id);
                site.PostBack(P + "ddlEmployee", P + "ddlEmployee", "UXT1");
                // The rating list's generated name is read from the page. An unmatched group's
                // Value is empty, and the next assertion rules that out.
                string ratingList = Regex.Match(site.Html, "name=\"([^\"]*rptTFBDetail[^\"]*dll_AssessRating)\"").Groups[1].Value;
                Assert.NotEqual("", ratingList);
                // The comment is 501 characters, one over the 500 allowed.
                site.PostBack(P + "SaveTrainingFeedBack", ratingList, rating.ToString(), P + "txtOtherComments", new string('x', 501));
                Assert.Equal("Comments length cannot be greater than 500 characters.", Message(site));
                site.PostBack(P + "SaveTrainingFeedBack", ratingList, rating.ToString(), P + "txtOtherComments", "Nice");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The detail row for question 1 of the feedback commented "Nice" must hold the
                // rating id chosen.
                Assert.Equal(rating.ToString(), Convert.ToString(Scalar("SELECT D.TFB_RATING FROM TND_TRAINING_FEEDBACK F JOIN TND_TRAINING_FEEDBACK_DETAIL D ON D.TFB_ID = F.TFB_ID WHERE F.TCC_ID = '" + id + "' AND F.EMP_ID = 'UXT1' AND F.TFB_COMMENT = 'Nice' AND D.ASF_SEQ_NO = 1")));
            }
            finally
            {
                // Details go before their feedback, the enrollment before its calendar, and the
                // questions before the rating, form and section.
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_ENROLLMENT WHERE ENR_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = '" + id + "'");
                Site.Exec("DELETE FROM SYS_SETUP_RATING WHERE RAT_ID = '" + rating + "'");
                Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EVALUATIONSECTION WHERE SEV_ID = '" + id + "'");
            }
        }

        // A training recommendation: an employee found by department and a course calendar chosen are saved as a draft
        // recommendation on the workflow chosen, which the tracking screen then lists to the stage's approver (the user).
        [Fact]
        public void Recommendation_IsSavedForTheEmployeesAndCoursesChosen()
        {
            // Ticks modulo 100000000 keeps the last eight digits; a remainder with leading zeros
            // is shorter, such as "U19R4567".
            string k = "U19R" + DateTime.Now.Ticks % 100000000;
            string token;
            // Each statement has {0} where the key goes, and the list is ordered so a row comes
            // after the rows it names.
            string[] fixtures = {
                "INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('{0}', '{0}', 'Dept {0}')",
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('{0}', '{0}', 'Reco', 'Mended', '1')",
                "INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('{0}', 12, '{0}')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TCC_DESCRIPTION, TCC_ACTIVE_BEFORE_DATE) VALUES ('{0}', 1, '{0}', '{0}', 'Calendar {0}', DATE_ADD(NOW(), INTERVAL 30 DAY))",
                "INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('{0}', 'Flow {0}', 1, 'A', 4)",
                "INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('{0}', '{0}', 1, 'Approver', 1, 1)",
                "INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('{0}', 'UXT1', 1)" };
            try
            {
                // The inserts run inside try, so rows added before a failing insert are still
                // removed by finally.
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                Site site = SignedIn(out token);
                site.Get("tnd/Recommendation.aspx?M=3&S=2&id=0", token);
                // The all-employees radio is posted on its own before the search.
                site.PostBack(P + "rbAllEmp", P + "Team", "rbAllEmp");
                // Only the department is set to the key; the code and designation lists are sent
                // as 0.
                site.PostBack(P + "btnSearch", P + "Team", "rbAllEmp", P + "ddlEmpCodes", "0", P + "ddlDepartment", k, P + "ddlDesignation", "0");
                // With an empty target, the add button goes as a field and value, and the employee
                // found is picked in the list.
                site.PostBack("", P + "btnAddEmp", "btnAddEmp", P + "lstEmployee", k);
                // The seeded calendar is added the same way, from the course list.
                site.PostBack("", P + "btnAddCourse", "btnAddCourse", P + "lstCourses", k);
                // The save carries High priority, today's request date, the seeded flow and a
                // description holding the key.
                site.PostBack(P + "btnSave", P + "ddlPriority", "High", P + "rdpRequestDate$dateInput", DateTime.Today.ToString("yyyy-MM-dd"), P + "ddlWorkflow", k, P + "txtDescription", "Reco " + k);
                Assert.Equal("Record is saved successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The UPDATE changes nothing and serves as a row check: its result must be 1, the
                // one detail row for this employee and calendar under a High recommendation on the
                // flow.
                Assert.Equal(1, Site.Exec("UPDATE TND_RECOMMENDATION_DETAIL SET EMP_ID = EMP_ID WHERE EMP_ID = '" + k + "' AND TCC_ID = '" + k + "' AND RCOM_ID IN (SELECT RCOM_ID FROM TND_RECOMMENDATION WHERE WF_ID = '" + k + "' AND RCOM_PRIORITY = 'High')"));
                // The tracking screen finds it by the employee recommended.
                site.Get("tnd/RecommendationTracking.aspx?ClickTag=0&M=3&S=2", token);
                // The tracking search is narrowed to the recommended employee.
                site.PostBack(P + "btnSearch", P + "ddlRcomEmp", k);
                Assert.Contains("Reco " + k, site.Html);
            }
            finally
            {
                // History and detail rows are found through their recommendation, so they are
                // deleted while TND_RECOMMENDATION still holds it.
                foreach (string t in new[] { "TND_RECOMMENDATION_HISTORY", "TND_RECOMMENDATION_DETAIL" }) Site.Exec("DELETE FROM " + t + " WHERE RCOM_ID IN (SELECT RCOM_ID FROM TND_RECOMMENDATION WHERE WF_ID = '" + k + "')");
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + t + " WHERE WSG_ID = '" + k + "'");
                // Each entry is "TABLE:PREFIX", and the column is the prefix plus "_ID", so
                // "SETUP_WF:WF" becomes DELETE FROM SETUP_WF WHERE WF_ID = key.
                foreach (string t in new[] { "TND_RECOMMENDATION:WF", "SETUP_WF:WF", "TND_COURSECALENDER:TCC", "SETUP_COURSE:CRS", "SETUP_INSTITUTE:IST", "SETUP_EMPLOYEEPLACEMENT:EMP", "SETUP_EMPLOYEE:EMP", "SETUP_DEPARTMENT:DPT" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // A training need recommended in the grid's footer (employee, functional area, course, priority, dates) is stored
        // and listed; it needs its functional area.
        [Fact]
        public void NewRecommendation_IsAddedAndListed_NeedsFunctionalArea()
        {
            string k = "U19N" + DateTime.Now.Ticks % 100000000;
            string token;
            // Gender and marital status rows are seeded and set on the employee.
            string[] fixtures = {
                "INSERT INTO SYS_SETUP_GENDER (GEN_ID, GEN_CODE, GEN_TITLE) VALUES ('{0}', '{0}', 'Male')",
                "INSERT INTO SYS_SETUP_MARITALSTATUS (MAT_ID, MAT_CODE, MAT_TITLE) VALUES ('{0}', '{0}', 'Single')",
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, GEN_ID, MAT_ID) VALUES ('{0}', '{0}', 'Trainee', 'Person', '1', '{0}', '{0}')",
                "INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('{0}', 12)",
                "INSERT INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_CODE, FNA_TITLE) VALUES ('{0}', '{0}', 'Area {0}')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TCC_DESCRIPTION, TCC_ACTIVE_BEFORE_DATE) VALUES ('{0}', 1, '{0}', '{0}', 'Calendar {0}', DATE_ADD(NOW(), INTERVAL 30 DAY))" };
            try
            {
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                Site site = SignedIn(out token);
                site.Get("NewRecommendation.aspx?M=3&S=0", token);
                // The footer's naming prefix is read from the add image's name; the expected and
                // request dates are both today.
                string p = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAdd\"").Groups[1].Value, today = DateTime.Today.ToString("yyyy-MM-dd");
                // lnkAdd.x and .y are the click coordinates a browser sends for an image input, so
                // the add is posted with an empty target. The employee value is the id, a comma
                // and the first name.
                List<string> need = new List<string> { p + "lnkAdd.x", "1", p + "lnkAdd.y", "1", p + "ddlEmployeeAdd", k + ",Trainee", p + "ddlCourseAdd", k,
                    p + "ddlPriorityAdd", "High", p + "txtExpectedDateAdd$dateInput", today, p + "txtRequestDateAdd$dateInput", today };
                site.PostBack("", need.ToArray());
                Assert.Contains("Reason: Please select Functional Area", site.Html);
                // The functional area, sent as id, comma and title, is added to the same fields
                // and posted again.
                need.AddRange(new[] { p + "ddlFAreaAdd", k + ",Area " + k });
                site.PostBack("", need.ToArray());
                // The same row check: exactly one recommendation for this employee, area and
                // course at High priority.
                Assert.Equal(1, Site.Exec("UPDATE TND_EMP_RECOMMENDATION SET PRIORITY = 'High' WHERE EMP_ID = '" + k + "' AND FNA_ID = '" + k + "' AND CRS_ID = '" + k + "' AND PRIORITY = 'High'"));
                Assert.Contains(">Course " + k + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM TND_EMP_RECOMMENDATION WHERE EMP_ID = '" + k + "'");
                // Each entry is "TABLE:PREFIX", and the column deleted on is the prefix plus
                // "_ID".
                foreach (string t in new[] { "TND_COURSECALENDER:TCC", "SETUP_COURSE:CRS", "SETUP_INSTITUTE:IST", "SETUP_FUNCTIONALAREA:FNA", "SETUP_EMPLOYEEPLACEMENT:EMP", "SETUP_EMPLOYEE:EMP", "SYS_SETUP_MARITALSTATUS:MAT", "SYS_SETUP_GENDER:GEN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // A random feedback is stored with its mood and type; it needs its subject.
        [Theory]
        [InlineData("", "Please enter the Subject", 0)]
        [InlineData("Subject", "Record Saved Successfully.", 1)]
        public void RandomFeedBack_IsStored_NeedsSubject(string subject, string message, int stored)
        {
            string k = "U19B" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token);
                site.Get("RandomFeedBack.aspx?M=3&S=0", token);
                // The feedback is sent with mood 1, type 2 and today's date; the message text is
                // the run's key.
                site.PostBack(P + "btnsubmit", P + "txtSubject", subject, P + "txtMsg", k, P + "ddlMoodfb", "1", P + "ddlTypefb", "2", P + "dtfb$dateInput", DateTime.Today.ToString("yyyy-MM-dd"));
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The UPDATE's count is the check: 0 when the empty subject was refused, and 1
                // when the feedback was stored for uxtester with its mood and type.
                Assert.Equal(stored, Site.Exec("UPDATE RANDOM_FEEDBACK SET RFB_STATUS = 'Pending' WHERE RFB_MESSAGE = '" + k + "' AND EMP_ID = 'uxtester' AND RFB_MOOD = '1' AND RFB_TYPE = '2'"));
            }
            finally { Site.Exec("DELETE FROM RANDOM_FEEDBACK WHERE RFB_MESSAGE = '" + k + "'"); }
        }

        // The trainer profile: the trainer chosen from the employees fills the form from the employee's data.
        [Fact]
        public void TrainerProfile_ChosenEmployee_FillsForm()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The employee's address and cell are seeded so the form can show them.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_PRTADDRESS, EMP_CELL) VALUES ('" + id + "', '" + id + "', 'Sara', 'Trainer', '1', '5 Canal Road', '0300-1234567')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            try
            {
                Site site = Open("Trainer_profile_form.aspx?M=3&S=0");
                // Choosing the employee is the post-back, with the id as the list value.
                site.PostBack(P + "ddl_emp_sel", P + "ddl_emp_sel", id);
                Assert.Equal("Sara", site.Text("ctl00_ContentPlaceHolder1_lblName"));
                Assert.Equal("5 Canal Road", site.Text("ctl00_ContentPlaceHolder1_lblAddres"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }

        // The trainer profile: a trainer with a single education record has it shown without an error; "Please Select" chosen
        // after him, the page comes back.
        [Fact]
        public void TrainerProfile_OneEducationRecord_ShownThenPlaceholderChosen()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Sara', 'Trainer', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'BSc " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + id + "', '" + id + "', 'College " + id + "', 1)");
            // One qualification row, at sequence 1, ties the employee to the seeded degree and
            // college.
            Site.Exec("INSERT INTO SETUP_EMP_QUALIFICATION (QLF_ID, EMP_ID, EQL_SEQUENCENO, EQL_MAJOR, EQL_PASSOUT, EQL_RESULT, IST_ID) VALUES ('" + id + "', '" + id + "', 1, 'Physics', '2010', 'A', '" + id + "')");
            try
            {
                Site site = Open("Trainer_profile_form.aspx?M=3&S=0");
                site.PostBack(P + "ddl_emp_sel", P + "ddl_emp_sel", id);
                // The first degree label shows the qualification's title.
                Assert.Equal("BSc " + id, site.Text("ctl00_ContentPlaceHolder1_lbl_deg_level_1"));
                // An empty message label shows no error was reported.
                Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // "0" chooses the placeholder, and the page must still render its name label.
                site.PostBack(P + "ddl_emp_sel", P + "ddl_emp_sel", "0");
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_lblName\"", site.Html);
            }
            finally
            {
                // Qualification and placement rows go before the employee they name.
                foreach (string t in new[] { "SETUP_EMP_QUALIFICATION", "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
            }
        }

        // The training budget: a search by employee code lists the employee; a budget and its use entered on the row are
        // stored for the active period and shown; entered again, the same budget row is updated.
        [Fact]
        public void TrainingBudget_SearchedEmployee_BudgetStoredThenUpdated()
        {
            // row is the naming prefix of the grid row whose edit and update links are posted.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), row = P + "RadGrid1$ctl02$";
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Budget', 'Holder', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            try
            {
                Site site = Open("tnd/TrainingBudget.aspx?M=3&S=0");
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id);
                // The employee is listed by code and by name with the code in brackets: "Budget
                // Holder ( <id> ) ".
                Assert.Contains("<td>" + id + "</td><td>Budget Holder ( " + id + " ) </td>", site.Html);
                // Two passes: 6000 with 250 used, then 7000 with 300 over the same row.
                foreach (string[] budget in new[] { new[] { "6000", "250" }, new[] { "7000", "300" } })
                {
                    // The edit link is posted first, then update with the values typed in the row.
                    site.PostBack(row + "lnkEdit", P + "EMP_CODE", id);
                    site.PostBack(row + "lnkUpdate", P + "EMP_CODE", id, row + "txtEditBudget", budget[0], row + "txtEditUtilized", budget[1]);
                    Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                    // The amounts are shown with two decimals, so 6000 appears as 6000.00.
                    Assert.Matches(">" + budget[0] + ".00</span></td><td><span [^>]*>" + budget[1] + ".00</span>", site.Html);
                }
                // A count of 1 with 7000.00 and 300.00 proves the second pass updated the row the
                // first stored; CLP_ID is the active period's, and LIMIT 1 keeps the subquery to
                // one value.
                Assert.Equal("1:7000.00:300.00", Scalar("SELECT CONCAT(COUNT(*), ':', MAX(TEB_BUDGET), ':', MAX(TEB_UTILIZED)) FROM TND_EMPLOYEE_BUDGET WHERE EMP_ID = '" + id + "' AND CLP_ID = (SELECT CLP_ID FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD = 1 LIMIT 1)"));
            }
            finally
            {
                Site.Exec("DELETE FROM TND_EMPLOYEE_BUDGET WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }

        // A budget entered for an employee is kept in the training year, so a training cost entered for him on the training
        // completion is counted as its use.
        [Fact]
        public void TrainingBudget_Stored_UsedByTrainingCost()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), row = P + "RadGrid1$ctl02$";
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Budget', 'Holder', '1')");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('" + id + "', 202601, '" + id + "')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + id + "', '" + id + "', 'Course " + id + "', 1)");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE) VALUES ('" + id + "', '" + id + "', 1, '" + id + "', 'March batch', '2026-03-01', '2026-03-05', '2099-01-01')");
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, EMP_ID, TCC_ID, ENR_NO) VALUES ('" + id + "', '" + id + "', '" + id + "', 'EN-1')");
            Site.Exec("INSERT INTO SETUP_TRAININGCOSTHEAD (TCH_ID, TCH_CODE, TCH_TITLE) VALUES ('" + id + "', '" + id + "', 'Travel " + id + "')");
            try
            {
                Site site = Open("tnd/TrainingBudget.aspx?M=3&S=0");
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id);
                site.PostBack(row + "lnkEdit", P + "EMP_CODE", id);
                // A budget of 6000 with nothing used yet.
                site.PostBack(row + "lnkUpdate", P + "EMP_CODE", id, row + "txtEditBudget", "6000", row + "txtEditUtilized", "0");
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site = Open("tnd/TrainingCompletion.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourse", id, P + "ddlCourseCalender", id);
                // The row's ctl00 control is posted before the cost input is read.
                site.PostBack(row + "ctl00", P + "ddlCourse", id, P + "ddlCourseCalender", id);
                // The regex takes the name of the input in the cell right after the "Travel <id>"
                // title cell.
                string cost = Regex.Match(site.Html, ">Travel " + id + "</td><td><input [^>]*name=\"([^\"]+)\"").Groups[1].Value;
                site.PostBack(P + "btnAddCost", P + "ddlCourse", id, P + "ddlCourseCalender", id, cost, "1500");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessageCost"));
                // The budget stays 6000 and the 1500 cost counts as used: "6000.00:1500.00".
                Assert.Equal("6000.00:1500.00", Scalar("SELECT CONCAT(TEB_BUDGET, ':', TEB_UTILIZED) FROM TND_EMPLOYEE_BUDGET WHERE EMP_ID = '" + id + "'"));
            }
            finally
            {
                // Each entry ends with "WHERE column", and the loop appends " = 'key'"; budget and
                // cost rows go before the rows they name.
                foreach (string t in new[] { "TND_EMPLOYEE_BUDGET WHERE EMP_ID", "TND_TRAINING_COST WHERE ENR_ID", "SETUP_TRAININGCOSTHEAD WHERE TCH_ID", "TND_ENROLLMENT WHERE ENR_ID", "TND_COURSECALENDER WHERE TCC_ID",
                    "SETUP_COURSE WHERE CRS_ID", "SETUP_INSTITUTE WHERE IST_ID", "SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID", "SETUP_EMPLOYEE WHERE EMP_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The training configuration: a configuration row edited in the grid takes the evaluation form chosen, stored and shown.
        [Fact]
        public void TNDConfiguration_EditRow_SetsEvaluationForm()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS) VALUES ('" + id + "', 'Evaluation " + id + "', 1)");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_QUESTION) VALUES ('" + id + "', 1, 'Useful?')");
            Site.Exec("INSERT INTO SYS_SETUP_TND_CONFIGRATION (TND_CONFIG_ID, TND_CONFIG_TITLE) VALUES ('" + id + "', 'Feedback " + id + "')");
            try
            {
                Site site = Open("tnd/TNDConfiguration.aspx?M=3&S=0");
                // Singleline lets .*? cross line ends, and being lazy it stops at the first edit
                // link after this row's title; group 1 is that link's naming prefix.
                string row = Regex.Match(site.Html, ">Feedback " + id + "<.*?name=\"([^\"]+\\$)lnkEditTNDConfig\"", RegexOptions.Singleline).Groups[1].Value;
                site.PostBack(row + "lnkEditTNDConfig");
                // The edit link is posted first, then update with the evaluation form list set to
                // the seeded form.
                site.PostBack(row + "lnkUpdateTNDConfig", row + "ddlASFTitle", id);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(id, Scalar("SELECT ASF_ID FROM SYS_SETUP_TND_CONFIGRATION WHERE TND_CONFIG_ID = '" + id + "'"));
                Assert.Contains(">Evaluation " + id + "<", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_SETUP_TND_CONFIGRATION WHERE TND_CONFIG_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + id + "'");
            }
        }

        // The training feedback: a save with no course refused; institute, course and attending employee chosen, the
        // configured evaluation form's questions rated: the average rating shown, the feedback and its ratings stored;
        // the employee chosen again shows the ratings given, and changed with a comment they are updated.
        [Fact]
        public void TrainingFeedBack_RatedQuestionsStored_CourseRequired()
        {
            // seq is 700000 plus 0 to 99998. R formats the rating list name of repeater item {0},
            // so 0 gives "…ctl00…" and 1 gives "…ctl01…".
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), seq = (700000 + new Random().Next(99999)).ToString(), R = P + "rptTFBDetail$ctl0{0}$dll_AssessRating";
            // INSERT IGNORE keeps ratings 4 and 915 if they already exist; 4 is titled "Very
            // good".
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('4', 'Very good'), ('915', 'Good')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Tina', 'Trainee', '1')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE) VALUES ('" + id + "', 'Course " + id + "')");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_FROMDATE, TCC_TODATE) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', '2026-03-01', '2026-03-05')");
            // A cost row ties the employee to the course and sequence, with the sequence reused as
            // its COT_ID.
            Site.Exec("INSERT INTO TND_COSTOFTRAINING (CRS_ID, COT_ID, TCC_SEQ_NO, EMP_ID) VALUES ('" + id + "', " + seq + ", " + seq + ", '" + id + "')");
            Site.Exec("INSERT INTO TND_EMPLOYEE_ENROLLMENT (EENR_ID, CRS_ID, TCC_SEQ_NO, EMP_ID, EENR_ISPRESENT) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', 1)");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE) VALUES ('" + id + "', 'Feedback form')");
            Site.Exec("INSERT INTO SETUP_EVALUATIONSECTION (SEV_ID, SEV_TITLE) VALUES ('" + id + "', 'Content')");
            // Two questions in one section, each with a required rating of 4.
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_REQRATING) VALUES ('" + id + "', 1, '" + id + "', 'Useful?', 4), ('" + id + "', 2, '" + id + "', 'Clear?', 4)");
            // The shared TFB configuration row is pointed at this form, and finally sets it back
            // to NULL.
            Site.Exec("UPDATE SYS_SETUP_TND_CONFIGRATION SET ASF_ID = '" + id + "' WHERE TND_CONFIG_ID = 'TFB'");
            try
            {
                Site site = Open("TrainingFeedBack.aspx?M=3&S=0");
                // Saving with nothing chosen is refused for want of a course.
                site.PostBack(P + "SaveTrainingFeedBack");
                Assert.Equal("Course cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Values sit at odd indexes: 1 is the institute (the sequence), 3 the course, 5
                // the employee, and 7 and 9 the ratings of questions 1 and 2.
                string[] form = { P + "ddlInstitute", seq, P + "ddlCourses", id, P + "ddlEmployee", id, string.Format(R, 0), "4", string.Format(R, 1), "4" };
                // Each list is posted as the target in turn with the full form, so each choice is
                // made with the earlier ones already in place.
                foreach (string target in new[] { P + "ddlInstitute", P + "ddlCourses", P + "ddlEmployee", string.Format(R, 0), string.Format(R, 1) }) site.PostBack(target, form);
                // Two ratings of 4 give 4, the rating titled "Very good".
                Assert.Equal("Rating  :  Very good", site.Text("ctl00_ContentPlaceHolder1_lbl_Rating"));
                site.PostBack(P + "SaveTrainingFeedBack", form);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Grouped by feedback: course title, the institute stored as the sequence sent,
                // the form id, and 4 + 4 = 8.
                Assert.Equal("Course " + id + ":" + seq + ":" + id + ":8", Scalar("SELECT CONCAT(C.CRS_TITLE, ':', F.IST_ID, ':', F.ASF_ID, ':', SUM(D.TFB_RATING)) FROM TND_TRAINING_FEEDBACK F JOIN SETUP_COURSE C ON C.CRS_ID = F.CRS_ID JOIN TND_TRAINING_FEEDBACK_DETAIL D ON D.TFB_ID = F.TFB_ID WHERE F.EMP_ID = '" + id + "' GROUP BY F.TFB_ID"));
                // On a fresh page the three choices are made again, without the ratings.
                site = Open("TrainingFeedBack.aspx?M=3&S=0");
                foreach (string target in new[] { P + "ddlInstitute", P + "ddlCourses", P + "ddlEmployee" }) site.PostBack(target, form);
                // Both rating lists come back with 4 selected, the ratings stored.
                Assert.Equal(2, Regex.Matches(site.Html, "<option selected=\"selected\" value=\"4\">").Count);
                // form[7] is question 1's rating, now 915.
                form[7] = "915";
                // The comment is appended to the form's fields through Concat.
                site.PostBack(P + "SaveTrainingFeedBack", form.Concat(new[] { P + "txtOtherComments", "Good course" }).ToArray());
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Still one feedback, now commented "Good course", with ratings 915 + 4 = 919, so
                // the save updated the stored feedback.
                Assert.Equal("1:Good course:919", Scalar("SELECT CONCAT(COUNT(DISTINCT F.TFB_ID), ':', MAX(F.TFB_COMMENT), ':', SUM(D.TFB_RATING)) FROM TND_TRAINING_FEEDBACK F JOIN TND_TRAINING_FEEDBACK_DETAIL D ON D.TFB_ID = F.TFB_ID WHERE F.EMP_ID = '" + id + "'"));
            }
            finally
            {
                Site.Exec("UPDATE SYS_SETUP_TND_CONFIGRATION SET ASF_ID = NULL WHERE TND_CONFIG_ID = 'TFB'");
                // Details are found through their feedback, so they are deleted before it.
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TFB_ID IN (SELECT TFB_ID FROM TND_TRAINING_FEEDBACK WHERE EMP_ID = '" + id + "')");
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK WHERE EMP_ID = '" + id + "'");
                foreach (string t in new[] { "RECT_ASF_QUESTIONS WHERE ASF_ID", "SETUP_EVALUATIONSECTION WHERE SEV_ID", "RECT_ASSESMENTFORM WHERE ASF_ID", "TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID",
                    "TND_COSTOFTRAINING WHERE CRS_ID", "TND_COURSECALENDER WHERE TCC_ID", "SETUP_COURSE WHERE CRS_ID", "SETUP_INSTITUTE WHERE IST_ID", "SETUP_EMPLOYEE WHERE EMP_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The training completion: the course and its calendar chosen list the enrolled employees; an absence without
        // reason refused; with its reason the enrollment is stored absent; a cost entered under a cost head of the
        // enrollment is stored and totalled.
        [Fact]
        public void TrainingCompletion_AbsenceAndCostStored_ReasonRequired()
        {
            // row names the controls of the enrollment's grid row.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), row = P + "RadGrid1$ctl02$";
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Cora', 'Course', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('" + id + "', 202601, '" + id + "')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + id + "', '" + id + "', 'Course " + id + "', 1)");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE) VALUES ('" + id + "', '" + id + "', 1, '" + id + "', 'March batch', '2026-03-01', '2026-03-05', '2099-01-01')");
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, EMP_ID, TCC_ID, ENR_NO) VALUES ('" + id + "', '" + id + "', '" + id + "', 'EN-1')");
            Site.Exec("INSERT INTO SETUP_TRAININGCOSTHEAD (TCH_ID, TCH_CODE, TCH_TITLE) VALUES ('" + id + "', '" + id + "', 'Travel " + id + "')");
            try
            {
                Site site = Open("tnd/TrainingCompletion.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourse", id, P + "ddlCourseCalender", id);
                // The row lists the enrollment number, the employee code, the name with the code
                // in brackets, and the department.
                Assert.Contains("<td>EN-1</td><td>" + id + "</td><td>Cora Course ( " + id + " ) </td><td>Dept " + id + "</td>", site.Html);
                // Ticking chkStatus marks the employee absent, and without a reason the update is
                // refused.
                site.PostBack(P + "btnUpdateEnrollment", P + "ddlCourse", id, P + "ddlCourseCalender", id, row + "chkStatus", "on");
                Assert.Equal("Please Enter reason", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btnUpdateEnrollment", P + "ddlCourse", id, P + "ddlCourseCalender", id, row + "chkStatus", "on", row + "txtReason", "Sick leave");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // "0:Sick leave": no longer present, with the reason stored.
                Assert.Equal("0:Sick leave", Scalar("SELECT CONCAT(ENR_ISPRESENT, ':', ENR_ABSENT_REASON) FROM TND_ENROLLMENT WHERE ENR_ID = '" + id + "'"));
                site.PostBack(row + "ctl00", P + "ddlCourse", id, P + "ddlCourseCalender", id);
                string cost = Regex.Match(site.Html, ">Travel " + id + "</td><td><input [^>]*name=\"([^\"]+)\"").Groups[1].Value;
                // 1500 is typed in the Travel head's input, and the add-cost button is the target.
                site.PostBack(P + "btnAddCost", P + "ddlCourse", id, P + "ddlCourseCalender", id, cost, "1500");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessageCost"));
                // 1500m is a decimal, compared with the stored cost for this enrollment, calendar,
                // employee and head.
                Assert.Equal(1500m, Scalar("SELECT COT_COST FROM TND_TRAINING_COST WHERE ENR_ID = '" + id + "' AND TCC_ID = '" + id + "' AND EMP_ID = '" + id + "' AND TCH_ID = '" + id + "'"));
                // Without Singleline, . stops at line ends, so the department cell and the 1500
                // cell must sit on one line of the HTML.
                Assert.Matches("<td>Dept " + id + "</td>.*?<td>1500</td>", site.Html);
                // The total is shown with a thousands separator and two decimals.
                Assert.Contains(">1,500.00</span>", site.Html);
            }
            finally
            {
                // Each entry ends with "WHERE column", and the loop appends " = 'key'"; cost rows
                // go before the head, enrollment and employee.
                foreach (string t in new[] { "TND_TRAINING_COST WHERE ENR_ID", "SETUP_TRAININGCOSTHEAD WHERE TCH_ID", "TND_ENROLLMENT WHERE ENR_ID", "TND_COURSECALENDER WHERE TCC_ID", "SETUP_COURSE WHERE CRS_ID", "SETUP_INSTITUTE WHERE IST_ID",
                    "SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID", "SETUP_EMPLOYEE WHERE EMP_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }
    }
}
