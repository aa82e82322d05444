using System;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The self-service (Ess/) and personnel (Pers/) screens, at the URLs the menus and links give.</summary>
    public class Screens23Tests
    {
        const string Content = "ctl00$ContentPlaceHolder1$";

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        /// <summary>Opens the screen with the session's token (as the menu links pass it) and checks it showed.</summary>
        static string Open(Site site, string path)
        {
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            string token = System.Text.RegularExpressions.Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            string html = site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            Assert.True(!html.Contains("Server Error") && !html.Contains("Exception") && !site.Url.AbsolutePath.ToLower().Contains("login")
                && !site.Url.AbsolutePath.Contains("ValidationMessage"), path + " -> " + site.Url + "\n" + html.Substring(0, Math.Min(3000, html.Length)));
            return html;
        }

        [Theory]
        [InlineData("Ess/ALoanRequests.aspx")]
        [InlineData("Ess/AddEmail.aspx")]
        [InlineData("Ess/DocumentRequestAction.aspx")]
        [InlineData("Ess/EditEmployeeClearance.aspx?M=7&S=7&EMPID=(UXT1)&EMPNAME=[Test]")]
        [InlineData("Ess/Empstatusfrm.aspx?M=7&S=0")]
        [InlineData("Ess/EssReq.aspx?M=7&S=0")]
        [InlineData("Ess/feedback.aspx?empId=UXT1")]
        [InlineData("Ess/LoanDetail.aspx?M=7&S=5")]
        [InlineData("Ess/Pending_Emails.aspx?M=7&S=0")]
        [InlineData("Ess/PF_WITHD_REQUEST.aspx?M=7&S=0")]
        [InlineData("Ess/PFWithDrawFrm.aspx?M=7&S=0")]
        [InlineData("Ess/pro_emp_progressrpt.aspx?M=7&S=0")]
        [InlineData("Ess/Prorecfrm.aspx?M=7&S=0")]
        [InlineData("Ess/ProvidentFund.aspx?M=7&S=0")]
        [InlineData("Ess/ReportSelectionCriteria.aspx?M=7&S=5&ReportName=LeaveTemplateReport")]
        [InlineData("Ess/TemplateDetail.aspx?M=7&S=5")]
        [InlineData("Ess/TemplateStatus.aspx?M=7&S=5")]
        [InlineData("Ess/Vehicle_Info_Frm.aspx?M=7&S=0")]
        [InlineData("Ess/View_Manualtimesheet_Req.aspx?M=7&S=0")]
        [InlineData("Ess/ViewEmpClearance.aspx?M=7&S=7")]
        [InlineData("Ess/ViewEmpStatusChange.aspx?M=7&S=0")]
        [InlineData("Ess/LeaveApplicationDetail.aspx?M=7&S=0")]
        [InlineData("Ess/ViewProRec.aspx?M=7&S=0")]
        [InlineData("Ess/WebForm1.aspx?M=7&S=0")]
        [InlineData("Pers/AssignJD.aspx?M=5&S=1")]
        [InlineData("Pers/ChangeReporting.aspx?M=5&S=1")]
        [InlineData("Pers/CriteriaScreen.aspx?M=5&S=4")]
        [InlineData("Pers/DepartmentList.aspx?M=5&S=4")]
        [InlineData("Pers/Documents.aspx?M=5&S=0")]
        [InlineData("Pers/EmailConfig.aspx?M=5&S=0")]
        [InlineData("Pers/EmoCodelookup.aspx")]
        [InlineData("Pers/Empdetail.aspx?M=6&S=4")]
        [InlineData("Pers/EmployeeCard.aspx?M=5&S=1")]
        [InlineData("Pers/EmpTraining.aspx?M=5&S=4&ReportName=EmpTraining")]
        [InlineData("Pers/Language.aspx?M=5&S=0")]
        [InlineData("Pers/OffDays.aspx?M=5&S=0")]
        [InlineData("Pers/PasswordManagement.aspx?M=5&S=0")]
        [InlineData("Pers/Report/R_EmployeeDataCollection.aspx?EmpId=UXT1")]
        [InlineData("Pers/Report/ReportViewer.aspx?From=UXT1&To=UXT1")]
        [InlineData("Pers/Report/ViewReports.aspx?ReportName=x")]
        [InlineData("Pers/ReportConfiguration.aspx?Cri=Emp")]
        [InlineData("Pers/ReportSelectionCriteria.aspx?M=5&S=4&ReportName=DeploymentStatus")]
        [InlineData("Pers/setupPrefix.aspx?M=5&S=0")]
        [InlineData("Pers/StaffLoanSetup.aspx?M=5&S=0")]
        [InlineData("Pers/SynchingStatus.aspx?M=6&S=4")]
        public void Opens(string path)
        {
            Open(Site.SignedIn(), path);
        }

        /// <summary>The code/title screens of personnel setup add a record from the Add New tab.</summary>
        [Theory]
        [InlineData("Pers/setupPrefix.aspx?M=5&S=0", "PFX_CODE", "PFX_NAME", "SETUP_PREFIX")]
        [InlineData("Pers/Language.aspx?M=5&S=0", "LANGUAGE_CODE", "LANGUAGE_TITLE", "SETUP_LANGUAGE")]
        [InlineData("Pers/Documents.aspx?M=5&S=0", "DOCUMENT_CODE", "DOCUMENT_TITLE", "SETUP_DOCUMENTS")]
        public void CodeTitleAdded(string path, string code, string title, string table)
        {
            string value = "U" + DateTime.Now.ToString("HHmmssff");
            Site site = Site.SignedIn();
            Open(site, path);
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + code, value, Content + title, "Title " + value);
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + title + " = 'Title " + value + "'")));
            Site.Exec("DELETE FROM " + table + " WHERE " + title + " = 'Title " + value + "'");
        }

        /// <summary>A language with an empty title is refused with the rule's message, and nothing is stored.</summary>
        [Fact]
        public void LanguageWithoutTitleRefused()
        {
            string value = "R" + DateTime.Now.ToString("HHmmssff"), title = "", message = "Title cannot be empty";
            Site site = Site.SignedIn();
            Open(site, "Pers/Language.aspx?M=5&S=0");
            site.ClickTab("Add New");
            site.PostBack(Content + "SaveChanges", Content + "LANGUAGE_CODE", value, Content + "LANGUAGE_TITLE", title);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_LANGUAGE WHERE LANGUAGE_CODE = '" + value + "' AND LANGUAGE_TITLE = '" + title + "'")));
        }

        /// <summary>The feedback pop-up stores the employee's feedback with his mail; without a title it is refused.</summary>
        [Theory]
        [InlineData("Canteen", "Thank you for your feedback.", 1)]
        [InlineData("", "Title cannot be empty", 0)]
        public void FeedbackSent(string title, string message, long stored)
        {
            string emp = "UXF" + DateTime.Now.ToString("HHmmssff"), text = "Feedback " + emp;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_EMAIL, ACG_ID) VALUES ('" + emp + "', '" + emp + "', 'Feed', 'Back', 'feed@example.com', '1')");
            Site site = Site.SignedIn();
            Open(site, "Ess/feedback.aspx?empId=" + emp);
            site.PostBack("btnSend", "txtTitle", title, "txtComments", text);
            string shown = site.Text("lblMessage");
            object count = Scalar("SELECT COUNT(*) FROM SETUP_FEEDBACK WHERE EMP_ID = '" + emp + "' AND EMP_EMAIL = 'feed@example.com' AND FED_DESC = '" + text + "'");
            Site.Exec("DELETE FROM SETUP_FEEDBACK WHERE EMP_ID = '" + emp + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            Assert.Equal(message, shown);
            Assert.Equal(stored, Convert.ToInt64(count));
        }

        /// <summary>The password policy is saved (or updated) with valid values; a minimum length under 4 is refused and not stored.</summary>
        [Theory]
        [InlineData("7", "Password Policy")]
        [InlineData("2", "(Password Minimum Lenght) Value must be Greater Than 4")]
        public void PasswordPolicySaved(string minLength, string message)
        {
            Site site = Site.SignedIn();
            Open(site, "Pers/PasswordManagement.aspx?M=5&S=0");
            site.PostBack(Content + "SaveChanges", Content + "Pswd_History", "30", Content + "Pswd_Exp_Days", "90", Content + "Pswd_Exp_War", "5",
                Content + "Pswd_History_lmt", "3", Content + "Pswd_Lenght_Min", minLength, Content + "Pswd_Lenght_Max", "20", Content + "Grace_Login", "2");
            Assert.StartsWith(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(minLength == "7", Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PASSWORD_POLICY WHERE Pwd_Lenght_Min = '" + minLength + "'")) > 0);
        }

        /// <summary>Pending emails: searching by status lists the queued mails of that status only.</summary>
        [Fact]
        public void PendingEmailsSearchedByStatus()
        {
            string id = "UX23" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO ADMIN_MAILQUEUE (MQ_ID, MQ_STATUS, MQ_FROM, MQ_RECIPIENT, MQ_SUBJECT) VALUES ('" + id + "P', 'Pending', 'hr@example.com', 'a@example.com', 'Subject " + id + "P'), ('" + id + "S', 'Sent', 'hr@example.com', 'a@example.com', 'Subject " + id + "S')");
            Site site = Site.SignedIn();
            Open(site, "Ess/Pending_Emails.aspx?M=7&S=0");
            string html = site.PostBack(Content + "SearchEmail", Content + "rcb_status", "1");
            Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_ID LIKE '" + id + "%'");
            Assert.Contains("Subject " + id + "P", html);
            Assert.DoesNotContain("Subject " + id + "S", html);
        }

        /// <summary>
        /// Employee clearance: the actor's pending clearances are listed; his remarks and clearance are stored
        /// (EditEmployeeClearance, the pop-up the list opens), and empty remarks are refused.
        /// </summary>
        [Theory]
        [InlineData("Cleared all dues", "on", 1)]
        [InlineData("", "on", 0)]
        public void ClearanceListedAndCleared(string remarks, string status, int stored)
        {
            string emp = "UXC" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT IGNORE INTO gn_code (CD_SCODE, cd_sdesc) VALUES ('UXR', 'Resigned')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + emp + "', '" + emp + "', 'Leaving', 'Person')");
            Site.Exec("INSERT INTO Emp_Clearance (Clr_ID, Emp_Code, EmpAct_Code, ClrReason, ClrStatus, ClrDate) VALUES ('" + emp + "', '" + emp + "', 'UXT1', 'UXR', 0, NOW())");
            Site site = Site.SignedIn();
            string list = Open(site, "Ess/ViewEmpClearance.aspx?M=7&S=7");
            Assert.Contains("Leaving Person", list);
            site.Get("Ess/EditEmployeeClearance.aspx?M=7&S=7&EMPID=(" + emp + ")&EMPNAME=[Leaving Person]");
            site.PostBack("SaveChanges", "txt_Remarks", remarks, "chk_Status", status);
            if (stored == 0) Assert.Equal("Remarks Cannot Be Empty", site.Text("lblMessage"));
            object clrStatus = Scalar("SELECT ClrStatus FROM Emp_Clearance WHERE Clr_ID = '" + emp + "'");
            Site.Exec("DELETE FROM Emp_Clearance WHERE Clr_ID = '" + emp + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            Assert.Equal(stored, Convert.ToInt32(clrStatus));
        }

        /// <summary>The report screens open their report in the report viewer, which shows it.</summary>
        [Theory]
        [InlineData("Pers/SynchingStatus.aspx?M=6&S=4", "btnView1", "SynchReport")]
        [InlineData("Ess/ReportSelectionCriteria.aspx?M=7&S=5&ReportName=LeaveTemplateReport", "btn_preview", "LeaveTemplateReport")]
        [InlineData("Pers/ReportSelectionCriteria.aspx?M=5&S=4&ReportName=DeploymentStatus", "btn_preview", "DeploymentStatus")]
        [InlineData("Pers/EmpTraining.aspx?M=5&S=4&ReportName=EmpTraining", "btn_preview", "EmpTraining")]
        [InlineData("Pers/DepartmentList.aspx?M=5&S=4", "rdbtnSubmitt", "")]
        [InlineData("Ess/LeaveApplicationDetail.aspx?M=7&S=5", "btnView", "LeaveApplicationDetail", "rdp_Date$dateInput", "2026-01-01", "toDate$dateInput", "2026-12-31")]
        [InlineData("Pers/Empdetail.aspx?M=6&S=4", "btnView1", "rptEmpDetail")]
        [InlineData("Ess/TemplateStatus.aspx?M=7&S=5", "btnView", "TemplateStatus", "rdp_Date$dateInput", "2026-01-01", "toDate$dateInput", "2026-12-31")]
        public void ReportOpened(string path, string button, string report, params string[] fields)
        {
            // a grade, department and designation to choose "ALL" of
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('UX23', 'UX23', 'Grade', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UX23', 'UX23', 'Department', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('UX23', 'UX23', 'Designation', 1)");
            Site site = Site.SignedIn();
            Open(site, path);
            string html = site.PostBack(Content + button, Array.ConvertAll(fields, f => f.Contains("$") ? Content + f : f));
            string url = System.Text.RegularExpressions.Regex.Match(html, @"window.open\('\.\./([Hh]ome/ViewReport\.aspx\?ReportName=" + report + "[^']*)'").Groups[1].Value;
            try
            {
                Assert.True(url != "", html);
                Open(site, url);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMPLOYEEGRADE WHERE EMPG_ID", "SETUP_DEPARTMENT WHERE DPT_ID", "SETUP_DESIGNATION WHERE DSG_ID" })
                    Site.Exec("DELETE FROM " + t + " = 'UX23'");
            }
        }

        /// <summary>Add email: each click on create adds one more address box, kept across post-backs.</summary>
        [Fact]
        public void EmailBoxesAdded()
        {
            Site site = Site.SignedIn();
            Open(site, "Ess/AddEmail.aspx");
            site.PostBack("btnCreate");
            string html = site.PostBack("btnCreate", "txtData0", "a@example.com");
            Assert.Contains("name=\"txtData1\"", html);
            Assert.Contains("value=\"a@example.com\"", html);
        }

        /// <summary>Screens that act on a chosen item refuse to act while nothing is chosen.</summary>
        [Theory]
        [InlineData("Pers/AssignJD.aspx?M=5&S=1", "Btn_ApplyJD", "Please Select Job Position")]
        [InlineData("Pers/CriteriaScreen.aspx?M=5&S=4", "Btn_ApplyJD", "Please Select Job Position")]
        [InlineData("Pers/OffDays.aspx?M=5&S=0", "SaveChanges", "Please Select Period")]
        [InlineData("Pers/StaffLoanSetup.aspx?M=5&S=0", "SaveChanges", "Please Select Loan Type")]
        [InlineData("Ess/Empstatusfrm.aspx?M=7&S=0", "btn_Save", "Please Select Employee")]
        [InlineData("Ess/Prorecfrm.aspx?M=7&S=0", "btn_Save", "Please Select Employee")]
        [InlineData("Ess/pro_emp_progressrpt.aspx?M=7&S=0", "btn_Save", "Please Select Employee")]
        [InlineData("Ess/WebForm1.aspx?M=7&S=0", "btn_Save", "Kindly Enter Amount of Loan")]
        [InlineData("Ess/PFWithDrawFrm.aspx?M=7&S=0", "btn_Save", "Kindly Enter Withdrawal Amount")]
        [InlineData("Ess/Vehicle_Info_Frm.aspx?M=7&S=0", "btn_Save", "Kindly Enter Vehicle No")]
        public void NothingChosenRefused(string path, string button, string message)
        {
            Site site = Site.SignedIn();
            Open(site, path);
            site.PostBack(Content + button);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
        }

        /// <summary>Off days: Sunday chosen as the off day of a leave group in December 2026 sets its four Sundays off.</summary>
        [Fact]
        public void OffDaysSaved()
        {
            string group = "UXLG" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO SETUP_LEAVEGROUP (LVG_ID, LVG_CODE, LVG_TITLE, CPY_ID) VALUES ('" + group + "', '" + group + "', 'Off day group', 1)");
            Site site = Site.SignedIn();
            Open(site, "Pers/OffDays.aspx?M=5&S=0");
            site.PostBack(Content + "SaveChanges", Content + "rdc_Calender_Period", "12", Content + "ddlLeaveGroup", group, Content + "lsbOffdays", "Sunday");
            string message = site.Text("ctl00_ContentPlaceHolder1_lblMessage");
            object days = Scalar("SELECT COUNT(*) FROM hr_leave_offday_setup WHERE lod_lg_code = '" + group + "' AND lod_period = '12' AND lod_offdayDesc = 'Sunday'");
            Site.Exec("DELETE FROM hr_leave_offday_setup WHERE lod_lg_code = '" + group + "'");
            Site.Exec("DELETE FROM setup_hr_offdays WHERE od_lg_code = '" + group + "'");
            Site.Exec("DELETE FROM SETUP_LEAVEGROUP WHERE LVG_ID = '" + group + "'");
            Assert.Equal("Record saved succussfully.", message);
            Assert.Equal(4L, Convert.ToInt64(days));
        }

        /// <summary>Employee data collection: the chosen employee's data collection report is shown; none chosen is refused.</summary>
        [Theory]
        [InlineData("UXT1", "Report/ViewReports.aspx")]
        [InlineData("Please Select", "R_EmployeeDataCollection.aspx")]
        public void EmployeeDataCollectionShown(string employee, string page)
        {
            Site site = Site.SignedIn();
            Open(site, "Pers/Report/R_EmployeeDataCollection.aspx");
            string html = site.PostBack("btnView", "rdc_Employee", employee);
            Assert.True(site.Url.AbsolutePath.EndsWith(page) && !html.Contains("Exception"), site.Url + "\n" + html);
            if (employee != "UXT1") Assert.Equal("Please select an employee name", site.Text("lblErrorMsg"));
        }

        /// <summary>The look-up screens list what there is to choose from (employees, templates).</summary>
        [Theory]
        [InlineData("Pers/EmployeeCard.aspx?M=5&S=1", "Test User")]
        [InlineData("Pers/EmoCodelookup.aspx", "UXLOOKUP")]
        [InlineData("Ess/TemplateDetail.aspx?M=7&S=5", "All Template")]
        public void ChoicesListed(string path, string expected)
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_JOINDATE) VALUES ('UXLOOKUP', 'UXLOOKUP', 'Look', 'Up', '2020-01-01')");
            string html = Open(Site.SignedIn(), path);
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'UXLOOKUP'");
            Assert.Contains(expected, html);
        }

        /// <summary>Loan details of the team need the employee chosen; one's own need none.</summary>
        [Theory]
        [InlineData("rbOwn", "")]
        [InlineData("rbTeam", "Please Select Any Employee")]
        public void LoanDetailsAsked(string whose, string message)
        {
            Site site = Site.SignedIn();
            Open(site, "Ess/LoanDetail.aspx?M=7&S=5");
            site.PostBack(Content + "btnSubmit", Content + "who", whose, Content + "rdpFromDateSearch$dateInput", "2026-01-01", Content + "rdpToDateSearch$dateInput", "2026-12-31");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage") ?? "");
        }

        /// <summary>Manual time sheet requests submitted to the user for employees he acts for are listed with their status.</summary>
        [Fact]
        public void ManualTimesheetRequestsListed()
        {
            int req = 230000 + DateTime.Now.Second * 100 + DateTime.Now.Millisecond / 10;
            string emp = "UXM" + req;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_FULLNAME) VALUES ('" + emp + "', '" + emp + "', 'Time', 'Sheet', 'Time Sheet')");
            Site.Exec("INSERT INTO mt_atten_master (MT_SNO, MT_REQ_ID, MT_SubmitTo, MT_SubmitBy, MT_CLP_ID, MT_STATUS, MT_CREATED_BY, MT_CREATED_WHEN, MT_MODIFIED_BY) VALUES (" + req + ", " + req + ", 'UXT1', '" + emp + "', '12', 1, '" + emp + "', NOW(), '" + emp + "')");
            Site.Exec("INSERT INTO mt_atten_detail (MT_SNO, MT_REQ_ID, MT_EMP_ID, MT_ACT_EMP_ID, MT_CLP_ID, MT_STATUS) VALUES (" + req + ", " + req + ", '" + emp + "', 'UXT1', '12', 1)");
            string html = Open(Site.SignedIn(), "Ess/View_Manualtimesheet_Req.aspx?M=7&S=0");
            Site.Exec("DELETE FROM mt_atten_detail WHERE MT_REQ_ID = " + req);
            Site.Exec("DELETE FROM mt_atten_master WHERE MT_REQ_ID = " + req);
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            Assert.Contains("Time Sheet (" + emp + ")", html);
            Assert.Contains("Submitted", html);
        }

        /// <summary>The test user's data as the request forms read it (designation, department, pay, PF balance): his placement, and the
        /// gross pay, basic pay and PF balance of the payroll's tables.</summary>
        static void Requester()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID) VALUES ('UXT1', 'UXT1', 'Test', 'User', 'uxtester', '1')");
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = '2020-01-01', EMP_DOB = '1990-01-01' WHERE EMP_ID = 'UXT1'");
            Placed("UXT1", "UXC23", "Clerk", "UXF23", "Accounts", "UXH23", "Head Office", 120000);
            Site.Exec("INSERT INTO pr_default_values (pdv_code, pdv_desc, pdv_value) SELECT 'SBASIC', 'UO_PR_SALARY.SBASIC', 'B001' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM pr_default_values WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%')");
            Site.Exec("INSERT INTO SAL_DETAIL (dt_semployee, dt_iperiod, dt_spayment, dt_decfixed, dt_decadjustment, dt_decadjsystem) SELECT 'UXT1', 1, pdv_value, 80000, 0, 0 FROM pr_default_values WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%' AND NOT EXISTS (SELECT 1 FROM SAL_DETAIL WHERE dt_semployee = 'UXT1') LIMIT 1");
            Site.Exec("INSERT INTO PF_HISTORY_BALANCE (pfh_semployee, pfh_iyear, pfh_iperiod, PFH_DECEMP_CLOS_BALANCE, PFH_DECEMPR_CLOS_BALANCE) SELECT 'UXT1', 2026, 1, 150000, 150000 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PF_HISTORY_BALANCE WHERE pfh_semployee = 'UXT1')");
        }

        /// <summary>The employee (an existing one) placed in the period 1 with the designation, department and location given, and his gross pay.</summary>
        static void Placed(string emp, string dsg, string designation, string dpt, string department, string loc, string location, int gross)
        {
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('" + dsg + "', '" + dsg + "', '" + designation + "', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('" + dpt + "', '" + dpt + "', '" + department + "', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE, CPY_ID) VALUES ('" + loc + "', '" + loc + "', '" + location + "', 1)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD) SELECT '" + emp + "', '" + emp + "', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + emp + "')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_DESIGNATION = '" + dsg + "', PL_DEPARTMENT = '" + dpt + "', PL_LOCATION = '" + loc + "' WHERE EMP_ID = '" + emp + "'");
            Site.Exec("INSERT INTO SAL_MASTER (sm_semployee, sm_iperiod, sm_decgross) SELECT '" + emp + "', 1, " + gross + " FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SAL_MASTER WHERE sm_semployee = '" + emp + "')");
        }

        /// <summary>The advance loan form stores the test user's request on the advance loan workflow, with its first history row;
        /// the installment is the amount over the period, and one over half the basic salary is refused.</summary>
        [Theory]
        [InlineData("120000", "12", "Request has been forwarded successfully..", 1)]
        [InlineData("300000", "6", "Monthly installment amount can not exceed 50% of the basic salary", 0)]
        public void AdvanceLoanRequested(string amount, string period, string message, long stored)
        {
            string reason = "Loan " + DateTime.Now.ToString("HHmmssff");
            Requester();
            string wf = SelfServiceScreenTests.Workflow("Advance Loan " + reason, "9", "UXT1");
            Site site = Site.SignedIn();
            Open(site, "Ess/WebForm1.aspx?M=7&S=0");
            site.PostBack(Content + "btn_Save", Content + "txt_AmountLoan", amount, Content + "rcb_LoanPeriod", period, Content + "txt_rsforLoan", reason, Content + "rcb_WF", wf);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM ADVANCE_LOAN WHERE FLD_LOAN_REASON = '" + reason + "' AND FLD_EMP_ID = 'UXT1' AND WF_ID = '" + wf + "' AND FLD_LOAN_INSTAL = '10000' AND FLD_EMP_DPT = 'Accounts'");
            Assert.Equal(stored, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ADVANCELOAN_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1'")));
            Site.Exec("DELETE FROM ADVANCELOAN_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM ADVANCE_LOAN WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("Advance Loan " + reason);
        }

        /// <summary>The approver named for the first stage of a request workflow (the actor the form offers to send the request to).</summary>
        static void Approver(string stage)
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXA23', 'UXA23', 'Approving', 'Manager', '1')");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) SELECT '" + stage + "', 'UXA23', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID = '" + stage + "' AND EMP_ID = 'UXA23')");
        }

        /// <summary>
        /// The PF withdrawal form offers the approver of its workflow's first stage, then store the test user's
        /// request (its reason/area in the field given) with its submitted history row.
        /// </summary>
        [Theory]
        [InlineData("Ess/PFWithDrawFrm.aspx?M=7&S=0", "ESSPF", "PF_WITHDRAWL_FORM", "PF_WITHDRAWL_HISTORY", "FLD_WD_REASON", "txt_rfw", "txt_pwa", "50000", "nature", "rb_perm")]
        public void RequestSentToApprover(string path, string workflow, string table, string history, string column, params string[] fields)
        {
            string text = "Request " + DateTime.Now.ToString("HHmmssff");
            Requester();
            Approver(workflow + "1");
            Site site = Site.SignedIn();
            Open(site, path);
            string html = site.PostBack(Content + "btn_Save", new[] { fields[0], text, "rcb_WF", workflow }.Concat(fields.Skip(1)).Select((f, k) => k % 2 == 0 ? Content + f : f).ToArray());
            Assert.Contains("value=\"UXA23\"", html);
            site.PostBack(Content + "btnSubmitActor", Content + "lstActorModifiy", "UXA23");
            Assert.Equal("Request Sent Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage2"));
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM " + table + " WHERE " + column + " = '" + text + "' AND FLD_EMP_ID = 'UXT1' AND FLD_DESIGNATION = 'Clerk' AND WF_ID = '" + workflow + "'");
            object submitted = Scalar("SELECT COUNT(*) FROM " + history + " WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1' AND WAC_DESCRIPTION = 'Submitted'");
            Site.Exec("DELETE FROM " + history + " WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM " + table + " WHERE FLD_SEQUENCENO = " + seq);
            Assert.Equal(1L, Convert.ToInt64(submitted));
        }

        /// <summary>
        /// Promotion recommendation: the chosen employee's data is shown (grade from his data collection), and the recommendation
        /// with its new designation and grade is stored on the workflow with its history row.
        /// </summary>
        [Fact]
        public void PromotionRecommended()
        {
            string text = "Promote " + DateTime.Now.ToString("HHmmssff");
            Requester();
            Employee();
            string wf = SelfServiceScreenTests.Workflow("PromotionRecommendation " + text, "1", "UXA23");
            Site site = Site.SignedIn();
            Open(site, "Ess/Prorecfrm.aspx?M=7&S=0");
            site.PostBack(Content + "ddl_emp_sel", Content + "ddl_emp_sel", "UXE23");
            Assert.Equal("G5", site.Text("ctl00_ContentPlaceHolder1_lblgrade"));
            site.PostBack(Content + "btn_Save", Content + "rcb_WF", wf, Content + "txt_lmanager", text, Content + "ddl_newrecom", "UXD23", Content + "ddl_newgrade", "UXG23",
                Content + "txthodrec", "Agreed", Content + "txthrrec", "Agreed");
            Assert.Equal("Request has been forwarded successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM EMPPROREC WHERE FLD_LineMGRRec = '" + text + "' AND FLD_EMP_CODE = 'UXE23' AND FLD_EMP_ID = 'UXT1' AND FLD_NewGrade = 'UXG23' AND FLD_NewRecDesignation = 'UXD23' AND FLD_CurGrade = 'G5' AND WF_ID = '" + wf + "'");
            object history = Scalar("SELECT COUNT(*) FROM EMPPROREC_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1'");
            Site.Exec("DELETE FROM EMPPROREC_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM EMPPROREC WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("PromotionRecommendation " + text);
            Assert.Equal(1L, Convert.ToInt64(history));
        }

        /// <summary>
        /// An employee of the test user's team (placed, reporting to the approver who holds the branch manager position, grade G5, as RPT_VU_EMPLOYEE reads them), and the grade,
        /// designation, department and location the request forms offer as new ones.
        /// </summary>
        static void Employee()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXA23', 'UXA23', 'Approving', 'Manager', '1')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXE23', 'UXE23', 'Promising', 'Person', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC, JD_ID) SELECT e.EMP_ID, 1, 'UXA23', IF(e.EMP_ID = 'UXA23', 'UXJM23', NULL) FROM SETUP_EMPLOYEE e WHERE e.EMP_ID IN ('UXE23', 'UXA23') AND NOT EXISTS (SELECT 1 FROM SETUP_EMPLOYEEPLACEMENT p WHERE p.EMP_ID = e.EMP_ID)");
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = '2019-05-01', EMP_JOINDATENEW = '2019-05-01' WHERE EMP_ID = 'UXE23'");
            Placed("UXE23", "UXO23", "Officer", "UXS23", "Sales", "UXB23", "Branch", 90000);
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('UXT23', 'UXT23', 'Permanent', 0)");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('UXG523', 'UXG523', 'G5', 1)");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_EMPLOYEE_TYPE = 'UXT23', PL_GRADE = 'UXG523' WHERE EMP_ID = 'UXE23'");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('UXG23', 'UXG23', 'Grade six', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('UXD23', 'UXD23', 'Senior officer', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UXP23', 'UXP23', 'Marketing', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE, CPY_ID) VALUES ('UXL23', 'UXL23', 'North office', 1)");
        }

        /// <summary>
        /// Employee status change: the chosen employee's current grade, pay, status and line manager are shown, and the request
        /// with its new designation, department, grade, line manager and location is stored on the workflow with its history row.
        /// </summary>
        [Fact]
        public void StatusChangeRequested()
        {
            string text = "Change " + DateTime.Now.ToString("HHmmssff");
            Requester();
            Employee();
            string wf = SelfServiceScreenTests.Workflow("Emp Status Change " + text, "1", "UXA23");
            Site site = Site.SignedIn();
            Open(site, "Ess/Empstatusfrm.aspx?M=7&S=0");
            site.PostBack(Content + "ddl_emp_sel", Content + "ddl_emp_sel", "UXE23");
            Assert.Equal("G5 90000.00 Permanent", site.Text("ctl00_ContentPlaceHolder1_lblcg") + " " + site.Text("ctl00_ContentPlaceHolder1_lblcgs") + " " + site.Text("ctl00_ContentPlaceHolder1_lblces"));
            Assert.StartsWith("Approving", site.Text("ctl00_ContentPlaceHolder1_lblcrlm"));
            string[] fields = { "rcb_WF", wf, "rdp_efdate$dateInput", "2027-01-01", "ddl_Designation", "UXD23", "ddlDepartments", "UXP23", "ddlEmployeeGrade", "UXG23",
                "ddl_getlinemanager", "Approving  Manager", "ddlLocation", "UXL23", "txtngs", "110000", "txt_nes", "Confirmed", "txt_aoc", text };
            for (int k = 1; k <= 8; k++) fields = fields.Concat(new[] { "txt_reas" + k, "Reason " + k }).ToArray();
            site.PostBack(Content + "btn_Save", fields.Select((f, k) => k % 2 == 0 ? Content + f : f).ToArray());
            Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM EMPSTATUSCHANGE WHERE FLD_OtherChange = '" + text + "' AND FLD_EMPACT_CODE = 'UXE23' AND FLD_EMP_ID = 'UXT1' AND FLD_NewGrade LIKE '%Grade six%' AND FLD_NewLocation = 'North office' AND FLD_CurGrade = 'G5' AND WF_ID = '" + wf + "'");
            object history = Scalar("SELECT COUNT(*) FROM EMPSTATUSCHANGE_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1'");
            Site.Exec("DELETE FROM EMPSTATUSCHANGE_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM EMPSTATUSCHANGE WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("Emp Status Change " + text);
            Assert.Equal(1L, Convert.ToInt64(history));
        }

        /// <summary>
        /// Assign JD and the criteria screen: an employee found by code is given a job position and, from those placed on the
        /// position it reports to, his functional superior: his placement in the active period is stored (Assign JD also
        /// stores the reporting row).
        /// </summary>
        [Theory]
        [InlineData("Pers/AssignJD.aspx?M=5&S=1", "Record Saved Successfully.", 1)]
        [InlineData("Pers/CriteriaScreen.aspx?M=5&S=4", "Record saved Successfully.", 0)]
        public void JobPositionAssigned(string path, string saved, long reportingRows)
        {
            Employee();
            Site.Exec("INSERT IGNORE INTO SETUP_SHIFT (SHT_ID, SHT_CODE, SHT_TITLE, CPY_ID) VALUES ('UXS23', 'UXS23', 'Morning', 1)");
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, JD_STATUS, JBT_ID_FUNC, JBT_ID_ADMIN, CPY_ID) VALUES ('UXJM23', 'UXJM23', 'Branch manager', 'UXP23', 1, NULL, NULL, 1), ('UXJD23', 'UXJD23', 'Cashier', 'UXP23', 1, 'UXJM23', 'UXJM23', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXJ23', 'UXJ23', 'New', 'Cashier', '1')");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXJ23'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_SHIFT, PL_LOCATION) VALUES ('UXJ23', 12, 'UXP23', 'UXS23', 'UXL23')");
            Site site = Site.SignedIn();
            Open(site, path);
            string html = site.PostBack(Content + "btnSearch", Content + "Employe_Code", "UXJ23", Content + "chk_EmplyeeJD", "on");
            string check = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkStatus)\"").Groups[1].Value;
            Assert.Contains("New", html);
            html = site.PostBack(Content + "ddll_Jobpostion", Content + "ddll_Jobpostion", "UXJD23", Content + "Employe_Code", "UXJ23");
            Assert.Contains("<option value=\"UXA23\"", html);
            site.PostBack(Content + "Btn_ApplyJD", check, "on", Content + "ddlreportingtype", "0", Content + "ddl_ReportTo", "UXA23", Content + "Employe_Code", "UXJ23");
            string message = site.Text("ctl00_ContentPlaceHolder1_lblMessage");
            object reporting = Scalar("SELECT COUNT(*) FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID = 'UXJ23' AND RT_ID = 0 AND EMP_FUNCID = 'UXA23'");
            object placed = Scalar("SELECT CONCAT(JD_ID, ' ', JBT_ID_FUNC) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXJ23' AND PL_PERIOD = 12");
            Site.Exec("DELETE FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID = 'UXJ23'");
            Assert.Equal(saved, message);
            Assert.Equal(reportingRows, Convert.ToInt64(reporting));
            Assert.Equal("UXJD23 UXA23", placed);
        }

        /// <summary>
        /// Change reporting: the employees reporting to a manager of a grade are listed, and those ticked are given a new
        /// functional manager chosen from a grade; their latest placement is updated.
        /// </summary>
        [Fact]
        public void FunctionalReportingChanged()
        {
            Employee();
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXB23', 'UXB23', 'Branch', 'Boss', '1'), ('UXR23', 'UXR23', 'Reporting', 'Clerk', '1')");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID IN ('UXB23', 'UXR23')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD, PL_GRADE, JBT_ID_FUNC) VALUES ('UXB23', 'UXB23', 1, 'UXG23', NULL), ('UXR23', 'UXR23', 1, NULL, 'UXA23')");
            Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_GRADE = 'UXG23' WHERE EMP_ID = 'UXA23'");
            Site site = Site.SignedIn();
            Open(site, "Pers/ChangeReporting.aspx?M=5&S=1");
            site.PostBack(Content + "ddl_gradeA", Content + "ddl_gradeA", "UXG23");
            string html = site.PostBack(Content + "ddl_ReportTo", Content + "ddl_ReportTo", "UXA23");
            string check = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkStatus)\" /></td><td>UXR23<").Groups[1].Value;
            Assert.Contains("Reporting  Clerk", html);
            site.PostBack(Content + "ddl_gradeB", Content + "ddl_gradeB", "UXG23");
            site.PostBack(Content + "Btn_ApplyJD", check, "on", Content + "ddl_newfuncto", "UXB23");
            Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal("UXB23", Scalar("SELECT JBT_ID_FUNC FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXR23'"));
        }

        /// <summary>
        /// Document request action: the approver accepts a document request at the last stage of its workflow; the action is
        /// recorded, and the uploaded document is posted to the employee's documents with the request marked approved.
        /// Without a comment the action is refused and nothing changes.
        /// </summary>
        [Theory]
        [InlineData("Verified and fine", "Status updated Successfully", "2 3 1", 1)]
        [InlineData("", "please write comment", "1 1 0", 0)]
        public void DocumentRequestAccepted(string comment, string message, string request, long posted)
        {
            int id = 23000000 + DateTime.Now.Second * 10000 + DateTime.Now.Millisecond * 10;
            string guid = Guid.NewGuid().ToString();
            Site.Exec("INSERT INTO DOCS_REQUEST1 (DOC_REQUEST_ID, DOC_CURRENTSTAGE, DOC_STATUS, DOC_POST, DOC_GUID) VALUES ('" + id + "', '1', '1', '0', '" + guid + "')");
            Site.Exec("INSERT INTO DOCUMENT_TEMP (DOC_GUID, EMP_ID, DOC_FILENAME, DOC_TYPE, DOC_EXT, DOC_DESC, DOC_VIEW_RIGHTS) VALUES ('" + guid + "', 'UXT1', 'degree.pdf', 'application/pdf', '.pdf', 'Degree', 1)");
            string wf = SelfServiceScreenTests.Workflow("Document Request " + id, "11", "UXT1", "1");
            Site site = Site.SignedIn();
            Open(site, "Ess/DocumentRequestAction.aspx?M=7&S=7&TmpName=Documentation&TableName=DOCS_REQUEST1&TMPID=" + id + "&SeqNo=" + id + "&WFId=" + wf + "&Grid=Inbox&CurrStageNo=1&emp_id=UXT1&emp_code=UXT1&action=Submitted&HisFlag=0&Comment=");
            string accept = System.Text.RegularExpressions.Regex.Match(site.Html, "<option value=\"(1,[^\"]*)\">Accept<").Groups[1].Value;
            site.PostBack("btnSubmitRequest", "ddlAction", accept, "txtComment", comment);
            string shown = site.Text("lblMessage");
            object state = Scalar("SELECT CONCAT(DOC_CURRENTSTAGE, ' ', DOC_STATUS, ' ', DOC_POST) FROM DOCS_REQUEST1 WHERE DOC_REQUEST_ID = '" + id + "'");
            object actions = Scalar("SELECT COUNT(*) FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = '" + id + "' AND Req_Actionby = 'UXT1' AND Req_Comments = 'Verified and fine' AND Req_CurrentStage = 2");
            object documents = Scalar("SELECT COUNT(*) FROM SETUP_EMPLOYEE_DOCS WHERE DOC_GUID = '" + guid + "' AND EMP_ID = 'UXT1'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_GUID = '" + guid + "'");
            Site.Exec("DELETE FROM DOCUMENT_TEMP WHERE DOC_GUID = '" + guid + "'");
            Site.Exec("DELETE FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = '" + id + "'");
            Site.Exec("DELETE FROM DOCS_REQUEST1 WHERE DOC_REQUEST_ID = '" + id + "'");
            SelfServiceScreenTests.RemoveWorkflow("Document Request " + id);
            Assert.Equal(message, shown);
            Assert.Equal(request, state);
            Assert.Equal(posted, Convert.ToInt64(actions));
            Assert.Equal(posted, Convert.ToInt64(documents));
        }

        /// <summary>
        /// Probationary progress report: the chosen employee's four assessed job responsibilities and their scores are shown,
        /// and the appraiser's report is stored on its workflow with the submitter's history row.
        /// </summary>
        [Fact]
        public void ProbationProgressReported()
        {
            string text = "Probation " + DateTime.Now.ToString("HHmmssff");
            Employee();
            string[] assessed = { "PRFM_ASMNT WHERE ASM_ID", "PRFM_ASMNTSTAGE WHERE ASMSTG_ID", "PRFM_ASMNTSECTION WHERE ASMSCT_ID", "PRFM_ASMNTPARAM WHERE ASMSCT_ID", "PRFM_ASMNTPAPERPARAM WHERE ASTPPRPARM_ID BETWEEN 923001 AND 923004 OR ASTPPRPARM_ID" };
            foreach (string t in assessed) Site.Exec("DELETE FROM " + t + " = 923001");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, CPY_ID) VALUES (923001, 'UXE23', 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, ASMSTG_SCORE) VALUES (923001, 923001, 4)");
            Site.Exec("INSERT INTO PRFM_ASMNTSECTION (ASMSCT_ID, ASMSTG_ID) VALUES (923001, 923001)");
            Site.Exec("INSERT INTO PRFM_ASMNTPAPERPARAM (ASTPPRPARM_ID, ASTPPRPARM_TITLE) VALUES (923001, 'Punctuality'), (923002, 'Teamwork'), (923003, 'Quality'), (923004, 'Learning')");
            Site.Exec("INSERT INTO PRFM_ASMNTPARAM (ASMPRM_ID, ASMSCT_ID, ASTPPRPARM_ID, ASMPRM_SCORE) VALUES (923001, 923001, 923001, 4), (923002, 923001, 923002, 3), (923003, 923001, 923003, 5), (923004, 923001, 923004, 4)");
            string wf = SelfServiceScreenTests.Workflow("PROBATIONARY EMPLOYEE PROGRESS " + text, "1", "UXA23");
            Site site = Site.SignedIn();
            Open(site, "Ess/pro_emp_progressrpt.aspx?M=7&S=0");
            string html = site.PostBack(Content + "ddl_emp_sel", Content + "ddl_emp_sel", "UXE23");
            Assert.Equal("Promising", site.Text("ctl00_ContentPlaceHolder1_lblName"));
            Assert.Contains(">Teamwork<", html);
            site.PostBack(Content + "btn_Save", Content + "rcb_WF", wf, Content + "txt_appraiser_comment", text, Content + "txt_salary_after", "95000");
            Assert.Equal("Request has been forwarded successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM EMPPROBPROGRESS WHERE FLD_RemarksProbPerEnd = '" + text + "' AND FLD_EMP_ID = 'UXT1' AND 'Punctuality Teamwork Quality Learning' LIKE CONCAT('%', FLD_Job_Res4Q, '%') AND FLD_Job_Res4 > 0 AND WF_ID = '" + wf + "'");
            object history = Scalar("SELECT COUNT(*) FROM EMPPROBPROGRESS_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1' AND WAC_DESCRIPTION = 'Submitted'");
            Site.Exec("DELETE FROM EMPPROBPROGRESS_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM EMPPROBPROGRESS WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("PROBATIONARY EMPLOYEE PROGRESS " + text);
            // Its assessment ids are above the 16-bit ids the evaluation screens make next (MAX + 1).
            foreach (string t in assessed) Site.Exec("DELETE FROM " + t + " = 923001");
            Assert.Equal(1L, Convert.ToInt64(history));
        }

        /// <summary>
        /// Staff loan product: a loan type offers its products; with product and grade it is saved with the limit added in the grid's
        /// footer (grade, comparison, amount); when that add lacks its amount the save is refused without a limit and nothing is stored.
        /// </summary>
        [Theory]
        [InlineData("250000", "Record Saved Successfully", "1 UXG23 4 250000.00")]
        [InlineData("", "Please Enter Atleast One Limit Grade Amount", null)]
        public void StaffLoanProductSavedWithItsLimit(string amount, string message, string stored)
        {
            Employee();
            Site site = Site.SignedIn();
            Open(site, "Pers/StaffLoanSetup.aspx?M=5&S=0");
            string html = site.PostBack(Content + "ddlLoanType", Content + "ddlLoanType", "SLHB");
            string product = System.Text.RegularExpressions.Regex.Match(html, "<option value=\"([1-6])\">\\s*(Purchase|Advance Salary|Vehicles|Advance House Rent)").Groups[1].Value;
            string footer = Content + "GridLimit$ctl02$";
            site.PostBack("", Content + "ddl_Product", product, Content + "lsbApplicable", "UXG23", footer + "ddlGrade", "UXG23", footer + "ddlEquals", "4",
                footer + "txtAddLoanLimitAmt", amount, footer + "lnkAddLimit.x", "1", footer + "lnkAddLimit.y", "1");
            site.PostBack(Content + "SaveChanges", Content + "ddl_Product", product, Content + "lsbApplicable", "UXG23");
            object row = Scalar("SELECT CONCAT_WS(' ', s.SL_PRODUCT, a.GradeID, l.LGW_Equals, l.LGW_Amount) FROM SETUP_STAFFLOAN s LEFT JOIN SETUP_LOAN_APPLICANT a ON a.SL_LOANTYPEID = s.SL_LOANTYPEID "
                + "LEFT JOIN SETUP_LOAN_LIMIT l ON l.SL_LOANTYPEID = s.SL_LOANTYPEID AND l.GradeID = a.GradeID WHERE s.SL_LOANTYPEID = 'SLHB'");
            foreach (string table in new[] { "SETUP_STAFFLOAN", "SETUP_LOAN_APPLICANT", "SETUP_LOAN_LIMIT" }) Site.Exec("DELETE FROM " + table + " WHERE SL_LOANTYPEID = 'SLHB'");
            Site.Exec("DELETE FROM SETUP_STAFFLOAN_HISTORY WHERE SLH_LOANTYPEID = 'SLHB'");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(stored, row as string);
        }
    }
}
