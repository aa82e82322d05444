/*
 * Exercises the correspondence screens and a few related ones the same way: sign in, open a page
 * with its token, post what a user would, then check the page's message and the rows in the
 * database. LetterTemplate sets up report group 24001, template 24010, its two criteria rows and
 * employee UX24E1, shared by the generate, print and mail tests. The template's document holds
 * «Entity.Attribute» bookmarks and a «Reference #». Tests that count rows either delete theirs
 * first or use fixed ids re-created on each run, and tests with generated codes delete what they
 * made at the end. Checkbox, button and tree-node names are read out of the returned HTML with
 * regular expressions. Posting a name that no control has stands for leaving every box unticked.
 */
using System;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The correspondence screens (csp/): report groups and templates, letters generated, printed and mailed, exit interviews and clearance.</summary>
    public class LetterScreenTests
    {
        /// <summary>A letter template of the employee entity (code and first name its criteria, a reference number) and an employee to write to.</summary>
        static void LetterTemplate()
        {
            // Group id 24001 is the rg value in the letters, generate and print URLs below.
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            // With prefix UX24-, length 4 and padding on, the first reference comes out as
            // UX24-0001, as LetterGeneratedForTheEmployeeTicked expects; entity 1 is the Employee
            // entity whose bookmarks the document uses.
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Entity_Id, Module_Id, Tmplt_Active, Tmplt_Document, Tmplt_DocGeneration, Tmplt_DocPrefix, Tmplt_DocNoLength, Tmplt_AllowPadding) VALUES (24010, 'UX24OF', 'UX24 offer letter', 24001, 1, 1, 1, '<p>Dear «Employee.First Name» («Employee.Code»), ref «Reference #»</p>', 'Individual', 'UX24-', 4, 1)");
            // Two active criteria rows for entity 1; attribute id 1 is the one the Attributes
            // screen lists as Employee.Code.
            Site.Exec("INSERT IGNORE INTO RPT_TMPLTSELECTIONCRITERIA (TPTSNCR_ID, TMPLT_ID, ENTITY_ID, TPTSNCR_AATID, TPTSNCR_ACTIVE) VALUES (24010, 24010, 1, 1, 1), (24011, 24010, 1, 2, 1)");
            // UX24E1 is the employee whose row is ticked and who receives the letters.
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UX24E1', 'UX24E1', 'Nadia', 'Letter', '1')");
        }

        /// <summary>An exit interview is saved for the employee whose code is typed in (his details filled in from it); without a last working day it is refused.</summary>
        [Theory]
        [InlineData("2026-12-31", "Record Saved Successfully", 1)]
        [InlineData("", "Please Enter Last Working Day", 0)]
        public void ExitInterviewSaved(string lastDay, string message, int rows)
        {
            // Earlier interviews are cleared so the count below is 0 or 1 and an old row cannot
            // satisfy the saved case.
            Site.Exec("DELETE FROM Emp_ExitInterview WHERE Emp_ID = 'UX24X'");
            // The placement is replaced so UX24X has exactly one, in department UX24D; the saved
            // department title comes through it.
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX24X'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_DESIGNATION) VALUES ('UX24X', '1', 'UX24D', 'UX24N')");
            JobSetups();
            // The name, personal e-mail and join date the page fills in are read from this
            // employee row.
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_PERSONALEMAIL, EMP_JOINDATE) VALUES ('UX24X', 'UX24X', 'Exit', 'Leaver', '1', 'leaver@example.com', '2020-01-01')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "csp/ExitInterview.aspx?M=4&S=0", token);
            // Only the card number and the two dates are posted, so the name, department and
            // e-mail in the saved row must come from the employee's records; an empty last day
            // makes the save refuse.
            site.PostBack(P + "SaveChanges", P + "txt_CardNo", "UX24X", P + "Rdp_ResignationDate$dateInput", "2026-12-01", P + "Rdp_LastWorkingDay$dateInput", lastDay);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // TRIM lets the stored name carry surrounding spaces; every filled-in field and the
            // last day must match for the row to count.
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Emp_ExitInterview WHERE Emp_ID = 'UX24X' AND Emp_Code = 'UX24X' AND TRIM(Emp_Name) = 'Exit Leaver' AND Emp_Department = 'UX24 Department' AND Emp_PersonalEmail = 'leaver@example.com' AND Emp_LstDay = '2026-12-31'")));
        }

        /// <summary>An exit interview listed is deleted by its delete button; its resend, with no mail server, says the mail is not sent and keeps it.</summary>
        [Theory]
        [InlineData("DeleteButton", "Record Deleted Successfully.", 0)]
        [InlineData("ActionButton", "At this time Email not Sent, due to Email Service is not Working.\nKindly contact your IT Administrator.", 1)]
        public void ExitInterviewDeletedOrResent(string button, string message, int rows)
        {
            // INSERT IGNORE re-creates the row after the delete case removed it and leaves it
            // alone otherwise.
            Site.Exec("INSERT IGNORE INTO Emp_ExitInterview (Ext_ID, Emp_ID, Emp_Code, Emp_Name, Emp_PersonalEmail, Ext_Email_Status) VALUES ('UX24DEL', 'UX24DL', 'UX24DL', 'Delete Me', 'dl@example.com', 0)");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "csp/ExitInterview.aspx?M=4&S=0", token);
            // Singleline lets .*? cross lines from the UX24DL cell to the first control after it
            // whose name ends with the button asked for, which is that row's button.
            string name = System.Text.RegularExpressions.Regex.Match(html, "<td>UX24DL</td>.*?name=\"([^\"]*" + button + ")\"", System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value;
            // An empty event target with the button's name posted as a field is how a submit
            // button's click is sent; the posted value is arbitrary.
            site.PostBack("", name, "x");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // After a failed resend the interview must still be there.
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Emp_ExitInterview WHERE Emp_ID = 'UX24DL'")));
        }

        /// <summary>The exit interview form shows the employee's interview with what he filled on the portal.</summary>
        [Fact]
        public void ExitInterviewFormShowsTheAnswers()
        {
            // The interview row and its portal answers share employee id UX24F, the cid the form
            // is opened with.
            Site.Exec("INSERT IGNORE INTO Emp_ExitInterview (Ext_ID, Emp_ID, Emp_Code, Emp_Name, Emp_Department, Ext_Email_Status, Emp_LstDay) VALUES ('UX24F', 'UX24F', 'UX24F', 'Form Leaver', 'UX24 Department', 0, '2026-12-31')");
            Site.Exec("INSERT IGNORE INTO JP_EXITINTERVIEW (EIF_ED_EmpID, EIF_ED_Hod, EIF_PO_LeavingReason) VALUES ('UX24F', 'Head of UX', 'Moving abroad')");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "csp/ExitInterviewForm.aspx?cid=UX24F", token);
            Assert.Contains("value=\"Form Leaver\"", html);
            // The stored last day must be shown in day-month-year order.
            Assert.Contains("value=\"31-12-2026\"", html);
            Assert.Contains("value=\"Head of UX\"", html);
            // The leaving reason comes back as the content of a textarea, not a value attribute.
            Assert.Contains(">Moving abroad</textarea>", html);
        }

        /// <summary>An employee chosen from the clearance combo (his details filled in) is sent for clearance to the employee
        /// selected in the list: one row of his code stored; with no one selected it is refused.</summary>
        [Theory]
        [InlineData(true, "Record Saved Successfully", 1)]
        [InlineData(false, "Please Select Atleast One Employee", 0)]
        public void ClearanceSaved(bool selectClearer, string message, int rows)
        {
            // Old clearance rows and the placement are cleared so the count below is 0 or 1.
            Site.Exec("DELETE FROM EMP_CLEARANCE WHERE Emp_Code = 'UX24C'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX24C'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_DESIGNATION) VALUES ('UX24C', '1', 'UX24D', 'UX24N')");
            JobSetups();
            // UX24C is the leaver, with an NIC to be filled in; UX24H is the employee he is sent
            // to for clearance.
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_NIC, EMP_JOINDATE) VALUES ('UX24C', 'UX24C', 'Clear', 'Leaver', '1', '12345-1234567-1', '2020-01-01'), ('UX24H', 'UX24H', 'Clear', 'Head', '1', NULL, '2020-01-01')");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "csp/EmployeeClearance.aspx?M=4&S=0", token);
            // The option's value contains the code in square brackets and is decoded because the
            // attribute is HTML-encoded; the first match is the leaver's entry.
            string leaver = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(html, "<option value=\"([^\"]*\\[UX24C\\][^\"]*)\"").Groups[1].Value);
            // The search starts at the list box's name so UX24H's option is taken from lsbEmployee
            // rather than from any earlier option.
            string head = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(html.Substring(html.IndexOf("_lsbEmployee")), "<option value=\"([^\"]*\\[UX24H\\][^\"]*)\"").Groups[1].Value);
            // The combo posts itself back with the leaver chosen, and the NIC shown afterwards
            // proves his details were filled in.
            site.PostBack(P + "txt_CardNo", P + "txt_CardNo", leaver);
            Assert.Contains("value=\"12345-1234567-1\"", site.Html);
            // An empty list-box value stands for no one selected.
            site.PostBack(P + "SaveChanges", P + "Rdp_ResignationDate$dateInput", "2026-12-01", P + "Rdp_LastWorkingDay$dateInput", "2026-12-31",
                P + "ddl_ReasonForLeaving", "LT01", P + "lsbEmployee", selectClearer ? head : "");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The row must link the leaver to UX24H with the posted reason and last working day.
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM EMP_CLEARANCE WHERE Emp_Code = 'UX24C' AND EmpAct_Code = 'UX24H' AND ClrReason = 'LT01' AND ClrLstDay = '2026-12-31'")));
        }

        /// <summary>A report group added on the detail tab is stored and listed.</summary>
        [Fact]
        public void ReportGroupAdded()
        {
            // The GUID tail makes the title unique, and the code is the title from index 10 on, so
            // it differs on each run too; the group is deleted at the end.
            string token, title = "UX24 group " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = SignedIn(out token);
            Opened(site, "csp/ReportGroup.aspx?M=4&S=0", token);
            // ClickTab switches to Add New before the fields are posted, as a user would.
            site.ClickTab("Add New");
            site.PostBack(P + "SaveChanges", P + "RptGrp_Code", title.Substring(10), P + "RptGrp_Title", title, P + "RptGrp_Description", "letters");
            Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RPT_GROUP WHERE RptGrp_Title = '" + title + "'")));
            // The new group must also be listed in the page the save returns.
            Assert.Contains(title, site.Html);
            Site.Exec("DELETE FROM RPT_GROUP WHERE RptGrp_Title = '" + title + "'");
        }

        /// <summary>The letters screens (correspondence, recruitment) list the templates of the report group chosen, each with its generate and print links.</summary>
        [Theory]
        [InlineData("csp/Letters.aspx?M=4&S=0&id=24001", "GenerateDocument.aspx?id=24001&amp;rg=24001", "PrintDocument.aspx?id=24001&amp;rg=24001")]
        [InlineData("rec/Letter.aspx?M=1&S=0&id=24001", "GenerateDocuments.aspx?id=24001&amp;rg=24001", "PrintDocument.aspx?id=24001&amp;rg=24001")]
        public void LettersListTemplatesOfGroup(string path, string generate, string print)
        {
            // Template 24001 in group 24001 gives the id=24001&rg=24001 expected in both links.
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Tmplt_Active) VALUES (24001, 'UX24T', 'UX24 warning letter', 24001, 1)");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, path, token);
            Assert.Contains("UX24 warning letter", html);
            // Recruitment links to GenerateDocuments.aspx and correspondence to
            // GenerateDocument.aspx, while both print through PrintDocument.aspx; the ampersands
            // are HTML-encoded.
            Assert.Contains(generate, html);
            Assert.Contains(print, html);
        }

        /// <summary>A letter template needs its report group, code, title and an HTML file, in that order.</summary>
        [Theory]
        [InlineData("0", "X1", "T", "Please select category")]
        [InlineData("24001", "", "T", "Please! enter code.")]
        [InlineData("24001", "X1", "", "Please! enter title.")]
        [InlineData("24001", "X1", "T", "Please! Select valid html file.")]
        public void ReportTemplateRequiresGroupCodeTitleAndFile(string group, string code, string title, string message)
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "csp/ReportTemplate.aspx?M=4&S=0", token);
            // A chosen group goes through its own postback first, as picking it in the list would;
            // the 0 case leaves it unchosen.
            if (group != "0") site.PostBack(P + "ddlReportGroup", P + "ddlReportGroup", group);
            // No file is ever posted, so only a case with group, code and title all filled reaches
            // the file check; each case fills every field checked before the one it leaves out.
            site.PostBack(P + "btnSaveTemplate", P + "ddlReportGroup", group, P + "txtCode", code, P + "txtTitle", title);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
        }

        /// <summary>A letter template is saved in the report group chosen with its HTML file (kept in the template) and listed in the group; a file of another kind is refused.
        /// The file is chosen first: the file box's UploadFile posts the page back with it, and the page keeps it for the save and names it.</summary>
        [Theory]
        [InlineData("ux24letter.html", "Record Saved Successfully", 1)]
        [InlineData("ux24letter.txt", "Invalid file format, please select only html file", 0)]
        public void ReportTemplateSavedWithItsFile(string file, string message, int rows)
        {
            // The group and an existing template are in place so the list that the new template
            // joins is not empty.
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Tmplt_Active) VALUES (24001, 'UX24T', 'UX24 warning letter', 24001, 1)");
            // L plus seven GUID hex digits gives an eight-character code unique to the run,
            // deleted at the end.
            string token, code = "L" + Guid.NewGuid().ToString("N").Substring(0, 7);
            Site site = SignedIn(out token);
            Opened(site, "csp/ReportTemplate.aspx?M=4&S=0", token);
            // The group is chosen first and posted again with each later step, so it stays chosen
            // throughout.
            site.PostBack(P + "ddlReportGroup", P + "ddlReportGroup", "24001");
            // Posting the tab control with event argument 1 moves to the tab holding the file box.
            site.PostBack(P + "tabTemplate", "__EVENTARGUMENT", "1", P + "ddlReportGroup", "24001");
            // These two checks pin how a browser sends the file: choosing it calls UploadFile,
            // which posts back with the box's own name as the event target, exactly as PostFile
            // does next.
            Assert.Contains("name=\"" + P + "txtFileUpload\" id=\"ctl00_ContentPlaceHolder1_txtFileUpload\" onchange=\"UploadFile(this)\"", site.Html);
            Assert.Contains("function UploadFile(box) { __doPostBack(box.name, ''); }", site.Html);
            site.PostFile(P + "txtFileUpload", P + "txtFileUpload", file, "<html><body>Dear [EMP_NAME]</body></html>", P + "ddlReportGroup", "24001");
            // The page names the file it kept from that postback; the save that follows posts no
            // file of its own.
            Assert.Equal(file, site.Text("ctl00_ContentPlaceHolder1_lblfilename"));
            // The save sends only the group, code, title and module, relying on the file the page
            // kept.
            site.PostBack(P + "btnSaveTemplate", P + "ddlReportGroup", "24001", P + "txtCode", code, P + "txtTitle", "UX24 letter " + code, P + "ddlModule", "1");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The template's document must equal the file's content exactly; the .txt case stores
            // no row.
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + code + "' AND RptGrp_Id = 24001 AND Tmplt_Document = '<html><body>Dear [EMP_NAME]</body></html>'")));
            // The new template is listed in the group only when it was saved.
            Assert.Equal(rows == 1, site.Html.Contains("<td>UX24 letter " + code + "</td>"));
            Site.Exec("DELETE FROM RPT_TEMPLATE WHERE Tmplt_Code = '" + code + "'");
        }

        /// <summary>A letter is generated from its template for the employee ticked in the list (its bookmarks filled in, numbered with the template's prefix) and opened for printing; with none ticked none is.</summary>
        [Theory]
        [InlineData("csp/GenerateDocument.aspx?id=24010&rg=24001&M=4&S=0", true, "")]
        [InlineData("csp/GenerateDocument.aspx?id=24010&rg=24001&M=4&S=0", false, "To generate document, select one or more rows from grid")]
        [InlineData("rec/GenerateDocuments.aspx?id=24010&rg=24001&M=1&S=0", true, "")]
        public void LetterGeneratedForTheEmployeeTicked(string path, bool tick, string message)
        {
            LetterTemplate();
            // Old documents of template 24010 are removed so the queries below see only this run's
            // letter.
            Site.Exec("DELETE FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, path, token);
            // The checkbox taken is the one in the row whose third cell is UX24E1, after an empty
            // second cell.
            string box = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkGenerate)\" /></td><td></td><td>UX24E1</td>").Groups[1].Value;
            // unticked is a name no checkbox has, so nothing ticked is posted in that case.
            html = site.PostBack(P + "btnPreview", tick ? box : "unticked", "on");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage").Trim());
            // Both bookmarks are filled from UX24E1, and «Reference #» becomes the prefix plus the
            // number padded to four digits; with no tick no document exists, so null is expected.
            Assert.Equal(tick ? "<p>Dear Nadia (UX24E1), ref UX24-0001</p>" : null, Scalar("SELECT DOC_LETTER FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010 AND DOC_RECIPIENTID = 'UX24E1'"));
            // With nothing generated the DOC_ID query gives null, the concatenation ends in
            // DocumentNo=' with no id, and the page must not contain it.
            Assert.Equal(tick, html.Contains("ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=" + Scalar("SELECT DOC_ID FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010") + "'"));
        }

        /// <summary>Letters generated for two employees ticked in the recruitment letters list are each opened for printing in a window of their own.</summary>
        [Fact]
        public void LettersGeneratedForTwoEmployees_EachOpenedForPrinting()
        {
            LetterTemplate();
            // A second employee is added so two rows can be ticked.
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UX24E2', 'UX24E2', 'Omar', 'Letter', '1')");
            Site.Exec("DELETE FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "rec/GenerateDocuments.aspx?id=24010&rg=24001&M=1&S=0", token);
            string first = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkGenerate)\" /></td><td></td><td>UX24E1</td>").Groups[1].Value;
            string second = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkGenerate)\" /></td><td></td><td>UX24E2</td>").Groups[1].Value;
            // Both boxes are posted ticked in a single preview.
            html = site.PostBack(P + "btnPreview", first, "on", second, "on");
            // Each employee's own DOC_ID must appear in a print link, one link per letter.
            foreach (string employee in new[] { "UX24E1", "UX24E2" })
                Assert.Contains("ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=" + Scalar("SELECT DOC_ID FROM RPT_DOCUMENT WHERE TMPLT_ID = 24010 AND DOC_RECIPIENTID = '" + employee + "'") + "'", html);
        }

        /// <summary>A recruitment template's letters are chosen by hiring request (its list shown, the department's not); another module's by department.</summary>
        [Theory]
        [InlineData("rec/GenerateDocuments.aspx?id={0}&rg=24001&M=1&S=0", 2, true)]
        [InlineData("rec/GenerateDocuments.aspx?id={0}&rg=24001&M=1&S=0", 1, false)]
        [InlineData("csp/GenerateDocument.aspx?id={0}&rg=24001&M=4&S=0", 2, true)]
        public void LetterFiltersOfTheTemplatesModule(string path, int module, bool request)
        {
            LetterTemplate();
            // Template 24014 belongs to module 2, while 24010 from LetterTemplate belongs to
            // module 1.
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Entity_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (24014, 'UX24RC', 'UX24 recruitment letter', 24001, 1, 2, 1, '<p>Dear «Employee.First Name»</p>')");
            Site.Exec("INSERT IGNORE INTO RPT_TMPLTSELECTIONCRITERIA (TPTSNCR_ID, TMPLT_ID, ENTITY_ID, TPTSNCR_AATID, TPTSNCR_ACTIVE) VALUES (24014, 24014, 1, 1, 1)");
            string token;
            Site site = SignedIn(out token);
            // The template id is picked by module, so the module alone decides the filter: the csp
            // case with module 2 also shows the hiring request list.
            string html = Opened(site, string.Format(path, module == 2 ? 24014 : 24010), token);
            Assert.Equal(request, html.Contains("name=\"" + P + "ddl_HiringRequest\""));
            // Exactly one of the two filters is shown: the department list only when the request
            // list is absent.
            Assert.Equal(!request, html.Contains("name=\"" + P + "ddl_Department\""));
        }

        /// <summary>A letter generated for an employee is listed among the template's documents, printed (its print count goes up) and opened in the report viewer; printing with none ticked is refused.</summary>
        [Theory]
        [InlineData("csp", true, "", 1)]
        [InlineData("csp", false, "Please Select at Least One Employee", 0)]
        [InlineData("rec", true, "", 1)]
        public void LetterPrinted(string folder, bool tick, string message, int printed)
        {
            LetterTemplate();
            JobSetups();
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'UX24E1'");
            // UX24E1 is given a placement in the UX24 department, location and section before the
            // search.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT, PL_LOCATION, PL_DIVISION) VALUES ('UX24E1', '1', 'UX24D', 'UX24L', 'UX24S')");
            // Document 24090 is re-created on every run so its print count starts unset.
            Site.Exec("DELETE FROM RPT_DOCUMENT WHERE DOC_ID = 24090");
            Site.Exec("INSERT INTO RPT_DOCUMENT (DOC_ID, TMPLT_ID, DOC_NUMBER, DOC_DATE, DOC_LETTER, DOC_KEYCOLUMNS, DOC_KEYVALUES, MODULE_ID, DOC_RECIPIENTID) VALUES (24090, 24010, 'UX24-P001', NOW(), '<p>Dear Nadia</p>', 'EMP_ID', 'UX24E1', 1, 'UX24E1')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, folder + "/PrintDocument.aspx?id=24010&M=4&S=0", token);
            // The document rows are read from the page returned by the search.
            string html = site.PostBack(P + "btnSearch");
            // The checkbox is the one in the row with UX24E1, any second cell, then document
            // number UX24-P001.
            string box = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*ChkBox)\" /></td><td>UX24E1</td><td>[^<]*</td><td>UX24-P001</td>").Groups[1].Value;
            html = site.PostBack(P + "btnPreview", tick ? box : "unticked", "on");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // IFNULL reads an unset count as 0, so the refused case expects 0 and one print
            // expects 1.
            Assert.Equal((long)printed, Convert.ToInt64(Scalar("SELECT IFNULL(DOC_PRINTCOUNT, 0) FROM RPT_DOCUMENT WHERE DOC_ID = 24090")));
            // The space after 24090 in the expected text means only that exact id matches.
            Assert.Equal(tick, html.Contains("ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=24090 "));
        }

        /// <summary>A letter sent to the signed-in employee is in his mail box; previewed, it opens in the report viewer, and he mails it on (queued with the letter as its body).</summary>
        [Fact]
        public void LetterInTheMailBoxPreviewedAndMailed()
        {
            LetterTemplate();
            // ux24mail's placement is replaced on each run, like the other employees' placements
            // here.
            Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = 'ux24mail'");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('ux24mail', '1')");
            // Queued mails to this recipient are cleared so the body read at the end is this
            // run's.
            Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_RECIPIENT = 'ux24mail@example.com'");
            Site.Exec("DELETE FROM RPT_DOCUMENT WHERE DOC_ID = 24092");
            // Document 24092 is sent by UX24E1 to ux24mail, the user signed in next, so it is in
            // his inbox.
            Site.Exec("INSERT INTO RPT_DOCUMENT (DOC_ID, TMPLT_ID, DOC_NUMBER, DOC_DATE, DOC_LETTER, DOC_KEYCOLUMNS, DOC_KEYVALUES, MODULE_ID, DOC_SENDERID, DOC_RECIPIENTID) VALUES (24092, 24010, 'UX24-M001', NOW(), '<p>Dear Mail</p>', 'EMP_ID', 'ux24mail', 1, 'UX24E1', 'ux24mail')");
            Site site = UserSignedIn("ux24mail", "mail24");
            string html = Opened(site, "csp/mailbox.aspx?M=4&S=0", Token(site));
            Assert.Contains("<td>UX24-M001</td>", html);
            // The capture is the row's name prefix, everything before btn_Preview, and it is
            // reused for both of the row's image buttons.
            string row = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*)btn_Preview\"").Groups[1].Value;
            // An image button's click is posted as its name with .x and .y coordinates; box keeps
            // the inbox chosen so the same rows are listed.
            html = site.PostBack("", row + "btn_Preview.x", "1", row + "btn_Preview.y", "1", P + "box", "rdo_Inbox");
            Assert.Contains("ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=24092'", html);
            // The mail button is clicked the same way, with the inbox still chosen.
            site.PostBack("", row + "btn_SendEmail.x", "1", row + "btn_SendEmail.y", "1", P + "box", "rdo_Inbox");
            Assert.Equal("Email Sent Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The queued mail's subject is the template's title and its body the letter as stored.
            Assert.Equal("<p>Dear Mail</p>", Scalar("SELECT MQ_BODY FROM ADMIN_MAILQUEUE WHERE MQ_RECIPIENT = 'ux24mail@example.com' AND MQ_SUBJECT = 'UX24 offer letter'"));
        }

        /// <summary>A template's document is saved with the bookmarks put in it and the entity they come from; without an entity it is refused.</summary>
        [Theory]
        [InlineData("1", "Record Saved Successfully", "<p>Dear «Employee.First Name»</p>")]
        [InlineData("0", "Please select entities", "<p>Dear</p>")]
        public void TemplateBookmarksSaved(string entity, string message, string stored)
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            // The template is re-created with the bare document so the refused case can check that
            // it is unchanged.
            Site.Exec("DELETE FROM RPT_TEMPLATE WHERE Tmplt_Id = 24012");
            Site.Exec("INSERT INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (24012, 'UX24BM', 'UX24 bookmark letter', 24001, 1, 1, '<p>Dear</p>')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "csp/Bookmark.aspx?id=24012&M=4&S=0", token);
            // The edited document is posted in both cases; only the entity differs.
            site.PostBack(P + "btnSave", P + "ddlEntities", entity, P + "txt_document", "<p>Dear «Employee.First Name»</p>");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // When refused, the document stays as it was inserted.
            Assert.Equal(stored, Scalar("SELECT Tmplt_Document FROM RPT_TEMPLATE WHERE Tmplt_Id = 24012"));
        }

        /// <summary>The entity chosen for a template without one is the one its criteria columns open for, also after the template is saved.</summary>
        [Fact]
        public void TemplateEntityChosen_CriteriaColumnsOpenForIt()
        {
            Site.Exec("INSERT IGNORE INTO RPT_GROUP (RptGrp_Id, RptGrp_Code, RptGrp_Title) VALUES (24001, 'UX24G', 'UX24 letters')");
            Site.Exec("DELETE FROM RPT_TEMPLATE WHERE Tmplt_Id = 24015");
            // Template 24015 is inserted without an Entity_Id.
            Site.Exec("INSERT INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (24015, 'UX24BE', 'UX24 entity letter', 24001, 1, 1, '<p>Dear</p>')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "csp/Bookmark.aspx?id=24015&M=4&S=0", token);
            // The entity is chosen through its own postback; the save below posts no ddlEntities,
            // so the page must keep the choice.
            site.PostBack(P + "ddlEntities", P + "ddlEntities", "1");
            site.PostBack(P + "btnSave", P + "txt_document", "<p>Dear «Employee.First Name»</p>");
            Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The criteria link passes template id 24015 and entity 1 to NewWindow, with the
            // quotes HTML-encoded.
            Assert.Contains("onClick=\"NewWindow(&#39;24015&#39;,&#39;1&#39;); return false;\"", site.Html);
        }

        /// <summary>A document attached with its name, category and file (Add New of the upload list from the menu) is stored; without a category it is refused.</summary>
        [Theory]
        [InlineData(true, "Record Saved Successfully", 1)]
        [InlineData(false, "Please Select Category.", 0)]
        public void DocumentAttached(bool category, string message, int rows)
        {
            // A fresh id for each run names both the category and the document, and both are
            // deleted at the end.
            string id = "UX24" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Ess/DocumentUpload.aspx?M=7&S=2", token);
            // LinkButton1 is the Add New that must lead to AddDocument.aspx.
            site.PostBack(P + "LinkButton1");
            Assert.EndsWith("/Ess/AddDocument.aspx", site.Url.AbsolutePath);
            // The file, name and category are posted with btnAttach as the event target; 0 in
            // place of the category id is the refused case.
            site.PostFile(P + "btnAttach", P + "fuDoc", "policy.pdf", "%PDF-1.4", P + "txtDocumentName", id + " policy", P + "ddlDocCategory", category ? id : "0");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The stored row must carry the document's name, its category and the original file
            // name.
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ESS_DOCUMENTS WHERE EDC_NAME = '" + id + " policy' AND DCT_ID = '" + id + "' AND EDC_FILENAME = 'policy.pdf'")));
            Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'");
        }

        /// <summary>A document of a kind a browser runs as a page (HTML) is refused by Add Document, and no file is kept for it.</summary>
        [Fact]
        public void DocumentAttached_HtmlRefused()
        {
            string id = "UX24" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_DOC_CATEGORY (DCT_ID, DCT_CODE, DCT_TITLE) VALUES ('" + id + "', '" + id + "', 'Category " + id + "')");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Ess/DocumentUpload.aspx?M=7&S=2", token);
            site.PostBack(P + "LinkButton1");
            // Everything but the file type is valid here, so the refusal can only come from the
            // .html extension.
            site.PostFile(P + "btnAttach", P + "fuDoc", "policy.html", "<p>Policy</p>", P + "txtDocumentName", id + " policy", P + "ddlDocCategory", id);
            Assert.Equal("This Extension file is not allowed", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // No row may be stored for the refused file.
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ESS_DOCUMENTS WHERE EDC_NAME = '" + id + " policy'")));
            Site.Exec("DELETE FROM ESS_DOCUMENTS WHERE DCT_ID = '" + id + "'");
            Site.Exec("DELETE FROM SETUP_DOC_CATEGORY WHERE DCT_ID = '" + id + "'");
        }

        /// <summary>An attribute clicked in the entity tree (Code, whose id is its entity's) becomes a criteria column of the template (listed as entity.attribute), and is deleted from the list.</summary>
        [Fact]
        public void TemplateCriteriaColumnAddedAndDeleted()
        {
            // Template 24013 is entity 1, and its criteria are cleared so the counts below start
            // from 0.
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Entity_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (24013, 'UX24AT', 'UX24 criteria letter', 24001, 1, 1, 1, '<p>x</p>')");
            Site.Exec("DELETE FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = 24013");
            const string stored = "SELECT COUNT(*) FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = 24013 AND ENTITY_ID = 1 AND TPTSNCR_AATID = 1";
            string token;
            Site site = SignedIn(out token);
            Opened(site, "csp/Attributes.aspx?id=24013", token);
            // The node's argument is read from the postback of the link labelled Code and posted
            // as the event argument, as clicking the node does.
            site.PostBack("trEntities", "__EVENTARGUMENT", System.Text.RegularExpressions.Regex.Match(site.Html, "__doPostBack\\(&#39;trEntities&#39;,&#39;([^&]*)&#39;\\)\">Code<").Groups[1].Value);
            // This page's controls are named without the content placeholder prefix, as
            // btnInsertAttribute and lblMessage show.
            string html = site.PostBack("", "btnInsertAttribute", "x");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            // The new criteria column is listed as entity.attribute.
            Assert.Contains("<td>Employee.Code</td>", html);
            Assert.Equal(1L, Convert.ToInt64(Scalar(stored)));
            // The Delete link's target is read from the page the insert returned.
            site.PostBack(System.Text.RegularExpressions.Regex.Match(html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Delete").Groups[1].Value);
            Assert.Equal("Record Deleted Successfully", site.Text("lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar(stored)));
        }

        /// <summary>The entity itself (the root of the tree) clicked before an attribute does not stop the attribute becoming a criteria column under it.</summary>
        [Fact]
        public void TemplateCriteriaColumnAdded_AfterEntityClicked()
        {
            Site.Exec("INSERT IGNORE INTO RPT_TEMPLATE (Tmplt_Id, Tmplt_Code, Tmplt_Title, RptGrp_Id, Entity_Id, Module_Id, Tmplt_Active, Tmplt_Document) VALUES (24013, 'UX24AT', 'UX24 criteria letter', 24001, 1, 1, 1, '<p>x</p>')");
            Site.Exec("DELETE FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = 24013");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "csp/Attributes.aspx?id=24013", token);
            // The root node Employee is clicked first, then Code; the saved row must still be
            // entity 1 with attribute 1.
            site.PostBack("trEntities", "__EVENTARGUMENT", System.Text.RegularExpressions.Regex.Match(site.Html, "__doPostBack\\(&#39;trEntities&#39;,&#39;([^&]*)&#39;\\)\">Employee<").Groups[1].Value);
            site.PostBack("trEntities", "__EVENTARGUMENT", System.Text.RegularExpressions.Regex.Match(site.Html, "__doPostBack\\(&#39;trEntities&#39;,&#39;([^&]*)&#39;\\)\">Code<").Groups[1].Value);
            site.PostBack("", "btnInsertAttribute", "x");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = 24013 AND ENTITY_ID = 1 AND TPTSNCR_AATID = 1")));
            // The criteria row is removed so later runs of either criteria test start empty.
            Site.Exec("DELETE FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = 24013");
        }
    }
}
