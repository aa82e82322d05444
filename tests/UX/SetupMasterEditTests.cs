using System;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // A set-up master edited as a user does it (issue 30): a row chosen in the grid, shown on the Detail tab, saved.
    public class SetupMasterEditTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        /// <summary>The value the page shows in the box of that name.</summary>
        static string Box(Site site, string name)
        {
            return System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html, "<input[^>]*name=\"" + Regex.Escape(P + name) + "\"[^>]*>").Value is string tag
                ? Regex.Match(tag, "value=\"([^\"]*)\"").Groups[1].Value : null);
        }

        // Two departments added; the second chosen in the grid shows on the Detail tab, its title changed and saved:
        // stored and listed with the new title, the first unchanged.
        [Fact]
        public void Department_SecondRowSelected_EditedTitleSaved()
        {
            string code = "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            try
            {
                Site site = Site.SignedIn();
                site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
                site.Get("Pers/Department.aspx?M=5&S=0&sys=" + Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "DPT_CODE", code + "A", P + "DPT_TITLE", "First " + code);
                site.PostBack(P + "SaveChanges", P + "DPT_CODE", code + "B", P + "DPT_TITLE", "Second " + code);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.ClickRow(code + "B");
                site.ClickTab("Detail");
                Assert.Equal(code + "B", Box(site, "DPT_CODE"));
                Assert.Equal("Second " + code, Box(site, "DPT_TITLE"));
                site.PostBack(P + "SaveChanges", P + "DPT_TITLE", "Renamed " + code);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Renamed " + code, Scalar("SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_CODE = '" + code + "B'"));
                Assert.Equal("First " + code, Scalar("SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_CODE = '" + code + "A'"));
                Assert.Contains(">Renamed " + code + "<", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_CODE LIKE '" + code + "%'"); }
        }
    }
}
