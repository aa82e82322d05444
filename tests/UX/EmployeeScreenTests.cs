using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The personnel screens of the employee record: hire, profile and placement, verification of changes, tracking, expatriates, reporting lines, feedback and the personnel dashboards.</summary>
    public class EmployeeScreenTests
    {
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

        // The HR employee profile: saved with its required fields as a user fills them, refused without the father's name;
        // its placement of the active period edited in the placement grid (department changed, the rest kept).
        [Fact]
        public void Employee_SavesProfileAndPlacement_RefusesEmptyFatherName()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ProfileEmployee(id, null);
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
                Assert.Equal(DBNull.Value, Scalar("SELECT EMP_GRATUITYDATE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'"));

                string row = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkEditPlace\"").Groups[1].Value;
                site.PostBack("", row + "lnkEditPlace.x", "1", row + "lnkEditPlace.y", "1");
                site.PostBack("", row + "lnkUpdatePlace.x", "1", row + "lnkUpdatePlace.y", "1", row + "ddlEditDepartment", id + "N");
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(id + "N " + id + " " + id, Scalar("SELECT CONCAT_WS(' ', PL_DEPARTMENT, PL_LOCATION, PL_SHIFT) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'"));
                Assert.Equal("Sales " + id, site.Text(row.Replace('$', '_') + "lblDepartment_0"));
            }
            finally { RemoveEmployee(id); Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + id + "N'"); }
        }

        // The HR employee profile saved, the employee's data the save writes out (JsonFile1<code>.txt) is not served from the
        // site; a code with a slash (HR/...) is saved too (the file's name took it for a folder and the save failed).
        [Theory]
        [InlineData("")]
        [InlineData("HR/")]
        public void Employee_ProfileSaved_ItsDataFileNotServed(string prefix)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), code = prefix + id;
            ProfileEmployee(id, null);
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_CODE = '" + code + "' WHERE EMP_ID = '" + id + "'");
            try
            {
                Site site = Open("Pers/Employee.aspx?id=" + id + "&M=5&S=1");
                string[] profile = Profile(id, "Imran", "1990-02-03");
                profile[1] = code;
                site.PostBack(P + "Save", profile);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.DoesNotContain("\"Code\":\"" + code + "\"", site.Get("Docs/JsonFile1" + code + ".txt"));
            }
            finally { RemoveEmployee(id); Site.Exec("DELETE FROM HRMS_SYNCLOG WHERE HSL_spkname1 = '" + code + "'"); }
        }

        // The HR profile's team trees: two employees each in the other's functional and administrative team (a cycle) are
        // listed under each other and the page opens.
        [Fact]
        public void Employee_TeamTrees_ReportingCycleShown()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "A', '" + id + "A', 'Ann', 'Cycle', '1'), ('" + id + "B', '" + id + "B', 'Ben', 'Cycle', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC, JBT_ID_ADMIN) VALUES ('" + id + "A', 1, '" + id + "B', '" + id + "B'), ('" + id + "B', 1, '" + id + "A', '" + id + "A')");
            try
            {
                Site site = Open("Pers/Employee.aspx?id=" + id + "A&M=5&S=1");
                Assert.Equal(2, Regex.Matches(site.Html, ">Ben Cycle</a><ul>\\s*<li>\\s*<a [^>]*>Ann Cycle<").Count);
            }
            finally { RemoveEmployee(id + "A"); RemoveEmployee(id + "B"); }
        }

        // The self-service profile's team trees: the signed-in employee and one of his team each in the other's functional and
        // administrative team (a cycle) are listed under each other and the page opens.
        [Theory]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        [InlineData("Ess/HealthHistory.aspx?M=7&S=0")]
        public void SelfProfile_TeamTrees_ReportingCycleShown(string path)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Ann', 'Cycle', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC, JBT_ID_ADMIN) VALUES ('" + id + "', 1, 'UXT1', 'UXT1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC, JBT_ID_ADMIN) SELECT 'UXT1', COALESCE(MAX(PL_PERIOD), 0) + 1, '" + id + "', '" + id + "' FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1'");
            try
            {
                Site site = Open(path);
                Assert.Equal(2, Regex.Matches(site.Html, ">Ann Cycle</a><ul>\\s*<li>\\s*<a [^>]*>Test User<").Count);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1' AND JBT_ID_FUNC = '" + id + "'"); RemoveEmployee(id); }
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

        // Data verification: a qualification the hired employee requests on Ess/QualificationInfo is found by his code and approved by
        // HR, chosen by its screen and action (the screen list of Family finds none), and stands on his record (it was logged as table 500,
        // SETUP_EMP_QUALIFICATION having no id: the search lists above 500; the screen and action lists had no items).
        [Fact]
        public void DataVerification_ApprovedQualificationRequestStandsOnTheRecord()
        {
            string k = SelfServiceScreenTests.Key("U51V");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            SelfServiceScreenTests.QualificationMasters(k);
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                SelfServiceScreenTests.OpenQualificationInfo(site);
                string qualification = Footer(site, "RadGridQaul", "ddlAddQualification"), institute = Footer(site, "RadGridQaul", "ddlAddInstitute");
                site.PostBack(Footer(site, "RadGridQaul", "lnkAddQual"), qualification, Option(site, qualification, "Degree " + k), institute, Option(site, institute, "Institute " + k),
                    Footer(site, "RadGridQaul", "txtAddQualificationMajor"), "Math", Footer(site, "RadGridQaul", "txtAddQualificationPassOut"), "2012", Footer(site, "RadGridQaul", "txtAddQualificationResult"), "A");
                Site hr = Open("Pers/DataSyncVerification.aspx?M=5&S=2");
                hr.PostBack(P + "lnkbtnSearch", P + "txtEmpCode", k, P + "ddl_ScreenName", Option(hr, P + "ddl_ScreenName", "Family"));
                Assert.DoesNotContain("ChkAccept", hr.Html);
                hr.PostBack(P + "lnkbtnSearch", P + "txtEmpCode", k, P + "ddl_ScreenName", Option(hr, P + "ddl_ScreenName", "Qualification"), P + "ddl_Action", Option(hr, P + "ddl_Action", "Add"));
                string row = Regex.Match(hr.Html, "name=\"([^\"]+\\$)ChkAccept\"").Groups[1].Value;
                hr.PostBack(P + "SaveChanges", row + "ChkAccept", "on", row + "txtRemarks", "Checked");
                Assert.Equal("Record verify successfully.", Message(hr));
                Assert.Equal(k + " " + k + " Math 2012 A", Scalar("SELECT CONCAT_WS(' ', QLF_ID, IST_ID, EQL_MAJOR, EQL_PASSOUT, EQL_RESULT) FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID IN " + emp));
            }
            finally
            {
                SelfServiceScreenTests.RemoveWithQualifications(k);
            }
        }

        // Data verification: a contact person the hired employee (with the contact HR gave him on hire) requests on Ess/SecondaryContacts,
        // approved by HR, is mirrored for the payroll as that contact, not as the one he had.
        [Fact]
        public void DataVerification_ApprovedContactPersonMirrored()
        {
            string k = SelfServiceScreenTests.Key("U64C");
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                site.Get("Ess/SecondaryContacts.aspx?M=7&S=0", Token(site));
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "ECP_NAME", "Second " + k, P + "ECP_ADDRESS", "Street 2", P + "ECP_CELLNO", "", P + "ECP_PHONE", "");
                Site hr = Open("Pers/DataSyncVerification.aspx?M=5&S=2");
                hr.PostBack(P + "lnkbtnSearch", P + "txtEmpCode", k, P + "ddl_ScreenName", Option(hr, P + "ddl_ScreenName", "Contact person"), P + "ddl_Action", Option(hr, P + "ddl_Action", "Add"));
                string row = Regex.Match(hr.Html, "name=\"([^\"]+\\$)ChkAccept\"").Groups[1].Value;
                hr.PostBack(P + "SaveChanges", row + "ChkAccept", "on", row + "txtRemarks", "Checked");
                Assert.Equal("Record verify successfully.", Message(hr));
                Assert.Equal("1 Street 2", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', add_iserialno, add_saddress)) FROM HR_EMPBASIC_ADDRESS WHERE add_semployee = '" + k + "'"));
            }
            finally
            {
                string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
                foreach (string t in new[] { "SETUP_EMP_CONTPERSON_PENDING", "SETUP_EMP_CONTPERSON_APPROVED" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN " + emp);
                Site.Exec("DELETE FROM HR_EMPBASIC_ADDRESS WHERE add_semployee = '" + k + "'");
                SelfServiceScreenTests.Remove(k);
            }
        }

        // Feedback management: a search by title lists the feedback with its reply status; the status narrows it.
        [Fact]
        public void FeedBackManagement_SearchByTitle_StatusNarrows()
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SETUP_FEEDBACK (FED_ID, EMP_ID, EMP_EMAIL, FED_TITLE, FED_DESC, FED_REPLY, FED_DATE) VALUES ('" + code + "1', 'UXT1', 'u@x', 'Canteen " + code + "', 'Coffee', 1, '2026-12-01'), ('" + code + "2', 'UXT1', 'u@x', 'Parking " + code + "', 'Space', 0, '2026-12-02')");
            try
            {
                Site site = Open("Pers/FeedBackManagement.aspx?M=5&S=3");
                site.PostBack(P + "SearchFeedBack", P + "txtTitle", code);
                Assert.Contains("<td>Canteen " + code + "</td><td>Coffee</td>", site.Html);
                Assert.Contains("<td>Parking " + code + "</td><td>Space</td><td>12/02/2026 00:00:00</td><td>Test User ( UXT1 ) </td><td>UnReplied</td>", site.Html);
                site.PostBack(P + "SearchFeedBack", P + "txtTitle", code, P + "ddl_Status", "1");
                Assert.Contains("<td>Canteen " + code + "</td>", site.Html);
                Assert.DoesNotContain("Parking " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_FEEDBACK WHERE FED_ID LIKE '" + code + "%'"); }
        }

        // The employee tracking screens: a search by code lists the employee with the edit link.
        [Theory]
        [InlineData("Pers/EmployeeTracking.aspx?M=5&S=0")]
        [InlineData("Pers/ExpatriatEmployeeTracking.aspx?M=5&S=0")]
        public void EmployeeTracking_SearchByCode_ListsEmployee(string path)
        {
            string id = NewEmployee();
            try
            {
                Site site = Open(path);
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id);
                Assert.Matches("<td>" + id + "</td><td>[^<]*Track</td><td>Me</td>", site.Html);
                Assert.Contains("lnkEdit", site.Html);
            }
            finally { RemoveEmployee(id); }
        }

        // Employee Profile and Expatriate Profile opened from the menu (ClickTag=0): a search by last name lists the employee hired
        // on New Employee.
        [Theory]
        [InlineData("Pers/EmployeeTracking.aspx?ClickTag=0&M=5&S=1")]
        [InlineData("Pers/ExpatriatEmployeeTracking.aspx?ClickTag=0&M=5&S=1")]
        public void ProfileSearchFromTheMenu_ListsTheHire(string path)
        {
            string k = SelfServiceScreenTests.Key("U39T");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open(path);
                site.PostBack(P + "SearchEmployee", P + "EMP_LASTNAME", "hire");
                Assert.Matches("<td>" + k + "</td><td>[^<]*New</td><td>Hire</td>", site.Html);
            }
            finally { SelfServiceScreenTests.Remove(k); }
        }

        // Employee Profile opened again from the menu clears the city of an earlier search as it clears the other lists: a search
        // by last name lists the hire (the earlier city stayed chosen and found nobody).
        [Fact]
        public void ProfileFromTheMenuAgain_ClearsTheEarlierCity()
        {
            string k = SelfServiceScreenTests.Key("U39C");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open("Pers/EmployeeTracking.aspx?ClickTag=0&M=5&S=1");
                site.PostBack(P + "SearchEmployee", P + "ddl_City", k);
                Open("Pers/EmployeeTracking.aspx?ClickTag=0&M=5&S=1", site);
                site.PostBack(P + "SearchEmployee", P + "EMP_LASTNAME", "hire");
                Assert.Matches("<td>" + k + "</td><td>[^<]*New</td><td>Hire</td>", site.Html);
            }
            finally { SelfServiceScreenTests.Remove(k); }
        }

        // Back on Employee Profile from an employee (ClickTag=1), the search's specified field, its value and the employees'
        // state show as searched (the state list took the field's value, Location 1 reading Left, and the field stayed unset).
        [Fact]
        public void ProfileBackFromTheEmployee_ShowsTheSpecifiedFieldAndState()
        {
            string k = NewKey();
            Site.Exec("INSERT INTO SETUP_LOCATION (LOC_ID, LOC_CODE, LOC_TITLE) VALUES ('" + k + "', '" + k + "', 'Office " + k + "')");
            try
            {
                Site site = Open("Pers/EmployeeTracking.aspx?ClickTag=0&M=5&S=1");
                site.PostBack(P + "ddl_SpeciField", P + "ddl_SpeciField", "1");
                site.PostBack(P + "SearchEmployee", P + "ddl_SpeciField", "1", P + "ddl_ActualData", k, P + "ddl_SearchEmployee", Option(site, P + "ddl_SearchEmployee", "Current"));
                Open("Pers/EmployeeTracking.aspx?ClickTag=1&M=5&S=1", site);
                Func<string, string> chosen = name => Regex.Match(Regex.Match(site.Html, "<select name=\"" + Regex.Escape(P + name) + "\".*?</select>", RegexOptions.Singleline).Value,
                    "<option value=\"([^\"]*)\" selected=\"selected\"").Groups[1].Value;
                Assert.Equal("1 " + k + " 0", chosen("ddl_SpeciField") + " " + chosen("ddl_ActualData") + " " + chosen("ddl_SearchEmployee"));
            }
            finally { Site.Exec("DELETE FROM SETUP_LOCATION WHERE LOC_ID = '" + k + "'"); }
        }

        // Expatriate Profile lists by the employees' state as its code reads the list (1 current, 2 left, else all): Left lists
        // one who left, Current does not (the items said Current 0, Left 1, All 2: Left listed the current ones).
        [Fact]
        public void ExpatriateTracking_LeftAndCurrent()
        {
            string id = NewEmployee();
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_DATELEAVE = '2020-01-31' WHERE EMP_ID = '" + id + "'");
            try
            {
                Site site = Open("Pers/ExpatriatEmployeeTracking.aspx?ClickTag=0&M=5&S=1");
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_SearchEmployee", Option(site, P + "ddl_SearchEmployee", "Left"));
                Assert.Contains("<td>" + id + "</td>", site.Html);
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_SearchEmployee", Option(site, P + "ddl_SearchEmployee", "Current"));
                Assert.DoesNotContain("<td>" + id + "</td>", site.Html);
            }
            finally { RemoveEmployee(id); }
        }

        // Expatriate Profile's Left leaves out a current employee whose leave date holds the default null date (1900-01-01),
        // whom Current lists (Left listed him too).
        [Fact]
        public void ExpatriateTracking_LeftLeavesOutTheDefaultNullLeaveDate()
        {
            string id = NewEmployee();
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_DATELEAVE = '1900-01-01' WHERE EMP_ID = '" + id + "'");
            try
            {
                Site site = Open("Pers/ExpatriatEmployeeTracking.aspx?ClickTag=0&M=5&S=1");
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_SearchEmployee", Option(site, P + "ddl_SearchEmployee", "Left"));
                Assert.DoesNotContain("<td>" + id + "</td>", site.Html);
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_SearchEmployee", Option(site, P + "ddl_SearchEmployee", "Current"));
                Assert.Contains("<td>" + id + "</td>", site.Html);
            }
            finally { RemoveEmployee(id); }
        }

        // Back from an expatriate employee opened from Expatriate Profile's list, the list shows the last search again: its
        // code and the employee found (the search was dropped from the cache as soon as it was stored: an empty list).
        [Fact]
        public void ExpatriateTracking_BackFromTheEmployee_ShowsTheSearchAgain()
        {
            string id = NewEmployee();
            try
            {
                Site site = Open("Pers/ExpatriatEmployeeTracking.aspx?ClickTag=0&M=5&S=1");
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id);
                Assert.Contains("<td>" + id + "</td>", site.Html);
                Open("Pers/ExpatriateEmployee.aspx?ClickTag=0&id=" + id + "&empcode=" + id + "&M=5&S=1", site);
                site.PostBack(P + "btnBack");
                Assert.EndsWith("/Pers/ExpatriatEmployeeTracking.aspx", site.Url.AbsolutePath);
                Assert.Contains("<td>" + id + "</td>", site.Html);
                Assert.Equal(id, Box(site, "EMP_CODE"));
            }
            finally { RemoveEmployee(id); }
        }

        // Expatriate employee (opened from its tracking list): with an air ticket the arrival date is required; saved,
        // the ticket joins the employee's expatriate history.
        [Fact]
        public void ExpatriateEmployee_AddsTicketHistory_ArrivalDateRequired()
        {
            string id = NewEmployee();
            try
            {
                Site site = Open("Pers/ExpatriateEmployee.aspx?ClickTag=0&id=" + id + "&empcode=" + id + "&M=5&S=1");
                site.PostBack(P + "btnAdd");
                string[] fields = { P + "txtTicketNo", "TK" + id, P + "txtAirline", "Air UX", P + "txtRoute", "KHI-DXB", P + "ddlMonths", "6",
                    P + "txtAmount", "1200", P + "txtInvoiceNo", "INV1", P + "dateDeparture$dateInput", "2026-11-01",
                    P + "rbLaborCardNo", "rbLaborCardNo", P + "rbVisaDetailNo", "rbVisaDetailNo" };
                site.PostBack(P + "btnSave", fields);
                Assert.Equal("Please Enter Arrival Date", Message(site));
                Array.Resize(ref fields, fields.Length + 6);
                Array.Copy(new[] { P + "dateArrival$dateInput", "2026-11-02", P + "dateResiIssueDate$dateInput", "2026-11-03", P + "dateResiExpiryDate$dateInput", "2027-11-03" }, 0, fields, fields.Length - 6, 6);
                site.PostBack(P + "btnSave", fields);
                Assert.Equal("Record saved succussfully.", Message(site));
                Assert.Equal(6L, Convert.ToInt64(Scalar("SELECT EXP_MONTHS FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID = '" + id + "' AND EXP_TICKET_NO = 'TK" + id + "'")));
                Assert.Contains("<td>TK" + id + "</td><td>Air UX</td><td>KHI-DXB</td><td>1200.00</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        // Expatriate employee saved without an air ticket: an arrival before the departure is refused and nothing is stored (the
        // record was stored, then the error shown); with no dates at all it is saved (saved, then a failure shown).
        [Theory]
        [InlineData("2026-11-05", "2026-11-02", "Arrival Date is less than Exirpy Date", 0)]
        [InlineData("", "", "Record saved succussfully.", 1)]
        public void ExpatriateEmployee_DatesCheckedBeforeTheSave(string departure, string arrival, string message, long stored)
        {
            string id = NewEmployee();
            try
            {
                Site site = Open("Pers/ExpatriateEmployee.aspx?ClickTag=0&id=" + id + "&empcode=" + id + "&M=5&S=1");
                site.PostBack(P + "btnAdd");
                site.PostBack(P + "btnSave", P + "rbAirTicketNo", "rbAirTicketNo", P + "rbLaborCardNo", "rbLaborCardNo", P + "rbVisaDetailNo", "rbVisaDetailNo",
                    P + "txtRoute", "KHI-DXB", P + "dateDeparture$dateInput", departure, P + "dateArrival$dateInput", arrival);
                Assert.Equal(message, Message(site));
                Assert.Equal(stored, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID = '" + id + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        [Fact]
        public void PendingCandidatesListed()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UXD18', 'UXD18', 'UX Department', 1)");
            Site.Exec("INSERT IGNORE INTO pending_candidates (ID, STATUS, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, department, approved, last_action) VALUES ('UXPC18', 'pending', 'UXPC18', 'Pending', 'Hire', 'UXD18', 0, 'Submitted')");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "Pers/ListPendingCandidates.aspx?M=5&S=1", token);
            Assert.Contains("UXPC18 Pending Hire UX Department Submitted", html);
        }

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
                site.Get("Pers/NewEmployee.aspx?M=5&S=1", token);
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
            finally { SelfServiceScreenTests.Remove(k); }
        }

        // The report viewer: an employee's data collection report lists the employee's latest placement record.
        [Fact]
        public void ViewReport_EmployeeDataCollection_ListsEmployee()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Rana', 'Report', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            try
            {
                string html = Open("Home/ViewReport.aspx?ReportName=empdatacollection&EmpId=" + id).Html;
                Assert.Contains("<td>" + id + "</td><td>Rana</td><td>Report</td>", html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }

        // The reply to an employee's feedback: refused without a subject; sent, it queues the mail and marks the feedback replied.
        [Fact]
        public void ReplyFeedBack_QueuesMailAndMarksReplied_SubjectRequired()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_FEEDBACK (FED_ID, EMP_ID, FED_TITLE, FED_REPLY) VALUES ('" + id + "', 'UXT1', 'Canteen', 0)");
            try
            {
                Site site = Open("ReplyFeedBack.aspx?Email=uxtester@example.com&FEDID=" + id + "&EMPID=UXT1");
                site.PostBack("btnSend", "txtSubject", "", "txtBody", "Thanks");
                Assert.Equal("Please enter subject.", site.Text("lblMessage"));
                site.PostBack("btnSend", "txtSubject", "Re " + id, "txtBody", "Thanks");
                Assert.Equal("Reply has sent.", site.Text("lblMessage"));
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT FED_REPLY FROM SETUP_FEEDBACK WHERE FED_ID = '" + id + "'")));
                Assert.Equal("uxtester@example.com", Scalar("SELECT MQ_RECIPIENT FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = 'Re " + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = 'Re " + id + "'");
                Site.Exec("DELETE FROM SETUP_FEEDBACK WHERE FED_ID = '" + id + "'");
            }
        }

        /// <summary>Employee data collection: the chosen employee's data collection report is shown; none chosen is refused.</summary>
        [Theory]
        [InlineData("UXT1", "Report/ViewReports.aspx")]
        [InlineData("Please Select", "R_EmployeeDataCollection.aspx")]
        public void EmployeeDataCollectionShown(string employee, string page)
        {
            Site site = Site.SignedIn();
            Opened(site, "Pers/Report/R_EmployeeDataCollection.aspx");
            string html = site.PostBack("btnView", "rdc_Employee", employee);
            Assert.True(site.Url.AbsolutePath.EndsWith(page) && !html.Contains("Exception"), site.Url + "\n" + html);
            if (employee != "UXT1") Assert.Equal("Please select an employee name", site.Text("lblErrorMsg"));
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
            Opened(site, path);
            string html = site.PostBack(P + "btnSearch", P + "Employe_Code", "UXJ23", P + "chk_EmplyeeJD", "on");
            string check = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkStatus)\"").Groups[1].Value;
            Assert.Contains("New", html);
            html = site.PostBack(P + "ddll_Jobpostion", P + "ddll_Jobpostion", "UXJD23", P + "Employe_Code", "UXJ23");
            Assert.Contains("<option value=\"UXA23\"", html);
            site.PostBack(P + "Btn_ApplyJD", check, "on", P + "ddlreportingtype", "0", P + "ddl_ReportTo", "UXA23", P + "Employe_Code", "UXJ23");
            string message = site.Text("ctl00_ContentPlaceHolder1_lblMessage");
            object reporting = Scalar("SELECT COUNT(*) FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID = 'UXJ23' AND RT_ID = 0 AND EMP_FUNCID = 'UXA23'");
            object placed = Scalar("SELECT CONCAT(JD_ID, ' ', JBT_ID_FUNC) FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXJ23' AND PL_PERIOD = 12");
            Site.Exec("DELETE FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID = 'UXJ23'");
            Assert.Equal(saved, message);
            Assert.Equal(reportingRows, Convert.ToInt64(reporting));
            Assert.Equal("UXJD23 UXA23", placed);
        }

        /// <summary>Assign JD: applied to a ticked employee without a reporting type chosen, it is refused and no reporting row
        /// is stored (it was saved under the placeholder, RT_ID -1, titled "Please Select").</summary>
        [Fact]
        public void AssignJd_WithoutReportingType_Refused()
        {
            Employee();
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, JD_STATUS, JBT_ID_FUNC, JBT_ID_ADMIN, CPY_ID) VALUES ('UXJM23', 'UXJM23', 'Branch manager', 'UXP23', 1, NULL, NULL, 1), ('UXJD23', 'UXJD23', 'Cashier', 'UXP23', 1, 'UXJM23', 'UXJM23', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXJ24', 'UXJ24', 'Untyped', 'Cashier', '1')");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXJ24'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_SHIFT, PL_LOCATION) VALUES ('UXJ24', 12, 'UXP23', 'UXS23', 'UXL23')");
            try
            {
                Site site = Site.SignedIn();
                Opened(site, "Pers/AssignJD.aspx?M=5&S=1");
                string html = site.PostBack(P + "btnSearch", P + "Employe_Code", "UXJ24", P + "chk_EmplyeeJD", "on");
                string check = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkStatus)\"").Groups[1].Value;
                site.PostBack(P + "ddll_Jobpostion", P + "ddll_Jobpostion", "UXJD23", P + "Employe_Code", "UXJ24");
                site.PostBack(P + "Btn_ApplyJD", check, "on", P + "ddl_ReportTo", "UXA23", P + "Employe_Code", "UXJ24");
                Assert.Equal("Please Select Reporting Type", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID = 'UXJ24'")));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID = 'UXJ24'");
                foreach (string t in new[] { "SETUP_EMPLOYEEPLACEMENT", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = 'UXJ24'");
            }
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
            Opened(site, "Pers/ChangeReporting.aspx?M=5&S=1");
            site.PostBack(P + "ddl_gradeA", P + "ddl_gradeA", "UXG23");
            string html = site.PostBack(P + "ddl_ReportTo", P + "ddl_ReportTo", "UXA23");
            string check = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkStatus)\" /></td><td>UXR23<").Groups[1].Value;
            Assert.Contains("Reporting  Clerk", html);
            site.PostBack(P + "ddl_gradeB", P + "ddl_gradeB", "UXG23");
            site.PostBack(P + "Btn_ApplyJD", check, "on", P + "ddl_newfuncto", "UXB23");
            Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal("UXB23", Scalar("SELECT JBT_ID_FUNC FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXR23'"));
        }

        // Two insurance plans added on a hired employee's record: the second edited in its row leaves the first as it was (the
        // update keyed on the employee alone rewrote both, so no message came and the row stayed in edit); each shows its panel
        // and the Edit row opens on it, so the update keeps it (Add stored the panel where nothing read it).
        [Fact]
        public void Employee_SecondInsurancePlanEdited_FirstKept()
        {
            string k = SelfServiceScreenTests.Key("U51I"), g = "RadGridINSPLANE";
            Site.Exec("INSERT INTO SETUP_INSURANCE_PLAN (PLAN_ID, PLAN_CODE, IP_PANELORGANIZATION) VALUES ('" + k + "', '" + k + "', 'Panel " + k + "')");
            try
            {
                SelfServiceScreenTests.Hired(k);
                Site site = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                foreach (string plan in new[] { "Gold ", "Silver " })
                {
                    site.PostBack(Footer(site, g, "lnkAddEFI"), Footer(site, g, "txtAddEIPPLAN"), plan + k, Footer(site, g, "ddlAddEIPPanelORG"), k, Footer(site, g, "txtExpiryDateAdd1\\$dateInput"), "2030-01-01");
                    Assert.Equal("Record Saved Successfully", Message(site));
                }
                string edit = Regex.Matches(site.Html, "name=\"(ctl00\\$ContentPlaceHolder1\\$" + g + "\\$ctl\\d+\\$lnkEditEFI)\"")[1].Groups[1].Value, update;
                site.PostBack("", edit + ".x", "1", edit + ".y", "1");
                update = Footer(site, g, "lnkUpdateFEI");
                site.PostBack("", Footer(site, g, "txtEditEIPPLAN"), "Bronze " + k, update + ".x", "1", update + ".y", "1");
                Assert.Equal("Record Updated Successfully", Message(site));
                site.Get(site.Url.PathAndQuery);
                Assert.Matches(new Regex(">1</span>.*>Gold " + k + "</span>.*>Panel " + k + "</span>.*>2</span>.*>Bronze " + k + "</span>.*>Panel " + k + "</span>", RegexOptions.Singleline), site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEE_INS_PLAN WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                SelfServiceScreenTests.Remove(k);
                Site.Exec("DELETE FROM SETUP_INSURANCE_PLAN WHERE PLAN_ID = '" + k + "'");
            }
        }
    }
}
