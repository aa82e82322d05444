using System;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The correspondence screens (csp/, issue 35) walked as a user: from the menus' URLs, records made through the screens.
    public class CorrespondenceScreenTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        static string NewKey() { return "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(); }

        /// <summary>A signed-in session at the screen, with the user's token as the menus give it.</summary>
        static Site Open(string path)
        {
            Site site = Site.SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            string token = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            return site;
        }

        // A report group added on the Add New tab is listed by the grid; its row clicked, its title edited is stored.
        [Fact]
        public void ReportGroup_AddedGroupListed_RowClickedEdited()
        {
            string key = NewKey();
            try
            {
                Site site = Open("csp/ReportGroup.aspx?M=4&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "RptGrp_Code", key, P + "RptGrp_Title", "Letters " + key, P + "RptGrp_Description", "Desc");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Contains("<td>" + key + "</td><td>Letters " + key + "</td><td>Desc</td>", site.Html);
                site.ClickRow(key);
                Assert.Contains("value=\"" + Scalar("SELECT RptGrp_Id FROM RPT_GROUP WHERE RptGrp_Code = '" + key + "'") + "\" name=\"" + P + "ID\"", site.Html);
                site.PostBack(P + "SaveChanges", P + "RptGrp_Title", "Edited " + key);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Edited " + key, Scalar("SELECT RptGrp_Title FROM RPT_GROUP WHERE RptGrp_Code = '" + key + "'"));
            }
            finally { Site.Exec("DELETE FROM RPT_GROUP WHERE RptGrp_Code = '" + key + "'"); }
        }

        // A template's Bookmarks link in the template list opens its bookmark editor with the template's title.
        [Fact]
        public void ReportTemplate_BookmarksLinkOpensTheTemplatesEditor()
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (3501, 'UX35G', 'UX35 letters')");
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (3510, 'UX35BM', 'UX35 bookmark letter', 3501, 1, 1, '<p>Dear</p>')");
            Site site = Open("csp/ReportTemplate.aspx?M=4&S=0");
            site.PostBack(P + "ddlReportGroup", P + "ddlReportGroup", "3501");
            string link = WebUtility.HtmlDecode(Regex.Match(site.Html, "&quot;(Bookmark\\.aspx\\?id=3510[^&]*(&amp;[^&]*)*)&quot;,false").Groups[1].Value);
            Assert.StartsWith("Bookmark.aspx?id=3510&rg=3501", link);
            site.Get("csp/" + link);
            Assert.Contains("value=\"UX35 bookmark letter\"", site.Html);
            Assert.DoesNotContain("Exception", site.Html);
        }
    }
}
