using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // A set-up master added to while its list has rows: the Detail tab shows the first row with the code box locked,
    // the Add New tab (its script, MainPage.Master's MasterTabSelected) empties and unlocks it.
    public class SetupMasterAddTests
    {
        static Site OpenDepartment(Site site)
        {
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            site.Get("Pers/Department.aspx?M=5&S=0&sys=" + Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value);
            return site;
        }

        // One department listed; Add New, code and title typed, Save: a second department stored, the first unchanged.
        [Fact]
        public void Department_AddNewWhileListed_SecondStored()
        {
            string code = NewKey();
            try
            {
                Site site = OpenDepartment(Site.SignedIn());
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "DPT_CODE", code + "A", P + "DPT_TITLE", "First " + code);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                OpenDepartment(site);
                Assert.Matches("<input[^>]*name=\"" + Regex.Escape(P + "DPT_CODE") + "\"[^>]*disabled", site.Html);
                Assert.Throws<InvalidOperationException>(() => site.PostBack(P + "SaveChanges", P + "DPT_CODE", code + "B"));
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "DPT_CODE", code + "B", P + "DPT_TITLE", "Second " + code);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Second " + code, Scalar("SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_CODE = '" + code + "B'"));
                Assert.Equal("First " + code, Scalar("SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_CODE = '" + code + "A'"));
                Assert.Contains(">Second " + code + "<", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_DEPARTMENT WHERE DPT_CODE LIKE '" + code + "%'"); }
        }
    }
}
