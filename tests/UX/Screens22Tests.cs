using System;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The pem/ (issue 22) and WF/, Setup/, Docs/, AdminFiles/ (issue 25) screens, through the served site
    // signed in behind the licence.
    public class Screens22Tests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        /// <summary>A signed-in session at the screen, with the user's token as the menus give it.</summary>
        static Site Open(string path)
        {
            Site site = Site.SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            string token = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            return site;
        }

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        static string Message(Site site) { return site.Text("ctl00_ContentPlaceHolder1_lblMessage"); }

        static string NewKey() { return "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(); }

        // The set-up lists at the menus' URLs: the Add New tab, code and title filled, saved as a row that the grid lists.
        [Theory]
        [InlineData("tnd/Competency.aspx?M=3&S=0", "CPT", "SETUP_COMPETENCY")]
        [InlineData("tnd/CourseCategory.aspx?M=3&S=0", "CSC", "SETUP_COURSECATEGORY")]
        [InlineData("jp/FunctionalArea.aspx?M=0&S=0", "FNA", "SETUP_FUNCTIONALAREA")]
        [InlineData("jp/jobtitle.aspx?M=0&S=0", "JBT", "SETUP_JOBTITLE")]
        [InlineData("Setup/SkillType.aspx?M=5&S=0", "STP", "SETUP_SKILLTYPE")]
        public void SetupScreen_AddsRecord(string path, string prefix, string table)
        {
            string code = NewKey();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code);
                Assert.Contains("saved", Message(site));
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                Assert.Contains("Title " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"); }
        }

        // A qualification grade needs its percentages; a qualification needs its level.
        [Theory]
        [InlineData("jp/QualificationGrade.aspx?M=0&S=0", "QLG", "SETUP_QUALIFICATIONGRADE", "QLG_MIN_PERCENT", "Min.%age can not be empty")]
        [InlineData("jp/Qualification.aspx?M=0&S=0", "QLF", "SETUP_QUALIFICATION", "QLL_ID", "Please select Qualification Level")]
        public void QualificationScreen_RequiredFieldRefused_ThenSaved(string path, string prefix, string table, string field, string refusal)
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SYS_SETUP_QUALIFICATIONLEVEL (QLL_ID, QLL_CODE, QLL_TITLE) VALUES ('" + code + "', '" + code + "', 'Level " + code + "')");
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, P + "QLG_MAX_PERCENT", "60");
                Assert.Equal(refusal, Message(site));
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, P + "QLG_MAX_PERCENT", "60", P + field, field == "QLL_ID" ? code : "40");
                Assert.Contains("saved", Message(site));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'");
                Site.Exec("DELETE FROM SYS_SETUP_QUALIFICATIONLEVEL WHERE QLL_ID = '" + code + "'");
            }
        }

        // A new work flow needs its title; saved, it goes on to its stages and the work flow listing shows it.
        [Fact]
        public void NewWorkFlow_TitleRequired_SavedGoesToStages_ListingShowsIt()
        {
            string key = NewKey();
            try
            {
                Site site = Open("WF/NewWorkFlow.aspx?M=6&S=0");
                string token = Regex.Match(site.Url.Query, "sys=([0-9a-f]{32})").Groups[1].Value;
                site.PostBack(P + "SaveChanges", P + "txtWFDesc", "Desc", P + "ddlNoOfStages", "2", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "1");
                Assert.Equal("Please enter Work Flow Title", Message(site));
                site.PostBack(P + "SaveChanges", P + "txtWFTitle", "WF " + key, P + "txtWFDesc", "Desc", P + "ddlNoOfStages", "2", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "1");
                string id = Convert.ToString(Scalar("SELECT WF_ID FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"));
                Assert.EndsWith("/WF/WorkFlowStages.aspx", site.Url.AbsolutePath);
                Assert.Contains("wfID=" + id, site.Url.Query);
                Assert.Equal("", Message(site));
                site.Get("WF/WorkFlowListing.aspx?M=6&S=0&sys=" + token);
                Assert.Contains("<td>WF " + key + "</td><td>Desc</td><td>2</td><td>Active</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"); }
        }

        // An alert needs a recipient group and the administrator's e-mail; saved, it keeps the chosen employee group as
        // its recipient (the grid's check box on one screen, the list on the other).
        [Theory]
        [InlineData("WF/AlertConfig.aspx?ALCID=0&M=6&S=2")]
        public void AlertConfiguration_RecipientAndEmailRequired_SavedWithGroupRecipient(string path)
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE) VALUES ('" + key + "', '" + key + "', 'Group " + key + "')");
            try
            {
                Site site = Open(path);
                string check = Regex.Match(site.Html, "name=\"([^\"]+GridRecipient\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                string[] form = { P + "txtTitle", "Alert " + key, P + "chkActive", "on", P + "txtMsg", "Message", P + "rdtStartDate$dateInput", "2026-12-01",
                    P + "rdtExpiryDate$dateInput", "2026-12-31", P + "ddlAlertOn", "4", P + "Period", "rdbDays", P + "txtDays", "3", P + "ddlDeliveryType", "Email",
                    P + "Recipient", "rdbGroupRecipient", P + "Implement", "rdbGroupImplement", P + "txtAdminEmail", "", "", "" };
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Please Select Recipient Group.", Message(site));
                form[form.Length - 2] = check != "" ? check : P + "lsbRecipient";
                form[form.Length - 1] = check != "" ? "on" : key;
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Please Enter Email", Message(site));
                form[form.Length - 3] = "hr@example.com";
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Record Saved Successfully.", Message(site));
                Assert.Equal("Recipient", Scalar("SELECT G.ALC_GROUP_FOR FROM SETUP_ALERT_CONFIG C JOIN SETUP_ALERT_CONFIG_GROUP G ON G.ALC_ID = C.ALC_ID WHERE C.ALC_TITLE = 'Alert " + key + "' AND G.EMPGRM_ID = '" + key + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_GROUP WHERE EMPGRM_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
            }
        }

        // Template access rights need a template; saved for a template group, the group is listed by the template group listing.
        [Fact]
        public void TemplateAccessRights_TemplateRequired_SavedGroupListed()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE, EMPGRP_GROUP_TYPE) VALUES ('" + key + "', '" + key + "', 'Group " + key + "', 'Templates')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 2, 'A', 5)");
            Site.Exec("INSERT INTO WF_TEMPLATE (TMP_ID, TMP_NAME, WF_ID) VALUES ('" + key + "', 'Template " + key + "', '" + key + "')");
            try
            {
                Site site = Open("WF/TemplateAccessRights.aspx?EMPGID=0&M=6&S=1");
                site.PostBack(P + "btnSave", P + "ddl_GroupType", key);
                Assert.Equal("Please select Templates.", Message(site));
                site.PostBack(P + "btnSave", P + "ddl_GroupType", key, P + "lsbTemplates", key);
                Assert.Equal("Record Saved Successfully.", Message(site));
                Assert.Equal(key, Scalar("SELECT TMP_ID FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + key + "'"));
                site.PostBack(P + "btnBack");
                site.PostBack(P + "btnSearch", P + "txtTitle", "", P + "ddlCode", "0", P + "ddlEmployee", "0");
                Assert.Contains("<td>" + key + "</td><td>Group " + key + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + key + "'");
                Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
            }
        }

        // A bell curve needs seven active employees in the department; with them, a band added in the grid's footer is stored.
        [Fact]
        public void BellCurveDefinition_NeedsSevenEmployees_AddsBand()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            for (int i = 1; i <= 7; i++)
                Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME" + (i == 7 ? ", EMP_DATELEAVE" : "") + ") VALUES ('" + key + i + "', '" + key + i + "', 'Bell'" + (i == 7 ? ", '2026-01-01'" : "") + ")");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_DEPARTMENT) SELECT EMP_ID, '" + key + "' FROM SETUP_EMPLOYEE WHERE EMP_ID LIKE '" + key + "%'");
            try
            {
                Site site = Open("pem/BellCurveDefinition.aspx?M=2&S=0");
                site.PostBack(P + "ddlDepartments", P + "ddlDepartments", key);
                Assert.StartsWith("Employee Count of this Department Doesn't Fulfill", Message(site));
                Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_DATELEAVE = NULL WHERE EMP_ID = '" + key + "7'");
                site.PostBack(P + "ddlDepartments", P + "ddlDepartments", key);
                site.PostBack("", P + "ddlDepartments", key);
                string footer = P + Regex.Match(site.Html, @"GridBellCurve\$ctl\d+\$(?=txtAddDesc)").Value;
                site.PostBack(footer + "lnkAddBellCurve", P + "ddlDepartments", key, footer + "txtAddDesc", "Top", footer + "txtAddMinValue", "80", footer + "txtAddMaxValue", "100", footer + "txtAddValue", "10");
                Assert.Equal("Record Saved Successfully", Message(site));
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

        // The bell curve report asks for a department with final assessments; previewed, its chart shows each score's share.
        [Fact]
        public void BellCurveReport_DepartmentRequired_ChartShowsScoreShares()
        {
            string key = NewKey();
            int id = new Random().Next(90000000, 99999990);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, DPT_ID, ASM_STATUS, SchLastAvg_Rating) VALUES (" + id + ", 'UXT1', '" + key + "', 'Final', 30), (" + (id + 1) + ", 'UXT1', '" + key + "', 'Final', 70)");
            try
            {
                Site site = Open("pem/ParameterForm_BellCurve.aspx?M=2&S=3");
                site.PostBack(P + "btn_preview");
                Assert.Equal("Please Select Department", Message(site));
                site.PostBack(P + "btn_preview", P + "ddl_Department", key);
                Assert.Contains("window.open('../pem/BellCurveChart.aspx?ID=" + key + "'", site.Html);
                site.Get("pem/BellCurveChart.aspx?ID=" + key);
                Assert.Contains("<td>0</td><td>30</td>", Regex.Replace(site.Html, @"\s+", ""));
                Assert.Contains("<td>0</td><td>70</td>", Regex.Replace(site.Html, @"\s+", ""));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNT WHERE DPT_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + key + "'");
            }
        }

        // The template field listing lists the fields of the chosen template with their element.
        [Fact]
        public void TemplateFieldListing_SearchByTemplate_ListsItsFields()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO WF_TEMPLATE (TMP_ID, TMP_NAME) VALUES ('" + key + "', 'Template " + key + "')");
            Site.Exec("INSERT INTO WF_TEMPLATE_FIELDS (FLD_ID, FLD_CAPTION, TMP_ID, FELMNT_ID, FLD_SORTORDER) VALUES ('" + key + "', 'Caption " + key + "', '" + key + "', '1', 1)");
            try
            {
                Site site = Open("WF/TemplateFieldListing.aspx?M=6&S=1");
                site.PostBack(P + "btnSearch", P + "ddlTemplate", key);
                Assert.Contains("<td>Caption " + key + "</td><td>Single Line TextBox</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM WF_TEMPLATE_FIELDS WHERE FLD_ID = '" + key + "'");
                Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_ID = '" + key + "'");
            }
        }

        // A work flow stage needs a status (action); with one, the stage is stored and listed with its sequence.
        [Fact]
        public void WorkFlowStages_StatusRequired_StageSavedAndListed()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SYS_SETUP_WF_ACTIONS (WAC_ID, WAC_TITLE) VALUES ('" + key + "', 'Submit')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 2, 'A', 1)");
            try
            {
                Site site = Open("WF/WorkFlowStages.aspx?M=6&S=0&wfID=" + key + "&maxStages=2&entity=1");
                string[] form = { P + "txtWFStageTitle", "Stage " + key, P + "txtWFStageDesc", "First", P + "ddlSequenceNo", "1", P + "ddlActor", "0" };
                site.PostBack(P + "SaveChanges", form);
                Assert.Equal("Please select status", Message(site));
                site.PostBack(P + "SaveChanges", form[0], form[1], form[2], form[3], form[4], form[5], form[6], form[7], P + "lsbWFActions", key);
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Contains("<td>1</td><td>Stage " + key + "</td><td>First</td>", site.Html);
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONS A JOIN SETUP_WF_STAGES S ON S.WSG_ID = A.WSG_ID WHERE S.WF_ID = '" + key + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID IN (SELECT WSG_ID FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "')");
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SYS_SETUP_WF_ACTIONS WHERE WAC_ID = '" + key + "'");
            }
        }

        // A work flow entity is assigned its work flow from the row's list; the assignment is stored and shown.
        [Fact]
        public void WorkFlowAssignments_EntityAssignedItsWorkFlow()
        {
            string key = NewKey();
            string entity = new Random().Next(900000, 999999).ToString();
            Site.Exec("INSERT INTO SYS_SETUP_WF_ENTITES (WFE_ID, WFE_TITLE) VALUES ('" + entity + "', 'Entity " + key + "')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 2, 'A', 1)");
            try
            {
                Site site = Open("WF/WorkFlowAssignments.aspx?M=6&S=0");
                string row = P + Regex.Match(site.Html, @"gvWFEntites\$ctl\d+\$(?=lnkEditWFEntites""[^\n]*)(?<=Entity " + key + @"</span>.*)").Value;
                site.PostBack(row + "lnkEditWFEntites");
                site.PostBack(row + "lnkUpdateWFEntites", row + "ddlWFTitle", key);
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(key, Scalar("SELECT WF_ID FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + entity + "'"));
                Assert.Contains(">Entity " + key + "</span></td><td><span id=\"", site.Html);
                Assert.Contains(">WF " + key + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + entity + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
            }
        }

        // The performance targets report hands the chosen year and status to the report viewer it opens.
        [Fact]
        public void PerformanceTargetsReport_PreviewOpensViewerForYearAndStatus()
        {
            Site site = Open("pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3");
            site.PostBack(P + "btn_preview", P + "ddlb_Year", "2010", P + "ddlb_status", "-1");
            Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=PerformanceTargets&EmpID=&Year=2010&Status=-1'", site.Html);
        }

        // The HR report filter (the Reports menu of pem/) hands the chosen report to the report viewer.
        [Fact]
        public void ReportSelectionCriteria_PreviewOpensViewerForTheReport()
        {
            Site site = Open("pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntPlan&sys=t");
            site.PostBack(P + "btn_preview");
            Assert.Contains("window.open('../home/ViewReport.aspx?ReportName=AsmntPlan'", site.Html);
        }

        // The form listing finds an assessment form by title, with its type and status in words.
        [Fact]
        public void AssessFormListing_SearchByTitle_ListsForm()
        {
            string key = NewKey();
            int id = new Random().Next(90000000, 99999999);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + id + ", 'Form " + key + "', 12, 1, '" + key + "')");
            try
            {
                Site site = Open("pem/AssessFormListing.aspx?M=2&S=0");
                site.PostBack(P + "btnSearch", P + "txtFormTitle", "form " + key.ToLower());
                Assert.Contains("<td>Form " + key + "</td><td>Yearly</td><td>Active</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id); }
        }

        // The evaluation summary report needs an assessment plan; with plan and year it opens the report viewer in the chosen mode.
        [Fact]
        public void EvaluationSummaryReport_PlanRequired_OpensViewerForYearAndMode()
        {
            string key = NewKey();
            int id = new Random().Next(90000000, 99999999);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + id + ", 'Form " + key + "', 12, 1, '" + key + "')");
            try
            {
                Site site = Open("pem/Assessment.aspx?M=2&S=0");
                string year = Regex.Match(site.Html, "ddl_Year\"[^>]*>\\s*<option[^>]*>[^<]*</option>\\s*<option value=\"(\\d+)\"").Groups[1].Value;
                site.PostBack(P + "btn_preview", P + "ddl_Year", year);
                Assert.Equal("Please Select Assessment Plan", Message(site));
                site.PostBack(P + "btn_preview", P + "ddl_AsmntPlan", id.ToString(), P + "ddl_Year", year, P + "Mode", "rdbDetail");
                Assert.Contains("window.open('../home/ViewReport.aspx?ReportName=rptEvalutionSummery&year=" + year + "&reportmode=1'", site.Html);
            }
            finally { Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id); }
        }

        // An assessment form opened from the listing is saved with the status chosen.
        [Fact]
        public void AssessmentForm_SavesPlanStatus()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE) VALUES (" + id + ", 'Form " + key + "', 12, 1, '" + key + "')");
            try
            {
                Site site = Open("pem/AssessmentForm.aspx?id=" + id + "&M=2&S=0");
                site.PostBack(P + "SaveChanges", P + "ddl_Plan", id.ToString(), P + "ddl_Status", "0");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal("0", Convert.ToString(Scalar("SELECT PLN_STATUS FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id)));
            }
            finally { Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id); }
        }

        // The HR action of an employee (from the appraisal tracking) opens with the action types; its search needs an assessment form.
        [Fact]
        public void HRAction_OpensForEmployee_SearchNeedsForm()
        {
            Site site = Open("pem/HRAction.aspx?id=UXT1&plnId=0&M=2&S=2");
            Assert.Contains("id=\"ctl00_contenttitle\">HR Action<", site.Html);
            Assert.Contains(">(INC) Increment<", Regex.Replace(site.Html, @"\s*\n\s*", ""));
            site.PostBack(P + "btnSearch", P + "ddl_Form", "0");
            Assert.Equal("Please Select Assessment Form", Message(site));
        }

        /// <summary>
        /// A scheduled evaluation as the form, plan stage and scheduling screens store it: form id with one stage,
        /// one section rated 1-5 with two parameters, the candidate key (an employee placed in the first period)
        /// scheduled for the year with its stage assessed by the assessor.
        /// </summary>
        static void Schedule(string key, int id, string assessor, int year)
        {
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_JOINDATE) VALUES ('" + key + "', '" + key + "', 'Cand', '" + key + "', '2020-01-01')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "', 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_ISPROBATIONARY, PLN_STATUS, PLN_CODE, PLN_EFFCTVEMONTHFR, MODULE_ID, CPY_ID) VALUES (" + id + ", 'Form " + key + "', 12, '1', '" + key + "', 1, 3, 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_TITLE, PLNSTG_DUEAFTER, PLNSTG_MINSCORE, PLNSTG_SORTORDER, CPY_ID, PLNSTG_ISINTERVIEW, PLNSTG_ISCOMMENTS, SUPLVL_ID, PLNSTG_REDO_TAG, PLNSTG_ISREVIEWER, PLNSTG_AVG_EXCLUDE_ZERO) VALUES (" + id + ", " + id + ", 'Stage " + key + "', 0, 0, 1, 1, 0, '0', 0, 0, 0, 0)");
            Site.Exec("INSERT INTO PRFM_ASMNTPLNSECTION (PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, CPY_ID, ENTREF_ID, PLNSCT_PRCNTRATING, PLNSCT_ALLOWRATINGINDEC, PLNSCT_WEIGHTAGE, PLNSCT_MAXRATING, PLNSCT_TNARATE_DECIMAL) VALUES (" + id + ", " + id + ", 'Section " + key + "', 1, NULL, NULL, 1, 100, 5, NULL)");
            Site.Exec("INSERT INTO PRFM_ASMNTPAPERPARAM (ASTPPRPARM_ID, ASTPPRPARM_CODE, ASTPPRPARM_TITLE, ASTPPRPARM_DESCRIPTION, ASTPPRPARM_LINK, ENTREF_ID, ASTPPRPARM_WEIGHTAGE, CPY_ID, PLNSCT_ID, ASTPPRPARM_CORRECTCHOICE) VALUES (" + id + ", 'P1', 'Quality " + key + "', '', '', 0, 50, 1, " + id + ", ''), (" + (id + 1) + ", 'P2', 'Speed " + key + "', '', '', 0, 50, 1, " + id + ", '')");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, ASMSCH_CANDIDATEID, MODULE_ID, PLN_ID, PERIOD_ID, CPY_ID, ASMSCH_YEAR) VALUES (" + id + ", '" + key + "', 3, " + id + ", '1', 1, " + year + ")");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCHDT_ID, ASMSCH_ID, PLNSTG_ID, ASMSCHDT_DATESCHEDULED, ASMSCHDT_DATESCHEDULEDEND, ASMSCHDT_DATEUSERSCH, ASMSCHDT_DATESYSTEMSCH, ASMSCHDT_STATUS, CPY_ID, ASMSCHDT_SENDEMAIL) VALUES (" + id + ", " + id + ", " + id + ", '" + year + "-12-01', '" + year + "-12-31', '" + year + "-12-01', '" + year + "-12-01', 'Pending', 1, 0)");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHASESOR (SCHASR_ID, ASMSCHDT_ID, SCHASR_ASSESSORID, CPY_ID, SCHASR_ENTRYBYID) VALUES (" + id + ", " + id + ", '" + assessor + "', 1, 'UXT1')");
        }

        static void Unschedule(string key, int id)
        {
            Site.Exec("DELETE FROM PRFM_ASMNTPARAM WHERE ASTPPRPARM_ID IN (" + id + ", " + (id + 1) + ")");
            Site.Exec("DELETE FROM PRFM_ASMNTSECTION WHERE PLNSCT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTSTAGE WHERE PLNSTG_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNT WHERE EMP_ID = '" + key + "'");
            Site.Exec("DELETE FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCHDT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = " + id);
            Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + id);
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
        }

        /// <summary>The scheduled evaluations of the form for this year (the user's own, or all where offered), searched.</summary>
        static Site Scheduled(int id, string which = "rbMyAssessment", int year = 0)
        {
            Site site = Open("pem/ScheduledEvaluations.aspx?M=2&S=2");
            site.PostBack(P + "btnRefresh", P + "ddlAssessmentForm", id.ToString(), P + "ddl_Year", (year == 0 ? DateTime.Now.Year : year).ToString(), P + "Assessments", which);
            return site;
        }

        // The assessor evaluates the candidate from the scheduled list: the chosen scale ratings are stored
        // as the parameters' scores with their percentage, the section shows their average, and the
        // performance form report opened from the evaluation shows the scores.
        [Fact]
        public void Evaluation_FromSchedule_SavesScoresAndSectionResult()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, "UXT1", DateTime.Now.Year);
            try
            {
                Site site = Scheduled(id);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                Assert.EndsWith("/pem/Evaluation.aspx", site.Url.AbsolutePath);
                Assert.Equal("Cand " + key, site.Text("ctl00_ContentPlaceHolder1_lblEmployee"));
                site.PostBack("");
                MatchCollection rating = Regex.Matches(site.Html, "name=\"([^\"]+drpRating)\"");
                site.PostBack(P + "btnSaveParam", rating[0].Groups[1].Value, "4", rating[1].Groups[1].Value, "2");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(id + ":4.0000:80.0000," + (id + 1) + ":2.0000:40.0000", Scalar("SELECT GROUP_CONCAT(CONCAT(ASTPPRPARM_ID, ':', ASMPRM_SCORE, ':', ASMPRM_PRCNTSCORE) ORDER BY ASTPPRPARM_ID) FROM PRFM_ASMNTPARAM WHERE ASTPPRPARM_ID IN (" + id + ", " + (id + 1) + ")"));
                Assert.Contains("<td>Section " + key + "</td><td>100.0000</td><td>3</td><td>60</td>", site.Html);
                site.PostBack(P + "btnViewHistory");
                Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=performanceform')", site.Html);
                site.Get("Home/ViewReport.aspx?ReportName=performanceform");
                Assert.Contains("<td>Quality " + key + "</td><td>4.0000</td><td>Very Good</td>", site.Html);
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
            Schedule(key, id, "UXT1", 2020);
            Site.Exec("UPDATE PRFM_ASMNTPLNSECTION SET ENTREF_ID = 1 WHERE PLNSCT_ID = " + id);
            Site.Exec("INSERT INTO SETUP_CALENDER_PERIOD (CLP_ID, CLP_DATESTART, CLP_DATEEND) VALUES (" + id + ", '2020-12-01', '2020-12-31')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_PERIOD = " + id + " WHERE EMP_ID = '" + key + "'");
            Site.Exec("INSERT INTO PRFM_OBJECTIVES (OBJT_ID, CPY_ID, EMP_ID, OBJT_YEAR, PLN_ID) VALUES (" + id + ", 1, '" + key + "', 2020, " + (ofForm ? id.ToString() : "NULL") + ")");
            Site.Exec("INSERT INTO PRFM_OBJTDETAIL (OBJTDT_ID, OBJT_ID, CPY_ID, OBJTDT_MILESTONE) VALUES (" + id + ", " + id + ", 1, 'Deliver " + key + "')");
            Site.Exec("INSERT INTO SYS_SYSTEMPARMS (SysPrm_Code, SysPrm_RefData) VALUES ('AllowDropDownInT&A', '" + dropDowns + "')");
            try
            {
                Site site = Scheduled(id, year: 2020);
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.PostBack(Regex.Match(site.Html, @"[\w$]+RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Select<)").Value);
                Assert.Contains("Deliver " + key, site.Html);
                site.PostBack(Regex.Match(site.Html, @"[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Edit<)").Value);
                string row = Regex.Match(site.Html, @"[\w$]+GridView1\$[\w$]+\$(?=" + field + ")").Value;
                site.PostBack(Regex.Match(site.Html, @"[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, row + field, "Met " + key);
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

        // A performance administrator who is not the stage's assessor is offered the assessor box from the list; the
        // remarks are required; the assessor changed to another employee of the user's access group is stored.
        [Fact]
        public void AssessorManagementBox_AdminChangesAssessor_RemarksRequired()
        {
            string key = NewKey();
            int id = new Random().Next(20000, 32000) * 2;
            Schedule(key, id, key + "A", DateTime.Now.Year);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, ACG_ID) VALUES ('" + key + "A', '" + key + "A', 'Assessor', '1'), ('" + key + "B', '" + key + "B', 'Assessor', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "B', 1)");
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE, EMPGRP_ADMIN_TAG, EMPGRP_GROUP_TYPE) VALUES ('" + key + "P', '" + key + "P', 'Performance admins', 1, 'Performance'), ('" + key + "G', '" + key + "G', 'General admins', 1, 'General')");
            Site.Exec("INSERT INTO SETUP_EMP_GROUP_DETAIL (EMPGRP_ID, EMPGRP_SEQ_NO, EMP_ID) VALUES ('" + key + "P', 1, 'UXT1'), ('" + key + "G', 1, 'UXT1')");
            try
            {
                Site site = Scheduled(id, "rbAllAssessment");
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.Get(Regex.Match(site.Html, @"window\.open\('\.\./(pem/AssessorManagementBox\.aspx[^']*)'").Groups[1].Value.Replace("\\u0026", "&"));
                Assert.Contains(key + " ).", site.Text("lblDescription"));
                site.PostBack("btnUpdateAssessor", "lsbEmployees", key + "B", "txtRemarks", "");
                Assert.Equal("Please enter the Remarks", site.Text("lblMessage"));
                site.PostBack("btnUpdateAssessor", "lsbEmployees", key + "B", "txtRemarks", "On leave");
                Assert.Equal("Assessor updated successfully", site.Text("lblMessage"));
                Assert.Equal(key + "B|On leave|" + key + "A", Scalar("SELECT CONCAT(SCHASR_ASSESSORID, '|', SCHASR_REMARKS, '|', SCHASR_OLD_ASSESSORID) FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID IN ('" + key + "P', '" + key + "G')");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID IN ('" + key + "P', '" + key + "G')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "B'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + key + "A', '" + key + "B')");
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
                Site site = Open("pem/AssessmentPaperParam.aspx?SectionId=" + id + "&Title=Section+" + key);
                Assert.Contains("<td>Quality " + key + "</td><td>50.0000</td>", site.Html);
                site.PostBack(Regex.Match(site.Html, @"RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)").Value);
                site.PostBack("");
                string insert = Regex.Match(site.Html, @"RadGrid1\$[^""]*\$(?=TB_AstPprParm_TITLE)").Value;
                site.PostBack(Regex.Match(site.Html, @"RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, insert + "TB_AstPprParm_TITLE", "Accuracy " + key, insert + "TB_AstPprParm_Weightage", "20");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                Assert.Equal("20.0000", Convert.ToString(Scalar("SELECT AstPprParm_Weightage FROM PRFM_ASMNTPAPERPARAM WHERE PLNSCT_ID = " + id + " AND AstPprParm_TITLE = 'Accuracy " + key + "' AND AstPprParm_Code LIKE '0%'")));
                site.PostBack("");
                site.PostBack(Regex.Match(site.Html, @"(?<=Accuracy " + key + @"</td>.*?)RadGrid1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Delete<)", RegexOptions.Singleline).Value);
                Assert.Equal("Record Deleted Successfully", site.Text("lblMessage"));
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
                site.PostBack(P + Regex.Match(site.Html, @"RadGrid1\$ctl\d+\$ctl\d+(?=&#39;,&#39;&#39;\)"">Evaluate<)").Value);
                site.Get("pem/DefineTargets_Popup.aspx");
                string year = DateTime.Now.Year.ToString();
                site.PostBack("btnSave", "ddlb_Employee1", "0", "ddlb_Year", year);
                Assert.Equal("Please select employee", site.Text("lblMessage"));
                site.PostBack("btnSave", "ddlb_Employee1", key, "ddlb_Year", year, "txt_Comments", "Targets " + key);
                Assert.Equal("Record saved Successfully.", site.Text("lblMessage"));
                string objective = Convert.ToString(Scalar("SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "' AND PLN_ID = " + id + " AND OBJT_YEAR = " + year + " AND OBJT_REMARKS = 'Targets " + key + "'"));
                site.PostBack(Regex.Match(site.Html, @"GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)").Value);
                site.PostBack("");
                string insert = Regex.Match(site.Html, @"GridView1\$[\w$]+\$(?=TB_ObjtDt_Milestone)").Value;
                site.PostBack(Regex.Match(site.Html, @"GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, insert + "TB_ObjtDt_Milestone", "Deliver " + key, insert + "TB_ObjtDt_Rating", "3");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                Assert.Equal("3.0000", Convert.ToString(Scalar("SELECT OBJTDT_RATING FROM PRFM_OBJTDETAIL WHERE OBJT_ID = " + objective + " AND OBJTDT_MILESTONE = 'Deliver " + key + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJT_ID IN (SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "')");
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "'");
                Unschedule(key, id);
            }
        }

        // The qualification level list (system levels) is assigned to no view: its view check names none, so every user
        // is sent to the validation message.
        [Fact]
        public void QualificationLevel_AssignedNoView_SendsToValidationMessage()
        {
            Site site = Open("Setup/QualificationLevel.aspx?M=5&S=0");
            Assert.EndsWith("/ValidationMessage.aspx", site.Url.AbsolutePath);
        }

        // Define & Mark Target (the menu's screen) refuses a rejection without its reason; it saves an employee's objective
        // for the year, outside any form, and a target added to it is stored under that objective.
        [Fact]
        public void DefineTargetsBlank_SavesObjectiveAndAddsTarget()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Target', '" + key + "', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "', 1)");
            try
            {
                Site site = Open("pem/DefineTargetsBlank.aspx?M=2&S=1");
                site.PostBack(P + "btnSave", P + "ddlb_Employee1", key, P + "ddlb_Year", "2024", P + "ddlb_status", "2", P + "txt_Comments", "");
                Assert.Equal("Please Enter Rejected Points Reason In Notes Area ", Message(site));
                site.PostBack(P + "btnSave", P + "ddlb_Employee1", key, P + "ddlb_Year", "2024", P + "ddlb_status", "0", P + "txt_Comments", "Targets " + key);
                Assert.Equal("Record saved Successfully.", Message(site));
                string objective = Convert.ToString(Scalar("SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "' AND PLN_ID IS NULL AND OBJT_YEAR = 2024 AND OBJT_REMARKS = 'Targets " + key + "'"));
                site.PostBack(Regex.Match(site.Html, @"[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Add new record<)").Value);
                site.PostBack("");
                string insert = Regex.Match(site.Html, @"[\w$]+GridView1\$[\w$]+\$(?=TB_ObjtDt_Milestone)").Value;
                site.PostBack(Regex.Match(site.Html, @"[\w$]+GridView1\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, insert + "TB_ObjtDt_Milestone", "Deliver " + key);
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PRFM_OBJTDETAIL WHERE OBJT_ID = " + objective + " AND OBJTDT_MILESTONE = 'Deliver " + key + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_OBJTDETAIL WHERE OBJT_ID IN (SELECT OBJT_ID FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "')");
                Site.Exec("DELETE FROM PRFM_OBJECTIVES WHERE EMP_ID = '" + key + "'");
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
            Schedule(key, id, "UXT1", 2023);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'HR Officer " + key + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "' WHERE EMP_ID = '" + key + "'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JD_ID) SELECT 'UXT1', COALESCE(MAX(PL_PERIOD), 0) + 1, '" + key + "' FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1'");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final')");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + id + ", " + id + ", " + id + ", 'Final', 4)");
            try
            {
                Site site = Open("pem/ProposeCompensation.aspx?M=2&S=2");
                site.PostBack(P + "btnSearch", P + "ddlb_AssessmentForm", id.ToString());
                Assert.Equal("Please! Select year.", Message(site));
                site.PostBack(P + "btnSearch", P + "ddlb_Year", "2023", P + "ddlb_AssessmentForm", id.ToString());
                Assert.Contains("<td>" + key + "</td><td>Cand</td><td>&nbsp;</td><td>HR Officer " + key + "</td><td>4.000</td>", site.Html);
                site.PostBack("");
                string action = Regex.Match(site.Html, @"name=""([\w$]+btnAction)""").Groups[1].Value;
                site.PostBack("", action + ".x", "1", action + ".y", "1");
                site.PostBack("");
                string row = Regex.Match(site.Html, @"[\w$]+\$(?=TB_ACT_COMMENTS)").Value;
                site.PostBack(Regex.Match(site.Html, @"[\w$]+grd_Employees\$[\w$]+(?=&#39;,&#39;&#39;\)"">Save<)").Value, row + "TB_ACT_COMMENTS", "Raise " + key, row + "TB_ACT_RATING", "4");
                Assert.Equal("Record Saved Successfully", Message(site));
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

        // The comment and summary pop-ups of a saved assessment stage (assessment, plan stage and assessor given) store
        // what the assessor writes for that stage.
        [Theory]
        [InlineData("pem/Comments.aspx", "txtComments", "SELECT ASMCMT_TITLE FROM PRFM_ASMNTCOMMENTS")]
        [InlineData("pem/Summary.aspx", "txtSummaryPosative", "SELECT ASMSUM_REMARKS FROM PRFM_ASMNTSUMMARY")]
        public void EvaluationPopup_SavesForTheStage(string path, string field, string select)
        {
            int id = new Random().Next(90000000, 99999999);
            string text = "Note " + NewKey();
            try
            {
                Site site = Open(path + "?a=" + id + "&s=" + id + "&as=UXT1");
                site.PostBack("btnSaveSummary", field, text);
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                Assert.Equal(text, Scalar(select + " WHERE ASM_ID = " + id + " AND PLNSTG_ID = " + id));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNTCOMMENTS WHERE ASM_ID = " + id);
                Site.Exec("DELETE FROM PRFM_ASMNTSUMMARY WHERE ASM_ID = " + id);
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
            Schedule(key, id, "UXT1", 2023);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + key + "', '" + key + "', 'Officer " + key + "')");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + key + "', '" + key + "', 'Dept " + key + "')");
            Site.Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + key + "', '" + key + "', 'Loc " + key + "')");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, SEC_CODE, SEC_TITLE) VALUES ('" + key + "', '" + key + "', 'Sec " + key + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE) VALUES ('" + key + "', '" + key + "', 'Grade " + key + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JD_ID = '" + key + "', PL_DEPARTMENT = '" + key + "', PL_LOCATION = '" + key + "', PL_DIVISION = '" + key + "', PL_GRADE = '" + key + "' WHERE EMP_ID = '" + key + "'");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR, ASM_STATUS, ASM_DATE) VALUES (" + id + ", '" + key + "', " + id + ", 2023, 'Final', '2023-12-01')");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, PLNSTG_ID, ASMSTG_STATUS, ASMSTG_SCORE) VALUES (" + id + ", " + id + ", " + id + ", 'Final', 4)");
            Site.Exec("INSERT INTO PRFM_ACTION (ACT_ID, ACT_CODE, ACT_DATE, ACT_YEAR, ACT_STATUS, MODULE_ID, EMP_ID, JD_ID, CPY_ID, DPT_ID, ASM_ID, ACT_REVJD_ID, ACT_REVCPY_ID, ACT_REVDPT_ID, ACTTYP_ID, GRD_ID, LOC_ID, ACT_REVLOC_ID, SEC_ID, ACT_REVSEC_ID, CLP_ID) VALUES (" + id + ", '" + key + "', '2023-12-15', 2023, 'Drafted', 3, '" + key + "', '" + key + "', 1, '" + key + "', " + id + ", '" + key + "', 1, '" + key + "', 1, '" + key + "', '" + key + "', '" + key + "', '" + key + "', '" + key + "', '1')");
            try
            {
                Site site = Open("pem/HRAction.aspx?id=" + key + "&plnId=" + id + "&M=2&S=2");
                site.PostBack(P + "btnSave", P + "ddlb_ActionType", "1", P + "txt_CurrGorssSal", "1000", P + "txt_IncrPrcnt", "10");
                Assert.Equal("Record Saved Successfully", Message(site));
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

        // The pages with no job of their own (an empty load) open at their URLs.
        [Theory]
        [InlineData("Docs/EmpEvidences/Documents.aspx")]
        [InlineData("Docs/JsonFile2/Dummy1.aspx")]
        [InlineData("AdminFiles/Admin/Reports/ChartGraph/ChartColorEmployee_Spec.aspx")]
        [InlineData("pem/PemDocuments/pemdoc.aspx")]
        public void EmptyPage_Opens(string path)
        {
            Site site = Open(path);
            Assert.EndsWith(path.Substring(path.LastIndexOf('/')), site.Url.AbsolutePath);
            Assert.Contains("<form", site.Html);
        }

        // The comment and summary pop-ups of an evaluation ask for the assessment to be saved first.
        [Theory]
        [InlineData("pem/Comments.aspx?M=2", "Please save 'Assessment'.")]
        [InlineData("pem/Summary.aspx?a=0", "Please save 'Assessment Stage'.")]
        public void EvaluationPopup_WithoutAssessment_AsksToSaveIt(string path, string message)
        {
            Site site = Open(path);
            Assert.Equal(message, site.Text("lblMessage"));
        }
    }
}
