/*
 * Drives the document screens and attach pop-ups through the Site helper and checks each outcome
 * twice: in the page's message label or HTML, and in the database row read back with Scalar. Every
 * test seeds its own rows with Site.Exec before opening a page, using either the fixed id 91502 or
 * a fresh "UX" plus GUID id. It then posts a file or a postback, asserts, and deletes what it
 * inserted. Most tests do the deletes in a finally block, removing documents before the category
 * they point to.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The document screens and attach pop-ups: a file chosen is stored with its record, listed, opened and detached; files of other kinds refused.</summary>
    public class DocumentScreenTests
    {
            /// <summary>The attach pop-ups of the objectives and the assessment parameters: a file chosen is stored with its row, opened again and detached.</summary>
        [Theory]
        [InlineData("AttachDocument.aspx?ID=91502", "btnOpenAttach", "btnRemoveAttach", "SELECT DOC_NAME FROM PRFM_ObjtDetail WHERE OBJTDT_ID = 91502")]
        [InlineData("AttachEvidence.aspx?PPID=91502", "rptEvidence$ctl00$lnkOpen", "rptEvidence$ctl00$lnkRemove", "SELECT DOC_NAME FROM PRFM_ASMNTEVIDENCE WHERE ASTPPRPARM_ID = 91502")]
        public void DocumentAttachedOpenedAndDetached(string path, string openButton, string removeButton, string nameSql)
        {
            // The name is built from the time of day to hundredths of a second, e.g. 14:05:09.37
            // gives "D14050937.txt", so the DOC_NAME check below can't be satisfied by a row left
            // from an earlier run.
            string name = "D" + DateTime.Now.ToString("HHmmssff") + ".txt";
            // Both tables are emptied for 91502, not just the one this case reads, so neither
            // InlineData case starts with an attachment left by the other.
            Site.Exec("DELETE FROM PRFM_ASMNTEVIDENCE WHERE ASTPPRPARM_ID = 91502");
            Site.Exec("DELETE FROM PRFM_ObjtDetail WHERE OBJTDT_ID = 91502");
            // The objective detail row 91502 must exist before upload, because the AttachDocument
            // case's nameSql reads DOC_NAME from this row.
            Site.Exec("INSERT INTO PRFM_ObjtDetail (OBJTDT_ID, OBJT_ID, CPY_ID, OBJTDT_MILESTONE) VALUES (91502, 91502, 1, 'Milestone')");
            string token;
            // SignedIn hands back a token through its out parameter, and each Opened call on this
            // session passes it along.
            Site site = SignedIn(out token);
            Opened(site, path, token);
            // The content starts with "text of " plus the name, which is what the open check below
            // expects back at the start of the response.
            site.PostFile("btnUpload", "fuDoc", name, "text of " + name);
            Assert.Equal("Document Attached Successfully", site.Text("lblMessage"));
            Assert.Equal(name, Scalar(nameSql));
            // Opening the attachment answers with the file itself, so the response body must begin
            // with the uploaded text rather than with page markup.
            site.PostBack(openButton);
            Assert.StartsWith("text of " + name, site.Html);
            // The pop-up is loaded again because the open response was the file, not a form
            // holding the remove button.
            Opened(site, path, token);
            site.PostBack(removeButton);
            Assert.Equal("Document Detached Successfully", site.Text("lblMessage"));
            // Convert.ToString gives an empty string for both null (no row) and DBNull (a cleared
            // column), so this passes whether detaching deletes the row or blanks its name.
            Assert.True(string.IsNullOrEmpty(Convert.ToString(Scalar(nameSql))));
            Site.Exec("DELETE FROM PRFM_ObjtDetail WHERE OBJTDT_ID = 91502");
        }

        /// <summary>
        /// Each case expects only the message label. Two cases refuse an .exe file by its
        /// extension. The AttachDocument case posts no file name and expects the prompt to choose a
        /// document.
        /// </summary>
        [Theory]
        [InlineData("Ess/AnnouncementUploadImages.aspx?AncId=91501", "poster.exe", "This Extension file is not allowed")]
        [InlineData("AttachDocument.aspx?ID=91502", "", "Please Select Document.")]
        [InlineData("AttachEvidence.aspx?PPID=91502", "notes.exe", "This Extension file is not allowed")]
        public void UploadRefused(string path, string fileName, string message)
        {
            string token;
            Site site = SignedIn(out token);
            Opened(site, path, token);
            // The one-character content is the same in every case; only the file name and the page
            // differ.
            site.PostFile("btnUpload", "fuDoc", fileName, "x");
            Assert.Equal(message, site.Text("lblMessage"));
        }

        // The document lists of the employee (download) and of HR (upload): a search by name lists the document.
        [Theory]
        [InlineData("Ess/DocumentDownload.aspx?M=7&S=0")]
        [InlineData("Ess/DocumentUpload.aspx?M=7&S=2")]
        public void DocumentScreen_SearchByName_ListsDocument(string path)
        {
            // The id is "UX" plus the first eight hex digits of a GUID, e.g. "UX3f2a9c1b". It
            // serves as the category id, code and title suffix, the document id, and the search
            // text.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            // The document points at the new category through DCT_ID and starts with the id, so a
            // name search for the id finds it. The category must be inserted first.
            Site.Exec("INSERT INTO ESS_DOCUMENTS (EDC_ID, EMP_ID, EDC_NAME, EDC_DESC, EDC_STATUS, DCT_ID, EDC_FILENAME, EDC_FILEEXT, EDC_MIMETYPE) VALUES ('" + id + "', 'UXT1', '" + id + " handbook', 'Rules', 1, '" + id + "', 'h', '.pdf', 'application/pdf')");
            try
            {
                Site site = Open(path);
                // The document must not be shown before the search, so a match after the search
                // comes from the search itself.
                Assert.DoesNotContain(id + " handbook", site.Html);
                site.PostBack(P + "btnSearch", P + "txtDocName", id);
                // (?s) lets .* run across lines. The document name must stand between > and <, and
                // the category title must follow later, either in a plain <td> cell or as the
                // selected option of a dropdown. The two forms cover the two screens of the
                // theory.
                Assert.Matches("(?s)>" + id + " handbook<.*(<td>|selected=\"selected\">\\s*)Category " + id + "\\s*<", site.Html);
            }
            finally { Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE EDC_ID = '" + id + "'"); Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'"); }
        }

        // The employee's document download: a search whose first document is his own does not list another employee's
        // document that is not assigned to him (only the first row's owner was checked).
        [Fact]
        public void DocumentDownload_OthersDocumentNotListed_WhenFirstIsOwn()
        {
            // The document ids end in A and B and the names begin "a" and "b", so the user's own
            // document sorts ahead of the other employee's by either id or name.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            Site.Exec("INSERT INTO ESS_DOCUMENTS (EDC_ID, EMP_ID, EDC_NAME, EDC_DESC, EDC_STATUS, DCT_ID, EDC_FILENAME, EDC_FILEEXT, EDC_MIMETYPE) VALUES ('" + id + "A', 'UXT1', '" + id + " a handbook', 'Rules', 1, '" + id + "', 'h', '.pdf', 'application/pdf')");
            // The second document belongs to UXOTHER and shares the category, so one search by the
            // id returns both rows.
            Site.Exec("INSERT INTO ESS_DOCUMENTS (EDC_ID, EMP_ID, EDC_NAME, EDC_DESC, EDC_STATUS, DCT_ID, EDC_FILENAME, EDC_FILEEXT, EDC_MIMETYPE) VALUES ('" + id + "B', 'UXOTHER', '" + id + " b payroll', 'Pay', 1, '" + id + "', 'p', '.pdf', 'application/pdf')");
            try
            {
                Site site = Open("Ess/DocumentDownload.aspx?M=7&S=0");
                site.PostBack(P + "btnSearch", P + "txtDocName", id);
                // Only the other employee's document is checked absent; the user's own row isn't
                // asserted either way.
                Assert.DoesNotContain(id + " b payroll", site.Html);
            }
            finally { Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'"); Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'"); }
        }

        // HR's document upload: a document needs its category; uploaded with it, its file is stored and listed.
        [Fact]
        public void DocumentUpload_UploadsDocument_NeedsCategory()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            try
            {
                Site site = Open("Ess/DocumentUpload.aspx?M=7&S=2");
                // This first upload posts a name and a file but no ddlDocCategory, so it must be
                // refused. The label is read by its full client id,
                // ctl00_ContentPlaceHolder1_lblMessage.
                site.PostFile(P + "btnUpload", P + "fuDoc", "rules.pdf", "%PDF-1.4", P + "txtDocumentName", id + " rules");
                Assert.Equal("Please Select Category.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The same upload repeated with the category and a description must save.
                site.PostFile(P + "btnUpload", P + "fuDoc", "rules.pdf", "%PDF-1.4", P + "txtDocumentName", id + " rules", P + "ddlDocCategory", id, P + "txtDescription", "Office rules");
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // CONCAT_WS joins the columns with spaces. The expected "<id> rules.pdf .pdf
                // Office rules" shows the file name stored with its extension and the extension
                // also stored on its own, dot included.
                Assert.Equal(id + " rules.pdf .pdf Office rules", Scalar("SELECT CONCAT_WS(' ', DCT_ID, EDC_FILENAME, EDC_FILEEXT, EDC_DESC) FROM ESS_DOCUMENTS WHERE EDC_NAME = '" + id + " rules'"));
                // In the list, the saved name is in a span and the row's category appears later as
                // the selected option.
                Assert.Matches("(?s)>" + id + " rules</span>.*selected=\"selected\">\\s*Category " + id + "\\s*<", site.Html);
            }
            finally
            {
                // Documents are deleted by category first, so the category row has nothing left
                // pointing at it.
                Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'");
            }
        }

        // HR's document list: a document's row Edit brings its name and description into the form, and its description
        // typed in the row is stored by the row's Update, keeping its name, category and file.
        [Theory]
        [InlineData("Ess/DocumentUpload.aspx?M=7&S=2")]
        [InlineData("csp/DocumentUpload.aspx?M=7&S=2")]
        public void DocumentUpload_RowDescriptionEdited(string path)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            // The stored file name 'h.pdf' and status 1 are checked unchanged after the row
            // update.
            Site.Exec("INSERT INTO ESS_DOCUMENTS (EDC_ID, EMP_ID, EDC_NAME, EDC_DESC, EDC_STATUS, DCT_ID, EDC_FILENAME, EDC_FILEEXT, EDC_MIMETYPE) VALUES ('" + id + "', 'UXT1', '" + id + " handbook', 'Rules', 1, '" + id + "', 'h.pdf', '.pdf', 'application/pdf')");
            try
            {
                Site site = Open(path);
                site.PostBack(P + "btnSearch", P + "txtDocName", id);
                // The pattern takes a postback target made of word characters and $ that contains
                // "DLGrid$". It must end just before the HTML-encoded "','')\">Edit<" of the Edit
                // link. The lookbehind makes the match start at the beginning of the name, not
                // partway through it.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+DLGrid\$[\w$]+(?=&#39;,&#39;&#39;\)"">Edit<)").Value);
                // Row Edit copies the document's name and description into the form's text boxes,
                // which Box reads by name.
                Assert.Equal(id + " handbook", Box(site, "txtDocumentName"));
                Assert.Equal("Rules", Box(site, "txtDescription"));
                // Group 1 is the posted name of the row's tbDocDesc box inside DLGrid, so Update
                // can send the new description under that name.
                string desc = Regex.Match(site.Html, @"name=""([\w$]+DLGrid\$\w+\$tbDocDesc)""").Groups[1].Value;
                // The same lookahead pattern finds the row's Update target, which is posted with
                // only the row description changed.
                site.PostBack(Regex.Match(site.Html, @"(?<![\w$])[\w$]+DLGrid\$[\w$]+(?=&#39;,&#39;&#39;\)"">Update<)").Value, desc, "Office rules");
                // The columns joined with '|' must read "<id> handbook|<id>|Office
                // rules|1|h.pdf|.pdf": only the description changed, and the name, category,
                // status, file and extension are unchanged.
                Assert.Equal(id + " handbook|" + id + "|Office rules|1|h.pdf|.pdf", Scalar("SELECT CONCAT_WS('|', EDC_NAME, DCT_ID, EDC_DESC, EDC_STATUS, EDC_FILENAME, EDC_FILEEXT) FROM ESS_DOCUMENTS WHERE EDC_ID = '" + id + "'"));
                Assert.Contains(">Office rules</span>", site.Html);
            }
            finally { Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE EDC_ID = '" + id + "'"); Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'"); }
        }

        // HR's document list: a document uploaded there opens from its row's edit image (lnkEdit) in Add Document with its
        // values (SelectByID loads it), and its description changed there is stored by Update, which keeps its file (it was
        // cleared when no new file was given).
        [Theory]
        [InlineData("Ess/DocumentUpload.aspx?M=7&S=2")]
        [InlineData("csp/DocumentUpload.aspx?M=7&S=2")]
        public void DocumentUpload_RowOpenedInAddDocument_DescriptionUpdated(string path)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            try
            {
                Site site = Open(path);
                // The document is created through the page rather than by SQL, so the row holds
                // exactly what an upload stores.
                site.PostFile(P + "btnUpload", P + "fuDoc", "rules.pdf", "%PDF-1.4", P + "txtDocumentName", id + " rules", P + "ddlDocCategory", id, P + "txtDescription", "Office rules");
                site.PostBack(P + "btnSearch", P + "txtDocName", id);
                // The first input tag containing lnkEdit is HTML-decoded so its encoded quotes
                // become real quotes. The script call is then parsed: group 1 is its first quoted
                // argument and group 2 its third.
                Match edit = Regex.Match(WebUtility.HtmlDecode(Regex.Match(site.Html, "<input[^>]*lnkEdit[^>]*>").Value), "WebForm_DoPostback\\(\"([^\"]*)\",\"\",\"([^\"]*)\"");
                // The postback goes to the URL taken from the image's script, with the first
                // argument as the event target.
                site.PostBackTo(edit.Groups[2].Value, edit.Groups[1].Value);
                // path.Split('/')[0] is "Ess" or "csp", so Add Document must open in the same
                // folder as the list, e.g. /Ess/AddDocument.aspx.
                Assert.EndsWith("/" + path.Split('/')[0] + "/AddDocument.aspx", site.Url.AbsolutePath);
                Assert.Equal(id + " rules", Box(site, "txtDocumentName"));
                Assert.Equal("Office rules", Box(site, "txtDescription"));
                // The value of the first option marked selected on the page must be the category
                // id.
                Assert.Equal(id, Regex.Match(site.Html, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value);
                // An empty file name and content send no new file, so Update receives only the
                // changed description.
                site.PostFile(P + "btnUpdate", P + "fuDoc", "", "", P + "txtDescription", "Staff rules");
                Assert.Equal("Record Saved Successfully", Message(site));
                // The stored file name and extension must still be rules.pdf and .pdf after an
                // update that sent no file.
                Assert.Equal(id + " rules|" + id + "|Staff rules|rules.pdf|.pdf", Scalar("SELECT CONCAT_WS('|', EDC_NAME, DCT_ID, EDC_DESC, EDC_FILENAME, EDC_FILEEXT) FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'"));
                // The page is reloaded by its own path and query, so the file label below reflects
                // the stored row rather than the postback.
                site.Get(site.Url.PathAndQuery);
                Assert.Equal("rules.pdf", site.Text("ctl00_ContentPlaceHolder1_lblfuDocName"));
            }
            finally { Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'"); Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'"); }
        }

        // The evidence pop-ups of a record (family/personal, references): an evidence file attached with its description is
        // stored and listed, and detached again.
        [Theory]
        [InlineData("Ess/EmpAttachEvidence.aspx?ViewTag=0&ScreenName=FAM&RefNo={0}&EmpId=UXT1", "SETUP_EMP_EVIDENCE", "REF_NO")]
        [InlineData("Pers/EmpAttachReferenceEvidence.aspx?ViewTag=0&RefNo={0}&EmpId=UXT1", "SETUP_EMP_REFERENCE_DOCS", "REF_SEQ_NO")]
        public void EvidencePopup_AttachesAndDetachesEvidence(string path, string table, string refColumn)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Random.Next's upper bound is exclusive, so refNo is six digits from 100000 to
            // 999998.
            int refNo = new Random().Next(100000, 999999);
            try
            {
                // string.Format puts refNo into the {0} of the path, so the pop-up attaches to
                // that reference number.
                Site site = Open(string.Format(path, refNo));
                site.PostFile("btnUpload", "fuDoc", "degree.pdf", "%PDF-1.4", "txtDescription", "Scan " + id);
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                // The table and reference column come from the case. The file name and extension
                // are read back joined by a space, e.g. "degree.pdf .pdf".
                Assert.Equal("degree.pdf .pdf", Scalar("SELECT CONCAT_WS(' ', EVD_FILENAME, EVD_EXT) FROM " + table + " WHERE EMP_ID = 'UXT1' AND " + refColumn + " = " + refNo + " AND EVD_DESC = 'Scan " + id + "'"));
                Assert.Contains(">Scan " + id + "</span>", site.Html);
                site.PostBack("rptEvidence$ctl00$lnkRemove");
                Assert.Equal("Document Detached Successfully", site.Text("lblMessage"));
                // The count is taken by reference number alone, so every evidence row under it
                // must be gone, not just the one with this description.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + refColumn + " = " + refNo)));
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + refColumn + " = " + refNo); }
        }

        // ESS documents: a document uploaded (its extension in either case) is stored as a request awaiting verification; a file
        // of another kind is refused.
        [Theory]
        [InlineData("notes.txt", "Document Attached Successfully", 1)]
        [InlineData("Scan.PDF", "Document Attached Successfully", 1)]
        [InlineData("tool.exe", "This Extension file is not allowed", 0)]
        public void MyDocuments_UploadIsStored_OfItsKindsOnly(string file, string message, int stored)
        {
            // Ticks modulo 100000000 keeps at most eight digits, e.g. ticks ending in 12345678
            // give "U19D12345678". The same value keys the user, the employee and the documents.
            string k = "U19D" + DateTime.Now.Ticks % 100000000;
            string token;
            try
            {
                // The finally block removes the rows keyed by k from DOCUMENT_TEMP, SETUP_EMPLOYEE
                // and ADMIN_USERS.
                Site site = SignedIn(out token, k);
                site.Get("Ess/MyDocuments.aspx?M=7&S=0", token);
                // No event target is passed; btnUpload is sent as a posted field and value
                // instead, together with the file, the description and the rbNone radio.
                site.PostFile("", P + "fuDoc", file, "content " + k, P + "btnUpload", "btnUpload", P + "txtDescription", "Doc " + k, P + "rbNone", "rbNone");
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The UPDATE changes DOC_VIEW_RIGHTS on matching rows, and the count Exec returns
                // is compared with stored. It gives 1 when the upload reached DOCUMENT_TEMP and 0
                // when refused. The file name must match exactly, so "Scan.PDF" keeps its case.
                Assert.Equal(stored, Site.Exec("UPDATE DOCUMENT_TEMP SET DOC_VIEW_RIGHTS = 0 WHERE EMP_ID = '" + k + "' AND DOC_FILENAME = '" + file + "' AND DOC_DESC = 'Doc " + k + "'"));
            }
            finally
            {
                foreach (string t in new[] { "DOCUMENT_TEMP", "SETUP_EMPLOYEE" }) Site.Exec("DELETE FROM " + t + " WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + k + "'");
            }
        }

        // A workflow request's evidence: a file of another kind refused; a document attached is stored and listed, viewed
        // and opened (the file's content comes back), then detached.
        [Fact]
        public void TemplateEvidence_AttachedListedAndDetached()
        {
            // The URL ends in "Mode=", so appending "Attach" or "View" picks the pop-up's mode.
            // The random TmpId keeps this test's rows apart from others.
            string tmp = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), url = "Ess/TemplateAttachReferenceEvidence.aspx?TmpId=" + tmp + "&SeqNo=7&WFId=ESSVH&EmpId=UXT1&Mode=";
            try
            {
                Site site = Open(url + "Attach");
                // The .exe is posted first, before any evidence exists, so its refusal can't be
                // confused with a later row.
                site.PostFile("btnUpload", "fuDoc", "tool.exe", "EXE", "txtDescription", "Tool");
                Assert.Equal("This Extension file is not allowed", site.Text("lblMessage"));
                site.PostFile("btnUpload", "fuDoc", "bill.pdf", "PDF21", "txtDescription", "Hotel bill");
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                Assert.Equal("bill.pdf,Hotel bill", Scalar("SELECT CONCAT(TEVD_FILENAME, ',', TEVD_DESC) FROM WF_TEMPLATE_EVIDENCE WHERE TMP_ID = '" + tmp + "' AND FLD_SEQUENCENO = 7 AND EMP_ID = 'UXT1'"));
                // The file name is listed as a link whose postback target ends in lnkOpen.
                Assert.Contains("lnkOpen&#39;,&#39;&#39;)\">bill.pdf</a>", site.Html);
                site.Get(url + "View");
                Assert.Equal("View Evidences", site.Text("contenttitle"));
                // View mode must show no fuDoc file input.
                Assert.DoesNotContain("name=\"fuDoc\"", site.Html);
                site.PostBack("rptViewEvidence$ctl00$lnkOpen");
                // Opening from the view list answers with the file's own bytes, which start with
                // the uploaded "PDF21".
                Assert.StartsWith("PDF21", site.Html);
                // Detaching needs Attach mode, because the remove link is on the rptEvidence
                // repeater there.
                site.Get(url + "Attach");
                site.PostBack("rptEvidence$ctl00$lnkRemove");
                Assert.Equal("Document Detached Successfully", site.Text("lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM WF_TEMPLATE_EVIDENCE WHERE TMP_ID = '" + tmp + "'")));
            }
            finally { Site.Exec("DELETE FROM WF_TEMPLATE_EVIDENCE WHERE TMP_ID = '" + tmp + "'"); }
        }
    }
}
