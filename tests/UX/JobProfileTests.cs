/*
 * Drives the job profile screens the way a browser would. Each test signs in, opens a page with
 * its token and posts the fields a user would fill. It then checks the message the page shows and
 * the rows written, read back with a Scalar query. JobSetups runs first in every test so the UX24
 * department, location, section, job title, grade and designation codes being posted are there to
 * choose. Fixed rows such as job UX24JB and the ListedJob request go in with INSERT IGNORE, so
 * reruns reuse them, while saved positions get fresh GUID-based codes. Grid control and link names
 * are read out of the returned HTML with regular expressions before being posted back.
 */
using System;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The job profile screens (jp/): job positions and budgets by department, the jobs listing, the hierarchy report and the organisation chart.</summary>
    public class JobProfileTests
    {
        /// <summary>A job position saved with its department, location, section, job title, grade and designation; without a department it is refused.</summary>
        [Theory]
        [InlineData(true, "Record Saved Successfully", 1)]
        [InlineData(false, "Please Select Department", 0)]
        public void JobPositionSaved(bool withDepartment, string message, int rows)
        {
            JobSetups();
            // The code is J plus the first seven hex digits of a new GUID, eight characters such
            // as J3f9a0c1, so the count below finds only this run's row.
            string token, code = "J" + Guid.NewGuid().ToString("N").Substring(0, 7);
            Site site = SignedIn(out token);
            // Opened with id=0 the screen starts a new position; the other tests reopen it with
            // the stored JD_ID to reach the grids of a saved one.
            Opened(site, "jp/NewJD.aspx?M=0&S=1&id=0", token);
            // In the refused case 0 is posted in place of UX24D for the department, and the page
            // must stop before writing anything.
            site.PostBack(P + "SaveChanges", P + "txtJobCode", code, P + "txtJobDesc", "UX24 Clerk",
                P + "ddlDepartments", withDepartment ? "UX24D" : "0", P + "ddlLocation", "UX24L", P + "ddlSection", "UX24S",
                P + "ddlJobTitle", "UX24T", P + "ddlEmployeeGrade", "UX24G", P + "ddlDesignation", "UX24N");
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The cast to long matches Convert.ToInt64 so the two values compare as longs; the row
            // must also carry the posted department and designation, not just the code.
            Assert.Equal((long)rows, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM JPFL_JD WHERE JD_CODE = '" + code + "' AND DPT_ID = 'UX24D' AND DSG_ID = 'UX24N'")));
        }

        /// <summary>A saved job position's required qualification and experience, added in the footers of its Qualification and Experience grids, are stored.</summary>
        [Fact]
        public void JobPositionQualificationAndExperienceAdded()
        {
            JobSetups();
            // INSERT IGNORE leaves an existing UX24Q row as it is, so this setup can run on every
            // test run.
            Site.Exec("INSERT IGNORE INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('UX24Q', 'UX24Q', 'UX24 Bachelor', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_CODE, FNA_TITLE) VALUES ('UX24F', 'UX24F', 'UX24 Area')");
            string token, code = "J" + Guid.NewGuid().ToString("N").Substring(0, 7);
            Site site = SignedIn(out token);
            Opened(site, "jp/NewJD.aspx?M=0&S=1&id=0", token);
            site.PostBack(P + "SaveChanges", P + "txtJobCode", code, P + "txtJobDesc", "UX24 Auditor", P + "ddlDepartments", "UX24D",
                P + "ddlLocation", "UX24L", P + "ddlSection", "UX24S", P + "ddlJobTitle", "UX24T", P + "ddlEmployeeGrade", "UX24G", P + "ddlDesignation", "UX24N");
            // The page assigns the JD_ID itself, so it is looked up by the unique code just saved.
            string jd = Convert.ToString(Scalar("SELECT JD_ID FROM JPFL_JD WHERE JD_CODE = '" + code + "'"));
            // Reopening with the saved id loads the position together with its Qualification and
            // Experience grids.
            Opened(site, "jp/NewJD.aspx?id=" + jd + "&M=0&S=1", token);
            // The footer drop-down's name is found once and used both as the posted field and to
            // look up the option whose label is UX24 Bachelor.
            string qualification = Footer(site, "gvQualification", "ddlQLFTitleAdd");
            // Posting the footer's lnkAdd as the event target adds the row; major and pass-out
            // year are free text and come back joined by CONCAT_WS.
            site.PostBack(Footer(site, "gvQualification", "lnkAdd"), qualification, Option(site, qualification, "UX24 Bachelor"),
                Footer(site, "gvQualification", "txtQualificationMajorAdd"), "Accounts", Footer(site, "gvQualification", "txtQualificationPassOutYearAdd"), "2010");
            Assert.Equal("Record Saved Successfully", Message(site));
            Assert.Equal("Accounts 2010", Scalar("SELECT CONCAT_WS(' ', JDQUALIFICTAION_MAJOR, JDQUALIFICTAION_PASSOUTYEAR) FROM JPFL_JDQUALIFICATION WHERE JD_ID = '" + jd + "' AND QLF_ID = 'UX24Q'"));
            // Both experience drop-downs have their names found first, so each can be paired with
            // the option value matching its label.
            string area = Footer(site, "gvExperience", "ddlFNAAdd"), title = Footer(site, "gvExperience", "ddlJBTAdd");
            site.PostBack(Footer(site, "gvExperience", "lnkAdd"), area, Option(site, area, "UX24 Area"), title, Option(site, title, "UX24 Job Title"),
                Footer(site, "gvExperience", "txtMinExpAdd"), "2", Footer(site, "gvExperience", "txtMaxExpAdd"), "5", Footer(site, "gvExperience", "ddlExperienceTypeAdd"), "Relevant");
            Assert.Equal("Record Saved Successfully", Message(site));
            // The minimum and maximum come back with two decimals, so the posted 2 and 5 read as
            // 2.00 and 5.00.
            Assert.Equal("2.00 5.00 Relevant", Scalar("SELECT CONCAT_WS(' ', JDEXPERIENCE_MINEXP, JDEXPERIENCE_MAXEXP, JD_EXPERIENCETYPE) FROM JPFL_JDEXPERIENCE WHERE JD_ID = '" + jd + "' AND FNA_ID = 'UX24F' AND JBT_ID = 'UX24T'"));
            // The qualification's title must also show in the page returned after the experience
            // is added.
            Assert.Contains("UX24 Bachelor", site.Html);
        }

        /// <summary>A responsibility added in the footer of a saved job position's Key Responsibilities section is stored with its
        /// measure; its Edit puts it in boxes, and saved again it is changed.</summary>
        [Fact]
        public void JobPositionResponsibilityAddedAndEdited()
        {
            JobSetups();
            string token, code = "J" + Guid.NewGuid().ToString("N").Substring(0, 7);
            Site site = SignedIn(out token);
            Opened(site, "jp/NewJD.aspx?M=0&S=1&id=0", token);
            site.PostBack(P + "SaveChanges", P + "txtJobCode", code, P + "txtJobDesc", "UX24 Planner", P + "ddlDepartments", "UX24D",
                P + "ddlLocation", "UX24L", P + "ddlSection", "UX24S", P + "ddlJobTitle", "UX24T", P + "ddlEmployeeGrade", "UX24G", P + "ddlDesignation", "UX24N");
            string jd = Convert.ToString(Scalar("SELECT JD_ID FROM JPFL_JD WHERE JD_CODE = '" + code + "'"));
            Opened(site, "jp/NewJD.aspx?id=" + jd + "&M=0&S=1", token);
            // Checking the label first ties gvJDSection2 to the Responsibility column before a row
            // is added to it.
            Assert.Equal("Responsibility", site.Text("ctl00_ContentPlaceHolder1_lblColumn1Title2"));
            site.PostBack(Footer(site, "gvJDSection2", "lnkAdd"), Footer(site, "gvJDSection2", "txtJDSECTIONDETAIL_DESCRIPTION1Add"), "Plan stock",
                Footer(site, "gvJDSection2", "txtJDSECTIONDETAIL_DESCRIPTION2Add"), "No shortages");
            Assert.Equal("Record Saved Successfully", Message(site));
            // The row's JDSECTION_ID must be 2, the section the gvJDSection2 grid writes to.
            Assert.Equal("Plan stock|No shortages|2", Scalar("SELECT CONCAT_WS('|', JDSECTIONDETAIL_DESCRIPTION1, JDSECTIONDETAIL_DESCRIPTION2, JDSECTION_ID) FROM JPFL_JDSECTIONDETAIL WHERE JD_ID = '" + jd + "'"));
            // The postback target is inside an HTML-encoded __doPostBack call, with &#39; as the
            // quote, so [^&]* captures the name up to the closing quote.
            site.PostBack(System.Text.RegularExpressions.Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*gvJDSection2[^&]*lnkEdit)&#39;").Groups[1].Value);
            // The edit box is found by its current value, which proves Edit put the stored text
            // back in a box.
            string box = System.Text.RegularExpressions.Regex.Match(site.Html, "value=\"Plan stock\" name=\"([^\"]*gvJDSection2[^\"]*txtJDSECTIONDETAIL_DESCRIPTION1Edit)\"").Groups[1].Value;
            // The Update link shares the box's row prefix, so its name comes from swapping the
            // control suffix for lnkUpdate.
            site.PostBack(box.Replace("txtJDSECTIONDETAIL_DESCRIPTION1Edit", "lnkUpdate"), box, "Plan stock weekly");
            Assert.Equal("Record Updated Successfully", Message(site));
            // Only the first description is changed; the measure must stay as it was.
            Assert.Equal("Plan stock weekly|No shortages", Scalar("SELECT CONCAT_WS('|', JDSECTIONDETAIL_DESCRIPTION1, JDSECTIONDETAIL_DESCRIPTION2) FROM JPFL_JDSECTIONDETAIL WHERE JD_ID = '" + jd + "'"));
        }

        /// <summary>The positions budgeted for a job position (or a designation) checked in the list are stored; with none checked the save is refused.</summary>
        [Theory]
        [InlineData("jp/BudgetedPositions.aspx", "UX24 Budget Clerk", "SELECT JD_POSITIONS FROM SETUP_BudgetedPositions WHERE JD_ID = 'UX24JB' ORDER BY S_NO DESC LIMIT 1", true, "Records Updated Successfully")]
        [InlineData("jp/BudgetedPositions.aspx", "UX24 Budget Clerk", "SELECT JD_POSITIONS FROM SETUP_BudgetedPositions WHERE JD_ID = 'UX24JB' ORDER BY S_NO DESC LIMIT 1", false, "Please Select at Least One Record to Save")]
        [InlineData("jp/BudgetedPositionsDesignation.aspx", "UX24 Designation", "SELECT BPD_POSITIONS FROM Setup_BudgetedPositionsDesignation WHERE BPD_ID = 'UX24N'", true, "Records Updated Successfully")]
        [InlineData("jp/BudgetedPositionsDesignation.aspx", "UX24 Designation", "SELECT BPD_POSITIONS FROM Setup_BudgetedPositionsDesignation WHERE BPD_ID = 'UX24N'", false, "Please Select at Least One Record to Save")]
        public void BudgetedPositionsSaved(string path, string title, string storedSql, bool check, string message)
        {
            JobSetups();
            // Job UX24JB is created once and reused by this test and the listing and hierarchy
            // tests.
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, JD_STATUS) VALUES ('UX24JB', 'UX24JB', 'UX24 Budget Clerk', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 1)");
            Site.Exec("INSERT IGNORE INTO Setup_BudgetedPositionsDesignation (S_NO, BPD_ID, BPD_TITLE, BPD_STATUS, BPD_POSITIONS) VALUES (24001, 'UX24N', 'UX24 Designation', 1, 0)");
            // The count stored before the post is read so the new count can be made different from
            // it.
            object before = Scalar(storedSql);
            // Random.Next(10, 99) gives 10 to 98; if that equals what is stored, say 42 and 42, it
            // becomes 43, so a match afterwards can only come from this save.
            int positions = new Random().Next(10, 99);
            if (before != null && Convert.ToInt32(before) == positions) positions++;
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, path + "?M=0&S=0", token);
            // Singleline lets .*? cross lines from the checkbox just before the title's cell to
            // the first txtRemarksEdit box after it, the two controls of the same row.
            var row = System.Text.RegularExpressions.Regex.Match(html, "name=\"([^\"]*chkH)\" /></td><td>" + title + "</td>.*?name=\"([^\"]*txtRemarksEdit)\"", System.Text.RegularExpressions.RegexOptions.Singleline);
            // When check is false, a name no checkbox has is posted, so no row is checked; the
            // row's txtRemarksEdit box carries the positions count.
            site.PostBack(P + "Button2", check ? row.Groups[1].Value : "unchecked", "on", row.Groups[2].Value, positions.ToString());
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            object stored = Scalar(storedSql);
            // Stored equals the new count only when the save went through, and the bump above
            // ensures that value differs from the one already there.
            Assert.Equal(check, stored != null && Convert.ToInt32(stored) == positions);
        }

        /// <summary>The job positions of the department searched are listed, each with its edit link to the job position screen.</summary>
        [Fact]
        public void JobPositionsListedByDepartment()
        {
            JobSetups();
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, JD_STATUS) VALUES ('UX24JB', 'UX24JB', 'UX24 Budget Clerk', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 1)");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "jp/JDListing.aspx?ClickTag=0&M=0&S=1", token);
            // The search posts the department, and the returned page is the listing checked below.
            string html = site.PostBack(P + "btnSearch", P + "ddlDepartments", "UX24D");
            Assert.Contains("UX24 Budget Clerk", html);
            // The link's ampersands are HTML-encoded as &amp; in the rendered href.
            Assert.Contains("NewJD.aspx?id=UX24JB&amp;M=0&amp;S=1", html);
        }

        /// <summary>The job description hierarchy screen offers the active job positions, and its view opens the hierarchy report of the one chosen.</summary>
        [Fact]
        public void JobHierarchyReportOfThePositionChosen()
        {
            JobSetups();
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, JD_STATUS) VALUES ('UX24JB', 'UX24JB', 'UX24 Budget Clerk', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 1)");
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "jp/JdListingDetail.aspx?M=0&S=1", token);
            // The active job UX24JB must be offered as an option with its id as the value.
            Assert.Contains("<option value=\"UX24JB\">", html);
            Assert.Contains("ViewReport.aspx?ReportName=rptJdHierarchy&amp;jdid=", html);
            // The report is opened directly with the job's id, the way the view link would open
            // it.
            html = Opened(site, "Home/ViewReport.aspx?ReportName=rptJdHierarchy&jdid=UX24JB", token);
            // The report row shows the job's code and title in adjacent cells.
            Assert.Contains("<td>UX24JB</td><td>UX24 Budget Clerk</td>", html);
        }

        /// <summary>The jobs of approved hiring requests are listed; a job's apply link opens its application form, its preview the job.</summary>
        [Fact]
        public void JobsListedWithTheirApplicationForm()
        {
            JobSetups();
            ListedJob();
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "jp/JobsListing.aspx?M=0&S=1", token);
            // The capture takes the first job span's text up to the space before its opening
            // parenthesis; [^<(]* stops it there.
            string first = System.Text.RegularExpressions.Regex.Match(html, "<span class=\"job\">([^<(]*) \\(").Groups[1].Value;
            // An empty capture would mean no job was listed, so the heading check below would
            // prove nothing.
            Assert.NotEmpty(first);
            // The first lnkApply on the page is clicked, so it must belong to the first job found
            // above.
            site.PostBack(System.Text.RegularExpressions.Regex.Match(html, "__doPostBack\\(&#39;([^&]*lnkApply)&#39;").Groups[1].Value);
            Assert.Equal("Apply For " + first, site.Text("ctl00_ContentPlaceHolder1_lblHeading"));
            // p=dvJobPreview with JDID=UX24JL opens the preview of the job ListedJob created.
            Opened(site, "jp/JobsListing.aspx?p=dvJobPreview&JDID=UX24JL&M=0&S=1", token);
            Assert.Equal("Job Preview : UX24 Listed Analyst", site.Text("ctl00_ContentPlaceHolder1_lblHeading"));
        }

        /// <summary>A qualification added on a job's application form is shown in its grid; its Edit puts it back in the boxes, and saved again it is changed.</summary>
        [Fact]
        public void ApplicationQualificationEditedFromItsGrid()
        {
            JobSetups();
            Site.Exec("INSERT IGNORE INTO SETUP_QUALIFICATION (QLF_ID, QLF_CODE, QLF_TITLE, CPY_ID) VALUES ('UX24Q', 'UX24Q', 'UX24 Bachelor', 1)");
            Site.Exec("INSERT IGNORE INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME, IST_STATUS) VALUES ('UX24I', 'UX24I', 'UX24 College', 1)");
            ListedJob();
            string token;
            Site site = SignedIn(out token);
            // The apply view is opened with the job and its request, 24001 from ListedJob.
            Opened(site, "jp/JobsListing.aspx?p=dvJobApply&JDID=UX24JL&REQID=24001&M=0&S=1", token);
            // The qualification and institute are posted by their ids, and the grid must show
            // their titles.
            site.PostBack(P + "btnSaveQualification", P + "ddlQualification", "UX24Q", P + "ddlInstitute", "UX24I", P + "txtAppMajDisc", "Physics",
                P + "txtAppMinDisc", "Maths", P + "txtAppPassYear", "2015", P + "txtAppResult", "A");
            Assert.Contains("<td>UX24 Bachelor</td><td>UX24 College</td><td>Physics</td>", site.Html);
            // The Edit link is the grid's postback with an empty argument, its target captured
            // from the encoded __doPostBack call.
            site.PostBack(System.Text.RegularExpressions.Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*gvQualification[^&]*)&#39;,&#39;&#39;\\)\">Edit<").Groups[1].Value);
            // Box reads the major back from its box, showing Edit refilled the form.
            Assert.Equal("Physics", Box(site, "txtAppMajDisc"));
            // Only the major is posted anew; the row must still show the same qualification and
            // institute.
            site.PostBack(P + "btnSaveQualification", P + "txtAppMajDisc", "Chemistry");
            Assert.Contains("Record Updated Successfully", site.Html);
            Assert.Contains("<td>UX24 Bachelor</td><td>UX24 College</td><td>Chemistry</td>", site.Html);
        }

        /// <summary>The job UX24JL of an approved hiring request (24001), as the jobs listing lists it.</summary>
        static void ListedJob()
        {
            // ListedJob builds on JobSetups' department, location, section, job title and grade,
            // so callers run JobSetups first.
            Site.Exec("INSERT IGNORE INTO SETUP_FUNCTIONALAREA (FNA_ID, FNA_CODE, FNA_TITLE) VALUES ('UX24F', 'UX24F', 'UX24 Area')");
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('UX24E', 'UX24E', 'UX24 Permanent', 0)");
            // Job UX24JL has a functional area as well, unlike the other fixed jobs.
            Site.Exec("INSERT IGNORE INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE, DPT_ID, LOC_ID, SEC_ID, JBT_ID, EMPG_ID, FNA_ID, JD_STATUS) VALUES ('UX24JL', 'UX24JL', 'UX24 Listed Analyst', 'UX24D', 'UX24L', 'UX24S', 'UX24T', 'UX24G', 'UX24F', 1)");
            // Request 24001 ties the job to department UX24D and employee type UX24E.
            Site.Exec("INSERT IGNORE INTO RECT_REQUEST1 (REQ_ID, JD_ID, DPT_ID, EMT_ID, REQ_STATUS) VALUES (24001, 'UX24JL', 'UX24D', 'UX24E', 7)");
            // RECT_REQUEST2 is filled with INSERT … SELECT FROM DUAL WHERE NOT EXISTS, so its
            // single action row for request 24001 is added only when the request has none.
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION) SELECT 24001, 1, 7 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM RECT_REQUEST2 WHERE REQ_ID = 24001)");
        }

        /// <summary>The organisation chart offers the departments, grades and job titles its chart is drawn for.</summary>
        [Fact]
        public void OrgChartOffersItsChoices()
        {
            JobSetups();
            string token;
            Site site = SignedIn(out token);
            string html = Opened(site, "jp/OrgChart.aspx?M=0&S=2&Report=JD", token);
            // Each choice is labelled as its code in parentheses followed by its title.
            Assert.Contains("(UX24D) UX24 Department", html);
            Assert.Contains("(UX24G) UX24 Grade", html);
            Assert.Contains("(UX24T) UX24 Job Title", html);
        }
    }
}
