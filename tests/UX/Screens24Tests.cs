using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The job profile, recruitment and correspondence screens (jp/, rec/, csp/) of issue 24.</summary>
    public class Screens24Tests
    {
        const string Content = "ctl00$ContentPlaceHolder1$";

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        static Site SignedIn(out string token)
        {
            Site site = Site.SignedIn();
            site.Get("rec/DashBoard.aspx?M=1&S=0");
            token = System.Text.RegularExpressions.Regex.Match(site.Html, "sys=([0-9a-zA-Z]+)").Groups[1].Value;
            return site;
        }

        static string Open(Site site, string path, string token)
        {
            string html = site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            Assert.True(!html.Contains("Server Error") && !html.Contains("Exception") && !html.Contains("<title>Error") && !site.Url.AbsolutePath.EndsWith("login.aspx"),
                path + "\n" + html.Substring(Math.Max(0, Math.Max(html.IndexOf("Exception"), html.IndexOf("Server Error")) - 300), Math.Min(3000, html.Length - Math.Max(0, Math.Max(html.IndexOf("Exception"), html.IndexOf("Server Error")) - 300))));
            return html;
        }

        [Theory]
        [InlineData("jp/BudgetedPositions.aspx?M=0&S=0")]
        [InlineData("jp/BudgetedPositionsDesignation.aspx?M=0&S=0")]
        [InlineData("jp/JDListing.aspx?ClickTag=0&M=0&S=1")]
        [InlineData("jp/NewJD.aspx?M=0&S=1&id=0")]
        [InlineData("jp/OrgChart.aspx?M=0&S=2&Report=DEPT")]
        [InlineData("jp/JdListingDetail.aspx?M=0&S=1")]
        [InlineData("jp/JobsListing.aspx?M=0&S=1")]
        [InlineData("rec/GenerateDocuments.aspx?M=1&S=0&id=1")]
        [InlineData("rec/Letter.aspx?M=1&S=0")]
        [InlineData("rec/ScheduledInterviews.aspx")]
        [InlineData("csp/EmployeeClearance.aspx?M=4&S=0")]
        [InlineData("csp/ExitInterview.aspx?M=4&S=0")]
        [InlineData("csp/Letters.aspx?M=4&S=0")]
        [InlineData("csp/ReportGroup.aspx?M=4&S=0")]
        [InlineData("csp/ReportTemplate.aspx?M=4&S=0")]
        [InlineData("csp/mailbox.aspx?M=4&S=0")]
        [InlineData("csp/AddDocument.aspx?ClickTag=1&M=4&S=0")]
        [InlineData("csp/Attributes.aspx?id=1")]
        [InlineData("csp/Bookmark.aspx?id=1&M=4&S=0")]
        [InlineData("csp/ExitInterviewForm.aspx?cid=1")]
        [InlineData("csp/GenerateDocument.aspx?id=1&M=4&S=0")]
        [InlineData("csp/PrintDocument.aspx?id=1&M=4&S=0")]
        public void ScreenOpens(string path)
        {
            string token;
            Site site = SignedIn(out token);
            Open(site, path, token);
        }

        /// <summary>A report group added on the detail tab is stored and listed.</summary>
        [Fact]
        public void ReportGroupAdded()
        {
            string token, title = "UX24 group " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = SignedIn(out token);
            Open(site, "csp/ReportGroup.aspx?M=4&S=0", token);
            site.PostBack(Content + "RadTabStrip1", "__EVENTARGUMENT", "1");
            site.PostBack(Content + "SaveChanges", Content + "RptGrp_Code", title.Substring(10), Content + "RptGrp_Title", title, Content + "RptGrp_Description", "letters");
            Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RPT_GROUP WHERE RptGrp_Title = '" + title + "'")));
            Assert.Contains(title, site.Html);
        }

        /// <summary>The pre-employment form a candidate filled on the job portal (its stand-in) shows in the candidate's form; an unknown candidate gets none.</summary>
        [Fact]
        public void PreEmploymentFormFromJobPortal()
        {
            Site.Exec("INSERT IGNORE INTO JP_PREEMPFORM (CAND_ID, AF_PI_EMP_NAME, AF_PI_CNIC_NO) VALUES ('UX24C1', 'Sana Malik', '35202-1234567-1')");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "rec/cn_assesmentform.aspx?cid=UX24C1", token);
            Assert.Contains("value=\"Sana Malik\"", html);
            Assert.Contains("id=\"Panel1\"", html);
            html = Open(site, "rec/cn_assesmentform.aspx?cid=UX24NONE", token);
            Assert.DoesNotContain("id=\"Panel1\"", html);
            Assert.Contains("id=\"Panel2\"", html);
        }

        /// <summary>The letters screen lists the templates of the report group chosen, each with its generate and print links.</summary>
        [Fact]
        public void LettersListTemplatesOfGroup()
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Tmplt_Active) VALUES (24001, 'UX24T', 'UX24 warning letter', 24001, 1)");
            string token;
            Site site = SignedIn(out token);
            string html = Open(site, "csp/Letters.aspx?M=4&S=0&id=24001", token);
            Assert.Contains("UX24 warning letter", html);
            Assert.Contains("GenerateDocument.aspx?id=24001&amp;rg=24001", html);
        }
    }
}
