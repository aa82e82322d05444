/*
 * Drives the recruitment screens through the Site helper. Tests seed their own setup rows with
 * SQL: departments, job descriptions, a workflow with stages and their acting employee, and
 * requests in RECT_REQUEST1 with action rows in RECT_REQUEST2. Each then opens a page and posts a
 * save or a search. Results are checked as exact HTML fragments or message-label text, and through
 * database counts via Scalar. Finally blocks delete action rows first, then requests, then the
 * workflow and lookup rows they point to.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The recruitment screens of job requests: evaluation forms and stages, the requests' tracking and dashboard, their action history and the contract that parks the hire.</summary>
    public class HiringRequestTests
    {
        /// <summary>An evaluation form saved on the evaluation form screen is listed by its type on the evaluation form listing.</summary>
        [Fact]
        public void EvaluationFormSavedAndListedByType()
        {
            // The title is "F" plus the time of day to hundredths of a second, e.g. "F14050937",
            // and the type id is "UXT" plus that title. Both are unique per run.
            string title = "F" + DateTime.Now.ToString("HHmmssff"), type = "UXT" + title;
            // INSERT IGNORE leaves an existing rating 915 in place, so the row the form's
            // threshold points at exists on every run.
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('915', 'Good')");
            Site.Exec("INSERT INTO SETUP_ASSESMENTFORMTYPE (ASF_TYPE_ID, ASF_TYPE_CODE, ASF_TYPE_TITLE, CPY_ID) VALUES ('" + type + "', '" + title + "', 'Interview " + title + "', 1)");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "rec/AssesmentForm.aspx?M=1&S=3", token);
            // The save posts a title, the new type, status 0 and threshold 915.
            site.PostBack(P + "SaveChangesEvaluation", P + "ASF_TITLE", title, P + "ASF_TYPE_ID", type, P + "ASF_STATUS", "0", P + "ASF_THRESHOLD_POINT", "915");
            Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Opened(site, "rec/AssesmentFormListing.aspx?M=1&S=3", token);
            // The listing is searched by the form type, so the title can only appear through that
            // filter.
            site.PostBack(P + "SearchEvaluation", P + "ddlAssessmentFormType", type);
            Assert.Contains(title, site.Html);
            // The forms go before their type, since each form row carries the type's id.
            Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_TYPE_ID = '" + type + "'");
            Site.Exec("DELETE FROM SETUP_ASSESMENTFORMTYPE WHERE ASF_TYPE_ID = '" + type + "'");
        }

        /// <summary>
        /// No ASF_TYPE_ID is posted. The refusal is checked both in the label and by there being no
        /// form row with this title.
        /// </summary>
        [Fact]
        public void EvaluationFormRefusedWithoutType()
        {
            string title = "G" + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "rec/AssesmentForm.aspx?M=1&S=3", token);
            site.PostBack(P + "SaveChangesEvaluation", P + "ASF_TITLE", title, P + "ASF_STATUS", "0");
            Assert.Equal("Please Select Evaluation Type.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_ASSESMENTFORM WHERE ASF_TITLE = '" + title + "'")));
        }

        /// <summary>The action history pop-up lists the actions taken on a request, with the action named.</summary>
        [Fact]
        public void ActionHistoryListsTheActionsOfARequest()
        {
            // Action rows for request 91515 are cleared first, so the history lists only the row
            // inserted next.
            Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = 91515");
            // The row's action code 3 is expected to appear in the history as "Approved", with its
            // actor in the next cell.
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION_DATETIME, REQ_COMMENTS, REQ_ACTION, CPY_ID) VALUES (91515, 1, 'uxtester', NOW(), 'fine by me', 3, 1)");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "ActionHistory.aspx?id=91515", token);
            Assert.Contains("<td>Approved</td><td>uxtester</td>", site.Html);
            Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = 91515");
        }

            /// <summary>The contract screen frames the new-employee form in its recruitment mode: a hire entered there for a job request is parked as a pending candidate (the test user its approver); a CNIC of the wrong length is refused.</summary>
        [Theory]
        [InlineData("42101-1234567-1", "Record Saved Successfully", 1)]
        [InlineData("42101", "CNIC Length is not proper.", 0)]
        public void ContractParksTheHireOfAJobRequest(string nic, string message, int parked)
        {
            // k is the employee code, and it also serves as the id, code and title suffix of each
            // lookup row the form needs.
            const string k = "U15N1";
            // Fixtures' JobRequestWithCandidates runs before the page opens; the form below posts
            // job position 91501.
            JobRequestWithCandidates();
            Site.Exec("DELETE FROM pending_candidates WHERE EMP_CODE = '" + k + "'");
            // Each entry is "TABLE PREFIX". It yields, for instance, INSERT IGNORE INTO SETUP_CITY
            // (CTY_ID, CTY_CODE, CTY_TITLE) VALUES ('U15N1', 'U15N1', 'TU15N1'). IGNORE matters
            // because these rows stay after the test, so a rerun finds them already present.
            foreach (string t in new[] { "SYS_SETUP_GENDER GEN", "SYS_SETUP_MARITALSTATUS MAT", "SETUP_RELIGION REL", "SETUP_CITY CTY", "SETUP_COUNTRY CON", "SETUP_LEAVEGROUP LVG", "SETUP_CONTRACTTYPE CNT_TYPE" })
                Site.Exec("INSERT IGNORE INTO " + t.Split(' ')[0] + " (" + t.Split(' ')[1] + "_ID, " + t.Split(' ')[1] + "_CODE, " + t.Split(' ')[1] + "_TITLE) VALUES ('" + k + "', '" + k + "', 'T" + k + "')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "rec/Contract.aspx?M=1&S=4", token);
            // The iframe's src is read without its leading "../" and HTML-decoded, so encoded
            // ampersands become "&" before the URL is compared and opened.
            string frame = WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(site.Html, "<iframe id=\"ctl00_ContentPlaceHolder1_ContentIframe\" src=\"../([^\"]+)\"").Groups[1].Value);
            Assert.Equal("Pers/NewEmployee.aspx?iframe=true&RecModule=1&RecModuleDashboard=0&S=4", frame);
            // The framed new-employee page is opened directly with the URL the contract page gave,
            // recruitment flags included.
            Opened(site, frame, token);
            // The job position is first posted as its own event, and the save then sends the same
            // position again among the fields.
            site.PostBack(P + "ddlJobPosition1", P + "ddlJobPosition1", "91501");
            site.PostBack(P + "SaveChanges", P + "SaveChanges", "Save", P + "ddlJobPosition1", "91501", P + "txt_EmployeeCode", k, P + "txt_FirstName", "New",
                P + "txt_LastName", "Hire", P + "txt_FName", "Father", P + "ddlGender", k, P + "ddlMaritalStatus", k, P + "ddlReligion", k, P + "txt_PermAddress", "Street",
                P + "ddlPreCity", k, P + "ddlPreCountry", k, P + "txt_Email", "new@example.com", P + "txt_Mobile", "555", P + "txt_NIC", nic,
                P + "rdc_LeaveGroup", k, P + "rdc_AccessGroup", "1", P + "rdc_ContractType", k);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The count must be 1 for the 15-character CNIC "42101-1234567-1" and 0 for the
            // 5-character "42101". The row must also carry the first name, gender k, approver UXT1
            // and status pending.
            Assert.Equal(parked, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM pending_candidates WHERE EMP_CODE = '" + k + "' AND EMP_FIRSTNAME = 'New' AND GEN_ID = '" + k + "' AND EMP_nic = '" + nic + "' AND Approver = 'UXT1' AND STATUS = 'pending'")));
            Site.Exec("DELETE FROM pending_candidates WHERE EMP_CODE = '" + k + "'");
        }

        // The recruitment dashboard lists the departments to search the hiring requests by; a department's search lists its open
        // request awaiting the user (actor of its stage), not a closed one.
        [Fact]
        public void RecruitmentDashBoard_SearchesRequestsByDepartment()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The request ids run from 770000 to 869997, and req + 1 is used for a second request.
            int req = 770000 + new Random().Next(99998);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "', 1)");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            // WSG_ACTORS 1 on the stage, with UXT1 in SETUP_WF_STAGEACTIONSEMP, makes the
            // signed-in user an actor of stage 1.
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + id + "', 'UXT1', 1)");
            // Two requests share department and workflow. req has status 1 and two jobs; req + 1
            // has status 8 and is the one expected to be absent.
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_CLOSURE, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) VALUES " +
                "(" + req + ", '" + id + "', 1, '" + id + "', '" + id + "', 1, 1, '2026-12-01', 2, '2027-01-31', 50000, 70000), (" + (req + 1) + ", '" + id + "', 1, '" + id + "', '" + id + "', 8, 1, '2026-12-01', 1, '2027-01-31', 1, 2)");
            // Each request gets one action row at sequence 1, with an action code equal to its
            // status.
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', 1, NOW()), (" + (req + 1) + ", 1, 'uxtester', 8, NOW())");
            try
            {
                Site site = Open("rec/DashBoard.aspx?M=1&S=0");
                // The department dropdown lists each department as "(code) title".
                Assert.Contains("(" + id + ") Dept " + id, site.Html);
                site.PostBack(P + "btnSearch", P + "cmbSearchDepartment", id);
                Assert.Contains("<option value=\"" + id + "\" selected=\"selected\">", site.Html);
                // The line shows the request id, job title and department, with the request's two
                // jobs in parentheses.
                Assert.Contains("<p>** " + req + ": Welder, Dept " + id + " (2)</p>", site.Html);
                Assert.DoesNotContain(" " + (req + 1) + ": ", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                // Each entry is "TABLE WHERE COLUMN", completed by " = 'id'". The order removes
                // stage actors, stages, workflow, job description, then department.
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID", "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The recruitment dashboard: a request at its second stage, whose both stages the user acts on, is listed once and as
        // awaiting him (the earlier stage's unmarked row was kept and the marked one dropped).
        [Fact]
        public void RecruitmentDashBoard_RequestAtLaterStageOfTwoMarked()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int req = 770000 + new Random().Next(99998);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "', 1)");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 2, 'Hiring', 'A', 1)");
            // The second stage gets the id "<id>2", so both stages belong to one workflow, and
            // UXT1 acts on both.
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 1, 1), ('" + id + "2', '" + id + "', 2, 'Head', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + id + "', 'UXT1', 1), ('" + id + "2', 'UXT1', 1)");
            // The request sits at current stage 2 but has only a sequence 1 action row.
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_CLOSURE, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) VALUES " +
                "(" + req + ", '" + id + "', 2, '" + id + "', '" + id + "', 1, 1, '2026-12-01', 2, '2027-01-31', 50000, 70000)");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', 1, NOW())");
            try
            {
                Site site = Open("rec/DashBoard.aspx?M=1&S=0");
                site.PostBack(P + "btnSearch", P + "cmbSearchDepartment", id);
                Assert.Contains("<p>** " + req + ": Welder, Dept " + id + " (2)</p>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = " + req);
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + req);
                // Both stage ids are deleted with IN, since the loop below handles only keys equal
                // to id.
                Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID IN ('" + id + "', '" + id + "2')");
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WSG_ID IN ('" + id + "', '" + id + "2')");
                foreach (string t in new[] { "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        [Fact]
        public void InteractionLevelOfAStageIsRequired()
        {
            string token;
            Site site = SignedIn(out token);
            Opened(site, "InteractionLevalOnStage.aspx?PLNSTG_ID=918", token);
            // Posting "Please Select" as the level leaves no level chosen; the label text is
            // compared verbatim.
            site.PostBack("btnSave", "ddlInterationLevel", "Please Select");
            Assert.Equal("Please Select Level Of Interacion", site.Text("lblMessage"));
        }

        // The hiring request tracking: a search by request number lists the request the user raised (on its workflow's
        // last stage) with job, department, section, type and status; a drafted request is deleted, another refused.
        [Theory]
        [InlineData(0, "Drafted", "", 0)]
        [InlineData(3, "Approved", "Only Drafted request can be deleted.", 1)]
        public void RequestTracking_SearchListsRequest_OnlyDraftedDeleted(int status, string shown, string message, int left)
        {
            // req is kept as a string for concatenation and lies between 880000 and 979998.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), req = (880000 + new Random().Next(99999)).ToString();
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, DPT_ID, SEC_CODE, SEC_TITLE) VALUES ('" + id + "', '" + id + "', '" + id + "', 'Sec " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('" + id + "', '" + id + "', 'Permanent', 0)");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder " + id + "')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            // This stage has WSG_ACTORS 0 and no acting employee is inserted.
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 0, 1)");
            // The request's status comes from the case and it asks for three jobs, which is the
            // "3" cell the row check expects.
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, SEC_ID, EMT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_EXP_JOINING, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) " +
                "VALUES (" + req + ", '" + id + "', 1, '" + id + "', '" + id + "', '" + id + "', '" + id + "', " + status + ", 1, '2026-12-01', 3, '2099-01-01', 50000, 70000)");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', " + status + ", NOW())");
            try
            {
                Site site = Open("rec/RequestTracking.aspx?M=1&S=1");
                site.PostBack(P + "btnSearch", P + "TXT_REQID", req);
                // The cells must follow in this exact order: id, job, department, section,
                // employee type, jobs, then the status text for the case.
                Assert.Contains("<td>" + req + "</td><td>Welder " + id + "</td><td>Dept " + id + "</td><td>Sec " + id + "</td><td>Permanent</td><td>3</td><td>" + shown + "</td>", site.Html);
                // The search text is posted again along with the first grid row's control, so the
                // row acted on is this request.
                site.PostBack(P + "RadGrid1$ctl02$ctl00", P + "TXT_REQID", req);
                // A drafted request leaves the label blank. Any other is refused with the message,
                // and the count below shows whether the request remains.
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal((long)left, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_REQUEST1 WHERE REQ_ID = " + req)));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = " + req);
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + req);
                foreach (string t in new[] { "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_EMPLOYEETYPE WHERE EMT_ID", "SETUP_SECTION WHERE SEC_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The hiring request tracking, my actions: one action date (from or to) lists the request acted on that day at any hour
        // (the action's date and time was compared with midnight of that day, so nothing was listed).
        [Theory]
        [InlineData("rdpActionDateForm")]
        [InlineData("rdpActionDateTo")]
        public void RequestTracking_MyActionsOnOneDate_ListsRequestActedThatDay(string date)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), req = (880000 + new Random().Next(99999)).ToString();
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, DPT_ID, SEC_CODE, SEC_TITLE) VALUES ('" + id + "', '" + id + "', '" + id + "', 'Sec " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('" + id + "', '" + id + "', 'Permanent', 0)");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder " + id + "')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 0, 1)");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, SEC_ID, EMT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_EXP_JOINING, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) " +
                "VALUES (" + req + ", '" + id + "', 1, '" + id + "', '" + id + "', '" + id + "', '" + id + "', 3, 1, '2026-12-01', 3, '2099-01-01', 50000, 70000)");
            // The action is stamped at 10:30 on the database's current date, a time after midnight
            // on the day being searched.
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', 3, CONCAT(CURDATE(), ' 10:30:00'))");
            try
            {
                Site site = Open("rec/RequestTracking.aspx?M=1&S=1");
                // The date posted is the database's CURDATE, formatted yyyy-MM-dd. This keeps the
                // search on the action's day even if the test machine's date differs from the
                // server's. Only one of the from and to fields is set in each case.
                site.PostBack(P + "btnSearch", P + "chkMyActions", "on", P + "ddlRequestStatus", "3", P + "rdbMyHistory", "rdbMyHistory",
                    P + date + "$dateInput", ((DateTime)Scalar("SELECT CURDATE()")).ToString("yyyy-MM-dd"));
                Assert.Contains("<td>" + req + "</td><td>Welder " + id + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = " + req);
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + req);
                foreach (string t in new[] { "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_EMPLOYEETYPE WHERE EMT_ID", "SETUP_SECTION WHERE SEC_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // All open hiring requests: a department's search lists its open request awaiting the user (actor of its stage),
        // marked for action, with job, positions, status, last actor and salary range; a closed request is left out.
        [Fact]
        public void SeeAllRequests_DepartmentSearch_ListsOpenRequestsAwaitingUser()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The request ids run from 880000 to 979997, and req + 1 is used for a closed request.
            int req = 880000 + new Random().Next(99998);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + id + "', 'UXT1', 1)");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_CLOSURE, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) VALUES " +
                "(" + req + ", '" + id + "', 1, '" + id + "', '" + id + "', 1, 1, '2026-12-01', 2, '2027-01-31', 50000, 70000), (" + (req + 1) + ", '" + id + "', 1, '" + id + "', '" + id + "', 8, 1, '2026-12-01', 1, '2027-01-31', 1, 2)");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', 1, NOW()), (" + (req + 1) + ", 1, 'uxtester', 8, NOW())");
            try
            {
                Site site = Open("SeeAllReaquest.aspx?M=1&S=1");
                site.PostBack(P + "btnSearch", P + "cmbSearchDepartment", id);
                // The row must read: marker "**", id, job, department, the two jobs, the status
                // text as rendered, the last actor's display name, and the salary range built from
                // REQ_EXP_SALARY_FROM and TO.
                Assert.Contains("<tr><td>**</td><td>" + req + "</td><td>Welder</td><td>Dept " + id + "</td><td>2</td><td>Submited</td><td>Test User</td><td>50000 - 70000</td>", site.Html);
                Assert.DoesNotContain("<td>" + (req + 1) + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID", "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // All open hiring requests paged: a department with six pages of requests, Next clicked three times, offers no page
        // past the sixth (the page window kept moving); a search of another department then lists its request (the page
        // stayed the fourth, past the new list's one page, so the list was empty).
        [Fact]
        public void SeeAllRequests_PagedThenOtherDepartment_ListsItsRequest()
        {
            // other, the id with "B" appended, is a second department that gets a single request.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), other = id + "B";
            // The ids run from 800000 to 899899, so req + 76 stays inside the range the BETWEEN
            // cleanup covers.
            int req = 800000 + new Random().Next(99900);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "'), ('" + other + "', '" + other + "', 'Dept " + other + "')");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + id + "', 'UXT1', 1)");
            string requests = "", actions = "";
            // The loop builds 77 value rows: i from 0 to 75 gives 76 requests in department id,
            // and i = 76 gives one request in other. Each request gets a matching action row.
            for (int i = 0; i <= 76; i++)
            {
                requests += (i > 0 ? ", " : "") + "(" + (req + i) + ", '" + id + "', 1, '" + id + "', '" + (i < 76 ? id : other) + "', 1, 1, '2026-12-01', 2, '2027-01-31', 50000, 70000)";
                actions += (i > 0 ? ", " : "") + "(" + (req + i) + ", 1, 'uxtester', 1, NOW())";
            }
            // All 77 requests go in as one multi-row INSERT, and their actions follow in a second
            // one.
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_CLOSURE, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) VALUES " + requests);
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES " + actions);
            try
            {
                Site site = Open("SeeAllReaquest.aspx?M=1&S=1");
                site.PostBack(P + "btnSearch", P + "cmbSearchDepartment", id);
                for (int i = 0; i < 3; i++)
                    site.PostBack(P + "LnkNext");
                // After three Next clicks the pager must link page 6 and no page 7, which are the
                // page counts the 76 requests are expected to fill.
                Assert.Contains(">6</a>", site.Html);
                Assert.DoesNotContain(">7</a>", site.Html);
                // Searching the other department straight after paging must show its single
                // request, req + 76.
                site.PostBack(P + "btnSearch", P + "cmbSearchDepartment", other);
                Assert.Contains("<td>" + (req + 76) + "</td><td>Welder</td><td>Dept " + other + "</td>", site.Html);
            }
            finally
            {
                // BETWEEN removes all 77 actions and requests by id range.
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID BETWEEN " + req + " AND " + (req + 76));
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID BETWEEN " + req + " AND " + (req + 76));
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID", "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
                // other is deleted on its own, because the loop's deletes match only id.
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + other + "'");
            }
        }
    }
}
