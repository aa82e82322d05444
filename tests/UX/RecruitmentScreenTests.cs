/*
 * Exercises the recruitment pages and the job portal end to end. Each test seeds the hiring lists,
 * workflows, requests, candidates, offers and portal posts directly into the database under a
 * random id, drives the pages with one Site, and checks both the returned HTML and the stored
 * rows. JobDescription builds the lists a request needs and PublishedRequest adds a request on
 * them; Clean removes the request's candidates, offers, history and lists, deleting rows before
 * the rows they point to. Workbook builds in-memory xlsx files for the candidate import tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Recruitment: the jobs of the recruitment menu and the job portal, walked through the served site.
    public class RecruitmentScreenTests
    {
        /// <summary>
        /// Finds the submit input by its exact full name and reports it as enabled unless the tag
        /// carries a disabled attribute. A missing button fails the test instead of reading as
        /// disabled, and the pattern expects type to come before name in the tag.
        /// </summary>
        static bool Enabled(Site site, string button)
        {
            Match m = Regex.Match(site.Html, "<input type=\"submit\" name=\"" + Regex.Escape(P + button) + "\"[^>]*>");
            Assert.True(m.Success, button + " is not on the page");
            return !m.Value.Contains("disabled=");
        }

        /// <summary>The lists a hiring request is raised from, as the set-up screens make them, and a job description of theirs.</summary>
        static void JobDescription(string id)
        {
            // Every row takes id as both its ID and its code. The section belongs to the
            // department, and the job description refers to the department, job title, grade and
            // functional area, so those rows are inserted first.
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Works " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, SEC_CODE, SEC_TITLE, DPT_ID) VALUES ('" + id + "', '" + id + "', 'Welding', '" + id + "')");
            Site.Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + id + "', '" + id + "', 'Karachi')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('" + id + "', '" + id + "', 'Permanent', 0)");
            Site.Exec("INSERT INTO SETUP_JOBTITLE (JBT_ID, JBT_CODE, JBT_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE) VALUES ('" + id + "', '" + id + "', 'Grade 1')");
            Site.Exec("INSERT INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_CODE, FNA_TITLE) VALUES ('" + id + "', '" + id + "', 'Production')");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, JD_STATUS, DPT_ID, JBT_ID, EMPG_ID, FNA_ID) VALUES ('" + id + "', '" + id + "', 'Welder " + id + "', 1, '" + id + "', '" + id + "', '" + id + "', '" + id + "')");
        }

        /// <summary>A published request for the job description, as the hiring request's workflow leaves it.</summary>
        static int PublishedRequest(string id)
        {
            // Next(99998) returns 0 to 99997, so each run gets its own request number in the range
            // 880000 to 979997.
            int req = 880000 + new Random().Next(99998);
            // Status 7 is the value the workflow test expects after Publish. All of the request's
            // list columns point at id's rows, and the closure date lies well ahead.
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, SEC_ID, LOC_ID, EMT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_CLOSURE, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO, REQ_HCM_REF_NO, CPY_ID) VALUES (" +
                req + ", '" + id + "', '" + id + "', '" + id + "', '" + id + "', '" + id + "', 7, 1, NOW(), 2, '2030-01-31', 50000, 70000, '" + id + "', 1)");
            // Adds three history rows for the request, sequence 1 to 3, all acted on by uxtester.
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME, CPY_ID) VALUES (" + req + ", 1, 'uxtester', 9, NOW(), 1), (" + req + ", 2, 'uxtester', 3, NOW(), 1), (" + req + ", 3, 'uxtester', 7, NOW(), 1)");
            return req;
        }

        static void Clean(string id, int req)
        {
            // A request number of 0 means none was made. -1 matches no request, so candidates
            // stored under REQ_ID 0, as in the scheduling test, are never deleted here.
            if (req == 0) req = -1;
            // The candidates' qualification, experience and resume rows go first, found through
            // the candidates of the request; offers, candidates, the request's history and the
            // request itself follow.
            foreach (string t in new[] { "RECT_CANDIDATEQUALIFICATION", "RECT_CANDIDATEEXPERIENCE", "RECT_CANDIDATERESUMES" })
                Site.Exec("DELETE FROM " + t + " WHERE CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE REQ_ID = " + req + ")");
            Site.Exec("DELETE FROM RECT_JOBOFFER WHERE REQ_ID = " + req);
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE REQ_ID = " + req);
            Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = " + req);
            // Matching on JD_ID also removes requests saved through the page, whose numbers the
            // caller may not know.
            Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + req + " OR JD_ID = '" + id + "'");
            // The job description is deleted before the lists it refers to, and the section before
            // its department.
            foreach (string t in new[] { "JPFL_JD:JD", "SETUP_SECTION:SEC", "SETUP_DEPARTMENT:DPT", "SETUP_LOCATION:LOC", "SETUP_EMPLOYEETYPE:EMT", "SETUP_JOBTITLE:JBT", "SETUP_EMPLOYEEGRADE:EMPG", "SETUP_FUNCTIONALAREA:FNA" })
                Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + id + "'");
        }

        // A hiring request raised on its workflow is submitted, approved and published through the buttons its stages' actions
        // enable (the buttons read the action titles; every one stayed disabled), its status following each step.
        [Fact]
        public void HiringRequest_RaisedSubmittedApprovedAndPublishedThroughItsWorkflowButtons()
        {
            // UX plus eight random hex characters makes an id unique to this run, used for every
            // row the test adds.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            // Creates a three-stage workflow with status A and email intimation off.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID, WF_EMAILINTIMATION) VALUES ('" + id + "', 3, 'Hiring " + id + "', 'A', 1, 1, 0)");
            string[] actions = { "Submit", "Approve", "Publish" };
            for (int i = 0; i < 3; i++)
            {
                // Stage i+1 is titled by its action, its allowed action is copied from
                // SYS_SETUP_WF_ACTIONS by the same title, and UXT1 is its actor, so the signed-in
                // user may act at every stage.
                Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + i + "', '" + id + "', " + (i + 1) + ", '" + actions[i] + "', 1, 1)");
                Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) SELECT '" + id + i + "', WAC_ID, 1 FROM SYS_SETUP_WF_ACTIONS WHERE WAC_TITLE = '" + actions[i] + "'");
                Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + id + i + "', 'UXT1', 1)");
            }
            // req stays 0 until the save has been read back; Clean then relies on its JD_ID match.
            int req = 0;
            try
            {
                Site site = Open("rec/HiringRequest.aspx?M=1&S=1");
                // The new workflow must be offered in the page's workflow list.
                Assert.Matches("<option[^>]*value=\"" + id + "\"[^>]*>\\s*Hiring " + id + "\\s*</option>", site.Html);
                // The job description is chosen with its own postback first, as the user does,
                // before the form is saved.
                site.PostBack(P + "ddlJobPostions", P + "ddlJobPostions", id);
                site.PostBack(P + "SaveChanges", P + "ddlWorkFlow", id, P + "RDC_DEPARTMENTS", id, P + "RDC_SECTION", id, P + "RDC_LOCATION", id,
                    P + "RDC_EMPLOYEETYPE", id, P + "TXT_REQJOBS", "2", P + "TXT_EXPSALARYFROM", "50000", P + "TXT_EXPSALARYTO", "70000", P + "TXT_REMARKS", "Two welders");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The page assigns the request number, so it is read back as the highest number
                // for this job description.
                req = Convert.ToInt32(Scalar("SELECT MAX(REQ_ID) FROM RECT_REQUEST1 WHERE JD_ID = '" + id + "'"));

                // Right after the save, only Submit is enabled and Approve is not.
                Assert.True(Enabled(site, "BTN_SUBMIT"));
                Assert.False(Enabled(site, "BTN_APPROVE"));
                // Submits to uxtester with a comment; the status label must then read Submitted.
                site.PostBack(P + "BTN_SUBMIT", P + "RDC_SUBMITEDTO", "uxtester", P + "TXT_REQCOMMENTS", "please approve");
                Assert.Equal("Status : Submitted", site.Text("ctl00_ContentPlaceHolder1_LBL_REQSTATUS"));

                // After Submit, Approve becomes enabled for the same user, who is actor on every
                // stage.
                Assert.True(Enabled(site, "BTN_APPROVE"));
                site.PostBack(P + "BTN_APPROVE", P + "TXT_REQCOMMENTS", "approved");
                Assert.Equal("Status : Approved", site.Text("ctl00_ContentPlaceHolder1_LBL_REQSTATUS"));

                // After approval, the publish button must be enabled.
                Assert.True(Enabled(site, "btnPublishToWJ"));
                site.PostBack(P + "btnPublishToWJ", P + "TXT_REQCOMMENTS", "publish");
                Assert.Equal("Job Published on web Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Status 7 is stored after Publish, the same value PublishedRequest seeds.
                Assert.Equal(7, Convert.ToInt32(Scalar("SELECT REQ_STATUS FROM RECT_REQUEST1 WHERE REQ_ID = " + req)));
            }
            finally
            {
                // For each stage, the stage actors and actions are deleted before the stage
                // itself, using the stage ids id+0 to id+2.
                for (int i = 0; i < 3; i++)
                    foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" })
                        Site.Exec("DELETE FROM " + t + " WHERE WSG_ID = '" + id + i + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + id + "'");
                Clean(id, req);
            }
        }

        // A hiring request saved on a workflow with email intimation and no admin address (NewWorkFlow leaves it optional) is
        // saved and queues its status mail for the one who raised it (the mail was built but never queued).
        [Fact]
        public void HiringRequest_SavedOnAWorkflowWithEmailIntimation_QueuesStatusMail()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            // Creates a one-stage workflow with intimation on (1) and an empty admin address.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID, WF_EMAILINTIMATION, WF_ADMINEMAILADDRESS) VALUES ('" + id + "', 1, 'Hiring " + id + "', 'A', 1, 1, 1, '')");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'Submit', 1, 1)");
            try
            {
                Site site = Open("rec/HiringRequest.aspx?M=1&S=1");
                site.PostBack(P + "ddlJobPostions", P + "ddlJobPostions", id);
                site.PostBack(P + "SaveChanges", P + "ddlWorkFlow", id, P + "RDC_DEPARTMENTS", id, P + "RDC_SECTION", id, P + "RDC_LOCATION", id,
                    P + "RDC_EMPLOYEETYPE", id, P + "TXT_REQJOBS", "2", P + "TXT_EXPSALARYFROM", "50000", P + "TXT_EXPSALARYTO", "70000", P + "TXT_REMARKS", "Two welders");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // GROUP_CONCAT joins every pending recipient of the request's mail with commas, so
                // only a single mail to the raiser gives this one address. No mail gives NULL and
                // fails, and two mails give a comma list.
                Assert.Equal("uxtester@example.com", Scalar("SELECT GROUP_CONCAT(MQ_RECIPIENT) FROM ADMIN_MAILQUEUE WHERE MQ_STATUS = 'Pending' AND MQ_SUBJECT LIKE '%Welder " + id + "'"));
            }
            finally
            {
                // Mail rows are found by a subject ending with the job description's title.
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT LIKE '%Welder " + id + "'");
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WSG_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + id + "'");
                Clean(id, 0);
            }
        }

        // A hiring request with a closure date, saved and saved again, closes at the end of that day (saved again it closed
        // at 01:04, so the posting expired nearly a day early).
        [Fact]
        public void HiringRequest_SavedAgainWithClosureDate_ClosesAtEndOfDay()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID, WF_EMAILINTIMATION) VALUES ('" + id + "', 1, 'Hiring " + id + "', 'A', 1, 1, 0)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'Submit', 1, 1)");
            try
            {
                Site site = Open("rec/HiringRequest.aspx?M=1&S=1");
                site.PostBack(P + "ddlJobPostions", P + "ddlJobPostions", id);
                // The same fields are posted by both saves; the closure date is typed into the
                // date input as yyyy-MM-dd.
                string[] fields = { P + "ddlWorkFlow", id, P + "RDC_DEPARTMENTS", id, P + "RDC_SECTION", id, P + "RDC_LOCATION", id, P + "RDC_EMPLOYEETYPE", id,
                    P + "TXT_REQJOBS", "2", P + "TXT_EXPSALARYFROM", "50000", P + "TXT_EXPSALARYTO", "70000", P + "TXT_REMARKS", "Two welders", P + "RDP_CLOSURE$dateInput", "2030-06-15" };
                site.PostBack(P + "SaveChanges", fields);
                Assert.Equal("Record Saved Successfully", Message(site));
                // The second save of the same request is the one whose stored closure is checked.
                site.PostBack(P + "SaveChanges", fields);
                // Formatted to minutes, the stored closure must be 23:59 on the date given.
                Assert.Equal("2030-06-15 23:59", Scalar("SELECT DATE_FORMAT(REQ_CLOSURE, '%Y-%m-%d %H:%i') FROM RECT_REQUEST1 WHERE JD_ID = '" + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WSG_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + id + "'");
                Clean(id, 0);
            }
        }

        // The hiring request report, viewed for a request, shows it with who raised and approved it (it failed with a cast of the
        // request number, then with columns its query did not give).
        [Fact]
        public void HiringRequestReport_ViewShowsTheRequest()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                Site site = Open("rec/ParameterForm_HiringRequest.aspx?M=1&S=5");
                // The report's request list offers the request by its number.
                Assert.Contains("<option value=\"" + req + "\">", site.Html);
                // This page's controls sit under ContentPlaceHolder_Reports, so their names are
                // written out in full.
                site.PostBack("ctl00$ContentPlaceHolder_Reports$btnView", "ctl00$ContentPlaceHolder_Reports$rdc_Request", req.ToString());
                Assert.Contains("Welder " + id, site.Html);
                Assert.Contains("Test User", site.Html);
                Assert.DoesNotContain("Request not found", site.Html);
            }
            finally { Clean(id, req); }
        }

        // A candidate entered as NewCandidate stores one (its insert writes no application state) is listed by the candidate search
        // of its request (the search read the empty state as a number and failed).
        [Fact]
        public void CandidateSearch_ListsANewCandidateOfTheRequest()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                // Seeds a candidate with a NULL application state, tied to the request and the job
                // description by req and id.
                Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_EMAIL, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID, JD_ID) VALUES ('" + id + "', 'Nadia', 'Shah', 'nadia@example.com', NOW(), NULL, " + req + ", 1, '" + id + "')");
                Site site = Open("CandidateSearch.aspx?M=1&S=2");
                // Basic_jobRequest is searched by the job description id.
                site.PostBack(P + "btnSearch", P + "Basic_jobRequest", id);
                // An empty message shows the search raised no error.
                Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // First and last name appear with two spaces between them.
                Assert.Contains("Nadia  Shah", site.Html);
            }
            finally { Clean(id, req); }
        }

        // The job portal lists the published request; its Apply link opens the form, whose lists offer their choices, and the
        // application with a resume is stored as the request's candidate (the lists were empty and the apply failed).
        [Fact]
        public void JobsListing_ApplyStoresTheCandidateForTheRequest()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                Site site = Open("jp/JobsListing.aspx?M=0&S=1");
                // Without Singleline, the title and its Apply link must sit on one line. The lazy
                // match takes the first lnkApply postback after the title, with its quotes encoded
                // as &#39;.
                Match apply = Regex.Match(site.Html, "Welder " + id + " .*?__doPostBack\\(&#39;([^&]+lnkApply)&#39;");
                // One job a page: the pages' links lead to it.
                foreach (Match page in Regex.Matches(site.Html, "__doPostBack\\(&#39;([^&]+btnPage)&#39;"))
                {
                    // Page links are read from the first page only, and the loop stops as soon as
                    // a page shows the job.
                    if (apply.Success) break;
                    site.PostBack(page.Groups[1].Value);
                    apply = Regex.Match(site.Html, "Welder " + id + " .*?__doPostBack\\(&#39;([^&]+lnkApply)&#39;");
                }
                Assert.True(apply.Success, "the published job is not listed");
                // Posting the Apply link opens the application form for that job.
                site.PostBack(apply.Groups[1].Value);
                Assert.Contains("Apply For Welder " + id, site.Html);
                // Weeks among the notice period units shows that the form's lists were filled.
                Assert.Contains("<option value=\"Weeks\">Weeks</option>", site.Html);
                // The resume is a small text file posted with the form, and gender is posted as 1.
                site.PostFile(P + "btnApplying", P + "fpAppResFile", "cv.txt", "Welder, five years", P + "txtAppFName", "Imran", P + "txtAppLName", "Ali",
                    P + "txtAppEmail", "imran@example.com", P + "rdpDOB$dateInput", "1990-05-01", P + "ddlAppGender", "1", P + "txtAppExpSal", "60000",
                    P + "txtAppCurSal", "50000", P + "txtAppTotExp", "5", P + "txtAppNotPer", "4", P + "ddlAppNotPer", "Weeks");
                // Availability is stored as the notice number and unit joined, so 4 and Weeks give
                // 4 Weeks.
                Assert.Equal("4 Weeks", Scalar("SELECT CND_AVAILIBILITY FROM RECT_CANDIDATE WHERE REQ_ID = " + req + " AND CND_NAME = 'Imran'"));
                // Exactly one resume row must be tied to the request's candidates.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_CANDIDATERESUMES r JOIN RECT_CANDIDATE c ON c.CND_ID = r.CND_ID WHERE c.REQ_ID = " + req)));
            }
            finally { Clean(id, req); }
        }

        // The contract of a candidate who accepted the request's offer: choosing the request lists the candidate, and choosing the
        // candidate fills the employee form with the candidate's details (the applicant list did not post back).
        [Fact]
        public void ContractEmployeeForm_ChosenApplicantFillsTheForm()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                // The candidate has application state 2, and the offer is approved (Y) and
                // accepted (A); the offer reuses req as its number.
                Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_EMAIL, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Sara', 'Malik', 'sara@example.com', NOW(), 2, " + req + ", 1)");
                Site.Exec("INSERT INTO RECT_JOBOFFER (JFR_ID, cnd_id, REQ_ID, CPY_ID, JFR_DATE, JFR_JOININGDATE, JFR_EXPIRYDATE, JFR_APPR_ACTION, JFR_CAND_ACTION, JD_ID, DPT_ID, JFR_GROSSSALARY) VALUES (" + req + ", '" + id + "', " + req + ", 1, NOW(), '2030-01-15', '2030-01-31', 'Y', 'A', '" + id + "', '" + id + "', 60000)");
                Site site = Open("rec/Contract.aspx?M=1&S=4");
                // The employee form sits in an iframe whose HTML-encoded src is relative to rec/.
                Match frame = Regex.Match(site.Html, "<iframe[^>]*src=\"([^\"]+)\"");
                Assert.True(frame.Success, "no employee form in the contract screen");
                site.Get("rec/" + WebUtility.HtmlDecode(frame.Groups[1].Value));
                // Choosing the request must list the candidate by id, with first and last name two
                // spaces apart.
                site.PostBack(P + "ddlJobPosition1", P + "ddlJobPosition1", req.ToString());
                Assert.Matches("<option value=\"" + id + "\">\\s*Sara  Malik\\s*</option>", site.Html);
                // Choosing the applicant must fill the form's boxes with the candidate's first
                // name and email.
                site.PostBack(P + "rdc_Applicant", P + "rdc_Applicant", id);
                Assert.Contains("value=\"Sara\" name=\"" + P + "txt_FirstName\"", site.Html);
                Assert.Contains("value=\"sara@example.com\" name=\"" + P + "txt_Email\"", site.Html);
            }
            finally { Clean(id, req); }
        }

        // The interview scheduling's View Offer link of a selected candidate with an offer opens the offer (its script was
        // missing, and the offer screen, which the Offered link names relative to rec/, answered 404 there).
        [Fact]
        public void Scheduling_ViewOfferOpensTheOffer()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                // The name carries id, so the search by name finds only this candidate; the offer
                // state is 1, and the offer below is approved and accepted.
                Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_EMAIL, CND_APPLIEDON, CND_APPLICATIONSTATE, CND_OFFERSTAT, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Sara " + id + "', 'Malik', 'sara@example.com', NOW(), 2, 1, " + req + ", 1)");
                Site.Exec("INSERT INTO RECT_JOBOFFER (JFR_ID, cnd_id, REQ_ID, CPY_ID, JFR_DATE, JFR_JOININGDATE, JFR_EXPIRYDATE, JFR_APPR_ACTION, JFR_CAND_ACTION, JD_ID, DPT_ID, JFR_GROSSSALARY) VALUES (" + req + ", '" + id + "', " + req + ", 1, NOW(), '2030-01-15', '2030-01-31', 'Y', 'A', '" + id + "', '" + id + "', 60000)");
                Site site = Open("rec/Scheduling.aspx?M=1&S=2");
                site.PostBack(P + "SearchEvaluation", P + "txtCandidate", "Sara " + id);
                // The link passes the candidate id and a hex sys value, and group 1 keeps the sys
                // value.
                Match link = Regex.Match(site.Html, "href=javascript:openNewWindow\\('" + id + "','([0-9a-f]+)'\\);>&nbsp;View Offer</a>");
                Assert.True(link.Success, "no View Offer link");
                // Opens the offer window for the candidate id with that sys value appended.
                site.Get("rec/" + PopUp(site, "JobOfferWithOutMenu.aspx") + id + "&sys=" + link.Groups[1].Value);
                // Y and A stored in the offer must show as Approved and Accepted.
                Assert.Equal("Approved", site.Text("lblApproverStatus"));
                Assert.Equal("Accepted", site.Text("lblCandidateStatus"));
            }
            finally { Clean(id, req); }
        }

        // The interview scheduling's search lists two selected candidates of one name with a join status: each gets its View Offer link (the
        // loop stopped at the first candidate with a join status, so the next had none).
        [Fact]
        public void Scheduling_EachCandidateWithJoinStatusGetsItsOfferLink()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two candidates under request 0 share one name and have join status 0, so one search
            // lists both; no job description is needed.
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_CELL, CND_EMAIL, CND_APPLICATIONSTATE, CND_OFFERSTAT, CND_JOINSTAT) VALUES " +
                "('" + id + "A', 0, 'Sara " + id + "', '0300-1', 'a@example.com', 2, 1, 0), ('" + id + "B', 0, 'Sara " + id + "', '0300-2', 'b@example.com', 2, 1, 0)");
            try
            {
                Site site = Open("rec/Scheduling.aspx?M=1&S=2");
                site.PostBack(P + "SearchEvaluation", P + "txtCandidate", "Sara " + id);
                // Each candidate id must get its own View Offer link, not only the first.
                foreach (string cnd in new[] { id + "A", id + "B" })
                    Assert.Matches("href=javascript:openNewWindow\\('" + cnd + "','[0-9a-f]+'\\);>&nbsp;View Offer</a>", site.Html);
            }
            finally { Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID IN ('" + id + "A', '" + id + "B')"); }
        }

        // An offer made in the offer window of a candidate and saved a second time is updated, not made again (the offer
        // number stayed "Auto", so the second save stored a second offer).
        [Fact]
        public void OfferWindow_SavedTwiceKeepsOneOffer()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_EMAIL, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Sara " + id + "', 'Malik', 'sara@example.com', NOW(), 2, " + req + ", 1)");
                // Adds the salary group, leave group and shift the offer form posts, all under id.
                Site.Exec("INSERT INTO SETUP_SALARYGROUP (SLG_ID, SLG_CODE, SLG_TITLE) VALUES ('" + id + "', '" + id + "', 'Staff')");
                Site.Exec("INSERT INTO SETUP_LEAVEGROUP (LVG_ID, LVG_CODE, LVG_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Staff', 1)");
                Site.Exec("INSERT INTO SETUP_SHIFT (SHT_ID, SHT_CODE, SHT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Morning', 1)");
                // This window's fields are posted by their bare names. Only the gross salary
                // differs between the two saves.
                string[] form = { "RDC_DEPARTMENTS", id, "RDC_LOCATION", id, "RDC_SECTION", id, "RDC_SALARYGROUP", id, "RDC_LEAVEGROUP", id,
                    "RDC_ACCESSGROUP", "1", "RDC_SHIFT", id, "TXT_VACATIONS", "20", "RDP_JOININGDATE$dateInput", "2030-01-15" };
                Site site = Open("rec/JobOfferWithOutMenu.aspx?CNDID=" + id);
                // The first save posts a gross salary of 60000.
                site.PostBack("SaveChanges", form.Concat(new[] { "TXT_GROSSSALARY", "60000" }).ToArray());
                Assert.Equal("Record saved Successfully.", site.Text("lblMessage"));
                // The second save, from the same window, posts 65000.
                site.PostBack("SaveChanges", form.Concat(new[] { "TXT_GROSSSALARY", "65000" }).ToArray());
                // One offer for the candidate holding 65000 shows that the second save updated the
                // first offer.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_JOBOFFER WHERE cnd_id = '" + id + "'")));
                Assert.Equal(65000m, Convert.ToDecimal(Scalar("SELECT JFR_GROSSSALARY FROM RECT_JOBOFFER WHERE cnd_id = '" + id + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_JOBOFFER WHERE cnd_id = '" + id + "'");
                foreach (string t in new[] { "SETUP_SALARYGROUP:SLG", "SETUP_LEAVEGROUP:LVG", "SETUP_SHIFT:SHT" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + id + "'");
                Clean(id, req);
            }
        }

        // An offer awaiting approval opens on the offer screen with its request's job position chosen, and the approver's
        // refusal shows as Non-Approved (it showed Approved).
        [Fact]
        public void JobOffer_ApproverRefusalShownAsNonApproved()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_EMAIL, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Sara " + id + "', 'Malik', 'sara@example.com', NOW(), 2, " + req + ", 1)");
                // The offer has no approver or candidate action yet, so it is awaiting approval.
                Site.Exec("INSERT INTO RECT_JOBOFFER (JFR_ID, cnd_id, REQ_ID, CPY_ID, JFR_DATE, JFR_JOININGDATE, JFR_EXPIRYDATE, JD_ID, DPT_ID, JFR_GROSSSALARY) VALUES (" + req + ", '" + id + "', " + req + ", 1, NOW(), '2030-01-15', '2030-01-31', '" + id + "', '" + id + "', 60000)");
                Site site = Open("rec/JobOffer.aspx?CNDID=" + id + "&M=1&S=4");
                // selected may come before or after value in the option tag, so both orders are
                // matched.
                Assert.Matches("<option[^>]*selected[^>]*value=\"" + req + "\"|<option[^>]*value=\"" + req + "\"[^>]*selected", site.Html);
                // btnApproverNo is posted as a clicked button's name and caption, with no target.
                site.PostBack("", P + "btnApproverNo", "Approver no");
                Assert.Equal("Approver Action Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Non-Approved", site.Text("ctl00_ContentPlaceHolder1_lblApproverStatus"));
                // N must be stored as the approver's action.
                Assert.Equal("N", Scalar("SELECT JFR_APPR_ACTION FROM RECT_JOBOFFER WHERE cnd_id = '" + id + "'"));
            }
            finally { Clean(id, req); }
        }

        // A candidate of the request who is already an employee, chosen on the contract's employee form, shows his stored
        // experience in its grid.
        [Fact]
        public void ContractEmployeeForm_EmployedApplicantShowsHisExperience()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                // Creates an employee with one experience row whose employer name carries id; the
                // candidate below is linked to him by EMP_ID.
                Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Sara', 'Malik', '1')");
                Site.Exec("INSERT INTO SETUP_EMP_EXPERIENCE (EMP_ID, EEX_SEQUENCENO, EEX_EMPLOYER, EEX_PAST_EXP, JBT_ID, FNA_ID, EEX_FROMDATE, EEX_TODATE) VALUES ('" + id + "', 1, 'Acme " + id + "', 'Two years', '" + id + "', '" + id + "', '2015-01-01', '2017-01-01')");
                Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_EMAIL, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID, EMP_ID) VALUES ('" + id + "', 'Sara', 'Malik', 'sara@example.com', NOW(), 2, " + req + ", 1, '" + id + "')");
                Site.Exec("INSERT INTO RECT_JOBOFFER (JFR_ID, cnd_id, REQ_ID, CPY_ID, JFR_DATE, JFR_JOININGDATE, JFR_EXPIRYDATE, JFR_APPR_ACTION, JFR_CAND_ACTION, JD_ID, DPT_ID, JFR_GROSSSALARY) VALUES (" + req + ", '" + id + "', " + req + ", 1, NOW(), '2030-01-15', '2030-01-31', 'Y', 'A', '" + id + "', '" + id + "', 60000)");
                Site site = Open("rec/Contract.aspx?M=1&S=4");
                // Loads the employee form from the contract's iframe, resolved under rec/.
                site.Get("rec/" + WebUtility.HtmlDecode(Regex.Match(site.Html, "<iframe[^>]*src=\"([^\"]+)\"").Groups[1].Value));
                site.PostBack(P + "ddlJobPosition1", P + "ddlJobPosition1", req.ToString());
                site.PostBack(P + "rdc_Applicant", P + "rdc_Applicant", id);
                // The employer name from the stored experience must appear on the form.
                Assert.Contains("Acme " + id, site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_EXPERIENCE WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                Clean(id, req);
            }
        }

        // The candidate download takes the applications the job portal received for the request chosen, at most the number of
        // records chosen, and stores them as the request's candidates (the number list was empty, and the download stored nothing).
        [Fact]
        public void ManualDownload_PortalApplicationsStoredAsCandidates()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                // The portal post refers to the request by its number, stored as text, and takes
                // id as its reference.
                Site.Exec("INSERT INTO JP_JOBPOST (JobPost_sHCM_Ref, REQ_ID, JobPost_Title, EnteredOn) VALUES ('" + id + "', '" + req + "', 'Welder', NOW())");
                // INSERT ... SELECT picks up the JobPost_ID the post was given, so the application
                // belongs to that post; App_ID is id.
                Site.Exec("INSERT INTO JP_JOBAPPRECEIVE (App_ID, JobPost_ID, EnteredOn, First_Name, Last_Name, Email, Job_Title, Expected_Salary, Total_Experience, Availability, Mobile) " +
                    "SELECT '" + id + "', JobPost_ID, NOW(), 'Kamran', 'Butt', 'kamran@example.com', 'Welder', '55000', '4', '30', '0300333' FROM JP_JOBPOST WHERE JobPost_sHCM_Ref = '" + id + "'");
                Site site = Open("rec/ManualDownloadCandidate.aspx?M=1&S=2");
                // Requests are listed with the value req,id, which the download posts back.
                Assert.Contains("<option value=\"" + req + "," + id + "\">", site.Html);
                // The number-of-records list must offer 50.
                Assert.Matches("<option[^>]*value=\"50\"", site.Html);
                site.PostBack(P + "btnDownload", P + "lsbRequest", req + "," + id, P + "ddlNoOfRecords", "50");
                // The downloaded count label must read 1, for the single application.
                Assert.Equal("1", site.Text("ctl00_ContentPlaceHolder1_lblDownloaded"));
                // The candidate takes the application's App_ID as its CND_ID.
                Assert.Equal("Kamran", Scalar("SELECT CND_NAME FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "' AND REQ_ID = " + req));
                // Received is set to 1 on the application once it has been downloaded.
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT Received FROM JP_JOBAPPRECEIVE WHERE App_ID = '" + id + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM JP_JOBAPPRECEIVE WHERE App_ID = '" + id + "'");
                Site.Exec("DELETE FROM JP_JOBPOST WHERE JobPost_sHCM_Ref = '" + id + "'");
                Clean(id, req);
            }
        }

        // An online application (one the job portal received for the published request) listed on the candidate search and
        // downloaded is stored as a candidate of the request with its details (the save read portal fields the stand-in lacked:
        // marital status, address, city, mobile and the rest, and the request's reference under JobPost_sHCM_Ref).
        [Fact]
        public void CandidateSearch_OnlineApplicationDownloadedAsCandidateOfTheRequest()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                Site.Exec("INSERT INTO JP_JOBPOST (JobPost_sHCM_Ref, REQ_ID, JobPost_Title, EnteredOn) VALUES ('" + id + "', '" + req + "', 'Welder', NOW())");
                Site.Exec("INSERT INTO JP_JOBAPPRECEIVE (App_ID, JobApp_sID, JobPost_ID, EnteredOn, JobApp_JS_sName, JobApp_JS_sEmailAddress, JobApp_JS_sExpectedSalary, JobApp_JS_sAddress, JobApp_JS_sMobile) " +
                    "SELECT '" + id + "', '" + id + "', JobPost_ID, NOW(), 'Sana', 'sana@example.com', '60000', '12 Mall Road', '0300444' FROM JP_JOBPOST WHERE JobPost_sHCM_Ref = '" + id + "'");
                Site site = Open("CandidateSearch.aspx?M=1&S=2");
                // rdbOnline posts back to switch the search to online applications before
                // searching.
                site.PostBack(P + "rdbOnline", P + "Source", "rdbOnline");
                site.PostBack(P + "btnSearch", P + "Basic_jobRequest", id);
                Assert.Contains("sana@example.com", site.Html);
                // The lookbehind requires the email cell to appear earlier, and the match is the
                // first gvCandidateOnline control name whose script ends at the Download link.
                // .NET allows a lookbehind of any length.
                site.PostBack(Regex.Match(site.Html, @"(?<=sana@example.com</td>.*?)ctl00\$ContentPlaceHolder1\$gvCandidateOnline\$[\w$]+(?=&#39;,&#39;&#39;\)"">Download<)", RegexOptions.Singleline).Value);
                Assert.Equal("Online candidates download successfully!.", Message(site));
                // Name, email and cell number are stored on the request's candidate, compared here
                // joined by |.
                Assert.Equal("Sana|sana@example.com|0300444", Scalar("SELECT CONCAT(CND_NAME, '|', CND_EMAIL, '|', CND_CELL) FROM RECT_CANDIDATE WHERE REQ_ID = " + req));
                // MovedToHRMS is set to 1 on the application after the download.
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT MovedToHRMS FROM JP_JOBAPPRECEIVE WHERE App_ID = '" + id + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM JP_JOBAPPRECEIVE WHERE App_ID = '" + id + "'");
                Site.Exec("DELETE FROM JP_JOBPOST WHERE JobPost_sHCM_Ref = '" + id + "'");
                Clean(id, req);
            }
        }

        // The candidate history lists the request's candidates moved to history who applied in the period chosen from its list
        // (the list rendered no periods, and the search compared with no date).
        [Fact]
        public void CandidateHistory_ListsHistoryCandidatesOfThePeriod()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            JobDescription(id);
            int req = PublishedRequest(id);
            try
            {
                // The candidate is marked as history (CND_IS_HISTORY 1) and applied now, so This
                // Month covers it; a History status row goes with it.
                Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID, CND_IS_HISTORY) VALUES ('" + id + "', 'Zara', 'Haq', NOW(), 0, " + req + ", 1, 1)");
                Site.Exec("INSERT INTO RECT_CANDIDATESTATUSHISTORY (CND_ID, CND_SEQUENCENO, CND_ACTION_TYPE, CND_HISCHANGEDBY, CND_HISCHANGEDDATE) VALUES ('" + id + "', 1, 'History', 'uxtester', NOW())");
                Site site = Open("rec/CandidateHistory.aspx?refresh=0&M=1&S=2");
                Assert.Matches("<option[^>]*value=\"This Month\"", site.Html);
                // Posts the period and the request as req,id, the value format the request list
                // uses.
                site.PostBack(P + "btnSearch", P + "ddlApplyDate", "This Month", P + "lsbRequest", req + "," + id);
                // First and last name may be separated by any whitespace.
                Assert.Matches("Zara\\s+Haq", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = '" + id + "'");
                Clean(id, req);
            }
        }

        /// <summary>A workbook of one sheet "Sheet1" with the rows given (numbers as numbers, the rest as text).</summary>
        static byte[] Workbook(params object[][] rows)
        {
            // Rows are numbered from 1 and columns lettered from A. 'A'+c covers only A to Z, so a
            // row may hold at most 26 cells.
            StringBuilder sheet = new StringBuilder();
            for (int r = 0; r < rows.Length; r++)
            {
                sheet.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // For example, r 0 and c 4 give E1.
                    string cell = (char)('A' + c) + (r + 1).ToString();
                    object v = rows[r][c];
                    // Strings are written inline (t=inlineStr) and HTML-encoded for the XML, so no
                    // shared string table is needed; other values are written by their ToString as
                    // <v>.
                    sheet.Append(v is string ? "<c r=\"" + cell + "\" t=\"inlineStr\"><is><t>" + WebUtility.HtmlEncode((string)v) + "</t></is></c>" : "<c r=\"" + cell + "\"><v>" + v + "</v></c>");
                }
                sheet.Append("</row>");
            }
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            // Five parts make a minimal package: the content types, the package's link to the
            // workbook, the workbook naming Sheet1, its link to the sheet, and the sheet data.
            var parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                { "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + sheet + "</sheetData></worksheet>" },
            };
            MemoryStream file = new MemoryStream();
            // leaveOpen is true so the MemoryStream stays usable after the archive is disposed;
            // disposing writes the zip's directory, so ToArray after the using returns the whole
            // file.
            using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create, true))
                foreach (var part in parts)
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(part.Key).Open())) w.Write(part.Value);
            return file.ToArray();
        }

        // The candidate import reads the uploaded workbook (the ACE provider it named is not on this host, nor the folder it saves
        // to) and stores each numbered candidate with experience and qualification; its preview lists the workbook's rows (the grid
        // makes a column of each of the sheet's columns, as it does by default). Experience is stored as years.months, so one given
        // in months alone is under a year (it was stored as that many years).
        [Theory]
        [InlineData("3 years 6 months", "3 yrs 6 mon", 3.6)]
        [InlineData("6 months", "6 mon", 0.6)]
        public void ImportCandidates_WorkbookRowsStoredAsCandidates(string experience, string lastJob, double stored)
        {
            // A random name marks this run's candidate, and every query and the cleanup select by
            // it.
            string name = "Bilal " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A header row and one numbered candidate row; experience and the bracketed last job
            // come from the theory's data.
            byte[] book = Workbook(
                new object[] { "NO", "Name", "Email", "Phone No", "Experience (Years)", "Expected Salary", "City", "Father Name", "Age", "Experience History", "Education", "CGPA", "Percent Marks" },
                new object[] { 1, name, "bilal@example.com", "0300222", experience, 80000, "Karachi", "Ahmed", "30 years", "Fitter, Steel Mills [" + lastJob + "]", "BSc", 3.1, 70 });
            try
            {
                Site site = Open("rec/ImportPageCandidate1.aspx?refresh=0&M=1&S=2");
                Assert.Contains("value=\"Import\"", site.Html);
                // The file name is the candidate name with underscores, and PostFile sends the
                // workbook bytes to FileUpload1.
                site.PostFile(P + "UploadButton", P + "FileUpload1", name.Replace(' ', '_') + ".xlsx", book);
                Assert.Equal("Record Save Sucessfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The preview must list the row's name and email as adjacent cells.
                Assert.Contains("<td>" + name + "</td><td>bilal@example.com</td>", site.Html);
                Assert.Equal(80000m, Convert.ToDecimal(Scalar("SELECT CND_EXPECTEDSALARY FROM RECT_CANDIDATE WHERE CND_NAME = '" + name + "'")));
                // With 3 years 6 months, 3.6 is stored; with 6 months, 0.6 is stored, both on the
                // candidate and in the experience row.
                Assert.Equal(stored, Convert.ToDouble(Scalar("SELECT CND_TOTALEXPERIENCE FROM RECT_CANDIDATE WHERE CND_NAME = '" + name + "'")));
                Assert.Equal(stored, Convert.ToDouble(Scalar("SELECT e.CND_EXP_TOTEXP FROM RECT_CANDIDATEEXPERIENCE e JOIN RECT_CANDIDATE c ON c.CND_ID = e.CND_ID WHERE c.CND_NAME = '" + name + "'")));
                // The last job title is the text before the comma in Experience History.
                Assert.Equal("Fitter", Scalar("SELECT e.CND_LAST_JBT FROM RECT_CANDIDATEEXPERIENCE e JOIN RECT_CANDIDATE c ON c.CND_ID = e.CND_ID WHERE c.CND_NAME = '" + name + "'"));
                // Education is stored as the qualification's major discipline.
                Assert.Equal("BSc", Scalar("SELECT q.CND_QUAL_MAJORDISC FROM RECT_CANDIDATEQUALIFICATION q JOIN RECT_CANDIDATE c ON c.CND_ID = q.CND_ID WHERE c.CND_NAME = '" + name + "'"));
            }
            finally
            {
                // The qualification and experience rows are deleted before their candidate.
                foreach (string t in new[] { "RECT_CANDIDATEQUALIFICATION", "RECT_CANDIDATEEXPERIENCE" })
                    Site.Exec("DELETE FROM " + t + " WHERE CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE CND_NAME = '" + name + "')");
                Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_NAME = '" + name + "'");
            }
        }

        // A workbook uploaded under a file name that the documents folder already holds is saved under a new name and is
        // still imported (the import was skipped for it).
        [Fact]
        public void ImportCandidates_WorkbookOfATakenFileNameStillImported()
        {
            string key = Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] names = { "Bilal " + key, "Sana " + key };
            object[] heads = { "NO", "Name", "Email", "Phone No", "Experience (Years)", "Expected Salary", "City", "Father Name", "Age", "Experience History", "Education", "CGPA", "Percent Marks" };
            try
            {
                Site site = Open("rec/ImportPageCandidate1.aspx?refresh=0&M=1&S=2");
                foreach (string name in names)
                {
                    // Both uploads use the same file name, Import_key.xlsx, so the second finds
                    // the name taken; each workbook holds one row with a different candidate name.
                    site.PostFile(P + "UploadButton", P + "FileUpload1", "Import_" + key + ".xlsx", Workbook(heads,
                        new object[] { 1, name, "bilal@example.com", "0300222", "3 years 6 months", 80000, "Karachi", "Ahmed", "30 years", "Fitter, Steel Mills [3 yrs 6 mon]", "BSc", 3.1, 70 }));
                    Assert.Equal("Record Save Sucessfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                    // Each name must be stored exactly once, so the second upload was imported and
                    // not skipped.
                    Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_CANDIDATE WHERE CND_NAME = '" + name + "'")));
                }
                // The page must report the new name the second file was saved under.
                Assert.Contains("Your file was saved as", site.Html);
            }
            finally
            {
                foreach (string name in names)
                {
                    // Each name's qualification and experience rows go before the candidate row.
                    foreach (string t in new[] { "RECT_CANDIDATEQUALIFICATION", "RECT_CANDIDATEEXPERIENCE" })
                        Site.Exec("DELETE FROM " + t + " WHERE CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE CND_NAME = '" + name + "')");
                    Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_NAME = '" + name + "'");
                }
            }
        }
    }
}
