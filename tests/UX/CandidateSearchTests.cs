using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The recruitment candidate search: its apply-date list offers the periods its markup lists.
    public class CandidateSearchTests
    {
        // The apply-date list offers its periods; a search for today's applicants lists a candidate who applied today,
        // one for yesterday's does not.
        [Fact]
        public void ManageCandidate_ApplyDateListed_SearchByPeriod()
        {
            string id = "M" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CND_IS_HISTORY, CPY_ID) VALUES ('" + id + "', 'Zara', '" + id + "', NOW(), 3, 0, 1)");
            try
            {
                Site site = Site.SignedIn();
                site.Get("rec/DashBoard.aspx?M=1&S=0");
                site.Get("rec/ManageCandidate.aspx?refresh=0&M=1&S=2&sys=" + Regex.Match(site.Html, "sys=([0-9a-zA-Z]+)").Groups[1].Value);
                string list = Regex.Match(site.Html, "<select[^>]*name=\"" + Regex.Escape(P + "ddlApplyDate") + "\".*?</select>", RegexOptions.Singleline).Value;
                foreach (string period in new[] { "Today", "Yesterday", "This Week", "Last Week", "This Month", "Last Month", "Date Range" })
                    Assert.Contains("value=\"" + period + "\"", list);
                site.PostBack(P + "ddlApplyDate", P + "ddlApplyDate", "Today");
                site.PostBack(P + "btnSearch");
                Assert.Contains(id, site.Html);
                site.PostBack(P + "ddlApplyDate", P + "ddlApplyDate", "Yesterday");
                site.PostBack(P + "btnSearch");
                Assert.DoesNotContain(id, site.Html);
            }
            finally { Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'"); }
        }

        // A candidate of the request entered with his CV, listed by the candidate search: his row's Download CV (the command
        // Download, which the local grid lacked) gives his CV.
        [Fact]
        public void CandidateSearch_CandidatesCvDownloaded()
        {
            string k = "U50S" + DateTime.Now.Ticks % 100000000, token;
            Fixtures.JobRequestWithCandidates();
            Site site = Site.SignedIn(out token);
            try
            {
                CandidateScreenTests.CandidateWithCv(site, token, k, P + "ddlJobRequest", "91501");
                site.Get("CandidateSearch.aspx?M=1&S=2", token);
                site.PostBack(P + "btnSearch", P + "Basic_jobRequest", "UX15REF", P + "Source", "rdbLocal");
                site.PostBack(Regex.Match(site.Html, @"(?<=C" + k + "  " + k + @"</td>.*?)ctl00\$ContentPlaceHolder1\$gvCandidateLocal\$[\w$]+(?=&#39;,&#39;&#39;\)"">Download CV<)", RegexOptions.Singleline).Value);
                Assert.StartsWith("%PDF-1.4 CV", site.Html);
            }
            finally { CandidateScreenTests.RemoveCandidateWithCv(k); }
        }

        // Rating on the candidate search lists the ratings (its list had none, so Rating only said "Please select rating."): the two
        // candidates of the request ticked are both given the rating chosen, stored as its id (its title was stored, as 0).
        [Fact]
        public void CandidateSearch_TickedCandidatesRated()
        {
            Fixtures.JobRequestWithCandidates();
            Site site = Site.Open("CandidateSearch.aspx?M=1&S=2");
            site.PostBack(P + "btnSearch", P + "Basic_jobRequest", "UX15REF");
            List<string> form = new List<string> { P + "rdcRating", Option(site, P + "rdcRating", "Very good") };
            foreach (Match m in Regex.Matches(site.Html, @"name=""([^""]+\$chkStatus)""")) form.AddRange(new[] { m.Groups[1].Value, "on" });
            site.PostBack(P + "btnRating", form.ToArray());
            Assert.Equal("Rating is applied successfully", Message(site));
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM RECT_CANDIDATE WHERE CND_ID IN ('UX15C1', 'UX15C2') AND CND_RATING = 4").ToString());
        }

        // The advanced search, switched to by its link (whose script, ShowSearch, sets lblhidden to the value the link passes and shows
        // its criteria; no link had words or script, so only the basic search ran): a request's candidates searched by name list that
        // candidate alone, where the basic search of the request lists both.
        [Fact]
        public void CandidateSearch_AdvancedSearchByName()
        {
            Fixtures.JobRequestWithCandidates();
            Site site = Site.Open("CandidateSearch.aspx?M=1&S=2");
            site.PostBack(P + "btnSearch", P + "Basic_jobRequest", "UX15REF");
            Assert.Contains("Omar", site.Html);
            string advanced = Regex.Match(WebUtility.HtmlDecode(site.Html), @"<a id=""ctl00_ContentPlaceHolder1_aa""[^>]* onclick=""return ShowSearch\('(\d)'\);""[^>]*>Advanced search</a>").Groups[1].Value;
            Assert.Contains("document.getElementById(p + 'lblhidden').value = v;", site.Html);
            site.PostBack(P + "btnSearch", P + "lblhidden", advanced, P + "rdc_JobRequest", "UX15REF", P + "txtCanName", "Hina");
            Assert.Contains("Hina", site.Html);
            Assert.DoesNotContain("Omar", site.Html);
        }

        // An online application the job portal received for the request, with its CV, listed on the candidate search: its
        // Download CV (the command DownloadCV, which the online grid lacked) gives the CV.
        [Fact]
        public void CandidateSearch_OnlineApplicationsCvDownloaded()
        {
            string id = Site.NewKey();
            Fixtures.JobRequestWithCandidates();
            Site.Exec("INSERT INTO JP_JOBPOST (JobPost_sHCM_Ref, REQ_ID, JobPost_Title, EnteredOn) VALUES ('UX15REF', '91501', 'Data Analyst', NOW())");
            Site.Exec("INSERT INTO JP_JOBAPPRECEIVE (App_ID, JobApp_sID, JobPost_ID, EnteredOn, JobApp_JS_sName, JobApp_JS_sEmailAddress, Resume_bFile) " +
                "SELECT '" + id + "', '" + id + "', MAX(JobPost_ID), NOW(), 'Saba', '" + id + "@example.com', 'CV of Saba' FROM JP_JOBPOST WHERE JobPost_sHCM_Ref = 'UX15REF'");
            try
            {
                Site site = Site.Open("CandidateSearch.aspx?M=1&S=2");
                site.PostBack(P + "rdbOnline", P + "Source", "rdbOnline");
                site.PostBack(P + "btnSearch", P + "Basic_jobRequest", "UX15REF");
                site.PostBack(Regex.Match(site.Html, @"(?<=" + id + @"@example.com</td>.*?)ctl00\$ContentPlaceHolder1\$gvCandidateOnline\$[\w$]+(?=&#39;,&#39;&#39;\)"">Download CV<)", RegexOptions.Singleline).Value);
                Assert.StartsWith("CV of Saba", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM JP_JOBAPPRECEIVE WHERE App_ID = '" + id + "'");
                Site.Exec("DELETE FROM JP_JOBPOST WHERE JobPost_sHCM_Ref = 'UX15REF'");
            }
        }
    }
}
