using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Navigation from the start: signed in behind the licence, each module link of the main page opens, each
    // module's left menu lists its screens in words and each of them opens, and Sign out returns to sign-in, as a
    // page opened with no session does (the code writes both Login/ and login/, pers/ and Pers/).
    public class NavigationTests
    {
        // Screens the menus link that these sources do not hold (the README lists them): they stay 404.
        static readonly string[] Absent = { "/Pers/Section.aspx", "/Pers/Designation.aspx", "/Pers/Ethnicity.aspx",
            "/jp/jobSelection.aspx", "/jp/ParameterForm_JobPosition.aspx", "/jp/JdHierarchy.aspx", "/jp/JdDetail.aspx",
            "/rec/ParameterForm_JoiningReport.aspx", "/Ess/DocumentCategory.aspx", "/Ess/DocumentAssignRights.aspx",
            "/Ess/Announcement.aspx", "/Ess/AnnouncementListing.aspx", "/Ess/ParameterForm_EarningDeduction.aspx",
            "/pem/DefineTargets.aspx", "/pem/AssessmentSchedule.aspx", "/pem/ParameterForm_EvalutionSummery.aspx",
            "/Atten/AttendanceSchedule.aspx" };

        static string Path(string href) { return WebUtility.HtmlDecode(href).Split('?')[0]; }

        // The page's error, if it shows the server's error page (404, 500) instead of the screen.
        static string Error(Site site)
        {
            Match m = Regex.Match(site.Html, "<title>\\s*(Error \\d+)");
            return m.Success ? m.Groups[1].Value + " at " + site.Url.PathAndQuery : null;
        }

        [Fact]
        public void EachModuleMenuListsItsScreensAndEachOpens_SignOutReturnsToSignIn()
        {
            // Signed in as an employee hired on the program's own screens (his self-service shows his employment).
            string k = SelfServiceScreenTests.Key("U29N");
            Site site = SelfServiceScreenTests.Hired(k);
            var modules = Regex.Matches(site.Html, "<div id=\"mnu\\w+\"><a id=\"\\w+\"[^>]*href=\"([^\"]+)\">([^<]+)</a>")
                .Cast<Match>().ToDictionary(m => m.Groups[2].Value, m => WebUtility.HtmlDecode(m.Groups[1].Value));
            Assert.Equal(new[] { "Attendance", "Correspondence", "Disciplinary", "Feedback", "Job Profile", "Performance", "Personnel",
                "Recruitment", "Reimbursement", "Self Service", "Training", "Workflow" }, modules.Keys.OrderBy(k => k));

            var failures = new List<string>();
            var opened = new HashSet<string>();
            foreach (var module in modules)
            {
                site.Get(module.Value.TrimStart('/'));
                Assert.Null(Error(site));
                if (module.Key == "Feedback") continue; // the feedback form opens on its own, with no module menu
                var groups = Regex.Matches(site.Html, "<a id=\"\\w*GroupLink\\d\"[^>]*href=\"([^\"]+)\"").Cast<Match>()
                    .Select(m => new System.Uri(site.Url, WebUtility.HtmlDecode(m.Groups[1].Value)).PathAndQuery).ToList();
                var screens = new Dictionary<string, string>();
                foreach (string group in groups.DefaultIfEmpty(module.Value))
                {
                    site.Get(group.TrimStart('/'));
                    Assert.Null(Error(site));
                    foreach (Match m in Regex.Matches(site.Html, "<li id=\"\\w*liChildLink\\d+\">.*?<a [^>]*href=\"([^\"]+)\"[^>]*>([^<]*)</a>"))
                    {
                        string text = WebUtility.HtmlDecode(m.Groups[2].Value);
                        Assert.Matches("[A-Za-z]{2}", text);
                        Assert.DoesNotMatch("ChildLink", text);
                        screens[new System.Uri(site.Url, WebUtility.HtmlDecode(m.Groups[1].Value)).PathAndQuery] = text;
                    }
                }
                Assert.True(screens.Count > 0, module.Key + " lists no screens");
                foreach (var screen in screens)
                {
                    string path = Path(screen.Key);
                    if (Absent.Contains(path) || !opened.Add(path)) continue;
                    site.Get(screen.Key.TrimStart('/'));
                    if (Error(site) != null) failures.Add(module.Key + " / " + screen.Value + ": " + Error(site));
                }
            }

            site.Get("Home/MainIndex.aspx");
            site.PostBack("lnkSignOut");
            Assert.EndsWith("/login/Login.aspx", site.Url.AbsolutePath);
            Assert.Contains("txtPassword", site.Html);
            Site stranger = new Site();
            stranger.Get(modules["Personnel"].TrimStart('/'));
            Assert.EndsWith("/login/Login.aspx", stranger.Url.AbsolutePath);
            SelfServiceScreenTests.Remove(k);
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
