using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

// The site keeps the signed-in user's access groups in a static (GlobalVariableClass.SessionAccesGroupsId) that a
// sign-in empties and refills: a request running beside another session's sign-in builds "IN()" SQL. One at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Root screens ContractType to Employee (issue 16), through the served site signed in behind the licence.
    public class Screens16Tests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        /// <summary>A signed-in session at the screen, with the user's token as the menus give it.</summary>
        static Site Open(string path, Site site = null)
        {
            site = site ?? Site.SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            string token = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            return site;
        }

        /// <summary>A session signed in as the employee's own user (ux16self), through the test sign-in as Site.SignedIn.</summary>
        static Site SignedInAsSelf()
        {
            Site.Exec("INSERT IGNORE INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('ux16self', 'Own', 'Profile', 'ux16self@example.com', 'secret')");
            Site site = new Site();
            site.Get("tests/TestSignIn.aspx");
            site.PostBack("btnSignIn", "txtLogin", "ux16self", "txtPassword", "secret");
            return site;
        }

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        // The code/title lists: the Add New tab, code and title filled, saved as a row of the table.
        [Theory]
        [InlineData("rec/ContractType.aspx?M=1&S=0", "CNT_TYPE", "SETUP_CONTRACTTYPE")]
        [InlineData("Pers/Country.aspx?M=5&S=0", "CON", "SETUP_COUNTRY")]
        [InlineData("Pers/Department.aspx?M=5&S=0", "DPT", "SETUP_DEPARTMENT")]
        [InlineData("tnd/CourseLevel.aspx?M=3&S=0", "CSL", "SETUP_COURSELEVEL")]
        [InlineData("tnd/CourseType.aspx?M=3&S=0", "CST", "SETUP_COURSETYPE")]
        [InlineData("Pers/CustomCardType.aspx?M=5&S=0", "CRDT", "SETUP_CUSTOM_CARDTYPE")]
        public void CodeTitleScreen_AddsRecord_EmptyTitleRefused(string path, string prefix, string table)
        {
            string code = "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code + "E", P + prefix + "_TITLE", " ");
                Assert.Contains("Title cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code);
                Assert.Contains("saved", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "E'")));
                Assert.Contains("Title " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE LIKE '" + code + "%'"); }
        }

        // The document lists of the employee (download) and of HR (upload): a search by name lists the document.
        [Theory]
        [InlineData("Ess/DocumentDownload.aspx?M=7&S=0")]
        [InlineData("Ess/DocumentUpload.aspx?M=7&S=2")]
        public void DocumentScreen_SearchByName_ListsDocument(string path)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            Site.Exec("INSERT INTO ESS_DOCUMENTS (EDC_ID, EMP_ID, EDC_NAME, EDC_DESC, EDC_STATUS, DCT_ID, EDC_FILENAME, EDC_FILEEXT, EDC_MIMETYPE) VALUES ('" + id + "', 'UXT1', '" + id + " handbook', 'Rules', 1, '" + id + "', 'h', '.pdf', 'application/pdf')");
            try
            {
                Site site = Open(path);
                Assert.DoesNotContain(id + " handbook", site.Html);
                site.PostBack(P + "btnSearch", P + "txtDocName", id);
                Assert.Contains("<td>" + id + " handbook</td><td>Category " + id + "</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE EDC_ID = '" + id + "'"); Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'"); }
        }

        // HR's document upload: a document needs its category; uploaded with it, its file is stored and listed.
        [Fact]
        public void DocumentUpload_UploadsDocument_NeedsCategory()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            try
            {
                Site site = Open("Ess/DocumentUpload.aspx?M=7&S=2");
                site.PostFile(P + "btnUpload", P + "fuDoc", "rules.pdf", "%PDF-1.4", P + "txtDocumentName", id + " rules");
                Assert.Equal("Please Select Category.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostFile(P + "btnUpload", P + "fuDoc", "rules.pdf", "%PDF-1.4", P + "txtDocumentName", id + " rules", P + "ddlDocCategory", id, P + "txtDescription", "Office rules");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(id + " rules.pdf .pdf Office rules", Scalar("SELECT CONCAT_WS(' ', DCT_ID, EDC_FILENAME, EDC_FILEEXT, EDC_DESC) FROM ESS_DOCUMENTS WHERE EDC_NAME = '" + id + " rules'"));
                Assert.Contains("<td>" + id + " rules</td><td>Category " + id + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'");
            }
        }

        // The employee's benefits: the general benefits he has (union, bonus) in pairs, provident fund membership; not a
        // pension member (flag 0).
        [Fact]
        public void EmpBenefitInfo_ShowsOwnBenefits()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            NewEmployee(id, "ux16self");
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_UNION = 1, EMP_BONUS = 1, EMP_PF_MEMEBER = 1, EMP_PENSION_MEMBER = 0 WHERE EMP_ID = '" + id + "'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 1)");
            try
            {
                Site site = Open("Ess/EmpBenefitInfo.aspx?M=7&S=0", SignedInAsSelf());
                Assert.Equal("Union Yes Bonus Yes", string.Join(" ", new[] { "Label1", "Label2", "Label3", "Label4" }.Select(l => site.Text("ctl00_ContentPlaceHolder1_" + l))));
                Assert.Equal("Yes", site.Text("ctl00_ContentPlaceHolder1_lblPFMember"));
                Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblPenMember"));
            }
            finally { RemoveEmployee(id); }
        }

        // Disciplinary tracking lists the cases and searches them by severity, showing codes by their names.
        [Fact]
        public void DisciplinaryTracking_SearchBySeverity()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO EMP_DISCIPLINARY (DSC_ID, DSC_SNO, DSC_ACCUSED_NAME, DSC_SOURCE, DSC_SEVERITY, DSC_STATUS) VALUES ('" + id + "L', '1', '" + id + " low', '1', '1', '1'), ('" + id + "S', '2', '" + id + " severe', '2', '3', '2')");
            try
            {
                Site site = Open("Disciplinary/DisciplinaryTracking.aspx?M=9&S=0");
                Assert.Contains(id + " low", site.Html);
                site.PostBack(P + "SearchDisciplinary", P + "rc_Severity", "3");
                Assert.DoesNotContain(id + " low", site.Html);
                Assert.Contains("<td>" + id + " severe</td><td>Telecom</td><td>Severe</td><td>Closed</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM EMP_DISCIPLINARY WHERE DSC_ID LIKE '" + id + "%'"); }
        }

        // The ESS dashboard lists the employees whose birthday is today.
        [Fact]
        public void EssDashBoard_ListsTodaysBirthdays()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_DOB) VALUES ('" + id + "', '" + id + "', 'Born', '" + id + "', '1', DATE_SUB(CURDATE(), INTERVAL 30 YEAR))");
            try
            {
                Site site = Open("Ess/EssDashBoard.aspx?M=7&S=0");
                Assert.Contains(">Born " + id + "</span>", site.Html);
                Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblNoBirthDay"));
            }
            finally { Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'"); }
        }

        // The employee's driving licences: a licence added in the grid's footer is stored and listed; it needs its country.
        [Fact]
        public void DrivingLicenseInfo_AddsLicence_NeedsCountry()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COUNTRY (CON_ID, CON_CODE, CON_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Land " + id + "', 1)");
            try
            {
                Site site = Open("Ess/DrivingLicenseInfo.aspx?M=7&S=0");
                string f = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAddDriv\"").Groups[1].Value;
                string[] licence = { f + "lnkAddDriv.x", "1", f + "lnkAddDriv.y", "1", f + "txtAddDLNumber", id, f + "ddlAddDLType", "HTV",
                    f + "txtIssueDateAdd$dateInput", "2020-01-10", f + "txtExpiryDateAdd$dateInput", "2030-01-10", f + "txtAddIssuePlace", "Town" };
                site.PostBack("", licence);
                Assert.Contains("Please Select Driving Licence Country", site.Html);
                site.PostBack("", (string[])licence.Concat(new[] { f + "ddlAddCountry", id }).ToArray());
                Assert.Equal(id, Scalar("SELECT CON_ID FROM SETUP_EMP_DRIVINGLICENSE WHERE EDL_NUMBER = '" + id + "'"));
                Assert.Contains(">" + id + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_DRIVINGLICENSE WHERE EDL_NUMBER = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COUNTRY WHERE CON_ID = '" + id + "'");
            }
        }

        // The course calendar: listed for the course chosen, opened from the list, its venue edited and saved; a new calendar
        // of the course (its next sequence) refused ending before it starts, added with its dates.
        [Fact]
        public void CourseCalendar_ListedByCourse_EditSaved_NewOneAdded()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_TYPE, CRS_ACTIVE, CPY_ID) VALUES ('" + id + "', 'Course " + id + "', '" + id + "', 'a', 1, 1)");
            Site.Exec("INSERT INTO SYS_SETUP_FREQUENCY (FRE_ID, FRE_CODE, FRE_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Yearly', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Institute " + id + "', 1, 1)");
            Site.Exec("INSERT INTO SYS_SETUP_LANGUAGE (LAN_ID, LAN_CODE, LAN_TITLE) VALUES ('" + id + "', '" + id + "', 'Lang')");
            Site.Exec("INSERT INTO SETUP_TRAININGRESOURCE (TR_ID, TR_CODE, TR_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Trainer', 1)");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, FRE_ID, LAN_ID, TR_ID, TCC_INT_TR_RESOURCE, TCC_VENUE, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MIN_SEATS, TCC_MAX_SEATS, CPY_ID) " +
                "VALUES ('" + id + "', '" + id + "', 1, '" + id + "', '" + id + "', '" + id + "', '" + id + "', '0', 'Hall A', 'Basics', '2026-03-01', '2026-03-05', '2026-03-10', 2, 10, 1)");
            try
            {
                Site site = Open("tnd/CourseCalendarListing.aspx?M=3&S=1");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                Assert.Contains("<td>Institute " + id + "</td><td>Hall A</td><td>01/03/2026</td><td>05/03/2026</td>", site.Html);

                site = Open("tnd/CourseCalendar.aspx?crsid=" + id + "&seqno=1&tccid=" + id + "&Add=0&M=3&S=1");
                Assert.Contains("value=\"Hall A\"", site.Html);
                site.PostBack(P + "SaveChanges", P + "TCC_VENUE", "Hall B", P + "IST_ID", id, P + "FRE_ID", id, P + "LAN_ID", id, P + "TR_ID", id);
                Assert.Equal("Hall B", Scalar("SELECT TCC_VENUE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'"));

                site = Open("tnd/CourseCalendar.aspx?crsid=" + id + "&seqno=0&tccid=0&Add=1&M=3&S=1");
                string[] calendar = { P + "TCC_VENUE", "Hall C", P + "IST_ID", id, P + "FRE_ID", id, P + "LAN_ID", id, P + "TR_ID", id,
                    P + "TCC_FROMDATE$dateInput", "2026-05-05", P + "TCC_TODATE$dateInput", "2026-05-01", P + "TCC_MAX_SEATS", "8", P + "txtDescription", "Advanced",
                    P + "TCC_ACTIVE_BEFORE_DATE$dateInput", "2026-05-20", P + "TCC_MIN_SEATS", "2" };
                site.PostBack(P + "SaveChanges", calendar);
                Assert.Equal("ToDate must be Greater than FromDate. ", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                calendar[13] = "2026-05-09";
                site.PostBack(P + "SaveChanges", calendar);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("2 2026-05-09 8", Scalar("SELECT CONCAT_WS(' ', TCC_SEQ_NO, DATE(TCC_TODATE), TCC_MAX_SEATS) FROM TND_COURSECALENDER WHERE CRS_ID = '" + id + "' AND TCC_VENUE = 'Hall C'"));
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

        // The evidence pop-ups of a record (family/personal, references): an evidence file attached with its description is
        // stored and listed, and detached again.
        [Theory]
        [InlineData("Ess/EmpAttachEvidence.aspx?ViewTag=0&ScreenName=FAM&RefNo={0}&EmpId=UXT1", "SETUP_EMP_EVIDENCE", "REF_NO")]
        [InlineData("Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo={0}&EmpId=UXT1", "SETUP_EMP_REFERENCE_DOCS", "REF_SEQ_NO")]
        public void EvidencePopup_AttachesAndDetachesEvidence(string path, string table, string refColumn)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int refNo = new Random().Next(100000, 999999);
            try
            {
                Site site = Open(string.Format(path, refNo));
                site.PostFile("btnUpload", "fuDoc", "degree.pdf", "%PDF-1.4", "txtDescription", "Scan " + id);
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                Assert.Equal("degree.pdf .pdf", Scalar("SELECT CONCAT_WS(' ', EVD_FILENAME, EVD_EXT) FROM " + table + " WHERE EMP_ID = 'UXT1' AND " + refColumn + " = " + refNo + " AND EVD_DESC = 'Scan " + id + "'"));
                Assert.Contains(">Scan " + id + "</span>", site.Html);
                site.PostBack("rptEvidence$ctl00$lnkRemove");
                Assert.Equal("Document Detached Successfully", site.Text("lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + refColumn + " = " + refNo)));
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + refColumn + " = " + refNo); }
        }

        // The personnel dashboard opens with the personnel menu; the configuration page (Login's redirect) tells the database is not set up.
        [Theory]
        [InlineData("Pers/DashBoardPersonal.aspx?M=5&S=2", "/Pers/DataSyncVerification.aspx?M=5&amp;S=2&amp;sys=")]
        [InlineData("login/DBConfigValidationMessage.aspx", "> Application is not configured. Please </span>")]
        public void Screen_OpensWithItsLists(string path, string expected)
        {
            Assert.Contains(expected, Open(path).Html);
        }

        // The personnel dashboard's head count: the employees of the user's access group who have not left (one who left is not counted).
        [Fact]
        public void DashBoardPersonal_CountsCurrentEmployees()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = Site.SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            int before = int.Parse(site.Text("ctl00_ContentPlaceHolder1_lblTotalEmpCurrent"));
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, ACG_ID, EMP_DATELEAVE) VALUES ('" + id + "', '" + id + "', 'Staying', '1', NULL), ('" + id + "L', '" + id + "L', 'Left', '1', '2020-01-31')");
            try
            {
                site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
                Assert.Equal((before + 1).ToString(), site.Text("ctl00_ContentPlaceHolder1_lblTotalEmpCurrent"));
            }
            finally { Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID LIKE '" + id + "%'"); }
        }

        // The recruitment dashboard lists the departments to search the hiring requests by; a department's search lists its open
        // request awaiting the user (actor of its stage), not a closed one.
        [Fact]
        public void RecruitmentDashBoard_SearchesRequestsByDepartment()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int req = 770000 + new Random().Next(99998);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "', 1)");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + id + "', 'UXT1', 1)");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_CLOSURE, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) VALUES " +
                "(" + req + ", '" + id + "', 1, '" + id + "', '" + id + "', 1, 1, '2026-12-01', 2, '2027-01-31', 50000, 70000), (" + (req + 1) + ", '" + id + "', 1, '" + id + "', '" + id + "', 8, 1, '2026-12-01', 1, '2027-01-31', 1, 2)");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', 1, NOW()), (" + (req + 1) + ", 1, 'uxtester', 8, NOW())");
            try
            {
                Site site = Open("rec/DashBoard.aspx?M=1&S=0");
                Assert.Contains("(" + id + ") Dept " + id, site.Html);
                site.PostBack(P + "btnSearch", P + "cmbSearchDepartment", id);
                Assert.Contains("<option value=\"" + id + "\" selected=\"selected\">", site.Html);
                Assert.Contains("<p>** " + req + ": Welder, Dept " + id + " (2)</p>", site.Html);
                Assert.DoesNotContain(" " + (req + 1) + ": ", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID", "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // Cost of training: an enrolled course offers the institutes of its calendars; the institute chosen shows its seats and
        // lists its enrollments; an employee marked absent needs a reason, and is saved absent with it.
        [Fact]
        public void CostOfTraining_InstituteListsEnrollments_AbsenceSavedWithReason()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string seq = new Random().Next(700000, 799999).ToString();
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_TYPE, CRS_ACTIVE, CPY_ID) VALUES ('" + id + "', 'Course " + id + "', '" + id + "', 'a', 1, 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Institute " + id + "', 1, 1)");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "', 1)");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_FROMDATE, TCC_TODATE, TCC_MAX_SEATS, TCC_COURSEFEE, TCC_OTHERCOST, CPY_ID) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', '2026-03-01', '2026-03-05', 12, 100, 20, 1)");
            Site.Exec("INSERT INTO TND_EMPLOYEE_ENROLLMENT (EENR_ID, CRS_ID, TCC_SEQ_NO, EMP_ID, DPT_ID, EENR_NO, EENR_ISPRESENT, CPY_ID) VALUES ('" + id + "', '" + id + "', " + seq + ", 'UXT1', '" + id + "', 'E1', 1, 1)");
            try
            {
                Site site = Open("CostOfTraining.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourses", P + "ddlCourses", id);
                Assert.Contains("Institute " + id + " (" + seq + ")", site.Html);
                site.PostBack(P + "ddlInstitute", P + "ddlCourses", id, P + "ddlInstitute", seq);
                Assert.Contains("value=\"12\" name=\"ctl00$ContentPlaceHolder1$txtAvailSeats\"", site.Html);
                Assert.Contains("<td>E1</td><td>Test</td><td>Dept " + id + "</td><td>Course " + id + "</td><td>1</td>", site.Html);
                string row = Regex.Match(site.Html, "name=\"([^\"]+\\$)chkStatus\"").Groups[1].Value;
                site.PostBack(P + "SaveCostOfTraining", row + "chkStatus", "on");
                Assert.Equal("Please Enter reason", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveCostOfTraining", row + "chkStatus", "on", row + "txtReason", "Sick leave");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("0 Sick leave", Scalar("SELECT CONCAT_WS(' ', EENR_ISPRESENT, EENR_ABSENTREASON) FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
            }
        }

        // The date example page lists its examples, the list added to itself at init, so each twice.
        [Fact]
        public void Default_ListsEachExampleTwice()
        {
            Site site = new Site();
            site.Get("Default.aspx");
            Assert.Equal(2, Regex.Matches(site.Html, "<td>another example</td><td>").Count);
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
                string[] course = { P + "txt_Title", "Course " + id, P + "CourseType", "rdo_TypeA", P + "chk_Active", "on" };
                site.PostBack(P + "SaveChanges", course);
                Assert.Equal("Course Type cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + "txt_Title", "Course " + id, P + "CourseType", "rdo_TypeA", P + "chk_Active", "on",
                    P + "RDC_CourseType", id, P + "RDC_CourseLevel", id, P + "RDC_CourseCategory", id);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(id, Scalar("SELECT CST_ID FROM SETUP_COURSE WHERE CRS_TITLE = 'Course " + id + "'"));

                site = Open("tnd/CourseListing.aspx?M=3&S=0");
                site.PostBack(P + "btnSearch", P + "txtCourseTitle", id);
                Assert.Contains("<td>Course " + id + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_TITLE = 'Course " + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSETYPE WHERE CST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSELEVEL WHERE CSL_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSECATEGORY WHERE CSC_ID = '" + id + "'");
            }
        }

        static readonly string[] Lookups = { "SYS_SETUP_GENDER GEN", "SYS_SETUP_MARITALSTATUS MAT", "SETUP_RELIGION REL", "SETUP_CITY CTY", "SETUP_COUNTRY CON", "SETUP_LEAVEGROUP LVG",
            "SETUP_LOCATION LOC", "SETUP_SHIFT SHT", "SETUP_SECTION SEC", "SETUP_DEPARTMENT DPT" };

        /// <summary>An employee (of the test access group, signing in as user when given) and a gender, marital status... of his own, keyed id.</summary>
        static void NewEmployee(string id, string user)
        {
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_DOB, EMP_JOINDATE, USER_ID) VALUES ('" + id + "', '" + id + "', 'Old', 'Name', '1', '1980-01-01', '2010-01-01', " + (user == null ? "NULL" : "'" + user + "'") + ")");
            foreach (string[] t in Array.ConvertAll(Lookups, l => l.Split(' ')))
                Site.Exec("INSERT INTO " + t[0] + " (" + t[1] + "_ID, " + t[1] + "_CODE, " + t[1] + "_TITLE) VALUES ('" + id + "', '" + id + "', 'Single')");
        }

        static void RemoveEmployee(string id)
        {
            Site.Exec("DELETE FROM HRMS_SYNCLOG WHERE HSL_spkname1 = '" + id + "'");
            Site.Exec("DELETE FROM EMPBASIC_EMPLOYEE WHERE em_semployee = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            foreach (string[] t in Array.ConvertAll(Lookups, l => l.Split(' '))) Site.Exec("DELETE FROM " + t[0] + " WHERE " + t[1] + "_ID = '" + id + "'");
        }

        /// <summary>The profile's required fields as a user fills them (employee id's lookups chosen).</summary>
        static string[] Profile(string id, string fatherName, string dateOfBirth)
        {
            return new[] { P + "txtCode", id, P + "txtFirstName", "Nadia", P + "txtLastName", "Khan", P + "txtFatherName", fatherName,
                P + "rdp_Dob$dateInput", dateOfBirth, P + "rdp_Joindate$dateInput", "2020-01-01", P + "txtPerAddress", "Street 1",
                P + "txtCell", "0300", P + "txtEmail", "nadia@example.com", P + "EMP_NIC", "42101", P + "rcb_AccessGroup", "1",
                P + "rcb_Gender", id, P + "rcb_MaritalStatus", id, P + "rcb_Religion", id, P + "rcb_City", id, P + "rcb_Country", id, P + "rcb_LeaveGroup", id };
        }

        const string SavedProfile = "SELECT CONCAT_WS(' ', EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, DATE(EMP_DOB), EMP_PEMADDRESS, EMP_EMAIL, GEN_ID, LVG_ID) FROM SETUP_EMPLOYEE WHERE EMP_ID = '";

        // The HR employee profile: saved with its required fields as a user fills them, refused without the father's name;
        // its placement of the active period edited in the placement grid (department changed, the rest kept).
        [Fact]
        public void Employee_SavesProfileAndPlacement_RefusesEmptyFatherName()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            NewEmployee(id, null);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "N', '" + id + "N', 'Sales " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD, PL_LOCATION, PL_DEPARTMENT, PL_SHIFT, PL_DIVISION, PL_COMPANY) SELECT '"
                + id + "', '" + id + "', CLP_ID, '" + id + "', '" + id + "', '" + id + "', '" + id + "', '1' FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD = 1");
            try
            {
                Site site = Open("Pers/Employee.aspx?id=" + id + "&M=5&S=1");
                site.PostBack(P + "Save", Profile(id, "", "1990-02-03"));
                Assert.Equal("Please Enter Father Name", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Old", Scalar("SELECT EMP_FIRSTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'"));
                site.PostBack(P + "Save", Profile(id, "Imran", "1990-02-03"));
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Nadia Khan Imran 1990-02-03 Street 1 nadia@example.com " + id + " " + id, Scalar(SavedProfile + id + "'"));

                string row = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkEditPlace\"").Groups[1].Value;
                site.PostBack("", row + "lnkEditPlace.x", "1", row + "lnkEditPlace.y", "1");
                site.PostBack("", row + "lnkUpdatePlace.x", "1", row + "lnkUpdatePlace.y", "1", row + "ddlEditDepartment", id + "N");
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(id + "N " + id + " " + id, Scalar("SELECT CONCAT_WS(' ', PL_DEPARTMENT, PL_LOCATION, PL_SHIFT) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'"));
                Assert.Equal("Sales " + id, site.Text(row.Replace('$', '_') + "lblDepartment_0"));
            }
            finally { RemoveEmployee(id); Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + id + "N'"); }
        }

        // The ESS profile: an employee signed in saves his own record; refused without the date of birth the rules require.
        [Fact]
        public void EmergencyContact_SavesOwnProfile_RefusesEmptyDateOfBirth()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            NewEmployee(id, "ux16self");
            try
            {
                Site site = Open("Ess/EmergencyContact.aspx?M=7&S=0", SignedInAsSelf());
                Assert.Contains("value=\"Old\" name=\"ctl00$ContentPlaceHolder1$txtFirstName\"", site.Html);
                site.PostBack(P + "Save", Profile(id, "Imran", ""));
                Assert.Equal("Please Enter Date Of Birth", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "Save", Profile(id, "Imran", "1990-02-03"));
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Nadia Khan Imran 1990-02-03 Street 1 nadia@example.com " + id + " " + id, Scalar(SavedProfile + id + "'"));
                Assert.Equal("Imran", Scalar("SELECT em_sfather FROM EMPBASIC_EMPLOYEE WHERE em_semployee = '" + id + "'"));
            }
            finally { RemoveEmployee(id); }
        }

        // Data verification: an employee's pending change of the ESS personal screen is refused unticked; approved it is applied,
        // rejected the employee keeps his value; either way the request is verified and leaves the pending list.
        [Theory]
        [InlineData("ChkAccept", "New Father", "SETUP_EMPLOYEE_APPROVED")]
        [InlineData("ChkReject", "Old Father", "SETUP_EMPLOYEE_REJECTED")]
        public void DataVerification_ApprovesOrRejectsPendingPersonalChange(string box, string fatherName, string verifiedTable)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, ACG_ID, EMP_DOB) VALUES ('" + id + "', '" + id + "', 'Ver', 'Ify', 'Old Father', '1', '1985-05-05')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE_PENDING (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_FATHERNAME, ACG_ID, EMP_DOB, REF_NO, PEN_SCREEN_TAG) VALUES ('" + id + "', '" + id + "', 'Ver', 'Ify', 'New Father', '1', '1985-05-05', '" + id + "R', 'P')");
            Site.Exec("INSERT INTO HRMS_SYNCLOG (HSL_Isyncid, HSL_Itable_id, HSL_sEmployee, HSL_spkname1, HSL_saction, HSL_syncTag, HSL_HRMSsyncTag, HSL_Verify, HSL_CHANGEDATA, HSL_ScreenName, HSL_PendingTableName, EMP_ID, Ref_No) VALUES ("
                + new Random().Next(900000000, 999999999) + ", 515, 'Ver Ify', '" + id + "', 'E', '0', '0', 'N', 'FNEMPLOYEE_FATHER_NAME=OVOld Father/NVNew Father,', 'Personal Information', 'SETUP_EMPLOYEE_PENDING', '" + id + "', '" + id + "R')");
            try
            {
                Site site = Open("Pers/DataSyncVerification.aspx?M=5&S=2");
                site.PostBack(P + "lnkbtnSearch", P + "txtEmpCode", id);
                Assert.Contains("<td>" + id + "</td><td>Ver Ify</td><td>Personal Information</td><td>Edit</td>", site.Html);
                site.PostBack(P + "SaveChanges");
                Assert.Equal("Please select approve or reject checkbox.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                string row = Regex.Match(site.Html, "name=\"([^\"]+\\$)ChkAccept\"").Groups[1].Value;
                site.PostBack(P + "SaveChanges", row + box, "on", row + "txtRemarks", "Checked");
                Assert.Equal("Record verify successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(fatherName, Scalar("SELECT EMP_FATHERNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'"));
                Assert.Equal("Y Checked", Scalar("SELECT CONCAT_WS(' ', HSL_Verify, HSL_HRMSsyncMessage) FROM HRMS_SYNCLOG WHERE EMP_ID = '" + id + "'"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMPLOYEE_PENDING WHERE EMP_ID = '" + id + "'")));
                Assert.Equal("New Father", Scalar("SELECT EMP_FATHERNAME FROM " + verifiedTable + " WHERE EMP_ID = '" + id + "'"));
            }
            finally
            {
                foreach (string table in new[] { "HRMS_SYNCLOG", "SETUP_EMPLOYEE_PENDING", "SETUP_EMPLOYEE_APPROVED", "SETUP_EMPLOYEE_REJECTED", "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" })
                    Site.Exec("DELETE FROM " + table + " WHERE EMP_ID = '" + id + "'");
            }
        }
    }
}
