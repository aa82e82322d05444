using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Root screens MyAssessmentSearch to REF_SWIPS (issues 19 and 20): each opens at the URL the menus and
    // redirects use, signed in with the menu token; the report forms open their report, the setup screens
    // save, and the rules they rest on refuse.
    public class Screens19Tests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        /// <summary>A signed-in session (as the test user, or as user with an employee of its own) and the token (sys) its menu links carry.</summary>
        static Site SignedIn(out string token, string user = null)
        {
            Site site = user == null ? Site.SignedIn() : null;
            if (user != null)
            {
                Site.Exec("INSERT IGNORE INTO SETUP_ACCESSGROUP (ACG_ID, ACG_CODE, ACG_TITLE, CPY_ID) VALUES ('1', 'ALL', 'All employees', 1)");
                Site.Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + user + "', 'Per', 'Sonal', '" + user + "@example.com', 'secret')");
                Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID, EMP_EMAIL, EMP_FATHERNAME) VALUES ('" + user + "', '" + user + "', 'Per', 'Sonal', '" + user + "', '1', '" + user + "@example.com', 'Old Father')");
                site = new Site();
                site.Get("tests/TestSignIn.aspx");
                site.PostBack("btnSignIn", "txtLogin", user, "txtPassword", "secret");
            }
            site.Get("Pers/Project.aspx?M=5&S=1");
            token = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            return site;
        }

        static string Open(Site site, string token, string path)
        {
            return site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
        }

        [Theory]
        [InlineData("Ess/MyDocuments.aspx?M=7&S=0", "btnUpload")]
        [InlineData("Pers/NewEmployee.aspx?M=5&S=1", "SaveChanges")]
        [InlineData("NewRecommendation.aspx?M=3&S=0", "RDC_DEPARTMENTS")]
        [InlineData("OffDaysDetails.aspx", "myTable")]
        [InlineData("pem/PerformanceDocuments.aspx?M=2&S=2", "btnUpload")]
        [InlineData("pem/index.aspx?M=2&S=0", ">Performance Management<")]
        [InlineData("Pers/PersonnelIndex.aspx?M=5&S=0", ">Personnel<")]
        [InlineData("ParameterForm_Personalinfo.aspx", ">Personal Info<")]
        [InlineData("RandomFeedBack.aspx?M=3&S=0", "btnsubmit")]
        [InlineData("tnd/RecommendationTracking.aspx?ClickTag=0&M=3&S=2", "lblMessage")]
        [InlineData("Ess/PFWithDrawForm.aspx?M=7&S=7", "lblMessage")]
        public void Screen_OpensAtItsUrl(string path, string shown)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, token, path);
            Assert.EndsWith("/" + path.Split('?')[0], site.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
            // A control of the screen (by its id) or the title the index page gives the side panel.
            Assert.True(site.Html.Contains(shown.StartsWith(">") ? shown : "id=\"ctl00_ContentPlaceHolder1_" + shown + "\"") || site.Html.Contains("id=\"" + shown + "\""), site.Html);
        }

        // The ESS report forms: Search opens the report of the employees chosen.
        [Theory]
        [InlineData("BenefitsInfo", "rptbenefitsinfo")]
        [InlineData("DrivingInfo", "rptdrivingliscinfo")]
        [InlineData("EmploymentInfo", "rptemployementinfo")]
        [InlineData("FamilyInfo", "rptfamilyinfo")]
        [InlineData("PassportInfo", "rptpassportinfo")]
        [InlineData("PlacementInfo", "rptplacementinfo")]
        [InlineData("PrimaryContact", "rptprimarycontact")]
        [InlineData("Qualification", "rptqualificationinfo")]
        [InlineData("SecondaryContact", "rptsecondarycontact")]
        public void EssReportForm_SearchOpensItsReport(string form, string report)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, token, "Ess/ParameterForm_" + form + ".aspx?M=7&S=5");
            Assert.DoesNotContain("ReportName=" + report, site.Html);
            site.PostBack(P + "btnSearch");
            Assert.Contains("ViewReport.aspx?ReportName=" + report, site.Html);
        }

        // The other report forms: View opens the report with the criteria chosen.
        [Theory]
        [InlineData("tnd/ParameterForm_TrainingPlan.aspx?M=3&S=5", "btnView", "rptTrainingPlan")]
        [InlineData("ParameterForm_EmpDynamic.aspx?M=5&S=4", "btnViewReport", "rptEmpDynamic")]
        [InlineData("tnd/ParameterForm_DptWiseTrainingProgram.aspx?M=3&S=5", "btnView", "rptDptTrainingWise")]
        [InlineData("rec/ParameterForm_RequestTracking.aspx?M=1&S=5", "btnView", "rptjobrequeststatus")]
        [InlineData("Ess/ParameterForm_ManualAttendance.aspx?M=7&S=5", "btnViewReport", "rptEmployeeManualAttendance")]
        [InlineData("Disciplinary/ParameterForm_Disciplinary.aspx?M=10&S=0", "ViewDisciplinary", "AdminReport&DisciplinaryType=2")]
        public void ReportForm_ViewOpensItsReport(string path, string button, string report)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, token, path);
            site.PostBack(P + button, P + "rc_DisciplinaryType", "2");
            Assert.Contains("ViewReport.aspx?ReportName=" + report, site.Html);
        }

        // What a form needs first: a pay-period report its year (then month), a nomination report its course,
        // a candidate a CV, a recommendation its employees.
        [Theory]
        [InlineData("Ess/ParameterForm_LoanInfo.aspx?M=7&S=5", "btnView", "lblErrorMsg", "Please select Year")]
        [InlineData("Ess/ParameterForm_ProvidentFund.aspx?M=7&S=5", "btnView", "lblErrorMsg", "Please select Year")]
        [InlineData("Ess/ParameterForm_PaySlip.aspx?M=7&S=5", "btnView", "lblErrorMsg", "Please select Year")]
        [InlineData("tnd/ParameterForm_TrainingNomination.aspx?M=3&S=5", "btnView", "lblMessage", "Please Select Any Course")]
        [InlineData("rec/NewCandidate.aspx?M=1&S=2", "SaveChanges", "lblMessage", "No CV provided")]
        [InlineData("tnd/Recommendation.aspx?M=3&S=2&id=0", "btnSave", "lblMessage", "Please Select Employee.")]
        public void Form_WithoutWhatItNeeds_IsRefused(string path, string button, string label, string message)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, token, path);
            site.PostBack(P + button);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_" + label));
            Assert.DoesNotContain("ViewReport.aspx?ReportName=", site.Html);
        }

        // The recruitment report forms (report area master): View without a candidate / request is refused.
        [Theory]
        [InlineData("rec/ParameterForm_CandidateComparison.aspx?M=1&S=5", "Please select any candidate")]
        [InlineData("rec/ParameterForm_HiringRequest.aspx?M=1&S=5", "Please select any request ID")]
        public void RecruitmentReportForm_WithoutItsChoice_IsRefused(string path, string message)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, token, path);
            site.PostBack("ctl00$ContentPlaceHolder_Reports$btnView");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder_Reports_lblErrorMsg"));
        }

        // The profile screens show the signed-in employee (from the user context, not the query).
        [Theory]
        [InlineData("Ess/References.aspx?M=7&S=0", "lblEmp_Id")]
        [InlineData("Ess/PassportInfo.aspx?M=7&S=0", "lblEmp_Id")]
        [InlineData("Ess/QualificationInfo.aspx?M=7&S=0", "lblEmp_Id")]
        [InlineData("Ess/PrimaryContacts.aspx?M=7&S=0", "lblEmpCode")]
        public void ProfileScreen_ShowsTheSignedInEmployee(string path, string label)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, token, path + "&id=SOMEONE");
            Assert.Equal("UXT1", site.Text("ctl00_ContentPlaceHolder1_" + label));
        }

        [Fact]
        public void MyWorkSpace_OutboxShowsTheRequestHistory()
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, token, "Ess/MyWorkSpace.aspx?M=7&S=3");
            Assert.DoesNotContain("lnkSearchHistory", site.Html);
            site.PostBack(P + "OutboxTab");
            Assert.Contains("id=\"ctl00_ContentPlaceHolder1_WSHGrid\"", site.Html);
        }

        [Fact]
        public void Project_IsAdded_AndATitleIsRequired()
        {
            string code = "U19" + DateTime.Now.Ticks % 100000000;
            string token;
            Site site = SignedIn(out token);
            try
            {
                Open(site, token, "Pers/Project.aspx?M=5&S=1");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "PRJ_CODE", code, P + "PRJ_TITLE", "");
                Assert.Equal("Title cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + "PRJ_CODE", code, P + "PRJ_TITLE", "Project " + code);
                Assert.Equal(1, Site.Exec("UPDATE SETUP_PROJECT SET PRJ_TITLE = PRJ_TITLE WHERE PRJ_CODE = '" + code + "' AND PRJ_TITLE = 'Project " + code + "'"));
                Assert.Contains("Project " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_PROJECT WHERE PRJ_CODE = '" + code + "'"); }
        }

        // The lookups a new employee needs (gender, marital status, religion, city, country, leave group, contract
        // type, job position; its placement's location, department, shift, section, type, salary group), each with the key k.
        static readonly string[] Lookups = { "SYS_SETUP_GENDER:GEN", "SYS_SETUP_MARITALSTATUS:MAT", "SETUP_RELIGION:REL", "SETUP_CITY:CTY",
            "SETUP_COUNTRY:CON", "SETUP_LEAVEGROUP:LVG", "SETUP_CONTRACTTYPE:CNT_TYPE", "JPFL_JD:JD", "SETUP_LOCATION:LOC", "SETUP_DEPARTMENT:DPT",
            "SETUP_SHIFT:SHT", "SETUP_SECTION:SEC", "SETUP_EMPLOYEETYPE:EMT", "SETUP_SALARYGROUP:SLG" };

        [Fact]
        public void NewEmployee_IsHired_AndAFirstNameIsRequired()
        {
            string k = "U19" + DateTime.Now.Ticks % 100000000;
            string token;
            Site site = SignedIn(out token);
            try
            {
                foreach (string l in Lookups)
                {
                    string[] t = l.Split(':');
                    Site.Exec("INSERT INTO " + t[0] + " (" + t[1] + "_ID, " + t[1] + "_CODE, " + t[1] + "_TITLE" + (t[1] == "JD" ? ", JD_STATUS" : "") + ") VALUES ('" + k + "', '" + k + "', 'T" + k + "'" + (t[1] == "JD" ? ", 1" : "") + ")");
                }
                Open(site, token, "Pers/NewEmployee.aspx?M=5&S=1");
                Assert.Contains("<option value=\"" + k + "\">", site.Html);
                string[] form = { P + "SaveChanges", "Save", P + "txt_EmployeeCode", k, P + "txt_FirstName", "", P + "txt_LastName", "Hire", P + "txt_FName", "Father",
                    P + "txt_POB", "Town", P + "ddlGender", k, P + "ddlMaritalStatus", k, P + "ddlReligion", k, P + "txt_PermAddress", "Street", P + "ddlPreCity", k,
                    P + "ddlPreCountry", k, P + "txt_Email", "new@example.com", P + "txt_Mobile", "555", P + "txt_NIC", "42", P + "rdc_LeaveGroup", k,
                    P + "rdc_AccessGroup", "1", P + "rdc_ContractType", k, P + "ddlJobPosition", k, P + "ddlLocation", k, P + "ddlDepartment", k, P + "ddlShift", k,
                    P + "ddlSection", k, P + "ddlEmployeeType", k, P + "ddlSalaryGroup", k, P + "rdc_Calender_Period", "12", P + "txt_GrossSalary", "1000", P + "txt_CPName", "Contact" };
                site.PostBack(P + "SaveChanges", form);
                Assert.Equal("Please Enter Applicant First Name", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                form[5] = "New";
                site.PostBack(P + "SaveChanges", form);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_LASTNAME = 'Hire' WHERE EMP_CODE = '" + k + "' AND EMP_FIRSTNAME = 'New' AND GEN_ID = '" + k + "' AND LVG_ID = '" + k + "'"));
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET PL_PERIOD = 12 WHERE PL_EMPLOYEE = '" + k + "' AND PL_PERIOD = 12 AND PL_LOCATION = '" + k + "' AND PL_DEPARTMENT = '" + k + "' AND EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CONTRACT WHERE JD_ID = '" + k + "'");
                Site.Exec("DELETE FROM AUDIT_HRMSLOGDATA WHERE add_empcode = '" + k + "'");
                // The employee, placement and salary master are stored with their sync log and mirrored (sal_master...).
                foreach (string t in new[] { "HRMS_SYNCLOG:HSL_spkname1", "HRMS_SYNCING:HSL_spkname1", "sal_master:sm_semployee", "empbasic_employee:em_semployee", "empbasic_placement:PL_SEMPLOYEE" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + " = '" + k + "'");
                foreach (string t in new[] { "SETUP_EMPLOYEEPLACEMENT", "PAYROLL_SALMASTER", "SETUP_EMP_CONTACTPERSON" })
                    Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'");
                foreach (string l in Lookups) Site.Exec("DELETE FROM " + l.Split(':')[0] + " WHERE " + l.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // The ESS profile screens show the employee signed in and store a change as a request pending approval (tagged
        // by screen); the primary contact needs an address. lists: "list:table:prefix" the change chooses (key k).
        [Theory]
        [InlineData("Ess/PersonalInfo.aspx?M=7&S=0", "P", "txtFatherName", "EMP_FATHERNAME", null, "ddlMaritalSt1:SYS_SETUP_MARITALSTATUS:MAT,ddlReligion1:SETUP_RELIGION:REL,ddlNationality1:SETUP_COUNTRY:CON")]
        [InlineData("Ess/PrimaryContacts.aspx?M=7&S=0", "C", "txtAress", "EMP_PRTADDRESS", "Please enter the address", "ddlCity1:SETUP_CITY:CTY,ddlCountry1:SETUP_COUNTRY:CON")]
        public void EssProfile_ShowsTheEmployee_AndAChangeIsRequested(string path, string tag, string field, string column, string refused, string lists)
        {
            string k = "U19P" + DateTime.Now.Ticks % 100000000;
            string token;
            List<string> form = new List<string>();
            try
            {
                foreach (string l in lists.Split(','))
                {
                    string[] t = l.Split(':');
                    Site.Exec("INSERT INTO " + t[1] + " (" + t[2] + "_ID, " + t[2] + "_CODE, " + t[2] + "_TITLE) VALUES ('" + k + "', '" + k + "', 'T" + k + "')");
                    form.AddRange(new[] { P + t[0], k });
                }
                Site site = SignedIn(out token, k);
                Open(site, token, path);
                Assert.Contains(">" + k + "<", site.Html);
                if (refused != null)
                {
                    site.PostBack(P + "btnSave", form.ToArray());
                    Assert.Equal(refused, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                }
                form.AddRange(new[] { P + field, "New " + k });
                site.PostBack(P + "btnSave", form.ToArray());
                Assert.Equal("Change request is pending.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMPLOYEE_PENDING SET PEN_REQUEST_STATUS = 'Submit' WHERE EMP_ID = '" + k + "' AND PEN_SCREEN_TAG = '" + tag + "' AND " + column + " = 'New " + k + "'"));
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMPLOYEE_PENDING", "HRMS_SYNCING", "HRMS_SYNCLOG", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                foreach (string l in lists.Split(',')) Site.Exec("DELETE FROM " + l.Split(':')[1] + " WHERE " + l.Split(':')[2] + "_ID = '" + k + "'");
            }
        }

        // The ESS passports: one added in the grid's footer is stored and listed; it needs its country.
        [Fact]
        public void PassportInfo_AddsPassport_NeedsCountry()
        {
            string k = "U19S" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_CITY (CTY_ID, CTY_CODE, CTY_TITLE) VALUES ('" + k + "', '" + k + "', 'City " + k + "')");
            Site.Exec("INSERT INTO SETUP_COUNTRY (CON_ID, CON_CODE, CON_TITLE) VALUES ('" + k + "', '" + k + "', 'Land " + k + "')");
            try
            {
                Site site = SignedIn(out token, k);
                Open(site, token, "Ess/PassportInfo.aspx?M=7&S=0");
                string f = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAddPass\"").Groups[1].Value;
                string[] passport = { f + "lnkAddPass.x", "1", f + "lnkAddPass.y", "1", f + "txtAddPassNumber", k, f + "txtPassIssueDateAdd$dateInput", "2020-01-10",
                    f + "txtPassExpiryDateAdd$dateInput", "2030-01-10", f + "ddlAddPassIssuePlace", k };
                site.PostBack("", passport);
                Assert.Contains("Please Select Passport of Country", site.Html);
                site.PostBack("", passport[0], "1", passport[2], "1", f + "txtAddPassNumber", k, passport[6], passport[7], passport[8], passport[9], passport[10], k, f + "ddlAddPassCountry", k);
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_PASSPORT SET CON_ID = '" + k + "' WHERE EMP_ID = '" + k + "' AND EPT_NUMBER = '" + k + "' AND EPT_ISSUEPLACE = '" + k + "'"));
                Assert.Contains(">Land " + k + "</span>", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_PASSPORT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_CITY WHERE CTY_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_COUNTRY WHERE CON_ID = '" + k + "'");
            }
        }

        // The ESS qualifications: one added (add tab) is stored as a request pending approval and listed; it needs its result.
        [Fact]
        public void QualificationInfo_AddIsRequested_NeedsResult()
        {
            string k = "U19Q" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE) VALUES ('" + k + "', '" + k + "', 'Degree " + k + "')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'Institute " + k + "', 1)");
            try
            {
                Site site = SignedIn(out token, k);
                Open(site, token, "Ess/QualificationInfo.aspx?M=7&S=0");
                site.ClickTab("Add New");
                string[] form = { P + "ddlEditQualification", k, P + "ddlEditInstitute", k, P + "EQL_MAJOR", "Math", P + "txtAddQualificationPassOut", "2010", P + "txtAddQualificationResult", "" };
                site.PostBack(P + "SaveChanges", form);
                Assert.Contains("Please Enter Result", site.Html);
                form[9] = "A";
                site.PostBack(P + "SaveChanges", form);
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_QUAL_PENDING SET ACTION_TAG = 'Submit' WHERE EMP_ID = '" + k + "' AND QLF_ID = '" + k + "' AND IST_ID = '" + k + "' AND EQL_RESULT = 'A' AND ACTION_TAG = 'Submit'"));
                Assert.Contains(">Degree " + k + "</span>", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_QUAL_PENDING", "HRMS_SYNCLOG", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
            }
        }

        // The ESS secondary contacts: a contact person added is stored as a request pending approval, tagged Submit.
        [Fact]
        public void SecondaryContacts_AddIsRequested()
        {
            string k = "U19C" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token, k);
                Open(site, token, "Ess/SecondaryContacts.aspx?M=7&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "ECP_NAME", "Contact " + k, P + "ECP_ADDRESS", "Street 2", P + "ECP_PHONE", "0300123456789");
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_CONTPERSON_PENDING SET ACTION_TAG = 'Submit' WHERE EMP_ID = '" + k + "' AND ECP_NAME = 'Contact " + k + "' AND ECP_PHONE = '0300123456789' AND ACTION_TAG = 'Submit'"));
                Assert.Contains("Contact " + k, site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_CONTPERSON_PENDING", "HRMS_SYNCING", "HRMS_SYNCLOG", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        /// <summary>
        /// Posts the page of site back multipart with a PDF in fileField (Site.PostFile sends every file as
        /// application/octet-stream, which the CV check refuses); returns the page that comes back.
        /// </summary>
        static string PostPdf(Site site, string target, string fileField, params string[] nameValues)
        {
            string b = "----u19" + Guid.NewGuid().ToString("N");
            StringBuilder body = new StringBuilder();
            Action<string, string> add = (n, v) => body.Append("--" + b + "\r\nContent-Disposition: form-data; name=\"" + n + "\"\r\n\r\n" + v + "\r\n");
            foreach (Match m in Regex.Matches(site.Html, "<input type=\"hidden\" name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\""))
                if (m.Groups[1].Value != "__EVENTTARGET") add(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value));
            add("__EVENTTARGET", target);
            for (int i = 0; i + 1 < nameValues.Length; i += 2) add(nameValues[i], nameValues[i + 1]);
            body.Append("--" + b + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"cv.pdf\"\r\nContent-Type: application/pdf\r\n\r\n%PDF-1.4 CV\r\n--" + b + "--\r\n");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(site.Url);
            request.CookieContainer = (CookieContainer)typeof(Site).GetField("cookies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(site);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + b;
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
            using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
        }

        // A candidate entered with a PDF CV is stored with the CV.
        [Fact]
        public void NewCandidate_IsStoredWithItsCv()
        {
            string k = "U19C" + DateTime.Now.Ticks % 100000000;
            string token;
            string[] lookups = { "ddlGender:SYS_SETUP_GENDER:GEN", "ddlMaritalStatus:SYS_SETUP_MARITALSTATUS:MAT", "ddlPerCity:SETUP_CITY:CTY", "ddlCountry:SETUP_COUNTRY:CON" };
            List<string> form = new List<string> { P + "txt_FirstName", "Cand", P + "txt_LastName", k, P + "txt_Email", "cand@example.com", P + "txt_Mobile", "555",
                P + "txt_cnic", "4210", P + "rdp_ExpiryDate$dateInput", "2030-01-01", P + "rdp_CnicIssue$dateInput", "2020-01-01", P + "txt_PlaceBirth", "Town", P + "txt_PresentAddress", "Street" };
            try
            {
                foreach (string l in lookups)
                {
                    string[] t = l.Split(':');
                    Site.Exec("INSERT INTO " + t[1] + " (" + t[2] + "_ID, " + t[2] + "_CODE, " + t[2] + "_TITLE) VALUES ('" + k + "', '" + k + "', 'T" + k + "')");
                    form.AddRange(new[] { P + t[0], k });
                }
                Site site = SignedIn(out token);
                Open(site, token, "rec/NewCandidate.aspx?M=1&S=2");
                string html = PostPdf(site, P + "SaveChanges", P + "fuploadResume", form.ToArray());
                Assert.Contains("Candidate Saved Successfully", html);
                Assert.Equal(1, Site.Exec("UPDATE RECT_CANDIDATERESUMES SET CPY_ID = CPY_ID WHERE CND_RESUMEFILE IS NOT NULL AND CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE CND_LASTNAME = '" + k + "' AND GEN_ID = '" + k + "' AND CTY_ID = '" + k + "')"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CANDIDATERESUMES WHERE CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE GEN_ID = '" + k + "')");
                Site.Exec("DELETE FROM RECT_CANDIDATE WHERE GEN_ID = '" + k + "'");
                foreach (string l in lookups) Site.Exec("DELETE FROM " + l.Split(':')[1] + " WHERE " + l.Split(':')[2] + "_ID = '" + k + "'");
            }
        }

        // ESS documents: a document uploaded is stored as a request awaiting verification; a file of another kind is refused.
        [Theory]
        [InlineData("notes.txt", "Document Attached Successfully", 1)]
        [InlineData("tool.exe", "This Extension file is not allowed", 0)]
        public void MyDocuments_UploadIsStored_OfItsKindsOnly(string file, string message, int stored)
        {
            string k = "U19D" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token, k);
                Open(site, token, "Ess/MyDocuments.aspx?M=7&S=0");
                site.PostFile("", P + "fuDoc", file, "content " + k, P + "btnUpload", "btnUpload", P + "txtDescription", "Doc " + k, P + "rbNone", "rbNone");
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(stored, Site.Exec("UPDATE DOCUMENT_TEMP SET DOC_VIEW_RIGHTS = 0 WHERE EMP_ID = '" + k + "' AND DOC_FILENAME = '" + file + "' AND DOC_DESC = 'Doc " + k + "'"));
            }
            finally
            {
                foreach (string t in new[] { "DOCUMENT_TEMP", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // A training recommendation: an employee found by department and a course calendar chosen are saved as a draft
        // recommendation on the workflow chosen, which the tracking screen then lists to the stage's approver (the user).
        [Fact]
        public void Recommendation_IsSavedForTheEmployeesAndCoursesChosen()
        {
            string k = "U19R" + DateTime.Now.Ticks % 100000000;
            string token;
            string[] fixtures = {
                "INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('{0}', '{0}', 'Dept {0}')",
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('{0}', '{0}', 'Reco', 'Mended', '1')",
                "INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('{0}', 12, '{0}')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TCC_DESCRIPTION, TCC_ACTIVE_BEFORE_DATE) VALUES ('{0}', 1, '{0}', '{0}', 'Calendar {0}', DATE_ADD(NOW(), INTERVAL 30 DAY))",
                "INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('{0}', 'Flow {0}', 1, 'A', 4)",
                "INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('{0}', '{0}', 1, 'Approver', 1, 1)",
                "INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('{0}', 'UXT1', 1)" };
            try
            {
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                Site site = SignedIn(out token);
                Open(site, token, "tnd/Recommendation.aspx?M=3&S=2&id=0");
                site.PostBack(P + "rbAllEmp", P + "Team", "rbAllEmp");
                site.PostBack(P + "btnSearch", P + "Team", "rbAllEmp", P + "ddlEmpCodes", "0", P + "ddlDepartment", k, P + "ddlDesignation", "0");
                site.PostBack("", P + "btnAddEmp", "btnAddEmp", P + "lstEmployee", k);
                site.PostBack("", P + "btnAddCourse", "btnAddCourse", P + "lstCourses", k);
                site.PostBack(P + "btnSave", P + "ddlPriority", "High", P + "rdpRequestDate$dateInput", DateTime.Today.ToString("yyyy-MM-dd"), P + "ddlWorkflow", k, P + "txtDescription", "Reco " + k);
                Assert.Equal("Record is saved successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE TND_RECOMMENDATION_DETAIL SET EMP_ID = EMP_ID WHERE EMP_ID = '" + k + "' AND TCC_ID = '" + k + "' AND RCOM_ID IN (SELECT RCOM_ID FROM TND_RECOMMENDATION WHERE WF_ID = '" + k + "' AND RCOM_PRIORITY = 'High')"));
                // The tracking screen finds it by the employee recommended.
                Open(site, token, "tnd/RecommendationTracking.aspx?ClickTag=0&M=3&S=2");
                site.PostBack(P + "btnSearch", P + "ddlRcomEmp", k);
                Assert.Contains("Reco " + k, site.Html);
            }
            finally
            {
                foreach (string t in new[] { "TND_RECOMMENDATION_HISTORY", "TND_RECOMMENDATION_DETAIL" }) Site.Exec("DELETE FROM " + t + " WHERE RCOM_ID IN (SELECT RCOM_ID FROM TND_RECOMMENDATION WHERE WF_ID = '" + k + "')");
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + t + " WHERE WSG_ID = '" + k + "'");
                foreach (string t in new[] { "TND_RECOMMENDATION:WF", "SETUP_WF:WF", "TND_COURSECALENDER:TCC", "SETUP_COURSE:CRS", "SETUP_INSTITUTE:IST", "SETUP_EMPLOYEEPLACEMENT:EMP", "SETUP_EMPLOYEE:EMP", "SETUP_DEPARTMENT:DPT" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // A PF withdrawal request as the inbox link opens it (one-stage PF workflow whose approver is the user): approve
        // completes it, reject cancels it, each logged in its history; no action chosen is refused.
        [Theory]
        [InlineData("4", "Approved", 0)]
        [InlineData("2", "Rejected", 1)]
        public void PFWithDrawForm_ActionOnRequest_StoredAndLogged(string action, string logged, int cancelled)
        {
            int seq = 8000000 + new Random().Next(999999);
            string id = "U19F" + seq, wf = id + "W", where = " WHERE FLD_SEQUENCENO = " + seq;
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID) VALUES ('" + wf + "', 1, 'PF " + id + "', 'A', 1, 10)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + wf + "', '" + wf + "', 1, 'Approver', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('" + wf + "', '2', 1), ('" + wf + "', '4', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + wf + "', 'UXT1', 1)");
            Site.Exec("INSERT INTO PF_WITHDRAWL_FORM (WF_ID, FLD_SEQUENCENO, FLD_REQ_CANCEL, FLD_CURRENT_STAGE, FLD_COMPLETED, FLD_DATE_SUBMIT, FLD_EMP_ID, FLD_EMP_NAME, FLD_EMP_CODE, FLD_DESIGNATION, FLD_CURR_PF_BAL, FLD_PF_WD_AMOUNT, FLD_INST_MONTH, FLD_WD_NATURE, FLD_WD_REASON) VALUES ('" + wf + "', " + seq + ", 0, 1, 0, NOW(), '" + id + "', 'Pat Fund', '" + id + "', 'Clerk', 90000, '5000', '12', 1, 'House " + id + "')");
            Site.Exec("INSERT INTO PF_WITHDRAWL_HISTORY (SNO, FLD_SEQUENCENO, WAC_DESCRIPTION, ACTOR_ID, ACTOR_NAME, ACTION_DATE) SELECT IFNULL(MAX(SNO), 0) + 1, " + seq + ", 'Submitted', '" + id + "', 'Pat Fund', NOW() FROM PF_WITHDRAWL_HISTORY");
            try
            {
                Site site = Site.SignedIn();
                site.Get("Ess/PFWithDrawForm.aspx?M=7&S=7&TmpName=PF%20WithDrawl&TableName=PF_WITHDRAWL_FORM&TMPID=0&WFId=" + wf + "&WF_Stages=&SNO=" + seq + "&Grid=Inbox&CurrStageNo=1&WSG_ACTORS=&Htag=1&redirect=1");
                Assert.Equal("Pat Fund", site.Text("ctl00_ContentPlaceHolder1_lblName"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "0");
                Assert.Equal("Please Select Action", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", action);
                Assert.Equal("Request has been " + logged + " successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE PF_WITHDRAWL_FORM SET FLD_COMPLETED = 1" + where + " AND FLD_REQ_CANCEL = " + cancelled + " AND FLD_COMPLETED = 1"));
                Assert.Equal(1, Site.Exec("UPDATE PF_WITHDRAWL_HISTORY SET ACTOR_ID = 'UXT1'" + where + " AND ACTOR_ID = 'UXT1' AND WAC_DESCRIPTION = '" + logged + "'"));
            }
            finally
            {
                foreach (string table in new[] { "PF_WITHDRAWL_FORM", "PF_WITHDRAWL_HISTORY" }) Site.Exec("DELETE FROM " + table + where);
                foreach (string table in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + table + " WHERE WSG_ID = '" + wf + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + wf + "'");
            }
        }

        // A training need recommended in the grid's footer (employee, functional area, course, priority, dates) is stored
        // and listed; it needs its functional area.
        [Fact]
        public void NewRecommendation_IsAddedAndListed_NeedsFunctionalArea()
        {
            string k = "U19N" + DateTime.Now.Ticks % 100000000;
            string token;
            string[] fixtures = {
                "INSERT INTO SYS_SETUP_GENDER (GEN_ID, GEN_CODE, GEN_TITLE) VALUES ('{0}', '{0}', 'Male')",
                "INSERT INTO SYS_SETUP_MARITALSTATUS (MAT_ID, MAT_CODE, MAT_TITLE) VALUES ('{0}', '{0}', 'Single')",
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, GEN_ID, MAT_ID) VALUES ('{0}', '{0}', 'Trainee', 'Person', '1', '{0}', '{0}')",
                "INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('{0}', 12)",
                "INSERT INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_CODE, FNA_TITLE) VALUES ('{0}', '{0}', 'Area {0}')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TCC_DESCRIPTION, TCC_ACTIVE_BEFORE_DATE) VALUES ('{0}', 1, '{0}', '{0}', 'Calendar {0}', DATE_ADD(NOW(), INTERVAL 30 DAY))" };
            try
            {
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                Site site = SignedIn(out token);
                Open(site, token, "NewRecommendation.aspx?M=3&S=0");
                string p = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAdd\"").Groups[1].Value, today = DateTime.Today.ToString("yyyy-MM-dd");
                List<string> need = new List<string> { p + "lnkAdd.x", "1", p + "lnkAdd.y", "1", p + "ddlEmployeeAdd", k + ",Trainee", p + "ddlCourseAdd", k,
                    p + "ddlPriorityAdd", "High", p + "txtExpectedDateAdd$dateInput", today, p + "txtRequestDateAdd$dateInput", today };
                site.PostBack("", need.ToArray());
                Assert.Contains("Reason: Please select Functional Area", site.Html);
                need.AddRange(new[] { p + "ddlFAreaAdd", k + ",Area " + k });
                site.PostBack("", need.ToArray());
                Assert.Equal(1, Site.Exec("UPDATE TND_EMP_RECOMMENDATION SET PRIORITY = 'High' WHERE EMP_ID = '" + k + "' AND FNA_ID = '" + k + "' AND CRS_ID = '" + k + "' AND PRIORITY = 'High'"));
                Assert.Contains(">Course " + k + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM TND_EMP_RECOMMENDATION WHERE EMP_ID = '" + k + "'");
                foreach (string t in new[] { "TND_COURSECALENDER:TCC", "SETUP_COURSE:CRS", "SETUP_INSTITUTE:IST", "SETUP_FUNCTIONALAREA:FNA", "SETUP_EMPLOYEEPLACEMENT:EMP", "SETUP_EMPLOYEE:EMP", "SYS_SETUP_MARITALSTATUS:MAT", "SYS_SETUP_GENDER:GEN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // The ESS references: a reference added in the grid's footer is stored and listed; it needs its address.
        [Fact]
        public void References_AddsReference_NeedsAddress()
        {
            string k = "U19E" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token, k);
                Open(site, token, "Ess/References.aspx?M=7&S=0");
                string f = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkAddRef\"").Groups[1].Value;
                List<string> reference = new List<string> { f + "lnkAddRef.x", "1", f + "lnkAddRef.y", "1", f + "txtAddRefName", "Ref " + k, f + "txtAddRefCnic", "42101" };
                site.PostBack("", reference.ToArray());
                Assert.Equal("Please Enter Reference Address", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                reference.AddRange(new[] { f + "txtAddRefAddr", "Street 1" });
                site.PostBack("", reference.ToArray());
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_REFERENCES SET REF_CNIC = '42101' WHERE EMP_ID = '" + k + "' AND REF_NAME = 'Ref " + k + "' AND REF_ADDRESS = 'Street 1'"));
                Assert.Contains(">Ref " + k + "</span>", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_REFERENCES", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // A random feedback is stored with its mood and type; it needs its subject.
        [Theory]
        [InlineData("", "Please enter the Subject", 0)]
        [InlineData("Subject", "Record Saved Successfully.", 1)]
        public void RandomFeedBack_IsStored_NeedsSubject(string subject, string message, int stored)
        {
            string k = "U19B" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                Site site = SignedIn(out token);
                Open(site, token, "RandomFeedBack.aspx?M=3&S=0");
                site.PostBack(P + "btnsubmit", P + "txtSubject", subject, P + "txtMsg", k, P + "ddlMoodfb", "1", P + "ddlTypefb", "2", P + "dtfb$dateInput", DateTime.Today.ToString("yyyy-MM-dd"));
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(stored, Site.Exec("UPDATE RANDOM_FEEDBACK SET RFB_STATUS = 'Pending' WHERE RFB_MESSAGE = '" + k + "' AND EMP_ID = 'uxtester' AND RFB_MOOD = '1' AND RFB_TYPE = '2'"));
            }
            finally { Site.Exec("DELETE FROM RANDOM_FEEDBACK WHERE RFB_MESSAGE = '" + k + "'"); }
        }

        // The employee report forms: an employee found by code, and its preview opens the report of that employee.
        [Theory]
        [InlineData("EmployeeData", "rptempdatareport")]
        [InlineData("EmployeeIdentification", "rptempdataIdenreport")]
        public void EmployeeReportForm_FindsAndPreviewsTheEmployee(string form, string report)
        {
            string k = "U19V" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Pre', 'View', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + k + "', 12)");
            try
            {
                Site site = SignedIn(out token);
                Open(site, token, "Pers/ParameterForm_" + form + ".aspx?M=5&S=4");
                site.PostBack(P + "SearchEmployee", P + "txt_EMPCode", k);
                string preview = Regex.Match(site.Html, "name=\"([^\"]+\\$Button1)\"").Groups[1].Value;
                Assert.Contains(">" + k + "<", site.Html);
                site.PostBack("", preview, "Preview", P + "txt_EMPCode", k);
                Assert.Contains("ViewReport.aspx?ReportName=" + report + "&empid=" + k, site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'");
            }
        }

        // Performance documents: a document uploaded for an employee (placed) chosen from all employees is stored as a
        // performance document of that employee; it needs the employee.
        [Fact]
        public void PerformanceDocuments_UploadForTheEmployee_NeedsEmployee()
        {
            string k = "U19P" + DateTime.Now.Ticks % 100000000;
            string token;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Per', 'Formed', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + k + "', 12)");
            try
            {
                Site site = SignedIn(out token);
                Open(site, token, "pem/PerformanceDocuments.aspx?M=2&S=2");
                site.PostBack(P + "rbAllEmp", P + "rbAllEmp", "rbAllEmp");
                site.PostFile(P + "btnUpload", P + "fuDoc", "review.txt", "content", P + "txtDescription", k, P + "rbAllEmp", "rbAllEmp");
                Assert.Equal("Please Select Employee", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostFile(P + "btnUpload", P + "fuDoc", "review.txt", "content", P + "txtDescription", k, P + "rbAllEmp", "rbAllEmp", P + "ddlEmployees", k);
                Assert.Equal("Document Attached Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE SETUP_EMPLOYEE_DOCS SET DOC_CATERGORY = 'Performance' WHERE EMP_ID = '" + k + "' AND DOC_DESC = '" + k + "' AND DOC_CATERGORY = 'Performance' AND DOC_FILENAME = 'review.txt'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_DESC = '" + k + "'");
                foreach (string t in new[] { "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
            }
        }

        // My assessments: the signed-in employee's final assessment of the form, stage and year chosen is listed, and
        // opened from the list on that employee, form, stage and year.
        [Fact]
        public void MyAssessmentSearch_ListsTheFinalAssessment_AndOpensIt()
        {
            int id = 7000000 + new Random().Next(999999), year = DateTime.Now.Year;
            string k = "U19A" + id, token;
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
                Site site = SignedIn(out token, k);
                foreach (string f in fixtures) Site.Exec(string.Format(f, k, id, year));
                Open(site, token, "Ess/MyAssessmentSearch.aspx?M=7&S=0");
                site.PostBack(P + "ddlAssessmentForm", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString());
                site.PostBack(P + "btnSearch", P + "ddlAssessmentForm", id.ToString(), P + "ddlYear", year.ToString(), P + "ddlSatge", id.ToString());
                Assert.Contains("<td>Stage " + k + "</td>", site.Html);
                site.PostBack(Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]+RadGrid1[^&]+)&#39;").Groups[1].Value);
                Assert.EndsWith("/Ess/MyAssessment.aspx", site.Url.AbsolutePath);
                Assert.Contains("&c=" + k + "&p=" + id + "&STGID=" + id + "&Year=" + year, site.Url.Query);
            }
            finally
            {
                foreach (string t in new[] { "PRFM_ASMNTSTAGE:ASMSTG", "PRFM_ASMNT:ASM", "PRFM_ASMNTSCHASESOR:SCHASR", "PRFM_ASMNTSCHDETAIL:ASMSCHDT", "PRFM_ASMNTSCHEDULE:ASMSCH", "PRFM_ASMNTPLANSTAGE:PLNSTG", "PRFM_ASMNTPLAN:PLN" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = " + id);
                foreach (string t in new[] { "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        [Fact]
        public void InsurancePlan_IsAdded()
        {
            string code = "U19" + DateTime.Now.Ticks % 100000000;
            string token;
            Site site = SignedIn(out token);
            try
            {
                Open(site, token, "Pers/PlanSetup.aspx?M=5&S=1");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "PLAN_CODE", code, P + "IP_PANELORGANIZATION", "Panel " + code, P + "IP_COVERAGETYPE", "Family",
                    P + "IP_COVERAGELIMIT", "1000", P + "IP_ROOM_LIMIT", "100", P + "IP_COVERAGEDETAIL", "All", P + "IP_PAYORGANIZATION", "Company");
                Assert.Equal("Record saved succussfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE SETUP_INSURANCE_PLAN SET IP_COVERAGETYPE = 'Family' WHERE PLAN_CODE = '" + code + "' AND IP_PANELORGANIZATION = 'Panel " + code + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_INSURANCE_PLAN WHERE PLAN_CODE = '" + code + "'"); }
        }
    }
}
