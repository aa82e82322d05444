using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The job profile, recruitment and correspondence screens (jp/, rec/, csp/) of issue 24.</summary>
    public class Screens24Tests
    {
        const string Content = "ctl00$ContentPlaceHolder1$";

        /// <summary>The setup rows a job position needs (department, location, section, job title, grade, designation).</summary>
        static void JobSetups()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UX24D', 'UX24D', 'UX24 Department', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE, CPY_ID) VALUES ('UX24L', 'UX24L', 'UX24 Location', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_SECTION (SEC_ID, DPT_ID, SEC_CODE, SEC_TITLE, CPY_ID) VALUES ('UX24S', 'UX24D', 'UX24S', 'UX24 Section', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_JOBTITLE (JBT_ID, JBT_CODE, JBT_TITLE) VALUES ('UX24T', 'UX24T', 'UX24 Job Title')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('UX24G', 'UX24G', 'UX24 Grade', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('UX24N', 'UX24N', 'UX24 Designation', 1)");
        }

        /// <summary>A letter template of the employee entity (code and first name its criteria, a reference number) and an employee to write to.</summary>
        static void LetterTemplate()
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Entity_Id, Module_Id, Tmplt_Active, Tmplt_Document, Tmplt_DocGeneration, Tmplt_DocPrefix, Tmplt_DocNoLength, Tmplt_AllowPadding) VALUES (24010, 'UX24OF', 'UX24 offer letter', 24001, 1, 1, 1, '<p>Dear «Employee.First Name» («Employee.Code»), ref «Reference #»</p>', 'Individual', 'UX24-', 4, 1)");
            Site.Exec("INSERT IGNORE INTO RPT_TMPLTSELECTIONCRITERIA (TPTSNCR_ID, TMPLT_ID, ENTITY_ID, TPTSNCR_AATID, TPTSNCR_ACTIVE) VALUES (24010, 24010, 1, 1, 1), (24011, 24010, 1, 2, 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UX24E1', 'UX24E1', 'Nadia', 'Letter', '1')");
        }

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        static Site SignedIn(out string token)
        {
            Site site = Site.SignedIn();
            token = Token(site);
            return site;
        }

        static string Token(Site site)
        {
            site.Get("rec/DashBoard.aspx?M=1&S=0");
            return System.Text.RegularExpressions.Regex.Match(site.Html, "sys=([0-9a-zA-Z]+)").Groups[1].Value;
        }

        static string Open(Site site, string path, string token)
        {
            string html = site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            Assert.True(!html.Contains("Server Error") && !html.Contains("Exception") && !html.Contains("<title>Error") && !site.Url.AbsolutePath.EndsWith("login.aspx"),
                path + "\n" + html.Substring(Math.Max(0, Math.Max(html.IndexOf("Exception"), html.IndexOf("Server Error")) - 300), Math.Min(3000, html.Length - Math.Max(0, Math.Max(html.IndexOf("Exception"), html.IndexOf("Server Error")) - 300))));
            return html;
        }

        /// <summary>A fixture user, with his employee of the same id, signed in.</summary>
        static Site UserSignedIn(string user, string password)
        {
            Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + user + "'");
            Site.Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + user + "', 'Pass', 'Word', '" + user + "@example.com', '" + password + "')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID, EMP_EMAIL) VALUES ('" + user + "', '" + user + "', 'Pass', 'Word', '" + user + "', '1', '" + user + "@example.com')");
            Site site = new Site();
            site.Get("tests/TestSignIn.aspx");
            site.PostBack("btnSignIn", "txtLogin", user, "txtPassword", password);
            Assert.EndsWith("/Home/MainIndex.aspx", site.Url.AbsolutePath);
            return site;
        }

        /// <summary>A session signed in as the given fixture user, with the password policy turned on (Pwd_Management) while run.</summary>
        static Site SignedInAs(string user, string password, string expires, Action<Site> run)
        {
            Site.Exec("DELETE FROM User_Password_History WHERE Uph_suserid = '" + user + "'");
            if (expires != null)
                Site.Exec("INSERT INTO User_Password_History (Uph_suserid, Uph_spassword1, Uph_iactive1, Uph_Lstdatecreation, Uph_Lstdateexpire, Uph_PasswordHistoryCount, Uph_firstLogin_Para, Uph_historycreation_date) VALUES ('" + user + "', '" + password + "', 1, NOW(), " + expires + ", '3', '1', NOW())");
            Site.Exec("INSERT INTO Password_Policy (Pwd_ID, Pwd_Management, Pwd_Alphanumeric, Pwd_Userid, Pwd_First_Login, Pwd_History, Pwd_Exp_In, Pwd_Exp_Warning, Pwd_History_limit, Pwd_Lenght_Min, Pwd_Lenght_Max, Grace_Login, Grace_Login_Lock) SELECT 'UX24P', '0', '0', '0', '0', '30', '90', '5', 3, '7', '20', '2', '0' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Password_Policy)");
            string policy = Convert.ToString(Scalar("SELECT Pwd_ID FROM Password_Policy LIMIT 1"));
            string restore = Convert.ToString(Scalar("SELECT CONCAT('Pwd_Management = ''', Pwd_Management, ''', Pwd_First_Login = ''', Pwd_First_Login, ''', Pwd_Exp_Warning = ''', Pwd_Exp_Warning, '''') FROM Password_Policy WHERE Pwd_ID = '" + policy + "'"));
            Site.Exec("UPDATE Password_Policy SET Pwd_Management = '1', Pwd_First_Login = '0', Pwd_Exp_Warning = '5' WHERE Pwd_ID = '" + policy + "'");
            try
            {
                Site site = UserSignedIn(user, password);
                run(site);
                return site;
            }
            finally { Site.Exec("UPDATE Password_Policy SET " + restore + " WHERE Pwd_ID = '" + policy + "'"); Site.Exec("DELETE FROM Password_Policy WHERE Pwd_ID = 'UX24P'"); }
        }

        /// <summary>Signed in with a password that expires within the policy's warning days, the main index warns; with one far off, not.</summary>
        [Theory]
        [InlineData("DATE_ADD(NOW(), INTERVAL 3 DAY)", true)]
        [InlineData("DATE_ADD(NOW(), INTERVAL 60 DAY)", false)]
        public void MainIndexWarnsOfPasswordExpiry(string expires, bool warned)
        {
            Site site = SignedInAs("ux24exp", "expire24", expires, s => { });
            Assert.Equal(warned, site.Html.Contains("Your password will expire soon. You have 2 days left to update it."));
        }

        /// <summary>The signed-in user's password is changed: the stored user and the password history hold the new one.</summary>
        [Fact]
        public void PasswordChanged()
        {
            SignedInAs("ux24pwd", "before24", null, site =>
            {
                site.Get("login/ChangePassword.aspx");
                site.PostBack("btnSubmit", "txtCrurrentPsw", "before24", "txtNewPsw", "after24x", "txtRetypePsw", "after24x", "btnSubmit", "Submit");
                Assert.Equal("Password is changed successfully", site.Text("lblMessage"));
            });
            Assert.Equal("after24x", Scalar("SELECT USER_PASSWORD FROM ADMIN_USERS WHERE USER_ID = 'ux24pwd'"));
            Assert.Equal("after24x", Scalar("SELECT Uph_spassword1 FROM User_Password_History WHERE Uph_suserid = 'ux24pwd'"));
        }

        /// <summary>An exit interview is saved for the employee whose code is typed in (his details filled in from it); without a last working day it is refused.</summary>
        [Theory]
        [InlineData("2026-12-31", "Record Saved Successfully", 1)]
        [InlineData("", "Please Enter Last Working Day", 0)]
        public void ExitInterviewSaved(string lastDay, string message, int rows)
        {
            Site.Exec("DELETE FROM Emp_ExitInterview WHERE Emp_ID = 'UX24X'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX24X'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_DESIGNATION) VALUES ('UX24X', '1', 'UX24D', 'UX24N')");
            JobSetups();
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_PERSONALEMAIL, EMP_JOINDATE) VALUES ('UX24X', 'UX24X', 'Exit', 'Leaver', '1', 'leaver@example.com', '2020-01-01')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "csp/ExitInterview.aspx?M=4&S=0", token);
            site.PostBack(Content + "SaveChanges", Content + "txt_CardNo", "UX24X", Content + "Rdp_ResignationDate$dateInput", "2026-12-01", Content + "Rdp_LastWorkingDay$dateInput", lastDay);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Emp_ExitInterview WHERE Emp_ID = 'UX24X' AND Emp_Code = 'UX24X' AND TRIM(Emp_Name) = 'Exit Leaver' AND Emp_Department = 'UX24 Department' AND Emp_PersonalEmail = 'leaver@example.com' AND Emp_LstDay = '2026-12-31'")));
        }

        /// <summary>An exit interview listed is deleted by its delete button; its resend, with no mail server, says the mail is not sent and keeps it.</summary>
        [Theory]
        [InlineData("DeleteButton", "Record Deleted Successfully.", 0)]
        [InlineData("ActionButton", "At this time Email not Sent, due to Email Service is not Working.\nKindly contact your IT Administrator.", 1)]
        public void ExitInterviewDeletedOrResent(string button, string message, int rows)
        {
            Site.Exec("INSERT IGNORE INTO Emp_ExitInterview (Ext_ID, Emp_ID, Emp_Code, Emp_Name, Emp_PersonalEmail, Ext_Email_Status) VALUES ('UX24DEL', 'UX24DL', 'UX24DL', 'Delete Me', 'dl@example.com', 0)");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "csp/ExitInterview.aspx?M=4&S=0", token);
            string name = System.Text.RegularExpressions.Regex.Match(html, "<td>UX24DL</td>.*?name=\"([^\"]*" + button + ")\"", System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value;
            site.PostBack("", name, "x");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Emp_ExitInterview WHERE Emp_ID = 'UX24DL'")));
        }

        /// <summary>The exit interview form shows the employee's interview with what he filled on the portal.</summary>
        [Fact]
        public void ExitInterviewFormShowsTheAnswers()
        {
            Site.Exec("INSERT IGNORE INTO Emp_ExitInterview (Ext_ID, Emp_ID, Emp_Code, Emp_Name, Emp_Department, Ext_Email_Status, Emp_LstDay) VALUES ('UX24F', 'UX24F', 'UX24F', 'Form Leaver', 'UX24 Department', 0, '2026-12-31')");
            Site.Exec("INSERT IGNORE INTO JP_EXITINTERVIEW (EIF_ED_EmpID, EIF_ED_Hod, EIF_PO_LeavingReason) VALUES ('UX24F', 'Head of UX', 'Moving abroad')");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "csp/ExitInterviewForm.aspx?cid=UX24F", token);
            Assert.Contains("value=\"Form Leaver\"", html);
            Assert.Contains("value=\"31-12-2026\"", html);
            Assert.Contains("value=\"Head of UX\"", html);
            Assert.Contains(">Moving abroad</textarea>", html);
        }

        /// <summary>An employee chosen from the clearance combo (his details filled in) is sent for clearance to the employee
        /// selected in the list: one row of his code stored; with no one selected it is refused.</summary>
        [Theory]
        [InlineData(true, "Record Saved Successfully", 1)]
        [InlineData(false, "Please Select Atleast One Employee", 0)]
        public void ClearanceSaved(bool selectClearer, string message, int rows)
        {
            Site.Exec("DELETE FROM EMP_CLEARANCE WHERE Emp_Code = 'UX24C'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX24C'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_DESIGNATION) VALUES ('UX24C', '1', 'UX24D', 'UX24N')");
            JobSetups();
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_NIC, EMP_JOINDATE) VALUES ('UX24C', 'UX24C', 'Clear', 'Leaver', '1', '12345-1234567-1', '2020-01-01'), ('UX24H', 'UX24H', 'Clear', 'Head', '1', NULL, '2020-01-01')");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "csp/EmployeeClearance.aspx?M=4&S=0", token);
            string leaver = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(html, "<option value=\"([^\"]*\\[UX24C\\][^\"]*)\"").Groups[1].Value);
            string head = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(html.Substring(html.IndexOf("_lsbEmployee")), "<option value=\"([^\"]*\\[UX24H\\][^\"]*)\"").Groups[1].Value);
            site.PostBack(Content + "txt_CardNo", Content + "txt_CardNo", leaver);
            Assert.Contains("value=\"12345-1234567-1\"", site.Html);
            site.PostBack(Content + "SaveChanges", Content + "Rdp_ResignationDate$dateInput", "2026-12-01", Content + "Rdp_LastWorkingDay$dateInput", "2026-12-31",
                Content + "ddl_ReasonForLeaving", "LT01", Content + "lsbEmployee", selectClearer ? head : "");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM EMP_CLEARANCE WHERE Emp_Code = 'UX24C' AND EmpAct_Code = 'UX24H' AND ClrReason = 'LT01' AND ClrLstDay = '2026-12-31'")));
        }

        [Theory]
        [InlineData("jp/OrgChart.aspx?M=0&S=2&Report=DEPT")]
        [InlineData("csp/EmployeeClearance.aspx?M=4&S=0")]
        public void ScreenOpens(string path)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
        }

        /// <summary>A report group added on the detail tab is stored and listed.</summary>
        [Fact]
        public void ReportGroupAdded()
        {
            string token, title = "UX24 group " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = SignedIn(out token);
            Open(site, "csp/ReportGroup.aspx?M=4&S=0", token);
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + "RptGrp_Code", title.Substring(10), Content + "RptGrp_Title", title, Content + "RptGrp_Description", "letters");
            Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RPT_GROUP WHERE RptGrp_Title = '" + title + "'")));
            Assert.Contains(title, site.Html);
            Site.Exec("DELETE FROM RPT_GROUP WHERE RptGrp_Title = '" + title + "'");
        }

        /// <summary>The pre-employment form a candidate filled on the job portal (its stand-in) shows in the candidate's form; an unknown candidate gets none.</summary>
        [Fact]
        public void PreEmploymentFormFromJobPortal()
        {
            Site.Exec("INSERT IGNORE INTO JP_PREEMPFORM (CAND_ID, AF_PI_EMP_NAME, AF_PI_CNIC_NO) VALUES ('UX24C1', 'Sana Malik', '35202-1234567-1')");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "rec/cn_assesmentform.aspx?cid=UX24C1", token);
            Assert.Contains("value=\"Sana Malik\"", html);
            Assert.Contains("id=\"Panel1\"", html);
            html = Open(site, "rec/cn_assesmentform.aspx?cid=UX24NONE", token);
            Assert.DoesNotContain("id=\"Panel1\"", html);
            Assert.Contains("id=\"Panel2\"", html);
        }

        /// <summary>The letters screens (correspondence, recruitment) list the templates of the report group chosen, each with its generate and print links.</summary>
        [Theory]
        [InlineData("csp/Letters.aspx?M=4&S=0&id=24001", "GenerateDocument.aspx?id=24001&amp;rg=24001", "PrintDocument.aspx?id=24001&amp;rg=24001")]
        [InlineData("rec/Letter.aspx?M=1&S=0&id=24001", "GenerateDocuments.aspx?id=24001&amp;rg=24001", "PrintDocument.aspx?id=24001&amp;rg=24001")]
        public void LettersListTemplatesOfGroup(string path, string generate, string print)
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Tmplt_Active) VALUES (24001, 'UX24T', 'UX24 warning letter', 24001, 1)");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, path, token);
            Assert.Contains("UX24 warning letter", html);
            Assert.Contains(generate, html);
            Assert.Contains(print, html);
        }

        /// <summary>A job position saved with its department, location, section, job title, grade and designation; without a department it is refused.</summary>
        [Theory]
        [InlineData(true, "Record Saved Successfully", 1)]
        [InlineData(false, "Please Select Department", 0)]
        public void JobPositionSaved(bool withDepartment, string message, int rows)
        {
            JobSetups();
            string token, code = "J" + Guid.NewGuid().ToString("N").Substring(0, 7);
            Site site = SignedIn(out token);
            Open(site, "jp/NewJD.aspx?M=0&S=1&id=0", token);
            site.PostBack(Content + "SaveChanges", Content + "txtJobCode", code, Content + "txtJobDesc", "UX24 Clerk",
                Content + "ddlDepartments", withDepartment ? "UX24D" : "0", Content + "ddlLocation", "UX24L", Content + "ddlSection", "UX24S",
                Content + "ddlJobTitle", "UX24T", Content + "ddlEmployeeGrade", "UX24G", Content + "ddlDesignation", "UX24N");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM JPFL_JD WHERE JD_CODE = '" + code + "' AND DPT_ID = 'UX24D' AND DSG_ID = 'UX24N'")));
        }

        /// <summary>The positions budgeted for a job position (or a designation) checked in the list are stored; with none checked the save is refused.</summary>
        [Theory]
        [InlineData("jp/BudgetedPositions.aspx", "UX24 Budget Clerk", "SELECT JD_POSITIONS FROM SETUP_BudgetedPositions WHERE JD_ID = 'UX24JB' ORDER BY S_NO DESC LIMIT 1", true, "Records Updated Successfully")]
        [InlineData("jp/BudgetedPositions.aspx", "UX24 Budget Clerk", "SELECT JD_POSITIONS FROM SETUP_BudgetedPositions WHERE JD_ID = 'UX24JB' ORDER BY S_NO DESC LIMIT 1", false, "Please Select at Least One Record to Save")]
        [InlineData("jp/BudgetedPositionsDesignation.aspx", "UX24 Designation", "SELECT BPD_POSITIONS FROM Setup_BudgetedPositionsDesignation WHERE BPD_ID = 'UX24N'", true, "Records Updated Successfully")]
        [InlineData("jp/BudgetedPositionsDesignation.aspx", "UX24 Designation", "SELECT BPD_POSITIONS FROM Setup_BudgetedPositionsDesignation WHERE BPD_ID = 'UX24N'", false, "Please Select at Least One Record to Save")]
        public void BudgetedPositionsSaved(string path, string title, string storedSql, bool check, string message)
        {
            JobSetups();
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, JD_STATUS) VALUES ('UX24JB', 'UX24JB', 'UX24 Budget Clerk', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 1)");
            Site.Exec("INSERT IGNORE INTO Setup_BudgetedPositionsDesignation (S_NO, BPD_ID, BPD_TITLE, BPD_STATUS, BPD_POSITIONS) VALUES (24001, 'UX24N', 'UX24 Designation', 1, 0)");
            int positions = new Random().Next(10, 99);
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, path + "?M=0&S=0", token);
            var row = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkH)\" /></td><td>" + title + "</td>.*?name=\"([^\"]*txtRemarksEdit)\"", System.Text.RegularExpressions.RegexOptions.Singleline);
            site.PostBack(Content + "Button2", check ? row.Groups[1].Value : "unchecked", "on", row.Groups[2].Value, positions.ToString());
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            object stored = Scalar(storedSql);
            Assert.Equal(check, stored != null && Convert.ToInt32(stored) == positions);
        }

        /// <summary>The job positions of the department searched are listed, each with its edit link to the job position screen.</summary>
        [Fact]
        public void JobPositionsListedByDepartment()
        {
            JobSetups();
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, JD_STATUS) VALUES ('UX24JB', 'UX24JB', 'UX24 Budget Clerk', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 1)");
            string token;
            Site site = SignedIn(out token);
            Open(site, "jp/JDListing.aspx?ClickTag=0&M=0&S=1", token);
            string html = site.PostBack(Content + "btnSearch", Content + "ddlDepartments", "UX24D");
            Assert.Contains("UX24 Budget Clerk", html);
            Assert.Contains("NewJD.aspx?id=UX24JB&amp;M=0&amp;S=1", html);
        }

        /// <summary>A letter template needs its report group, code, title and an HTML file, in that order.</summary>
        [Theory]
        [InlineData("0", "X1", "T", "Please select category")]
        [InlineData("24001", "", "T", "Please! enter code.")]
        [InlineData("24001", "X1", "", "Please! enter title.")]
        [InlineData("24001", "X1", "T", "Please! Select valid html file.")]
        public void ReportTemplateRequiresGroupCodeTitleAndFile(string group, string code, string title, string message)
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "csp/ReportTemplate.aspx?M=4&S=0", token);
            if (group != "0") site.PostBack(Content + "ddlReportGroup", Content + "ddlReportGroup", group);
            site.PostBack(Content + "btnSaveTemplate", Content + "ddlReportGroup", group, Content + "txtCode", code, Content + "txtTitle", title);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
        }

        /// <summary>A letter template is saved in the report group chosen with its HTML file (kept in the template) and listed in the group; a file of another kind is refused.</summary>
        [Theory]
        [InlineData("ux24letter.html", "Record Saved Successfully", 1)]
        [InlineData("ux24letter.txt", "Invalid file format, please select only html file", 0)]
        public void ReportTemplateSavedWithItsFile(string file, string message, int rows)
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Tmplt_Active) VALUES (24001, 'UX24T', 'UX24 warning letter', 24001, 1)");
            string token, code = "L" + Guid.NewGuid().ToString("N").Substring(0, 7);
            Site site = SignedIn(out token);
            Open(site, "csp/ReportTemplate.aspx?M=4&S=0", token);
            site.PostBack(Content + "ddlReportGroup", Content + "ddlReportGroup", "24001");
            site.PostBack(Content + "tabTemplate", "__EVENTARGUMENT", "1", Content + "ddlReportGroup", "24001");
            site.PostFile(Content + "btnSaveTemplate", Content + "txtFileUpload", file, "<html><body>Dear [EMP_NAME]</body></html>",
                Content + "ddlReportGroup", "24001", Content + "txtCode", code, Content + "txtTitle", "UX24 letter " + code, Content + "ddlModule", "1");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + code + "' AND RptGrp_Id = 24001 AND Tmplt_Document = '<html><body>Dear [EMP_NAME]</body></html>'")));
            Assert.Equal(rows == 1, site.Html.Contains("<td>UX24 letter " + code + "</td>"));
            Site.Exec("DELETE FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + code + "'");
        }

        /// <summary>A letter is generated from its template for the employee ticked in the list (its bookmarks filled in, numbered with the template's prefix) and opened for printing; with none ticked none is.</summary>
        [Theory]
        [InlineData("csp/GenerateDocument.aspx?id=24010&rg=24001&M=4&S=0", true, "")]
        [InlineData("csp/GenerateDocument.aspx?id=24010&rg=24001&M=4&S=0", false, "To generate document, select one or more rows from grid")]
        [InlineData("rec/GenerateDocuments.aspx?id=24010&rg=24001&M=1&S=0", true, "")]
        public void LetterGeneratedForTheEmployeeTicked(string path, bool tick, string message)
        {
            LetterTemplate();
            Site.Exec("DELETE FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, path, token);
            string box = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkGenerate)\" /></td><td></td><td>UX24E1</td>").Groups[1].Value;
            html = site.PostBack(Content + "btnPreview", tick ? box : "unticked", "on");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage").Trim());
            Assert.Equal(tick ? "<p>Dear Nadia (UX24E1), ref UX24-0001</p>" : null, Scalar("SELECT DOC_LETTER FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010 AND DOC_RECIPIENTID = 'UX24E1'"));
            Assert.Equal(tick, html.Contains("ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=" + Scalar("SELECT DOC_ID FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010") + "'"));
        }

        /// <summary>A letter generated for an employee is listed among the template's documents, printed (its print count goes up) and opened in the report viewer; printing with none ticked is refused.</summary>
        [Theory]
        [InlineData("csp", true, "", 1)]
        [InlineData("csp", false, "Please Select at Least One Employee", 0)]
        [InlineData("rec", true, "", 1)]
        public void LetterPrinted(string folder, bool tick, string message, int printed)
        {
            LetterTemplate();
            JobSetups();
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX24E1'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_LOCATION, PL_DIVISION) VALUES ('UX24E1', '1', 'UX24D', 'UX24L', 'UX24S')");
            Site.Exec("DELETE FROM RPT_DOCUMENT WHERE DOC_ID = 24090");
            Site.Exec("INSERT INTO RPT_DOCUMENT (DOC_ID, TMPLT_ID, DOC_NUMBER, DOC_DATE, DOC_LETTER, DOC_KEYCOLUMNS, DOC_KEYVALUES, MODULE_ID, DOC_RECIPIENTID) VALUES (24090, 24010, 'UX24-P001', NOW(), '<p>Dear Nadia</p>', 'EMP_ID', 'UX24E1', 1, 'UX24E1')");
            string token;
            Site site = SignedIn(out token);
            Open(site, folder + "/PrintDocument.aspx?id=24010&M=4&S=0", token);
            string html = site.PostBack(Content + "btnSearch");
            string box = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*ChkBox)\" /></td><td>UX24E1</td><td>[^<]*</td><td>UX24-P001</td>").Groups[1].Value;
            html = site.PostBack(Content + "btnPreview", tick ? box : "unticked", "on");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal((long)printed, Convert.ToInt64(Scalar("SELECT IFNULL(DOC_PRINTCOUNT, 0) FROM RPT_DOCUMENT WHERE DOC_ID = 24090")));
            Assert.Equal(tick, html.Contains("ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=24090 "));
        }

        /// <summary>A letter sent to the signed-in employee is in his mail box; previewed, it opens in the report viewer, and he mails it on (queued with the letter as its body).</summary>
        [Fact]
        public void LetterInTheMailBoxPreviewedAndMailed()
        {
            LetterTemplate();
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ux24mail'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('ux24mail', '1')");
            Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_RECIPIENT = 'ux24mail@example.com'");
            Site.Exec("DELETE FROM RPT_DOCUMENT WHERE DOC_ID = 24092");
            Site.Exec("INSERT INTO RPT_DOCUMENT (DOC_ID, TMPLT_ID, DOC_NUMBER, DOC_DATE, DOC_LETTER, DOC_KEYCOLUMNS, DOC_KEYVALUES, MODULE_ID, DOC_SENDERID, DOC_RECIPIENTID) VALUES (24092, 24010, 'UX24-M001', NOW(), '<p>Dear Mail</p>', 'EMP_ID', 'ux24mail', 1, 'UX24E1', 'ux24mail')");
            Site site = UserSignedIn("ux24mail", "mail24");
            string html = Open(site, "csp/mailbox.aspx?M=4&S=0", Token(site));
            Assert.Contains("<td>UX24-M001</td>", html);
            string row = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*)btn_Preview\"").Groups[1].Value;
            html = site.PostBack("", row + "btn_Preview.x", "1", row + "btn_Preview.y", "1", Content + "box", "rdo_Inbox");
            Assert.Contains("ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=24092'", html);
            site.PostBack("", row + "btn_SendEmail.x", "1", row + "btn_SendEmail.y", "1", Content + "box", "rdo_Inbox");
            Assert.Equal("Email Sent Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal("<p>Dear Mail</p>", Scalar("SELECT MQ_BODY FROM ADMIN_MAILQUEUE WHERE MQ_RECIPIENT = 'ux24mail@example.com' AND MQ_SUBJECT = 'UX24 offer letter'"));
        }

        /// <summary>A template's document is saved with the bookmarks put in it and the entity they come from; without an entity it is refused.</summary>
        [Theory]
        [InlineData("1", "Record Saved Successfully", "<p>Dear «Employee.First Name»</p>")]
        [InlineData("0", "Please select entities", "<p>Dear</p>")]
        public void TemplateBookmarksSaved(string entity, string message, string stored)
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("DELETE FROM RPT_TEMPLATE WHERE Tmplt_Id = 24012");
            Site.Exec("INSERT INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (24012, 'UX24BM', 'UX24 bookmark letter', 24001, 1, 1, '<p>Dear</p>')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "csp/Bookmark.aspx?id=24012&M=4&S=0", token);
            site.PostBack(Content + "btnSave", Content + "ddlEntities", entity, Content + "txt_document", "<p>Dear «Employee.First Name»</p>");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(stored, Scalar("SELECT Tmplt_Document FROM RPT_TEMPLATE WHERE Tmplt_Id = 24012"));
        }

        /// <summary>The interviews scheduled with assessors of the signed-in employee's department are listed with their candidates.</summary>
        [Fact]
        public void ScheduledInterviewsListed()
        {
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ux24sch'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('ux24sch', '1', 'UX24D')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, CND_NAME) VALUES ('UX24CA', 'Hina Candidate')");
            Site.Exec("INSERT IGNORE INTO RECT_SCHEDULING (SCH_ID, SCH_TITLE, SCH_ON, CND_ID, ASR_ID) VALUES ('UX24SC', 'UX24 technical interview', '2026-12-20 10:00', 'UX24CA', 'ux24sch')");
            Site site = UserSignedIn("ux24sch", "sched24");
            string html = Open(site, "rec/ScheduledInterviews.aspx", Token(site));
            Assert.Contains("<div>UX24 technical interview | Hina Candidate | ", html);
        }

        /// <summary>The job description hierarchy screen offers the active job positions, and its view opens the hierarchy report of the one chosen.</summary>
        [Fact]
        public void JobHierarchyReportOfThePositionChosen()
        {
            JobSetups();
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, JD_STATUS) VALUES ('UX24JB', 'UX24JB', 'UX24 Budget Clerk', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 1)");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "jp/JdListingDetail.aspx?M=0&S=1", token);
            Assert.Contains("<option value=\"UX24JB\">", html);
            Assert.Contains("ViewReport.aspx?ReportName=rptJdHierarchy&amp;jdid=", html);
            html = Open(site, "Home/ViewReport.aspx?ReportName=rptJdHierarchy&jdid=UX24JB", token);
            Assert.Contains("<td>UX24JB</td><td>UX24 Budget Clerk</td>", html);
        }

        /// <summary>A document attached with its name, category and file is stored; without a category it is refused.</summary>
        [Theory]
        [InlineData(true, "Record Saved Successfully", 1)]
        [InlineData(false, "Please Select Category.", 0)]
        public void DocumentAttached(bool category, string message, int rows)
        {
            string id = "UX24" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            string token;
            Site site = SignedIn(out token);
            Open(site, "csp/AddDocument.aspx?ClickTag=1&M=4&S=0", token);
            site.PostFile(Content + "btnAttach", Content + "fuDoc", "policy.pdf", "%PDF-1.4", Content + "txtDocumentName", id + " policy", Content + "ddlDocCategory", category ? id : "0");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ESS_DOCUMENTS WHERE EDC_NAME = '" + id + " policy' AND DCT_ID = '" + id + "' AND EDC_FILENAME = 'policy.pdf'")));
            Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'");
        }

        /// <summary>An attribute chosen in the entity tree becomes a criteria column of the template (listed as entity.attribute), and is deleted from the list.</summary>
        [Fact]
        public void TemplateCriteriaColumnAddedAndDeleted()
        {
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Entity_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (24013, 'UX24AT', 'UX24 criteria letter', 24001, 1, 1, 1, '<p>x</p>')");
            Site.Exec("DELETE FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = 24013");
            const string stored = "SELECT COUNT(*) FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = 24013 AND ENTITY_ID = 1 AND TPTSNCR_AATID = 2";
            string token;
            Site site = SignedIn(out token);
            Open(site, "csp/Attributes.aspx?id=24013", token);
            site.PostBack("trEntities", "__EVENTARGUMENT", "2");
            string html = site.PostBack("", "btnInsertAttribute", "x");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            Assert.Contains("<td>Employee.First Name</td>", html);
            Assert.Equal(1L, Convert.ToInt64(Scalar(stored)));
            site.PostBack(System.Text.RegularExpressions.Regex.Match(html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Delete").Groups[1].Value);
            Assert.Equal("Record Deleted Successfully", site.Text("lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar(stored)));
        }

        /// <summary>The jobs of approved hiring requests are listed; a job's apply link opens its application form, its preview the job.</summary>
        [Fact]
        public void JobsListedWithTheirApplicationForm()
        {
            JobSetups();
            Site.Exec("INSERT IGNORE INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_CODE, FNA_TITLE) VALUES ('UX24F', 'UX24F', 'UX24 Area')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('UX24E', 'UX24E', 'UX24 Permanent', 0)");
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, FNA_ID, JD_STATUS) VALUES ('UX24JL', 'UX24JL', 'UX24 Listed Analyst', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 'UX24F', 1)");
            Site.Exec("INSERT IGNORE INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, EMT_ID, REQ_STATUS) VALUES (24001, 'UX24JL', 'UX24D', 'UX24E', 7)");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION) SELECT 24001, 1, 7 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM RECT_REQUEST2 WHERE REQ_ID = 24001)");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "jp/JobsListing.aspx?M=0&S=1", token);
            string first = System.Text.RegularExpressions.Regex.Match(html, "<span class=\"job\">([^<(]*) \\(").Groups[1].Value;
            Assert.NotEmpty(first);
            site.PostBack(System.Text.RegularExpressions.Regex.Match(html, "__doPostBack\\(&#39;([^&]*lnkApply)&#39;").Groups[1].Value);
            Assert.Equal("Apply For " + first, site.Text("ctl00_ContentPlaceHolder1_lblHeading"));
            Open(site, "jp/JobsListing.aspx?p=dvJobPreview&JDID=UX24JL&M=0&S=1", token);
            Assert.Equal("Job Preview : UX24 Listed Analyst", site.Text("ctl00_ContentPlaceHolder1_lblHeading"));
        }

        /// <summary>The organisation chart offers the departments, grades and job titles its chart is drawn for.</summary>
        [Fact]
        public void OrgChartOffersItsChoices()
        {
            JobSetups();
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "jp/OrgChart.aspx?M=0&S=2&Report=JD", token);
            Assert.Contains("(UX24D) UX24 Department", html);
            Assert.Contains("(UX24G) UX24 Grade", html);
            Assert.Contains("(UX24T) UX24 Job Title", html);
        }
    }
}
