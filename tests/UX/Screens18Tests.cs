using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The root screens HiringRequest to MyAssessment, at the URLs the menus and links give.</summary>
    public class Screens18Tests
    {
        const string Content = "ctl00$ContentPlaceHolder1$";

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        /// <summary>A session signed in, with the token the screens check (sys), as the left menu links give it.</summary>
        static Site SignedIn(out string token)
        {
            Site site = Site.SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            token = System.Text.RegularExpressions.Regex.Match(site.Html, "sys=([0-9a-zA-Z]+)").Groups[1].Value;
            return site;
        }

        static string Open(Site site, string path, string token)
        {
            string html = site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            Assert.True(!html.Contains("Server Error") && !html.Contains("Exception") && !html.Contains("<title>Error")
                && !site.Url.AbsolutePath.ToLower().Contains("/login/"), path + "\n" + html.Substring(0, Math.Min(3000, html.Length)));
            return html;
        }

        [Theory]
        [InlineData("rec/HiringRequest.aspx?M=1&S=1")]
        [InlineData("rec/HistoryCandidateActions.aspx?Action=Bulk&CndId=0&AppStatus=0&ReqId=0&Rating=0&Name=0")]
        [InlineData("Home/HomeIndex.aspx")]
        [InlineData("tnd/HRFeedBack.aspx?M=3&S=4")]
        [InlineData("Pers/HRMS_AUDIT.aspx?M=5&S=4")]
        [InlineData("rec/ImportPageCandidate1.aspx?M=1&S=2")]
        [InlineData("Atten/index.aspx?M=8&S=0")]
        [InlineData("InstallationParameter.aspx")]
        [InlineData("tnd/Institute.aspx?M=3&S=0")]
        [InlineData("InteractionLevalOnStage.aspx")]
        [InlineData("Ess/InternalPhoneDirectory.aspx?M=7&S=1")]
        [InlineData("rec/JobOffer.aspx?M=1&S=4")]
        [InlineData("JobOfferWithOutMenu.aspx?CNDID=918")]
        [InlineData("jp/index.aspx?M=0&S=0")]
        [InlineData("Pers/LeaveGroup.aspx?M=5&S=0")]
        [InlineData("Pers/ListPendingCandidates.aspx?M=5&S=1")]
        [InlineData("Pers/Location.aspx?M=5&S=0")]
        [InlineData("rec/ManageCandidate.aspx?refresh=0&M=1&S=2")]
        [InlineData("Atten/ManualAttendance.aspx?M=8&S=2")]
        [InlineData("rec/ManualDownloadCandidate.aspx?M=1&S=2")]
        [InlineData("ManualTimeSheet.aspx")]
        [InlineData("Pers/MaritalStatus.aspx?M=5&S=0")]
        [InlineData("Member.aspx?M=5&S=0")]
        [InlineData("ManualTimeSheet_Req_Action.aspx?ReqID=0&EmpActID=0")]
        [InlineData("Ess/ImplementTemplate.aspx?M=7&S=0")]
        public void Opens(string path)
        {
            // The candidate the job offer pop-up opens on, with the published request he applied to.
            Site.Exec("INSERT IGNORE INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, LOC_ID, REQ_STATUS, REQ_DATE, REQ_CLOSURE, REQ_EXP_JOINING) VALUES (918, 918, '0', '0', 7, '2026-12-01', '2027-12-31', '2026-12-31')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_EMAIL) VALUES (918, 918, 'UX Candidate', 'uxcand@example.com')");
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
            Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblMessage") ?? site.Text("lblMessage") ?? "");
        }

        [Theory]
        [InlineData("Pers/MaritalStatus.aspx?M=5&S=0", "MAT_CODE", "MAT_TITLE", "SYS_SETUP_MARITALSTATUS", "MAT_TITLE", null)]
        [InlineData("Pers/Location.aspx?M=5&S=0", "LOC_CODE", "LOC_TITLE", "SETUP_LOCATION", "LOC_ADDRESS", "1 Main Street")]
        [InlineData("Pers/LeaveGroup.aspx?M=5&S=0", "LVG_CODE", "LVG_TITLE", "SETUP_LEAVEGROUP", "LVG_TITLE", null)]
        [InlineData("tnd/Institute.aspx?M=3&S=0", "IST_CODE", "IST_NAME", "SETUP_INSTITUTE", "IST_EMAIL", "institute@example.com")]
        public void RecordAddedOnTheAddTab(string path, string codeField, string titleField, string table, string extraField, string extraValue)
        {
            string code = "U" + DateTime.Now.ToString("HHmmssf");
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + extraField, extraValue, Content + codeField, code, Content + titleField, "Title " + code);
            Assert.Equal("Title " + code, Scalar("SELECT " + titleField + " FROM " + table + " WHERE " + codeField + " = '" + code + "'"));
            Site.Exec("DELETE FROM " + table + " WHERE " + codeField + " = '" + code + "'");
        }

        [Fact]
        public void MaritalStatusRefusesAnEmptyTitle()
        {
            string code = "V" + DateTime.Now.ToString("HHmmssf");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Pers/MaritalStatus.aspx?M=5&S=0", token);
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + "MAT_CODE", code, Content + "MAT_TITLE", " ");
            Assert.Equal("Title cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SYS_SETUP_MARITALSTATUS WHERE MAT_CODE = '" + code + "'")));
        }

        [Fact]
        public void InstituteRefusesAnInvalidEmail()
        {
            string code = "W" + DateTime.Now.ToString("HHmmssf");
            string token;
            Site site = SignedIn(out token);
            Open(site, "tnd/Institute.aspx?M=3&S=0", token);
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + "IST_CODE", code, Content + "IST_NAME", "Institute " + code, Content + "IST_EMAIL", "not-an-email");
            Assert.Equal("Please Enter Valid Email", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_INSTITUTE WHERE IST_CODE = '" + code + "'")));
        }

        [Fact]
        public void MemberAddedToAnEmptyTeam()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_TEAMS (TEAM_ID, TEAM_CODE, TEAM_NAME, CPY_ID) VALUES ('UXTEAM18', 'UXTEAM18', 'UX team', 1)");
            Site.Exec("DELETE FROM SETUP_MEMBERS WHERE TEAM_ID = 'UXTEAM18'");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Member.aspx?ID=UXTEAM18&M=5&S=0", token);
            site.PostBack("SaveChanges", "ddlEmployee", "UXT1,UXT1");
            Assert.Equal("Record saved succussfully.", site.Text("lblMessage"));
            Assert.Equal("UXT1", Scalar("SELECT EMP_ID FROM SETUP_MEMBERS WHERE TEAM_ID = 'UXTEAM18'"));
        }

        [Theory]
        [InlineData("6", "Record Saved Successfully.", 1L)]
        [InlineData("0", "Please select Length", 0L)]
        public void InstallationParameterSavedForATableWithItsLength(string length, string message, long rows)
        {
            string prefix = "P" + DateTime.Now.ToString("HHmmssf");
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_TABLES (TABLENAME, TABLEDESCRIPTION) VALUES ('UX18_TABLE', 'UX test table')");
            Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE'");
            string token;
            Site site = SignedIn(out token);
            Open(site, "InstallationParameter.aspx", token);
            site.PostBack("ddlTableName", "ddlTableName", "UX18_TABLE");
            site.PostBack("btnSaveParameter", "ddlTableName", "UX18_TABLE", "ddlCodeLength", length, "txtPrefix", prefix, "chkAutoCode", "on");
            Assert.Equal(message, site.Text("lblMessage"));
            Assert.Equal(rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE' AND PREFIX = '" + prefix + "'")));
            Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE TABLENAME = 'UX18_TABLE'");
            Site.Exec("DELETE FROM SYS_SETUP_TABLES WHERE TABLENAME = 'UX18_TABLE'");
        }

        [Theory]
        [InlineData("on", "", "ViewReport.aspx?ReportName=newHRMSAuditLog&frmdate=12/01/2026&todate=12/13/2026")]
        [InlineData(null, "Employee Selection is Required !!", null)]
        public void AuditLogReportOpensForAllEmployeesOrASelectedOne(string all, string message, string report)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, "Pers/HRMS_AUDIT.aspx?M=5&S=4", token);
            site.PostBack("", Content + "btnView1", "btnView1", Content + "chk_All", all,
                Content + "rdp_Date$dateInput", "2026-12-01", Content + "toDate$dateInput", "2026-12-13");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            if (report != null) Assert.Contains(report, site.Html);
        }

        [Fact]
        public void PhoneDirectoryFindsAnEmployeeByCode()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_PHONE, EMP_EXT) VALUES ('UXPD18', 'UXPD18', 'Phone', 'Owner', '1', '555-0118', '118')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) SELECT 'UXPD18', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXPD18')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Ess/InternalPhoneDirectory.aspx?M=7&S=1", token);
            site.PostBack(Content + "btnSearch", Content + "txtEmpCode", "UXPD18");
            Assert.Contains("555-0118", site.Html);
        }

        [Fact]
        public void InteractionLevelOfAStageIsRequired()
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, "InteractionLevalOnStage.aspx?PLNSTG_ID=918", token);
            site.PostBack("btnSave", "ddlInterationLevel", "Please Select");
            Assert.Equal("Please Select Level Of Interacion", site.Text("lblMessage"));
        }

        [Fact]
        public void PendingCandidatesListed()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UXD18', 'UXD18', 'UX Department', 1)");
            Site.Exec("INSERT IGNORE INTO pending_candidates (ID, STATUS, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, department, approved, last_action) VALUES ('UXPC18', 'pending', 'UXPC18', 'Pending', 'Hire', 'UXD18', 0, 'Submitted')");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "Pers/ListPendingCandidates.aspx?M=5&S=1", token);
            Assert.Contains("UXPC18 Pending Hire UX Department Submitted", html);
        }

        [Fact]
        public void AssessmentOpensOnTheScheduledStageOfAnEmployee()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_JOINDATE) VALUES ('UXAS18', 'UXAS18', 'Assessed', 'Employee', '1', '2020-01-01')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) SELECT 'UXAS18', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXAS18')");
            Site.Exec("INSERT IGNORE INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID, PLN_ID, PLNSTG_CODE, PLNSTG_TITLE, PLNSTG_SORTORDER) VALUES (918, 918, 'UX918', 'Annual review', 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHEDULE (ASMSCH_ID, PLN_ID, ASMSCH_CANDIDATEID, ASMSCH_YEAR, PERIOD_ID) SELECT 918, 918, 'UXAS18', '2026', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID = 918)");
            Site.Exec("INSERT INTO PRFM_ASMNTSCHDETAIL (ASMSCH_ID, PLNSTG_ID) SELECT 918, 918 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCH_ID = 918)");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "Ess/MyAssessment.aspx?MU=PM&M=7&S=0&c=UXAS18&p=918&STGID=918&Year=2026&PeriodId=1", token);
            Assert.Equal("Assessed Employee", site.Text("ctl00_ContentPlaceHolder1_lblEmployee"));
            Assert.Equal("Pending", site.Text("ctl00_ContentPlaceHolder1_lblCurrentStatus"));
            Assert.Contains("Annual review", html);
        }

        [Fact]
        public void HomeShowsTheUserTheModuleLinksAndNewAnnouncements()
        {
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "Home/HomeIndex.aspx", token);
            Assert.Equal("HRMS", site.Text("lblProjectName"));
            Assert.Equal("Test User", site.Text("lblUser"));
            Assert.Matches("^ [0-9]+$", site.Text("LnkAnnouncement"));
            Assert.Contains("id=\"personnelLink\" href=\"/pers/PersonnelIndex.aspx?M=5&amp;S=0\"", html);
        }

        [Fact]
        public void AttendanceOfAnEmployeeListedForTheDatesAndExported()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXAT18', 'UXAT18', 'Attending', 'Employee', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) SELECT 'UXAT18', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXAT18')");
            Site.Exec("INSERT IGNORE INTO ATT_ATTENDANCE_SCHEDULE (ASS_ID, EMP_ID, CLP_ID, ATD_SCHEDULE_DATE, ATD_REMARKS, ATD_LATE_IN, LT_ID, ATD_DISASTER_TAG, ATD_LATEIN_ALLOWED, ATD_EARLYOUT_ALLOWED) VALUES (918018, 'UXAT18', 12, '2026-12-10', 'On site 918018', 0, '0', 0, 0, 0)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Atten/ManualAttendance.aspx?M=8&S=2", token);
            site.PostBack(Content + "rbAllEmployee", Content + "Team", "rbAllEmployee");
            site.PostBack(Content + "btnSearch", Content + "Team", "rbAllEmployee", Content + "lsbEmployee", "UXAT18",
                Content + "rdpFromDateSearch$dateInput", "2026-12-01", Content + "rdpToDateSearch$dateInput", "2026-12-13");
            Assert.Contains("On site 918018", site.Html);
            site.PostBack(Content + "btnCsvExport", Content + "Team", "rbAllEmployee", Content + "lsbEmployee", "UXAT18",
                Content + "rdpFromDateSearch$dateInput", "2026-12-01", Content + "rdpToDateSearch$dateInput", "2026-12-13");
            Assert.StartsWith("\"Employee\",\"Date\",", site.Html);
            Assert.Contains("\"2026-12-10\"", site.Html);
            Assert.Contains("\"On site 918018\"", site.Html);
        }

        [Theory]
        [InlineData("rec/HiringRequest.aspx?M=1&S=1", "", Content + "SaveChanges", "ctl00_ContentPlaceHolder1_lblMessage", "Job Position Can Not Be Empty")]
        [InlineData("rec/JobOffer.aspx?M=1&S=4", "", Content + "SaveChanges", "ctl00_ContentPlaceHolder1_lblMessage", "Request ID cannot be empty")]
        [InlineData("JobOfferWithOutMenu.aspx?CNDID=918", "SaveChanges", null, "lblMessage", "Request ID cannot be empty")]
        [InlineData("tnd/HRFeedBack.aspx?M=3&S=4", Content + "SaveTrainingFeedBack", null, "ctl00_ContentPlaceHolder1_lblMessage", "Institute is not selected in Course Calendar")]
        [InlineData("ManualTimeSheet.aspx", "", "SubmitAtten", "lblMessage", "Please Select at Least One Day to Submit")]
        public void SaveRefusedWithoutItsRequiredChoice(string path, string eventTarget, string button, string messageId, string message)
        {
            Site.Exec("INSERT IGNORE INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, LOC_ID, REQ_STATUS, REQ_DATE, REQ_CLOSURE, REQ_EXP_JOINING) VALUES (918, 918, '0', '0', 7, '2026-12-01', '2027-12-31', '2026-12-31')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_EMAIL) VALUES (918, 918, 'UX Candidate', 'uxcand@example.com')");
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
            site.PostBack(eventTarget, button, button);
            Assert.Equal(message, site.Text(messageId));
        }

        [Fact]
        public void RequestFormShowsTheFieldsOfItsTemplate()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('UXWF18', 1, 'UX request flow', 1, 1)");
            Site.Exec("INSERT IGNORE INTO WF_TEMPLATE (TMP_ID, TMP_NAME, TMP_TABLENAME, TMP_ACTIVE, WF_ID, TMP_TABLECREATED, TMP_REQUIRE_DETAIL_EXP, TMP_EVIDENCE_TAG, TMP_PRINT_TAG, CPY_ID) VALUES ('UXTMP18', 'UX request', 'UXTMP18_TABLE', 'Y', 'UXWF18', 0, 0, 0, 0, 1)");
            Site.Exec("DELETE FROM WF_TEMPLATE_FIELDS WHERE TMP_ID = 'UXTMP18'");
            Site.Exec("INSERT INTO WF_TEMPLATE_FIELDS (FLD_ID, FLD_CAPTION, TMP_ID, FTYP_ID, FELMNT_ID, FLD_ROWCOUNT, FLD_COLUMNCOUNT, FLD_REQUIRED, FLD_MULTISELECT, FLD_SELECTSIZE, FLD_SORTORDER, CPY_ID) VALUES " +
                "('UXF1', 'Reason', 'UXTMP18', '1', '2', 3, 40, 1, 0, 200, 1, 1), ('UXF2', 'Travel mode', 'UXTMP18', '1', '3', 0, 0, 0, 0, 0, 2, 1), ('UXF3', 'Start date', 'UXTMP18', '1', '5', 0, 0, 1, 0, 0, 3, 1)");
            Site.Exec("DELETE FROM WF_FIELD_VALUES WHERE FLD_ID = 'UXF2'");
            Site.Exec("INSERT INTO WF_FIELD_VALUES (TMP_ID, FLDVAL_ID, FLD_ID, FLDVAL_VALUE, FLDVAL_CAPTION, FLDVAL_DEFAULT, CPY_ID) VALUES ('UXTMP18', 1, 'UXF2', 'AIR', 'By air', 1, 1), ('UXTMP18', 2, 'UXF2', 'ROAD', 'By road', 0, 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Ess/MyWorkSpace.aspx?M=7&S=0", token);
            string html = Open(site, "Ess/ImplementTemplate.aspx?tmp_id=UXTMP18&ilink=0&M=7&S=5", token);
            Assert.Matches("<textarea[^>]*name=\"ctl00\\$ContentPlaceHolder1\\$TXA_REASON0\"", html);
            Assert.Matches("id=\"ctl00_ContentPlaceHolder1_RDB_TRAVEL_MODE1_0\"[^>]*value=\"AIR\"[^>]*checked|checked[^>]*id=\"ctl00_ContentPlaceHolder1_RDB_TRAVEL_MODE1_0\"", html);
            Assert.Contains("By road", html);
            Assert.Contains("id=\"ctl00_ContentPlaceHolder1_START_DATE", html);
        }

        [Theory]
        [InlineData("Agency 918", "Change is updated successfully")]
        [InlineData("", "Please Enter for Referred By")]
        public void CandidateInterviewHistoryRecordedWithItsReferrer(string referredBy, string message)
        {
            Site.Exec("INSERT IGNORE INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, LOC_ID, REQ_STATUS, REQ_DATE, REQ_CLOSURE, REQ_EXP_JOINING) VALUES (918, 918, '0', '0', 7, '2026-12-01', '2027-12-31', '2026-12-31')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_EMAIL) VALUES (918, 918, 'UX Candidate', 'uxcand@example.com')");
            Site.Exec("UPDATE RECT_CANDIDATE SET CND_REFERREDBY = NULL WHERE CND_ID = 918");
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/HistoryCandidateActions.aspx?Action=SingleOperation&CndId=918&AppStatus=0&ReqId=918&Rating=0&Jd=918&Name=UX", token);
            site.PostBack("btnSave", "chkHistory", "on", "txtReferredBy", referredBy, "rdp_TestDate$dateInput", "2026-12-01", "txtScore", "77",
                "rdp_InterviewDate$dateInput", "2026-12-05", "txtTechAreaExp", "Payroll", "txtSummary", "Strong");
            Assert.Equal(message, site.Text("lblMessage"));
            Assert.Equal(referredBy == "" ? (object)DBNull.Value : referredBy, Scalar("SELECT CND_REFERREDBY FROM RECT_CANDIDATE WHERE CND_ID = 918"));
        }

        [Fact]
        public void AttendanceCalendarOpensOnTheActivePeriodOfItsYear()
        {
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "Atten/index.aspx?M=8&S=0", token);
            Assert.Matches("ddlYear\"[^>]*>\\s*<option value=\"2026\" selected=\"selected\">", html);
            Assert.Matches("<option value=\"[0-9]+,1,[^\"]*\" selected=\"selected\">\\s*[A-Z][a-z]{2} 2026\\s*</option>", html);
        }
    }
}
