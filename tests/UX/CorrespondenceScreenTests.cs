using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The correspondence screens (csp/) walked as a user: from the menus' URLs, records made through the screens.
    public class CorrespondenceScreenTests
    {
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

        // A template saved on the Detail tab with apostrophes in its title, remarks and uploaded file is stored as typed.
        [Fact]
        public void ReportTemplate_ApostrophesInTitleRemarksAndFile_StoredAsTyped()
        {
            string key = NewKey();
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (3601, 'UX36G', 'UX36 letters')");
            try
            {
                Site site = Open("csp/ReportTemplate.aspx?M=4&S=0");
                site.PostBack(P + "ddlReportGroup", P + "ddlReportGroup", "3601");
                site.ClickTab("Detail");
                site.PostFile(P + "btnSaveTemplate", P + "txtFileUpload", key + ".htm", "<p>Don't</p>",
                    P + "txtCode", key, P + "txtTitle", "Director's letter", P + "txtRemarks", "Candidate's copy");
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Equal("Director's letter|Candidate's copy|<p>Don't</p>",
                    Scalar("SELECT CONCAT(Tmplt_Title, '|', Tmplt_Remarks, '|', Tmplt_Document) FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + key + "'"));
            }
            finally { Site.Exec("DELETE FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + key + "'"); }
        }
    }
}
