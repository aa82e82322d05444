/*
 * Three xunit tests drive performance screens through a signed-in Site session, seed their rows
 * with Site.Exec and check both the page and the database through Scalar. Each test opens its
 * screen with Open, which reads the sys token from the personal dashboard and appends it to the
 * path; Shown and Link scrape the returned HTML for the values a browser would post and for grid
 * post-back targets. A post-back carries only the fields named in that call, so values the screen
 * still needs, such as the plan shown in ddl_Plan, are read back with Shown and sent again. Each
 * test keys its rows by NewKey or a random numeric id and deletes them in a finally block,
 * dependent rows first.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // More performance jobs walked as a user through the served site: a section's result and rating type
    // chosen in its row, the HR action opened from the appraisal tracking.
    public class PerformanceActionScreenTests
    {
        /// <summary>A session signed in as the test user, at the screen with the token the menus give.</summary>
        static Site Open(string path)
        {
            Site site = Site.SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            // The token is the first 32-hex-digit sys value in the dashboard's links; with no
            // match Groups[1].Value is empty and the path gets a bare "sys=".
            string token = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            // A path that already has a query gets "&", so "pem/AssessmentForm.aspx?M=2&S=0"
            // becomes "pem/AssessmentForm.aspx?M=2&S=0&sys=<token>".
            site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            return site;
        }

        /// <summary>The value the page shows in a box (a text input) or list (its chosen option), as a browser posts it.</summary>
        static string Shown(Site site, string name)
        {
            // The lookahead finds the input by its exact name wherever the name sits in the tag,
            // then takes its value attribute, so the two attributes may come in either order.
            Match box = Regex.Match(site.Html, "<input(?=[^>]*name=\"" + Regex.Escape(name) + "\")[^>]*value=\"([^\"]*)\"");
            if (box.Success) return WebUtility.HtmlDecode(box.Groups[1].Value);
            // The two alternatives cover an option written with selected before or after its
            // value; Singleline lets .*? cross the lines between the select and its options.
            Match list = Regex.Match(site.Html, "<select name=\"" + Regex.Escape(name) + "\".*?<option selected=\"selected\" value=\"([^\"]*)\"|<select name=\"" + Regex.Escape(name) + "\".*?<option value=\"([^\"]*)\" selected", RegexOptions.Singleline);
            // Only one of the two groups can match, so joining them yields that value, or "" when
            // nothing matched.
            return WebUtility.HtmlDecode(list.Groups[1].Value + list.Groups[2].Value);
        }

        /// <summary>The post-back target of the grid's link with the given text (its Add new record, Save...).</summary>
        static string Link(Site site, string grid, string text)
        {
            // The name must end in the grid's id followed by "$" and be followed by the
            // HTML-encoded close of the post-back call and the link text; the lookbehind makes the
            // match start at the whole name. The first such link is returned, or "" if none.
            return Regex.Match(site.Html, @"(?<![\w$])[\w$]+" + grid + @"\$[\w$]+(?=&#39;,&#39;&#39;\)"">" + text + "<)").Value;
        }

        // A new section of a stage takes the result "Stage" (its list posts back and opens the rating type), then the
        // rating type "Quantitative (Decimal)" (posting back again), then its max rating: the section is stored with them.
        [Fact]
        public void AssessmentForm_SectionResultAndRatingTypeChosen()
        {
            // A unique title lets the finally block find this plan and everything under it.
            string title = "Form " + NewKey();
            try
            {
                Site site = Open("pem/AssessmentForm.aspx?M=2&S=0");
                site.PostBack(P + "ddl_Plan", P + "ddl_Plan", title);
                // SaveChanges is sent with the title and plan type 12 together, since ddl_Plan's
                // earlier post-back carried only the title.
                site.PostBack(P + "SaveChanges", P + "ddl_Plan", title, P + "ddl_PlanType", "12");
                site.PostBack(Link(site, "GridView1", "Add new record"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                // The row prefix is the editing row's naming container ending in "$", found just
                // ahead of its stage title box.
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$\w+\$(?=TB_PLNSTG_TITLE)").Value;
                site.PostBack(Link(site, "GridView1", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"),
                    row + "TB_PLNSTG_TITLE", "Self assessment", row + "TB_PLNSTG_DUEAFTER", "5", row + "TB_PLNSTG_SORTORDER", "1", row + "TB_PLNSTG_MINSCORE", "0");
                // Index 1 is the second "Add new record" link on the page; the first is the one
                // that added the stage.
                site.PostBack(Regex.Matches(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)")[1].Value, P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=TB_PLNSCT_TITLE)").Value;
                // The title is posted with the result list's post-back so the typed text is not
                // lost when the row is redrawn.
                site.PostBack(row + "ddl_Result", row + "TB_PLNSCT_TITLE", "Core skills", row + "ddl_Result", "2");
                site.PostBack(row + "ddlRating", row + "ddlRating", "2");
                // Both lists must still hold their choices after two post-backs, or the save below
                // would store other values.
                Assert.Equal("2", Shown(site, row + "ddl_Result"));
                Assert.Equal("2", Shown(site, row + "ddlRating"));
                site.PostBack(Link(site, "GridView1", "Save"), row + "TB_PLNSCT_WEIGHTAGE", "60", row + "TB_PLNSCT_MAXRATING", "5");
                Assert.Equal("Record Saved Successfully", Message(site));
                // CONCAT_WS joins title, result, decimal flag and max rating: "Core skills|2|1|5"
                // means result 2 was stored, rating type 2 set the decimal flag to 1 and the typed
                // max rating 5 was kept.
                Assert.Equal("Core skills|2|1|5", Scalar("SELECT CONCAT_WS('|', PLNSCT_TITLE, ENTREF_ID, PLNSCT_TNARATE_DECIMAL, PLNSCT_MAXRATING) FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (SELECT PLNSTG_ID FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'))"));
                // Edited, it takes the rating type "Quantitative (Percentage)" chosen after the result again.
                site.PostBack(Regex.Matches(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Edit<)")[1].Value);
                // The Edit post-back redraws the grid, so the row prefix is read again.
                row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=TB_PLNSCT_TITLE)").Value;
                // The result is posted again before the rating type, the same order a user
                // follows.
                site.PostBack(row + "ddl_Result", row + "ddl_Result", "2");
                site.PostBack(row + "ddlRating", row + "ddlRating", "3");
                // The save posts neither weightage nor max rating.
                site.PostBack(Link(site, "GridView1", "Save"));
                Assert.Equal("Record Saved Successfully", Message(site));
                // CONCAT_WS drops NULL arguments, so IFNULL turns a NULL max rating into "-" to
                // keep its slot; "Core skills|2|1|-" shows the percentage flag set and the max
                // rating cleared.
                Assert.Equal("Core skills|2|1|-", Scalar("SELECT CONCAT_WS('|', PLNSCT_TITLE, ENTREF_ID, PLNSCT_PRCNTRATING, IFNULL(ROUND(PLNSCT_MAXRATING), '-')) FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (SELECT PLNSTG_ID FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'))"));
            }
            finally
            {
                // Sections go first, then stages, then the plan, each found through the plan's
                // title.
                Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (SELECT PLNSTG_ID FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'))");
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            }
        }

        // The HR action drafted for a finally assessed employee is opened from the appraisal tracking's link (which posts
        // the tracking page to the action page); the increment chosen and its percentage typed are saved on the action.
        [Fact]
        public void HRAction_OpenedFromTracking_IncrementSaved()
        {
            string key = NewKey();
            // The id is an odd number from 40001 to 63999 and keys every numeric row below.
            int id = new Random().Next(20000, 32000) * 2 + 1, year = DateTime.Now.Year;
            // INSERT IGNORE leaves an access group 1 that already exists untouched.
            Site.Exec("INSERT IGNORE INTO SETUP_ACCESSGROUP (ACG_ID, ACG_CODE, ACG_TITLE, CPY_ID) VALUES ('1', 'ALL', 'All employees', 1)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_JOINDATE, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Cand', '" + key + "', '2020-01-01', '1')");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'Officer " + key + "')");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            Site.Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + key + "', '" + key + "', 'Loc " + key + "')");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, SEC_CODE, SEC_TITLE) VALUES ('" + key + "', '" + key + "', 'Sec " + key + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE) VALUES ('" + key + "', '" + key + "', 'Grade " + key + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JD_ID, PL_DEPARTMENT, PL_LOCATION, PL_DIVISION, PL_GRADE) VALUES ('" + key + "', 1, '" + key + "', '" + key + "', '" + key + "', '" + key + "', '" + key + "')");
            // Plan, stage, schedule, schedule detail, assessor, assessment, assessment stage and
            // action all share the same id, so each row points at the others by it.
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE, PLN_EFFCTVEMONTHFR, MODULE_ID, CPY_ID) VALUES (" + id + ", 'Form " + key + "', 12, '1', '" + key + "', 1, 3, 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_DUEAFTER, PLNSTG_MINSCORE, PLNSTG_SORTORDER, CPY_ID, PLNSTG_ISINTERVIEW, PLNSTG_ISCOMMENTS, SUPLVL_ID, PLNSTG_REDO_TAG, PLNSTG_ISREVIEWER, PLNSTG_AVG_EXCLUDE_ZERO) VALUES (" + id + ", " + id + ", 'Stage " + key + "', 0, 0, 1, 1, 0, '0', 0, 0, 0, 0)");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, MODULE_ID, PLN_ID, PERIOD_ID, CPY_ID, ASMSCH_YEAR) VALUES (" + id + ", '" + key + "', 3, " + id + ", '1', 1, " + year + ")");
            // The schedule spans the current year and is marked Completed.
            Site.Exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_DATESCHEDULED, ASMSCHDT_DATESCHEDULEDEND, ASMSCHDT_STATUS, CPY_ID, ASMSCHDT_SENDEMAIL) VALUES (" + id + ", " + id + ", " + id + ", '" + year + "-01-01', '" + year + "-12-31', 'Completed', 1, 0)");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHASESOR (SCHASR_ID, ASMSCHDT_ID, SCHASR_ASSESSORID, CPY_ID, SCHASR_ENTRYBYID) VALUES (" + id + ", " + id + ", 'UXT1', 1, 'UXT1')");
            // The assessment is Final with a stage score of 4, the state in which the tracking
            // page offers its edit link.
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS, ASM_DATE, CPY_ID) VALUES (" + id + ", '" + key + "', " + id + ", " + year + ", 'Final', '" + year + "-01-02', 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + id + ", " + id + ", " + id + ", 'Final', 4)");
            // The action starts Drafted; its job, department, location, section and grade columns
            // all point at the rows keyed by key above.
            Site.Exec("INSERT INTO PRFM_ACTION (ACT_ID, ACT_CODE, ACT_DATE, ACT_YEAR, ACT_STATUS, MODULE_ID, EMP_ID, JD_ID, CPY_ID, DPT_ID, ASM_ID, ACT_REVJD_ID, ACT_REVCPY_ID, ACT_REVDPT_ID, ACTTYP_ID, GRD_ID, LOC_ID, ACT_REVLOC_ID, SEC_ID, ACT_REVSEC_ID, CLP_ID) VALUES (" + id + ", '" + key + "', '" + year + "-01-03', " + year + ", 'Drafted', 3, '" + key + "', '" + key + "', 1, '" + key + "', " + id + ", '" + key + "', 1, '" + key + "', 0, '" + key + "', '" + key + "', '" + key + "', '" + key + "', '" + key + "', '1')");
            try
            {
                Site site = Open("pem/EmployeeAppraisalTracking.aspx?M=2&S=2");
                // The search posts the plan id as the form and the current year.
                site.PostBack(P + "SearchEmployee", P + "ddl_Form", id.ToString(), P + "ddl_Year", year.ToString());
                // The lnkEdit input's click script is HTML-decoded, then group 1 takes the event
                // target and group 2 the page it posts to.
                Match link = Regex.Match(WebUtility.HtmlDecode(Regex.Match(site.Html, "<input[^>]*lnkEdit[^>]*>").Value), "WebForm_DoPostback\\(\"([^\"]*)\",\"\",\"([^\"]*)\"");
                // Posting the tracking page to the action page's URL is how the link opens the HR
                // action.
                site.PostBackTo(link.Groups[2].Value, link.Groups[1].Value);
                Assert.EndsWith("/pem/HRAction.aspx", site.Url.AbsolutePath);
                // The action page must show the seeded employee's key in a table cell.
                Assert.Contains("<td>" + key + "</td>", site.Html);
                // The increment's option value is read from the page rather than assumed; it is ""
                // if no "(INC) Increment" option is listed.
                string increment = Regex.Match(site.Html, @"<option value=""(\d+)"">\s*\(INC\) Increment").Groups[1].Value;
                site.PostBack(P + "ddlb_ActionType", P + "ddlb_ActionType", increment);
                // A gross of 1000 with 10 percent yields 1000 + 100 = 1100 as the final gross.
                site.PostBack(P + "txt_IncrPrcnt", P + "txt_CurrGorssSal", "1000", P + "txt_IncrPrcnt", "10");
                Assert.Equal("1100", Shown(site, P + "txt_FinalGrossSal"));
                site.PostBack(P + "btnSave");
                Assert.Equal("Record Saved Successfully", Message(site));
                // ROUND drops stored decimals so the row reads increment|10|100|1100.
                Assert.Equal(increment + "|10|100|1100", Scalar("SELECT CONCAT_WS('|', ACTTYP_ID, ROUND(ACT_INCRRATE), ROUND(ACT_INCRABSL), ROUND(ACT_FINALGROSSSAL)) FROM PRFM_ACTION WHERE ACT_ID = " + id));
            }
            finally
            {
                // Action history rows go before the action they belong to.
                Site.Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ACTION WHERE ACT_ID = " + id);
                // Each string carries its table and key column, giving "DELETE FROM SETUP_EMPLOYEE
                // WHERE EMP_ID = '<key>'" and the like.
                foreach (string table in new[] { "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID", "SETUP_LOCATION WHERE LOC_ID", "SETUP_SECTION WHERE SEC_ID", "SETUP_EMPLOYEEGRADE WHERE EMPG_ID", "SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID", "SETUP_EMPLOYEE WHERE EMP_ID" })
                    Site.Exec("DELETE FROM " + table + " = '" + key + "'");
                // Each "table:prefix" pair gives "DELETE FROM table WHERE prefix_ID = id", from
                // assessment stages back up to the plan.
                foreach (string t in new[] { "PRFM_ASMNTSTAGE:ASMSTG", "PRFM_ASMNT:ASM", "PRFM_ASMNTSCHASESOR:SCHASR", "PRFM_ASMNTSCHDETAIL:ASMSCHDT", "PRFM_ASMNTSCHEDULE:ASMSCH", "PRFM_ASMNTPLANSTAGE:PLNSTG", "PRFM_ASMNTPLAN:PLN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = " + id);
            }
        }

        // The performance targets report: the user's functional team is offered when its radio button is chosen;
        // a member's targets of the year chosen, previewed, are shown by the report viewer it opens; the user's
        // administrative team is offered too, though the user has no placement of his own.
        [Fact]
        public void PerformanceTargetsReport_TeamMemberChosen_ViewerShowsTargets()
        {
            string key = NewKey();
            // The id ranges from 90000000 to 99999998 and keys the objective, its detail and its
            // section.
            int id = new Random().Next(90000000, 99999999), year = DateTime.Now.Year;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Tom', 'Teammate', '1')");
            // The teammate's placement names 'UXT1' in both the functional and administrative team
            // columns, so both radio choices below should offer him.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC, JBT_ID_ADMIN) VALUES ('" + key + "', 202601, 'UXT1', 'UXT1')");
            Site.Exec("INSERT INTO PRFM_OBJECTIVES (OBJT_ID, EMP_ID, OBJT_YEAR, OBJT_STATUS, OBJT_ENTEREDBY, CPY_ID) VALUES (" + id + ", '" + key + "', " + year + ", '0', 'UXT1', 1)");
            Site.Exec("INSERT INTO PRFM_OBJTDETAIL (OBJTDT_ID, OBJT_ID, OBJTDT_MILESTONE, OBJTDT_WEIGHT, CPY_ID) VALUES (" + id + ", " + id + ", 'Milestone " + key + "', 100, 1)");
            Site.Exec("INSERT INTO PRFM_OBJTDTSECTION (OBJTDTSEC_ID, OBJTDT_ID, OBJTDT_OBJECTIVE, OBJTDTSEC_WEIGHT, CPY_ID) VALUES (" + id + ", " + id + ", 'Objective " + key + "', 100, 1)");
            try
            {
                Site site = Open("pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3");
                // Before a team is chosen, the employee list must not offer the teammate.
                Assert.DoesNotContain("<option value=\"" + key + "\"", site.Html);
                site.PostBack(P + "rbFuncTeam1", P + "Team", "rbFuncTeam1");
                Assert.Contains("<option value=\"" + key + "\"", site.Html);
                site.PostBack(P + "btn_preview", P + "ddlb_Employee1", key, P + "ddlb_Year", year.ToString());
                // The preview writes a window.open script; the captured path drops its leading
                // "../" so Get can fetch it from the site root.
                string report = Regex.Match(site.Html, @"window\.open\('\.\./(Home/ViewReport\.aspx\?ReportName=PerformanceTargets[^']*)'").Groups[1].Value;
                // The report URL must carry the chosen employee and year.
                Assert.Contains("EmpID=" + key + "&Year=" + year, report);
                site.Get(report);
                Assert.Contains("Objective " + key, site.Html);
                Assert.Contains("Milestone " + key, site.Html);
                // A fresh session opens the form again so the administrative choice is tested
                // without the functional one made above.
                site = Open("pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3");
                site.PostBack(P + "rbAdminTeam1", P + "Team", "rbAdminTeam1");
                // An empty message means choosing the administrative team raised no error.
                Assert.Equal("", Message(site));
                Assert.Contains("<option value=\"" + key + "\"", site.Html);
            }
            finally
            {
                // Rows are removed from section up to objective, then the placement and the
                // employee.
                Site.Exec("DELETE FROM PRFM_OBJTDTSECTION WHERE OBJTDTSEC_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJTDT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE OBJT_ID = " + id);
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
            }
        }
    }
}
