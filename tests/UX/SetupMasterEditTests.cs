using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // A set-up master edited as a user does it (issue 30): a row chosen in the grid, shown on the Detail tab, saved.
    public class SetupMasterEditTests
    {
        // Two departments added; the second chosen in the grid shows on the Detail tab, its title changed and saved:
        // stored and listed with the new title, the first unchanged.
        [Fact]
        public void Department_SecondRowSelected_EditedTitleSaved()
        {
            string code = NewKey();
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
