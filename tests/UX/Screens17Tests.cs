using System;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Root screens EmployeeAppraisalTracking to HealthHistory (issue 17), through the served site signed in behind the licence.
    public class Screens17Tests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        const string Message = "ctl00_ContentPlaceHolder1_lblMessage";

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

        static string NewCode() { return "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(); }

        // The code/title lists: from the Add New tab a title with markup characters is refused, a plain one saved.
        [Theory]
        [InlineData("Pers/Gender.aspx?M=5&S=0", "GEN", "SYS_SETUP_GENDER")]
        [InlineData("Pers/EmployeeGrade.aspx?M=5&S=0", "EMPG", "SETUP_EMPLOYEEGRADE")]
        [InlineData("Pers/EmployeeType.aspx?M=5&S=0", "EMT", "SETUP_EMPLOYEETYPE")]
        [InlineData("rec/EvaluationSection.aspx?M=1&S=0", "SEV", "SETUP_EVALUATIONSECTION")]
        public void CodeTitleScreen_AddsRecord_InvalidCharactersRefused(string path, string prefix, string table)
        {
            string code = NewCode();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "a > b");
                Assert.Equal("Invalid Characters are not allowed.", site.Text(Message));
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code);
                Assert.Contains("saved", site.Text(Message));
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                Assert.Contains("<td>Title " + code + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'");
                Site.Exec("DELETE FROM gn_code WHERE cd_scode = '" + code + "'");
            }
        }

        // The phone directory: a private contact with a short phone number is refused, with a full one saved for the
        // user; the directory listing finds it by the start of its name.
        [Fact]
        public void PhoneDirectory_AddsPrivateContact_BadPhoneRefused_ListingFindsIt()
        {
            string name = NewCode();
            try
            {
                Site site = Open("Ess/ExternalPhoneDirectory.aspx?M=7&S=1");
                site.ClickTab("Add New");
                string[] fields = { P + "ETD_CONTACTNAME", name, P + "ETD_COMPANYNAME", "Acme", P + "rdbPrivate", "rdbPrivate", P + "ETD_PHONE1", "123" };
                site.PostBack(P + "SaveChanges", fields);
                Assert.Equal("Please Enter Valid Phone Number", site.Text(Message));
                fields[7] = "+923001234567";
                site.PostBack(P + "SaveChanges", fields);
                Assert.Contains("saved", site.Text(Message));
                Assert.Equal("uxtester", Scalar("SELECT ETD_USERID FROM ESS_TD_CONTACTINFO WHERE ETD_CONTACTNAME = '" + name + "' AND ETD_CONTACTTYPE = 1 AND ETD_PHONE1 = '+923001234567'"));
                site = Open("Ess/ExternalPDListing.aspx?M=7&S=1");
                site.PostBack(P + "btnSearch", P + "txtContactName", name.Substring(0, 6).ToLower());
                Assert.Contains("<td>" + name + "</td><td>Acme</td><td>+923001234567</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM ESS_TD_CONTACTINFO WHERE ETD_CONTACTNAME = '" + name + "'"); }
        }

        // Reimbursement groups: a group without its type is refused; with type and payment it is saved under its code
        // and listed with the type's and payment's titles.
        [Fact]
        public void ReimbursementGroup_AddsGroup_TypeRequired()
        {
            string code = NewCode();
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + code + "', '" + code + "', 'Type " + code + "')");
            Site.Exec("INSERT INTO SETUP_PAYMENT (PAY_ID, PAY_CODE, PAY_DESCRIPTION) VALUES ('" + code + "', '" + code + "', 'Pay " + code + "')");
            try
            {
                Site site = Open("Reim/Groups.aspx?M=9&S=0");
                site.ClickTab("Add New");
                string[] fields = { P + "RTYP_CODE", code, P + "RTYP_TITLE", "Group " + code, P + "ddl_Payment", code, P + "REIMGROUPTYPE", "0" };
                site.PostBack(P + "SaveChanges", fields);
                Assert.Equal("Please Select Type", site.Text(Message));
                fields[7] = code;
                site.PostBack(P + "SaveChanges", fields);
                Assert.Contains("saved", site.Text(Message));
                Assert.Equal("Group " + code, Scalar("SELECT RGP_DESC FROM REIM_SETUP_GROUP_HR WHERE RGP_CODE = '" + code + "' AND RTYP_ID = '" + code + "' AND PAY_ID = '" + code + "'"));
                Assert.Contains("<td>" + code + "</td><td>Group " + code + "</td><td>Type " + code + "</td><td>Pay " + code + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM REIM_SETUP_GROUP_HR WHERE RTYP_ID = '" + code + "'");
                Site.Exec("DELETE FROM REIM_SETUP_GROUP WHERE RSG_sTypeID = '" + code + "'");
                Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_PAYMENT WHERE PAY_ID = '" + code + "'");
            }
        }

        // Feedback management: a search by title lists the feedback with its reply status; the status narrows it.
        [Fact]
        public void FeedBackManagement_SearchByTitle_StatusNarrows()
        {
            string code = NewCode();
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

        /// <summary>An employee of the test user's access group with a placement, as the employee searches join them.</summary>
        static string NewEmployee()
        {
            string id = NewCode();
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Track', 'Me', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 1)");
            return id;
        }

        static void RemoveEmployee(string id)
        {
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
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

        // Appraisal tracking: a search needs the assessment form; with form and year it lists the employee assessed.
        [Fact]
        public void AppraisalTracking_NeedsForm_ListsAssessedEmployee()
        {
            string id = NewEmployee();
            int plan = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO PRFM_ASMNTPLAN (PLN_ID, PLN_CODE, PLN_TITLE, PLN_STATUS) VALUES (" + plan + ", '" + id + "', 'Plan " + id + "', '1')");
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, PLN_ID, ASM_YEAR) VALUES (" + plan + ", '" + id + "', " + plan + ", '2023')");
            try
            {
                Site site = Open("pem/EmployeeAppraisalTracking.aspx?M=2&S=2");
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_Form", "0");
                Assert.Equal("Please select assessment form", site.Text(Message));
                Assert.DoesNotContain("<td>" + id + "</td>", site.Html);
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id, P + "ddl_Form", plan.ToString(), P + "ddl_Year", "2023");
                Assert.Matches("<td>" + id + "</td><td>[^<]*Track</td><td>Me</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_ASMNT WHERE ASM_ID = " + plan);
                Site.Exec("DELETE FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + plan);
                RemoveEmployee(id);
            }
        }

        // Employee groups: a group needs its code; saved with its type and a member, the group listing lists it.
        [Fact]
        public void EmployeeGroup_AddsGroup_CodeRequired_ListingListsIt()
        {
            string id = NewEmployee();
            try
            {
                Site site = Open("Pers/EmployeeGroup.aspx?EMPGID=0&M=5&S=1");
                site.PostBack(P + "btnSave", P + "txtCode", "", P + "txtTitle", "Group " + id, P + "lsbEmployee", id, P + "ddl_GroupType", "General");
                Assert.Equal("Code can not be empty.", site.Text(Message));
                site.PostBack(P + "btnSave", P + "txtCode", id, P + "txtTitle", "Group " + id, P + "lsbEmployee", id, P + "ddl_GroupType", "General");
                Assert.Equal("Record Saved Successfully.", site.Text(Message));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMP_GROUP G JOIN SETUP_EMP_GROUP_DETAIL D ON D.EMPGRP_ID = G.EMPGRP_ID WHERE G.EMPGRP_CODE = '" + id + "' AND G.EMPGRP_GROUP_TYPE = 'General' AND D.EMP_ID = '" + id + "'")));
                site = Open("Pers/EmployeeGroupListing.aspx?ClickTag=0&M=5&S=1");
                Assert.Contains("<td>" + id + "</td><td>Group " + id + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        // Family information (self-service): a member needs a name; added, it waits as a pending request and is listed
        // among the user's family with its pending status.
        [Fact]
        public void FamilyInfo_AddsPendingMember_NameRequired()
        {
            string code = NewCode();
            Site.Exec("INSERT INTO SYS_SETUP_GENDER (GEN_ID, GEN_CODE, GEN_TITLE) VALUES ('" + code + "', '" + code + "', 'Female " + code + "')");
            try
            {
                Site site = Open("Ess/FamilyInfo.aspx?M=7&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "EFI_NAME", "", P + "RLA_ID", "5", P + "GEN_ID", code);
                Assert.Equal("Name cannot be empty", site.Text(Message));
                site.PostBack(P + "SaveChanges", P + "EFI_NAME", "Kid " + code, P + "RLA_ID", "5", P + "GEN_ID", code);
                Assert.Equal("Add request is pending.", site.Text(Message));
                Assert.Equal("Submit", Scalar("SELECT ACTION_TAG FROM SETUP_EMP_FAMILYINFO_PENDING WHERE EMP_ID = 'UXT1' AND EFI_NAME = 'Kid " + code + "' AND GEN_ID = '" + code + "'"));
                Assert.Matches("<td>Kid " + code + "</td><td>[^<]+</td><td>Female " + code + "</td>.*?<td>Pending</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_FAMILYINFO_PENDING WHERE GEN_ID = '" + code + "'");
                Site.Exec("DELETE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + code + "'");
            }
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
                Assert.Equal("Please Enter Arrival Date", site.Text(Message));
                Array.Resize(ref fields, fields.Length + 6);
                Array.Copy(new[] { P + "dateArrival$dateInput", "2026-11-02", P + "dateResiIssueDate$dateInput", "2026-11-03", P + "dateResiExpiryDate$dateInput", "2027-11-03" }, 0, fields, fields.Length - 6, 6);
                site.PostBack(P + "btnSave", fields);
                Assert.Equal("Record saved succussfully.", site.Text(Message));
                Assert.Equal(6L, Convert.ToInt64(Scalar("SELECT EXP_MONTHS FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID = '" + id + "' AND EXP_TICKET_NO = 'TK" + id + "'")));
                Assert.Contains("<td>TK" + id + "</td><td>Air UX</td><td>KHI-DXB</td><td>1200.00</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        // Self-service views of the user's own record: employment dates (with no appointment date the join date stands
        // for it) and the placement of the current period.
        [Fact]
        public void EmploymentAndPlacementInfo_ShowOwnRecord()
        {
            string code = NewCode();
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = '2020-01-15', EMP_APPOINTMENTDATE = NULL WHERE EMP_ID = 'UXT1'");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + code + "', '" + code + "', 'Dept " + code + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('UXT1', 12, '" + code + "')");
            try
            {
                Site site = Open("Ess/EmploymentInfo.aspx?M=7&S=0");
                Assert.Equal("15-Jan-2020", site.Text("ctl00_ContentPlaceHolder1_lblJoinDate"));
                Assert.Equal("15-Jan-2020", site.Text("ctl00_ContentPlaceHolder1_lblAppDate"));
                site = Open("Ess/EmpPlacementInfo.aspx?M=7&S=0");
                Assert.Contains("value=\"Dept " + code + "\" name=\"ctl00$ContentPlaceHolder1$lblDepartment\"", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UXT1' AND PL_DEPARTMENT = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + code + "'");
                Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = NULL WHERE EMP_ID = 'UXT1'");
            }
        }

        // Gazetted holidays: the days of the chosen period are listed; a day checked with its name is saved as a holiday
        // and shows checked when the period is chosen again.
        [Fact]
        public void GazettedHolidays_SavesCheckedDay()
        {
            string name = "Holiday " + NewCode();
            try
            {
                Site site = Open("Pers/GazettedHolidays.aspx?M=5&S=0");
                string period = Regex.Match(site.Html, "<option value=\"(\\d\\d/\\d\\d/\\d{4}[^\"]*)\"").Groups[1].Value;
                DateTime start = DateTime.Parse(period, System.Globalization.CultureInfo.InvariantCulture);
                site.PostBack(P + "rdc_Calender_Period", P + "rdc_Calender_Period", period);
                Assert.Contains("<td>0</td><td>" + start.DayOfWeek + "</td><td>" + start.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "</td>", site.Html);
                site.PostBack(P + "btnSave", P + "CheckBox11", "on", P + "TextBox1", name);
                Assert.Equal("Record Saved Successfully", site.Text(Message));
                Assert.Equal(start, Convert.ToDateTime(Scalar("SELECT RHS_DATEHOLIDAY FROM HR_ROSTER_HOLIDAYSETUP WHERE RHS_SDESC = '" + name + "'")));
                site = Open("Pers/GazettedHolidays.aspx?M=5&S=0");
                site.PostBack(P + "rdc_Calender_Period", P + "rdc_Calender_Period", period);
                Assert.Matches("name=\"ctl00\\$ContentPlaceHolder1\\$CheckBox11\"[^>]*checked", site.Html);
                Assert.Contains("value=\"" + name + "\"", site.Html);
            }
            finally { Site.Exec("DELETE FROM HR_ROSTER_HOLIDAYSETUP WHERE RHS_SDESC = '" + name + "'"); }
        }

        /// <summary>The post-back name of the control of the grid's footer (add row) whose id ends so.</summary>
        static string Footer(Site site, string grid, string id)
        {
            return Regex.Match(site.Html, "(ctl00\\$ContentPlaceHolder1\\$" + grid + "\\$ctl\\d+\\$" + id + ")[\"&]").Groups[1].Value;
        }

        // Health history (self-service profile): the add row refuses an empty description; an entry with a disability is
        // saved for the user and listed.
        [Fact]
        public void HealthHistory_AddsEntry_DescriptionRequired()
        {
            string name = "Asthma " + NewCode();
            try
            {
                Site site = Open("Ess/HealthHistory.aspx?M=7&S=0");
                site.PostBack(Footer(site, "RadGridHealth", "lnkAddHealth"), Footer(site, "RadGridHealth", "txtAddHealthDesc"), "");
                Assert.Equal("Health Description cannot be empty", site.Text(Message));
                site.PostBack(Footer(site, "RadGridHealth", "lnkAddHealth"), Footer(site, "RadGridHealth", "txtAddHealthDesc"), name, Footer(site, "RadGridHealth", "chkAddHealthDisability"), "on");
                Assert.Equal("Record Saved Successfully", site.Text(Message));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT EHH_HASDISABILITY FROM SETUP_EMP_HEALTHHISTORY WHERE EMP_ID = 'UXT1' AND EHH_DESCRIPTION = '" + name + "'")));
                Assert.Matches(name + "</span></td><td><span [^>]*>Yes</span>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_HEALTHHISTORY WHERE EHH_DESCRIPTION = '" + name + "'"); }
        }

        // Passport information (self-service): the add row refuses a passport without its number; with number, dates,
        // issue place and country the passport is saved for the user and listed.
        [Fact]
        public void PassportInfo_AddsPassport_NumberRequired()
        {
            string code = NewCode();
            Site.Exec("INSERT INTO SETUP_COUNTRY (CON_ID, CON_CODE, CON_TITLE) VALUES ('" + code + "', '" + code + "', 'Country " + code + "')");
            Site.Exec("INSERT INTO SETUP_CITY (CTY_ID, CTY_CODE, CTY_TITLE) VALUES ('" + code + "', '" + code + "', 'City " + code + "')");
            try
            {
                Site site = Open("ExperienceInfo.aspx?M=7&S=0");
                site.PostBack(Footer(site, "RadGridPass", "lnkAddPass"), Footer(site, "RadGridPass", "txtAddPassNumber"), "");
                Assert.Contains(">Please Enter Passport No<", site.Html);
                site.PostBack(Footer(site, "RadGridPass", "lnkAddPass"), Footer(site, "RadGridPass", "txtAddPassNumber"), code,
                    Footer(site, "RadGridPass", "txtPassIssueDateAdd\\$dateInput"), "2020-01-01", Footer(site, "RadGridPass", "txtPassExpiryDateAdd\\$dateInput"), "2030-01-01",
                    Footer(site, "RadGridPass", "ddlAddPassCountry"), code, Footer(site, "RadGridPass", "ddlAddPassIssuePlace"), code);
                Assert.Contains(">Record Saved Successfully<", site.Html);
                Assert.Equal(code, Scalar("SELECT CON_ID FROM SETUP_EMP_PASSPORT WHERE EMP_ID = 'UXT1' AND EPT_NUMBER = '" + code + "' AND EPT_ISSUEPLACE = '" + code + "'"));
                Assert.Matches(code + "</span></td><td><span [^>]*>01/01/2020 00:00:00</span></td><td><span [^>]*>01/01/2030 00:00:00</span></td><td><span [^>]*>City " + code + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_PASSPORT WHERE EPT_NUMBER = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_CITY WHERE CTY_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_COUNTRY WHERE CON_ID = '" + code + "'");
            }
        }

        // Experience information (self-service profile): the user's past employments are listed.
        [Fact]
        public void ExperienceInfo_ListsOwnExperience()
        {
            string code = NewCode();
            Site.Exec("INSERT INTO SETUP_EMP_EXPERIENCE (EMP_ID, EEX_SEQUENCENO, EEX_EMPLOYER, EEX_FROMDATE, EEX_TODATE, EEX_JOB_SUMMARY) VALUES ('UXT1', 917, 'Acme " + code + "', '2015-01-01', '2019-12-31', 'Clerk')");
            try
            {
                Site site = Open("Ess/ExperienceInfo1.aspx?M=7&S=0");
                Assert.Contains("<td>Acme " + code + "</td><td>01/01/2015 00:00:00</td><td>12/31/2019 00:00:00</td><td>Clerk</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_EXPERIENCE WHERE EEX_EMPLOYER = 'Acme " + code + "'"); }
        }

        // Employee enrollment (training): the course lists the institutes of its calendar; the institute chosen lists the
        // employees enrolled in that calendar with their department and enrollment number.
        [Fact]
        public void EmployeeEnrollment_CourseAndInstitute_ListEnrolled()
        {
            string code = NewCode();
            int seq = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + code + "', '" + code + "', 'Course " + code + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + code + "', '" + code + "', 'Inst " + code + "')");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_FROMDATE, TCC_TODATE, TCC_MAX_SEATS, TCC_MIN_SEATS) VALUES ('" + code + "', '" + code + "', " + seq + ", '" + code + "', '2026-12-01', '2026-12-05', 10, 1)");
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + code + "', '" + code + "', 'Dept " + code + "')");
            Site.Exec("INSERT INTO TND_EMPLOYEE_ENROLLMENT (EENR_ID, CRS_ID, TCC_SEQ_NO, EMP_ID, DPT_ID, EENR_NO) VALUES ('" + code + "', '" + code + "', " + seq + ", 'UXT1', '" + code + "', 'ENR" + code + "')");
            try
            {
                Site site = Open("EmployeeEnrollment.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourses", P + "ddlCourses", code);
                Assert.Matches("<option value=\"" + seq + "\">\\s*Inst " + code + " \\(" + seq + "\\)", site.Html);
                site.PostBack(P + "ddlInstitute", P + "ddlInstitute", seq.ToString());
                Assert.Contains("<td>Test</td><td>Dept " + code + "</td><td>ENR" + code + "</td><td>Course " + code + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID = '" + code + "'");
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + code + "'");
            }
        }

        // Enrollment (training): the course lists its open calendars; a search of the calendar lists its enrollments
        // with the employee, calendar, enrollment number and remarks.
        [Fact]
        public void Enrollment_SearchCalendar_ListsEnrollments()
        {
            string id = NewEmployee();
            int seq = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + id + "', '" + id + "', 'Course " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MAX_SEATS, TCC_MIN_SEATS) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', 'Cal " + id + "', '2026-12-20', '2026-12-22', '2099-01-01', 10, 1)");
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO, ENR_REMARKS) VALUES ('" + id + "', '" + id + "', '" + id + "', 'ENR" + id + "', 'Front row')");
            try
            {
                Site site = Open("tnd/Enrollment.aspx?M=3&S=3");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                Assert.Matches("<option value=\"" + id + "\">\\s*Cal " + id, site.Html);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourseCalender", id);
                site.PostBack(P + "btnSearch");
                Assert.Matches("<td>" + id + "</td><td>Track</td><td>Me</td><td><span [^>]*>Cal " + id + "</span></td><td><span [^>]*>ENR" + id + "</span></td><td><span [^>]*>Front row</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM TND_ENROLLMENT WHERE ENR_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        // Training feedback (self-service): the user's calendar brings the questions of its assessment form; a comment
        // over 500 characters is refused; rated, the feedback is saved with the rating of each question.
        [Fact]
        public void TrainingFeedBack_SavesRatings_LongCommentRefused()
        {
            string id = NewCode();
            int rating = new Random().Next(900000, 999999);
            Site.Exec("INSERT INTO SETUP_EVALUATIONSECTION (SEV_ID, SEV_CODE, SEV_TITLE) VALUES ('" + id + "', '" + id + "', 'Section " + id + "')");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS) VALUES ('" + id + "', 'Form " + id + "', 1)");
            Site.Exec("INSERT INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('" + rating + "', 'Fine " + id + "')");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING) VALUES ('" + id + "', 1, '" + id + "', 'Useful?', 5, " + rating + ")");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + id + "', '" + id + "', 'Course " + id + "', 1)");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE, TCC_MAX_SEATS, TCC_MIN_SEATS, ASF_ID_EMP) VALUES ('" + id + "', '" + id + "', " + rating + ", '" + id + "', 'Cal " + id + "', '2026-12-20', '2026-12-22', '2099-01-01', 10, 1, '" + id + "')");
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO, ENR_ISPRESENT) VALUES ('" + id + "', '" + id + "', 'UXT1', 'ENR" + id + "', 1)");
            try
            {
                Site site = Open("tnd/EmpTrainingFeedBack.aspx?M=3&S=4");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourseCalender", id);
                site.PostBack(P + "ddlEmployee", P + "ddlEmployee", "UXT1");
                string ratingList = Regex.Match(site.Html, "name=\"([^\"]*rptTFBDetail[^\"]*dll_AssessRating)\"").Groups[1].Value;
                Assert.NotEqual("", ratingList);
                site.PostBack(P + "SaveTrainingFeedBack", ratingList, rating.ToString(), P + "txtOtherComments", new string('x', 501));
                Assert.Equal("Comments length cannot be greater than 500 characters.", site.Text(Message));
                site.PostBack(P + "SaveTrainingFeedBack", ratingList, rating.ToString(), P + "txtOtherComments", "Nice");
                Assert.Equal("Record Saved Successfully", site.Text(Message));
                Assert.Equal(rating.ToString(), Convert.ToString(Scalar("SELECT D.TFB_RATING FROM TND_TRAINING_FEEDBACK F JOIN TND_TRAINING_FEEDBACK_DETAIL D ON D.TFB_ID = F.TFB_ID WHERE F.TCC_ID = '" + id + "' AND F.EMP_ID = 'UXT1' AND F.TFB_COMMENT = 'Nice' AND D.ASF_SEQ_NO = 1")));
            }
            finally
            {
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_ENROLLMENT WHERE ENR_ID = '" + id + "'");
                Site.Exec("DELETE FROM TND_COURSECALENDER WHERE TCC_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_COURSE WHERE CRS_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = '" + id + "'");
                Site.Exec("DELETE FROM SYS_SETUP_RATING WHERE RAT_ID = '" + rating + "'");
                Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EVALUATIONSECTION WHERE SEV_ID = '" + id + "'");
            }
        }
    }
}
