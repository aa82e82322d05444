using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Work flow templates and letter templates (WF/, csp/) walked as a user, each record made on the screens.
    public class WorkflowTemplateScreenTests
    {
        // A template takes only a work flow whose stages are all defined: a new work flow is offered once its stage is
        // saved; the template saved with it is stored on it and offered by the template field listing.
        [Fact]
        public void Template_OffersWorkFlowOnceItsStagesAreSaved()
        {
            string key = NewKey();
            try
            {
                Site site = Open("WF/NewWorkFlow.aspx?M=6&S=0");
                site.PostBack(P + "SaveChanges", P + "txtWFTitle", "WF " + key, P + "txtWFDesc", "Travel", P + "ddlNoOfStages", "1", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "5");
                Uri stages = site.Url;
                Assert.EndsWith("/WF/WorkFlowStages.aspx", stages.AbsolutePath);
                string wf = Convert.ToString(Scalar("SELECT WF_ID FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"));
                string sys = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
                site.Get("WF/Template.aspx?M=6&S=1&sys=" + sys);
                Assert.DoesNotContain("<option value=\"" + wf + "\">", site.Html);

                site.Get(stages.PathAndQuery.Trim());
                site.PostBack(P + "SaveChanges", P + "txtWFStageTitle", "Manager", P + "txtWFStageDesc", "Approval", P + "ddlSequenceNo", "1", P + "lsbWFActions", "4");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.Get("WF/Template.aspx?M=6&S=1&sys=" + sys);
                Assert.Contains("<option value=\"" + wf + "\">WF " + key + "</option>", site.Html);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "TMP_NAME", "Form " + key, P + "TMP_WF_ID", wf, P + "TMP_ACTIVE", "on");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                string template = Convert.ToString(Scalar("SELECT TMP_ID FROM WF_TEMPLATE WHERE TMP_NAME = 'Form " + key + "' AND WF_ID = '" + wf + "'"));

                site.Get("WF/TemplateFieldListing.aspx?M=6&S=1&sys=" + sys);
                Assert.Matches("<option value=\"" + template + "\"[^>]*>\\s*Form " + key, site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_NAME = 'Form " + key + "'");
                Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID IN (SELECT S.WSG_ID FROM SETUP_WF_STAGES S JOIN SETUP_WF W ON W.WF_ID = S.WF_ID WHERE W.WF_TITLE = 'WF " + key + "')");
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID IN (SELECT WF_ID FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "')");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'");
            }
        }

        // A template saved on the template screen shows its Fields button in its row, which posts to the template's field
        // editor (WF/TemplateFields, which these sources lack) with the template's id and request table.
        [Fact]
        public void Template_RowFieldsButtonPostsToItsFieldEditor()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 1, 'A', 5)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS) VALUES ('" + key + "', '" + key + "', 1, 'Manager', 1)");
            try
            {
                Site site = Open("WF/Template.aspx?M=6&S=1");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "TMP_NAME", "Form " + key, P + "TMP_WF_ID", key, P + "TMP_ACTIVE", "on");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                string template = Convert.ToString(Scalar("SELECT TMP_ID FROM WF_TEMPLATE WHERE TMP_NAME = 'Form " + key + "'"));
                Assert.Contains("lnkField&quot;,&quot;&quot;,&quot;TemplateFields.aspx?tmp_id=" + template + "&amp;tmp_name=T_FORM_" + key + "&amp;", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_NAME = 'Form " + key + "'");
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
            }
        }

        // A letter made from the correspondence menu: its category, its template with an HTML file, the bookmark the
        // entity tree gives for the node clicked put in the document, its criteria column; generated from Generate
        // Letters for an employee ticked, the bookmark is filled in with his first name.
        [Fact]
        public void Letter_BookmarkFromTheTree_FilledInWhenGenerated()
        {
            string key = NewKey();
            try
            {
                Site site = Open("csp/ReportGroup.aspx?M=4&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "RptGrp_Code", key, P + "RptGrp_Title", "Letters " + key, P + "RptGrp_Description", "letters");
                string group = Convert.ToString(Scalar("SELECT RptGrp_Id FROM RPT_GROUP WHERE RptGrp_Title = 'Letters " + key + "'"));
                string sys = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;

                site.Get("csp/ReportTemplate.aspx?M=4&S=0&sys=" + sys);
                site.PostBack(P + "ddlReportGroup", P + "ddlReportGroup", group);
                site.ClickTab("Detail");
                site.PostFile(P + "btnSaveTemplate", P + "txtFileUpload", "notice.html", "<p>Dear</p>", P + "ddlReportGroup", group, P + "txtCode", key, P + "txtTitle", "Notice " + key, P + "ddlModule", "1");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                string template = Convert.ToString(Scalar("SELECT Tmplt_Id FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + key + "'"));

                // Its Bookmarks link: the entity chosen, its First Name node clicked gives the bookmark, which the page's
                // script puts at the end of the document.
                Assert.Contains("Bookmark.aspx?id=" + template + "&amp;rg=" + group + "&amp;M=4&amp;S=0", site.Html);
                site.Get("csp/Bookmark.aspx?id=" + template + "&rg=" + group + "&M=4&S=0");
                site.PostBack(P + "ddlEntities", P + "ddlEntities", "1");
                Match node = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*trEntities)&#39;,&#39;([^&]*)&#39;\\)\">First Name<");
                site.PostBack(node.Groups[1].Value, "__EVENTARGUMENT", node.Groups[2].Value);
                string bookmark = WebUtility.HtmlDecode(Regex.Match(site.Html, "name=\"" + Regex.Escape(P) + "hdBookMark\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
                Assert.Equal("«Employee.First Name»", bookmark);
                site.PostBack(P + "btnSave", P + "txt_document", "<p>Dear " + bookmark + "</p>");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));

                // Its criteria columns (the pop-up the Criteria Columns button opens): the First Name node inserted.
                site.Get("csp/Attributes.aspx?id=" + template + "&EntityID=1");
                site.PostBack("trEntities", "__EVENTARGUMENT", Regex.Match(site.Html, "__doPostBack\\(&#39;trEntities&#39;,&#39;([^&]*)&#39;\\)\">First Name<").Groups[1].Value);
                site.PostBack("", "btnInsertAttribute", "Insert");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));

                site.Get("csp/Letters.aspx?M=4&S=0&sys=" + sys);
                site.PostBack(P + "ddlReportGroup", P + "ddlReportGroup", group);
                site.Get("csp/" + WebUtility.HtmlDecode(Regex.Match(site.Html, "GenerateDocument\\.aspx\\?id=" + template + "&amp;rg=" + group + "&amp;M=4&amp;S=0").Value));
                string box = Regex.Match(site.Html, "name=\"([^\"]*chkGenerate)\" /></td><td></td><td>Test</td>").Groups[1].Value;
                site.PostBack(P + "btnPreview", box, "on");
                Assert.Equal("<p>Dear Test</p>", Scalar("SELECT DOC_LETTER FROM RPT_DOCUMENT WHERE TMPLT_ID = " + template));
            }
            finally
            {
                Site.Exec("DELETE FROM RPT_DOCUMENT WHERE TMPLT_ID IN (SELECT Tmplt_Id FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + key + "')");
                Site.Exec("DELETE FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID IN (SELECT Tmplt_Id FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + key + "')");
                Site.Exec("DELETE FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + key + "'");
                Site.Exec("DELETE FROM RPT_GROUP WHERE RptGrp_Title = 'Letters " + key + "'");
            }
        }
    }
}
