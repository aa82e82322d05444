using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Self-service and attendance, walked as an employee hired through Pers/NewEmployee (with his placement)
    // who signs in: each screen opened at the URL its menu gives and the job done through what the page renders.
    public class SelfServiceScreenTests
    {
        /// <summary>
        /// HR hires the employee k on NewEmployee (placed in location, department... k of the active period, gross pay 1000, contact
        /// person "Contact k"); he gets the user k, and a session signed in as him is returned.
        /// </summary>
        internal static Site Hired(string k)
        {
            foreach (string l in Lookups)
            {
                string[] t = l.Split(':');
                string flag = t[1] == "JD" ? ", JD_STATUS" : t[1] == "EMT" ? ", EMT_ALLOWPROBATION" : "";
                Site.Exec("INSERT INTO " + t[0] + " (" + t[1] + "_ID, " + t[1] + "_CODE, " + t[1] + "_TITLE" + flag + ") VALUES ('" + k + "', '" + k + "', 'T" + k + "'" + (t[1] == "JD" ? ", 1" : t[1] == "EMT" ? ", 0" : "") + ")");
            }
            Site hr = Site.SignedIn();
            hr.Get("Pers/NewEmployee.aspx?M=5&S=1");
            hr.PostBack(P + "SaveChanges", P + "txt_EmployeeCode", k, P + "txt_FirstName", "New", P + "txt_LastName", "Hire", P + "txt_FName", "Father",
                P + "txt_POB", "Town", P + "ddlGender", k, P + "ddlMaritalStatus", k, P + "ddlReligion", k, P + "txt_PermAddress", "Street", P + "ddlPreCity", k,
                P + "ddlPreCountry", k, P + "txt_Email", k + "@example.com", P + "txt_Mobile", "555", P + "txt_NIC", "42", P + "rdc_LeaveGroup", k,
                P + "rdc_AccessGroup", "1", P + "rdc_ContractType", k, P + "ddlJobPosition", k, P + "ddlLocation", k, P + "ddlDepartment", k, P + "ddlShift", k,
                P + "ddlSection", k, P + "ddlEmployeeType", k, P + "ddlSalaryGroup", k, P + "rdc_Calender_Period", "12", P + "txt_GrossSalary", "1000", P + "txt_CPName", "Contact " + k);
            Assert.Equal("Record Saved Successfully", hr.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // His user account (the administration's): signing in as k opens his own self-service.
            Site.Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + k + "', 'New', 'Hire', '" + k + "@example.com', 'secret')");
            Site.Exec("UPDATE SETUP_EMPLOYEE SET USER_ID = '" + k + "' WHERE EMP_CODE = '" + k + "'");
            Site site = Site.SignedIn(k);
            Assert.EndsWith("/Home/MainIndex.aspx", site.Url.AbsolutePath);
            return site;
        }

        internal static void Remove(string k)
        {
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            foreach (string t in new[] { "MT_ATTEN_DETAIL:MT_EMP_ID", "MT_ATTEN_MASTER:MT_SubmitBy", "SETUP_EMPLOYEEPLACEMENT:EMP_ID", "PAYROLL_SALMASTER:EMP_ID", "SETUP_EMP_CONTACTPERSON:EMP_ID" })
                Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + " IN " + emp);
            foreach (string t in new[] { "HRMS_SYNCLOG:HSL_spkname1", "HRMS_SYNCING:HSL_spkname1", "sal_master:sm_semployee", "empbasic_employee:em_semployee", "empbasic_placement:PL_SEMPLOYEE", "AUDIT_HRMSLOGDATA:add_empcode" })
                Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + " = '" + k + "'");
            Site.Exec("DELETE FROM RECT_CONTRACT WHERE JD_ID = '" + k + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'");
            Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            foreach (string l in Lookups) Site.Exec("DELETE FROM " + l.Split(':')[0] + " WHERE " + l.Split(':')[1] + "_ID = '" + k + "'");
        }

        internal static string Key(string prefix) { return prefix + DateTime.Now.Ticks % 100000000; }

        // The qualification ("Degree k") and institute ("Institute k") that the employee k's qualification tests choose.
        internal static void QualificationMasters(string k)
        {
            Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Degree " + k + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'Institute " + k + "', 1)");
        }

        // Ess/QualificationInfo, opened from the self-service menu (its link carries the token the screen asks for).
        internal static void OpenQualificationInfo(Site site)
        {
            site.Get("Ess/SecondaryContacts.aspx?M=7&S=0");
            site.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html, "Ess/QualificationInfo.aspx[^\"]*").Value));
        }

        // Removes the employee k with his qualifications, their requests, log and mails, and QualificationMasters' rows.
        internal static void RemoveWithQualifications(string k)
        {
            foreach (string t in new[] { "SETUP_EMP_QUALIFICATION", "SETUP_EMP_QUAL_PENDING", "SETUP_EMP_QUAL_APPROVED", "HRMS_SYNCLOG" })
                Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
            Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
            Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
            Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
            Remove(k);
        }

        // The hired employee's secondary contacts list the contact person stored with his hire (the grid showed none).
        [Fact]
        public void SecondaryContacts_ListsTheHiresContact()
        {
            string k = Key("U32C");
            try
            {
                Site site = Hired(k);
                site.Get("Ess/SecondaryContacts.aspx?M=7&S=0");
                Assert.Contains("<td>Contact " + k + "</td>", site.Html);
            }
            finally { Remove(k); }
        }

        // The request forms read the hired employee from RPT_VU_EMPLOYEE (an empty table before: "There is no row at position 0"):
        // the vehicle form shows his department and location of his placement.
        [Fact]
        public void RequestForm_ShowsTheHiresPlacement()
        {
            string k = Key("U32R");
            try
            {
                Site site = Hired(k);
                site.Get("Ess/Vehicle_Info_Frm.aspx?M=7&S=0");
                Assert.DoesNotContain("There is no row at position 0", site.Html);
                Assert.Contains(">T" + k + "<", site.Html);
            }
            finally { Remove(k); }
        }

        // The employment and placement screens open for the hired employee (HTTP 500 before for an employee without a joining
        // date or active period): his joining date (the day of the hire), his placement's department.
        [Theory]
        [InlineData("Ess/EmploymentInfo.aspx?M=7&S=0", "Joining date <span id=\"ctl00_ContentPlaceHolder1_lblJoinDate\">{0:dd-MMM-yyyy}</span>")]
        [InlineData("Ess/EmpPlacementInfo.aspx?M=7&S=0", "value=\"T{1}\"")]
        public void EmploymentScreens_ShowTheHire(string path, string shown)
        {
            string k = Key("U32E");
            try
            {
                Site site = Hired(k);
                site.Get(path);
                Assert.EndsWith("/" + path.Split('?')[0], site.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
                Assert.Contains(string.Format(shown, DateTime.Today, k), site.Html);
            }
            finally { Remove(k); }
        }

        // Employment information opens for an employee with neither an appointment nor a joining date, his probation period 0
        // (an invalid cast, the page failed): the dates stay blank.
        [Fact]
        public void EmploymentInfo_OpensWithoutJoiningDate()
        {
            string k = Key("U60E");
            try
            {
                Site site = Hired(k);
                Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = NULL, EMP_APPOINTMENTDATE = NULL, EMP_JOINDATENEW = NULL, EMP_PROBATION_PERIOD = '0' WHERE EMP_CODE = '" + k + "'");
                site.Get("Ess/EmploymentInfo.aspx?M=7&S=0");
                Assert.EndsWith("/Ess/EmploymentInfo.aspx", site.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("Joining date <span id=\"ctl00_ContentPlaceHolder1_lblJoinDate\"></span>", site.Html);
            }
            finally { Remove(k); }
        }

        // A temporary PF withdrawal needs its installment months, chosen from the months the form offers (it offered none).
        [Fact]
        public void PFWithdrawal_Temporary_TakesTheInstallmentMonthsOffered()
        {
            string k = Key("U32P");
            try
            {
                Site site = Hired(k);
                site.Get("Ess/PFWithDrawFrm.aspx?M=7&S=0");
                site.PostBack(P + "rb_temp", P + "nature", "rb_temp");
                string[] form = { P + "txt_pwa", "5000", P + "txt_rfw", "Wedding " + k, P + "nature", "rb_temp", P + "rcb_WF", "ESSPF" };
                site.PostBack(P + "btn_Save", form);
                Assert.Contains("Kindly Select Installment Months", site.Html);
                string months = Regex.Match(site.Html, "<option value=\"(\\d+)\">\\s*12\\s*</option>").Groups[1].Value;
                site.PostBack(P + "btn_Save", form[0], form[1], form[2], form[3], form[4], form[5], form[6], form[7], P + "rcb_LoanPeriod", months);
                Assert.Equal("12", months);
                Assert.Equal("Request Sent Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage3"));
            }
            finally
            {
                Site.Exec("DELETE FROM PF_WITHDRAWL_HISTORY WHERE FLD_SEQUENCENO IN (SELECT FLD_SEQUENCENO FROM PF_WITHDRAWL_FORM WHERE FLD_WD_REASON = 'Wedding " + k + "')");
                Site.Exec("DELETE FROM PF_WITHDRAWL_FORM WHERE FLD_WD_REASON = 'Wedding " + k + "'");
                Remove(k);
            }
        }

        /// <summary>HR makes a one-stage work flow of the entity given on the WF screens, its actor the employee chosen, its action
        /// the one given (4 approve); returns its id.</summary>
        internal static string Workflow(string title, string entity, string actor, string action = "4")
        {
            Site hr = Site.SignedIn();
            hr.Get("WF/NewWorkFlow.aspx?M=6&S=0");
            hr.PostBack(P + "SaveChanges", P + "txtWFTitle", title, P + "txtWFDesc", title, P + "ddlNoOfStages", "1", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", entity);
            string[] stage = { P + "txtWFStageTitle", "Approver", P + "txtWFStageDesc", "First", P + "ddlSequenceNo", "1", P + "ddlActor", "1", P + "lsbWFActions", action };
            // The placed employees to choose from are listed by a field and its value: the actor's department (one given
            // to an actor placed in none).
            string department = Convert.ToString(Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase().ExecuteScalar(System.Data.CommandType.Text,
                "SELECT PL_DEPARTMENT FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + actor + "' ORDER BY PL_PERIOD DESC LIMIT 1"));
            if (department == "")
            {
                department = "UX32WF";
                Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('UX32WF', 'UX32WF', 'Workflow department')");
                Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('" + actor + "', 190001, 'UX32WF')");
            }
            hr.PostBack(P + "ddl_SpeciField", stage[0], stage[1], stage[2], stage[3], stage[4], stage[5], stage[6], stage[7], stage[8], stage[9], P + "ddl_SpeciField", "2");
            hr.PostBack(P + "ddl_ActualData", P + "ddl_ActualData", department);
            hr.PostBack(P + "btnAddEmp", P + "lsbEmployees", actor);
            hr.PostBack(P + "SaveChanges", P + "lsbSelectedEmp", actor);
            Assert.Equal("Record Saved Successfully", hr.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            return Regex.Match(hr.Url.Query, "wfID=([^&]+)").Groups[1].Value;
        }

        internal static void RemoveWorkflow(string title)
        {
            string flows = "(SELECT WF_ID FROM SETUP_WF WHERE WF_TITLE = '" + title + "')", stages = "(SELECT WSG_ID FROM SETUP_WF_STAGES WHERE WF_ID IN " + flows + ")";
            Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID IN " + stages);
            Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID IN " + stages);
            Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID IN " + flows);
            Site.Exec("DELETE FROM SETUP_WF WHERE WF_TITLE = '" + title + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE PL_PERIOD = 190001 AND PL_DEPARTMENT = 'UX32WF'");
        }

        // The vehicle form on a work flow HR made on the WF screens with its approver (the stage saved the employees of the list
        // they were not moved to): the actor pop-up lists him (it listed no one), and the request is sent to him and stored.
        [Fact]
        public void VehicleRequest_SentToTheActorOfTheWorkFlowMadeOnTheWFScreens()
        {
            string k = Key("U32V");
            try
            {
                string wf = Workflow("Vehicle " + k, "11", "UXT1");
                Site site = Hired(k);
                site.Get("Ess/Vehicle_Info_Frm.aspx?M=7&S=0");
                site.PostBack(P + "btn_Save", P + "txt_Area", "Area " + k, P + "txt_vehicleno", "LEB-1", P + "rcb_WF", wf);
                Assert.Matches("<option value=\"UXT1\">Test\\s+User", site.Html);
                site.PostBack(P + "btnSubmitActor", P + "lstActorModifiy", "UXT1");
                Assert.Equal("Request Sent Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage2"));
                Assert.Equal(1, Site.Exec("UPDATE VEHICLE_FORM SET FLD_AREA = FLD_AREA WHERE FLD_AREA = 'Area " + k + "' AND WF_ID = '" + wf + "' AND FLD_EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')"));
            }
            finally
            {
                Site.Exec("DELETE FROM VEHICLE_FORM_HISTORY WHERE FLD_SEQUENCENO IN (SELECT FLD_SEQUENCENO FROM VEHICLE_FORM WHERE FLD_AREA = 'Area " + k + "')");
                Site.Exec("DELETE FROM VEHICLE_FORM WHERE FLD_AREA = 'Area " + k + "'");
                RemoveWorkflow("Vehicle " + k);
                Remove(k);
            }
        }

        // A trip row added on the vehicle form keeps its departure and arrival times (they were stored, and shown, as 00:00).
        [Fact]
        public void VehicleTripRow_KeepsItsTimes()
        {
            string k = Key("U60V");
            try
            {
                string wf = Workflow("Vehicle " + k, "11", "UXT1");
                Site site = Hired(k);
                site.Get("Ess/Vehicle_Info_Frm.aspx?M=7&S=0");
                string[] row = { "Rdp_VD_Date_Add$dateInput", "2026-11-02", "txtMorning_Add", "20", "txtEvening_Add", "30", "txtDeparture_Add$dateInput", "08:15",
                    "txtArrival_Add$dateInput", "17:40", "txtPlace_Visited_Add", "Farm", "txtBus_Add", "0", "txtRail_Add", "0", "txtNStay_Hotel_Add", "0",
                    "txtNStay_Own_Add", "0", "txtPetrol_Add", "40" };
                string[] fields = { P + "txt_Area", "Area " + k, P + "txt_vehicleno", "LEB-" + k, P + "rcb_WF", wf };
                Array.Resize(ref fields, 6 + row.Length);
                for (int i = 0; i < row.Length; i++)
                    fields[6 + i] = i % 2 == 1 ? row[i] : Footer(site, "GridVehicleData", row[i].Replace("$", "\\$"));
                site.PostBack(Footer(site, "GridVehicleData", "lnkAddVD"), fields);
                Assert.Equal("08:15 17:40", Convert.ToString(Scalar("SELECT CONCAT(DATE_FORMAT(TIMING_DEPARTURE, '%H:%i'), ' ', DATE_FORMAT(TIMING_ARRIVAL, '%H:%i')) FROM VEHICLE_DATA WHERE FLD_VEHICLE_NO = 'LEB-" + k + "'")));
                Assert.Contains(">08:15<", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM VEHICLE_DATA WHERE FLD_VEHICLE_NO = 'LEB-" + k + "'");
                Site.Exec("DELETE FROM VEHICLE_CHICKS WHERE FLD_VEHICLE_NO = 'LEB-" + k + "'");
                RemoveWorkflow("Vehicle " + k);
                Remove(k);
            }
        }

        // A qualification requested on the add tab keeps its typed result and year, a second one too (once the grid listed a
        // row, the post-back copied row 0 over them: "Please Enter Result").
        [Fact]
        public void QualificationRequests_KeepTheirResultAndYear()
        {
            string k = Key("U32Q");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            QualificationMasters(k);
            try
            {
                Site site = Hired(k);
                OpenQualificationInfo(site);
                foreach (string[] typed in new[] { new[] { "B", "2000" }, new[] { "A", "2001" } })
                {
                    site.PostBack(P + "RadTabStrip1", "__EVENTARGUMENT", "1");
                    site.PostBack(P + "SaveChanges", P + "ddlEditQualification", k, P + "ddlEditInstitute", k, P + "EQL_MAJOR", "Math",
                        P + "txtAddQualificationPassOut", typed[1], P + "txtAddQualificationResult", typed[0]);
                    Assert.Contains("Record Saved Successfully", site.Html);
                    Assert.Equal(1, Site.Exec("UPDATE SETUP_EMP_QUAL_PENDING SET ACTION_TAG = 'Submit' WHERE EMP_ID = " + emp + " AND EQL_RESULT = '" + typed[0] + "' AND EQL_PASSOUT = " + typed[1]));
                }
            }
            finally
            {
                RemoveWithQualifications(k);
            }
        }

        // The self-service profile (Ess/EmergencyContact, from the menu): its gender list opens on "Please Select" and the hired
        // employee's change to a gender HR adds on Pers/Gender is stored (the placeholder showed "000" and sorted after the
        // genders, so the first one, here code F..., was taken for none: "Please select Gender").
        [Fact]
        public void Profile_GenderChangeSaved()
        {
            string k = Key("U46G");
            try
            {
                Site site = Hired(k);
                Site hr = Open("Pers/Gender.aspx?M=5&S=0");
                hr.ClickTab("Add New");
                hr.PostBack(P + "SaveChanges", P + "GEN_CODE", "F" + k, P + "GEN_TITLE", "Female " + k);
                site.Get("Ess/SecondaryContacts.aspx?M=7&S=0");
                site.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html, "Ess/EmergencyContact.aspx[^\"]*").Value));
                Assert.Matches("rcb_Gender\"[^>]*>\\s*<option[^>]*>\\s*Please Select\\s*<", site.Html);
                site.PostBack(P + "Save", P + "rcb_Gender", Option(site, P + "rcb_Gender", "Female " + k), P + "rdp_Dob$dateInput", "1990-02-03", P + "rcb_Country", k);
                Assert.Equal("Record Updated Successfully", Message(site));
                Assert.Equal("Female " + k, Scalar("SELECT G.GEN_TITLE FROM SETUP_EMPLOYEE E JOIN SYS_SETUP_GENDER G ON G.GEN_ID = E.GEN_ID WHERE E.EMP_CODE = '" + k + "'"));
            }
            finally
            {
                Remove(k);
                Site.Exec("DELETE FROM SYS_SETUP_GENDER WHERE GEN_CODE = 'F" + k + "'");
                Site.Exec("DELETE FROM HRMS_SYNCLOG WHERE HSL_spkname1 = 'F" + k + "'");
            }
        }

        // The self-service profile's reporting grid (Ess/EmergencyContact, from the menu): the hired employee, whose job reports to the
        // branch manager's job that UXA23 holds, adds his "Immediate Supervisor" line on the add row and it is stored and listed (the
        // type, valued 0 as its "Please Select", posted no change; the manager lists were looked up by the type's id, not his job);
        // then Edit on the row shows his managers in the edit row's lists too and the level he changes is stored on Update (the edit
        // row's lists were looked up by the type's id, and its tag read from the first type listed).
        [Fact]
        public void Profile_ReportingLineAddedThenEdited()
        {
            string k = Key("U46R");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            try
            {
                Site site = Hired(k);
                Employee();
                Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, JD_STATUS, CPY_ID) VALUES ('UXJM23', 'UXJM23', 'Branch manager', 'UXP23', 1, 1)");
                Site.Exec("UPDATE JPFL_JD SET JBT_ID_ADMIN = 'UXJM23', JBT_ID_FUNC = 'UXJM23' WHERE JD_ID = '" + k + "'");
                site.Get("Ess/SecondaryContacts.aspx?M=7&S=0");
                site.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html, "Ess/EmergencyContact.aspx[^\"]*").Value));
                string type = Footer(site, "RadGridAssignJd", "ddlAddReportingType");
                site.PostBack(type, type, Option(site, type, "Immediate Supervisor"));
                string admin = Footer(site, "RadGridAssignJd", "ddlAddAdminReporting"), func = Footer(site, "RadGridAssignJd", "ddlAddFuncReporting");
                string level = Footer(site, "RadGridAssignJd", "ddlAddLevel");
                site.PostBack(Footer(site, "RadGridAssignJd", "lnkAddAssignId"), admin, Option(site, admin, "Approving Manager ( UXA23 )"),
                    func, Option(site, func, "Approving Manager ( UXA23 )"), level, Option(site, level, "1"));
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Matches(">Immediate Supervisor</span>.*>Approving Manager \\( UXA23 \\) </span>", site.Html);
                Assert.Equal("UXA23 UXA23 1", Scalar("SELECT CONCAT(EMP_ADMINID, ' ', EMP_FUNCID, ' ', RT_TYPETAG) FROM SETUP_EMP_JD_DETAIL WHERE RT_ID = 0 AND EMP_ID IN " + emp));
                string edit = Footer(site, "RadGridAssignJd", "lnkEditAssignId");
                site.PostBack("", edit + ".x", "1", edit + ".y", "1");
                admin = Footer(site, "RadGridAssignJd", "ddlEditAdminReporting");
                func = Footer(site, "RadGridAssignJd", "ddlEditFuncReporting");
                level = Footer(site, "RadGridAssignJd", "ddlEditLevel");
                foreach (string list in new[] { admin, func })
                    Assert.Matches("<option value=\"UXA23\" selected=\"selected\">\\s*Approving Manager \\( UXA23 \\)", Regex.Match(site.Html, "<select name=\"" + Regex.Escape(list) + "\".*?</select>", RegexOptions.Singleline).Value);
                string update = Footer(site, "RadGridAssignJd", "lnkUpdateAssignId");
                site.PostBack("", update + ".x", "1", update + ".y", "1", level, Option(site, level, "0"));
                Assert.Equal("Record Updated Successfully", Message(site));
                Assert.Equal("UXA23 UXA23 0", Scalar("SELECT CONCAT(EMP_ADMINID, ' ', EMP_FUNCID, ' ', RT_TYPETAG) FROM SETUP_EMP_JD_DETAIL WHERE RT_ID = 0 AND EMP_ID IN " + emp));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID IN " + emp);
                Remove(k);
            }
        }

        // The self-service profile (Ess/EmergencyContact, from the menu) lists the hired employee's contact person (the family member
        // stored with his hire), the passport he adds on Ess/PassportInfo, the qualification he adds on the profile's own grid and his
        // experience, and opens again with them (HTTP 500 once he had a qualification: KeyNotFoundException 'QLF_TITLE', its grids
        // declared no columns).
        [Fact]
        public void Profile_ListsTheHiresQualificationExperienceContactAndPassport()
        {
            string k = Key("U39P");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            QualificationMasters(k);
            try
            {
                Site site = Hired(k);
                // His experience as HR's Employee screen stores it on his record (its grid is mended apart; no self-service page adds one).
                Site.Exec("INSERT INTO SETUP_EMP_EXPERIENCE (EMP_ID, EEX_SEQUENCENO, EEX_EMPLOYER, EEX_FROMDATE, EEX_TODATE) SELECT EMP_ID, 1, 'Employer " + k + "', '2015-01-01', '2019-12-31' FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'");
                site.Get("Ess/SecondaryContacts.aspx?M=7&S=0");
                string menu = site.Html;
                site.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(menu, "Ess/PassportInfo.aspx[^\"]*").Value));
                string add = P + Regex.Match(site.Html, @"RadGridPass\$ctl\d+\$(?=txtAddPassNumber)").Value;
                site.PostBack("", add + "lnkAddPass.x", "1", add + "lnkAddPass.y", "1", add + "txtAddPassNumber", "PP" + k,
                    add + "txtPassIssueDateAdd$dateInput", "2020-01-10", add + "txtPassExpiryDateAdd$dateInput", "2030-01-10", add + "ddlAddPassIssuePlace", k, add + "ddlAddPassCountry", k);
                string profile = System.Net.WebUtility.HtmlDecode(Regex.Match(menu, "Ess/EmergencyContact.aspx[^\"]*").Value);
                site.Get(profile);
                add = P + Regex.Match(site.Html, @"RadGridQaul\$ctl\d+\$(?=ddlAddQualification)").Value;
                site.PostBack(add + "lnkAddQual", add + "ddlAddQualification", k, add + "ddlAddInstitute", k, add + "txtAddQualificationMajor", "Math",
                    add + "txtAddQualificationPassOut", "2010", add + "txtAddQualificationResult", "First");
                Assert.Equal("Record Saved Successfully", Message(site));
                site.Get(profile);
                foreach (string shown in new[] { "Degree " + k, "Institute " + k, "2010", "PP" + k, "Contact " + k, "Employer " + k })
                    Assert.Contains(">" + shown + "<", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMP_QUALIFICATION", "SETUP_EMP_EXPERIENCE", "SETUP_EMP_PASSPORT" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN " + emp);
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
                Remove(k);
            }
        }

        // The self-service profile (Ess/EmergencyContact, from the menu): the hire's only qualification, added on the profile's grid
        // and deleted there, leaves his qualification summary empty with the delete's message (the summary kept the deleted one).
        [Fact]
        public void Profile_OnlyQualificationDeleted_SummaryCleared()
        {
            string k = Key("U58Q");
            string summary = "SELECT EMP_QUALIFICATION FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'";
            QualificationMasters(k);
            try
            {
                Site site = Hired(k);
                site.Get("Ess/SecondaryContacts.aspx?M=7&S=0");
                site.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html, "Ess/EmergencyContact.aspx[^\"]*").Value));
                string add = P + Regex.Match(site.Html, @"RadGridQaul\$ctl\d+\$(?=ddlAddQualification)").Value;
                site.PostBack(add + "lnkAddQual", add + "ddlAddQualification", k, add + "ddlAddInstitute", k, add + "txtAddQualificationMajor", "Math",
                    add + "txtAddQualificationPassOut", "2010", add + "txtAddQualificationResult", "First");
                Assert.NotEqual("", Convert.ToString(Scalar(summary)));
                string row = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkDeleteQual\"").Groups[1].Value;
                site.PostBack("", row + "lnkDeleteQual.x", "1", row + "lnkDeleteQual.y", "1");
                Assert.Equal("Record Deleted Successfully", Message(site));
                Assert.Equal("", Convert.ToString(Scalar(summary)));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
                Remove(k);
            }
        }

        // A document HR attaches on the employee record is listed on each self-service profile page (from its dashboard link), opened
        // there (its file comes back) and removed (its record is gone from the list and the table): the list had no items to click.
        [Theory]
        [InlineData("Ess/ExperienceInfo1.aspx?M=7&S=0")]
        [InlineData("Ess/HealthHistory.aspx?M=7&S=0")]
        [InlineData("Ess/References.aspx?M=7&S=0")]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        [InlineData("Ess/EmergencyContact.aspx?M=7&S=0")]
        public void ProfileDocument_OpenedThenRemoved(string path)
        {
            string k = Key("U50D");
            try
            {
                Site site = Open("Pers/Employee.aspx?id=UXT1&M=5&S=1");
                site.PostFile(P + "btnUpload", P + "fuDoc", k + ".pdf", "%PDF " + k, P + "txtDescription", "Paper " + k, P + "rbEmployee", "rbEmployee");
                Assert.Equal("Document Attached Successfully", Message(site));
                string token = Token(site);
                site.Get(path, token);
                string row = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*\\$)lnkOpen&#39;,&#39;&#39;\\)\">" + k + ".pdf</a> Paper " + k).Groups[1].Value;
                Assert.StartsWith("%PDF " + k, site.PostBack(row + "lnkOpen"));
                site.Get(path, token);
                site.PostBack(row + "lnkRemove");
                Assert.Equal("Document Detached Successfully", Message(site));
                Assert.DoesNotContain(k + ".pdf", site.Html);
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMPLOYEE_DOCS WHERE DOC_FILENAME = '" + k + ".pdf'")));
            }
            finally { Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_FILENAME = '" + k + ".pdf'"); }
        }

        // A document whose file name holds a comma opens on the self-service profile pages and is removed there (the
        // comma shifted the link's fields: "This file is not exist.", and the file was left on disk).
        [Theory]
        [InlineData("Ess/References.aspx?M=7&S=0")]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        [InlineData("Ess/EmergencyContact.aspx?M=7&S=0")]
        [InlineData("Ess/ExperienceInfo1.aspx?M=7&S=0")]
        public void ProfileDocument_NameWithComma_OpenedThenRemoved(string path)
        {
            string k = Key("U50C"), name = k + ", signed.pdf";
            try
            {
                Site site = Open("Pers/Employee.aspx?id=UXT1&M=5&S=1");
                site.PostFile(P + "btnUpload", P + "fuDoc", name, "%PDF " + k, P + "txtDescription", "Paper " + k, P + "rbEmployee", "rbEmployee");
                Assert.Equal("Document Attached Successfully", Message(site));
                string token = Token(site);
                site.Get(path, token);
                string row = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*\\$)lnkOpen&#39;,&#39;&#39;\\)\">" + Regex.Escape(name) + "</a> Paper " + k).Groups[1].Value;
                Assert.StartsWith("%PDF " + k, site.PostBack(row + "lnkOpen"));
                site.Get(path, token);
                site.PostBack(row + "lnkRemove");
                Assert.Equal("Document Detached Successfully", Message(site));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMPLOYEE_DOCS WHERE DOC_FILENAME = '" + name + "'")));
            }
            finally { Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_FILENAME = '" + name + "'"); }
        }

        // Send e-mail on a reference the hired employee adds on the reference grid (References, Skill Info) queues the mail to HR
        // (AdminEMail) and his copy, from him: the row had no such button.
        [Theory]
        [InlineData("Ess/References.aspx?M=7&S=0")]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        public void ProfileReference_SendEmailQueuesTheMails(string path)
        {
            string k = Key("U50M");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')", mails = "SELECT COUNT(*) FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'";
            try
            {
                Site site = Hired(k);
                site.Get(path, Token(site));
                site.PostBack(Footer(site, "RadGridEmpRef", "lnkAddRef"), Footer(site, "RadGridEmpRef", "txtAddRefName"), "Ref " + k, Footer(site, "RadGridEmpRef", "txtAddRefDesig"), "Manager",
                    Footer(site, "RadGridEmpRef", "txtAddRefComp"), "Firm", Footer(site, "RadGridEmpRef", "txtAddRefCnic"), "42101", Footer(site, "RadGridEmpRef", "txtAddRefAddr"), "Street");
                Assert.Equal("Record Saved Successfully", Message(site));
                long before = Convert.ToInt64(Scalar(mails));
                site.PostBack(Footer(site, "RadGridEmpRef", "lnkSendEmailRef"));
                Assert.Equal(before + 2, Convert.ToInt64(Scalar(mails)));
                Assert.Equal(1L, Convert.ToInt64(Scalar(mails + " AND MQ_RECIPIENT = 'hradmin@example.com' AND MQ_SUBJECT = 'Status of change request '")));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_REFERENCES WHERE EMP_ID IN " + emp);
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_FROM = '" + k + "@example.com'");
                Remove(k);
            }
        }

        // Ess/QualificationInfo (from the self-service menu): the hired employee requests a qualification on the grid's add row, its
        // lists offering the qualifications and institutes HR set up; the request is stored pending with what he typed (the grid had
        // no add row: Add was nowhere to click).
        [Fact]
        public void QualificationInfo_AddRowRequestsAQualification()
        {
            string k = Key("U50Q");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            QualificationMasters(k);
            try
            {
                Site site = Hired(k);
                OpenQualificationInfo(site);
                string qualification = Footer(site, "RadGridQaul", "ddlAddQualification"), institute = Footer(site, "RadGridQaul", "ddlAddInstitute");
                site.PostBack(Footer(site, "RadGridQaul", "lnkAddQual"), qualification, Option(site, qualification, "Degree " + k), institute, Option(site, institute, "Institute " + k),
                    Footer(site, "RadGridQaul", "txtAddQualificationMajor"), "Math", Footer(site, "RadGridQaul", "txtAddQualificationMinor"), "Stats",
                    Footer(site, "RadGridQaul", "txtAddQualificationPassOut"), "2012", Footer(site, "RadGridQaul", "txtAddQualificationResult"), "A");
                Assert.Contains("Record Saved Successfully", site.Html);
                Assert.Equal(k + " " + k + " Math Stats 2012 A Submit", Scalar("SELECT CONCAT_WS(' ', QLF_ID, IST_ID, EQL_MAJOR, EQL_MINOR, EQL_PASSOUT, EQL_RESULT, ACTION_TAG) FROM SETUP_EMP_QUAL_PENDING WHERE EMP_ID IN " + emp));
            }
            finally
            {
                RemoveWithQualifications(k);
            }
        }

        // Ess/QualificationInfo: View evidence on the qualification the hired employee requested (Add New tab) opens the evidence
        // window of that request, where the file he attaches is stored under the request's reference (the row had no such button).
        [Fact]
        public void QualificationInfo_ViewEvidenceOpensTheRequestsEvidence()
        {
            string k = Key("U50V");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            QualificationMasters(k);
            try
            {
                Site site = Hired(k);
                OpenQualificationInfo(site);
                site.PostBack(P + "RadTabStrip1", "__EVENTARGUMENT", "1");
                site.PostBack(P + "SaveChanges", P + "ddlEditQualification", k, P + "ddlEditInstitute", k, P + "EQL_MAJOR", "Math",
                    P + "txtAddQualificationPassOut", "2000", P + "txtAddQualificationResult", "B");
                Assert.Contains("Record Saved Successfully", site.Html);
                string view = Footer(site, "RadGridQaul", "lnkViewRef");
                site.PostBack("", view + ".x", "1", view + ".y", "1");
                site.Get("Ess/" + PopUp(site, "EmpAttachEvidence.aspx"));
                site.PostFile("btnUpload", "fuDoc", "proof.pdf", "%PDF proof", "txtDescription", "Proof " + k);
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                Assert.Equal(Scalar("SELECT REF_NO FROM SETUP_EMP_QUAL_PENDING WHERE EMP_ID IN " + emp), Scalar("SELECT REF_NO FROM SETUP_EMP_EVIDENCE WHERE EVD_DESC = 'Proof " + k + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_EVIDENCE WHERE EVD_DESC = 'Proof " + k + "'");
                RemoveWithQualifications(k);
            }
        }

        // Ess/QualificationInfo: of the two qualifications HR adds to the hired employee's record (Pers/Employee), he edits the second
        // on its row, whose lists offer the qualifications and institutes with the row's own chosen, and deletes the first; each is
        // stored as his pending request under that record's number (the row's lists were empty, no code fills them: Update found
        // nothing chosen; Delete failed on the request's remarks, which the record's lookup does not read: "Object reference not
        // set"; CreateQual numbered a request as the next pending one, so the edit of the second hid the first).
        [Fact]
        public void QualificationInfo_RowEditAndDeleteRequested()
        {
            string k = Key("U50E");
            string emp = "(SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')";
            QualificationMasters(k);
            try
            {
                Site site = Hired(k);
                Site hr = Open("Pers/Employee.aspx?id=" + Scalar("SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'") + "&M=5&S=1");
                foreach (string major in new[] { "Math", "Art" })
                    hr.PostBack(Footer(hr, "RadGridQaul", "lnkAddQual"), Footer(hr, "RadGridQaul", "ddlAddQualification"), k, Footer(hr, "RadGridQaul", "ddlAddInstitute"), k,
                        Footer(hr, "RadGridQaul", "txtAddQualificationMajor"), major, Footer(hr, "RadGridQaul", "txtAddQualificationPassOut"), "2012", Footer(hr, "RadGridQaul", "txtAddQualificationResult"), "A");
                OpenQualificationInfo(site);
                // The row showing that major (its buttons' post-back prefix).
                Func<string, string> row = major => Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkViewRef\"(?:(?!</tr>).)*>" + major + "</span>", RegexOptions.Singleline).Groups[1].Value;
                string art = row("Art");
                site.PostBack("", art + "lnkEditQual.x", "1", art + "lnkEditQual.y", "1");
                site.PostBack("", art + "lnkUpdateQual.x", "1", art + "lnkUpdateQual.y", "1", art + "txtEditQualificationMajor", "Physics");
                Assert.Contains("Record Updated Successfully", site.Html);
                string math = row("Math");
                site.PostBack("", math + "lnkDeleteQual.x", "1", math + "lnkDeleteQual.y", "1");
                Assert.Contains("Record Deleted Successfully", site.Html);
                Assert.Equal("1 " + k + " " + k + " Math Delete|2 " + k + " " + k + " Physics Submit", Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', EQL_SEQUENCENO, QLF_ID, IST_ID, EQL_MAJOR, ACTION_TAG) ORDER BY EQL_MAJOR SEPARATOR '|') FROM SETUP_EMP_QUAL_PENDING WHERE EMP_ID IN " + emp));
            }
            finally
            {
                RemoveWithQualifications(k);
            }
        }
    }
}
