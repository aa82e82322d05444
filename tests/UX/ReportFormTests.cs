/*
 * Opens the report parameter forms through the served site, posts their criteria and checks the
 * window.open script each postback writes. The checks cover its report name and query string, and
 * in many tests the viewer page that address loads. Forms that need a choice are posted without
 * one and must show their message and no report link. Data tests seed calendar, loan, training,
 * clearance or disciplinary rows by SQL under a generated key or a fixed id. They remove those
 * rows in finally blocks and restore any row they retagged.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The report forms: the criteria chosen open their report in the viewer, a form without its choice is refused.</summary>
    public class ReportFormTests
    {
        /// <summary>The candidate listing report form opens the report with the criteria entered.</summary>
        [Fact]
        public void CandidateListingReportOpenedWithTheCriteria()
        {
            string token;
            Site site = SignedIn(out token);
            Opened(site, "rec/CandidateParameterForm.aspx?M=1&S=5", token);
            site.PostBack(P + "btnView", P + "txtRequestNo", "12");
            // Every criterion not entered is sent empty in the address, and the number 12 ends it
            // as requestNO.
            Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=rptcandidatelisting&deptID=&cityID=&jdID=&expectedDate=&requestStatus=&requestNO=12')", site.Html);
        }

        /// <summary>The self-service criteria form opens the personal information report for the employees chosen (none: all its list gives).</summary>
        [Fact]
        public void CriteriaFormOpensThePersonalInfoReport()
        {
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Ess/CerateriaForm.aspx?M=7&S=5", token);
            site.PostBack(P + "btnSearch");
            // The sys parameter comes out empty, so the report is not narrowed to any employee.
            Assert.Contains("window.open('../home/ViewReport.aspx?ReportName=rptpersonalinfo&sys='", site.Html);
        }

        /// <summary>Opened for an employee (his id in the address), the form opens the report for him (it opened it before choosing him: for all).</summary>
        [Fact]
        public void CriteriaFormOpenedForAnEmployeeReportsHim()
        {
            string token;
            Site site = SignedIn(out token);
            // The report link is checked in the HTML of the first load, with no postback.
            string html = Opened(site, "Ess/CerateriaForm.aspx?M=7&S=5&id=UXT1", token);
            // The link carries the filter URL-encoded: %27 is a quote and + is a space, so it
            // reads EMP.EMP_ID In('UXT1').
            Assert.Contains("ReportName=rptpersonalinfo&sys=EMP.EMP_ID+In(%27UXT1%27)", html);
        }

        /// <summary>
        /// With All ticked there is no message, and the report's dates, posted as year-month-day,
        /// come back as month/day/year: 2026-12-01 becomes 12/01/2026. Without the box there is
        /// only the message.
        /// </summary>
        [Theory]
        [InlineData("on", "", "ViewReport.aspx?ReportName=newHRMSAuditLog&frmdate=12/01/2026&todate=12/13/2026")]
        [InlineData(null, "Employee Selection is Required !!", null)]
        public void AuditLogReportOpensForAllEmployeesOrASelectedOne(string all, string message, string report)
        {
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Pers/HRMS_AUDIT.aspx?M=5&S=4", token);
            // The empty first argument posts no event target. The button's own name and value are
            // posted instead, with the checkbox value the case gives.
            site.PostBack("", P + "btnView1", "btnView1", P + "chk_All", all,
                P + "rdp_Date$dateInput", "2026-12-01", P + "toDate$dateInput", "2026-12-13");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The refused case passes no expected report, so the link check is skipped.
            if (report != null) Assert.Contains(report, site.Html);
        }

        // The audit log of one employee: two employees' profiles saved (each save logs its changes), the row of one clicked
        // in the list, View shows that employee's log and not the other's.
        [Fact]
        public void AuditLogReportShowsTheLogOfTheEmployeeClicked()
        {
            // Two employees are made so that the report can be shown to hold one and lack the
            // other.
            string[] ids = { NewKey(), NewKey() };
            Site site = SignedIn();
            try
            {
                foreach (string id in ids)
                {
                    ProfileEmployee(id, null);
                    // Each employee gets a placement row for period 1 before the profile save,
                    // which writes the audit rows the report reads.
                    Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_EMPLOYEE, PL_PERIOD) VALUES ('" + id + "', '" + id + "', 1)");
                    Open("Pers/Employee.aspx?id=" + id + "&M=5&S=1", site).PostBack(P + "Save", Profile(id, "Imran", "1990-02-03"));
                }
                Open("Pers/HRMS_AUDIT.aspx?M=5&S=4", site);
                Assert.Contains("value=\"View\" id=\"ctl00_ContentPlaceHolder1_btnView1\"", site.Html);
                // Clicking the first employee's row in the list chooses him before View.
                site.ClickRow(ids[0]);
                site.PostBack("", P + "btnView1", "View");
                // The viewer address is taken from the page's pop-up script and then loaded as the
                // report.
                string report = Opened(site, PopUp(site, "ViewReport.aspx"));
                // The row must show the first employee's id, the First Name field, its values, and
                // a stamp of two-digit day, three-letter month, four-digit year and a 12-hour
                // time.
                Assert.Matches("<td>" + ids[0] + "</td><td>First Name</td><td>Old</td><td>Nadia</td><td>\\d\\d-[A-Z][a-z]{2}-\\d{4} \\d{1,2}:\\d\\d[AP]M</td>", report);
                Assert.DoesNotContain(ids[1], report);
            }
            finally
            {
                // Each employee's audit rows are removed with him, found by their employee code.
                foreach (string id in ids) { RemoveEmployee(id); Site.Exec("DELETE FROM audit_HRMSlogdata WHERE add_empcode = '" + id + "'"); }
            }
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
            site.Get("Ess/ParameterForm_" + form + ".aspx?M=7&S=5", token);
            // Before Search the page must hold no link to the report, so the link found later
            // comes from the postback.
            Assert.DoesNotContain("ReportName=" + report, site.Html);
            site.PostBack(P + "btnSearch");
            Assert.Contains("ViewReport.aspx?ReportName=" + report, site.Html);
        }

        // Opened for an employee (his id in the address), an ESS report form opens the report for him (it opened it before
        // choosing him: for all).
        [Theory]
        [InlineData("DrivingInfo", "rptdrivingliscinfo")]
        [InlineData("EmploymentInfo", "rptemployementinfo")]
        [InlineData("PassportInfo", "rptpassportinfo")]
        [InlineData("PlacementInfo", "rptplacementinfo")]
        [InlineData("PrimaryContact", "rptprimarycontact")]
        [InlineData("BenefitsInfo", "rptbenefitsinfo")]
        [InlineData("FamilyInfo", "rptfamilyinfo")]
        [InlineData("Qualification", "rptqualificationinfo")]
        [InlineData("SecondaryContact", "rptsecondarycontact")]
        public void EssReportForm_OpenedForAnEmployeeReportsHim(string form, string report)
        {
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "Ess/ParameterForm_" + form + ".aspx?M=7&S=5&id=UXT1", token);
            // The sys value may hold any text before the id but no quote or comma, which keeps the
            // match inside one argument of the script.
            Assert.Matches("ReportName=" + report + "&sys=[^',]*UXT1", html);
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
            site.Get(path, token);
            // Every form gets the disciplinary type 2. The disciplinary case expects it back as
            // DisciplinaryType=2 after its report name.
            site.PostBack(P + button, P + "rc_DisciplinaryType", "2");
            Assert.Contains("ViewReport.aspx?ReportName=" + report, site.Html);
        }

        // The employee dynamic report: the employee attributes are listed as its columns; the one chosen, View shows it for the
        // employees (the list was never filled, so the report's query selected no column).
        [Fact]
        public void EmpDynamicReportShowsTheColumnChosen()
        {
            string token;
            // A visible employee attribute with the fixed id 96001 maps Code to EMP_CODE, so the
            // form's column list has one known entry to choose.
            Site.Exec("INSERT INTO SYS_RPT_DEFAULTAAT (AAT_ID, ENTITY_ID, AAT_TEMPLATE_FIELD, AAT_NAME, AAT_TITLE, AAT_DTABLE, AAT_DCOLUMN, AAT_VISIBLE) VALUES (96001, 6, 1, 'Code', 'Code', 'SETUP_EMPLOYEE', 'EMP_CODE', '1')");
            try
            {
                Site site = SignedIn(out token);
                Opened(site, "ParameterForm_EmpDynamic.aspx?M=5&S=4", token);
                Assert.Contains("<option value=\"EMP_CODE\">Code</option>", site.Html);
                site.PostBack(P + "btnViewReport", P + "lstEmpColumn", "EMP_CODE");
                // The viewer page, loaded from the pop-up address, must list the employee code
                // column, UXT1's among it.
                Assert.Contains("<td>UXT1</td>", Opened(site, PopUp(site, "ViewReport.aspx")));
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_RPT_DEFAULTAAT WHERE AAT_ID = 96001");
            }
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
            site.Get(path, token);
            site.PostBack(P + button);
            // The label's id is the page prefix plus the label the case names, since the forms use
            // different labels.
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_" + label));
            // A refused form must also write no report script.
            Assert.DoesNotContain("ViewReport.aspx?ReportName=", site.Html);
        }

        // The pay slip report of a past year: its month chosen (the month's date was built without the year, which failed
        // the page), View opens the pay slip of that month and year.
        [Fact]
        public void PaySlipOfAPastYearsMonthOpens()
        {
            // Last year is used, with its own calendar row 96025 and a May period whose
            // description starts with the key.
            string year = (DateTime.Now.Year - 1).ToString(), k = NewKey(), token;
            Site.Exec("INSERT INTO gn_calender_year (cy_iperiod, cy_syear, cy_syear_type) VALUES (96025, '" + year + "', 'TAX')");
            Site.Exec("INSERT INTO GN_CALENDER_PERIOD (CL_IPERIOD, CL_SDESCRIPTION, CL_DATEPERIOD) VALUES (5, '" + k + " May " + year + "', '" + year + "-05-01')");
            try
            {
                Site site = SignedIn(out token);
                Opened(site, "Ess/ParameterForm_PaySlip.aspx?M=7&S=5", token);
                // The year list's value is looked up by its text, and posting the list as the
                // event fills the months.
                site.PostBack(P + "rdc_Year", P + "rdc_Year", Option(site, P + "rdc_Year", year));
                site.PostBack(P + "rdc_Month", P + "rdc_Month", "5");
                Assert.DoesNotContain("Server Error", site.Html);
                site.PostBack(P + "btnView");
                Assert.Contains("ReportName=payslipreport&", PopUp(site, "ViewReport.aspx"));
                // The address must carry period 5, that period's description and the chosen year,
                // in that order.
                Assert.Contains("&clpid=5&month=" + k + " May " + year + "&year=" + year, PopUp(site, "ViewReport.aspx"));
            }
            finally
            {
                Site.Exec("DELETE FROM gn_calender_year WHERE cy_iperiod = 96025");
                // Periods are removed by the key at the start of their description, which only the
                // seeded rows carry.
                Site.Exec("DELETE FROM GN_CALENDER_PERIOD WHERE CL_SDESCRIPTION LIKE '" + k + "%'");
            }
        }

        // The recruitment report forms (report area master): View without a candidate / request is refused.
        [Theory]
        [InlineData("rec/ParameterForm_CandidateComparison.aspx?M=1&S=5", "Please select any candidate")]
        [InlineData("rec/ParameterForm_HiringRequest.aspx?M=1&S=5", "Please select any request ID")]
        public void RecruitmentReportForm_WithoutItsChoice_IsRefused(string path, string message)
        {
            string token;
            Site site = SignedIn(out token);
            site.Get(path, token);
            // These forms use a different content placeholder, so both the button and the label
            // carry the ContentPlaceHolder_Reports names.
            site.PostBack("ctl00$ContentPlaceHolder_Reports$btnView");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder_Reports_lblErrorMsg"));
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
                site.Get("Pers/ParameterForm_" + form + ".aspx?M=5&S=4", token);
                site.PostBack(P + "SearchEmployee", P + "txt_EMPCode", k);
                // The preview button's full name is read from the result grid's HTML rather than
                // built, since its row prefix is not fixed.
                string preview = Regex.Match(site.Html, "name=\"([^\"]+\\$Button1)\"").Groups[1].Value;
                Assert.Contains(">" + k + "<", site.Html);
                // Preview is posted as a named button with its value, and the code field is sent
                // again.
                site.PostBack("", preview, "Preview", P + "txt_EMPCode", k);
                Assert.Contains("ViewReport.aspx?ReportName=" + report + "&empid=" + k, site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'");
            }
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
            // INSERT IGNORE leaves any existing UX23 row in place.
            Site.Exec("INSERT IGNORE INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE, CPY_ID) VALUES ('UX23', 'UX23', 'Department', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_DESIGNATION (DSG_ID, DSG_CODE, DSG_TITLE, CPY_ID) VALUES ('UX23', 'UX23', 'Designation', 1)");
            Site site = Site.SignedIn();
            Opened(site, path);
            // Only names containing a dollar sign get the page prefix, and values pass as given:
            // rdp_Date$dateInput is prefixed, while 2026-01-01 is not.
            string html = site.PostBack(P + button, Array.ConvertAll(fields, f => f.Contains("$") ? P + f : f));
            // The match allows Home or home. When the case gives an empty report, it accepts any
            // report name after ReportName=.
            string url = System.Text.RegularExpressions.Regex.Match(html, @"window.open\('\.\./([Hh]ome/ViewReport\.aspx\?ReportName=" + report + "[^']*)'").Groups[1].Value;
            try
            {
                // The page's HTML is the failure message, so a missing link shows what came back.
                Assert.True(url != "", html);
                // Loading the viewer address checks that the report itself opens.
                Opened(site, url);
            }
            finally
            {
                foreach (string t in new[] { "SETUP_EMPLOYEEGRADE WHERE EMPG_ID", "SETUP_DEPARTMENT WHERE DPT_ID", "SETUP_DESIGNATION WHERE DSG_ID" })
                    Site.Exec("DELETE FROM " + t + " = 'UX23'");
            }
        }

        // Employee Sync Info: an employee hired on NewEmployee is listed by View with his marital status, as the payroll holds
        // it (the status's code that the sync stores, titled in the payroll's GN_CODE) and as the program does.
        [Fact]
        public void SyncReportListsTheHiredEmployeeWithHisMaritalStatus()
        {
            string k = SelfServiceScreenTests.Key("U54S");
            try
            {
                // A code titled T plus the key is added, so the marital status can be recognised
                // by that title.
                Site.Exec("INSERT INTO GN_CODE (CD_SCODE, CD_SDESC) VALUES ('" + k + "', 'T" + k + "')");
                SelfServiceScreenTests.Hired(k);
                Site site = Site.SignedIn();
                Opened(site, "Pers/SynchingStatus.aspx?M=6&S=4");
                site.PostBack(P + "btnView1");
                string html = Opened(site, Regex.Match(site.Html, @"window.open\('\.\./(Home/ViewReport\.aspx\?ReportName=SynchReport[^']*)'").Groups[1].Value);
                // The row is matched as Hire ( New ) followed by two cells that both hold that
                // title.
                Assert.Contains("<td>Hire ( New ) </td><td>T" + k + "</td><td>T" + k + "</td>", html);
            }
            finally
            {
                SelfServiceScreenTests.Remove(k);
                Site.Exec("DELETE FROM GN_CODE WHERE CD_SCODE = '" + k + "'");
            }
        }

        // The leave info report in a year its leave calendar does not hold yet: the form opens (it failed when the current
        // year was missing) and offers the calendar's years.
        [Fact]
        public void LeaveInfoOpensInAYearItsCalendarLacks()
        {
            string year = DateTime.Now.Year.ToString(), last = (DateTime.Now.Year - 1).ToString(), token;
            // The current year's LEAVES row, if any, is retagged LEAVES_UX so the calendar lacks
            // it, and last year is added with id 96026.
            Site.Exec("UPDATE gn_calender_year SET cy_syear_type = 'LEAVES_UX' WHERE cy_syear = '" + year + "' AND cy_syear_type = 'LEAVES'");
            Site.Exec("INSERT INTO gn_calender_year (cy_iperiod, cy_syear, cy_syear_type) VALUES (96026, '" + last + "', 'LEAVES')");
            try
            {
                Site site = SignedIn(out token);
                Opened(site, "Ess/ParameterForm_LeaveInfo.aspx?M=7&S=5", token);
                // The year list must offer last year with the seeded id as its value.
                Assert.Equal("96026", Option(site, P + "rdc_Year", last));
            }
            finally
            {
                Site.Exec("DELETE FROM gn_calender_year WHERE cy_iperiod = 96026");
                // After the seeded year is removed, the retagged rows are turned back into LEAVES
                // rows.
                Site.Exec("UPDATE gn_calender_year SET cy_syear_type = 'LEAVES' WHERE cy_syear_type = 'LEAVES_UX'");
            }
        }

        // The loan info report: the year chosen lists its payroll months, the month chosen (500 before), View opens the
        // employee's loans of that month in the viewer.
        [Fact]
        public void LoanInfoReportShowsTheMonthsLoans()
        {
            string year = DateTime.Now.Year.ToString(), loan = NewKey(), token;
            Site.Exec("INSERT INTO GN_CALENDER_PERIOD (CL_IPERIOD, CL_SDESCRIPTION, CL_DATEPERIOD) VALUES (5, '" + loan + " May " + year + "', '" + year + "-05-01')");
            // A loan row of 50000 for UXT1 in period 5 is written to the report's source, with the
            // key as its loan number.
            Site.Exec("INSERT INTO RPT_VU_LOANINFORMATION (EMP_ID, LSD_SEMPLOYEE, LSD_SLOAN_NUMBER, LT_SLOAN_DESCRIPTION, LSD_DECOPENING, LSD_IPERIOD) VALUES ('UXT1', 'UXT1', '" + loan + "', 'Car loan', 50000, 5)");
            try
            {
                Site site = SignedIn(out token);
                Opened(site, "Ess/ParameterForm_LoanInfo.aspx?M=7&S=5", token);
                site.PostBack(P + "rdc_Year", P + "rdc_Year", year);
                site.PostBack(P + "rdc_Month", P + "rdc_Month", "5");
                site.PostBack(P + "btnView");
                // The page's script is HTML-encoded, so it is decoded before the address is
                // matched.
                string url = Regex.Match(System.Net.WebUtility.HtmlDecode(site.Html), @"window.open\('\.\./(home/ViewReport\.aspx\?ReportName=rptloaninfo[^']*)'").Groups[1].Value;
                // Spaces in the month description are escaped before the viewer is loaded, and the
                // report must hold the loan number.
                Assert.Contains(loan, Opened(site, url.Replace(" ", "%20")));
            }
            finally
            {
                Site.Exec("DELETE FROM RPT_VU_LOANINFORMATION WHERE LSD_SLOAN_NUMBER = '" + loan + "'");
                Site.Exec("DELETE FROM GN_CALENDER_PERIOD WHERE CL_SDESCRIPTION LIKE '" + loan + "%'");
            }
        }

        // The loan info report: View opens the month's report as the page comes back (it only set the button's click script,
        // so the first click opened nothing), and another month chosen leaves no pop-up of the first month on View (that
        // script kept opening it without posting back).
        [Fact]
        public void LoanInfoViewOpensTheMonthChosenEachTime()
        {
            string year = DateTime.Now.Year.ToString(), loan = NewKey(), token;
            // Two periods, May as 5 and June as 6, let the test change the month after viewing.
            Site.Exec("INSERT INTO GN_CALENDER_PERIOD (CL_IPERIOD, CL_SDESCRIPTION, CL_DATEPERIOD) VALUES (5, '" + loan + " May " + year + "', '" + year + "-05-01'), (6, '" + loan + " June " + year + "', '" + year + "-06-01')");
            try
            {
                Site site = SignedIn(out token);
                Opened(site, "Ess/ParameterForm_LoanInfo.aspx?M=7&S=5", token);
                site.PostBack(P + "rdc_Year", P + "rdc_Year", year);
                site.PostBack(P + "rdc_Month", P + "rdc_Month", "5");
                site.PostBack(P + "btnView");
                // The first View must already produce the pop-up for period 5.
                Assert.Contains("criclpid=5", PopUp(site, "ViewReport.aspx"));
                // No onclick attribute may carry the report script, so the report opens only from
                // the postback.
                Assert.DoesNotMatch("(?i)onclick=\"[^\"]*rptloaninfo", site.Html);
                site.PostBack(P + "rdc_Month", P + "rdc_Month", "6");
                // After June is chosen, the page must hold no address for period 5.
                Assert.DoesNotContain("criclpid=5", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM GN_CALENDER_PERIOD WHERE CL_SDESCRIPTION LIKE '" + loan + "%'");
            }
        }

        // The training nomination report: the course and institute chosen, View opens the course with its nominee.
        [Fact]
        public void TrainingNominationReportListsTheNominee()
        {
            string k = "U42N" + DateTime.Now.Ticks % 100000000, token;
            // Each statement takes the key as {0}, so every seeded row gets the same id and code.
            // The calendar entry joins course, institute and frequency with a hall venue, and the
            // enrolment joins it to the employee.
            string[] fixtures = {
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('{0}', '{0}', 'Nominee', '{0}', '1')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO SYS_SETUP_FREQUENCY (FRE_ID, FRE_CODE, FRE_TITLE, CPY_ID) VALUES ('{0}', '{0}', 'Yearly', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, FRE_ID, LAN_ID, TCC_VENUE, TCC_FROMDATE, TCC_TODATE) VALUES ('{0}', 1, '{0}', '{0}', '{0}', '1', 'Hall {0}', '2026-12-20', '2026-12-22')",
                "INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO) VALUES ('{0}', '{0}', '{0}', 'ENR{0}')" };
            try
            {
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                Site site = SignedIn(out token);
                Opened(site, "tnd/ParameterForm_TrainingNomination.aspx?M=3&S=5", token);
                // Choosing the course posts back first, and the institute is then posted together
                // with View.
                site.PostBack(P + "rdc_Course", P + "rdc_Course", k);
                site.PostBack(P + "btnView", P + "rdc_Institute", k);
                string url = Regex.Match(site.Html, @"window.open\('\.\./(home/ViewReport\.aspx\?ReportName=rptTrainingNomination[^']*)'").Groups[1].Value;
                string report = Opened(site, url);
                Assert.Contains("Hall " + k, report);
                Assert.Contains("Nominee " + k, report);
            }
            finally
            {
                // Rows are deleted in reverse order of the inserts, enrolment first and employee
                // last.
                foreach (string t in new[] { "TND_ENROLLMENT:ENR", "TND_COURSECALENDER:TCC", "SYS_SETUP_FREQUENCY:FRE", "SETUP_COURSE:CRS", "SETUP_INSTITUTE:IST", "SETUP_EMPLOYEE:EMP" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // The department-wise training report for a year: the employee enrolled on a course's programs of 2025 and 2026, the
        // year 2026 chosen (its dates fill the range), View lists that year's program and not the other's.
        [Fact]
        public void DepartmentWiseTrainingReportListsTheProgramsOfTheYearChosen()
        {
            string k = "U46D" + DateTime.Now.Ticks % 100000000, token;
            // The course has a program in March 2025 and one in March 2026, each with its own
            // enrolment, with ids ending 5 and 6.
            string[] fixtures = {
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('{0}', '{0}', 'Trainee', '{0}', '1')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE) VALUES ('{0}5', 1, '{0}', '{0}', 'Program 2025 {0}', '2025-03-10', '2025-03-12'), ('{0}6', 2, '{0}', '{0}', 'Program 2026 {0}', '2026-03-10', '2026-03-12')",
                "INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO) VALUES ('{0}5', '{0}5', '{0}', 'ENR{0}5'), ('{0}6', '{0}6', '{0}', 'ENR{0}6')" };
            try
            {
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                // The cleanup removes placement, salary, designation, department and location rows
                // by the key as well.
                Placed(k, k, "Officer", k, "Dept " + k, k, "Office", 1000);
                Site site = SignedIn(out token);
                Opened(site, "tnd/ParameterForm_DptWiseTrainingProgram.aspx?M=3&S=5", token);
                // Year 2026 is chosen by its text, and that year's dates then bound the report.
                site.PostBack(P + "rdc_Year", P + "rdc_Year", Option(site, P + "rdc_Year", "2026"));
                site.PostBack(P + "btnView");
                string url = Regex.Match(site.Html, @"window.open\('\.\./(home/ViewReport\.aspx\?ReportName=rptDptTrainingWise[^']*)'").Groups[1].Value;
                string report = Opened(site, url.Replace(" ", "%20"));
                Assert.Contains("Program 2026 " + k, report);
                Assert.DoesNotContain("Program 2025 " + k, report);
            }
            finally
            {
                // Each entry names a table and its key column, deleted where that column equals
                // the key. Calendar rows go by course, since their ids carry suffixes.
                foreach (string t in new[] { "TND_ENROLLMENT WHERE EMP_ID", "TND_COURSECALENDER WHERE CRS_ID", "SETUP_COURSE WHERE CRS_ID", "SETUP_INSTITUTE WHERE IST_ID", "SAL_MASTER WHERE sm_semployee",
                    "SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID", "SETUP_EMPLOYEE WHERE EMP_ID", "SETUP_DESIGNATION WHERE DSG_ID", "SETUP_DEPARTMENT WHERE DPT_ID", "SETUP_LOCATION WHERE LOC_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + k + "'");
            }
        }

        // The training plan report with only a to-date chosen lists the programs that end on that day.
        [Fact]
        public void TrainingPlanReportListsTheProgramsEndingOnTheToDate()
        {
            string k = "U58T" + DateTime.Now.Ticks % 100000000, token;
            string[] fixtures = {
                "INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('{0}', '{0}', 'Trainee', '{0}', '1')",
                "INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('{0}', '{0}', 'Institute {0}', 1)",
                "INSERT INTO SETUP_TRAININGRESOURCE (TR_ID, TR_CODE, TR_TITLE) VALUES ('{0}', '{0}', 'Trainer {0}')",
                "INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE, CRS_CODE, CRS_ACTIVE) VALUES ('{0}', 'Course {0}', '{0}', 1)",
                "INSERT INTO TND_COURSECALENDER (TCC_ID, TCC_SEQ_NO, CRS_ID, IST_ID, TR_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE) VALUES ('{0}', 1, '{0}', '{0}', '{0}', 'Program {0}', '2026-03-10', '2026-03-12')",
                "INSERT INTO TND_ENROLLMENT (ENR_ID, TCC_ID, EMP_ID, ENR_NO) VALUES ('{0}', '{0}', '{0}', 'ENR{0}')" };
            try
            {
                foreach (string f in fixtures) Site.Exec(string.Format(f, k));
                Site site = SignedIn(out token);
                Opened(site, "tnd/ParameterForm_TrainingPlan.aspx?M=3&S=5", token);
                // Only the to-date is posted: the 12th, the day the program ends.
                site.PostBack("", P + "btnView", "View", P + "rdp_ToDate$dateInput", "2026-03-12");
                // A leading home/ is rewritten to Home/ and spaces are escaped before the viewer
                // is loaded.
                string report = Opened(site, Regex.Replace(PopUp(site, "ViewReport.aspx"), "^home/", "Home/").Replace(" ", "%20"));
                Assert.Contains("Program " + k, report);
            }
            finally
            {
                foreach (string t in new[] { "TND_ENROLLMENT:ENR", "TND_COURSECALENDER:TCC", "SETUP_COURSE:CRS", "SETUP_TRAININGRESOURCE:TR", "SETUP_INSTITUTE:IST", "SETUP_EMPLOYEE:EMP" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // The clearance report: View with an employee chosen opens the viewer on his clearance.
        [Fact]
        public void ClearanceReportOpensForTheEmployeeChosen()
        {
            string k = "U42C" + DateTime.Now.Ticks % 100000000, token;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Leaving', 'Soon', '1')");
            // The clearance row's remarks carry the key, so the report is checked by that text.
            Site.Exec("INSERT INTO EMP_CLEARANCE (Clr_ID, Emp_Code, ClrReason, ClrRemarks, ClrLstDay) VALUES ('" + k + "', '" + k + "', 'LT01', 'Handed over " + k + "', '2026-12-31')");
            try
            {
                Site site = SignedIn(out token);
                string html = System.Net.WebUtility.HtmlDecode(Opened(site, "Ess/ParameterForm_ClearanceForm.aspx?M=7&S=5", token));
                Assert.Contains("<option value=\"" + k + "\">", html);
                // The script builds the viewer address from the selected option, so the test loads
                // that address itself with the key as empid.
                Assert.Contains("window.open('../Home/ViewReport.aspx?ReportName=rptclearance&empid=' + e.value", html);
                Assert.Contains("Handed over " + k, Opened(site, "Home/ViewReport.aspx?ReportName=rptclearance&empid=" + k, token));
            }
            finally
            {
                Site.Exec("DELETE FROM EMP_CLEARANCE WHERE Clr_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + k + "'");
            }
        }

        // The disciplinary report: the status, severity and source chosen limit it to the cases of those.
        [Fact]
        public void DisciplinaryReportShowsTheCasesOfTheStatusSeverityAndSourceChosen()
        {
            string k = NewKey(), token;
            // The two cases share type 1, severity 3 and source 1 and differ only in status: 2 for
            // the closed one and 1 for the ongoing one.
            Site.Exec("INSERT INTO EMP_DISCIPLINARY (DSC_ID, DSC_TYPE, DSC_STATUS, DSC_SEVERITY, DSC_SOURCE, DSC_COMPLAIN) VALUES ('" + k + "C', '1', '2', '3', '1', 'Closed " + k + "'), ('" + k + "O', '1', '1', '3', '1', 'Ongoing " + k + "')");
            try
            {
                Site site = SignedIn(out token);
                Opened(site, "Disciplinary/ParameterForm_Disciplinary.aspx?M=10&S=0", token);
                site.PostBack(P + "ViewDisciplinary", P + "rc_DisciplinaryType", "1", P + "rc_Status", Option(site, P + "rc_Status", "Closed"),
                    P + "rc_Severity", Option(site, P + "rc_Severity", "Severe"), P + "rc_Source", Option(site, P + "rc_Source", "Email"));
                string url = Regex.Match(site.Html, @"window.open\('\.\./(Home/ViewReport\.aspx\?ReportName=HarrassmentReport[^']*)'").Groups[1].Value;
                // The expected address shows that Closed, Severe and Email post 2, 3 and 1.
                Assert.EndsWith("&status=2&severity=3&source=1", url);
                string report = Opened(site, url);
                Assert.Contains("Closed " + k, report);
                // The ongoing case must be absent, which shows the status filter is applied and
                // not only the type.
                Assert.DoesNotContain("Ongoing " + k, report);
            }
            finally { Site.Exec("DELETE FROM EMP_DISCIPLINARY WHERE DSC_ID LIKE '" + k + "%'"); }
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
            Opened(site, path);
            // The action button is posted on a freshly opened page, with nothing chosen or
            // entered.
            site.PostBack(P + button);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
        }
    }
}
