/*
 * Drives the performance screens through a web session and checks two things: the HTML they return
 * and the rows they write. Each test seeds its own rows with Site.Exec, opens a page, posts back
 * control values, and reads labels, page markup or Scalar queries. Where it has a finally block,
 * it deletes its rows there. Schedule builds a complete scheduled evaluation under one text key
 * and one numeric id, and Unschedule removes it together with the assessment rows the evaluation
 * screen writes. Act and Unact add and remove a drafted HR action on top of a schedule. Random ids
 * and NewKey values make it unlikely that two runs meet each other's rows.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The performance screens (pem/): assessment forms and plans, targets, bell curves and reports, the evaluation of a scheduled employee, the assessor's box, the HR action and compensation.</summary>
    public class AppraisalScreenTests
    {
        /// <summary>
        /// A scheduled evaluation as the form, plan stage and scheduling screens store it: form id with one stage,
        /// one section rated 1-5 with two parameters, the candidate key (an employee placed in the first period)
        /// scheduled for the year with its stage assessed by the assessor.
        /// </summary>
        static void Schedule(string key, int id, string assessor, int year)
        {
            // Every row Schedule writes is keyed by key (text ids) or by id (numeric ids), so
            // Unschedule can find all of them from those two values alone. The first name is
            // 'Cand' and the last name is the key, which is why evaluation tests expect the
            // employee label to read "Cand " followed by the key.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_JOINDATE) VALUES ('" + key + "', '" + key + "', 'Cand', '" + key + "', '2020-01-01')");
            // A placement row puts the candidate in period 1. Tests on target sections later
            // repoint PL_PERIOD to a calendar period of their own with the same id.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "', 1)");
            // The plan takes id as its id and key as its code, and its title is "Form " plus the
            // key. PLN_EFFCTVEMONTHFR starts at 1; the form-type theory rewrites it to 1 or 2.
            // PLN_ISPROBATIONARY is 12, the value the form listing test shows as Yearly.
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE, PLN_EFFCTVEMONTHFR, MODULE_ID, CPY_ID) VALUES (" + id + ", 'Form " + key + "', 12, '1', '" + key + "', 1, 3, 1)");
            // The plan's single stage reuses id as its own id with sort order 1, so it is the
            // first and only stage the schedule detail and evaluation can point at.
            Site.Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_DUEAFTER, PLNSTG_MINSCORE, PLNSTG_SORTORDER, CPY_ID, PLNSTG_ISINTERVIEW, PLNSTG_ISCOMMENTS, SUPLVL_ID, PLNSTG_REDO_TAG, PLNSTG_ISREVIEWER, PLNSTG_AVG_EXCLUDE_ZERO) VALUES (" + id + ", " + id + ", 'Stage " + key + "', 0, 0, 1, 1, 0, '0', 0, 0, 0, 0)");
            // The section reuses id. It allows decimal ratings (1), carries weight 100 and rates
            // up to 5. With weight 100 the section's weighted figure equals the mean of its
            // parameter percentages: ratings 4 and 2 give 80 and 40 percent, 60 overall. Tests
            // later rewrite ALLOWRATINGINDEC, MAXRATING, WEIGHTAGE or ENTREF_ID to switch the
            // section to other rating styles.
            Site.Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, CPY_ID, ENTREF_ID, PLNSCT_PRCNTRATING, PLNSCT_ALLOWRATINGINDEC, PLNSCT_WEIGHTAGE, PLNSCT_MAXRATING, PLNSCT_TNARATE_DECIMAL) VALUES (" + id + ", " + id + ", 'Section " + key + "', 1, NULL, NULL, 1, 100, 5, NULL)");
            // The two parameters take ids id and id+1 with 50 weight each. Callers therefore
            // double a random number to get an even id, so the odd id+1 (and the odd id-1 some
            // tests use for an extra section) cannot equal another schedule's base id.
            Site.Exec("INSERT INTO PRFM_ASMNTPAPERPARAM (ASTPPRPARM_ID, ASTPPRPARM_CODE, ASTPPRPARM_TITLE, ASTPPRPARM_DESCRIPTION, ASTPPRPARM_LINK, ENTREF_ID, ASTPPRPARM_WEIGHTAGE, CPY_ID, PLNSCT_ID, ASTPPRPARM_CORRECTCHOICE) VALUES (" + id + ", 'P1', 'Quality " + key + "', '', '', 0, 50, 1, " + id + ", ''), (" + (id + 1) + ", 'P2', 'Speed " + key + "', '', '', 0, 50, 1, " + id + ", '')");
            // The schedule puts the candidate on the plan for period '1' and the given year.
            // Scheduled filters on that year, so the two must agree for the row to be listed.
            Site.Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, MODULE_ID, PLN_ID, PERIOD_ID, CPY_ID, ASMSCH_YEAR) VALUES (" + id + ", '" + key + "', 3, " + id + ", '1', 1, " + year + ")");
            // The detail spans 1 to 31 December of the year with status Pending. The overdue test
            // moves the start to 1 January so the current date lies past it.
            Site.Exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_DATESCHEDULED, ASMSCHDT_DATESCHEDULEDEND, ASMSCHDT_DATEUSERSCH, ASMSCHDT_DATESYSTEMSCH, ASMSCHDT_STATUS, CPY_ID, ASMSCHDT_SENDEMAIL) VALUES (" + id + ", " + id + ", " + id + ", '" + year + "-12-01', '" + year + "-12-31', '" + year + "-12-01', '" + year + "-12-01', 'Pending', 1, 0)");
            // The assessor row names the given assessor for the detail. Passing "UXT1" makes the
            // test user the assessor; the assessor-box tests pass key + "A" instead, so UXT1
            // reaches the row only as an administrator.
            Site.Exec("INSERT INTO PRFM_ASMNTSCHASESOR (SCHASR_ID, ASMSCHDT_ID, SCHASR_ASSESSORID, CPY_ID, SCHASR_ENTRYBYID) VALUES (" + id + ", " + id + ", '" + assessor + "', 1, 'UXT1')");
        }

        /// <summary>
        /// Deletes in child-to-parent order: first the rows the evaluation screen creates while
        /// saving, then the assessor, detail and schedule, then the form's parameters, section,
        /// stage and plan, and finally the employee. Rows a test added on top, such as an extra
        /// section at id-1, must be deleted by that test before it calls this.
        /// </summary>
        static void Unschedule(string key, int id)
        {
            // The evaluation stores one score row per parameter, found here by the two parameter
            // ids Schedule gave them.
            Site.Exec("DELETE FROM PRFM_ASMNTPARAM WHERE ASTPPRPARM_ID IN (" + id + ", " + (id + 1) + ")");
            Site.Exec("DELETE FROM PRFM_ASMNTSECTION WHERE PLNSCT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTSTAGE WHERE PLNSTG_ID = " + id);
            // The assessment is found by employee rather than by id, because the screen chooses
            // its own ASM_ID when it first saves. Act and the compensation tests insert theirs
            // with id, and this statement catches both kinds.
            Site.Exec("DELETE FROM PRFM_ASMNT WHERE EMP_ID = '" + key + "'");
            Site.Exec("DELETE FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCHDT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID = " + id);
            // Parameters are deleted by section rather than by id, so a parameter added through
            // the parameters pop-up under the same section is removed as well.
            Site.Exec("DELETE FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id);
            // Placement rows are deleted by employee, which also removes one whose period a test
            // repointed to its own calendar period.
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
        }

        /// <summary>A drafted HR action of the year 2023 on the final assessment of the candidate key (scheduled on form id):
        /// job position, department, location, section and grade of their own, the revised location and section those of
        /// revised (company 1).</summary>
        static void Act(string key, int id, string revised)
        {
            // HR action tests always use year 2023 with UXT1 as assessor, which matches the
            // action's year and date written below.
            Schedule(key, id, "UXT1", 2023);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'Officer " + key + "')");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            // Both the candidate's own location and the revised one are created in company 1, so
            // the action can refer to either.
            Site.Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE, CPY_ID) VALUES ('" + key + "', '" + key + "', 'Loc " + key + "', 1), ('" + revised + "', '" + revised + "', 'Loc " + revised + "', 1)");
            // Sections follow the same pattern as locations: one for the key and one for revised.
            // The placement points at the first through PL_DIVISION.
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, SEC_CODE, SEC_TITLE, CPY_ID) VALUES ('" + key + "', '" + key + "', 'Sec " + key + "', 1), ('" + revised + "', '" + revised + "', 'Sec " + revised + "', 1)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE) VALUES ('" + key + "', '" + key + "', 'Grade " + key + "')");
            // The candidate's current job, department, location, division and grade all point at
            // rows keyed by key. The action's current fields copy these, while only its revised
            // location and section differ.
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "', PL_DEPARTMENT = '" + key + "', PL_LOCATION = '" + key + "', PL_DIVISION = '" + key + "', PL_GRADE = '" + key + "' WHERE EMP_ID = '" + key + "'");
            // A final assessment of the plan for 2023 is what the HR action hangs from through
            // ASM_ID. Its stage carries score 4.
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS, ASM_DATE) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final', '2023-12-01')");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + id + ", " + id + ", " + id + ", 'Final', 4)");
            // A drafted action dated 15 December 2023, which the HR action search shows as
            // "December 2023". Its revised job, department and company equal the current ones;
            // only ACT_REVLOC_ID and ACT_REVSEC_ID take revised, so a test can tell stored revised
            // values from current ones.
            Site.Exec("INSERT INTO PRFM_ACTION (ACT_ID, ACT_CODE, ACT_DATE, ACT_YEAR, ACT_STATUS, MODULE_ID, EMP_ID, JD_ID, CPY_ID, DPT_ID, ASM_ID, ACT_REVJD_ID, ACT_REVCPY_ID, ACT_REVDPT_ID, ACTTYP_ID, GRD_ID, LOC_ID, ACT_REVLOC_ID, SEC_ID, ACT_REVSEC_ID, CLP_ID) VALUES (" + id + ", '" + key + "', '2023-12-15', 2023, 'Drafted', 3, '" + key + "', '" + key + "', 1, '" + key + "', " + id + ", '" + key + "', 1, '" + key + "', 1, '" + key + "', '" + key + "', '" + revised + "', '" + key + "', '" + revised + "', '1')");
        }

        /// <summary>
        /// Removes the action's history before the action, then the lookup rows of both keys, then
        /// everything Schedule made.
        /// </summary>
        static void Unact(string key, int id, string revised)
        {
            Site.Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID = " + id);
            // Each string carries the table and its key column, and the loop appends the IN list.
            // For example, "SETUP_LOCATION WHERE LOC_ID" becomes DELETE FROM SETUP_LOCATION WHERE
            // LOC_ID IN ('key', 'revised'). Tables that only hold a key row simply match nothing
            // for revised.
            foreach (string table in new[] { "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID", "SETUP_LOCATION WHERE LOC_ID", "SETUP_SECTION WHERE SEC_ID", "SETUP_EMPLOYEEGRADE WHERE EMPG_ID" })
                Site.Exec("DELETE FROM " + table + " IN ('" + key + "', '" + revised + "')");
            Unschedule(key, id);
        }

        /// <summary>The scheduled evaluations of the form for this year (the user's own, or all where offered), searched.</summary>
        static Site Scheduled(int id, string which = "rbMyAssessment", int year = 0)
        {
            // Opens the scheduled evaluations list in a fresh session; the refresh below is what
            // fills the grid.
            Site site = Open("pem/ScheduledEvaluations.aspx?M=2&S=2");
            // Posts the refresh with the form id, the year and the radio choice. A year of 0 means
            // the current year, so Scheduled(id) matches a schedule made with DateTime.Now.Year.
            // which picks between the user's own assessments and all of them (rbAllAssessment), as
            // the administrator tests do.
            site.PostBack(P + "btnRefresh", P + "ddlAssessmentForm", id.ToString(), P + "ddl_Year", (year == 0 ? DateTime.Now.Year : year).ToString(), P + "Assessments", which);
            return site;
        }

        /// <summary>An assessment plan copied under a new title: the listing's copy button opens the copy window (OpenCopyWindow), the copy made
        /// opens the new form (redirectAssessment).</summary>
        [Fact]
        public void AssessmentPlanCopiedUnderANewTitle()
        {
            // The title carries the time down to hundredths of a second, so the copy can be found
            // again by title alone.
            string title = "Copy " + DateTime.Now.ToString("HHmmssff");
            // The plan id falls in 20000..31999.
            int plan = new Random().Next(20000, 32000);
            // The seeded plan is Active in company 1 and module 1, the row the listing's title
            // search must find.
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_CODE, PLN_STATUS, CPY_ID, MODULE_ID, PLN_ISPROBATIONARY) VALUES (" + plan + ", 'Annual plan " + plan + "', '" + plan + "', 'Active', 1, 1, 12)");
            string token;
            // The token from SignedIn is passed to every later page of this session, the same way
            // the pages' own scripts append sys= to addresses.
            Site site = SignedIn(out token);
            Opened(site, "pem/AssessFormListing.aspx?M=2&S=0", token);
            // The search text is lower case while the stored title begins "Annual", so the listing
            // must match titles regardless of case to show the copy button.
            site.PostBack(P + "btnSearch", P + "txtFormTitle", "annual plan " + plan);
            Assert.Contains("onclick=\"javascript:OpenCopyWindow(" + plan + ");  return false;\"", site.Html);
            // Checks the script that opens the copy window: it carries the plan id and copies a
            // sys=... value out of the current address.
            Assert.Contains("function OpenCopyWindow(planId) { window.open('../assessmentcopyname.aspx?id=' + planId + '&' + (location.search.match(/sys=\\w+/)", site.Html);
            // Requests the address that script would open: the pop-up path PopUp returns, the plan
            // id after it, and the token added by hand.
            site.Get(PopUp(site, "assessmentcopyname.aspx") + plan + "&sys=" + token);
            // An empty title is refused with a message and no copy is made; the Scalar lookup
            // below only finds the titled copy.
            site.PostBack("btnCopy", "txtAssessmentForm", "");
            Assert.Equal("Please Enter Title", site.Text("lblMessage"));
            site.PostBack("btnCopy", "txtAssessmentForm", title);
            // The copy's id is read back by its unique title. Scalar yields null if no row was
            // written, which the NotNull check turns into a failure.
            object id = Scalar("SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            Assert.NotNull(id);
            // The reply calls redirectAssessment with the new plan's id. The next assertion shows
            // that function sends the opener, or the window itself, to the form page for that id
            // with the token carried over.
            Assert.Contains("redirectAssessment(" + id + ");", site.Html);
            Assert.Contains("(window.opener || window).location = 'pem/AssessmentForm.aspx?id=' + planId + '&M=2&S=0&' + (location.search.match(/sys=\\w+/)", site.Html);
            Opened(site, "pem/AssessmentForm.aspx?id=" + id + "&M=2&S=0", token);
            // The form page opened for the copy must show the new title as the selected plan.
            Assert.EndsWith(title, Box(site, "ddl_Plan"));
            // One statement deletes both the seeded plan (by id) and the copy (by its title).
            Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + plan + " OR PLN_TITLE = '" + title + "'");
        }

        // Appraisal tracking: a search needs the assessment form; with form and year it lists the employee assessed.
        [Fact]
        public void AppraisalTracking_NeedsForm_ListsAssessedEmployee()
        {
            // NewEmployee returns the id of a fresh employee, and RemoveEmployee in the finally
            // block deletes it.
            string id = NewEmployee();
            // The random number serves both as plan id and assessment id, which keeps the cleanup
            // to two statements keyed by one value.
            int plan = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_CODE, PLN_TITLE, PLN_STATUS) VALUES (" + plan + ", '" + id + "', 'Plan " + id + "', '1')");
            // ASM_YEAR is written as the string '2023'; the search below picks year 2023 to find
            // it.
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR) VALUES (" + plan + ", '" + id + "', " + plan + ", '2023')");
            try
            {
                Site site = Open("pem/EmployeeAppraisalTracking.aspx?M=2&S=2");
                // Form "0" is the unselected choice. The search must stop with a message and list
                // nothing, even though the employee code is filled in.
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_Form", "0");
                Assert.Equal("Please select assessment form", Message(site));
                Assert.DoesNotContain("<td>" + id + "</td>", site.Html);
                // With a real form and a year, the employee's row appears.
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_Form", plan.ToString(), P + "ddl_Year", "2023");
                // The pattern takes the code cell, then a cell ending in "Track", then a cell
                // reading "Me", so it checks the row's layout as well as its presence.
                Assert.Matches("<td>" + id + "</td><td>[^<]*Track</td><td>Me</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNT WHERE ASM_ID = " + plan);
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + plan);
                RemoveEmployee(id);
            }
        }

        /// <summary>
        /// An employee-side assessment page opened straight from its address, with employee UXAS18,
        /// plan and stage 918, year 2026 and period 1, must show that employee, a Pending status
        /// and the stage title. The fixed ids are written with INSERT IGNORE or NOT EXISTS guards
        /// and never deleted, so the rows are created on the first run and reused on every later
        /// one.
        /// </summary>
        [Fact]
        public void AssessmentOpensOnTheScheduledStageOfAnEmployee()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_JOINDATE) VALUES ('UXAS18', 'UXAS18', 'Assessed', 'Employee', '1', '2020-01-01')");
            // A placement is added only if the employee has none, which keeps repeated runs from
            // adding more.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) SELECT 'UXAS18', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXAS18')");
            Site.Exec("INSERT IGNORE INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_CODE, PLNSTG_TITLE, PLNSTG_SORTORDER) VALUES (918, 918, 'UX918', 'Annual review', 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, PLN_ID, ASMSCH_CANDIDATEID, ASMSCH_YEAR, PERIOD_ID) SELECT 918, 918, 'UXAS18', '2026', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID = 918)");
            // The detail gets no date or status; the page still has to report the stage as
            // Pending.
            Site.Exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCH_ID, PLNSTG_ID) SELECT 918, 918 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCH_ID = 918)");
            string token;
            Site site = SignedIn(out token);
            // Opened returns the HTML of the page, checked below for the stage title.
            string html = Opened(site, "Ess/MyAssessment.aspx?MU=PM&M=7&S=0&c=UXAS18&p=918&STGID=918&Year=2026&PeriodId=1", token);
            Assert.Equal("Assessed Employee", site.Text("ctl00_ContentPlaceHolder1_lblEmployee"));
            Assert.Equal("Pending", site.Text("ctl00_ContentPlaceHolder1_lblCurrentStatus"));
            Assert.Contains("Annual review", html);
        }

        // Performance documents: a document uploaded by a performance admin for an employee (placed) chosen from all
        // employees is stored as a performance document of that employee; it needs the employee; removed from the list,
        // its record goes.
        [Fact]
        public void PerformanceDocuments_UploadForTheEmployee_NeedsEmployee()
        {
            // The key is "U19P" plus at most eight digits of the clock's ticks, and it serves as
            // employee id, group id and document description at once.
            string k = "U19P" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Per', 'Formed', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + k + "', 12)");
            // A group with the admin tag and type 'Performance', whose only member is UXT1, is
            // what lets the test user upload for other employees here.
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE, EMPGRP_ADMIN_TAG, EMPGRP_GROUP_TYPE) VALUES ('" + k + "', '" + k + "', 'Performance admins', 1, 'Performance')");
            Site.Exec("INSERT INTO SETUP_EMP_GROUP_DETAIL (EMPGRP_ID, EMPGRP_SEQ_NO, EMP_ID) VALUES ('" + k + "', 1, 'UXT1')");
            try
            {
                Site site = SignedIn(out token);
                site.Get("pem/PerformanceDocuments.aspx?M=2&S=2", token);
                // Switches the screen to all employees before uploading, and every later post
                // repeats that choice so the page stays in that mode.
                site.PostBack(P + "rbAllEmp", P + "rbAllEmp", "rbAllEmp");
                // The file is posted without an employee chosen and must be refused with a
                // message.
                site.PostFile(P + "btnUpload", P + "fuDoc", "review.txt", "content", P + "txtDescription", k, P + "rbAllEmp", "rbAllEmp");
                Assert.Equal("Please Select Employee", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The same post with the employee chosen is accepted.
                site.PostFile(P + "btnUpload", P + "fuDoc", "review.txt", "content", P + "txtDescription", k, P + "rbAllEmp", "rbAllEmp", P + "ddlEmployees", k);
                Assert.Equal("Document Attached Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The statement writes back the same category it filters on, so it alters nothing.
                // The test asserts that Site.Exec reports one row for employee k, description k,
                // category 'Performance' and file name review.txt.
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMPLOYEE_DOCS SET DOC_CATERGORY = 'Performance' WHERE EMP_ID = '" + k + "' AND DOC_DESC = '" + k + "' AND DOC_CATERGORY = 'Performance' AND DOC_FILENAME = 'review.txt'"));
                // Finds the remove link that follows the document's description and captures its
                // post-back target. The pattern accepts the quote either raw or as &#39;, and the
                // captured name ends in lnkRemove.
                site.PostBack(Regex.Match(site.Html, Regex.Escape(k) + @"\W[^<]*<a [^>]*__doPostBack\((?:'|&#39;)([^'&]+lnkRemove)").Groups[1].Value, P + "rbAllEmp", "rbAllEmp");
                Assert.Equal("Document Detached Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // After the detach the document row must be gone, not just hidden from the list.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMPLOYEE_DOCS WHERE DOC_DESC = '" + k + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_DESC = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + k + "'");
                foreach (string t in new[] { "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
            }
        }

        // My assessments: the signed-in employee's final assessment of the form, stage and year chosen is listed, and
        // opened from the list on that employee, form, stage and year.
        [Fact]
        public void MyAssessmentSearch_ListsTheFinalAssessment_AndOpensIt()
        {
            // Ids start at 7000000 plus up to 999999, and year is the current one, which the
            // search page's year list is expected to contain.
            int id = 7000000 + new Random().Next(999999), year = DateTime.Now.Year;
            // The employee key embeds the id, and the same key is the signed-in user's id.
            string k = "U19A" + id, token;
            // Each template is filled by string.Format with {0} the key, {1} the numeric id and
            // {2} the year. The whole evaluation therefore shares one id: plan, stage, schedule,
            // detail, assessor, assessment and stage assessment.
            string[] fixtures = {
                "INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('{0}', 1)",
                "INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE, PLN_EFFCTVEMONTHFR, MODULE_ID, CPY_ID) VALUES ({1}, 'Form {0}', 12, '1', '{0}', 1, 3, 1)",
                "INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_DUEAFTER, PLNSTG_MINSCORE, PLNSTG_SORTORDER, CPY_ID, PLNSTG_ISINTERVIEW, PLNSTG_ISCOMMENTS, SUPLVL_ID, PLNSTG_REDO_TAG, PLNSTG_ISREVIEWER, PLNSTG_AVG_EXCLUDE_ZERO) VALUES ({1}, {1}, 'Stage {0}', 0, 0, 1, 1, 0, '0', 0, 0, 0, 0)",
                "INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, MODULE_ID, PLN_ID, PERIOD_ID, CPY_ID, ASMSCH_YEAR) VALUES ({1}, '{0}', 3, {1}, '1', 1, {2})",
                "INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_DATESCHEDULED, ASMSCHDT_DATESCHEDULEDEND, ASMSCHDT_STATUS, CPY_ID, ASMSCHDT_SENDEMAIL) VALUES ({1}, {1}, {1}, '{2}-12-01', '{2}-12-31', 'Completed', 1, 0)",
                "INSERT INTO PRFM_ASMNTSCHASESOR (SCHASR_ID, ASMSCHDT_ID, SCHASR_ASSESSORID, CPY_ID, SCHASR_ENTRYBYID) VALUES ({1}, {1}, 'UXT1', 1, 'UXT1')",
                "INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, CPY_ID) VALUES ({1}, '{0}', {1}, {2}, 1)",
                "INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS) VALUES ({1}, {1}, {1}, 'Final')" };
            try
            {
                // Signs in as k before the fixtures are written. The cleanup also deletes
                // SETUP_EMPLOYEE and ADMIN_USERS rows for k, which no fixture here inserts.
                Site site = SignedIn(out token, k);
                foreach (string f in fixtures) Site.Exec(string.Format(f, k, id, year));
                site.Get("Ess/MyAssessmentSearch.aspx?M=7&S=0", token);
                // The form change is posted alone first, as a user choosing the form would. The
                // search that follows adds the stage, whose id equals the form's.
                site.PostBack(P + "ddlAssessmentForm", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString());
                site.PostBack(P + "btnSearch", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString(), P + "ddlSatge", id.ToString());
                // The stage assessment is 'Final', and the listed row shows the stage's title.
                Assert.Contains("<td>Stage " + k + "</td>", site.Html);
                // Posts the first RadGrid1 post-back target found in the grid, which is expected
                // to open the row.
                site.PostBack(Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]+RadGrid1[^&]+)&#39;").Groups[1].Value);
                Assert.EndsWith("/Ess/MyAssessment.aspx", site.Url.AbsolutePath);
                // The opened address must carry the employee, plan, stage and year of the listed
                // row.
                Assert.Contains("&c=" + k + "&p=" + id + "&STGID=" + id + "&Year=" + year, site.Url.Query);
            }
            finally
            {
                // Each entry is table and column prefix split at the colon. "PRFM_ASMNT:ASM"
                // becomes DELETE FROM PRFM_ASMNT WHERE ASM_ID = id, and stage assessments go
                // before assessments, schedules before plans.
                foreach (string t in new[] { "PRFM_ASMNTSTAGE:ASMSTG", "PRFM_ASMNT:ASM", "PRFM_ASMNTSCHASESOR:SCHASR", "PRFM_ASMNTSCHDETAIL:ASMSCHDT", "PRFM_ASMNTSCHEDULE:ASMSCH", "PRFM_ASMNTPLANSTAGE:PLNSTG", "PRFM_ASMNTPLAN:PLN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = " + id);
                foreach (string t in new[] { "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // My assessments: the employee's final assessment scheduled twice in the year (two periods of the form) is listed
        // once for each schedule (only the first row was kept).
        [Fact]
        public void MyAssessmentSearch_ListsEachScheduleOfTheFinalAssessment()
        {
            // Same scheme as the previous test, but starting at 6000000 with prefix "U60A", so the
            // two tests' keys differ.
            int id = 6000000 + new Random().Next(999999), year = DateTime.Now.Year;
            string k = "U60A" + id, token;
            string[] fixtures = {
                "INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('{0}', 1)",
                "INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE, PLN_EFFCTVEMONTHFR, MODULE_ID, CPY_ID) VALUES ({1}, 'Form {0}', 12, '1', '{0}', 1, 3, 1)",
                "INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_DUEAFTER, PLNSTG_MINSCORE, PLNSTG_SORTORDER, CPY_ID, PLNSTG_ISINTERVIEW, PLNSTG_ISCOMMENTS, SUPLVL_ID, PLNSTG_REDO_TAG, PLNSTG_ISREVIEWER, PLNSTG_AVG_EXCLUDE_ZERO) VALUES ({1}, {1}, 'Stage {0}', 0, 0, 1, 1, 0, '0', 0, 0, 0, 0)",
                "INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, MODULE_ID, PLN_ID, PERIOD_ID, CPY_ID, ASMSCH_YEAR) VALUES ({1}, '{0}', 3, {1}, '1', 1, {2}), ({1} + 1, '{0}', 3, {1}, '2', 1, {2})",
                "INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_DATESCHEDULED, ASMSCHDT_DATESCHEDULEDEND, ASMSCHDT_STATUS, CPY_ID, ASMSCHDT_SENDEMAIL) VALUES ({1}, {1}, {1}, '{2}-06-01', '{2}-06-30', 'Completed', 1, 0), ({1} + 1, {1} + 1, {1}, '{2}-12-01', '{2}-12-31', 'Completed', 1, 0)",
                "INSERT INTO PRFM_ASMNTSCHASESOR (SCHASR_ID, ASMSCHDT_ID, SCHASR_ASSESSORID, CPY_ID, SCHASR_ENTRYBYID) VALUES ({1}, {1}, 'UXT1', 1, 'UXT1'), ({1} + 1, {1} + 1, 'UXT1', 1, 'UXT1')",
                "INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, CPY_ID) VALUES ({1}, '{0}', {1}, {2}, 1)",
                "INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS) VALUES ({1}, {1}, {1}, 'Final')" };
            try
            {
                Site site = SignedIn(out token, k);
                foreach (string f in fixtures) Site.Exec(string.Format(f, k, id, year));
                site.Get("Ess/MyAssessmentSearch.aspx?M=7&S=0", token);
                site.PostBack(P + "ddlAssessmentForm", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString());
                site.PostBack(P + "btnSearch", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString(), P + "ddlSatge", id.ToString());
                // The stage title must appear twice, once for each schedule.
                Assert.Equal(2, Regex.Matches(site.Html, "<td>Stage " + k + "</td>").Count);
            }
            finally
            {
                foreach (string t in new[] { "PRFM_ASMNTSTAGE:ASMSTG", "PRFM_ASMNT:ASM", "PRFM_ASMNTSCHASESOR:SCHASR", "PRFM_ASMNTSCHDETAIL:ASMSCHDT", "PRFM_ASMNTSCHEDULE:ASMSCH", "PRFM_ASMNTPLANSTAGE:PLNSTG", "PRFM_ASMNTPLAN:PLN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID IN (" + id + ", " + (id + 1) + ")");
                foreach (string t in new[] { "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // The reward calculation template: a rule before any template refused; a new title typed into the template box is
        // saved as an active template with its code; a rule added to it is stored and listed; the rule selected fills the
        // boxes, saved again it is updated, and deleted.
        [Fact]
        public void TargetTemplate_NewTemplateTypedWithRule_RuleNeedsTemplate()
        {
            // NewKey serves as the template code, and the cleanup finds the template and its rules
            // by it.
            string code = NewKey();
            try
            {
                Site site = Open("TargetTemplate.aspx?M=2&S=0");
                // Saving a rule with no template chosen is refused.
                site.PostBack(P + "btn_SaveRules", P + "txt_Section", "Sales");
                Assert.Equal("Please save template before saving rules", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The template title is typed into the template combo box and the status box is
                // ticked with "on". The test expects the pair to be saved as a new active
                // template, not looked up as an existing one.
                string[] template = { P + "cmb_Template", "Bonus " + code, P + "TrgtTplt_Code", code, P + "TrgtTplt_Status", "on" };
                site.PostBack(P + "btn_SaveTemplate", template);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // CONCAT folds title and status into one value so a single Scalar can check both.
                Assert.Equal("Bonus " + code + ":Active", Scalar("SELECT CONCAT(TrgtTplt_Title, ':', TrgtTplt_Status) FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "'"));
                // The rule saved for the template carries section Sales, scores 60 to 80, a 5
                // percent increment and an absolute increment of 1000.
                site.PostBack(P + "btn_SaveRules", P + "cmb_Template", "Bonus " + code, P + "txt_Section", "Sales", P + "txt_MinScore", "60", P + "Txt_MaxScore", "80", P + "Txt_IncrPercnt", "5", P + "Txt_IncrAbsult", "1000");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Sales", Scalar("SELECT R.TpltRule_Section FROM PRFM_TmplateRules R JOIN PRFM_TargtTmplate T ON T.TrgtTplt_Id = R.TrgtTplt_Id WHERE T.TrgtTplt_Code = '" + code + "' AND R.TpltRule_ScoreMax = 80"));
                // The grid lists the rule with its scores at four decimals.
                Assert.Contains("<td>Sales</td><td>60.0000</td><td>80.0000</td>", site.Html);
                // Posting the grid control fills the boxes with the rule, as the next assertion
                // checks for the section.
                site.PostBack(P + "RadGrid1$ctl02$ctl00", P + "cmb_Template", "Bonus " + code);
                Assert.Contains("value=\"Sales\" name=\"" + P + "txt_Section\"", site.Html);
                // Saved again with new values while the rule is selected. The later check finds
                // one delete leaving no rules, so this save must have changed the existing rule
                // rather than added a second one.
                site.PostBack(P + "btn_SaveRules", P + "cmb_Template", "Bonus " + code, P + "txt_Section", "Sales North", P + "txt_MinScore", "65", P + "Txt_MaxScore", "85", P + "Txt_IncrPercnt", "6", P + "Txt_IncrAbsult", "1100");
                Assert.Equal("Sales North:65.0000", Scalar("SELECT CONCAT(R.TpltRule_Section, ':', R.TpltRule_ScoreMin) FROM PRFM_TmplateRules R JOIN PRFM_TargtTmplate T ON T.TrgtTplt_Id = R.TrgtTplt_Id WHERE T.TrgtTplt_Code = '" + code + "'"));
                site.PostBack(P + "RadGrid1$ctl02$ctl00", P + "cmb_Template", "Bonus " + code);
                // The rule is selected again before Delete, since the deletion acts on the
                // selected rule.
                site.PostBack(P + "Delete", P + "cmb_Template", "Bonus " + code);
                Assert.Equal("Record deleted Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The rule count for this template must now be zero.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PRFM_TmplateRules R JOIN PRFM_TargtTmplate T ON T.TrgtTplt_Id = R.TrgtTplt_Id WHERE T.TrgtTplt_Code = '" + code + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_TmplateRules WHERE TrgtTplt_Id IN (SELECT TrgtTplt_Id FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "')");
                Site.Exec("DELETE FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "'");
            }
        }

        // A rule with a fractional increment percentage and an increment amount above 32767 is saved as typed.
        [Fact]
        public void TargetTemplate_RuleFractionalPercentLargeAmount_Saved()
        {
            string code = NewKey();
            try
            {
                Site site = Open("TargetTemplate.aspx?M=2&S=0");
                // Creates the template the same way as the previous test, typed title plus code
                // plus the ticked status.
                site.PostBack(P + "btn_SaveTemplate", P + "cmb_Template", "Bonus " + code, P + "TrgtTplt_Code", code, P + "TrgtTplt_Status", "on");
                // 2.5 percent needs a fractional value, and 40000 is above the 32767 named in the
                // test's comment.
                site.PostBack(P + "btn_SaveRules", P + "cmb_Template", "Bonus " + code, P + "txt_Section", "Sales", P + "txt_MinScore", "60", P + "Txt_MaxScore", "80", P + "Txt_IncrPercnt", "2.5", P + "Txt_IncrAbsult", "40000");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Both values come back with four decimals, in the form "2.5000:40000.0000".
                Assert.Equal("2.5000:40000.0000", Scalar("SELECT CONCAT(R.TpltRule_IncrPercentage, ':', R.TpltRule_IncrAbsolute) FROM PRFM_TmplateRules R JOIN PRFM_TargtTmplate T ON T.TrgtTplt_Id = R.TrgtTplt_Id WHERE T.TrgtTplt_Code = '" + code + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_TmplateRules WHERE TrgtTplt_Id IN (SELECT TrgtTplt_Id FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "')");
                Site.Exec("DELETE FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "'");
            }
        }

        // The task management: the user's functional team is offered; the tasks of the team member chosen are listed
        // with their date, activity, task, duration and comment; with nobody chosen none are.
        [Fact]
        public void TaskManagement_TeamMemberChosen_ListsTasks()
        {
            // The id is "UX" plus eight hex characters of a new GUID.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int task = 880000 + new Random().Next(99999);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Tom', 'Teammate', '1')");
            // JBT_ID_FUNC set to UXT1 places the teammate under the test user, which is what puts
            // them in the user's functional team list.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC) VALUES ('" + id + "', 202601, 'UXT1')");
            // One task dated 1 December 2026 with a duration of 3 and a comment.
            Site.Exec("INSERT INTO PRFM_TASKMANAGEMENT (TS_ID, EMP_ID, TS_ACTIVITY, TS_TASK, TS_START_DATE, TS_DURATION, TS_COMMENT) VALUES (" + task + ", '" + id + "', 'Audit', 'Stock count', '2026-12-01', 3, 'On site')");
            try
            {
                Site site = Open("pem/TaskManagement.aspx?M=2&S=0");
                // The team list shows first and last name with two spaces between them, then four
                // dashes and the id in brackets.
                Assert.Contains("<option value=\"" + id + "\">Tom  Teammate----(" + id + ")</option>", site.Html);
                // A search with nobody chosen must list no tasks.
                site.PostBack(P + "btnSearch");
                Assert.DoesNotContain("Stock count", site.Html);
                site.PostBack(P + "btnSearch", P + "lsbRequest", id);
                // The row shows the name, the date as 01-Dec-2026, the activity, the task and the
                // duration, in that order.
                Assert.Contains("<td>Tom  Teammate</td><td>01-Dec-2026</td><td>Audit</td><td>Stock count</td><td>3</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_TASKMANAGEMENT WHERE TS_ID = " + task);
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }

        // A bell curve needs seven active employees in the department; with them, a band added in the grid's footer is stored.
        [Fact]
        public void BellCurveDefinition_NeedsSevenEmployees_AddsBand()
        {
            // The key names the department, and with a digit appended it names each of the seven
            // employees, so LIKE key% finds all of them.
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            for (int i = 1; i <= 7; i++)
                Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME" + (i == 7 ? ", EMP_DATELEAVE" : "") + ") VALUES ('" + key + i + "', '" + key + i + "', 'Bell'" + (i == 7 ? ", '2026-01-01'" : "") + ")");
            // Places every employee whose id starts with the key into the department in one
            // statement.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_DEPARTMENT) SELECT EMP_ID, '" + key + "' FROM SETUP_EMPLOYEE WHERE EMP_ID LIKE '" + key + "%'");
            try
            {
                Site site = Open("pem/BellCurveDefinition.aspx?M=2&S=0");
                site.PostBack(P + "ddlDepartments", P + "ddlDepartments", key);
                // With six active employees, choosing the department yields the shortfall message.
                Assert.StartsWith("Employee Count of this Department Doesn't Fulfill", Message(site));
                // Clearing the seventh employee's leave date brings the active count to seven.
                Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_DATELEAVE = NULL WHERE EMP_ID = '" + key + "7'");
                site.PostBack(P + "ddlDepartments", P + "ddlDepartments", key);
                site.PostBack("", P + "ddlDepartments", key);
                // The footer's controls share a name prefix ending just before txtAddDesc. The
                // lookahead captures that prefix without the control name, so each footer field
                // below is the prefix plus its own name.
                string footer = P + Regex.Match(site.Html, @"GridBellCurve\$ctl\d+\$(?=txtAddDesc)").Value;
                // Adds a band "Top" from 80 to 100 with value 10 through the footer's add link.
                site.PostBack(footer + "lnkAddBellCurve", P + "ddlDepartments", key, footer + "txtAddDesc", "Top", footer + "txtAddMinValue", "80", footer + "txtAddMaxValue", "100", footer + "txtAddValue", "10");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The band is stored for the department and found by its minimum value.
                Assert.Equal("Top", Scalar("SELECT BCD_DESC FROM SETUP_BELLCURVEDEF WHERE DPT_ID = '" + key + "' AND BCD_MINVALUE = 80"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_BELLCURVEDEF WHERE DPT_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_BELLCURVEDEFHISTORY WHERE DPT_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE PL_DEPARTMENT = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID LIKE '" + key + "%'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + key + "'");
            }
        }

        // The bell curve report asks for a department with final assessments; previewed, its chart shows each score's share
        // (none when every score is zero).
        [Theory]
        [InlineData(30, 70, 30, 70)]
        [InlineData(0, 0, 0, 0)]
        public void BellCurveReport_DepartmentRequired_ChartShowsScoreShares(int first, int second, int firstShare, int secondShare)
        {
            // The key names the department. The id range stops below 99999990, so id + 1 stays
            // within the same eight digits.
            string key = NewKey();
            int id = new Random().Next(90000000, 99999990);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            // Two final assessments of the department with last average ratings first and second.
            // Theory data 30 and 70 expect shares 30 and 70, and two zeros expect shares of 0.
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, DPT_ID, ASM_STATUS, SchLastAvg_Rating) VALUES (" + id + ", 'UXT1', '" + key + "', 'Final', " + first + "), (" + (id + 1) + ", 'UXT1', '" + key + "', 'Final', " + second + ")");
            try
            {
                Site site = Open("pem/ParameterForm_BellCurve.aspx?M=2&S=3");
                // Previewing with no department chosen stops with a message.
                site.PostBack(P + "btn_preview");
                Assert.Equal("Please Select Department", Message(site));
                site.PostBack(P + "btn_preview", P + "ddl_Department", key);
                // With a department chosen, the reply opens the chart page for that department's
                // id.
                Assert.Contains("window.open('../pem/BellCurveChart.aspx?ID=" + key + "'", site.Html);
                site.Get("pem/BellCurveChart.aspx?ID=" + key);
                // Whitespace is stripped from the chart's HTML before matching, so the checked
                // cells must be adjacent with nothing but spacing between them.
                Assert.Contains("<td>0</td><td>" + firstShare + "</td>", Regex.Replace(site.Html, @"\s+", ""));
                Assert.Contains("<td>0</td><td>" + secondShare + "</td>", Regex.Replace(site.Html, @"\s+", ""));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNT WHERE DPT_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + key + "'");
            }
        }

        // The performance targets report hands the chosen year and status to the report viewer it opens.
        [Fact]
        public void PerformanceTargetsReport_PreviewOpensViewerForYearAndStatus()
        {
            Site site = Open("pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3");
            // Year 2010 and status -1 are posted with no employee chosen.
            site.PostBack(P + "btn_preview", P + "ddlb_Year", "2010", P + "ddlb_status", "-1");
            // The viewer address carries an empty EmpID and the year and status as posted.
            Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=PerformanceTargets&EmpID=&Year=2010&Status=-1'", site.Html);
        }

        // With Admin Team chosen and its first entry (All) selected, the performance targets report is opened for the ids of
        // the team, as a list the viewer's address can carry.
        [Fact]
        public void PerformanceTargetsReport_AdminTeamAll_OpensViewerForTheTeam()
        {
            // The key is both employee id and code of the employee who later joins the user's
            // team.
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Team', '" + key + "', '1')");
            // Gives UXT1 a placement with no administrative head. Since the cleanup deletes
            // placements of UXT1 as well as the key's, this row and any other UXT1 placement go at
            // the end.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_ADMIN) VALUES ('UXT1', 1, NULL)");
            try
            {
                // No team yet: the report opens for no one.
                Site site = Open("pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3");
                // Choosing Admin Team before anyone reports to the user.
                site.PostBack(P + "rbAdminTeam1", P + "Team", "rbAdminTeam1");
                // 11111111111 is the value the next check shows the employee list gives its "--
                // All --" entry. With no team it must produce an empty EmpID.
                site.PostBack(P + "btn_preview", P + "ddlb_Employee1", "11111111111", P + "ddlb_Year", "2010", P + "ddlb_status", "-1");
                Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=PerformanceTargets&EmpID=&Year=2010", site.Html);
                // The employee now gets UXT1 as administrative head.
                Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_ADMIN) VALUES ('" + key + "', 1, 'UXT1')");
                // A fresh page is opened so the team list is built again after the new placement.
                site = Open("pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3");
                site.PostBack(P + "rbAdminTeam1", P + "Team", "rbAdminTeam1");
                // An empty message means no error was shown on switching to the team.
                Assert.Equal("", Message(site));
                Assert.Matches("<select name=\"" + Regex.Escape(P) + "ddlb_Employee1\"[^>]*>\\s*<option value=\"11111111111\">\\s*-- All --", site.Html);
                site.PostBack(P + "btn_preview", P + "ddlb_Employee1", "11111111111", P + "ddlb_Year", "2010", P + "ddlb_status", "-1");
                // "All" is now turned into the team's ids. With one member, EmpID is just the key.
                Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=PerformanceTargets&EmpID=" + key + "&Year=2010&Status=-1'", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID IN ('" + key + "', 'UXT1')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
            }
        }

        // The HR report filter (the Reports menu of pem/) hands the chosen report to the report viewer.
        [Fact]
        public void ReportSelectionCriteria_PreviewOpensViewerForTheReport()
        {
            // The report name travels in the page's own address, and the preview passes it on
            // unchanged.
            Site site = Open("pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntPlan&sys=t");
            site.PostBack(P + "btn_preview");
            // The viewer address carries only the report name; this page's path uses a lower-case
            // "home".
            Assert.Contains("window.open('../home/ViewReport.aspx?ReportName=AsmntPlan'", site.Html);
        }

        // The form listing finds an assessment form by title, with its type and status in words.
        [Fact]
        public void AssessFormListing_SearchByTitle_ListsForm()
        {
            // NewKey gives the form's title suffix and its code.
            string key = NewKey();
            int id = new Random().Next(90000000, 99999999);
            // Type 12 and status 1 are the stored values the listing must show as "Yearly" and
            // "Active".
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + id + ", 'Form " + key + "', 12, 1, '" + key + "')");
            try
            {
                Site site = Open("pem/AssessFormListing.aspx?M=2&S=0");
                // Searches with a lower-case title, so the match must ignore case.
                site.PostBack(P + "btnSearch", P + "txtFormTitle", "form " + key.ToLower());
                // Title, type and status must be adjacent cells of one row.
                Assert.Contains("<td>Form " + key + "</td><td>Yearly</td><td>Active</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id); }
        }

        // The evaluation summary report needs an assessment plan; with plan and year it opens the report viewer in the chosen mode.
        [Fact]
        public void EvaluationSummaryReport_PlanRequired_OpensViewerForYearAndMode()
        {
            // The plan only has to exist to be chosen; its title and code come from the key.
            string key = NewKey();
            int id = new Random().Next(90000000, 99999999);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + id + ", 'Form " + key + "', 12, 1, '" + key + "')");
            try
            {
                Site site = Open("pem/Assessment.aspx?M=2&S=0");
                // Reads the year list's second option value, skipping the first, and uses it as
                // the year for both previews.
                string year = Regex.Match(site.Html, "ddl_Year\"[^>]*>\\s*<option[^>]*>[^<]*</option>\\s*<option value=\"(\\d+)\"").Groups[1].Value;
                // A preview with only the year chosen stops for the missing plan.
                site.PostBack(P + "btn_preview", P + "ddl_Year", year);
                Assert.Equal("Please Select Assessment Plan", Message(site));
                // Plan, year and the Detail mode are posted together.
                site.PostBack(P + "btn_preview", P + "ddl_AsmntPlan", id.ToString(), P + "ddl_Year", year, P + "Mode", "rdbDetail");
                // Detail mode is passed to the viewer as reportmode=1, along with the chosen year.
                Assert.Contains("window.open('../home/ViewReport.aspx?ReportName=rptEvalutionSummery&year=" + year + "&reportmode=1'", site.Html);
            }
            finally { Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id); }
        }

        // An assessment form opened from the listing is saved with the status chosen.
        [Fact]
        public void AssessmentForm_SavesPlanStatus()
        {
            string key = NewKey();
            // The plan id falls in 20000..31999.
            int id = new Random().Next(20000, 32000);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + id + ", 'Form " + key + "', 12, 1, '" + key + "')");
            try
            {
                Site site = Open("pem/AssessmentForm.aspx?id=" + id + "&M=2&S=0");
                // Saves with the plan chosen and status 0, changing the seeded status 1.
                site.PostBack(P + "SaveChanges", P + "ddl_Plan", id.ToString(), P + "ddl_Status", "0");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The status is read back through Convert.ToString, so the check holds whatever
                // type the column returns.
                Assert.Equal("0", Convert.ToString(Scalar("SELECT PLN_STATUS FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id)));
            }
            finally { Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id); }
        }

        // An assessment form's grades: a grade ticked in its row (Edit, then Save) is stored as one the form applies to.
        [Fact]
        public void AssessmentForm_GradeTickedInItsRow_IsStored()
        {
            string key = NewKey();
            // The plan id falls in 20000..31999, and the grade is created in company 1 so the
            // form's grade grid can list it.
            int id = new Random().Next(20000, 32000);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + id + ", 'Form " + key + "', 12, 1, '" + key + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('" + key + "', '" + key + "', 'Grade " + key + "', 1)");
            try
            {
                Site site = Open("pem/AssessmentForm.aspx?id=" + id + "&M=2&S=0");
                // Finds the grid row prefix whose lnkEdit follows the grade's title cell. The
                // lookbehind's .* stops at line ends, so title and link must sit on the same line
                // of HTML. Edit and Save then use that same prefix.
                string row = Regex.Match(site.Html, @"grd_EmployeeGrade\$ctl\d+\$(?=lnkEdit&#39;[^\n]*)(?<=Grade " + key + @"</td>.*)").Value;
                // Edit comes first: it turns the row into the editable form that shows the
                // CB_IS_SELECT box.
                site.PostBack(P + row + "lnkEdit");
                // Saves the row with its select box ticked.
                site.PostBack(P + row + "lnkSave", P + row + "CB_IS_SELECT", "on");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The plan and grade pair is stored with PLNGRD_SELECT 1.
                Assert.Equal("1", Convert.ToString(Scalar("SELECT PLNGRD_SELECT FROM PRFM_ASMNTPLANEMPGRD WHERE PLN_ID = " + id + " AND EMPG_ID = '" + key + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTPLANEMPGRD WHERE PLN_ID = " + id);
                Site.Exec("DELETE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + key + "'");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id);
            }
        }

        // Two sessions showing the sections of two forms at the same time: each section's Parameters button opens its own section.
        [Fact]
        public void AssessmentForm_TwoSessionsAtOnce_ParametersOpenOwnSections()
        {
            // Two adjacent plan ids, id and id + 1, with five and two sections respectively.
            int id = new Random().Next(20000, 32000);
            int[] plans = { id, id + 1 }, sections = { 5, 2 };
            for (int p = 0; p < 2; p++)
            {
                Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + plans[p] + ", 'Form " + plans[p] + "', 12, 1, 'F" + plans[p] + "')");
                Site.Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_DUEAFTER, PLNSTG_MINSCORE, PLNSTG_SORTORDER, CPY_ID, PLNSTG_ISCOMMENTS) VALUES (" + plans[p] + ", " + plans[p] + ", 'Stage', 5, 0, 1, 1, '0')");
                // Section ids are the plan id times ten plus the section number. Plan 20000 gets
                // 200000..200004 and plan 20001 gets 200010 and 200011, so the two forms' ids
                // never overlap.
                for (int s = 0; s < sections[p]; s++)
                    Site.Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, CPY_ID, ENTREF_ID, PLNSCT_WEIGHTAGE, PLNSCT_EXTERNALENTITY) VALUES (" + (plans[p] * 10 + s) + ", " + plans[p] + ", 'Section " + s + "', 1, 1, 10, '0')");
            }
            try
            {
                string[] tokens = new string[2];
                // Two separate sessions, each with its own token, load the two forms at the same
                // time.
                Site[] sites = { SignedIn(out tokens[0]), SignedIn(out tokens[1]) };
                string[] wrong = new string[2];
                // Each of the two workers loads its form up to eight times. It stops at the first
                // load whose Parameters buttons do not list exactly its own section ids in order.
                System.Threading.Tasks.Parallel.For(0, 2, p =>
                {
                    // The expected list is the form's section ids joined by commas. For five
                    // sections of plan 20000 that is "200000,200001,200002,200003,200004".
                    string want = string.Join(",", Enumerable.Range(0, sections[p]).Select(s => plans[p] * 10 + s));
                    for (int n = 0; n < 8 && wrong[p] == null; n++)
                    {
                        string html = sites[p].Get("pem/AssessmentForm.aspx?id=" + plans[p] + "&M=2&S=0", tokens[p]);
                        // Collects, in page order, the SectionId of every button that opens the
                        // parameters page.
                        string got = string.Join(",", Regex.Matches(html, "OnClick=\"window.open\\(&#39;AssessmentPaperParam.aspx\\?SectionId=(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value));
                        // Records the first mismatch with the form id and the ids actually shown,
                        // so the failure message names them.
                        if (got != want) wrong[p] = "form " + plans[p] + ": " + got;
                    }
                });
                // Both slots must still be null: neither session ever saw the other form's
                // sections.
                Assert.Equal(new string[2], wrong);
            }
            finally
            {
                // Sections, then stages, then plans of both ids are deleted, children before
                // parents.
                Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (" + id + ", " + (id + 1) + ")");
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (" + id + ", " + (id + 1) + ")");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID IN (" + id + ", " + (id + 1) + ")");
            }
        }

        // The HR action of an employee (from the appraisal tracking) opens with the action types; its search needs an assessment form.
        [Fact]
        public void HRAction_OpensForEmployee_SearchNeedsForm()
        {
            // Opened for UXT1 with plnId 0, so the page has no real form to start from.
            Site site = Open("pem/HRAction.aspx?id=UXT1&plnId=0&M=2&S=2");
            Assert.Contains("id=\"ctl00_contenttitle\">HR Action<", site.Html);
            // Removes line breaks with their surrounding spaces before matching, so the option
            // text can be split over lines in the HTML.
            Assert.Contains(">(INC) Increment<", Regex.Replace(site.Html, @"\s*\n\s*", ""));
            // Form "0" is the unselected choice, and the search must ask for a form.
            site.PostBack(P + "btnSearch", P + "ddl_Form", "0");
            Assert.Equal("Please Select Assessment Form", Message(site));
        }

        // The HR action search lists the actions of the employee typed and the form chosen (not those of the employee the
        // screen was opened for), of the year chosen or, on ALL, of every year.
        [Theory]
        [InlineData(false, "2023")]
        [InlineData(true, "0000")]
        public void HRAction_Search_ListsActionsOfTheEmployeeAndForm(bool openedForHim, string year)
        {
            string key = NewKey(), revised = NewKey();
            // Doubled to an even id like the other Schedule callers, since Act builds on Schedule.
            int id = new Random().Next(20000, 32000) * 2;
            Act(key, id, revised);
            try
            {
                // When openedForHim is true, the page is opened for the candidate and their plan.
                // Otherwise it is opened for UXT1 with plnId 0, and the typed employee must decide
                // what is listed.
                Site site = Open("pem/HRAction.aspx?" + (openedForHim ? "id=" + key + "&plnId=" + id : "id=UXT1&plnId=0") + "&M=2&S=2");
                // The year is "2023", the action's year, or "0000", which the test's comment calls
                // ALL.
                site.PostBack(P + "btnSearch", P + "ddl_Form", id.ToString(), P + "txt_EmployeeId", key, P + "ddl_Year", year);
                // The action dated 15 December 2023 appears with its employee key and "December
                // 2023".
                Assert.Contains("<td>" + key + "</td><td>December 2023</td>", site.Html);
            }
            finally { Unact(key, id, revised); }
        }

        // The assessor evaluates the candidate from the scheduled list: the chosen scale ratings are stored
        // as the parameters' scores with their percentage, the section shows their average, and the
        // performance form report opened from the evaluation shows the scores; the Result header shows the weighted total
        // whatever the form's type (type 2 shows the section's result with its scale title).
        [Theory]
        [InlineData(1, "3")]
        [InlineData(2, "Good = (3)")]
        public void Evaluation_FromSchedule_SavesScoresAndSectionResult(int formType, string result)
        {
            // The key is the candidate, and the id is doubled so the second parameter's id + 1 is
            // odd.
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            // Rewrites the value the theory calls the form's type: 1 shows the result as a number,
            // 2 as "Good = (3)".
            Site.Exec("UPDATE PRFM_ASMNTPLAN SET PLN_EFFCTVEMONTHFR = " + formType + " WHERE PLN_ID = " + id);
            try
            {
                Site site = Scheduled(id);
                // Finds the grid control that posts back from the row's Evaluate link: a RadGrid1
                // name with two ctl parts, immediately followed by the encoded "','')">Evaluate<"
                // of the link. Every evaluation test starts this way.
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // Evaluate moves the session to the evaluation page.
                Assert.EndsWith("/pem/Evaluation.aspx", site.Url.AbsolutePath);
                Assert.Equal("Cand " + key, site.Text("ctl00_ContentPlaceHolder1_lblEmployee"));
                // A plain post back with no target refreshes the page before its rating controls
                // are read.
                site.PostBack("");
                // The two drop-downs appear in parameter order, Quality before Speed.
                MatchCollection rating = Regex.Matches(site.Html, "name=\"([^\"]+drpRating)\"");
                // Ratings 4 and 2 are saved for Quality and Speed.
                site.PostBack(P + "btnSaveParam", rating[0].Groups[1].Value, "4", rating[1].Groups[1].Value, "2");
                Assert.Equal("Record Saved Successfully", Message(site));
                // Percentages are taken against the section's maximum of 5: 4 gives 80 and 2 gives
                // 40. GROUP_CONCAT orders the rows by parameter id so the expected string is
                // fixed.
                Assert.Equal(id + ":4.0000:80.0000," + (id + 1) + ":2.0000:40.0000", Scalar("SELECT GROUP_CONCAT(CONCAT(ASTPPRPARM_ID, ':', ASMPRM_SCORE, ':', ASMPRM_PRCNTSCORE) ORDER BY ASTPPRPARM_ID) FROM PRFM_ASMNTPARAM WHERE ASTPPRPARM_ID IN (" + id + ", " + (id + 1) + ")"));
                // The section row shows weight 100, then the result cell, then 60. The result cell
                // holds the mean of 4 and 2, which is 3, or its scale text for type 2. The 60
                // comes from (80 × 50 + 40 × 50) / 100.
                Assert.Contains("<td>Section " + key + "</td><td>100.0000</td><td>" + result + "</td><td>60</td>", site.Html);
                // The header shows the weighted total of 3 for both form types.
                Assert.Contains(">Result [ 3 ]<", site.Html);
                // View history answers with a script that opens the performanceform report.
                site.PostBack(P + "btnViewHistory");
                Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=performanceform')", site.Html);
                site.Get("Home/ViewReport.aspx?ReportName=performanceform");
                // The report lists the Quality score 4 with the scale's title for it, "Very Good".
                Assert.Contains("<td>Quality " + key + "</td><td>4.0000</td><td>Very Good</td>", site.Html);
            }
            finally { Unschedule(key, id); }
        }

        // A section rated in whole numbers (no decimal ratings) shows as its percentage the stored scores against the section's
        // maximum ratings, weighted (4 and 2 of 5 at weight 100 give 60); submitting the stage of this one section, which has
        // none of the three rating flags, does not fail.
        [Fact]
        public void Evaluation_WholeNumberSection_PercentageFromStoredScores()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            // With ALLOWRATINGINDEC NULL the section is rated through text boxes, which is why
            // this test reads txt_DecimalRating rather than drpRating.
            Site.Exec("UPDATE PRFM_ASMNTPLNSECTION SET PLNSCT_ALLOWRATINGINDEC = NULL WHERE PLNSCT_ID = " + id);
            try
            {
                Site site = Scheduled(id);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.PostBack("");
                MatchCollection rating = Regex.Matches(site.Html, "name=\"([^\"]+txt_DecimalRating)\"");
                // Whole numbers 4 and 2 are typed for the two parameters.
                site.PostBack(P + "btnSaveParam", rating[0].Groups[1].Value, "4", rating[1].Groups[1].Value, "2");
                Assert.Equal("Record Saved Successfully", Message(site));
                // Same figures as on the scale: mean 3 and weighted 60 from 80 and 40 percent of a
                // maximum of 5.
                Assert.Contains("<td>Section " + key + "</td><td>100.0000</td><td>3</td><td>60</td>", site.Html);
                // Submitting the stage must come back to the evaluation page still showing the
                // candidate, rather than an error page.
                site.PostBack(P + "btnSubmit");
                Assert.Equal("Cand " + key, site.Text("ctl00_ContentPlaceHolder1_lblEmployee"));
            }
            finally { Unschedule(key, id); }
        }

        // The whole-number section's percentage weighs its scores against its own maximum rating, not the first section's:
        // 8 and 6 of 10 at weight 100 give 70 though the first section rates up to 5.
        [Fact]
        public void Evaluation_WholeNumberSecondSection_PercentageAgainstItsOwnMaximum()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            // The scheduled section becomes whole-number only and rates up to 10.
            Site.Exec("UPDATE PRFM_ASMNTPLNSECTION SET PLNSCT_ALLOWRATINGINDEC = NULL, PLNSCT_MAXRATING = 10 WHERE PLNSCT_ID = " + id);
            // An extra section at id - 1 (odd, so it cannot be another test's base id) has weight
            // 0, allows decimals and rates up to 5. It is what the test's comment calls the first
            // section.
            Site.Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, CPY_ID, PLNSCT_ALLOWRATINGINDEC, PLNSCT_WEIGHTAGE, PLNSCT_MAXRATING) VALUES (" + (id - 1) + ", " + id + ", 'Notes " + key + "', 1, 1, 0, 5)");
            try
            {
                Site site = Scheduled(id);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // Index 1 takes the second Select link of the section grid, the one that opens the
                // section with maximum 10.
                site.PostBack(Regex.Matches(site.Html, @"(?<![\w$])[\w$]+RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Select<)")[1].Value);
                MatchCollection rating = Regex.Matches(site.Html, "name=\"([^\"]+txt_DecimalRating)\"");
                // Ratings 8 and 6 out of 10 are typed.
                site.PostBack(P + "btnSaveParam", rating[0].Groups[1].Value, "8", rating[1].Groups[1].Value, "6");
                Assert.Equal("Record Saved Successfully", Message(site));
                // 8 and 6 of 10 are 80 and 60 percent: mean 7, weighted (80 + 60) / 2 = 70.
                // Against the other section's 5 they would be 160 and 120.
                Assert.Contains("<td>Section " + key + "</td><td>100.0000</td><td>7</td><td>70</td>", site.Html);
            }
            finally
            {
                // The extra section's stored rows and its definition are removed before
                // Unschedule, which only knows the base id.
                Site.Exec("DELETE FROM PRFM_ASMNTSECTION WHERE PLNSCT_ID = " + (id - 1));
                Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = " + (id - 1));
                Unschedule(key, id);
            }
        }

        // A stage whose first section has no rating style and whose second is rated on the scale is submitted from the second,
        // once its ratings are saved: the stage's status becomes final.
        [Fact]
        public void Evaluation_SecondSectionRated_StageSubmitted()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            // The extra section at id - 1 has weight 0, maximum 0 and no rating flags set, which
            // gives it no rating style.
            Site.Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, CPY_ID, PLNSCT_WEIGHTAGE, PLNSCT_MAXRATING) VALUES (" + (id - 1) + ", " + id + ", 'Notes " + key + "', 1, 0, 0)");
            try
            {
                Site site = Scheduled(id);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // The second Select link is kept, because the test posts it twice.
                string second = Regex.Matches(site.Html, @"(?<![\w$])[\w$]+RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Select<)")[1].Value;
                site.PostBack(second);
                // The scheduled section is rated on its scale through drop-downs.
                MatchCollection rating = Regex.Matches(site.Html, "name=\"([^\"]+drpRating)\"");
                site.PostBack(P + "btnSaveParam", rating[0].Groups[1].Value, "4", rating[1].Groups[1].Value, "2");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The section is selected again after saving and before Submit.
                site.PostBack(second);
                site.PostBack(P + "btnSubmit");
                // The stage's assessment row, found by its plan stage, is stored as Final.
                Assert.Equal("Final", Scalar("SELECT ASMSTG_STATUS FROM PRFM_ASMNTSTAGE WHERE PLNSTG_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTSECTION WHERE PLNSCT_ID = " + (id - 1));
                Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = " + (id - 1));
                Unschedule(key, id);
            }
        }

        // The summary of a saved evaluation opens as the pop-up of the evaluation's folder (pem/Summary.aspx) for its assessment.
        [Fact]
        public void Evaluation_SummaryOpensThePopupOfTheAssessment()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            try
            {
                Site site = Scheduled(id);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // The negative summary button answers with a pop-up. PopUp returns the address it
                // opens.
                site.PostBack(P + "btnSummaryNegative");
                // The address carries the ASM_ID of the assessment row written for the candidate,
                // read back from the database.
                Assert.Equal("Summary.aspx?a=" + Scalar("SELECT ASM_ID FROM PRFM_ASMNT WHERE EMP_ID = '" + key + "'"), PopUp(site, "Summary.aspx"));
            }
            finally { Unschedule(key, id); }
        }

        // The evaluation of a stage that has no sections opens (with nothing to rate) rather than failing.
        [Fact]
        public void Evaluation_StageWithoutSections_Opens()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            // Parameters go first, then the section itself, so the stage has no sections left to
            // rate.
            Site.Exec("DELETE FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = " + id);
            try
            {
                Site site = Scheduled(id);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // The page must still reach the evaluation and name the candidate.
                Assert.EndsWith("/pem/Evaluation.aspx", site.Url.AbsolutePath);
                Assert.Equal("Cand " + key, site.Text("ctl00_ContentPlaceHolder1_lblEmployee"));
            }
            finally { Unschedule(key, id); }
        }

        // Evaluate opens the evaluation with no session token in its address.
        [Fact]
        public void Evaluation_FromSchedule_AddressHoldsNoToken()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            try
            {
                Site site = Scheduled(id);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                Assert.EndsWith("/pem/Evaluation.aspx", site.Url.AbsolutePath);
                // The query string of the evaluation address must not contain sys= at all.
                Assert.DoesNotContain("sys=", site.Url.Query);
            }
            finally { Unschedule(key, id); }
        }

        // The status of an evaluation past its scheduled date and not final is shown as words in red (the code writes a font tag
        // into the cell), not as the tag's text.
        [Fact]
        public void ScheduledEvaluation_OverdueStatusShownInRed()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            // The start date moves to 1 January of this year, so today lies past it while the
            // detail is still Pending.
            Site.Exec("UPDATE PRFM_ASMNTSCHDETAIL SET ASMSCHDT_DATESCHEDULED = '" + DateTime.Now.Year + "-01-01' WHERE ASMSCHDT_ID = " + id);
            try
            {
                Site site = Scheduled(id);
                // The status cell holds a literal red font tag around " Not Started ", spaces
                // included.
                Assert.Contains("<td><font color='red'> Not Started </font></td>", site.Html);
                // No HTML-encoded "&lt;font" may appear, so the tag must be written as markup and
                // not shown as text.
                Assert.DoesNotContain("&lt;font", site.Html);
            }
            finally { Unschedule(key, id); }
        }

        // A target section of the evaluation (opened from the schedule) shows the candidate's targets for the year in the
        // target control (the drop-down one when the system parameter AllowDropDownInT&A is on); the assessor's remarks
        // written on a target are stored on it.
        [Theory]
        [InlineData("No", "TB_ObjtDt_HODRemarks", true)]
        [InlineData("Yes", "txt_HODRemarks", false)]
        public void Evaluation_TargetSection_AssessorRemarksOnTargetStored(string dropDowns, string field, bool ofForm)
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            // Fixed year 2020, which the calendar period, the objectives and the Scheduled call
            // all repeat.
            Schedule(key, id, "UXT1", 2020);
            // ENTREF_ID 1 turns the section into a target section, one that shows targets rather
            // than parameters.
            Site.Exec("UPDATE PRFM_ASMNTPLNSECTION SET ENTREF_ID = 1 WHERE PLNSCT_ID = " + id);
            // A calendar period keyed by id spans December 2020, and the candidate's placement is
            // moved onto it.
            Site.Exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DATESTART, CLP_DATEEND) VALUES (" + id + ", '2020-12-01', '2020-12-31')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_PERIOD = " + id + " WHERE EMP_ID = '" + key + "'");
            // When ofForm is true the objective is tied to the form, otherwise PLN_ID stays NULL.
            // The theory pairs the tied objective with drop-downs off and the untied one with
            // drop-downs on.
            Site.Exec("INSERT INTO PRFM_OBJECTIVES (OBJT_ID, CPY_ID, EMP_ID, OBJT_YEAR, PLN_ID) VALUES (" + id + ", 1, '" + key + "', 2020, " + (ofForm ? id.ToString() : "NULL") + ")");
            Site.Exec("INSERT INTO PRFM_OBJTDETAIL (OBJTDT_ID, OBJT_ID, CPY_ID, OBJTDT_MILESTONE) VALUES (" + id + ", " + id + ", 1, 'Deliver " + key + "')");
            // The system parameter AllowDropDownInT&A is written as "No" or "Yes" and deleted
            // first in the cleanup.
            Site.Exec("INSERT INTO SYS_SYSTEMPARMS (SysPrm_Code, SysPrm_RefData) VALUES ('AllowDropDownInT&A', '" + dropDowns + "')");
            try
            {
                Site site = Scheduled(id, year: 2020);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // The first Select link opens the target section. Its targets must then show the
                // milestone seeded for the candidate.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Select<)").Value);
                Assert.Contains("Deliver " + key, site.Html);
                // The target row's Edit link puts it in edit mode, so the remarks box appears.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Edit<)").Value);
                // The row prefix is found from the remarks field of the active control. The theory
                // passes the field name used by each control.
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=" + field + ")").Value;
                // Saves the row with the remarks "Met " plus the key.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, row + field, "Met " + key);
                // The remarks are stored on the target row itself, and the page shows them again.
                Assert.Equal("Met " + key, Scalar("SELECT OBJTDT_HODREMARKS FROM PRFM_OBJTDETAIL WHERE OBJTDT_ID = " + id));
                Assert.Contains("Met " + key, site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_SYSTEMPARMS WHERE SysPrm_Code = 'AllowDropDownInT&A'");
                Site.Exec("DELETE FROM SETUP_CALENDER_PERIOD WHERE CLP_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJT_ID IN (SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "')");
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // A target section with no weightage, saved from the evaluation: the section's score cannot be worked out, and the
        // error is shown (it was dropped and "Record Saved Successfully" shown, with no section stored).
        [Fact]
        public void Evaluation_TargetSectionWithoutWeightage_ErrorShown()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", 2020);
            // ENTREF_ID 1 makes it a target section, and its weightage is set to NULL.
            Site.Exec("UPDATE PRFM_ASMNTPLNSECTION SET ENTREF_ID = 1, PLNSCT_WEIGHTAGE = NULL WHERE PLNSCT_ID = " + id);
            Site.Exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DATESTART, CLP_DATEEND) VALUES (" + id + ", '2020-12-01', '2020-12-31')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_PERIOD = " + id + " WHERE EMP_ID = '" + key + "'");
            try
            {
                Site site = Scheduled(id, year: 2020);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // No objectives are seeded, so the target section opens with nothing under it.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Select<)").Value);
                site.PostBack(P + "btnSaveParam");
                // The text shown is the framework's standard message for a FormatException,
                // meaning the conversion failure surfaces on the page.
                Assert.Equal("Input string was not in a correct format.", Message(site));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_CALENDER_PERIOD WHERE CLP_ID = " + id);
                Unschedule(key, id);
            }
        }

        // In the target control (drop-downs off), the supervisor rates an objective under a target before its self rating is
        // given: the rating updated on the objective is stored, and the self rating not yet given stays empty (it was stored as 0).
        [Fact]
        public void Evaluation_TargetSection_ObjectiveRatedBeforeSelfRating()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", 2020);
            Site.Exec("UPDATE PRFM_ASMNTPLNSECTION SET ENTREF_ID = 1 WHERE PLNSCT_ID = " + id);
            Site.Exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DATESTART, CLP_DATEEND) VALUES (" + id + ", '2020-12-01', '2020-12-31')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_PERIOD = " + id + " WHERE EMP_ID = '" + key + "'");
            // The objective is tied to the form, and drop-downs stay off because no system
            // parameter is written.
            Site.Exec("INSERT INTO PRFM_OBJECTIVES (OBJT_ID, CPY_ID, EMP_ID, OBJT_YEAR, PLN_ID) VALUES (" + id + ", 1, '" + key + "', 2020, " + id + ")");
            Site.Exec("INSERT INTO PRFM_OBJTDETAIL (OBJTDT_ID, OBJT_ID, CPY_ID, OBJTDT_MILESTONE) VALUES (" + id + ", " + id + ", 1, 'Deliver " + key + "')");
            // One objective under the target with weight 50 and no ratings at all.
            Site.Exec("INSERT INTO PRFM_OBJTDTSECTION (OBJTDTSEC_ID, OBJTDT_ID, CPY_ID, OBJTDT_OBJECTIVE, OBJTDTSEC_WEIGHT) VALUES (" + id + ", " + id + ", 1, 'Cut costs " + key + "', 50)");
            try
            {
                Site site = Scheduled(id, year: 2020);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Select<)").Value);
                // The last Edit link belongs to the objective row, which is listed after its
                // target.
                MatchCollection edits = Regex.Matches(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Edit<)");
                site.PostBack(edits[edits.Count - 1].Value);
                // The row prefix is found from the supervisor's rating box of the row being
                // edited.
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=TB_ObjtDtSec_HODRating)").Value;
                // Only the supervisor's rating, 4, is posted; the self rating is left out.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, row + "TB_ObjtDtSec_HODRating", "4");
                // The supervisor's rating is stored as 4.0000.
                Assert.Equal("4.0000", Convert.ToString(Scalar("SELECT OBJTDTSEC_HODRATING FROM PRFM_OBJTDTSECTION WHERE OBJTDTSEC_ID = " + id)));
                // The self rating must stay NULL, which Scalar returns as DBNull.Value.
                Assert.Equal(DBNull.Value, Scalar("SELECT OBJTDTSEC_RATING FROM PRFM_OBJTDTSECTION WHERE OBJTDTSEC_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_CALENDER_PERIOD WHERE CLP_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJTDTSECTION WHERE OBJTDT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE OBJT_ID = " + id);
                Unschedule(key, id);
            }
        }

        // With the drop-down target control (AllowDropDownInT&A on), the assessor adds an objective under a target of the
        // evaluation's target section, through the Add new record of the target's objectives: it is stored under that target
        // with the supervisor's remarks written on it.
        [Fact]
        public void Evaluation_DropDownTargets_ObjectiveAddedUnderTarget()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", 2020);
            Site.Exec("UPDATE PRFM_ASMNTPLNSECTION SET ENTREF_ID = 1 WHERE PLNSCT_ID = " + id);
            Site.Exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DATESTART, CLP_DATEEND) VALUES (" + id + ", '2020-12-01', '2020-12-31')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_PERIOD = " + id + " WHERE EMP_ID = '" + key + "'");
            // The objective has no PLN_ID, since with drop-downs on an objective outside the form
            // is used here.
            Site.Exec("INSERT INTO PRFM_OBJECTIVES (OBJT_ID, CPY_ID, EMP_ID, OBJT_YEAR) VALUES (" + id + ", 1, '" + key + "', 2020)");
            Site.Exec("INSERT INTO PRFM_OBJTDETAIL (OBJTDT_ID, OBJT_ID, CPY_ID, OBJTDT_MILESTONE) VALUES (" + id + ", " + id + ", 1, 'Deliver " + key + "')");
            // Turns on the drop-down target control for this test.
            Site.Exec("INSERT INTO SYS_SYSTEMPARMS (SysPrm_Code, SysPrm_RefData) VALUES ('AllowDropDownInT&A', 'Yes')");
            try
            {
                Site site = Scheduled(id, year: 2020);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Select<)").Value);
                // The last "Add new record" link is the one for the target's objectives, after the
                // grid's own.
                MatchCollection adds = Regex.Matches(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)");
                site.PostBack(adds[adds.Count - 1].Value);
                // The insert row prefix is located from its objective box.
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=txt_Objective)").Value;
                // Saves the new objective with its text and the supervisor's remarks.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, row + "txt_Objective", "Cut costs " + key, row + "txt_SecHODRemarks", "On track");
                // The objective is stored under the seeded target with both values, joined by '|'
                // for one check.
                Assert.Equal("Cut costs " + key + "|On track", Scalar("SELECT CONCAT(OBJTDT_OBJECTIVE, '|', OBJTDTSEC_HODREMARKS) FROM PRFM_OBJTDTSECTION WHERE OBJTDT_ID = " + id));
                Assert.Contains("Cut costs " + key, site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_SYSTEMPARMS WHERE SysPrm_Code = 'AllowDropDownInT&A'");
                Site.Exec("DELETE FROM SETUP_CALENDER_PERIOD WHERE CLP_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJTDTSECTION WHERE OBJTDT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // A performance administrator who is not the stage's assessor is offered the assessor box from the list; the
        // remarks are required; the assessor changed to another employee of the user's access group is stored.
        [Fact]
        public void AssessorManagementBox_AdminChangesAssessor_RemarksRequired()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            // The stage's assessor is key + "A", so the test user UXT1 is not the assessor and
            // reaches the row as an administrator.
            Schedule(key, id, key + "A", DateTime.Now.Year);
            // Both possible assessors are in access group 1. Only B gets a placement, which makes
            // B the employee chosen as the new assessor.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, ACG_ID) VALUES ('" + key + "A', '" + key + "A', 'Assessor', '1'), ('" + key + "B', '" + key + "B', 'Assessor', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "B', 1)");
            // Two admin groups with UXT1 as member: one of type Performance and one of type
            // General.
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE, EMPGRP_ADMIN_TAG, EMPGRP_GROUP_TYPE) VALUES ('" + key + "P', '" + key + "P', 'Performance admins', 1, 'Performance'), ('" + key + "G', '" + key + "G', 'General admins', 1, 'General')");
            Site.Exec("INSERT INTO SETUP_EMP_GROUP_DETAIL (EMPGRP_ID, EMPGRP_SEQ_NO, EMP_ID) VALUES ('" + key + "P', 1, 'UXT1'), ('" + key + "G', 1, 'UXT1')");
            try
            {
                // Lists all assessments, since UXT1 is not this stage's assessor.
                Site site = Scheduled(id, "rbAllAssessment");
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.Get(Regex.Match(site.Html, @"window\.open\('\.\./(pem/AssessorManagementBox\.aspx[^']*)'").Groups[1].Value.Replace("\\u0026", "&"));
                // The description names the candidate's key followed by " )."
                Assert.Contains(key + " ).", site.Text("lblDescription"));
                // Changing to B with empty remarks is refused.
                site.PostBack("btnUpdateAssessor", "lsbEmployees", key + "B", "txtRemarks", "");
                Assert.Equal("Please enter the Remarks", site.Text("lblMessage"));
                site.PostBack("btnUpdateAssessor", "lsbEmployees", key + "B", "txtRemarks", "On leave");
                Assert.Equal("Assessor updated successfully", site.Text("lblMessage"));
                // The row now holds B as assessor, the remarks, and A kept as the old assessor.
                Assert.Equal(key + "B|On leave|" + key + "A", Scalar("SELECT CONCAT(SCHASR_ASSESSORID, '|', SCHASR_REMARKS, '|', SCHASR_OLD_ASSESSORID) FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = " + id));
            }
            finally
            {
                // Both groups' members are removed before the groups themselves.
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID IN ('" + key + "P', '" + key + "G')");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID IN ('" + key + "P', '" + key + "G')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "B'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + key + "A', '" + key + "B')");
                Unschedule(key, id);
            }
        }

        // A performance administrator who opened the assessor box from the list (for a candidate without a job title) and
        // comes back to the list finds the form, year and "All" filters he had chosen.
        [Fact]
        public void ScheduledEvaluation_BackFromAssessorBox_KeepsFilters()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            // Assessor key + "A" keeps UXT1 out of the row, so it acts as administrator.
            Schedule(key, id, key + "A", DateTime.Now.Year);
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE, EMPGRP_ADMIN_TAG, EMPGRP_GROUP_TYPE) VALUES ('" + key + "P', '" + key + "P', 'Performance admins', 1, 'Performance'), ('" + key + "G', '" + key + "G', 'General admins', 1, 'General')");
            Site.Exec("INSERT INTO SETUP_EMP_GROUP_DETAIL (EMPGRP_ID, EMPGRP_SEQ_NO, EMP_ID) VALUES ('" + key + "P', 1, 'UXT1'), ('" + key + "G', 1, 'UXT1')");
            try
            {
                // Lists all assessments of the form for this year before Evaluate is used.
                Site site = Scheduled(id, "rbAllAssessment");
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                // Evaluate answers with the assessor box, which the test does not open.
                Assert.Contains("AssessorManagementBox.aspx", site.Html);
                // Reopens the list in the same session.
                site = Open("pem/ScheduledEvaluations.aspx?M=2&S=2", site);
                // The form chosen earlier is still selected.
                Assert.Contains("<option value=\"" + id + "\" selected=\"selected\">", site.Html);
                // "All" stays checked, the filter posted in Scheduled.
                Assert.Contains("value=\"rbAllAssessment\" checked=\"checked\"", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID IN ('" + key + "P', '" + key + "G')");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID IN ('" + key + "P', '" + key + "G')");
                Unschedule(key, id);
            }
        }

        // The parameters pop-up of a form's section (at the URL the section's button opens) lists its parameters; a new
        // one added is stored under the section with a numbered code, and deleted again.
        [Fact]
        public void AssessmentPaperParam_ListsAddsAndDeletesSectionParameters()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            try
            {
                // Opens the parameters page at the address a section's button uses, with the
                // section id and its title.
                Site site = Open("pem/AssessmentPaperParam.aspx?SectionId=" + id + "&Title=Section+" + key);
                // The list shows the seeded Quality parameter with weight 50.0000.
                Assert.Contains("<td>Quality " + key + "</td><td>50.0000</td>", site.Html);
                // The grid's Add new record link opens an insert row.
                site.PostBack(Regex.Match(site.Html, @"RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)").Value);
                // A plain post back follows before the insert row's fields are read.
                site.PostBack("");
                // The insert row's name prefix is taken from just before its title box.
                string insert = Regex.Match(site.Html, @"RadGrid1\$[^""]*\$(?=TB_AstPprParm_TITLE)").Value;
                // Saves the new parameter with title "Accuracy" plus the key and weight 20.
                site.PostBack(Regex.Match(site.Html, @"RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, insert + "TB_AstPprParm_TITLE", "Accuracy " + key, insert + "TB_AstPprParm_Weightage", "20");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // The saved parameter is found under this section with a code starting with "0"
                // and weight 20.0000.
                Assert.Equal("20.0000", Convert.ToString(Scalar("SELECT AstPprParm_Weightage FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + id + " AND AstPprParm_TITLE = 'Accuracy " + key + "' AND AstPprParm_Code LIKE '0%'")));
                site.PostBack("");
                // Singleline lets .*? run over line breaks. The lookbehind ties the Delete target
                // to the first Delete link after the Accuracy title.
                site.PostBack(Regex.Match(site.Html, @"(?<=Accuracy " + key + @"</td>.*?)RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Delete<)", RegexOptions.Singleline).Value);
                Assert.Equal("Record Deleted Successfully", site.Text("lblMessage"));
                // Two parameters remain, the two Schedule made.
                Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + id)));
            }
            finally { Unschedule(key, id); }
        }

        // From the evaluation of a scheduled candidate, the define-targets pop-up needs an employee; it saves the candidate's
        // objective for the form and year, and a target added to it is stored under that objective.
        [Fact]
        public void DefineTargetsPopup_SavesObjectiveForTheFormAndAddsTarget()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            try
            {
                Site site = Scheduled(id);
                // Evaluate first, so the pop-up is opened in a session that has the scheduled
                // candidate's form.
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.Get("pem/DefineTargets_Popup.aspx");
                string year = DateTime.Now.Year.ToString();
                // Employee "0" is the unselected choice and must be refused.
                site.PostBack("btnSave", "ddlb_Employee1", "0", "ddlb_Year", year);
                Assert.Equal("Please select employee", site.Text("lblMessage"));
                // Saves the candidate's objective for this year with remarks naming the key.
                site.PostBack("btnSave", "ddlb_Employee1", key, "ddlb_Year", year, "txt_Comments", "Targets " + key);
                Assert.Equal("Record saved Successfully.", site.Text("lblMessage"));
                // The objective saved is found by employee, form id, year and remarks. Its id is
                // kept for the target check below.
                string objective = Convert.ToString(Scalar("SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "' AND PLN_ID = " + id + " AND OBJT_YEAR = " + year + " AND OBJT_REMARKS = 'Targets " + key + "'"));
                // Opens an insert row under the objective.
                site.PostBack(Regex.Match(site.Html, @"GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)").Value);
                site.PostBack("");
                string insert = Regex.Match(site.Html, @"GridView1\$[\w$]+\$(?=TB_ObjtDt_Milestone)").Value;
                // A target with milestone "Deliver" plus the key and rating 3.
                site.PostBack(Regex.Match(site.Html, @"GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, insert + "TB_ObjtDt_Milestone", "Deliver " + key, insert + "TB_ObjtDt_Rating", "3");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // The target is stored under that objective with rating 3.0000.
                Assert.Equal("3.0000", Convert.ToString(Scalar("SELECT OBJTDT_RATING FROM PRFM_OBJTDETAIL WHERE OBJT_ID = " + objective + " AND OBJTDT_MILESTONE = 'Deliver " + key + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJT_ID IN (SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "')");
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // Define & Mark Target (the menu's screen) refuses a rejection without its reason; it saves an employee's objective
        // for the year, outside any form, and a target added to it is stored under that objective, whose award is then the mean
        // of the ratings its targets hold (4, 3 and 5 by three levels give 4); refreshed for a year without one, it asks for the
        // objective to be saved first.
        [Fact]
        public void DefineTargetsBlank_SavesObjectiveAndAddsTarget()
        {
            string key = NewKey();
            // A fresh employee with a placement, so the employee list can offer them.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Target', '" + key + "', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "', 1)");
            try
            {
                Site site = Open("pem/DefineTargetsBlank.aspx?M=2&S=1");
                // Status 2 is posted with empty notes, and the message treats it as a rejection
                // that needs its reason.
                site.PostBack(P + "btnSave", P + "ddlb_Employee1", key, P + "ddlb_Year", "2024", P + "ddlb_status", "2", P + "txt_Comments", "");
                Assert.Equal("Please Enter Rejected Points Reason In Notes Area ", Message(site));
                // Status 0 with notes saves the objective.
                site.PostBack(P + "btnSave", P + "ddlb_Employee1", key, P + "ddlb_Year", "2024", P + "ddlb_status", "0", P + "txt_Comments", "Targets " + key);
                Assert.Equal("Record saved Successfully.", Message(site));
                // The objective is found with no PLN_ID for 2024, confirming it was saved outside
                // any form.
                string objective = Convert.ToString(Scalar("SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "' AND PLN_ID IS NULL AND OBJT_YEAR = 2024 AND OBJT_REMARKS = 'Targets " + key + "'"));
                // A target with three ratings, 4, 3 and 5, is written directly. The award below is
                // expected to become their mean, 4.
                Site.Exec("INSERT INTO PRFM_OBJTDETAIL (OBJTDT_ID, OBJT_ID, CPY_ID, OBJTDT_MILESTONE, OBJTDT_HODRATING, OBJTDT_REVRATING, OBJTDT_REV1RATING) VALUES (" + new Random().Next(90000000, 99999999) + ", " + objective + ", 1, 'Rated " + key + "', 4, 3, 5)");
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)").Value);
                site.PostBack("");
                // The insert row prefix is found from its milestone box.
                string insert = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=TB_ObjtDt_Milestone)").Value;
                // Saving the typed target leads to the objective's award being recalculated.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, insert + "TB_ObjtDt_Milestone", "Deliver " + key);
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PRFM_OBJTDETAIL WHERE OBJT_ID = " + objective + " AND OBJTDT_MILESTONE = 'Deliver " + key + "'")));
                // The award is multiplied by the number of scale rows before rounding. A stored
                // award of 4 divided by that count gives 4.00. The target saved through the grid
                // carries no ratings, and the mean of 4, 3 and 5 is still 4.
                Assert.Equal("4.00", Convert.ToString(Scalar("SELECT ROUND(OBJT_TOTALAWARD * (SELECT COUNT(*) FROM SYS_PRFM_ASMNTPAPERSCALE), 2) FROM PRFM_OBJECTIVES WHERE OBJT_ID = " + objective)));
                // Refreshing for 2023, a year with no objective for this employee, gives a
                // message.
                site.PostBack(P + "btnRefresh", P + "ddlb_Employee1", key, P + "ddlb_Year", "2023");
                Assert.Equal("Please save objective first", Message(site));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJT_ID IN (SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "')");
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
            }
        }

        // On Define & Mark Target, Admin Team lists the employees whose administrative head the user is, though the user has no
        // placement of his own.
        [Fact]
        public void DefineTargetsBlank_AdminTeamListsTheUsersTeam()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Team', '" + key + "', '1')");
            // The employee's administrative head is UXT1, and the test user has no placement here.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_ADMIN) VALUES ('" + key + "', 1, 'UXT1')");
            try
            {
                Site site = Open("pem/DefineTargetsBlank.aspx?M=2&S=1");
                // Choosing Admin Team must not produce an error message.
                site.PostBack(P + "rbAdminTeam1", P + "Team", "rbAdminTeam1");
                Assert.Equal("", Message(site));
                // Any number of options may come before the employee's, and the pattern only
                // requires an option whose value is the key.
                Assert.Matches("<select name=\"" + Regex.Escape(P) + "ddlb_Employee1\"[^>]*>\\s*(<option[^>]*>[^<]*</option>\\s*)*<option[^>]*value=\"" + key + "\"", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
            }
        }

        // Compensations: the search needs a year; HR (by the user's job title) finds the employees finally assessed on the
        // form that year with their score, and a proposal saved on a row is stored pending for that year.
        [Fact]
        public void ProposeCompensation_ListsFinalAssessed_ProposalStored()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            // The candidate is scheduled for 2023 with UXT1 as assessor.
            Schedule(key, id, "UXT1", 2023);
            // A job title starting with "HR Officer" given to the user's placement is what makes
            // the user HR for this screen.
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'HR Officer " + key + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "' WHERE EMP_ID = '" + key + "'");
            // Gives UXT1 a placement one period past their highest. With periods up to 5 the new
            // row takes 6, and with none it takes 1. Cleanup finds it by the job id.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JD_ID) SELECT 'UXT1', COALESCE(MAX(PL_PERIOD), 0) + 1, '" + key + "' FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1'");
            // A final assessment of the form for 2023 with stage score 4, the score the list
            // shows.
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final')");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + id + ", " + id + ", " + id + ", 'Final', 4)");
            try
            {
                Site site = Open("pem/ProposeCompensation.aspx?M=2&S=2");
                // A search without a year asks for one.
                site.PostBack(P + "btnSearch", P + "ddlb_AssessmentForm", id.ToString());
                Assert.Equal("Please! Select year.", Message(site));
                site.PostBack(P + "btnSearch", P + "ddlb_Year", "2023", P + "ddlb_AssessmentForm", id.ToString());
                // The row lists key, first name, an empty cell, job title and score 4.000.
                Assert.Contains("<td>" + key + "</td><td>Cand</td><td>&nbsp;</td><td>HR Officer " + key + "</td><td>4.000</td>", site.Html);
                site.PostBack("");
                // The row's action button is an image button, so its click is posted as .x and .y
                // coordinates.
                string action = Regex.Match(site.Html, @"name=""([\w$]+btnAction)""").Groups[1].Value;
                site.PostBack("", action + ".x", "1", action + ".y", "1");
                // A plain post back after the click, before the proposal row's fields are read.
                site.PostBack("");
                // The proposal row's prefix is found from its comments box.
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+\$(?=TB_ACT_COMMENTS)").Value;
                // Saves the comments "Raise" plus the key and rating 4 through the grid's Save.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+grd_Employees\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, row + "TB_ACT_COMMENTS", "Raise " + key, row + "TB_ACT_RATING", "4");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The proposal is stored for 2023 as Pending.
                Assert.Equal("Pending|2023", Scalar("SELECT CONCAT(ACT_STATUS, '|', ACT_YEAR) FROM PRFM_ACTION WHERE EMP_ID = '" + key + "' AND ACT_COMMENTS = 'Raise " + key + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID IN (SELECT ACT_ID FROM PRFM_ACTION WHERE EMP_ID = '" + key + "')");
                Site.Exec("DELETE FROM PRFM_ACTION WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1' AND JD_ID = '" + key + "'");
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // Compensations: a user whose job title only has those letters inside a word (Chrome) is not HR and lists only the
        // employees he assesses; a title beginning with them (Administrator) is.
        [Theory]
        [InlineData("Chrome Officer", false)]
        [InlineData("Administrator", true)]
        public void ProposeCompensation_ByJobTitle_ListsAllOrOnlyOwnAssessed(string title, bool listed)
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            // The assessor is UXNONE, so the user can only see the row through the job title.
            Schedule(key, id, "UXNONE", 2023);
            // The title is the theory's title followed by the key.
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', '" + title + " " + key + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "' WHERE EMP_ID = '" + key + "'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JD_ID) SELECT 'UXT1', COALESCE(MAX(PL_PERIOD), 0) + 1, '" + key + "' FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1'");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final')");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + id + ", " + id + ", " + id + ", 'Final', 4)");
            try
            {
                Site site = Open("pem/ProposeCompensation.aspx?M=2&S=2");
                site.PostBack(P + "btnSearch", P + "ddlb_Year", "2023", P + "ddlb_AssessmentForm", id.ToString());
                // The row is listed only for the title the theory marks as HR.
                Assert.Equal(listed, site.Html.Contains("<td>" + key + "</td><td>Cand</td>"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1' AND JD_ID = '" + key + "'");
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // Compensations: a pending proposal ticked in its row is submitted to the user chosen in Submit To: it is stored as
        // submitted, and its history names that user.
        [Fact]
        public void ProposeCompensation_TickedProposalSubmitted()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", 2023);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'HR Officer " + key + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "' WHERE EMP_ID = '" + key + "'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JD_ID) SELECT 'UXT1', COALESCE(MAX(PL_PERIOD), 0) + 1, '" + key + "' FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1'");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final')");
            // A pending proposal already stored for the candidate, ready to be ticked.
            Site.Exec("INSERT INTO PRFM_ACTION (ACT_ID, EMP_ID, ACT_YEAR, ACT_STATUS, ACT_RATING) VALUES (" + id + ", '" + key + "', 2023, 'Pending', 4)");
            try
            {
                Site site = Open("pem/ProposeCompensation.aspx?M=2&S=2");
                site.PostBack(P + "btnSearch", P + "ddlb_Year", "2023", P + "ddlb_AssessmentForm", id.ToString());
                // The tick box name of the proposal row.
                string tick = Regex.Match(site.Html, @"name=""([\w$]+chkStatus)""").Groups[1].Value;
                // Option finds the value of the Submit To entry shown as "Test User ( UXT1 )".
                string to = Option(site, P + "RDC_SUBMITEDTO", "Test User ( UXT1 )");
                // Posts the Submit button's value together with the tick and the chosen user.
                site.PostBack("", P + "BTN_SUBMIT", "Submit", tick, "on", P + "RDC_SUBMITEDTO", to);
                Assert.Equal("Record Saved Successfully", Message(site));
                // The action's status and its history row are joined. Both the history's submit-to
                // and REQ_SUBMIT must name the chosen user.
                Assert.Equal("Submitted|" + to + "|" + to, Scalar("SELECT CONCAT(ACT_STATUS, '|', ATHS_SUBMIT_TO, '|', REQ_SUBMIT) FROM PRFM_ACTION JOIN PRFM_ACTION_HIST ON PRFM_ACTION_HIST.ACT_ID = PRFM_ACTION.ACT_ID WHERE PRFM_ACTION.ACT_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID = " + id);
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1' AND JD_ID = '" + key + "'");
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // Compensations: a proposal HR submits to an approver (a user with an employee of his own) is listed under the
        // approver's My Approvals, and ticked there and approved it is stored as approved.
        [Fact]
        public void ProposeCompensation_ApproverListsAndApprovesSubmitted()
        {
            // The approver is a new user with an employee of their own, made by SignedIn.
            string key = NewKey(), approver = NewKey(), token;
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", 2023);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'HR Officer " + key + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "' WHERE EMP_ID = '" + key + "'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JD_ID) SELECT 'UXT1', COALESCE(MAX(PL_PERIOD), 0) + 1, '" + key + "' FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1'");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final')");
            // A pending proposal with a final gross salary of 1000.
            Site.Exec("INSERT INTO PRFM_ACTION (ACT_ID, EMP_ID, ACT_YEAR, ACT_STATUS, ACT_RATING, ACT_FINALGROSSSAL) VALUES (" + id + ", '" + key + "', 2023, 'Pending', 4, 1000)");
            try
            {
                // Creates the approver's user before the list is built, so Submit To can offer
                // them.
                SignedIn(out token, approver);
                Site site = Open("pem/ProposeCompensation.aspx?M=2&S=2");
                site.PostBack(P + "btnSearch", P + "ddlb_Year", "2023", P + "ddlb_AssessmentForm", id.ToString());
                // Finds the approver in Submit To by the text the list shows for them.
                string to = Option(site, P + "RDC_SUBMITEDTO", "Per Sonal ( " + approver + " )");
                site.PostBack("", P + "BTN_SUBMIT", "Submit", Regex.Match(site.Html, @"name=""([\w$]+chkStatus)""").Groups[1].Value, "on", P + "RDC_SUBMITEDTO", to);
                Assert.Equal("Record Saved Successfully", Message(site));
                // Opens the screen in the approver's own session.
                site = Open("pem/ProposeCompensation.aspx?M=2&S=2", SignedIn(approver));
                // My Approvals lists what was submitted to the approver.
                site.PostBack("", P + "BTN_MyAction", "My Approvals");
                Assert.Contains("<td>" + key + "</td><td>Cand</td>", site.Html);
                // Ticks the row and posts Approve.
                site.PostBack("", P + "BTN_APPROVE", "Approve", Regex.Match(site.Html, @"name=""([\w$]+chkStatus)""").Groups[1].Value, "on");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The action is now stored as Approved.
                Assert.Equal("Approved", Scalar("SELECT ACT_STATUS FROM PRFM_ACTION WHERE ACT_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID = " + id);
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + approver + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + approver + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1' AND JD_ID = '" + key + "'");
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // The comment and summary pop-ups of a saved assessment stage (assessment, plan stage and assessor given) store
        // what the assessor writes for that stage.
        [Theory]
        [InlineData("pem/Comments.aspx", "txtComments", "SELECT ASMCMT_TITLE FROM PRFM_ASMNTCOMMENTS")]
        [InlineData("pem/Summary.aspx", "txtSummaryPosative", "SELECT ASMSUM_REMARKS FROM PRFM_ASMNTSUMMARY")]
        public void EvaluationPopup_SavesForTheStage(string path, string field, string select)
        {
            // The id stands for both the assessment and the plan stage, and no other rows are
            // seeded.
            int id = new Random().Next(90000000, 99999999);
            string text = "Note " + NewKey();
            try
            {
                // a is the assessment, s the stage, and as the assessor, UXT1.
                Site site = Open(path + "?a=" + id + "&s=" + id + "&as=UXT1");
                site.PostBack("btnSaveSummary", field, text);
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // The text is stored for the assessment and stage named in the address.
                Assert.Equal(text, Scalar(select + " WHERE ASM_ID = " + id + " AND PLNSTG_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTCOMMENTS WHERE ASM_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNTSUMMARY WHERE ASM_ID = " + id);
            }
        }

        // A performance administrator edits an earlier stage's comment listed in the comments pop-up of a later stage: its
        // Update stores the text on that comment, not as a new comment of the stage the pop-up was opened for.
        [Fact]
        public void EvaluationPopup_CommentEditedFromTheList_IsUpdated()
        {
            string key = NewKey();
            // Kept below 99999990 so id + 1 stays within the same range.
            int id = new Random().Next(90000000, 99999990);
            Site.Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLNSTG_TITLE, PLNSTG_SORTORDER) VALUES (" + id + ", 'Stage " + key + "', 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID) VALUES (" + id + ", " + id + ", " + id + ")");
            Site.Exec("INSERT INTO PRFM_ASMNTCOMMENTS (ASMCMT_ID, ASM_ID, PLNSTG_ID, ASMCMT_ASSESSORID, ASMCMT_TITLE, ASMCMT_DESCRIPTION, CPY_ID) VALUES (" + id + ", " + id + ", " + id + ", 'UXT1', 'Old " + key + "', '', 1)");
            // UXT1 is put in a Performance admin group, which is the role the edit needs.
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE, EMPGRP_ADMIN_TAG, EMPGRP_GROUP_TYPE) VALUES ('" + key + "', '" + key + "', 'Performance admins', 1, 'Performance')");
            Site.Exec("INSERT INTO SETUP_EMP_GROUP_DETAIL (EMPGRP_ID, EMPGRP_SEQ_NO, EMP_ID) VALUES ('" + key + "', 1, 'UXT1')");
            try
            {
                // Opened for stage id + 1 while the listed comment belongs to stage id.
                Site site = Open("pem/Comments.aspx?a=" + id + "&s=" + (id + 1) + "&as=UXT1");
                site.PostBack(Regex.Match(site.Html, @"grdComments\$[\w$]+(?=&#39;,&#39;&#39;\)"">Edit<)").Value);
                // Edit turns the save button into Update.
                Assert.Equal("Update", site.Text("btnSaveComments"));
                site.PostBack("btnSaveComments", "txtComments", "New " + key);
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // Only one comment remains for the assessment, and it has the new text.
                // GROUP_CONCAT would join two titles if a new comment had been added.
                Assert.Equal("New " + key, Scalar("SELECT GROUP_CONCAT(ASMCMT_TITLE) FROM PRFM_ASMNTCOMMENTS WHERE ASM_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
                Site.Exec("DELETE FROM PRFM_ASMNTCOMMENTS WHERE ASM_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNTSTAGE WHERE ASMSTG_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = " + id);
            }
        }

        // A training need chosen on the summary of the stage and saved shows chosen when the summary opens again read only
        // (CurStatus=Yes, the stage submitted).
        [Fact]
        public void Summary_SavedTrainingNeedShownWhenOpenedReadOnly()
        {
            int id = new Random().Next(90000000, 99999999);
            // The same address opens the summary for saving and, with CurStatus=Yes, read only.
            string key = NewKey(), path = "pem/Summary.aspx?a=" + id + "&s=" + id + "&as=UXT1";
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('" + key + "', 'Course " + key + "', '" + key + "', 1)");
            // The course's calendar entry is active until 2099, so the summary can offer the
            // course.
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, TCC_ACTIVE_BEFORE_DATE) VALUES ('" + key + "', '" + key + "', 1, '2099-12-31')");
            try
            {
                Site site = Open(path);
                // Option finds the value of the training need shown as "(key) Course key" and
                // saves it with the summary.
                site.PostBack("btnSaveSummary", "txtSummaryPosative", "Note " + key, "ddlTrainingNeeds", Option(site, "ddlTrainingNeeds", "(" + key + ") Course " + key));
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // Reopened read only in the same session.
                site = Open(path + "&CurStatus=Yes", site);
                // The first option marked selected in the training needs list must have the course
                // key as its value.
                Assert.Equal(key, Regex.Match(site.Html, "<select name=\"ddlTrainingNeeds\".*?<option value=\"([^\"]*)\" selected", RegexOptions.Singleline).Groups[1].Value);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTSUMMARY WHERE ASM_ID = " + id);
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + key + "'");
            }
        }

        // The HR action of a finally assessed employee (drafted from the employee's placement as the evaluation's final
        // submission does, opened as the appraisal tracking links it): an increment of a percentage on the current
        // salary saved is stored on the action with its type.
        [Fact]
        public void HRAction_IncrementSavedOnTheAction()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            // The candidate is scheduled for 2023 with UXT1 as assessor.
            Schedule(key, id, "UXT1", 2023);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'Officer " + key + "')");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            Site.Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + key + "', '" + key + "', 'Loc " + key + "')");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, SEC_CODE, SEC_TITLE) VALUES ('" + key + "', '" + key + "', 'Sec " + key + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE) VALUES ('" + key + "', '" + key + "', 'Grade " + key + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "', PL_DEPARTMENT = '" + key + "', PL_LOCATION = '" + key + "', PL_DIVISION = '" + key + "', PL_GRADE = '" + key + "' WHERE EMP_ID = '" + key + "'");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS, ASM_DATE) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final', '2023-12-01')");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + id + ", " + id + ", " + id + ", 'Final', 4)");
            // The action's revised location and section equal the current ones here, so this test
            // checks only type and rate.
            Site.Exec("INSERT INTO PRFM_ACTION (ACT_ID, ACT_CODE, ACT_DATE, ACT_YEAR, ACT_STATUS, MODULE_ID, EMP_ID, JD_ID, CPY_ID, DPT_ID, ASM_ID, ACT_REVJD_ID, ACT_REVCPY_ID, ACT_REVDPT_ID, ACTTYP_ID, GRD_ID, LOC_ID, ACT_REVLOC_ID, SEC_ID, ACT_REVSEC_ID, CLP_ID) VALUES (" + id + ", '" + key + "', '2023-12-15', 2023, 'Drafted', 3, '" + key + "', '" + key + "', 1, '" + key + "', " + id + ", '" + key + "', 1, '" + key + "', 1, '" + key + "', '" + key + "', '" + key + "', '" + key + "', '" + key + "', '1')");
            try
            {
                Site site = Open("pem/HRAction.aspx?id=" + key + "&plnId=" + id + "&M=2&S=2");
                // Action type 1 with current gross salary 1000 and an increment of 10 percent.
                site.PostBack(P + "btnSave", P + "ddlb_ActionType", "1", P + "txt_CurrGorssSal", "1000", P + "txt_IncrPrcnt", "10");
                Assert.Equal("Record Saved Successfully", Message(site));
                // Both type and increment rate are stored on the action.
                Assert.Equal("1|10.0000", Scalar("SELECT CONCAT(ACTTYP_ID, '|', ACT_INCRRATE) FROM PRFM_ACTION WHERE ACT_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID = " + id);
                foreach (string table in new[] { "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID", "SETUP_LOCATION WHERE LOC_ID", "SETUP_SECTION WHERE SEC_ID", "SETUP_EMPLOYEEGRADE WHERE EMPG_ID" })
                    Site.Exec("DELETE FROM " + table + " = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // The HR action opens with the revised location and section stored on the action (not the current ones), and saved
        // again it keeps them.
        [Fact]
        public void HRAction_RevisedLocationAndSectionShownAndKept()
        {
            string key = NewKey(), revised = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            // Act gives the action revised location and section values that differ from the
            // current ones.
            Act(key, id, revised);
            try
            {
                Site site = Open("pem/HRAction.aspx?id=" + key + "&plnId=" + id + "&M=2&S=2");
                // Saved as an increment, so the revised fields pass through the page unchanged.
                site.PostBack(P + "btnSave", P + "ddlb_ActionType", "1", P + "txt_CurrGorssSal", "1000", P + "txt_IncrPrcnt", "10");
                Assert.Equal("Record Saved Successfully", Message(site));
                // Both revised values are still the ones Act wrote.
                Assert.Equal(revised + "|" + revised, Scalar("SELECT CONCAT(ACT_REVLOC_ID, '|', ACT_REVSEC_ID) FROM PRFM_ACTION WHERE ACT_ID = " + id));
            }
            finally { Unact(key, id, revised); }
        }

        // The comment and summary pop-ups of an evaluation ask for the assessment to be saved first.
        [Theory]
        [InlineData("pem/Comments.aspx?M=2", "Please save 'Assessment'.")]
        [InlineData("pem/Summary.aspx?a=0", "Please save 'Assessment Stage'.")]
        public void EvaluationPopup_WithoutAssessment_AsksToSaveIt(string path, string message)
        {
            // Comments opened with no assessment id, or Summary with id 0.
            Site site = Open(path);
            Assert.Equal(message, site.Text("lblMessage"));
        }
    }
}
