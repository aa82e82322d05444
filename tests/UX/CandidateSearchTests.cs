using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The recruitment candidate search (issue 30): its apply-date list offers the periods its markup lists.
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
    }
}
