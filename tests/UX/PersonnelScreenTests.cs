/*
 * Drives the site's set-up, personnel, job profile and report screens as a browser would, and
 * checks what they store and show. Each test takes a fresh key from NewKey (or
 * SelfServiceScreenTests.Key) so that its rows can be told apart, seeds any rows the screen needs
 * with Exec, then opens the screen, posts fields back and checks the message, the page and the
 * database through Scalar. Cleanup sits in finally blocks keyed by the same key, so it runs even
 * when an assertion fails. The hire tests share MakeLookups, which seeds one row of every list New
 * Employee chooses from, and they leave removal of the hire to SelfServiceScreenTests.Remove.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Set-up, personnel and job profile screens, opened from their menus and used as a user does.
    public class PersonnelScreenTests
    {
        // A code/title master: two records added from the Add New tab, the second chosen in the grid shows on the Detail tab, its title
        // changed and saved: stored and listed with the new title, the first unchanged. extra: boxes the add needs (a=b&c=d).
        [Theory]
        [InlineData("Pers/AccessGroup.aspx?M=5&S=0", "ACG_CODE", "ACG_TITLE", "SETUP_ACCESSGROUP", null)]
        [InlineData("Pers/City.aspx?M=5&S=0", "CTY_CODE", "CTY_TITLE", "SETUP_CITY", null)]
        [InlineData("Pers/Country.aspx?M=5&S=0", "CON_CODE", "CON_TITLE", "SETUP_COUNTRY", null)]
        [InlineData("Pers/CustomCardType.aspx?M=5&S=0", "CRDT_CODE", "CRDT_TITLE", "SETUP_CUSTOM_CARDTYPE", null)]
        [InlineData("Pers/Documents.aspx?M=5&S=0", "DOCUMENT_CODE", "DOCUMENT_TITLE", "SETUP_DOCUMENTS", null)]
        [InlineData("Pers/EmployeeGrade.aspx?M=5&S=0", "EMPG_CODE", "EMPG_TITLE", "SETUP_EMPLOYEEGRADE", null)]
        [InlineData("Pers/EmployeeType.aspx?M=5&S=0", "EMT_CODE", "EMT_TITLE", "SETUP_EMPLOYEETYPE", null)]
        [InlineData("Pers/Gender.aspx?M=5&S=0", "GEN_CODE", "GEN_TITLE", "SYS_SETUP_GENDER", null)]
        [InlineData("Pers/Language.aspx?M=5&S=0", "LANGUAGE_CODE", "LANGUAGE_TITLE", "SETUP_LANGUAGE", null)]
        [InlineData("Pers/LeaveGroup.aspx?M=5&S=0", "LVG_CODE", "LVG_TITLE", "SETUP_LEAVEGROUP", null)]
        [InlineData("Pers/Location.aspx?M=5&S=0", "LOC_CODE", "LOC_TITLE", "SETUP_LOCATION", "LOC_ADDRESS=1 Main Street")]
        [InlineData("Pers/MaritalStatus.aspx?M=5&S=0", "MAT_CODE", "MAT_TITLE", "SYS_SETUP_MARITALSTATUS", null)]
        [InlineData("Pers/PlanSetup.aspx?M=5&S=0", "PLAN_CODE", "IP_PANELORGANIZATION", "SETUP_INSURANCE_PLAN", "IP_ROOM_LIMIT=5&IP_COVERAGEDETAIL=Ward&IP_COVERAGETYPE=Family&IP_COVERAGELIMIT=900")]
        [InlineData("Pers/Project.aspx?M=5&S=0", "PRJ_CODE", "PRJ_TITLE", "SETUP_PROJECT", null)]
        [InlineData("Pers/Religion.aspx?M=5&S=0", "REL_CODE", "REL_TITLE", "SETUP_RELIGION", null)]
        [InlineData("Pers/Shift.aspx?M=5&S=0", "SHT_CODE", "SHT_TITLE", "SETUP_SHIFT", null)]
        [InlineData("Pers/WorkingFrom.aspx?M=5&S=0", "MTWF_CODE", "MTWF_TITLE", "SETUP_MT_WORKFROM", null)]
        [InlineData("Pers/setupPrefix.aspx?M=5&S=0", "PFX_CODE", "PFX_NAME", "SETUP_PREFIX", null)]
        [InlineData("jp/FunctionalArea.aspx?M=0&S=0", "FNA_CODE", "FNA_TITLE", "SETUP_FUNCTIONALAREA", null)]
        [InlineData("jp/jobtitle.aspx?M=0&S=0", "JBT_CODE", "JBT_TITLE", "SETUP_JOBTITLE", null)]
        [InlineData("jp/Qualification.aspx?M=0&S=0", "QLF_CODE", "QLF_TITLE", "SETUP_QUALIFICATION", "QLL_ID=1")]
        [InlineData("jp/QualificationGrade.aspx?M=0&S=0", "QLG_CODE", "QLG_TITLE", "SETUP_QUALIFICATIONGRADE", "QLG_MIN_PERCENT=10&QLG_MAX_PERCENT=20")]
        [InlineData("jp/Skills.aspx?M=0&S=0", "SKL_CODE", "SKL_TITLE", "SETUP_SKILLS", "SKL_DESCRIPTION=Typing")]
        [InlineData("Setup/SkillType.aspx?M=0&S=0", "STP_CODE", "STP_TITLE", "SETUP_SKILLTYPE", null)]
        public void Master_RowChosenInTheGrid_EditedTitleSaved(string path, string code, string title, string table, string extra)
        {
            string k = NewKey();
            // Turns extra's name=value pairs into a flat name, value, name, value array with each
            // name prefixed. For "QLG_MIN_PERCENT=10&QLG_MAX_PERCENT=20", the Replace puts the
            // prefix after the &, the leading prefix covers the first name, and Split on '&' and
            // '=' gives [P+"QLG_MIN_PERCENT", "10", P+"QLG_MAX_PERCENT", "20"]. A value therefore
            // can't contain & or =. Null gives an empty array.
            string[] more = extra == null ? new string[0] : (P + extra.Replace("&", "&" + P)).Split('&', '=');
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                // The two codes end in A and B, so the cleanup's LIKE k% catches both, and the
                // edit can be aimed at one and checked against the other.
                site.PostBack(P + "SaveChanges", Join(more, P + code, k + "A", P + title, "First " + k));
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", Join(more, P + code, k + "B", P + title, "Second " + k));
                // Confirms the second add reached the table before its row is chosen, so a later
                // failure points at choosing or editing rather than at adding.
                Assert.Equal("Second " + k, Scalar("SELECT " + title + " FROM " + table + " WHERE " + code + " = '" + k + "B'"));
                site.ClickRow(k + "B");
                site.ClickTab("Detail");
                // The Detail tab must be showing the chosen row (B), not the first one added, or
                // the save below would change the wrong record.
                Assert.Equal(k + "B", Box(site, code));
                Assert.Equal("Second " + k, Box(site, title));
                // Only the title and the extra boxes are posted, not the code. The stored B title
                // changing while A keeps "First" shows that the save followed the row chosen in
                // the grid.
                site.PostBack(P + "SaveChanges", Join(more, P + title, "Renamed " + k));
                Assert.Equal("Renamed " + k, Scalar("SELECT " + title + " FROM " + table + " WHERE " + code + " = '" + k + "B'"));
                Assert.Equal("First " + k, Scalar("SELECT " + title + " FROM " + table + " WHERE " + code + " = '" + k + "A'"));
                Assert.Contains(">Renamed " + k + "<", site.Html);
            }
            finally
            {
                // LIKE k% removes both the A and the B records.
                Site.Exec("DELETE FROM " + table + " WHERE " + code + " LIKE '" + k + "%'");
                // Rows whose code starts with the key are also removed from gn_code and
                // HRMS_SYNCLOG, since masters saved through these screens can leave rows there.
                Site.Exec("DELETE FROM gn_code WHERE cd_scode LIKE '" + k + "%'");
                Site.Exec("DELETE FROM HRMS_SYNCLOG WHERE HSL_spkname1 LIKE '" + k + "%'");
            }
        }

        /// <summary>
        /// Concatenates two arrays with a's items first, so the extra boxes come before the named
        /// fields. Because of params, callers can list name/value pairs inline.
        /// </summary>
        static string[] Join(string[] a, params string[] b)
        {
            string[] all = new string[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }

        /// <summary>
        /// Each entry is "table:prefix". The prefix builds the _ID, _CODE and _TITLE column names,
        /// so "SETUP_CONTRACTTYPE:CNT_TYPE" fills CNT_TYPE_ID, CNT_TYPE_CODE and CNT_TYPE_TITLE.
        /// </summary>
        static readonly string[] Lookups = { "SYS_SETUP_GENDER:GEN", "SYS_SETUP_MARITALSTATUS:MAT", "SETUP_RELIGION:REL", "SETUP_CITY:CTY",
            "SETUP_COUNTRY:CON", "SETUP_LEAVEGROUP:LVG", "SETUP_CONTRACTTYPE:CNT_TYPE", "JPFL_JD:JD", "SETUP_LOCATION:LOC", "SETUP_DEPARTMENT:DPT",
            "SETUP_SHIFT:SHT", "SETUP_EMPLOYEETYPE:EMT", "SETUP_SALARYGROUP:SLG" };

        /// <summary>A row of each list a hire chooses from, all with the code k.</summary>
        static void MakeLookups(string k)
        {
            foreach (string l in Lookups)
            {
                string[] t = l.Split(':');
                // Id and code are both k, and the title is "T" + k, so a hire can post k for every
                // drop-down. Only JPFL_JD rows also get JD_STATUS 1.
                Site.Exec("INSERT INTO " + t[0] + " (" + t[1] + "_ID, " + t[1] + "_CODE, " + t[1] + "_TITLE" + (t[1] == "JD" ? ", JD_STATUS" : "") + ") VALUES ('" + k + "', '" + k + "', 'T" + k + "'" + (t[1] == "JD" ? ", 1" : "") + ")");
            }
        }

        // An employee hired on New Employee (in the section a fresh install has) is listed by Expatriate Employee
        // Tracking when searched by last name.
        [Fact]
        public void ExpatriateTracking_LastNameSearch_ListsTheEmployeeHired()
        {
            string k = NewKey();
            try
            {
                MakeLookups(k);
                Site site = Open("Pers/NewEmployee.aspx?M=5&S=1");
                // Checks that the section list offers value 1, "(GEN) General", because the hire
                // below posts ddlSection as "1" instead of a seeded section.
                Assert.Matches("<option value=\"1\">\\s*\\(GEN\\) General\\s*</option>", Regex.Match(site.Html, "name=\"" + Regex.Escape(P + "ddlSection") + "\".*?</select>", RegexOptions.Singleline).Value);
                // Each list is given k, the id MakeLookups seeded; the access group and section
                // use the existing "1". The period is 12 and the gross salary 1000.
                site.PostBack(P + "SaveChanges", P + "SaveChanges", "Save", P + "txt_EmployeeCode", k, P + "txt_FirstName", "New", P + "txt_LastName", "Last" + k,
                    P + "txt_FName", "Father", P + "txt_POB", "Town", P + "ddlGender", k, P + "ddlMaritalStatus", k, P + "ddlReligion", k, P + "txt_PermAddress", "Street",
                    P + "ddlPreCity", k, P + "ddlPreCountry", k, P + "txt_Email", "new@example.com", P + "txt_Mobile", "555", P + "txt_NIC", "42", P + "rdc_LeaveGroup", k,
                    P + "rdc_AccessGroup", "1", P + "rdc_ContractType", k, P + "ddlJobPosition", k, P + "ddlLocation", k, P + "ddlDepartment", k, P + "ddlShift", k,
                    P + "ddlSection", "1", P + "ddlEmployeeType", k, P + "ddlSalaryGroup", k, P + "rdc_Calender_Period", "12", P + "txt_GrossSalary", "1000", P + "txt_CPName", "Contact");
                Assert.Equal("Record Saved Successfully", Message(site));
                // Passing site opens the tracking screen on the same Site object that made the
                // hire.
                Open("Pers/ExpatriatEmployeeTracking.aspx?ClickTag=0&M=5&S=1", site);
                // Searches for "last" + k in lower case while the name was stored as "Last" + k.
                // The row check below expects the stored spelling, so the search has to match
                // regardless of case.
                site.PostBack(P + "SearchEmployee", P + "EMP_LASTNAME", "last" + k);
                Assert.Matches("<td>" + k + "</td><td>New</td><td>Last" + k + "</td>", site.Html);
            }
            finally { SelfServiceScreenTests.Remove(k); }
        }

        // A new employee's qualification entered in the hire's qualification grid (its add row) is stored with his hire.
        [Fact]
        public void NewEmployee_QualificationAddedInTheGrid_StoredWithTheHire()
        {
            string k = NewKey();
            try
            {
                MakeLookups(k);
                // Seeds the qualification and institute that the grid's lists must offer. Both use
                // id k so the stored row can be checked against them.
                Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Degree " + k + "', 1)");
                Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'College " + k + "', 1)");
                Site site = Open("Pers/NewEmployee.aspx?M=5&S=1");
                // Footer, used here for the grid's add row, yields the control names that are
                // posted with the add link.
                string title = Footer(site, "gvQualification", "ddlQLFTitleAdd"), institute = Footer(site, "gvQualification", "ddlQLFInstituteAdd");
                // Each list is given the value of the option whose text is the seeded "(k) Degree
                // k" or "(k) College k", as a browser posts the chosen option's value.
                site.PostBack(Footer(site, "gvQualification", "lnkAdd"), title, Option(site, title, "(" + k + ") Degree " + k), institute, Option(site, institute, "(" + k + ") College " + k),
                    Footer(site, "gvQualification", "txtQLFMajorAdd"), "Physics", Footer(site, "gvQualification", "txtQLFMinorAdd"), "Maths",
                    Footer(site, "gvQualification", "txtQualificationPassOutAdd"), "2015", Footer(site, "gvQualification", "txtQLFResultAdd"), "A");
                // The grid reports success in the page rather than through Message, so the whole
                // page is searched.
                Assert.Contains("Record Added Successfully", site.Html);
                // The qualification is added before the employee is saved, so the hire's save has
                // to carry it over. The check below finds it through the employee's code.
                site.PostBack(P + "SaveChanges", P + "SaveChanges", "Save", P + "txt_EmployeeCode", k, P + "txt_FirstName", "New", P + "txt_LastName", "Last" + k,
                    P + "txt_FName", "Father", P + "txt_POB", "Town", P + "ddlGender", k, P + "ddlMaritalStatus", k, P + "ddlReligion", k, P + "txt_PermAddress", "Street",
                    P + "ddlPreCity", k, P + "ddlPreCountry", k, P + "txt_Email", "new@example.com", P + "txt_Mobile", "555", P + "txt_NIC", "42", P + "rdc_LeaveGroup", k,
                    P + "rdc_AccessGroup", "1", P + "rdc_ContractType", k, P + "ddlJobPosition", k, P + "ddlLocation", k, P + "ddlDepartment", k, P + "ddlShift", k,
                    P + "ddlSection", "1", P + "ddlEmployeeType", k, P + "ddlSalaryGroup", k, P + "rdc_Calender_Period", "12", P + "txt_GrossSalary", "1000", P + "txt_CPName", "Contact");
                Assert.Equal("Record Saved Successfully", Message(site));
                // CONCAT_WS joins the columns with single spaces, and IST_ID comes last as k. A
                // missing column would drop its word and break the match.
                Assert.Equal("Physics Maths 2015 A " + k, Scalar("SELECT CONCAT_WS(' ', q.EQL_MAJOR, q.EQL_MINOR, q.EQL_PASSOUT, q.EQL_RESULT, q.IST_ID) FROM SETUP_EMP_QUALIFICATION q JOIN SETUP_EMPLOYEE e ON e.EMP_ID = q.EMP_ID WHERE e.EMP_CODE = '" + k + "' AND q.QLF_ID = '" + k + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // A new employee's past experience entered in the hire's experience grid (its add row) from 2018-01-01 to 2020-12-31 is
        // stored with his hire from and to those dates (the end date was taken from the start date's column), whether he is
        // hired on New Employee or a candidate parked for approval is approved on it.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NewEmployee_ExperienceAddedInTheGrid_StoredWithItsEndDate(bool parked)
        {
            string k = NewKey();
            try
            {
                MakeLookups(k);
                Site.Exec("INSERT INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_CODE, FNA_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Sales " + k + "', 1)");
                Site.Exec("INSERT INTO SETUP_JOBTITLE (JBT_ID, JBT_CODE, JBT_TITLE) VALUES ('" + k + "', '" + k + "', 'Clerk " + k + "')");
                // A parked candidate is a pending_candidates row (status 'pending', approved 0)
                // with code k and a random id below 900000000.
                if (parked) Site.Exec("INSERT INTO pending_candidates (ID, EMP_CODE, STATUS, approved, EMP_FIRSTNAME, EMP_LASTNAME, department) VALUES (" + new Random().Next(900000000) + ", '" + k + "', 'pending', 0, 'New', 'Last" + k + "', '" + k + "')");
                // The parked case opens New Employee in its approval mode for that candidate,
                // passing k as both emp_code and emp_id.
                Site site = Open(parked ? "Pers/NewEmployee.aspx?iframe=true&RecModule=1&RecModuleDashboard=1&emp_code=" + k + "&emp_id=" + k + "&S=4" : "Pers/NewEmployee.aspx?M=5&S=1");
                // The save button's caption tells the two modes apart: Approve for a parked
                // candidate, Save for a new hire. The same caption is posted as the button's value
                // below.
                Assert.Equal(parked ? "Approve" : "Save", Regex.Match(site.Html, "name=\"" + Regex.Escape(P + "SaveChanges") + "\" value=\"([^\"]*)\"").Groups[1].Value);
                string area = Footer(site, "gvExperience", "ddlFNAAdd"), title = Footer(site, "gvExperience", "ddlJBTAdd");
                // The date boxes' names end in "$dateInput"; the dollar sign is escaped as in a
                // regular expression. From and to are different dates, so a swapped or copied
                // column shows up in the check.
                site.PostBack(Footer(site, "gvExperience", "lnkAdd"), area, Option(site, area, "(" + k + ") Sales " + k), title, Option(site, title, "(" + k + ") Clerk " + k),
                    Footer(site, "gvExperience", "txtEmployerAdd"), "Acme", Footer(site, "gvExperience", "rdpFromDateAdd\\$dateInput"), "2018-01-01",
                    Footer(site, "gvExperience", "rdpToDateAdd\\$dateInput"), "2020-12-31", Footer(site, "gvExperience", "txtExperienceAdd"), "3");
                Assert.Contains("Record Added Successfully", site.Html);
                site.PostBack(P + "SaveChanges", P + "SaveChanges", parked ? "Approve" : "Save", P + "txt_EmployeeCode", k, P + "txt_FirstName", "New", P + "txt_LastName", "Last" + k,
                    P + "txt_FName", "Father", P + "txt_POB", "Town", P + "ddlGender", k, P + "ddlMaritalStatus", k, P + "ddlReligion", k, P + "txt_PermAddress", "Street",
                    P + "ddlPreCity", k, P + "ddlPreCountry", k, P + "txt_Email", "new@example.com", P + "txt_Mobile", "555", P + "txt_NIC", "42", P + "rdc_LeaveGroup", k,
                    P + "rdc_AccessGroup", "1", P + "rdc_ContractType", k, P + "ddlJobPosition", k, P + "ddlLocation", k, P + "ddlDepartment", k, P + "ddlShift", k,
                    P + "ddlSection", "1", P + "ddlEmployeeType", k, P + "ddlSalaryGroup", k, P + "rdc_Calender_Period", "12", P + "txt_GrossSalary", "1000", P + "txt_CPName", "Contact");
                Assert.Equal("Record Saved Successfully", Message(site));
                // DATE() drops any time part. If the end date were read from the start date's
                // column, the value would be "Acme 2018-01-01 2018-01-01" and the check would
                // fail.
                Assert.Equal("Acme 2018-01-01 2020-12-31", Scalar("SELECT CONCAT_WS(' ', x.EEX_EMPLOYER, DATE(x.EEX_FROMDATE), DATE(x.EEX_TODATE)) FROM SETUP_EMP_EXPERIENCE x JOIN SETUP_EMPLOYEE e ON e.EMP_ID = x.EMP_ID WHERE e.EMP_CODE = '" + k + "' AND x.JBT_ID = '" + k + "'"));
            }
            finally
            {
                // Experience rows go first, then the candidate, functional area and job title they
                // refer to; SelfServiceScreenTests.Remove clears the rest keyed by k.
                Site.Exec("DELETE FROM SETUP_EMP_EXPERIENCE WHERE JBT_ID = '" + k + "'");
                Site.Exec("DELETE FROM pending_candidates WHERE EMP_CODE = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_FUNCTIONALAREA WHERE FNA_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_JOBTITLE WHERE JBT_ID = '" + k + "'");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // A location may have the code a department already has: both are stored (the sync log passes both codes on).
        [Fact]
        public void Location_WithADepartmentsCode_IsStored()
        {
            string k = NewKey();
            try
            {
                Site site = Open("Pers/Department.aspx?M=5&S=0");
                site.ClickTab("Add New");
                // The department is saved first with code k, so the location below reuses an
                // existing department code.
                site.PostBack(P + "SaveChanges", P + "DPT_CODE", k, P + "DPT_TITLE", "Dept " + k);
                Open("Pers/Location.aspx?M=5&S=0", site);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "LOC_CODE", k, P + "LOC_TITLE", "Loc " + k, P + "LOC_ADDRESS", "Street");
                // This screen's message is compared exactly, with its lower-case "saved" and
                // trailing period.
                Assert.Equal("Record saved Successfully.", Message(site));
                Assert.Equal("Loc " + k, Scalar("SELECT LOC_TITLE FROM SETUP_LOCATION WHERE LOC_CODE = '" + k + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_LOCATION WHERE LOC_CODE = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_CODE = '" + k + "'");
                // Removes the code and sync log rows under k left by the two saves.
                Site.Exec("DELETE FROM gn_code WHERE cd_scode = '" + k + "'");
                Site.Exec("DELETE FROM HRMS_SYNCLOG WHERE HSL_spkname1 = '" + k + "'");
            }
        }

        // Personnel's Reports group, opened from its group link, lists the audit log and the rest of the group (the group stopped
        // at a setting web.config lacked); the audit log opens from it.
        [Fact]
        public void ReportsGroup_ListsTheAuditLog()
        {
            // This test seeds no rows, so there is no cleanup.
            Site site = SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            // Follows the Reports group link (S=4) taken from the dashboard. The optional leading
            // slash is left out of the captured path, and &amp; is decoded before the path is
            // requested.
            site.Get(WebUtility.HtmlDecode(Regex.Match(site.Html, "href=\"/?([^\"]*DashBoardPersonal\\.aspx\\?M=5&amp;S=4)\"").Groups[1].Value));
            // The audit log link carries a hexadecimal sys parameter; the capture stops before it,
            // so only the page path and menu parameters are kept.
            string audit = Regex.Match(site.Html, "href=\"/?([^\"]*Pers/HRMS_AUDIT\\.aspx\\?M=5&amp;S=4)&amp;sys=[0-9a-f]+\">HRMS AUDIT LOG</a>").Groups[1].Value;
            Assert.NotEqual("", audit);
            Assert.Matches("Pers/DepartmentList\\.aspx[^\"]*\">Department List</a>", site.Html);
            // The audit log is opened from the path found in the group, with &amp; decoded.
            Opened(site, WebUtility.HtmlDecode(audit));
        }

        // The Employee Detail Report: View opens the report of the signed-in employee's layout, made on first opening.
        [Fact]
        public void EmployeeDetailReport_ViewOpensTheReport()
        {
            // Clears user UXT1's report layout so that opening the page has to create it again;
            // this is the first-opening case the checks below count on.
            Site.Exec("DELETE FROM SETUP_RPSETTING WHERE RP_EMP_ID = 'UXT1'");
            Site.Exec("DELETE FROM SETUP_RPEMPFIELD WHERE RP_EMP_ID = 'UXT1'");
            Site site = Open("Pers/Empdetail.aspx?M=6&S=4");
            // Opening the page must leave exactly one setting row and 14 field rows for the
            // 'employeedetail' report.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_RPSETTING WHERE RP_EMP_ID = 'UXT1'")));
            Assert.Equal(14L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_RPEMPFIELD WHERE RP_EMP_ID = 'UXT1' AND col_reportname = 'employeedetail'")));
            site.PostBack(P + "btnView1");
            // View answers with a script that calls window.open. The report's address is taken
            // from that call, then resolved against the current page address before it is
            // requested.
            string report = Regex.Match(site.Html, "window.open\\('([^']*ViewReport\\.aspx\\?ReportName=rptEmpDetail[^']*)'").Groups[1].Value;
            Assert.NotEqual("", report);
            site.Get(new Uri(site.Url, report).PathAndQuery);
            // An empty lblMessage, together with the report viewer in the page, shows that the
            // report loaded without an error.
            Assert.Equal("", site.Text("lblMessage"));
            Assert.Contains("crvReports", site.Html);
        }

        // The Employee Detail Report offers the layout's fields (both lists were empty); those the user moves into the report (the move
        // buttons' script keeps the list View reads) are listed in the report's fields after View.
        [Fact]
        public void EmployeeDetailReport_OffersTheFields_ChosenOnesInTheReport()
        {
            Site.Exec("DELETE FROM SETUP_RPSETTING WHERE RP_EMP_ID = 'UXT1'");
            Site.Exec("DELETE FROM SETUP_RPEMPFIELD WHERE RP_EMP_ID = 'UXT1'");
            Site site = Open("Pers/Empdetail.aspx?M=6&S=4");
            string fields = Regex.Match(site.Html, "name=\"" + Regex.Escape(P + "lsbEmployee") + "\".*?</select>", RegexOptions.Singleline).Value;
            // The 14 options match the 14 field rows made on first opening.
            Assert.Equal(14, Regex.Matches(fields, "<option ").Count);
            Assert.Contains("<option value=\"Department\">", fields);
            // Posts the hidden list that the move buttons' script would fill in a browser, as a
            // comma-separated list of field names.
            site.PostBack(P + "btnView1", P + "assignedIDHiddenInput", "Employee Name,Department");
            string report = Regex.Match(site.Html, "name=\"" + Regex.Escape(P + "ListBox1") + "\".*?</select>", RegexOptions.Singleline).Value;
            // The report's field list keeps the posted order: Employee Name comes right before
            // Department.
            Assert.Matches("value=\"Employee Name\">[^<]*</option>\\s*<option value=\"Department\">", report);
        }

        // Assign JD and the criteria screen: an employee found by code is ticked in the list's Update column (it had none: Update
        // failed, "Object reference not set...") and Update hands him on to Scheduled Evaluations.
        [Theory]
        [InlineData("Pers/AssignJD.aspx?M=5&S=1")]
        [InlineData("Pers/CriteriaScreen.aspx?M=5&S=4")]
        public void JobPosition_EmployeeTickedForUpdate_OpensScheduledEvaluations(string path)
        {
            // The key and the hire come from SelfServiceScreenTests; the employee is found by this
            // code on each screen.
            string k = SelfServiceScreenTests.Key("U50U");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open(path);
                // Searches by code, then takes the name of the employee's Update checkbox from the
                // returned page. If no checkbox is found, the name is empty.
                string update = Regex.Match(site.PostBack(P + "btnSearch", P + "Employe_Code", k), "name=\"([^\"]*chkStatusUpdate)\"").Groups[1].Value;
                // "on" is what a browser posts for a ticked checkbox that has no value.
                site.PostBack(P + "btnUpdate", update, "on", P + "Employe_Code", k);
                // On failure, the message shows the address reached and the page's message.
                Assert.True(site.Url.AbsolutePath.EndsWith("/pem/ScheduledEvaluations.aspx") && site.Url.Query.Contains("ClickTag=1"), site.Url + " " + Message(site));
            }
            finally { SelfServiceScreenTests.Remove(k); }
        }

        // Change reporting: an employee listed as reporting to a manager of a grade is ticked in the Update column (it had none)
        // and Update hands him on to Scheduled Evaluations, with no session token in its address.
        [Fact]
        public void ChangeReporting_EmployeeTickedForUpdate_OpensScheduledEvaluations()
        {
            string k = NewKey();
            Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE (EMPG_ID, EMPG_CODE, EMPG_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Grade " + k + "', 1)");
            // Two employees share the key: k+"M" is the manager and k+"R" the one who reports.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "M', '" + k + "M', 'Line', 'Manager', '1'), ('" + k + "R', '" + k + "R', 'Reporting', 'Clerk', '1')");
            // The manager is given the grade k. The reporting employee points to the manager
            // through JBT_ID_FUNC, which is what puts him under that manager on the screen.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD, PL_GRADE, JBT_ID_FUNC) VALUES ('" + k + "M', '" + k + "M', 12, '" + k + "', NULL), ('" + k + "R', '" + k + "R', 12, NULL, '" + k + "M')");
            try
            {
                Site site = Open("Pers/ChangeReporting.aspx?M=5&S=1");
                // Choosing the grade fills the report-to list; choosing the manager then lists the
                // employees reporting to him.
                site.PostBack(P + "ddl_gradeA", P + "ddl_gradeA", k);
                string html = site.PostBack(P + "ddl_ReportTo", P + "ddl_ReportTo", k + "M");
                // The lazy match takes the first Update checkbox after k+"R"'s code, which is the
                // checkbox on his row and not on another employee's.
                string update = Regex.Match(html, ">" + k + "R<.*?name=\"([^\"]*chkStatusUpdate)\"", RegexOptions.Singleline).Groups[1].Value;
                site.PostBack(P + "btnUpdate", update, "on");
                Assert.True(site.Url.AbsolutePath.EndsWith("/pem/ScheduledEvaluations.aspx") && site.Url.Query.Contains("ClickTag=1"), site.Url + " " + Message(site));
                // The address handed on to Scheduled Evaluations must not carry a sys parameter.
                Assert.DoesNotContain("sys=", site.Url.Query);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID IN ('" + k + "M', '" + k + "R')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + k + "M', '" + k + "R')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + k + "'");
            }
        }

        // Employee Data: the preview of an employee without a picture opens its report with the blank picture.
        [Fact]
        public void EmployeeData_PreviewOfAnEmployeeWithoutPicture_OpensTheReport()
        {
            string k = NewKey();
            // The employee is seeded with no picture, and the placement row (period 12) is seeded
            // alongside it.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Pre', 'View', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + k + "', 12)");
            try
            {
                Site site = Open("Pers/ParameterForm_EmployeeData.aspx?M=5&S=4");
                site.PostBack(P + "SearchEmployee", P + "txt_EMPCode", k);
                // The Preview button is found by its name ending in "$Button1".
                string preview = Regex.Match(site.Html, "name=\"([^\"]+\\$Button1)\"").Groups[1].Value;
                // The post-back target is empty, and the button's name and value are posted as a
                // submit button would post them.
                site.PostBack("", preview, "Preview", P + "txt_EMPCode", k);
                // The report address must end with empid equal to k, so the report found is the
                // one for the searched employee.
                string report = Regex.Match(site.Html, "window.open\\('([^']*ViewReport\\.aspx\\?ReportName=rptempdatareport&empid=" + k + ")").Groups[1].Value;
                Assert.NotEqual("", report);
                site.Get(new Uri(site.Url, report).PathAndQuery);
                Assert.Equal("", site.Text("lblMessage"));
                // The report page shows the employee's code, and lblMessage is empty, so the
                // missing picture did not stop the report.
                Assert.Contains(">" + k + "<", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'");
            }
        }
    }
}
