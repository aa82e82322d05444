/*
 * Exercises the recruitment pages through a Site session. Tests seed rows with Site.Exec, sign in,
 * open a page, post back controls by their rendered names, and then check both the page text and
 * the stored rows read with Scalar. Shared helpers seed a fixed assessor and evaluation form,
 * enter a candidate with a PDF CV through a hand-built multipart post, and remove that candidate
 * again. Keys come from the clock or a GUID so reruns do not collide. Most tests delete what they
 * created in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The recruitment screens of candidates: history, search and status, scheduling and assessment, interviews, third-party and new candidates.</summary>
    public class CandidateScreenTests
    {
            /// <summary>An assessor employee (placed, of the signed-in access group) and a finalized evaluation form with one question rated up to 5.</summary>
        static void AssessorAndForm()
        {
            // Each row is deleted before it is inserted, so the helper can run once per test and
            // on reruns without duplicate keys.
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'ASR915'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ASR915'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID) VALUES ('ASR915', 'ASR915', 'Asad', 'Assessor', 'asr915', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('ASR915', '1')");
            Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = 'UX15F'");
            Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = 'UX15F'");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS, CPY_ID) VALUES ('UX15F', 'Panel interview', 1, 1)");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING, CPY_ID) VALUES ('UX15F', 1, 'General', 'Communication', 5, 4, 1)");
            // INSERT IGNORE keeps an existing rating row with this id instead of failing, because
            // other tests seed the same rating.
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('4', 'Very good')");
        }

        /// <summary>
        /// Posts the page of site back multipart with a PDF in fileField (Site.PostFile sends every file as
        /// application/octet-stream, which the CV check refuses); returns the page that comes back.
        /// </summary>
        static string PostPdf(Site site, string target, string fileField, params string[] nameValues)
        {
            // A fresh GUID makes the boundary a string that cannot occur inside any field value or
            // the file body.
            string b = "----u19" + Guid.NewGuid().ToString("N");
            StringBuilder body = new StringBuilder();
            Action<string, string> add = (n, v) => body.Append("--" + b + "\r\nContent-Disposition: form-data; name=\"" + n + "\"\r\n\r\n" + v + "\r\n");
            // Every hidden input of the current page is copied into the body, HTML-decoded, except
            // __EVENTTARGET, which is replaced below. The pattern expects type, then name, then
            // value in that order within the tag.
            foreach (Match m in Regex.Matches(site.Html, "<input type=\"hidden\" name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\""))
                if (m.Groups[1].Value != "__EVENTTARGET") add(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value));
            add("__EVENTTARGET", target);
            // Fields come as name/value pairs. An odd trailing element has no partner and is
            // skipped by the i + 1 bound.
            for (int i = 0; i + 1 < nameValues.Length; i += 2) add(nameValues[i], nameValues[i + 1]);
            // The file part comes last and is followed by the closing boundary. It declares
            // application/pdf and carries the literal body %PDF-1.4 CV, which later tests compare
            // against the downloaded CV.
            body.Append("--" + b + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"cv.pdf\"\r\nContent-Type: application/pdf\r\n\r\n%PDF-1.4 CV\r\n--" + b + "--\r\n");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(site.Url);
            // The private field cookies of Site is read by reflection so this request shares the
            // signed-in session. If that field were renamed, GetField would return null and this
            // line would throw.
            request.CookieContainer = (CookieContainer)typeof(Site).GetField("cookies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(site);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + b;
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
            using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            // Only the response text is returned; site.Html is not touched. Later calls on site
            // therefore still see the page from before this post.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
        }

        /// <summary>
        /// Each entry is control:table:prefix. Splitting on the colon gives the dropdown name, the
        /// lookup table and its column prefix.
        /// </summary>
        static readonly string[] CandidateLookups = { "ddlGender:SYS_SETUP_GENDER:GEN", "ddlMaritalStatus:SYS_SETUP_MARITALSTATUS:MAT", "ddlPerCity:SETUP_CITY:CTY", "ddlCountry:SETUP_COUNTRY:CON" };

        /// <summary>A candidate "C" + k entered on New Candidate with a PDF CV (his gender, marital status, city and country keyed k), and the fields given.</summary>
        internal static void CandidateWithCv(Site site, string token, string k, params string[] fields)
        {
            // The list is flattened name/value pairs, in the same shape PostPdf reads from
            // nameValues.
            List<string> form = new List<string> { P + "txt_FirstName", "C" + k, P + "txt_LastName", k, P + "txt_Email", "cand@example.com", P + "txt_Mobile", "555",
                P + "txt_cnic", "4210", P + "rdp_ExpiryDate$dateInput", "2030-01-01", P + "rdp_CnicIssue$dateInput", "2020-01-01", P + "txt_PlaceBirth", "Town", P + "txt_PresentAddress", "Street" };
            foreach (string[] t in CandidateLookups.Select(l => l.Split(':')))
            {
                // With the prefix GEN, for example, this writes GEN_ID, GEN_CODE and GEN_TITLE.
                // Each lookup gets a row keyed k so that the dropdown offers k and the candidate
                // can later be found by GEN_ID = k.
                Site.Exec("INSERT INTO " + t[1] + " (" + t[2] + "_ID, " + t[2] + "_CODE, " + t[2] + "_TITLE) VALUES ('" + k + "', '" + k + "', 'T" + k + "')");
                form.AddRange(new[] { P + t[0], k });
            }
            // Caller fields are appended after the defaults, so they are posted later than them.
            form.AddRange(fields);
            // The page has to be fetched first, because PostPdf takes its hidden fields from
            // site.Html.
            site.Get("rec/NewCandidate.aspx?M=1&S=2", token);
            Assert.Contains("Candidate Saved Successfully", PostPdf(site, P + "SaveChanges", P + "fuploadResume", form.ToArray()));
        }

        /// <summary>
        /// The candidate is found through GEN_ID = k, the gender row seeded only for him. His
        /// resumes go before the candidate row, and the lookup rows go last.
        /// </summary>
        internal static void RemoveCandidateWithCv(string k)
        {
            Site.Exec("DELETE FROM RECT_CANDIDATERESUMES WHERE CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE GEN_ID = '" + k + "')");
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE GEN_ID = '" + k + "'");
            foreach (string[] t in CandidateLookups.Select(l => l.Split(':'))) Site.Exec("DELETE FROM " + t[1] + " WHERE " + t[2] + "_ID = '" + k + "'");
        }

        /// <summary>The post-back name of the grid gvCandidateLocal's link showing text (of its only row).</summary>
        static string CandidateLink(Site site, string text)
        {
            // The lookahead keeps only the post-back name whose href ends in the encoded quotes
            // and is followed by the link text. The first such link in page order wins, and an
            // empty string comes back if none matches.
            return Regex.Match(site.Html, @"ctl00\$ContentPlaceHolder1\$gvCandidateLocal\$[\w$]+(?=&#39;,&#39;&#39;\)"">" + text + "<)").Value;
        }

        // A candidate entered with his CV, found on Manage Candidate: his row's Download CV (the command Download, which the
        // grid lacked) gives his CV alone, five times from the menu (the page followed the CV on a thread that had caught an
        // exception, as the dashboard's does: Global), and its Edit (lnkEditCND) opens him on New Candidate.
        [Fact]
        public void ManageCandidate_CvDownloadedAndEditOpened()
        {
            string k = "U50M" + DateTime.Now.Ticks % 100000000, token;
            Site site = SignedIn(out token);
            try
            {
                CandidateWithCv(site, token, k);
                // This runs six times: passes 0 to 4 each download the CV (five downloads), and
                // pass 5 only reopens and searches, leaving the grid on the page for Edit.
                for (int i = 0; i <= 5; i++)
                {
                    Opened(site, "rec/ManageCandidate.aspx?refresh=0&M=1&S=2");
                    site.PostBack(P + "ddlApplyDate", P + "ddlApplyDate", "Today");
                    site.PostBack(P + "btnSearch", P + "txtCanName", "C" + k);
                    if (i == 5) break;
                    site.PostBack(CandidateLink(site, "Download CV"), P + "txtCanName", "C" + k);
                    // Equal rather than Contains: the response must be the file bytes alone, with
                    // no page markup around them.
                    Assert.Equal("%PDF-1.4 CV", site.Html);
                }
                string edit = Regex.Match(site.Html, @"name=""(ctl00\$ContentPlaceHolder1\$gvCandidateLocal\$\w+\$lnkEditCND)""").Groups[1].Value;
                // The image button is posted with an empty event target and its .x and .y
                // coordinates, which is how a click on an image input reaches the server.
                site.PostBack("", P + "txtCanName", "C" + k, edit + ".x", "1", edit + ".y", "1");
                Assert.EndsWith("/rec/NewCandidate.aspx", site.Url.AbsolutePath);
                Assert.Equal(k, Box(site, "txt_LastName"));
            }
            finally { RemoveCandidateWithCv(k); }
        }

        // Bulk on Manage Candidate takes the candidates checked in the grid (the check box chkCandidate that it reads was
        // missing, and Bulk failed with "Object reference not set..."): none checked is refused, one checked opens the
        // bulk actions window.
        [Fact]
        public void ManageCandidate_BulkTakesTheCheckedCandidate()
        {
            string k = "U50B" + DateTime.Now.Ticks % 100000000, token;
            Site site = SignedIn(out token);
            try
            {
                CandidateWithCv(site, token, k);
                Opened(site, "rec/ManageCandidate.aspx?refresh=0&M=1&S=2", token);
                site.PostBack(P + "ddlApplyDate", P + "ddlApplyDate", "Today");
                site.PostBack(P + "btnSearch", P + "txtCanName", "C" + k);
                // The row's check box name is captured once, before either Bulk post, and reused
                // for the checked attempt.
                string check = Regex.Match(site.Html, @"name=""(ctl00\$ContentPlaceHolder1\$gvCandidateLocal\$\w+\$chkCandidate)""").Groups[1].Value;
                site.PostBack(P + "btnBulk", P + "txtCanName", "C" + k);
                Assert.Equal("Please select candidate.", Message(site));
                site.PostBack(P + "btnBulk", P + "txtCanName", "C" + k, check, "on");
                // A null message is treated as empty, so both no label and an empty label count as
                // no refusal.
                Assert.Equal("", Message(site) ?? "");
                Assert.Contains("OpenBulkWindow('CandidateActions.aspx?Action=Bulk", site.Html);
            }
            finally { RemoveCandidateWithCv(k); }
        }

        // Candidate Management's search lists a candidate entered with his CV; his row's Download CV (the command Download,
        // which the grid lacked) gives his CV.
        [Fact]
        public void CandidateMangement_CvDownloaded()
        {
            string k = "U50D" + DateTime.Now.Ticks % 100000000, token;
            Site site = SignedIn(out token);
            try
            {
                CandidateWithCv(site, token, k);
                Opened(site, "CandidateMangement.aspx?M=1&S=2", token);
                site.PostBack(P + "btnSearch", P + "ddlApplyDate", "Today", P + "txtCanName", "C" + k);
                site.PostBack(CandidateLink(site, "Download CV"), P + "ddlApplyDate", "Today", P + "txtCanName", "C" + k);
                Assert.StartsWith("%PDF-1.4 CV", site.Html);
            }
            finally { RemoveCandidateWithCv(k); }
        }

        /// <summary>The candidate history search lists the history candidates who applied in the period chosen.</summary>
        [Fact]
        public void CandidateHistoryListsTodaysApplicants()
        {
            // HHmmssff gives eight digits that change every hundredth of a second, so a rerun gets
            // a new id.
            string id = "C" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CND_IS_HISTORY, CPY_ID) VALUES ('" + id + "', 'Zara', '" + id + "', CURDATE(), 3, 1, 1)");
            Site.Exec("INSERT INTO RECT_CANDIDATESTATUSHISTORY (CND_ID, CND_SEQUENCENO, CND_HISCURRENT, CPY_ID) VALUES ('" + id + "', 1, '3', 1)");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "rec/CandidateHistory.aspx?M=1&S=2", token);
            site.PostBack(P + "btnSearch", P + "ddlApplyDate", "Today");
            // The name is rendered as first name, two spaces, last name.
            Assert.Contains("Zara  " + id, site.Html);
            site.PostBack(P + "btnSearch", P + "ddlApplyDate", "Yesterday");
            // The same candidate, applied today, must drop out when the filter is Yesterday.
            Assert.DoesNotContain("Zara  " + id, site.Html);
            Site.Exec("DELETE FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = '" + id + "'");
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'");
        }

        // One history candidate's action opened from the candidate history: his row's Edit (the command EditCND, which the
        // grid lacked) writes the call of OpenSingleChangeWindow, which the page defines (it did not); the actions window
        // it opens is his, and his interview details are saved.
        [Fact]
        public void CandidateHistory_EditOpensTheCandidatesActions()
        {
            string id = "H" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CND_IS_HISTORY, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Rida', '" + id + "', CURDATE(), 3, 1, 0, 1)");
            Site.Exec("INSERT INTO RECT_CANDIDATESTATUSHISTORY (CND_ID, CND_SEQUENCENO, CND_HISCURRENT, CPY_ID) VALUES ('" + id + "', 1, '3', 1)");
            try
            {
                Site site = Open("rec/CandidateHistory.aspx?refresh=0&M=1&S=2");
                site.PostBack(P + "btnSearch", P + "ddlApplyDate", "Today");
                // The pattern takes the Edit link in the cell right after this candidate's name
                // cell. Group 1 is its post-back target.
                site.PostBack(Regex.Match(site.Html, @"Rida  " + id + @"</td><td><a href=""javascript:__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)"">Edit</a>").Groups[1].Value);
                // Both positions must exist and the definition must come first. If the call were
                // missing, called would be -1 and defined < called would fail.
                int defined = site.Html.IndexOf("function OpenSingleChangeWindow(url) { window.open(url, "), called = site.Html.IndexOf("OpenSingleChangeWindow('HistoryCandidateActions.aspx");
                Assert.True(defined >= 0 && defined < called, "OpenSingleChangeWindow is not defined before its call");
                site.Get("rec/" + Regex.Match(site.Html.Substring(called), "'([^']*)'").Groups[1].Value.Replace("\\u0026", "&"));
                // The hidden hCndID input of the opened window must carry this candidate's id.
                Assert.Contains("value=\"" + id + "\"", Regex.Match(site.Html, "<input[^>]*id=\"hCndID\"[^>]*>").Value);
                site.PostBack("btnSave", "chkHistory", "on", "txtReferredBy", "Agency " + id, "rdp_TestDate$dateInput", "2026-12-01", "txtScore", "70",
                    "rdp_InterviewDate$dateInput", "2026-12-05", "txtTechAreaExp", "Payroll", "txtSummary", "Steady");
                Assert.Equal("Change is updated successfully", site.Text("lblMessage"));
                Assert.Equal("Agency " + id, Scalar("SELECT CND_REFERREDBY FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'");
            }
        }

        /// <summary>The candidate search lists the candidates found by name and application state, with the state named.</summary>
        [Theory]
        [InlineData("3", true)]
        [InlineData("4", false)]
        public void CandidatesFoundByNameAndState(string state, bool found)
        {
            string id = "M" + DateTime.Now.ToString("HHmmssff");
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Omar" + id + "', 'Ali', CURDATE(), 3, 0, 1)");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "CandidateMangement.aspx?M=1&S=2", token);
            site.PostBack(P + "btnSearch", P + "ddlApplyDate", "Today", P + "txtCanName", "Omar" + id, P + "ddlApplicationState", state);
            Assert.Equal(found, site.Html.Contains("Omar" + id + "  Ali"));
            if (found) Assert.Contains("Short listed", site.Html);
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'");
        }

        /// <summary>A candidate's interview scheduled with an assessor and a form (then its title edited), and assessed on that schedule: ratings, score and recommendation stored.</summary>
        [Fact]
        public void CandidateScheduledAndAssessed()
        {
            string candidate = "S" + DateTime.Now.ToString("HHmmssff");
            AssessorAndForm();
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CPY_ID) VALUES ('" + candidate + "', 'Nadia', 'Khan', CURDATE(), 3, 1)");
            string token;
            Site site = SignedIn(out token);
            // SCHID=0 opens the schedule window for a new schedule rather than an existing one.
            Opened(site, "rec/AddSchedule.aspx?M=1&S=3&CNDID=" + candidate + "&SCHID=0", token);
            site.PostBack("SaveSchedule", "txtSchTitle", "First interview", "ScheduleOn$dateInput", "2026-12-20 10:30", "Assessor", "ASR915", "ddl_AssesmentForm", "UX15F");
            // Every saved field is part of the lookup, with seconds appended to the time, so a
            // null result means one of them was stored differently.
            object schedule = Scalar("SELECT SCH_ID FROM RECT_SCHEDULING WHERE CND_ID = '" + candidate + "' AND ASR_ID = 'ASR915' AND ASF_ID = 'UX15F' AND SCH_ON = '2026-12-20 10:30:00'");
            Assert.NotNull(schedule);
            // The window is reopened with the schedule id just found. Only the title is posted, so
            // the edit must keep the other stored values.
            Opened(site, "rec/AddSchedule.aspx?M=1&S=3&CNDID=" + candidate + "&SCHID=" + schedule, token);
            Assert.Contains("value=\"First interview\"", site.Html);
            site.PostBack("SaveSchedule", "txtSchTitle", "Second interview");
            Assert.Equal("Second interview", Scalar("SELECT SCH_TITLE FROM RECT_SCHEDULING WHERE SCH_ID = " + schedule));

            Opened(site, "rec/CandidateAssessment.aspx?M=1&S=3&CNDID=" + candidate + "&ASRID=ASR915&ASFID=UX15F&SCHID=" + schedule, token);
            Assert.Equal("Candidate: Nadia", site.Text("lbl_Candidate"));
            // The first question's rating dropdown (repeater item ctl00) posts back to itself with
            // rating 4, and the label then names that rating.
            site.PostBack("rpt_CandidateAssessment$ctl00$dll_AssessRating", "rpt_CandidateAssessment$ctl00$dll_AssessRating", "4");
            Assert.Equal("Rating  :  Very good", site.Text("lbl_Rating"));
            site.PostBack("btn_Save", "btn_Save", "Save", "rdblistRecommendation", "1", "txtOtherComments", "Clear speaker");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            // The per-question rating is stored in RECT_ASSESSMENTCANDIDATE, while the overall
            // rating, recommendation and comments go to RECT_ASMNT_STATUS.
            Assert.Equal(4, Convert.ToInt32(Scalar("SELECT ASC_RATING FROM RECT_ASSESSMENTCANDIDATE WHERE ASF_ID = 'UX15F' AND SCH_ID = " + schedule)));
            Assert.Equal("4 1 Clear speaker", Scalar("SELECT CONCAT(ASM_RATING, ' ', ASM_RECOMMENDATION, ' ', ASM_OTHERCOMMENTS) FROM RECT_ASMNT_STATUS WHERE SCH_ID = " + schedule));
            Site.Exec("DELETE FROM RECT_ASMNT_STATUS WHERE SCH_ID = " + schedule);
            Site.Exec("DELETE FROM RECT_ASSESSMENTCANDIDATE WHERE SCH_ID = " + schedule);
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE CND_ID = '" + candidate + "'");
            Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + candidate + "'");
        }

        [Fact]
        public void AssessmentRefusedWithoutRecommendation()
        {
            AssessorAndForm();
            // The fixed schedule id is cleared first, and INSERT IGNORE leaves an existing UX15C
            // candidate in place, so the test can rerun.
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE SCH_ID = 91515");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CPY_ID) VALUES ('UX15C', 'Rami', CURDATE(), 3, 1)");
            Site.Exec("INSERT INTO RECT_SCHEDULING (SCH_ID, CND_ID, SCH_ON, ASR_ID, ASF_ID, SCH_TITLE) VALUES (91515, 'UX15C', '2026-12-20 10:30', 'ASR915', 'UX15F', 'Interview')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "rec/CandidateAssessment.aspx?M=1&S=3&CNDID=UX15C&ASRID=ASR915&ASFID=UX15F&SCHID=91515", token);
            site.PostBack("rpt_CandidateAssessment$ctl00$dll_AssessRating", "rpt_CandidateAssessment$ctl00$dll_AssessRating", "4");
            site.PostBack("btn_Save", "btn_Save", "Save");
            Assert.Equal("Please Select Recommendation", site.Text("lblMessage"));
            // A refused save must write no status row for the schedule.
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_ASMNT_STATUS WHERE SCH_ID = 91515")));
            Site.Exec("DELETE FROM RECT_ASSESSMENTCANDIDATE WHERE SCH_ID = 91515");
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE SCH_ID = 91515");
        }

        /// <summary>A total of 100 (twenty questions rated Excellent) is stored whole with its average (its last two digits were read: 0).</summary>
        [Fact]
        public void AssessmentScoreOfAHundredStored()
        {
            AssessorAndForm();
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('5', 'Excellent')");
            Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = 'UX58F'");
            Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = 'UX58F'");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS, CPY_ID) VALUES ('UX58F', 'Long interview', 1, 1)");
            // Twenty questions numbered 1 to 20 are inserted in a single multi-row INSERT, each
            // rated up to 5.
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_RATINGUPTO, ASF_REQRATING, CPY_ID) VALUES " +
                string.Join(", ", Enumerable.Range(1, 20).Select(i => "('UX58F', " + i + ", 'General', 'Question " + i + "', 5, 4, 1)")));
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE SCH_ID = 91558");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_APPLIEDON, CND_APPLICATIONSTATE, CPY_ID) VALUES ('UX15C', 'Rami', CURDATE(), 3, 1)");
            Site.Exec("INSERT INTO RECT_SCHEDULING (SCH_ID, CND_ID, SCH_ON, ASR_ID, ASF_ID, SCH_TITLE) VALUES (91558, 'UX15C', '2026-12-20 10:30', 'ASR915', 'UX58F', 'Interview')");
            try
            {
                string token;
                Site site = SignedIn(out token);
                Opened(site, "rec/CandidateAssessment.aspx?M=1&S=3&CNDID=UX15C&ASRID=ASR915&ASFID=UX58F&SCHID=91558", token);
                // The event target is the first dropdown, and all twenty are posted with 5. The
                // format "00" gives repeater names ctl00 to ctl19.
                site.PostBack("rpt_CandidateAssessment$ctl00$dll_AssessRating", Enumerable.Range(0, 20).SelectMany(i => new[] { "rpt_CandidateAssessment$ctl" + i.ToString("00") + "$dll_AssessRating", "5" }).ToArray());
                site.PostBack("btn_Save", "btn_Save", "Save", "rdblistRecommendation", "1");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // Twenty ratings of 5 sum to 20 × 5 = 100, and their average is 5, so the row must
                // read 5 100.
                Assert.Equal("5 100", Scalar("SELECT CONCAT(ASM_RATING, ' ', ASM_SORE) FROM RECT_ASMNT_STATUS WHERE SCH_ID = 91558"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_ASMNT_STATUS WHERE SCH_ID = 91558");
                Site.Exec("DELETE FROM RECT_ASSESSMENTCANDIDATE WHERE SCH_ID = 91558");
                Site.Exec("DELETE FROM RECT_SCHEDULING WHERE SCH_ID = 91558");
                Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = 'UX58F'");
                Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = 'UX58F'");
            }
        }

        /// <summary>The candidate search lists the candidates of the job request chosen; the status applied to the one checked is stored with its history and shown.</summary>
        [Fact]
        public void CandidateSearchAppliesAStatusToTheChecked()
        {
            // The job request UX15REF and the candidates UX15C1 and UX15C2 checked below are
            // expected from this fixture.
            JobRequestWithCandidates();
            string token;
            Site site = SignedIn(out token);
            Opened(site, "CandidateSearch.aspx?M=1&S=2", token);
            site.PostBack(P + "btnSearch", P + "btnSearch", "Search", P + "Basic_jobRequest", "UX15REF", P + "Source", "rdbLocal");
            Assert.Contains("<td>Omar  Farooq</td><td>Data Analyst</td><td>Rejected</td>", site.Html);
            // The row's control id is taken from the check box that sits just before an empty cell
            // and the second candidate's name. Status is then applied to that row only.
            string row = System.Text.RegularExpressions.Regex.Match(site.Html, @"gvCandidateLocal\$(ctl\d+)\$chkStatus"" /></td><td></td><td>Hina  Raza").Groups[1].Value;
            site.PostBack(P + "btnApply", P + "btnApply", "Apply", P + "Basic_jobRequest", "UX15REF", P + "Source", "rdbLocal", P + "rdc_ApplicationStatus", "3", P + "gvCandidateLocal$" + row + "$chkStatus", "on");
            Assert.Equal("Status is applied successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Contains("<td>Hina  Raza</td><td>Data Analyst</td><td>Short listed</td>", site.Html);
            // The checked candidate moves to 3, and the unchecked one keeps 4.
            Assert.Equal("3 4", Scalar("SELECT CONCAT(a.CND_APPLICATIONSTATE, ' ', b.CND_APPLICATIONSTATE) FROM RECT_CANDIDATE a, RECT_CANDIDATE b WHERE a.CND_ID = 'UX15C1' AND b.CND_ID = 'UX15C2'"));
            // One history row records the previous state 5, the new state 3 and the signed-in test
            // user as the one who changed it.
            Assert.Equal("5 3 uxtester", Scalar("SELECT CONCAT(CND_HISPREVOIUS, ' ', CND_HISCURRENT, ' ', CND_HISCHANGEDBY) FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = 'UX15C1'"));
        }

        /// <summary>
        /// There are three refusals: a search with request 000, an apply with no row checked, and
        /// an apply with status 0 and a row checked. None of them may write history.
        /// </summary>
        [Theory]
        [InlineData("btnSearch", "000", "0", false, "Please select a job request")]
        [InlineData("btnApply", "UX15REF", "3", false, "Please select candidate.")]
        [InlineData("btnApply", "UX15REF", "0", true, "Please select status.")]
        public void CandidateSearchRefusedWithout(string button, string request, string status, bool check, string message)
        {
            JobRequestWithCandidates();
            string token;
            Site site = SignedIn(out token);
            Opened(site, "CandidateSearch.aspx?M=1&S=2", token);
            site.PostBack(P + "btnSearch", P + "btnSearch", "Search", P + "Basic_jobRequest", "UX15REF", P + "Source", "rdbLocal");
            // An unchecked box is posted as an empty value for row ctl02 instead of being left
            // out.
            site.PostBack(P + button, P + button, "x", P + "Basic_jobRequest", request, P + "Source", "rdbLocal", P + "rdc_ApplicationStatus", status, P + "gvCandidateLocal$ctl02$chkStatus", check ? "on" : "");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID IN ('UX15C1', 'UX15C2')")));
        }

        /// <summary>
        /// Each listed page is opened as the signed-in user and must show no message in either
        /// label.
        /// </summary>
        [Theory]
        [InlineData("rec/HiringRequest.aspx?M=1&S=1")]
        [InlineData("rec/HistoryCandidateActions.aspx?Action=Bulk&CndId=0&AppStatus=0&ReqId=0&Rating=0&Name=0")]
        [InlineData("Home/HomeIndex.aspx")]
        [InlineData("tnd/HRFeedBack.aspx?M=3&S=4")]
        [InlineData("Pers/HRMS_AUDIT.aspx?M=5&S=4")]
        [InlineData("rec/ImportPageCandidate1.aspx?M=1&S=2")]
        [InlineData("Atten/index.aspx?M=8&S=0")]
        [InlineData("InstallationParameter.aspx")]
        [InlineData("tnd/Institute.aspx?M=3&S=0")]
        [InlineData("InteractionLevalOnStage.aspx")]
        [InlineData("Ess/InternalPhoneDirectory.aspx?M=7&S=1")]
        [InlineData("rec/JobOffer.aspx?M=1&S=4")]
        [InlineData("rec/JobOfferWithOutMenu.aspx?CNDID=918")]
        [InlineData("jp/index.aspx?M=0&S=0")]
        [InlineData("Pers/LeaveGroup.aspx?M=5&S=0")]
        [InlineData("Pers/ListPendingCandidates.aspx?M=5&S=1")]
        [InlineData("Pers/Location.aspx?M=5&S=0")]
        [InlineData("rec/ManageCandidate.aspx?refresh=0&M=1&S=2")]
        [InlineData("Atten/ManualAttendance.aspx?M=8&S=2")]
        [InlineData("rec/ManualDownloadCandidate.aspx?M=1&S=2")]
        [InlineData("ManualTimeSheet.aspx")]
        [InlineData("Pers/MaritalStatus.aspx?M=5&S=0")]
        [InlineData("Member.aspx?M=5&S=0")]
        [InlineData("ManualTimeSheet_Req_Action.aspx?ReqID=0&EmpActID=0")]
        [InlineData("Ess/ImplementTemplate.aspx?M=7&S=0")]
        public void Opens(string path)
        {
            // The candidate the job offer pop-up opens on, with the published request he applied to.
            Site.Exec("INSERT IGNORE INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, LOC_ID, REQ_STATUS, REQ_DATE, REQ_CLOSURE, REQ_EXP_JOINING) VALUES (918, 918, '0', '0', 7, '2026-12-01', '2027-12-31', '2026-12-31')");
            // INSERT IGNORE lets each theory case reuse request 918 and candidate 918 without
            // duplicate-key failures.
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_EMAIL) VALUES (918, 918, 'UX Candidate', 'uxcand@example.com')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, path, token);
            // The content-placeholder label is tried first, then the bare one. Null from both
            // counts as an empty message.
            Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblMessage") ?? site.Text("lblMessage") ?? "");
        }

        [Theory]
        [InlineData("Agency 918", "Change is updated successfully")]
        [InlineData("", "Please Enter for Referred By")]
        public void CandidateInterviewHistoryRecordedWithItsReferrer(string referredBy, string message)
        {
            Site.Exec("INSERT IGNORE INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, LOC_ID, REQ_STATUS, REQ_DATE, REQ_CLOSURE, REQ_EXP_JOINING) VALUES (918, 918, '0', '0', 7, '2026-12-01', '2027-12-31', '2026-12-31')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_EMAIL) VALUES (918, 918, 'UX Candidate', 'uxcand@example.com')");
            // The referrer is cleared before each case, so the empty case can prove that nothing
            // was written.
            Site.Exec("UPDATE RECT_CANDIDATE SET CND_REFERREDBY = NULL WHERE CND_ID = 918");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "rec/HistoryCandidateActions.aspx?Action=SingleOperation&CndId=918&AppStatus=0&ReqId=918&Rating=0&Jd=918&Name=UX", token);
            site.PostBack("btnSave", "chkHistory", "on", "txtReferredBy", referredBy, "rdp_TestDate$dateInput", "2026-12-01", "txtScore", "77",
                "rdp_InterviewDate$dateInput", "2026-12-05", "txtTechAreaExp", "Payroll", "txtSummary", "Strong");
            Assert.Equal(message, site.Text("lblMessage"));
            // On refusal the column must still be NULL, which Scalar returns as DBNull.Value.
            Assert.Equal(referredBy == "" ? (object)DBNull.Value : referredBy, Scalar("SELECT CND_REFERREDBY FROM RECT_CANDIDATE WHERE CND_ID = 918"));
        }

        // A candidate's job changed to a published request from his actions window; saved again with Change job checked and
        // the request unselected, the change is refused and his job stays (the request chosen before was kept and his job
        // set to request 0).
        [Fact]
        public void CandidateJobChanged_SavedAgainWithoutRequest_Refused()
        {
            string id = "J" + DateTime.Now.ToString("HHmmssff");
            JobRequestWithCandidates();
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, CND_NAME, CND_LASTNAME, CND_APPLIEDON, CND_APPLICATIONSTATE, REQ_ID, CPY_ID) VALUES ('" + id + "', 'Sana', '" + id + "', CURDATE(), 3, 0, 1)");
            try
            {
                string token;
                Site site = SignedIn(out token);
                Opened(site, "rec/HistoryCandidateActions.aspx?Action=SingleOperation&CndId=" + id + "&AppStatus=3&ReqId=0&Rating=0&Jd=0&Name=Sana", token);
                // The list value posted here ends with the candidate's stored REQ_ID set to 91501.
                site.PostBack("btnSave", "chkChangeJob", "on", "lsbRequestBulk", "91501,UX15REF", "txtChangeJobRemarksBulk", "Better fit");
                Assert.Equal("Change is updated successfully", site.Text("lblMessage"));
                Assert.Equal("91501", Scalar("SELECT REQ_ID FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'").ToString());
                // The second save, with Change job still checked and no request selected, is
                // refused, and REQ_ID keeps 91501.
                site.PostBack("btnSave", "chkChangeJob", "on", "lsbRequestBulk", "", "txtChangeJobRemarksBulk", "Again");
                Assert.Equal("Please select job description.", site.Text("lblMessage"));
                Assert.Equal("91501", Scalar("SELECT REQ_ID FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'").ToString());
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'");
            }
        }

        // A new candidate entered with a PDF CV and a qualification in its qualification grid (the add row) is stored with both.
        [Fact]
        public void NewCandidate_IsStoredWithItsCvAndTheQualificationAddedInTheGrid()
        {
            string k = "U19Q" + DateTime.Now.Ticks % 100000000;
            string token;
            // This is the same control:table:prefix list as CandidateLookups, used inline, with
            // the candidate's last name set to k.
            string[] lookups = { "ddlGender:SYS_SETUP_GENDER:GEN", "ddlMaritalStatus:SYS_SETUP_MARITALSTATUS:MAT", "ddlPerCity:SETUP_CITY:CTY", "ddlCountry:SETUP_COUNTRY:CON" };
            List<string> form = new List<string> { P + "txt_FirstName", "Cand", P + "txt_LastName", k, P + "txt_Email", "cand@example.com", P + "txt_Mobile", "555",
                P + "txt_cnic", "4210", P + "rdp_ExpiryDate$dateInput", "2030-01-01", P + "rdp_CnicIssue$dateInput", "2020-01-01", P + "txt_PlaceBirth", "Town", P + "txt_PresentAddress", "Street" };
            try
            {
                foreach (string l in lookups)
                {
                    string[] t = l.Split(':');
                    Site.Exec("INSERT INTO " + t[1] + " (" + t[2] + "_ID, " + t[2] + "_CODE, " + t[2] + "_TITLE) VALUES ('" + k + "', '" + k + "', 'T" + k + "')");
                    form.AddRange(new[] { P + t[0], k });
                }
                Site.Exec("INSERT INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('" + k + "', '" + k + "', 'Degree " + k + "', 1)");
                Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('" + k + "', '" + k + "', 'College " + k + "', 1)");
                Site site = SignedIn(out token);
                site.Get("rec/NewCandidate.aspx?M=1&S=2", token);
                // The add row's dropdown names are looked up once. Each name is used both as a
                // posted field and, through Option with the visible text, to get the option value
                // to post.
                string title = Footer(site, "gvQualification", "ddlQLFTitleAdd"), institute = Footer(site, "gvQualification", "ddlQLFInstituteAdd");
                site.PostBack(Footer(site, "gvQualification", "lnkAdd"), title, Option(site, title, "Degree " + k), institute, Option(site, institute, "College " + k),
                    Footer(site, "gvQualification", "txtQLFMajorAdd"), "Physics", Footer(site, "gvQualification", "txtQLFMinorAdd"), "Maths",
                    Footer(site, "gvQualification", "txtQualificationPassOutAdd"), "2015", Footer(site, "gvQualification", "txtQLFResultAdd"), "A");
                Assert.Contains("Record Added Successfully", site.Html);
                // The candidate save follows the add post-back, so its hidden fields come from the
                // page that already holds the added qualification.
                Assert.Contains("Candidate Saved Successfully", PostPdf(site, P + "SaveChanges", P + "fuploadResume", form.ToArray()));
                // CONCAT_WS skips NULL values, so a missing column would shorten the string and
                // fail the comparison.
                Assert.Equal("Physics Maths 2015 A " + k, Scalar("SELECT CONCAT_WS(' ', q.CND_QUAL_MAJORDISC, q.CND_QUAL_MINORDISC, q.CND_QUAL_PASSOUTYEAR, q.CND_QUAL_RESULT, q.IST_ID) FROM RECT_CANDIDATEQUALIFICATION q JOIN RECT_CANDIDATE c ON c.CND_ID = q.CND_ID WHERE c.CND_LASTNAME = '" + k + "' AND q.QLF_ID = '" + k + "'"));
                // SET CPY_ID = CPY_ID changes nothing and is used only for its row count. Exactly
                // one resume with a file must exist for the candidate matched by last name, gender
                // and city k.
                Assert.Equal(1, Site.Exec("UPDATE RECT_CANDIDATERESUMES SET CPY_ID = CPY_ID WHERE CND_RESUMEFILE IS NOT NULL AND CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE CND_LASTNAME = '" + k + "' AND GEN_ID = '" + k + "' AND CTY_ID = '" + k + "')"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CANDIDATEQUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM RECT_CANDIDATERESUMES WHERE CND_ID IN (SELECT CND_ID FROM RECT_CANDIDATE WHERE GEN_ID = '" + k + "')");
                Site.Exec("DELETE FROM RECT_CANDIDATE WHERE GEN_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_INSTITUTE WHERE IST_ID = '" + k + "'");
                foreach (string l in lookups) Site.Exec("DELETE FROM " + l.Split(':')[1] + " WHERE " + l.Split(':')[2] + "_ID = '" + k + "'");
            }
        }

        // A stored candidate opened on New Candidate (as Manage Candidate's Edit opens him) gets an experience added in the
        // experience grid's add row: it is stored with him (the add failed on an invalid cast).
        [Fact]
        public void NewCandidate_StoredCandidateOpened_ExperienceAddedInTheGrid()
        {
            string k = "U60E" + DateTime.Now.Ticks % 100000000, token;
            Site site = SignedIn(out token);
            try
            {
                CandidateWithCv(site, token, k);
                Site.Exec("INSERT INTO SETUP_JOBTITLE (JBT_ID, JBT_CODE, JBT_TITLE) VALUES ('" + k + "', '" + k + "', 'Clerk " + k + "')");
                // The stored candidate's CND_ID is passed as id, so New Candidate opens him
                // instead of a blank form.
                site.Get("rec/NewCandidate.aspx?id=" + Scalar("SELECT CND_ID FROM RECT_CANDIDATE WHERE GEN_ID = '" + k + "'") + "&M=1&S=2", token);
                string job = Footer(site, "gvExperience", "ddlJBTAdd");
                site.PostBack(Footer(site, "gvExperience", "lnkAdd"), job, Option(site, job, "Clerk " + k), Footer(site, "gvExperience", "txtEmployerAdd"), "Acme",
                    Footer(site, "gvExperience", "rdpFromDateAdd\\$dateInput"), "2018-01-01", Footer(site, "gvExperience", "rdpToDateAdd\\$dateInput"), "2020-12-31",
                    Footer(site, "gvExperience", "txtLastEmployerAdd"), "Acme", Footer(site, "gvExperience", "txtLastJobTitleAdd"), "Clerk");
                Assert.Contains("Experience Saved Successfully", site.Html);
                Assert.Equal("Acme", Scalar("SELECT e.CND_EXP_EMPLOYER FROM RECT_CANDIDATEEXPERIENCE e JOIN RECT_CANDIDATE c ON c.CND_ID = e.CND_ID WHERE c.GEN_ID = '" + k + "' AND e.JBT_ID = '" + k + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CANDIDATEEXPERIENCE WHERE JBT_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_JOBTITLE WHERE JBT_ID = '" + k + "'");
                RemoveCandidateWithCv(k);
            }
        }

        // The third-party candidates: a search by name lists the candidate with the job of the request; marked as
        // responded with remarks, stored; none marked refused.
        [Fact]
        public void ThirdPartyCandidates_SearchByName_ResponseMarked()
        {
            // The id is eight hex characters of a GUID. Random.Next(99999) returns 0 to 99998, so
            // the request id falls between 800000 and 899998.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int req = 800000 + new Random().Next(99999);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder " + id + "')");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, JD_ID) VALUES (" + req + ", '" + id + "')");
            Site.Exec("INSERT INTO RECT_CAN_THIRD_PARTY (CTP_ID, REQ_ID, CTP_CAN_NAME, CTP_EMAIL, CTP_TAG_SHOOTMAIL) VALUES ('" + id + "', " + req + ", 'Cand " + id + "', 'c@example.com', 0)");
            try
            {
                Site site = Open("rec/ThirdPartyCandidateListing.aspx?M=1&S=0&ClickTag=0");
                // The name is searched in lower case while it is stored as Cand, so the search
                // must match regardless of case.
                site.PostBack(P + "btnSearchTPCandidate", P + "txtCandidateName", "cand " + id);
                Assert.Contains("<td>Cand " + id + "</td><td>c@example.com</td><td>Welder " + id + "</td>", site.Html);
                // Row ctl02 of RadGrid1 is the only candidate row the search returns.
                string row = P + "RadGrid1$ctl02$", name = P + "txtCandidateName";
                site.PostBack(P + "btnSave", name, "cand " + id);
                Assert.Equal("Please select candidate.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btnSave", name, "cand " + id, row + "chkMarkReponse", "on", row + "txtRemarks", "Called back");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Marking the row must store CTP_REPONSE 1 together with the remarks typed.
                Assert.Equal("1:Called back", Scalar("SELECT CONCAT(CTP_REPONSE, ':', CTP_REMARKS) FROM RECT_CAN_THIRD_PARTY WHERE CTP_ID = '" + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CAN_THIRD_PARTY WHERE CTP_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + req);
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + id + "'");
            }
        }

        // The interview scheduling: a shortlisted candidate found by name is scheduled in bulk with the assessor, form, time
        // and title chosen (stored, listed under the candidate); a final state chosen and taken back (Please Select) refused;
        // a final state chosen is stored with its history.
        [Fact]
        public void Scheduling_BulkScheduleListed_FinalStateStored()
        {
            // state is the post-back name of the final-state dropdown in the first parent row,
            // ctl02.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), name = "Sam " + id, state = P + "grdParent$ctl02$DDFinalState";
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_CELL, CND_EMAIL, CND_APPLICATIONSTATE) VALUES ('" + id + "', 0, '" + name + "', '0300-1', 'sam@example.com', 3)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, USER_ID) VALUES ('" + id + "', '" + id + "', 'Asha', 'Assessor', '1', 'u" + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS) VALUES ('" + id + "', 'Interview form', 1)");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_QUESTION) VALUES ('" + id + "', 1, 'Fit?')");
            try
            {
                Site site = Open("rec/Scheduling.aspx?M=1&S=2");
                site.PostBack(P + "SearchEvaluation", P + "txtCandidate", name);
                // Assert.Matches treats the text as a pattern, which is safe here because name
                // holds only letters, hex digits and a space.
                Assert.Matches("stat=\"3\">" + name + "<", site.Html);
                site.PostBack(P + "btnBlkSaveSchedule", P + "txtCandidate", name, P + "BlkCheckBox", "on", P + "txtblkSchTitle", "First interview",
                    P + "rdpBlkScheduleOn$dateInput", "2026-12-20 10:00", P + "ddl_BlkAssessor", id, P + "ddl_BlkAssesmentForm", id);
                Assert.Equal("Bulk Scheduling saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The creator is the signed-in test user, and the schedule is submitted to the
                // assessor's user id, u + id.
                Assert.Equal("First interview:" + id + ":uxtester:u" + id + ":2026-12-20 10:00", Scalar("SELECT CONCAT(SCH_TITLE, ':', ASR_ID, ':', SCH_CREATED_BY, ':', SCH_SUBMIT_TO, ':', DATE_FORMAT(SCH_ON, '%Y-%m-%d %H:%i')) FROM RECT_SCHEDULING WHERE CND_ID = '" + id + "' AND ASF_ID = '" + id + "'"));
                Assert.Contains("<td>First interview</td>", site.Html);
                // State 4 is chosen and then taken back to -1 before Yes, so the save must see no
                // final state selected.
                site.PostBack(state, P + "txtCandidate", name, state, "4");
                site.PostBack(state, P + "txtCandidate", name, state, "-1");
                site.PostBack(P + "btnStatusYes", P + "txtCandidate", name, state, "-1");
                Assert.Equal("Please Select any Final Status.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(state, P + "txtCandidate", name, state, "7");
                site.PostBack(P + "btnStatusYes", P + "txtCandidate", name, state, "7");
                Assert.Equal("Final State Update Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(7, Convert.ToInt32(Scalar("SELECT CND_APPLICATIONSTATE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'")));
                // One history row records the move from 3 to 7 along with the expected remark.
                Assert.Equal("3:7:Future Interest", Scalar("SELECT CONCAT(CND_HISPREVOIUS, ':', CND_HISCURRENT, ':', CND_REMARKS) FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = '" + id + "'"));
            }
            finally
            {
                // Each entry holds a table and its key column, and all are deleted for the same
                // id. Schedules and history go before the candidate, and questions before their
                // form.
                foreach (string t in new[] { "RECT_SCHEDULING WHERE CND_ID", "RECT_CANDIDATESTATUSHISTORY WHERE CND_ID", "RECT_CANDIDATE WHERE CND_ID", "RECT_ASF_QUESTIONS WHERE ASF_ID",
                    "RECT_ASSESMENTFORM WHERE ASF_ID", "SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID", "SETUP_EMPLOYEE WHERE EMP_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        /// <summary>The page OpenAddScheduleWindow, as the page defines it, opens for the call's arguments: each query value its parameter's.</summary>
        static string AddScheduleUrl(Site site, string call)
        {
            // Group 1 is the parameter list, group 2 the literal page and question mark, and group
            // 3 the rest of the opened URL up to the window name.
            Match f = Regex.Match(site.Html, @"function OpenAddScheduleWindow\(([^)]*)\) \{ window\.open\('(AddSchedule\.aspx\?)(.*?), 'AddSchedule'");
            Assert.True(f.Success, "the page does not define OpenAddScheduleWindow");
            List<string> parameters = f.Groups[1].Value.Split(',').Select(a => a.Trim()).ToList();
            // Arguments are read in order as quoted strings or bare digit runs, so a literal 0
            // counts as an argument too.
            List<string> args = Regex.Matches(call, "'([^']*)'|(\\d+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            string url = "rec/" + f.Groups[2].Value;
            // Each name=' + encodeURIComponent(param) piece is given the argument at that
            // parameter's position. Only the first piece follows the question mark without an &.
            // For example, the name Ali plus a space and the id becomes CNDNAME=Ali%20 followed by
            // the id, and @ in the mail becomes %40.
            foreach (Match q in Regex.Matches(f.Groups[3].Value, @"(\w+)=' \+ encodeURIComponent\((\w+)\)"))
                url += (url.EndsWith("?") ? "" : "&") + q.Groups[1].Value + "=" + Uri.EscapeDataString(args[parameters.IndexOf(q.Groups[2].Value)]);
            return url;
        }

        // One shortlisted candidate's interview scheduled from the scheduling's Add Schedule link: the link calls
        // OpenAddScheduleWindow, which the page defines (it did not, and a shortlisted candidate, shown as a final state,
        // got no call); the schedule window it opens stores the schedule for him, listed with its Edit link.
        [Fact]
        public void Scheduling_AddScheduleLinkSchedulesTheCandidate()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), name = "Ali " + id;
            AssessorAndForm();
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_CELL, CND_EMAIL, CND_APPLICATIONSTATE) VALUES ('" + id + "', 0, '" + name + "', '0300-2', 'ali@example.com', 3)");
            try
            {
                Site site = Open("rec/Scheduling.aspx?M=1&S=3");
                site.PostBack(P + "SearchEvaluation", P + "txtCandidate", name);
                // The attribute renders quotes as &#39;, so it is HTML-decoded before its
                // arguments are parsed.
                string call = WebUtility.HtmlDecode(Regex.Match(site.Html, "onClick=\"OpenAddScheduleWindow\\(([^\"]*)\\)\"").Groups[1].Value);
                // A candidate with no schedule yet is passed 0 as the schedule argument.
                Assert.StartsWith("'" + id + "',0,'" + name + "'", call);
                string url = AddScheduleUrl(site, call);
                Assert.Equal("rec/AddSchedule.aspx?CNDID=" + id + "&SCHID=0&CNDNAME=Ali%20" + id + "&CNDCELLNO=0300-2&CNDEMAIL=ali%40example.com", url);
                site.Get(url);
                Assert.Equal(name + " (0300-2) ali@example.com", site.Text("LblCandidateName"));
                site.PostBack("SaveSchedule", "txtSchTitle", "Panel interview", "ScheduleOn$dateInput", "2026-12-21 11:00", "Assessor", "ASR915", "ddl_AssesmentForm", "UX15F");
                object schedule = Scalar("SELECT SCH_ID FROM RECT_SCHEDULING WHERE CND_ID = '" + id + "' AND SCH_TITLE = 'Panel interview' AND ASR_ID = 'ASR915' AND ASF_ID = 'UX15F' AND SCH_ON = '2026-12-21 11:00:00'");
                Assert.NotNull(schedule);
                // The scheduling page is reopened on the same session to list the schedule just
                // stored.
                Open("rec/Scheduling.aspx?M=1&S=3", site);
                site.PostBack(P + "SearchEvaluation", P + "txtCandidate", name);
                // Once scheduled, the link passes the stored schedule id, quoted, in place of 0.
                Assert.Contains("onclick=\"OpenAddScheduleWindow(&#39;" + id + "&#39;,&#39;" + schedule + "&#39;,", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_SCHEDULING WHERE CND_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'");
            }
        }

        /// <summary>The pre-employment form a candidate filled on the job portal (its stand-in) shows in the candidate's form; an unknown candidate gets none.</summary>
        [Fact]
        public void PreEmploymentFormFromJobPortal()
        {
            // INSERT IGNORE keeps the fixed form row across reruns. UX24NONE has no row, so the
            // second open shows Panel2 instead of Panel1.
            Site.Exec("INSERT IGNORE INTO JP_PREEMPFORM (CAND_ID, AF_PI_EMP_NAME, AF_PI_CNIC_NO) VALUES ('UX24C1', 'Sana Malik', '35202-1234567-1')");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "rec/cn_assesmentform.aspx?cid=UX24C1", token);
            Assert.Contains("value=\"Sana Malik\"", html);
            Assert.Contains("id=\"Panel1\"", html);
            html = Opened(site, "rec/cn_assesmentform.aspx?cid=UX24NONE", token);
            Assert.DoesNotContain("id=\"Panel1\"", html);
            Assert.Contains("id=\"Panel2\"", html);
        }

        /// <summary>The interviews scheduled with assessors of the signed-in employee's department are listed with their candidates.</summary>
        [Fact]
        public void ScheduledInterviewsListed()
        {
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ux24sch'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('ux24sch', '1', 'UX24D')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, CND_NAME) VALUES ('UX24CA', 'Hina Candidate')");
            Site.Exec("INSERT IGNORE INTO RECT_SCHEDULING (SCH_ID, SCH_TITLE, SCH_ON, CND_ID, ASR_ID) VALUES ('UX24SC', 'UX24 technical interview', '2026-12-20 10:00', 'UX24CA', 'ux24sch')");
            // Not one with an assessor of another department, its candidate's employee id empty.
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE) VALUES ('ux24oth', 'ux24oth')");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ux24oth'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('ux24oth', '1', 'UX24OD')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, CND_NAME, EMP_ID) VALUES ('UX24CB', 'Other Candidate', '')");
            Site.Exec("INSERT IGNORE INTO RECT_SCHEDULING (SCH_ID, SCH_TITLE, SCH_ON, CND_ID, ASR_ID) VALUES (924200, 'UX24 other interview', '2026-12-20 10:00', 'UX24CB', 'ux24oth')");
            // ux24sch is both the placed employee and the signed-in user, so only schedules of his
            // own department should be listed.
            Site site = UserSignedIn("ux24sch", "sched24");
            string html = Opened(site, "rec/ScheduledInterviews.aspx", Token(site));
            Assert.Contains("<div>UX24 technical interview | Hina Candidate | ", html);
            Assert.DoesNotContain("UX24 other interview", html);
        }

        /// <summary>With six pages of scheduled interviews, Next clicked twice lists the last five pages' links and none past the last page.</summary>
        [Fact]
        public void ScheduledInterviews_NextListsNoPagePastTheLast()
        {
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ux24pg'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('ux24pg', '1', 'UX24PG')");
            Site.Exec("INSERT IGNORE INTO RECT_CANDIDATE (CND_ID, CND_NAME) VALUES ('UX24CA', 'Hina Candidate')");
            // Earlier schedules of this assessor are removed first, so exactly 55 are counted.
            Site.Exec("DELETE FROM RECT_SCHEDULING WHERE ASR_ID = 'ux24pg'");
            // Ids run from 924001 to 924055, all for the same candidate and time.
            for (int i = 1; i <= 55; i++)
                Site.Exec("INSERT INTO RECT_SCHEDULING (SCH_ID, SCH_TITLE, SCH_ON, CND_ID, ASR_ID) VALUES (" + (924000 + i) + ", 'UX24 interview " + i + "', '2026-12-20 10:00', 'UX24CA', 'ux24pg')");
            Site site = UserSignedIn("ux24pg", "pages24");
            Opened(site, "rec/ScheduledInterviews.aspx", Token(site));
            site.PostBack("LnkNext");
            string html = site.PostBack("LnkNext");
            // The text of each btnPage link is collected in page order. After two Next clicks the
            // links must be 2 to 6, with no 7 past the sixth and last page.
            Assert.Equal("2 3 4 5 6", string.Join(" ", Regex.Matches(html, "btnPage_\\d+\"[^>]*>(\\d+)</a>").Cast<Match>().Select(m => m.Groups[1].Value)));
        }
    }
}
