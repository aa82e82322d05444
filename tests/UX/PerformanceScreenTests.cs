using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The performance jobs walked as a user: the form made on the form screen, the evaluation of a
    // scheduled employee, what that employee then sees, the appraisal tracking, through the served site.
    public class PerformanceScreenTests
    {
        /// <summary>The value the page shows in a box (a text input) or list (its chosen option), as a browser posts it.</summary>
        static string Shown(Site site, string name)
        {
            Match box = Regex.Match(site.Html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*value=\"([^\"]*)\"");
            if (box.Success) return WebUtility.HtmlDecode(box.Groups[1].Value);
            Match list = Regex.Match(site.Html, "<select name=\"" + Regex.Escape(name) + "\".*?<option selected=\"selected\" value=\"([^\"]*)\"|<select name=\"" + Regex.Escape(name) + "\".*?<option value=\"([^\"]*)\" selected", RegexOptions.Singleline);
            return WebUtility.HtmlDecode(list.Groups[1].Value + list.Groups[2].Value);
        }

        // A form of the given title saved on the form screen with one stage, "Self assessment" (due after 5 days, first),
        // added through the stage grid's Add new record; the page as it then stands.
        static Site FormWithStage(string title)
        {
            Site site = Open("pem/AssessmentForm.aspx?M=2&S=0");
            site.PostBack(P + "ddl_Plan", P + "ddl_Plan", title);
            site.PostBack(P + "SaveChanges", P + "ddl_Plan", title, P + "ddl_PlanType", "12");
            site.PostBack(Link(site, "GridView1", "Add new record"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
            string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$\w+\$(?=TB_PLNSTG_TITLE)").Value;
            site.PostBack(Link(site, "GridView1", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"),
                row + "TB_PLNSTG_TITLE", "Self assessment", row + "TB_PLNSTG_DUEAFTER", "5", row + "TB_PLNSTG_SORTORDER", "1", row + "TB_PLNSTG_MINSCORE", "0");
            return site;
        }

        /// <summary>The post-back target of the grid's link with the given text (its Add new record, Save, Evaluate...).</summary>
        static string Link(Site site, string grid, string text)
        {
            return Regex.Match(site.Html, @"(?<![\w$])[\w$]+" + grid + @"\$[\w$]+(?=&#39;,&#39;&#39;\)"">" + text + "<)").Value;
        }

        // A form is made by typing its title into the form box (forms already present, the box showing one of them);
        // the form types are listed; the form opened again and saved keeps its title (the box shows it as "(code) title");
        // its Delete link removes it.
        [Fact]
        public void AssessmentForm_TypedTitleMakesForm_SavedAgainKeepsTitle_Deleted()
        {
            string first = "Form " + NewKey(), title = "Form " + NewKey();
            try
            {
                Site site = Open("pem/AssessmentForm.aspx?M=2&S=0");
                Assert.Contains(">Probation<", Regex.Replace(site.Html, @"\s+", ""));
                Assert.Contains(">Annual<", Regex.Replace(site.Html, @"\s+", ""));
                foreach (string t in new[] { first, title })
                {
                    site.PostBack(P + "ddl_Plan", P + "ddl_Plan", t);
                    site.PostBack(P + "SaveChanges", P + "ddl_Plan", t, P + "ddl_PlanType", "12");
                    Assert.Equal("Record Saved Successfully", Message(site));
                }
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + first + "'")));
                string id = Convert.ToString(Scalar("SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "' AND PLN_ISPROBATIONARY = 12"));
                Assert.NotEmpty(id);

                site = Open("pem/AssessmentForm.aspx?id=" + id + "&M=2&S=0");
                Assert.EndsWith(") " + title, Shown(site, P + "ddl_Plan"));
                site.PostBack(P + "SaveChanges", P + "ddl_Plan", Shown(site, P + "ddl_Plan"), P + "ddl_PlanType", "12");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(title, Scalar("SELECT PLN_TITLE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id));

                Assert.Contains(">Delete</a>", site.Html);
                site.PostBack(P + "NewPlan", P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                Assert.Equal("Record Deleted Successfully", Message(site));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id)));
            }
            finally { Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_TITLE IN ('" + first + "', '" + title + "')"); }
        }

        // A stage and a rule (score range with its increment) are added to a form through their grids' Add new record rows.
        [Fact]
        public void AssessmentForm_StageAndIncrementRuleAdded()
        {
            string title = "Form " + NewKey();
            try
            {
                Site site = Open("pem/AssessmentForm.aspx?M=2&S=0");
                site.PostBack(P + "ddl_Plan", P + "ddl_Plan", title);
                site.PostBack(P + "SaveChanges", P + "ddl_Plan", title, P + "ddl_PlanType", "12");
                string id = Convert.ToString(Scalar("SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'"));

                site.PostBack(Link(site, "GridView1", "Add new record"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$\w+\$(?=TB_PLNSTG_TITLE)").Value;
                site.PostBack(Link(site, "GridView1", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"),
                    row + "TB_PLNSTG_TITLE", "Self assessment", row + "TB_PLNSTG_DUEAFTER", "5", row + "TB_PLNSTG_SORTORDER", "1", row + "TB_PLNSTG_MINSCORE", "0");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal("Self assessment|5|1", Scalar("SELECT CONCAT(PLNSTG_TITLE, '|', PLNSTG_DUEAFTER, '|', PLNSTG_SORTORDER) FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID = " + id));

                site.PostBack(Link(site, "RadGrid3", "Add new record"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+RadGrid3\$\w+\$(?=TB_BRClc_ScoreMin)").Value;
                site.PostBack(Link(site, "RadGrid3", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"),
                    row + "TB_BRClc_ScoreMin", "1", row + "TB_BRClc_ScoreMax", "100", row + "CB_IsIncrement", "on", row + "TB_BRClc_IncrPercentage", "10");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal("1|100|10|1", Scalar("SELECT CONCAT(ROUND(BRClc_ScoreMin), '|', ROUND(BRClc_ScoreMax), '|', ROUND(BRClc_IncrPercentage), '|', ROUND(BRClc_IsIncrement)) FROM PRFM_BRCalculation WHERE PLN_Id = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_BRCalculation WHERE PLN_Id IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')");
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            }
        }

        // A stage of a form is copied by its row's Copy: the copy is stored on the same form with "(Copy)" after its title, the
        // stage's due days and sequence, and listed on the form.
        [Fact]
        public void AssessmentForm_StageCopiedFromItsRow()
        {
            string title = "Form " + NewKey();
            try
            {
                Site site = FormWithStage(title);

                site.PostBack(Link(site, "GridView1", "Copy"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                Assert.Equal("Record Copied Successfully.", Message(site));
                Assert.Equal("Self assessment|Self assessment(Copy)|5|1", Scalar("SELECT CONCAT(MIN(PLNSTG_TITLE), '|', MAX(PLNSTG_TITLE), '|', MAX(PLNSTG_DUEAFTER), '|', MAX(PLNSTG_SORTORDER)) FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "') GROUP BY PLN_ID HAVING COUNT(*) = 2"));
                Assert.Contains("<td>Self assessment(Copy)</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            }
        }

        // A stage of a form is deleted by its row's Delete: while it has a section (added under it) it is refused and kept;
        // its section deleted by the section's Delete, the stage is removed from the form and no longer listed.
        [Fact]
        public void AssessmentForm_StageDeletedFromItsRow()
        {
            string title = "Form " + NewKey(), stages = "SELECT COUNT(*) FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')";
            try
            {
                Site site = FormWithStage(title);
                Assert.Contains("<td>Self assessment</td>", site.Html);
                site.PostBack(Regex.Matches(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)")[1].Value, P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=TB_PLNSCT_TITLE)").Value;
                site.PostBack(Link(site, "GridView1", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"), row + "TB_PLNSCT_TITLE", "Core skills", row + "TB_PLNSCT_WEIGHTAGE", "60");

                site.PostBack(Link(site, "GridView1", "Delete"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                Assert.Equal("Record can't be deleted, delete sections.", Message(site));
                Assert.Equal(1L, Convert.ToInt64(Scalar(stages)));

                // the section's Delete (the stage's comes first)
                site.PostBack(Regex.Matches(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Delete<)")[1].Value, P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                Assert.Equal("Record Deleted Successfully.", Message(site));
                site.PostBack(Link(site, "GridView1", "Delete"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                Assert.Equal("Record Deleted Successfully.", Message(site));
                Assert.Equal(0L, Convert.ToInt64(Scalar(stages)));
                Assert.DoesNotContain("<td>Self assessment</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (SELECT PLNSTG_ID FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'))");
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            }
        }

        // A stage of a form is edited by its row's Edit: its title and due days changed and saved are stored on the stage
        // and listed (the Edit answered "The given key 'PLNSTG_ID' was not present" and nothing could be saved).
        [Fact]
        public void AssessmentForm_StageEditedFromItsRow()
        {
            string title = "Form " + NewKey();
            try
            {
                Site site = FormWithStage(title);
                site.PostBack(Link(site, "GridView1", "Edit"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$\w+\$(?=TB_PLNSTG_TITLE)").Value;
                Assert.NotEmpty(row);
                site.PostBack(Link(site, "GridView1", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"),
                    row + "TB_PLNSTG_TITLE", "Manager review", row + "TB_PLNSTG_DUEAFTER", "10");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal("Manager review|10|1", Scalar("SELECT CONCAT(PLNSTG_TITLE, '|', PLNSTG_DUEAFTER, '|', PLNSTG_SORTORDER) FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')"));
                Assert.Contains("<td>Manager review</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            }
        }

        // A section is added under a stage made on the form screen, through the Add new record of the stage's nested
        // section table: it is stored under that stage and listed under it.
        [Fact]
        public void AssessmentForm_SectionAddedUnderStage()
        {
            string title = "Form " + NewKey();
            try
            {
                Site site = FormWithStage(title);
                string stage = Convert.ToString(Scalar("SELECT PLNSTG_ID FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')"));

                // The stage's row is followed by its section table, with its own Add new record (the second of the grid).
                MatchCollection adds = Regex.Matches(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)");
                Assert.Equal(2, adds.Count);
                site.PostBack(adds[1].Value, P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+GridView1\$[\w$]+\$(?=TB_PLNSCT_TITLE)").Value;
                Assert.NotEmpty(row);
                Assert.DoesNotMatch(@"TB_PLNSTG_TITLE", site.Html);
                site.PostBack(Link(site, "GridView1", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"),
                    row + "TB_PLNSCT_TITLE", "Core skills", row + "TB_PLNSCT_WEIGHTAGE", "60");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(stage + "|60", Scalar("SELECT CONCAT_WS('|', PLNSTG_ID, ROUND(PLNSCT_WEIGHTAGE)) FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_TITLE = 'Core skills' ORDER BY PLNSCT_ID DESC LIMIT 1"));
                Assert.Contains("<td>Core skills</td>", site.Html);
                Assert.True(site.Html.IndexOf("<td>Self assessment</td>") < site.Html.IndexOf("<td>Core skills</td>"));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (SELECT PLNSTG_ID FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'))");
                Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID IN (SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "')");
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            }
        }

        // No screen of these sources makes a schedule: the employee (who signs in, placed on a job profile) is scheduled on a
        // one-stage form for this year with the test user as assessor. An increment rule is added on the form; the assessor
        // rates and submits the stage from the scheduled evaluations, which generates the increment as an HR action; the
        // employee then finds it in My Assessments and opens it with the section's result; the appraisal tracking lists
        // the employee for this year and for all years, and the employee's HR action page lists the increment. The employee's
        // department has a bell curve band (AssessmentBellCurveRule): the final assessment keeps the department, which the bell
        // curve report offers (it offered none).
        [Fact]
        public void EvaluatedEmployee_SeesFinalAssessment_TrackingListsThem_IncrementGenerated()
        {
            string key = NewKey(), user = key.ToLower();
            int id = new Random().Next(20000, 32000), year = DateTime.Now.Year;
            Site.Exec("INSERT IGNORE INTO SETUP_ACCESSGROUP (ACG_ID, ACG_CODE, ACG_TITLE, CPY_ID) VALUES ('1', 'ALL', 'All employees', 1)");
            Site.Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + user + "', 'Cand', '" + key + "', '" + user + "@example.com', 'secret')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_JOINDATE, USER_ID, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Cand', '" + key + "', '2020-01-01', '" + user + "', '1')");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + key + "', 'Officer " + key + "')");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            Site.Exec("INSERT INTO SETUP_BELLCURVEDEF (DPT_ID, BCD_DESC, BCD_MINVALUE, BCD_MAXVALUE, BCD_VALUE, BCD_STATUS) VALUES ('" + key + "', 'All', 0, 100, 100, '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JD_ID, PL_DEPARTMENT) VALUES ('" + key + "', 1, '" + id + "', '" + key + "')");
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE, PLN_EFFCTVEMONTHFR, MODULE_ID, CPY_ID) VALUES (" + id + ", 'Form " + key + "', 12, '1', '" + key + "', 1, 3, 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_DUEAFTER, PLNSTG_MINSCORE, PLNSTG_SORTORDER, CPY_ID, PLNSTG_ISINTERVIEW, PLNSTG_ISCOMMENTS, SUPLVL_ID, PLNSTG_REDO_TAG, PLNSTG_ISREVIEWER, PLNSTG_AVG_EXCLUDE_ZERO) VALUES (" + id + ", " + id + ", 'Stage " + key + "', 0, 0, 1, 1, 0, '0', 0, 0, 0, 0)");
            Site.Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, CPY_ID, ENTREF_ID, PLNSCT_ALLOWRATINGINDEC, PLNSCT_WEIGHTAGE, PLNSCT_MAXRATING) VALUES (" + id + ", " + id + ", 'Section " + key + "', 1, NULL, 1, 100, 5)");
            Site.Exec("INSERT INTO PRFM_ASMNTPAPERPARAM (ASTPPRPARM_ID, ASTPPRPARM_CODE, ASTPPRPARM_TITLE, ASTPPRPARM_DESCRIPTION, ASTPPRPARM_LINK, ENTREF_ID, ASTPPRPARM_WEIGHTAGE, CPY_ID, PLNSCT_ID, ASTPPRPARM_CORRECTCHOICE) VALUES (" + id + ", 'P1', 'Quality " + key + "', '', '', 0, 100, 1, " + id + ", '')");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, MODULE_ID, PLN_ID, PERIOD_ID, CPY_ID, ASMSCH_YEAR) VALUES (" + id + ", '" + key + "', 3, " + id + ", '1', 1, " + year + ")");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_DATESCHEDULED, ASMSCHDT_DATESCHEDULEDEND, ASMSCHDT_DATEUSERSCH, ASMSCHDT_DATESYSTEMSCH, ASMSCHDT_STATUS, CPY_ID, ASMSCHDT_SENDEMAIL) VALUES (" + id + ", " + id + ", " + id + ", '" + year + "-01-01', '" + year + "-12-31', '" + year + "-01-01', '" + year + "-01-01', 'Pending', 1, 0)");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHASESOR (SCHASR_ID, ASMSCHDT_ID, SCHASR_ASSESSORID, CPY_ID, SCHASR_ENTRYBYID) VALUES (" + id + ", " + id + ", 'UXT1', 1, 'UXT1')");
            try
            {
                Site site = Open("pem/AssessmentForm.aspx?id=" + id + "&M=2&S=0");
                site.PostBack(Link(site, "RadGrid3", "Add new record"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"));
                string row = Regex.Match(site.Html, @"(?<![\w$])[\w$]+RadGrid3\$\w+\$(?=TB_BRClc_ScoreMin)").Value;
                site.PostBack(Link(site, "RadGrid3", "Save"), P + "ddl_Plan", Shown(site, P + "ddl_Plan"),
                    row + "TB_BRClc_ScoreMin", "1", row + "TB_BRClc_ScoreMax", "100", row + "CB_IsIncrement", "on", row + "TB_BRClc_IncrPercentage", "10");
                Assert.Equal("Record Saved Successfully", Message(site));

                site = Open("pem/ScheduledEvaluations.aspx?M=2&S=2");
                site.PostBack(P + "btnRefresh", P + "ddlAssessmentForm", id.ToString(), P + "ddl_Year", year.ToString(), P + "Assessments", "rbMyAssessment");
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.PostBack("");
                site.PostBack(P + "btnSaveParam", Regex.Match(site.Html, "name=\"([^\"]+drpRating)\"").Groups[1].Value, "4");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Contains(">Submit</a>", site.Html);
                site.PostBack(P + "btnSubmit");
                Assert.Equal("Compensation recommendation has been generated", Message(site));
                Assert.Equal("Final", Scalar("SELECT ASMSTG_STATUS FROM PRFM_ASMNTSTAGE WHERE PLNSTG_ID = " + id));
                Assert.Equal("10.0000", Convert.ToString(Scalar("SELECT ACT_INCRRATE FROM PRFM_ACTION WHERE EMP_ID = '" + key + "'")));
                site = Open("pem/ParameterForm_BellCurve.aspx?M=2&S=3");
                Assert.Equal(key, Option(site, P + "ddl_Department", "(" + key + ") Dept " + key));

                Site employee = Open("Ess/MyAssessmentSearch.aspx?M=7&S=0", SignedIn(user));
                employee.PostBack(P + "ddlAssessmentForm", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString());
                employee.PostBack(P + "btnSearch", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString(), P + "ddlSatge", id.ToString());
                Assert.Contains("<td>Stage " + key + "</td>", employee.Html);
                employee.PostBack(Link(employee, "RadGrid1", "Assessment"));
                Assert.EndsWith("/Ess/MyAssessment.aspx", employee.Url.AbsolutePath);
                Assert.Contains("<td>Section " + key + "</td><td>100.0000</td><td>Very Good - (4)</td><td>80</td>", employee.Html);

                site = Open("pem/EmployeeAppraisalTracking.aspx?M=2&S=2");
                foreach (string chosen in new[] { year.ToString(), "0000" })
                {
                    site.PostBack(P + "SearchEmployee", P + "ddl_Form", id.ToString(), P + "ddl_Year", chosen);
                    Assert.Contains("<td>" + key + "</td><td>", site.Html);
                }
                site.Get("pem/" + WebUtility.HtmlDecode(Regex.Match(site.Html, @"lnkEdit[^>]*onclick=""[^""]*&quot;(HRAction\.aspx\?id=" + key + "[^&]*(?:&amp;[^&]*)*?)&quot;").Groups[1].Value));
                Assert.Contains("<td>" + key + "</td><td>10.0000</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ACTION_HIST WHERE ACT_ID IN (SELECT ACT_ID FROM PRFM_ACTION WHERE EMP_ID = '" + key + "')");
                Site.Exec("DELETE FROM PRFM_ACTION WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM PRFM_BRCalculation WHERE PLN_Id = " + id);
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + id + "'");
                Site.Exec("DELETE FROM PRFM_ASMNTPARAM WHERE ASTPPRPARM_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNTSECTION WHERE PLNSCT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNTSTAGE WHERE PLNSTG_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNT WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = " + id);
                foreach (string t in new[] { "PRFM_ASMNTSCHASESOR:SCHASR", "PRFM_ASMNTSCHDETAIL:ASMSCHDT", "PRFM_ASMNTSCHEDULE:ASMSCH", "PRFM_ASMNTPLANSTAGE:PLNSTG", "PRFM_ASMNTPLAN:PLN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = " + id);
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_BELLCURVEDEF WHERE DPT_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + key + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + user + "'");
            }
        }
    }
}
