using System;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The pem/ (issue 22) and WF/, Setup/, Docs/, AdminFiles/ (issue 25) screens, through the served site
    // signed in behind the licence.
    public class Screens22Tests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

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

        static string Message(Site site) { return site.Text("ctl00_ContentPlaceHolder1_lblMessage"); }

        static string NewKey() { return "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(); }

        // The set-up lists at the menus' URLs: the Add New tab, code and title filled, saved as a row that the grid lists.
        [Theory]
        [InlineData("tnd/Competency.aspx?M=3&S=0", "CPT", "SETUP_COMPETENCY")]
        [InlineData("tnd/CourseCategory.aspx?M=3&S=0", "CSC", "SETUP_COURSECATEGORY")]
        [InlineData("jp/FunctionalArea.aspx?M=0&S=0", "FNA", "SETUP_FUNCTIONALAREA")]
        [InlineData("jp/jobtitle.aspx?M=0&S=0", "JBT", "SETUP_JOBTITLE")]
        [InlineData("Setup/SkillType.aspx?M=5&S=0", "STP", "SETUP_SKILLTYPE")]
        public void SetupScreen_AddsRecord(string path, string prefix, string table)
        {
            string code = NewKey();
            try
            {
                Site site = Open(path);
                site.PostBack(P + "RadTabStrip1", "__EVENTARGUMENT", "1");
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code);
                Assert.Contains("saved", Message(site));
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                Assert.Contains("Title " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"); }
        }

        // A qualification grade needs its percentages; a qualification needs its level.
        [Theory]
        [InlineData("jp/QualificationGrade.aspx?M=0&S=0", "QLG", "SETUP_QUALIFICATIONGRADE", "QLG_MIN_PERCENT", "Min.%age can not be empty")]
        [InlineData("jp/Qualification.aspx?M=0&S=0", "QLF", "SETUP_QUALIFICATION", "QLL_ID", "Please select Qualification Level")]
        public void QualificationScreen_RequiredFieldRefused_ThenSaved(string path, string prefix, string table, string field, string refusal)
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SYS_SETUP_QUALIFICATIONLEVEL (QLL_ID, QLL_CODE, QLL_TITLE) VALUES ('" + code + "', '" + code + "', 'Level " + code + "')");
            try
            {
                Site site = Open(path);
                site.PostBack(P + "RadTabStrip1", "__EVENTARGUMENT", "1");
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, P + "QLG_MAX_PERCENT", "60");
                Assert.Equal(refusal, Message(site));
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, P + "QLG_MAX_PERCENT", "60", P + field, field == "QLL_ID" ? code : "40");
                Assert.Contains("saved", Message(site));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'");
                Site.Exec("DELETE FROM SYS_SETUP_QUALIFICATIONLEVEL WHERE QLL_ID = '" + code + "'");
            }
        }

        // A new work flow needs its title; saved, it goes on to its stages and the work flow listing shows it.
        [Fact]
        public void NewWorkFlow_TitleRequired_SavedGoesToStages_ListingShowsIt()
        {
            string key = NewKey();
            try
            {
                Site site = Open("WF/NewWorkFlow.aspx?M=6&S=0");
                string token = Regex.Match(site.Url.Query, "sys=([0-9a-f]{32})").Groups[1].Value;
                site.PostBack(P + "SaveChanges", P + "txtWFDesc", "Desc", P + "ddlNoOfStages", "2", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "1");
                Assert.Equal("Please enter Work Flow Title", Message(site));
                site.PostBack(P + "SaveChanges", P + "txtWFTitle", "WF " + key, P + "txtWFDesc", "Desc", P + "ddlNoOfStages", "2", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "1");
                string id = Convert.ToString(Scalar("SELECT WF_ID FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"));
                Assert.EndsWith("/WF/WorkFlowStages.aspx", site.Url.AbsolutePath);
                Assert.Contains("wfID=" + id, site.Url.Query);
                Assert.Equal("", Message(site));
                site.Get("WF/WorkFlowListing.aspx?M=6&S=0&sys=" + token);
                Assert.Contains("<td>WF " + key + "</td><td>Desc</td><td>2</td><td>Active</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"); }
        }
    }
}
