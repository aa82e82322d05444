using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // A set-up master edited as a user does it: a row chosen in the grid, shown on the Detail tab, saved.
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

        // A contract type clicked in the grid of Recruitment's set-up (no row could be clicked: the grid had no row select)
        // shows on the Detail tab; its title changed and saved.
        [Fact]
        public void ContractType_RowClicked_EditedTitleSaved()
        {
            string code = NewKey();
            try
            {
                Site site = Open("rec/ContractType.aspx?M=1&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "CNT_TYPE_CODE", code, P + "CNT_TYPE_TITLE", "Fixed " + code);
                Assert.Equal("Record saved Successfully.", Message(site));
                site.ClickRow(code);
                site.ClickTab("Detail");
                Assert.Equal("Fixed " + code, Box(site, "CNT_TYPE_TITLE"));
                site.PostBack(P + "SaveChanges", P + "CNT_TYPE_TITLE", "Seasonal " + code);
                Assert.Equal("Record saved Successfully.", Message(site));
                Assert.Equal("Seasonal " + code, Scalar("SELECT CNT_TYPE_TITLE FROM SETUP_CONTRACTTYPE WHERE CNT_TYPE_CODE = '" + code + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_CONTRACTTYPE WHERE CNT_TYPE_CODE = '" + code + "'"); }
        }

        // A language clicked in Personnel's set-up and deleted is gone (the dependency check asked the employees for a column
        // they lacked, and the row stayed).
        [Fact]
        public void Language_RowClicked_Deleted()
        {
            string code = NewKey();
            try
            {
                Site site = Open("Pers/Language.aspx?M=5&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "LANGUAGE_CODE", code, P + "LANGUAGE_TITLE", "Urdu " + code);
                site.ClickRow(code);
                site.ClickTab("Detail");
                site.PostBack(P + "Delete");
                Assert.DoesNotContain("Unknown column", site.Html);
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_LANGUAGE WHERE LANGUAGE_CODE = '" + code + "'")));
                Assert.DoesNotContain(">Urdu " + code + "<", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_LANGUAGE WHERE LANGUAGE_CODE = '" + code + "'"); }
        }

        // A location added under a code prefix ("LC", set on the installation parameters), opened again and its row clicked,
        // shows its code without the prefix on the Detail tab (the page failed: its grid had no ACTUALCODE column), and keeps
        // it when its title is changed and saved.
        [Fact]
        public void Location_PrefixedCode_ShownAndKeptOnEdit()
        {
            string code = NewKey();
            Site.Exec("INSERT INTO SETUP_INSTALLATIONPARAMETER (ID, TABLENAME, PREFIX, LENGTH, AUTOTAG) VALUES ('" + code + "', 'SETUP_LOCATION', 'LC', 12, 0)");
            try
            {
                Site site = Open("Pers/Location.aspx?M=5&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "LOC_CODE", code, P + "LOC_TITLE", "A " + code, P + "LOC_ADDRESS", "Street " + code);
                Assert.Equal("Record saved Successfully.", Message(site));
                site = Open("Pers/Location.aspx?M=5&S=0", site);
                site.ClickRow("LC" + code);
                Assert.Equal(code, Box(site, "LOC_CODE"));
                site.PostBack(P + "SaveChanges", P + "LOC_TITLE", "A renamed " + code);
                Assert.Equal("Record saved Successfully.", Message(site));
                Assert.Equal("LC" + code, Scalar("SELECT LOC_CODE FROM SETUP_LOCATION WHERE LOC_TITLE = 'A renamed " + code + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_LOCATION WHERE LOC_CODE LIKE '%" + code + "'");
            }
        }
    }
}
