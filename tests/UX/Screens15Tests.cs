using System;
using System.Data;
using System.Net;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The root screens AccessGroup to Contract, at the URLs the menus, redirects and pop-ups give.</summary>
    public class Screens15Tests
    {
        const string Content = "ctl00$ContentPlaceHolder1$";

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        /// <summary>A session signed in, with the token the screens check (sys), as the left menu links give it.</summary>
        static Site SignedIn(out string token)
        {
            Site site = Site.SignedIn();
            site.Get("rec/DashBoard.aspx?M=1&S=0");
            token = System.Text.RegularExpressions.Regex.Match(site.Html, "sys=([0-9a-zA-Z]+)").Groups[1].Value;
            return site;
        }

        static void Open(Site site, string path, string token)
        {
            string html = site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            Assert.True(!html.Contains("Server Error") && !html.Contains("Exception") && !site.Url.AbsolutePath.ToLower().EndsWith("login.aspx"),
                path + "\n" + html.Substring(0, Math.Min(3000, html.Length)));
        }

        [Theory]
        [InlineData("Pers/AccessGroup.aspx?M=5&S=1")]
        [InlineData("ActionHistory.aspx")]
        [InlineData("tnd/ActionOnRecommendation.aspx?M=1&S=1")]
        [InlineData("rec/AddSchedule.aspx?M=1&S=3&CNDID=1&SCHID=0")]
        [InlineData("WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2")]
        [InlineData("AlertDetailPopup.aspx")]
        [InlineData("Ess/AnnouncementUploadImages.aspx?AncId=1")]
        [InlineData("Reim/ApplyReim.aspx?ViewTag=1&EmpId=UXT1")]
        [InlineData("rec/AssesmentForm.aspx?M=1&S=3")]
        [InlineData("rec/AssesmentFormListing.aspx?M=1&S=3")]
        [InlineData("rec/AssesmentFormType.aspx?M=1&S=0")]
        [InlineData("assessmentcopyname.aspx")]
        [InlineData("rec/Assessor.aspx?M=1&S=0")]
        [InlineData("AttachDocument.aspx")]
        [InlineData("AttachEvidence.aspx")]
        [InlineData("Attendance.aspx")]
        [InlineData("Ess/AttendanceFlashbox.aspx?M=7&S=0")]
        [InlineData("Atten/AttendanceShifListing.aspx?ClickTag=0&M=8&S=0")]
        [InlineData("Atten/AttendanceShift.aspx?M=8&S=0")]
        [InlineData("rec/BusinessNature.aspx?M=1&S=0")]
        [InlineData("rec/CandidateAssessment.aspx?M=1&S=3")]
        [InlineData("rec/CandidateHistory.aspx?M=1&S=2")]
        [InlineData("CandidateMangement.aspx?M=1&S=2")]
        [InlineData("rec/CandidateParameterForm.aspx?M=1&S=5")]
        [InlineData("CandidateSearch.aspx?M=1&S=2")]
        [InlineData("Ess/CerateriaForm.aspx?M=7&S=5")]
        [InlineData("login/ChangePassword.aspx")]
        [InlineData("Pers/City.aspx?M=5&S=0")]
        [InlineData("rec/Contract.aspx?M=1&S=4")]
        public void Opens(string path)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
        }

        /// <summary>The set-up screens: a code and title entered on the add tab are stored in the screen's table.</summary>
        [Theory]
        [InlineData("Pers/City.aspx?M=5&S=0", "SETUP_CITY", "CTY_CODE", "CTY_TITLE", null, "Record saved succussfully.")]
        [InlineData("Pers/AccessGroup.aspx?M=5&S=1", "SETUP_ACCESSGROUP", "ACG_CODE", "ACG_TITLE", null, "Record saved succussfully.")]
        [InlineData("rec/BusinessNature.aspx?M=1&S=0", "SETUP_BUSINESSNATURE", "BSN_CODE", "BSN_TITLE", null, "Record saved Successfully.")]
        [InlineData("rec/AssesmentFormType.aspx?M=1&S=0", "SETUP_ASSESMENTFORMTYPE", "ASF_TYPE_CODE", "ASF_TYPE_TITLE", "ASF_TYPE_NATURE", "Record saved Successfully.")]
        [InlineData("rec/Assessor.aspx?M=1&S=0", "SETUP_ASSESSOR", "ASR_CODE", "ASR_TITLE", null, "Record saved Successfully.")]
        public void AddedOnTheAddTab(string path, string table, string codeField, string titleField, string natureField, string message)
        {
            string code = "U" + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + codeField, code, Content + titleField, "Title " + code, Content + (natureField ?? "x"), "Nature");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal("Title " + code, Scalar("SELECT " + titleField + " FROM " + table + " WHERE " + codeField + " = '" + code + "'"));
            Site.Exec("DELETE FROM " + table + " WHERE " + codeField + " = '" + code + "'");
        }

        [Fact]
        public void CityRefusesMarkupInTheTitle()
        {
            string code = "V" + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Pers/City.aspx?M=5&S=0", token);
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + "CTY_CODE", code, Content + "CTY_TITLE", "a > b");
            Assert.Equal("Invalid Characters are not allowed.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_CITY WHERE CTY_CODE = '" + code + "'")));
        }

        [Fact]
        public void ChangePasswordRefusesAWrongCurrentPassword()
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, "login/ChangePassword.aspx", token);
            site.PostBack("btnSubmit", "txtCrurrentPsw", "wrong", "txtNewPsw", "other1", "txtRetypePsw", "other1", "btnSubmit", "Submit");
            Assert.Equal("Please enter correct current password", site.Text("lblMessage"));
        }

        /// <summary>A shift saved on the shift screen is found by its description on the shift listing.</summary>
        [Fact]
        public void ShiftSavedAndFoundOnTheListing()
        {
            string description = "S" + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Atten/AttendanceShift.aspx?M=8&S=0", token);
            site.PostBack(Content + "btnSave", Content + "txt_description", description, Content + "txt_offdays", "2", Content + "chk_saterday", "on",
                Content + "chk_sunday", "on", Content + "rtp_TimeStart$dateInput", "09:00", Content + "rtp_TimeEnd$dateInput", "17:00", Content + "txt_WorkingHours", "8");
            Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Open(site, "Atten/AttendanceShifListing.aspx?ClickTag=0&M=8&S=0", token);
            site.PostBack(Content + "btnSearch", Content + "txt_Description", description, Content + "rdb_Both", "rdb_Both");
            Assert.Contains(description, site.Html);
            Site.Exec("DELETE FROM ATT_SHIFT WHERE ATS_SHORT_DESC = '" + description + "'");
        }

        [Theory]
        [InlineData("", "2", "Please Enter Description")]
        [InlineData("x", "1", "OFF Days must match the selected days")]
        public void ShiftRefusedWithout(string description, string offDays, string message)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, "Atten/AttendanceShift.aspx?M=8&S=0", token);
            site.PostBack(Content + "btnSave", Content + "txt_description", description, Content + "txt_offdays", offDays, Content + "chk_saterday", "on", Content + "chk_sunday", "on");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
        }

        /// <summary>An evaluation form saved on the evaluation form screen is listed by its type on the evaluation form listing.</summary>
        [Fact]
        public void EvaluationFormSavedAndListedByType()
        {
            string title = "F" + DateTime.Now.ToString("HHmmssff"), type = "UXT" + title;
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('915', 'Good')");
            Site.Exec("INSERT INTO SETUP_ASSESMENTFORMTYPE (ASF_TYPE_ID, ASF_TYPE_CODE, ASF_TYPE_TITLE, CPY_ID) VALUES ('" + type + "', '" + title + "', 'Interview " + title + "', 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/AssesmentForm.aspx?M=1&S=3", token);
            site.PostBack(Content + "SaveChangesEvaluation", Content + "ASF_TITLE", title, Content + "ASF_TYPE_ID", type, Content + "ASF_STATUS", "0", Content + "ASF_THRESHOLD_POINT", "915");
            Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Open(site, "rec/AssesmentFormListing.aspx?M=1&S=3", token);
            site.PostBack(Content + "SearchEvaluation", Content + "ddlAssessmentFormType", type);
            Assert.Contains(title, site.Html);
            Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_TYPE_ID = '" + type + "'");
            Site.Exec("DELETE FROM SETUP_ASSESMENTFORMTYPE WHERE ASF_TYPE_ID = '" + type + "'");
        }

        [Fact]
        public void EvaluationFormRefusedWithoutType()
        {
            string title = "G" + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/AssesmentForm.aspx?M=1&S=3", token);
            site.PostBack(Content + "SaveChangesEvaluation", Content + "ASF_TITLE", title, Content + "ASF_STATUS", "0");
            Assert.Equal("Please Select Evaluation Type.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_ASSESMENTFORM WHERE ASF_TITLE = '" + title + "'")));
        }

        /// <summary>The alert listing shows the alerts whose title holds the text searched, with their delivery named.</summary>
        [Fact]
        public void AlertListedByTitle()
        {
            string id = "A" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO SETUP_ALERT_CONFIG (ALC_ID, ALC_TITLE, ALC_DELIVERY_TYPE, ALC_ON_ENTITY, ALC_START_DATE, ALC_EXPIRY_DATE, CPY_ID) VALUES ('" + id + "', 'Passport expiry " + id + "', 'E', '1', '2026-01-01', '2026-12-31', 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2", token);
            site.PostBack(Content + "btnSearch", Content + "txtTitle", id);
            Assert.Matches("Passport expiry " + id + "</td><td>Email", site.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
            Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_ID = '" + id + "'");
        }

        /// <summary>An assessment plan copied under a new title (the copy pop-up), then the plan opened by the script it writes.</summary>
        [Fact]
        public void AssessmentPlanCopiedUnderANewTitle()
        {
            string title = "Copy " + DateTime.Now.ToString("HHmmssff");
            Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = 91501");
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_TITLE, PLN_CODE, PLN_STATUS, CPY_ID, MODULE_ID) VALUES (91501, 'Annual plan', '9150', 'Active', 1, 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "assessmentcopyname.aspx?id=91501", token);
            site.PostBack("btnCopy", "txtAssessmentForm", "");
            Assert.Equal("Please Enter Title", site.Text("lblMessage"));
            site.PostBack("btnCopy", "txtAssessmentForm", title);
            object id = Scalar("SELECT PLN_ID FROM PRFM_ASMNTPLAN WHERE PLN_TITLE = '" + title + "'");
            Assert.NotNull(id);
            Assert.Contains("redirectAssessment(" + id + ")", site.Html);
            Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = 91501 OR PLN_TITLE = '" + title + "'");
        }

        /// <summary>The candidate history search lists the history candidates who applied in the period chosen.</summary>
        [Fact]
        public void CandidateHistoryListsTodaysApplicants()
        {
            string id = "C" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CND_IS_HISTORY, CPY_ID) VALUES ('" + id + "', 'Zara', '" + id + "', CURDATE(), 3, 1, 1)");
            Site.Exec("INSERT INTO RECT_CANDIDATESTATUSHISTORY (CND_ID, CND_SEQUENCENO, CND_HISCURRENT, CPY_ID) VALUES ('" + id + "', 1, '3', 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/CandidateHistory.aspx?M=1&S=2", token);
            site.PostBack(Content + "btnSearch", Content + "ddlApplyDate", "Today");
            Assert.Contains("Zara  " + id, site.Html);
            site.PostBack(Content + "btnSearch", Content + "ddlApplyDate", "Yesterday");
            Assert.DoesNotContain("Zara  " + id, site.Html);
            Site.Exec("DELETE FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = '" + id + "'");
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'");
        }

        /// <summary>The candidate search lists the candidates found by name and application state, with the state named.</summary>
        [Theory]
        [InlineData("3", true)]
        [InlineData("4", false)]
        public void CandidatesFoundByNameAndState(string state, bool found)
        {
            string id = "M" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Omar" + id + "', 'Ali', CURDATE(), 3, 0, 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "CandidateMangement.aspx?M=1&S=2", token);
            site.PostBack(Content + "btnSearch", Content + "ddlApplyDate", "Today", Content + "txtCanName", "Omar" + id, Content + "ddlApplicationState", state);
            Assert.Equal(found, site.Html.Contains("Omar" + id + "  Ali"));
            if (found) Assert.Contains("Short listed", site.Html);
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'");
        }

        /// <summary>The action history pop-up lists the actions taken on a request, with the action named.</summary>
        [Fact]
        public void ActionHistoryListsTheActionsOfARequest()
        {
            Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = 91515");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION_DATETIME, REQ_COMMENTS, REQ_ACTION, CPY_ID) VALUES (91515, 1, 'uxtester', NOW(), 'fine by me', 3, 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "ActionHistory.aspx?id=91515", token);
            Assert.Contains("<td>Approved</td><td>uxtester</td>", site.Html);
            Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = 91515");
        }

        /// <summary>The candidate listing report form opens the report with the criteria entered.</summary>
        [Fact]
        public void CandidateListingReportOpenedWithTheCriteria()
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/CandidateParameterForm.aspx?M=1&S=5", token);
            site.PostBack(Content + "btnView", Content + "txtRequestNo", "12");
            Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=rptcandidatelisting&deptID=&cityID=&jdID=&expectedDate=&requestStatus=&requestNO=12')", site.Html);
        }

        /// <summary>A reimbursement added on the footer row of the employee's reimbursements needs its type.</summary>
        [Fact]
        public void ReimbursementRefusedWithoutType()
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, "Reim/ApplyReim.aspx?ViewTag=1&EmpId=UXT1&EmpCode=UXT1", token);
            site.PostBack(System.Text.RegularExpressions.Regex.Match(site.Html, @"RadGridQaul\$ctl\d+\$lnkAddNew").Value);
            Assert.Equal("Please Select Type", site.Text("lblMessage"));
        }

        /// <summary>The self-service criteria form opens the personal information report for the employees chosen (none: all its list gives).</summary>
        [Fact]
        public void CriteriaFormOpensThePersonalInfoReport()
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, "Ess/CerateriaForm.aspx?M=7&S=5", token);
            site.PostBack(Content + "btnSearch");
            Assert.Contains("window.open('../home/ViewReport.aspx?ReportName=rptpersonalinfo&sys='", site.Html);
        }
            /// <summary>The attach pop-ups of the objectives and the assessment parameters: a file chosen is stored with its row, opened again and detached.</summary>
        [Theory]
        [InlineData("AttachDocument.aspx?ID=91502", "btnOpenAttach", "btnRemoveAttach", "SELECT DOC_NAME FROM PRFM_ObjtDetail WHERE OBJTDT_ID = 91502")]
        [InlineData("AttachEvidence.aspx?PPID=91502", "rptEvidence$ctl00$lnkOpen", "rptEvidence$ctl00$lnkRemove", "SELECT DOC_NAME FROM PRFM_ASMNTEVIDENCE WHERE ASTPPRPARM_ID = 91502")]
        public void DocumentAttachedOpenedAndDetached(string path, string openButton, string removeButton, string nameSql)
        {
            string name = "D" + DateTime.Now.ToString("HHmmssff") + ".txt";
            Site.Exec("DELETE FROM PRFM_ASMNTEVIDENCE WHERE ASTPPRPARM_ID = 91502");
            Site.Exec("DELETE FROM PRFM_ObjtDetail WHERE OBJTDT_ID = 91502");
            Site.Exec("INSERT INTO PRFM_ObjtDetail (OBJTDT_ID, OBJT_ID, CPY_ID, OBJTDT_MILESTONE) VALUES (91502, 91502, 1, 'Milestone')");
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
            site.PostFile("btnUpload", "fuDoc", name, "text of " + name);
            Assert.Equal("Document Attached Successfully", site.Text("lblMessage"));
            Assert.Equal(name, Scalar(nameSql));
            site.PostBack(openButton);
            Assert.StartsWith("text of " + name, site.Html);
            Open(site, path, token);
            site.PostBack(removeButton);
            Assert.Equal("Document Detached Successfully", site.Text("lblMessage"));
            Assert.True(string.IsNullOrEmpty(Convert.ToString(Scalar(nameSql))));
            Site.Exec("DELETE FROM PRFM_ObjtDetail WHERE OBJTDT_ID = 91502");
        }

        /// <summary>An announcement's image is stored under the announcement's id, where the site serves it, and the pop-up closes.</summary>
        [Fact]
        public void AnnouncementImageStoredAndServed()
        {
            string content = "image " + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Ess/AnnouncementUploadImages.aspx?AncId=91501", token);
            site.PostFile("btnUpload", "fuDoc", "poster.png", content);
            Assert.Contains("Windowclose();", site.Html);
            Assert.Equal(content, site.Get("Docs/AnncImages/91501_1.png"));
        }

        [Theory]
        [InlineData("Ess/AnnouncementUploadImages.aspx?AncId=91501", "poster.exe", "This Extension file is not allowed")]
        [InlineData("AttachDocument.aspx?ID=91502", "", "Please Select Document.")]
        [InlineData("AttachEvidence.aspx?PPID=91502", "notes.exe", "This Extension file is not allowed")]
        public void UploadRefused(string path, string fileName, string message)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
            site.PostFile("btnUpload", "fuDoc", fileName, "x");
            Assert.Equal(message, site.Text("lblMessage"));
        }
            /// <summary>An assessor employee (placed, of the signed-in access group) and a finalized evaluation form with one question rated up to 5.</summary>
        static void AssessorAndForm()
        {
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'ASR915'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ASR915'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID) VALUES ('ASR915', 'ASR915', 'Asad', 'Assessor', 'asr915', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('ASR915', '1')");
            Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = 'UX15F'");
            Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = 'UX15F'");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS, CPY_ID) VALUES ('UX15F', 'Panel interview', 1, 1)");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING, CPY_ID) VALUES ('UX15F', 1, 'General', 'Communication', 5, 4, 1)");
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('4', 'Very good')");
        }

        /// <summary>A candidate's interview scheduled with an assessor and a form (then its title edited), and assessed on that schedule: ratings, score and recommendation stored.</summary>
        [Fact]
        public void CandidateScheduledAndAssessed()
        {
            string candidate = "S" + DateTime.Now.ToString("HHmmssff");
            AssessorAndForm();
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CPY_ID) VALUES ('" + candidate + "', 'Nadia', 'Khan', CURDATE(), 3, 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/AddSchedule.aspx?M=1&S=3&CNDID=" + candidate + "&SCHID=0", token);
            site.PostBack("SaveSchedule", "txtSchTitle", "First interview", "ScheduleOn$dateInput", "2026-12-20 10:30", "Assessor", "ASR915", "ddl_AssesmentForm", "UX15F");
            object schedule = Scalar("SELECT SCH_ID FROM RECT_SCHEDULING WHERE CND_ID = '" + candidate + "' AND ASR_ID = 'ASR915' AND ASF_ID = 'UX15F' AND SCH_ON = '2026-12-20 10:30:00'");
            Assert.NotNull(schedule);
            Open(site, "rec/AddSchedule.aspx?M=1&S=3&CNDID=" + candidate + "&SCHID=" + schedule, token);
            Assert.Contains("value=\"First interview\"", site.Html);
            site.PostBack("SaveSchedule", "txtSchTitle", "Second interview");
            Assert.Equal("Second interview", Scalar("SELECT SCH_TITLE FROM RECT_SCHEDULING WHERE SCH_ID = " + schedule));

            Open(site, "rec/CandidateAssessment.aspx?M=1&S=3&CNDID=" + candidate + "&ASRID=ASR915&ASFID=UX15F&SCHID=" + schedule, token);
            Assert.Equal("Candidate: Nadia", site.Text("lbl_Candidate"));
            site.PostBack("rpt_CandidateAssessment$ctl00$dll_AssessRating", "rpt_CandidateAssessment$ctl00$dll_AssessRating", "4");
            Assert.Equal("Rating  :  Very good", site.Text("lbl_Rating"));
            site.PostBack("btn_Save", "btn_Save", "Save", "rdblistRecommendation", "1", "txtOtherComments", "Clear speaker");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            Assert.Equal(4, Convert.ToInt32(Scalar("SELECT ASC_RATING FROM RECT_ASSESSMENTCANDIDATE WHERE ASF_ID = 'UX15F' AND SCH_ID = " + schedule)));
            Assert.Equal("4 1 Clear speaker", Scalar("SELECT CONCAT(ASM_RATING, ' ', ASM_RECOMMENDATION, ' ', ASM_OTHERCOMMENTS) FROM RECT_ASMNT_STATUS WHERE SCH_ID = " + schedule));
            Site.Exec("DELETE FROM RECT_ASMNT_STATUS WHERE SCH_ID = " + schedule);
            Site.Exec("DELETE FROM RECT_ASSESSMENTCANDIDATE WHERE SCH_ID = " + schedule);
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE CND_ID = '" + candidate + "'");
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + candidate + "'");
        }

        [Fact]
        public void AssessmentRefusedWithoutRecommendation()
        {
            AssessorAndForm();
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE SCH_ID = 91515");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CPY_ID) VALUES ('UX15C', 'Rami', CURDATE(), 3, 1)");
            Site.Exec("INSERT INTO RECT_SCHEDULING (SCH_ID, CND_ID, SCH_ON, ASR_ID, ASF_ID, SCH_TITLE) VALUES (91515, 'UX15C', '2026-12-20 10:30', 'ASR915', 'UX15F', 'Interview')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/CandidateAssessment.aspx?M=1&S=3&CNDID=UX15C&ASRID=ASR915&ASFID=UX15F&SCHID=91515", token);
            site.PostBack("rpt_CandidateAssessment$ctl00$dll_AssessRating", "rpt_CandidateAssessment$ctl00$dll_AssessRating", "4");
            site.PostBack("btn_Save", "btn_Save", "Save");
            Assert.Equal("Please Select Recommendation", site.Text("lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_ASMNT_STATUS WHERE SCH_ID = 91515")));
            Site.Exec("DELETE FROM RECT_ASSESSMENTCANDIDATE WHERE SCH_ID = 91515");
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE SCH_ID = 91515");
        }
            /// <summary>A training recommendation at stage 1 of a two-stage work flow whose stage offers approve and reject, submitted by the test user.</summary>
        static void Recommendation()
        {
            Site.Exec("DELETE FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501");
            Site.Exec("DELETE FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID = 91501");
            Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = 'UX15WF'");
            Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = 'UX15WF'");
            Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID = 'UX15WS'");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID, WF_EMAILINTIMATION) VALUES ('UX15WF', 'Recommendation flow', 2, 'A', 1, 0)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS) VALUES ('UX15WS', 'UX15WF', 1, 'Review', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID) VALUES ('UX15WS', '4'), ('UX15WS', '2')");
            Site.Exec("INSERT INTO TND_RECOMMENDATION (RCOM_ID, RCOM_DESCRIPTION, RCOM_PRIORITY, RCOM_REQUEST_DATE, RCOM_CURRENT_STAGE, RCOM_LAST_ACTION, RCOM_CLOSE, RCOM_CANCEL, WF_ID, CPY_ID, EMP_ID) VALUES (91501, 'Excel course', 'High', '2026-12-01', 1, 'Submit', 0, 0, 'UX15WF', 1, 'UXT1')");
            Site.Exec("INSERT INTO TND_RECOMMENDATION_HISTORY (RCOM_ID, SEQ_NO, RCOM_ACTION_BY, RCOM_ACTION_DATE, RCOM_COMMENTS, RCOM_ACTION) VALUES (91501, 1, 'uxtester', '2026-12-01', 'please', 'Submit')");
        }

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
            Open(site, RecommendationPath, token);
            Assert.Equal("Excel course", site.Text("lblDesc"));
            site.PostBack(button, button, "Submit", "ddlAction", action, "txtComment", "Noted for Q1");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            Assert.Equal(stored, Scalar("SELECT CONCAT(RCOM_CURRENT_STAGE, ' ', RCOM_LAST_ACTION, ' ', RCOM_CANCEL) FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501"));
            Assert.Contains(listed, site.Html);
            Assert.Contains("<td>Noted for Q1</td>", site.Html);
            Site.Exec("DELETE FROM TND_RECOMMENDATION_HISTORY WHERE RCOM_ID = 91501");
            Site.Exec("DELETE FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501");
        }

        [Theory]
        [InlineData("0", "Approved", "Please Select Action")]
        [InlineData("4", "", "Please Enter Comments.")]
        public void RecommendationActionRefusedWithout(string action, string comment, string message)
        {
            Recommendation();
            string token;
            Site site = SignedIn(out token);
            Open(site, RecommendationPath, token);
            site.PostBack("btnSubmitRequest", "btnSubmitRequest", "Submit", "ddlAction", action, "txtComment", comment);
            Assert.Equal(message, site.Text("lblMessage"));
            Assert.Equal("1 Submit", Scalar("SELECT CONCAT(RCOM_CURRENT_STAGE, ' ', RCOM_LAST_ACTION) FROM TND_RECOMMENDATION WHERE RCOM_ID = 91501"));
        }
            /// <summary>The attendance flash box of the signed-in employee: the month chosen summarised (late days, average hours) and each day of it listed.</summary>
        [Fact]
        public void AttendanceFlashboxSummarisesTheMonthChosen()
        {
            Site.Exec("DELETE FROM ATT_SHIFT WHERE ATS_ID = 'UX15SH'");
            Site.Exec("INSERT INTO ATT_SHIFT (ATS_ID, ATS_SHORT_DESC, ATS_NONWORKING) VALUES ('UX15SH', 'Day shift', 0)");
            Site.Exec("DELETE FROM ATT_ATTENDANCE_SCHEDULE WHERE ASS_ID IN (91501, 91502)");
            Site.Exec("INSERT INTO ATT_ATTENDANCE_SCHEDULE (ASS_ID, EMP_ID, CLP_ID, ATS_ID, ATD_SCHEDULE_DATE, ATD_ACTUAL_ARRIVAL_TIME, ATD_ACTUAL_DEPARTURE_TIME, ATD_WORKED_HOURS, ATD_LATE_IN, ATD_LATE_MINUTES, ATD_STATUS, ATD_REMARKS) VALUES " +
                "(91501, 'UXT1', 12, 'UX15SH', '2026-12-07', '2026-12-07 09:20', '2026-12-07 18:00', 8.40, 1, 20, 1, 'traffic'), (91502, 'UXT1', 12, 'UX15SH', '2026-12-08', '2026-12-08 08:55', '2026-12-08 19:00', 10.05, 0, 0, 1, NULL)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Ess/AttendanceFlashbox.aspx?M=7&S=0", token);
            site.PostBack(Content + "ddlMonth", Content + "ddlYear", "2026", Content + "ddlMonth", "12");
            Assert.Contains("<div>Dec 2026 | 1 | 09.23 |", site.Html);
            Assert.Contains("<div>07-Dec-2026 | 09:20 | 18:00 | 8.40 | 20.00 |  | traffic</div>", site.Html);
            Assert.Contains("<div>08-Dec-2026 | 08:55 | 19:00 | 10.05 |", site.Html);
            Site.Exec("DELETE FROM ATT_ATTENDANCE_SCHEDULE WHERE ASS_ID IN (91501, 91502)");
        }
            /// <summary>The attendance screen lists the signed-in employee's own attendance of the month (its fixed search range), not other months'; a team search needs its employee.</summary>
        [Fact]
        public void OwnAttendanceOfTheMonthListed()
        {
            DateTime today = DateTime.Today;
            string remark = "Visit " + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE_ATTENDENCE (EMP_ID, CLP_ID, EA_DATE, EA_DAY, EA_IN, EA_OUT, EA_WORK_HOURS, EA_STATUS, EA_REMARKS) VALUES " +
                "('UXT1', '0', '" + today.ToString("yyyy-MM-dd") + "', 'Today', '" + today.ToString("yyyy-MM-dd") + " 09:05', '" + today.ToString("yyyy-MM-dd") + " 17:35', 8.50, 1, '" + remark + "'), " +
                "('UXT1', '0', '" + today.AddMonths(-1).ToString("yyyy-MM-dd") + "', 'Before', NULL, NULL, 8.00, 1, '" + remark + " before')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Attendance.aspx", token);
            site.PostBack("btnSearch", "Whose", "rbOwn", "Team", "rbFuncTeam");
            Assert.Contains("<div>" + today.ToString("dd-MMM-yyyy") + " | Today | 09:05 | 17:35 | 8.50 | " + remark + "</div>", site.Html);
            Assert.DoesNotContain(remark + " before", site.Html);
            site.PostBack("btnSearch", "Whose", "rbTeam", "Team", "rbFuncTeam");
            Assert.Equal("Please Select Employee !!", site.Text("lblMessage"));
            Site.Exec("DELETE FROM SETUP_EMPLOYEE_ATTENDENCE WHERE EA_REMARKS LIKE '" + remark + "%'");
        }
            /// <summary>The team search lists the attendance of the team member chosen (one placed under the signed-in employee), kept chosen through the post-back.</summary>
        [Fact]
        public void TeamMembersAttendanceListed()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd"), remark = "Team " + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UX15TM-ID', 'UX15TM', 'Team', 'Member', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, jbt_id_func) VALUES ('UX15TM-ID', '1', 'UXT1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE_ATTENDENCE (EMP_ID, CLP_ID, EA_DATE, EA_DAY, EA_IN, EA_OUT, EA_WORK_HOURS, EA_STATUS, EA_REMARKS) VALUES " +
                "('UX15TM-ID', '0', '" + today + "', 'Today', '" + today + " 08:10', '" + today + " 16:40', 8.50, 1, '" + remark + "')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "Attendance.aspx", token);
            site.PostBack("btnSearch", "Whose", "rbTeam", "Team", "rbFuncTeam", "ddlEmployees", "UX15TM-ID");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE_ATTENDENCE WHERE EA_REMARKS = '" + remark + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX15TM-ID'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'UX15TM-ID'");
            Assert.Contains("| Today | 08:10 | 16:40 | 8.50 | " + remark + "</div>", site.Html);
        }
            /// <summary>A published job request (with its job, type, department, location and section) and two of its candidates, reviewed and rejected.</summary>
        static void JobRequestWithCandidates()
        {
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_TITLE, JD_CODE) VALUES ('UX15JD', 'Data Analyst', 'UX15JD')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_TITLE, EMT_CODE, EMT_ALLOWPROBATION) VALUES ('UX15ET', 'Permanent', 'UX15ET', 0)");
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_TITLE) VALUES ('UX15DP', 'Analytics')");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID) VALUES ('UX15LC')");
            Site.Exec("INSERT IGNORE INTO SETUP_SECTION (SEC_ID, SEC_TITLE, SEC_CODE) VALUES ('UX15SC', 'Reporting', 'UX15SC')");
            Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = 91501");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, EMT_ID, LOC_ID, SEC_ID, REQ_STATUS, REQ_DATE, REQ_CLOSURE, REQ_HCM_REF_NO, CPY_ID) VALUES (91501, 'UX15JD', 'UX15DP', 'UX15ET', 'UX15LC', 'UX15SC', 7, CURDATE(), '2099-12-31', 'UX15REF', 1)");
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID IN ('UX15C1', 'UX15C2')");
            Site.Exec("DELETE FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID IN ('UX15C1', 'UX15C2')");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('UX15C1', 'Hina', 'Raza', CURDATE(), 5, 91501, 1), ('UX15C2', 'Omar', 'Farooq', CURDATE(), 4, 91501, 1)");
        }

        /// <summary>The candidate search lists the candidates of the job request chosen; the status applied to the one checked is stored with its history and shown.</summary>
        [Fact]
        public void CandidateSearchAppliesAStatusToTheChecked()
        {
            JobRequestWithCandidates();
            string token;
            Site site = SignedIn(out token);
            Open(site, "CandidateSearch.aspx?M=1&S=2", token);
            site.PostBack(Content + "btnSearch", Content + "btnSearch", "Search", Content + "Basic_jobRequest", "UX15REF", Content + "Source", "rdbLocal");
            Assert.Contains("<td>Omar  Farooq</td><td>Data Analyst</td><td>Rejected</td>", site.Html);
            string row = System.Text.RegularExpressions.Regex.Match(site.Html, @"gvCandidateLocal\$(ctl\d+)\$chkStatus"" /></td><td></td><td>Hina  Raza").Groups[1].Value;
            site.PostBack(Content + "btnApply", Content + "btnApply", "Apply", Content + "Basic_jobRequest", "UX15REF", Content + "Source", "rdbLocal", Content + "rdc_ApplicationStatus", "3", Content + "gvCandidateLocal$" + row + "$chkStatus", "on");
            Assert.Equal("Status is applied successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Contains("<td>Hina  Raza</td><td>Data Analyst</td><td>Short listed</td>", site.Html);
            Assert.Equal("3 4", Scalar("SELECT CONCAT(a.CND_APPLICATIONSTATE, ' ', b.CND_APPLICATIONSTATE) FROM RECT_CANDIDATE a, RECT_CANDIDATE b WHERE a.CND_ID = 'UX15C1' AND b.CND_ID = 'UX15C2'"));
            Assert.Equal("5 3 uxtester", Scalar("SELECT CONCAT(CND_HISPREVOIUS, ' ', CND_HISCURRENT, ' ', CND_HISCHANGEDBY) FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = 'UX15C1'"));
        }

        [Theory]
        [InlineData("btnSearch", "000", "0", false, "Please select a job request")]
        [InlineData("btnApply", "UX15REF", "3", false, "Please select candidate.")]
        [InlineData("btnApply", "UX15REF", "0", true, "Please select status.")]
        public void CandidateSearchRefusedWithout(string button, string request, string status, bool check, string message)
        {
            JobRequestWithCandidates();
            string token;
            Site site = SignedIn(out token);
            Open(site, "CandidateSearch.aspx?M=1&S=2", token);
            site.PostBack(Content + "btnSearch", Content + "btnSearch", "Search", Content + "Basic_jobRequest", "UX15REF", Content + "Source", "rdbLocal");
            site.PostBack(Content + button, Content + button, "x", Content + "Basic_jobRequest", request, Content + "Source", "rdbLocal", Content + "rdc_ApplicationStatus", status, Content + "gvCandidateLocal$ctl02$chkStatus", check ? "on" : "");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID IN ('UX15C1', 'UX15C2')")));
        }
            /// <summary>A training request of a one-field template (its data and history tables as the template creates them), at stage 1 of a two-stage work flow offering approve and reject, submitted by the test user.</summary>
        static void TemplateRequest()
        {
            Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = 'UX15W2'");
            Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = 'UX15W2'");
            Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID = 'UX15S2'");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID, WF_EMAILINTIMATION, CPY_ID) VALUES ('UX15W2', 'Training request flow', 2, 'A', 1, 0, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, WSG_ACTOR_MODIFY, CPY_ID) VALUES ('UX15S2', 'UX15W2', 1, 'Review', 1, 0, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('UX15S2', '4', 1), ('UX15S2', '2', 1)");
            Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_ID = 'UX15T'");
            Site.Exec("DELETE FROM WF_TEMPLATE_FIELDS WHERE TMP_ID = 'UX15T'");
            Site.Exec("INSERT INTO WF_TEMPLATE (TMP_ID, TMP_NAME, TMP_TABLENAME, TMP_ACTIVE, WF_ID, TMP_TABLECREATED, TMP_REQUIRE_DETAIL_EXP, TMP_EVIDENCE_TAG, TMP_PRINT_TAG, CPY_ID) VALUES ('UX15T', 'Training request', 'T_UX15REQ', 'Y', 'UX15W2', 1, 0, 0, 0, 1)");
            Site.Exec("INSERT INTO WF_TEMPLATE_FIELDS (FLD_ID, FLD_CAPTION, TMP_ID, FTYP_ID, FELMNT_ID, FLD_ROWCOUNT, FLD_COLUMNCOUNT, FLD_REQUIRED, FLD_MULTISELECT, FLD_SELECTSIZE, FLD_SORTORDER, CPY_ID) VALUES ('UX15F1', 'Reason', 'UX15T', '1', '1', 1, 40, 1, 0, 200, 1, 1)");
            Site.Exec("CREATE TABLE IF NOT EXISTS T_UX15REQ (WF_ID VARCHAR(40) NOT NULL, TMP_ID VARCHAR(40) NOT NULL, FLD_SEQUENCENO INT NOT NULL, FLD_REQ_CANCEL INT NULL, FLD_CURRENT_STAGE INT NULL, FLD_COMPLETED INT NULL, FLD_REASON VARCHAR(200) NULL, CREATOR_EMP_ID VARCHAR(100) NULL)");
            Site.Exec("CREATE TABLE IF NOT EXISTS H_UX15REQ (SERIAL_NO INT NOT NULL, TMP_ID VARCHAR(40) NOT NULL, FLD_SEQUENCENO INT NOT NULL, EMP_ID VARCHAR(40) NULL, CLP_ID VARCHAR(40) NULL, HIS_COMMENTS VARCHAR(200) NULL, HIS_SHOW_COMMENT INT NULL, HIS_STATUS VARCHAR(100) NULL, HIS_SUBMIT_DATE DATETIME NULL, HIS_EVIDENCE_TAG INT NULL, CREATOR_EMP_ID VARCHAR(100) NULL)");
            Site.Exec("DELETE FROM T_UX15REQ");
            Site.Exec("DELETE FROM H_UX15REQ");
            Site.Exec("INSERT INTO T_UX15REQ VALUES ('UX15W2', 'UX15T', 1, 0, 1, 0, 'Excel course', 'UXT1')");
            Site.Exec("INSERT INTO H_UX15REQ VALUES (1, 'UX15T', 1, 'UXT1', '12', 'please approve', 1, 'Submitted', '2026-12-01 10:00', 0, 'UXT1')");
        }

        const string RequestPath = "Ess/ActionOnRequest.aspx?M=7&S=7&TmpName=Training%20request&TableName=T_UX15REQ&TMPID=UX15T&SeqNo=1&WFId=UX15W2&Grid=Inbox&CurrStageNo=1";

        /// <summary>An action taken on a template request (from the inbox) is stored in its history with the status the action gives, moves it to the next stage and is listed.</summary>
        [Fact]
        public void TemplateRequestApprovedToTheNextStage()
        {
            TemplateRequest();
            string token;
            Site site = SignedIn(out token);
            Open(site, RequestPath, token);
            Assert.Contains("<b>Reason</b></span></td><td align=\"left\" style=\"width:35%;\"><span class=\"lbl\">Excel course</span>", site.Html);
            site.PostBack("btnSubmitRequest", "btnSubmitRequest", "Submit", "ddlAction", "4,Approved", "txtComment", "Go ahead", "chkComment", "on");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT FLD_CURRENT_STAGE FROM T_UX15REQ WHERE TMP_ID = 'UX15T' AND FLD_SEQUENCENO = 1")));
            Assert.Equal("Approved Go ahead UXT1 " + DateTime.Now.ToString("yyyy-MM-dd"), Scalar("SELECT CONCAT(HIS_STATUS, ' ', HIS_COMMENTS, ' ', CREATOR_EMP_ID, ' ', DATE(HIS_SUBMIT_DATE)) FROM H_UX15REQ WHERE SERIAL_NO = 2"));
            Assert.Contains("<td>Approved</td><td>Test User</td>", site.Html);
        }

        [Fact]
        public void TemplateRequestActionRefusedWithoutAction()
        {
            TemplateRequest();
            string token;
            Site site = SignedIn(out token);
            Open(site, RequestPath, token);
            site.PostBack("btnSubmitRequest", "btnSubmitRequest", "Submit", "ddlAction", "0", "txtComment", "Go ahead");
            Assert.Equal("Please Select Action", site.Text("lblMessage"));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM H_UX15REQ")));
        }
            /// <summary>The contract screen frames the new-employee form in its recruitment mode: a hire entered there for a job request is parked as a pending candidate (the test user its approver); a CNIC of the wrong length is refused.</summary>
        [Theory]
        [InlineData("42101-1234567-1", "Record Saved Successfully", 1)]
        [InlineData("42101", "CNIC Length is not proper.", 0)]
        public void ContractParksTheHireOfAJobRequest(string nic, string message, int parked)
        {
            const string k = "U15N1";
            JobRequestWithCandidates();
            Site.Exec("DELETE FROM pending_candidates WHERE EMP_CODE = '" + k + "'");
            foreach (string t in new[] { "SYS_SETUP_GENDER GEN", "SYS_SETUP_MARITALSTATUS MAT", "SETUP_RELIGION REL", "SETUP_CITY CTY", "SETUP_COUNTRY CON", "SETUP_LEAVEGROUP LVG", "SETUP_CONTRACTTYPE CNT_TYPE" })
                Site.Exec("INSERT IGNORE INTO " + t.Split(' ')[0] + " (" + t.Split(' ')[1] + "_ID, " + t.Split(' ')[1] + "_CODE, " + t.Split(' ')[1] + "_TITLE) VALUES ('" + k + "', '" + k + "', 'T" + k + "')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "rec/Contract.aspx?M=1&S=4", token);
            string frame = WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(site.Html, "<iframe id=\"ctl00_ContentPlaceHolder1_ContentIframe\" src=\"../([^\"]+)\"").Groups[1].Value);
            Assert.Equal("Pers/NewEmployee.aspx?iframe=true&RecModule=1&RecModuleDashboard=0&S=4", frame);
            Open(site, frame, token);
            site.PostBack(Content + "ddlJobPosition1", Content + "ddlJobPosition1", "91501");
            site.PostBack(Content + "SaveChanges", Content + "SaveChanges", "Save", Content + "ddlJobPosition1", "91501", Content + "txt_EmployeeCode", k, Content + "txt_FirstName", "New",
                Content + "txt_LastName", "Hire", Content + "txt_FName", "Father", Content + "ddlGender", k, Content + "ddlMaritalStatus", k, Content + "ddlReligion", k, Content + "txt_PermAddress", "Street",
                Content + "ddlPreCity", k, Content + "ddlPreCountry", k, Content + "txt_Email", "new@example.com", Content + "txt_Mobile", "555", Content + "txt_NIC", nic,
                Content + "rdc_LeaveGroup", k, Content + "rdc_AccessGroup", "1", Content + "rdc_ContractType", k);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(parked, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM pending_candidates WHERE EMP_CODE = '" + k + "' AND EMP_FIRSTNAME = 'New' AND GEN_ID = '" + k + "' AND EMP_nic = '" + nic + "' AND Approver = 'UXT1' AND STATUS = 'pending'")));
            Site.Exec("DELETE FROM pending_candidates WHERE EMP_CODE = '" + k + "'");
        }
    }
}
