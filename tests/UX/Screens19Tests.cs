using System;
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

        /// <summary>A signed-in session and the token (sys) its menu links carry.</summary>
        static Site SignedIn(out string token)
        {
            Site site = Site.SignedIn();
            site.Get("Pers/Project.aspx?M=5&S=1");
            token = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            return site;
        }

        static string Open(Site site, string token, string path)
        {
            return site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
        }

        [Theory]
        [InlineData("Ess/MyAssessmentSearch.aspx?M=7&S=0", "ddlAssessmentForm")]
        [InlineData("Ess/MyDocuments.aspx?M=7&S=0", "btnUpload")]
        [InlineData("Pers/NewEmployee.aspx?M=5&S=1", "SaveChanges")]
        [InlineData("NewRecommendation.aspx?M=3&S=0", "RDC_DEPARTMENTS")]
        [InlineData("OffDaysDetails.aspx", "myTable")]
        [InlineData("ParameterForm_EmpDynamic.aspx?M=5&S=4", "lstEmpColumn")]
        [InlineData("Pers/ParameterForm_EmployeeData.aspx?M=5&S=4", "ddl_AccessGroup")]
        [InlineData("Pers/ParameterForm_EmployeeIdentification.aspx?M=5&S=4", "RadGrid1")]
        [InlineData("pem/PerformanceDocuments.aspx?M=2&S=2", "btnUpload")]
        [InlineData("Performance_Management.aspx?M=2&S=0", ">Performance Management<")]
        [InlineData("Ess/PersonalInfo.aspx?M=7&S=0", "lnkRemove")]
        [InlineData("Pers/PersonnelIndex.aspx?M=5&S=0", ">Personnel<")]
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
                site.PostBack(P + "RadTabStrip1", "__EVENTARGUMENT", "1");
                site.PostBack(P + "SaveChanges", P + "PRJ_CODE", code, P + "PRJ_TITLE", "");
                Assert.Equal("Title cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + "PRJ_CODE", code, P + "PRJ_TITLE", "Project " + code);
                Assert.Equal(1, Site.Exec("UPDATE SETUP_PROJECT SET PRJ_TITLE = PRJ_TITLE WHERE PRJ_CODE = '" + code + "' AND PRJ_TITLE = 'Project " + code + "'"));
                Assert.Contains("Project " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_PROJECT WHERE PRJ_CODE = '" + code + "'"); }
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
                site.PostBack(P + "RadTabStrip1", "__EVENTARGUMENT", "1");
                site.PostBack(P + "SaveChanges", P + "PLAN_CODE", code, P + "IP_PANELORGANIZATION", "Panel " + code, P + "IP_COVERAGETYPE", "Family",
                    P + "IP_COVERAGELIMIT", "1000", P + "IP_ROOM_LIMIT", "100", P + "IP_COVERAGEDETAIL", "All", P + "IP_PAYORGANIZATION", "Company");
                Assert.Equal("Record saved succussfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1, Site.Exec("UPDATE SETUP_INSURANCE_PLAN SET IP_COVERAGETYPE = 'Family' WHERE PLAN_CODE = '" + code + "' AND IP_PANELORGANIZATION = 'Panel " + code + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_INSURANCE_PLAN WHERE PLAN_CODE = '" + code + "'"); }
        }
    }
}
