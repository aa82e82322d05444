using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Self-service requests walked as users: a request template HR makes on the WF screens, requested by an
    // employee hired on the program's screens from his workspace, and acted on by its approver from his workspace's inbox.
    public class EssRequestScreenTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        /// <summary>The link the page's pattern captures (a menu item's href, the window a row's onclick opens), as the browser reads it.</summary>
        static string Link(Site site, string pattern)
        {
            Match m = Regex.Match(WebUtility.HtmlDecode(site.Html), pattern);
            Assert.True(m.Success, "no link " + pattern);
            return m.Groups[1].Value;
        }

        /// <summary>HR makes the template name on its work flow (approver the test user); the employee k hired finds it in his
        /// workspace's menu and sends it (with a travel date typed, if given).</summary>
        static void Sent(string k, string name, string date = null)
        {
            string wf = SelfServiceScreenTests.Workflow("Template flow " + k, "5", "UXT1");
            Site hr = Site.SignedIn();
            hr.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            hr.Get("WF/Template.aspx?M=6&S=1&sys=" + Regex.Match(hr.Html, "sys=([0-9a-f]{32})").Groups[1].Value);
            hr.ClickTab("Add New");
            hr.PostBack(P + "SaveChanges", P + "TMP_NAME", name, P + "TMP_ACTIVE", "on", P + "TMP_WF_ID", wf);
            Assert.Equal("Record saved Successfully.", hr.Text("ctl00_ContentPlaceHolder1_lblMessage"));

            // Its fields (WF/TemplateFields, where fields are made, is not in these sources): a required reason, and the
            // requester's code from his employee record (the request lists read it).
            Site.Exec("INSERT INTO WF_TEMPLATE_FIELDS (FLD_ID, FLD_CAPTION, TMP_ID, FTYP_ID, FELMNT_ID, FLD_ROWCOUNT, FLD_COLUMNCOUNT, FLD_REQUIRED, FLD_MULTISELECT, FLD_SELECTSIZE, FLD_SORTORDER, FLD_ENTITY, FLD_ATTRIBUTE, FLD_ATT_DATATYPE, CPY_ID) " +
                "SELECT '" + k + "', 'Reason', TMP_ID, '1', '1', 1, 40, 1, 0, 200, 1, NULL, NULL, NULL, 1 FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "' UNION ALL " +
                "SELECT '" + k + "C', 'Employee code', TMP_ID, '1', '7', 0, 0, 0, 0, 50, 2, 1, 'EMP_CODE', 'String', 1 FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "'" +
                (date == null ? "" : " UNION ALL SELECT '" + k + "D', 'Travel date', TMP_ID, '1', '5', 0, 0, 0, 0, 0, 3, NULL, NULL, NULL, 1 FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "'"));
            Site site = SelfServiceScreenTests.Hired(k);
            site.Get("Ess/MyWorkSpace.aspx?M=7&S=0");
            site.Get(Link(site, "<a id=\"ctl00_ChildLink\\d+\" href=\"/([^\"]+)\" title=\" " + name + "\""));
            // The reason typed in its box (drawn once its field type is listed): the box's script hands it to the page
            // (it named a script the page did not have).
            Assert.Contains("id=\"ctl00_ContentPlaceHolder1_TXT_REASON0\"", site.Html);
            Assert.Contains("function processText(", site.Html);
            site.Callback("0`Leave for " + k);
            if (date != null) site.Callback("2`" + date);
            site.PostBack(P + "SaveChanges");
            Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The stage lets the requester choose its approver among its actors.
            site.PostBack(P + "btnSubmitActor", P + "lstActorModifiy", "UXT1");
            Assert.Equal("Request Sent Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage2"));
        }

        static void RemoveSent(string k, string name)
        {
            string table = Convert.ToString(Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase().ExecuteScalar(System.Data.CommandType.Text,
                "SELECT TMP_TABLENAME FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "'"));
            if (table != "") { Site.Exec("DROP TABLE IF EXISTS " + table); Site.Exec("DROP TABLE IF EXISTS H" + table.Substring(1)); }
            Site.Exec("DELETE FROM WF_TEMPLATE_FIELDS WHERE FLD_ID IN ('" + k + "', '" + k + "C', '" + k + "D')");
            Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "'");
            SelfServiceScreenTests.RemoveWorkflow("Template flow " + k);
            SelfServiceScreenTests.Remove(k);
        }

        // HR makes a template on its work flow (approver the test user); the hired employee finds it in his workspace's menu and
        // sends it; the approver finds it in his inbox, opens it and approves it (the inbox showed no row: its grid had no columns).
        [Fact]
        public void TemplateRequest_MadeOnTheWFScreens_SentFromTheWorkspace_ApprovedFromTheInbox()
        {
            string k = SelfServiceScreenTests.Key("U32T"), name = "Form " + k;
            try
            {
                Sent(k, name);
                Site approver = Site.SignedIn();
                approver.Get("Ess/MyWorkSpace.aspx?M=7&S=0");
                approver.Get("Ess/" + Link(approver, "window.open\\('(ActionOnRequest\\.aspx\\?[^']*TmpName=" + name + "[^']*)'"));
                approver.PostBack("btnSubmitRequest", "ddlAction", "4,Approved", "txtComment", "Granted " + k, "chkComment", "on");
                Assert.Equal("Record Saved Successfully", approver.Text("lblMessage"));
                approver.Get("Ess/MyWorkSpace.aspx?M=7&S=0");
                Assert.DoesNotContain("TmpName=" + name, WebUtility.HtmlDecode(approver.Html));
            }
            finally { RemoveSent(k, name); }
        }

        // A date typed in the request's date box (its picker's text) is stored as that date in the request's table (SQL Server's
        // text date '05/20/2027 00:00:00.000' the page writes was stored as zero).
        [Fact]
        public void TemplateRequest_DateTyped_StoredAsThatDate()
        {
            string k = SelfServiceScreenTests.Key("U51D"), name = "Form " + k;
            try
            {
                Sent(k, name, "2027-05-20");
                string table = Convert.ToString(Site.Scalar("SELECT TMP_TABLENAME FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "'"));
                Assert.Equal("2027-05-20 Leave for " + k, Site.Scalar("SELECT CONCAT(DATE(FLD_TRAVEL_DATE), ' ', FLD_REASON) FROM " + table));
            }
            finally { RemoveSent(k, name); }
        }

        // The approver attaches evidence to the request from its page (Attach evidence called a script the page did not define):
        // the window it opens stores the file for the request and its requester, and View evidence lists it.
        [Fact]
        public void TemplateRequest_EvidenceAttachedByTheApprover_StoredAndListed()
        {
            string k = SelfServiceScreenTests.Key("U45E"), name = "Form " + k;
            string request = " WHERE TMP_ID IN (SELECT TMP_ID FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "') AND FLD_SEQUENCENO = 1";
            try
            {
                Sent(k, name);
                Site approver = Site.SignedIn();
                approver.Get("Ess/MyWorkSpace.aspx?M=7&S=0");
                approver.Get("Ess/" + Link(approver, "window.open\\('(ActionOnRequest\\.aspx\\?[^']*TmpName=" + name + "[^']*)'"));
                Assert.Contains("function OpenSingleChangeWindow(url) { window.open(url,", approver.Html);
                string attach = Link(approver, "id=\"aAttachEvi1\" onclick=\"OpenSingleChangeWindow\\('([^']+)'"), view = Link(approver, "id=\"aEvi1\" onclick=\"OpenSingleChangeWindow\\('([^']+)'");
                approver.Get(new Uri(approver.Url, attach).AbsoluteUri);
                approver.PostFile("btnUpload", "fuDoc", "bill.pdf", "%PDF-1.4", "txtDescription", "Bill " + k);
                Assert.Equal("Evidence Attached Successfully", approver.Text("lblMessage"));
                Assert.Equal("bill.pdf", Site.Scalar("SELECT TEVD_FILENAME FROM WF_TEMPLATE_EVIDENCE" + request + " AND EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')"));
                approver.Get(new Uri(approver.Url, view).AbsoluteUri);
                Assert.Contains(">bill.pdf</a>", approver.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM WF_TEMPLATE_EVIDENCE" + request);
                RemoveSent(k, name);
            }
        }

        // The hired employee's manual time sheet (from his dashboard): two days he submits reach his functional manager (the test
        // user), who opens the request from his dashboard's list of time sheet requests (it names the employee by his full name, which
        // SETUP_EMPLOYEE.EMP_FULLNAME gives) and approves both days at once (it answered "Collection was modified": approving a day binds the
        // grid again while the days are still being gone through).
        [Fact]
        public void ManualTimeSheet_DaysSubmitted_ApprovedByTheManagerFromHisRequests()
        {
            string k = SelfServiceScreenTests.Key("U32A");
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                // His functional manager (Pers/ChangeReporting sets it for the employees of a grade).
                Site.Exec("UPDATE SETUP_EMPLOYEEPLACEMENT SET JBT_ID_FUNC = 'UXT1' WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                site.Get("Ess/EssDashBoard.aspx?M=7&S=0");
                site.Get(Link(site, "<a id=\"lnkManualOutbox\" href=\"\\.\\./([^\"]+)\">"));
                site.PostBack("rbOwn", "Whose", "rbOwn");
                site.PostBack("btnSearch", "Whose", "rbOwn");
                MatchCollection days = Regex.Matches(site.Html, "name=\"([^\"]*\\$chkH)\"");
                site.PostBack("SubmitAtten", "Whose", "rbOwn", days[0].Groups[1].Value, "on", days[1].Groups[1].Value, "on");
                Assert.Equal("Attendance Submitted Successfully", site.Text("lblMessage"));

                Site manager = Site.SignedIn();
                manager.Get("Ess/EssDashBoard.aspx?M=7&S=0");
                manager.Get("Ess/" + Link(manager, "<a id=\"lnkManualInbox\" href=\"([^\"]+)\">Requests to approve <span[^>]*>\\d+<"));
                Assert.Contains("New Hire (" + k + ")", manager.Html);
                manager.Get(Link(manager, "<a id=\"[^\"]*lnkDays_0\" href=\"\\.\\./([^\"]+)\">Open</a>"));
                days = Regex.Matches(manager.Html, "name=\"([^\"]*\\$chkH)\"");
                Assert.Equal(2, days.Count);
                manager.PostBack("btnApprove", days[0].Groups[1].Value, "on", days[1].Groups[1].Value, "on");
                Assert.Equal("Attendance Approved Successfully", manager.Text("lblMessage"));
                Assert.Equal(2, Site.Exec("UPDATE MT_ATTEN_DETAIL SET MT_STATUS = 3 WHERE MT_STATUS = 3 AND MT_ACT_EMP_ID = 'UXT1' AND MT_EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')"));
            }
            finally { SelfServiceScreenTests.Remove(k); }
        }

        // A document HR attaches on the hired employee's profile (its Upload ran nothing) is stored with his documents and listed
        // on his My Documents; one attached without a description is refused. (Documents go straight to the employee:
        // Documentation_Workflow is 0, see the README.)
        [Theory]
        [InlineData("Degree", "Document Attached Successfully", true)]
        [InlineData("", "Please Enter Document Description", false)]
        public void Document_AttachedByHR_ListedInMyDocuments(string description, string message, bool listed)
        {
            string k = SelfServiceScreenTests.Key("U32D");
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                string emp = Convert.ToString(Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase().ExecuteScalar(System.Data.CommandType.Text,
                    "SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "'"));
                Site hr = Site.SignedIn();
                hr.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
                hr.Get("Pers/Employee.aspx?id=" + emp + "&M=5&S=1&sys=" + Regex.Match(hr.Html, "sys=([0-9a-f]{32})").Groups[1].Value);
                hr.PostFile(P + "btnUpload", P + "fuDoc", "degree" + k + ".pdf", "%PDF-1.4", P + "btnUpload", "Upload", P + "txtDescription", description,
                    P + "rbEmployee", "rbEmployee");
                Assert.Equal(message, hr.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.Get("Ess/MyDocuments.aspx?M=7&S=0");
                Assert.Equal(listed, site.Html.Contains(">degree" + k + ".pdf<"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                SelfServiceScreenTests.Remove(k);
            }
        }
    }
}
