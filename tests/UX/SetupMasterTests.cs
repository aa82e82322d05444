/*
 * Covers the set-up screens of several modules by driving each page over HTTP as a signed-in user:
 * open the page, click the Add New tab (or rely on the tab the page opens on), post the
 * SaveChanges button together with field values, then check both the message label and the stored
 * row read back with Scalar. Tests that need a row to exist first insert it with Exec before the
 * page opens. Most tests undo their rows in a finally block, deleting by the generated code. A
 * post only takes effect after the tab click or prior postback it depends on, so the order of
 * calls within each test matters. The filter test also depends on which page was opened last.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The code/title set-up lists of the modules: a record added on the Add New tab is stored and listed, a title or field the list needs is refused when missing or malformed.</summary>
    public class SetupMasterTests
    {
        /// <summary>The set-up screens: a code and title entered on the add tab are stored in the screen's table.</summary>
        [Theory]
        [InlineData("Pers/City.aspx?M=5&S=0", "SETUP_CITY", "CTY_CODE", "CTY_TITLE", null, "Record saved succussfully.")]
        [InlineData("Pers/AccessGroup.aspx?M=5&S=1", "SETUP_ACCESSGROUP", "ACG_CODE", "ACG_TITLE", null, "Record saved succussfully.")]
        [InlineData("rec/BusinessNature.aspx?M=1&S=0", "SETUP_BUSINESSNATURE", "BSN_CODE", "BSN_TITLE", null, "Record saved Successfully.")]
        [InlineData("rec/AssesmentFormType.aspx?M=1&S=0", "SETUP_ASSESMENTFORMTYPE", "ASF_TYPE_CODE", "ASF_TYPE_TITLE", "ASF_TYPE_NATURE", "Record saved Successfully.")]
        [InlineData("rec/Assessor.aspx?M=1&S=0", "SETUP_ASSESSOR", "ASR_CODE", "ASR_TITLE", null, "Record saved Successfully.")]
        public void AddedOnTheAddTab(string path, string table, string codeField, string titleField, string natureField, string message)
        {
            // Code from the clock to centiseconds: at 14:03:07.25 this gives "U14030725".
            string code = "U" + DateTime.Now.ToString("HHmmssff");
            string token;
            // The token handed back here is passed to Opened so the page is requested within the
            // same signed-in session.
            Site site = SignedIn(out token);
            Opened(site, path, token);
            site.ClickTab("Add New");
            // When a screen has no nature field, the pair is still sent, under the name built from
            // "x". This keeps one argument list for every row; only the AssesmentFormType row
            // names a real nature field.
            site.PostBack(P + "SaveChanges", P + codeField, code, P + titleField, "Title " + code, P + (natureField ?? "x"), "Nature");
            // The expected text is passed in per row because the screens do not share one success
            // message.
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // Reads the title back by code, so the check fails both when no row was stored and
            // when the stored title differs.
            Assert.Equal("Title " + code, Scalar("SELECT " + titleField + " FROM " + table + " WHERE " + codeField + " = '" + code + "'"));
            Site.Exec("DELETE FROM " + table + " WHERE " + codeField + " = '" + code + "'");
        }

        [Fact]
        public void CityRefusesMarkupInTheTitle()
        {
            // A "V" prefix, e.g. "V14030725", keeps these codes apart from the "U" codes of the
            // add test run in the same centisecond.
            string code = "V" + DateTime.Now.ToString("HHmmssff");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Pers/City.aspx?M=5&S=0", token);
            site.ClickTab("Add New");
            // "a > b" carries a markup character. The expected refusal is checked next, then a row
            // count of 0 proves nothing was stored.
            site.PostBack(P + "SaveChanges", P + "CTY_CODE", code, P + "CTY_TITLE", "a > b");
            Assert.Equal("Invalid Characters are not allowed.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_CITY WHERE CTY_CODE = '" + code + "'")));
        }

        // The code/title lists: the Add New tab, code and title filled, saved as a row of the table.
        [Theory]
        [InlineData("rec/ContractType.aspx?M=1&S=0", "CNT_TYPE", "SETUP_CONTRACTTYPE")]
        [InlineData("Pers/Country.aspx?M=5&S=0", "CON", "SETUP_COUNTRY")]
        [InlineData("Pers/Department.aspx?M=5&S=0", "DPT", "SETUP_DEPARTMENT")]
        [InlineData("tnd/CourseLevel.aspx?M=3&S=0", "CSL", "SETUP_COURSELEVEL")]
        [InlineData("tnd/CourseType.aspx?M=3&S=0", "CST", "SETUP_COURSETYPE")]
        [InlineData("Pers/CustomCardType.aspx?M=5&S=0", "CRDT", "SETUP_CUSTOM_CARDTYPE")]
        public void CodeTitleScreen_AddsRecord_EmptyTitleRefused(string path, string prefix, string table)
        {
            // The key is both the stored code and the pattern the finally block deletes with.
            string code = NewKey();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                // The code gets an "E" suffix and the title is a single space, so this shows a
                // whitespace-only title counts as empty. The check further down that no "E" row
                // exists depends on this distinct code.
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code + "E", P + prefix + "_TITLE", " ");
                Assert.Contains("Title cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Posts again without clicking Add New, so the test expects the refused form to
                // still be on the add tab.
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code);
                Assert.Contains("saved", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                // Confirms the refused attempt left no row behind, not just that a message
                // appeared.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "E'")));
                // The grid in the returned page must already list the new title; no reload is
                // requested.
                Assert.Contains("Title " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE LIKE '" + code + "%'"); }
        }

        // The code/title lists: from the Add New tab a title with markup characters is refused, a plain one saved.
        [Theory]
        [InlineData("Pers/Gender.aspx?M=5&S=0", "GEN", "SYS_SETUP_GENDER")]
        [InlineData("Pers/EmployeeGrade.aspx?M=5&S=0", "EMPG", "SETUP_EMPLOYEEGRADE")]
        [InlineData("Pers/EmployeeType.aspx?M=5&S=0", "EMT", "SETUP_EMPLOYEETYPE")]
        [InlineData("rec/EvaluationSection.aspx?M=1&S=0", "SEV", "SETUP_EVALUATIONSECTION")]
        public void CodeTitleScreen_AddsRecord_InvalidCharactersRefused(string path, string prefix, string table)
        {
            string code = NewKey();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                // The same code is used for the refused and the accepted post, so only the title
                // decides between refusal and save.
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "a > b");
                Assert.Equal("Invalid Characters are not allowed.", Message(site));
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code);
                Assert.Contains("saved", Message(site));
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                // Matches the whole table cell, so the title must be rendered as a cell's complete
                // text.
                Assert.Contains("<td>Title " + code + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'");
                // Also clears any gn_code row whose cd_scode is the key, alongside the set-up row
                // itself.
                Site.Exec("DELETE FROM gn_code WHERE cd_scode = '" + code + "'");
            }
        }

        // Employee grades while none exist: the page opens on Add New, so the first grade typed in and saved is stored.
        [Fact]
        public void EmployeeGrade_NoneYet_FirstGradeSaved()
        {
            string code = NewKey();
            // Copies every existing grade into a side table, then empties SETUP_EMPLOYEEGRADE so
            // the page sees no grades.
            Site.Exec("CREATE TABLE UX_GRADE_KEEP AS SELECT * FROM SETUP_EMPLOYEEGRADE");
            Site.Exec("DELETE FROM SETUP_EMPLOYEEGRADE");
            try
            {
                Site site = Open("Pers/EmployeeGrade.aspx?M=5&S=0");
                // No tab is clicked; the post goes straight to SaveChanges on the page as it first
                // opens.
                site.PostBack(P + "SaveChanges", P + "EMPG_CODE", code, P + "EMPG_TITLE", "Title " + code);
                Assert.Equal("Title " + code, Scalar("SELECT EMPG_TITLE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_CODE = '" + code + "'"));
            }
            finally
            {
                // The restore order matters. First clear the table, which removes the test grade.
                // Then copy the saved grades back. Then drop the copy. Inserting before the delete
                // would leave the test grade mixed in.
                Site.Exec("DELETE FROM SETUP_EMPLOYEEGRADE");
                Site.Exec("INSERT INTO SETUP_EMPLOYEEGRADE SELECT * FROM UX_GRADE_KEEP");
                Site.Exec("DROP TABLE UX_GRADE_KEEP");
                Site.Exec("DELETE FROM gn_code WHERE cd_scode = '" + code + "'");
            }
        }

        // Employee groups with typed codes under a prefix ("EG"): a group saved again from its edit page keeps its code.
        [Fact]
        public void EmployeeGroup_PrefixedCode_KeptOnEdit()
        {
            // The new employee's id serves as the employee, the typed group code and the
            // installation parameter's ID, so one value ties every cleanup together.
            string id = NewEmployee();
            // Registers the "EG" prefix for SETUP_EMP_GROUP; it is removed first in the finally
            // block.
            Site.Exec("INSERT INTO SETUP_INSTALLATIONPARAMETER (ID, TABLENAME, PREFIX, LENGTH, AUTOTAG) VALUES ('" + id + "', 'SETUP_EMP_GROUP', 'EG', 12, 0)");
            try
            {
                Site site = Open("Pers/EmployeeGroup.aspx?EMPGID=0&M=5&S=1");
                // The group type is chosen in its own postback, with ddl_GroupType as the event
                // target, before the save is posted.
                site.PostBack(P + "ddl_GroupType", P + "ddl_GroupType", "General");
                site.PostBack(P + "btnSave", P + "txtCode", id, P + "txtTitle", "Group " + id, P + "lsbEmployee", id);
                // The lookup uses "EG" + id, so it finds a row only if the first save stored the
                // typed code with the prefix. Its EMPGRP_ID then opens that group's edit page.
                site = Open("Pers/EmployeeGroup.aspx?EMPGID=" + Scalar("SELECT EMPGRP_ID FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE = 'EG" + id + "'") + "&M=5&S=1");
                // Only the title is posted; the code box keeps whatever the edit page filled in.
                site.PostBack(P + "btnSave", P + "txtTitle", "Renamed " + id);
                // The row is found by its new title and must still hold the prefixed code, not the
                // prefix doubled or dropped.
                Assert.Equal("EG" + id, Scalar("SELECT EMPGRP_CODE FROM SETUP_EMP_GROUP WHERE EMPGRP_TITLE = 'Renamed " + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_INSTALLATIONPARAMETER WHERE ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMP_ID = '" + id + "'");
                // The leading wildcard removes the group whether or not the prefix was applied.
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE LIKE '%" + id + "'");
                RemoveEmployee(id);
            }
        }

        // Employee groups: a group needs its code; saved with its type and a member, the group listing lists it.
        [Fact]
        public void EmployeeGroup_AddsGroup_CodeRequired_ListingListsIt()
        {
            string id = NewEmployee();
            try
            {
                Site site = Open("Pers/EmployeeGroup.aspx?EMPGID=0&M=5&S=1");
                // This post includes the group type, member and title but an empty code, so only
                // the code rule can refuse it.
                site.PostBack(P + "btnSave", P + "txtCode", "", P + "txtTitle", "Group " + id, P + "lsbEmployee", id, P + "ddl_GroupType", "General");
                Assert.Equal("Code can not be empty.", Message(site));
                site.PostBack(P + "btnSave", P + "txtCode", id, P + "txtTitle", "Group " + id, P + "lsbEmployee", id, P + "ddl_GroupType", "General");
                Assert.Equal("Record Saved Successfully.", Message(site));
                // Joins group to detail, so a single count checks the code, the "General" type and
                // the membership of this employee together.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_EMP_GROUP G JOIN SETUP_EMP_GROUP_DETAIL D ON D.EMPGRP_ID = G.EMPGRP_ID WHERE G.EMPGRP_CODE = '" + id + "' AND G.EMPGRP_GROUP_TYPE = 'General' AND D.EMP_ID = '" + id + "'")));
                site = Open("Pers/EmployeeGroupListing.aspx?ClickTag=0&M=5&S=1");
                // Code and title must sit in adjacent cells of the listing's row.
                Assert.Contains("<td>" + id + "</td><td>Group " + id + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        // Employee groups: Back opens the group listing (ClickTag=1) with the menu values, and no session token in its address.
        [Fact]
        public void EmployeeGroup_Back_OpensListingWithoutTheToken()
        {
            Site site = Open("Pers/EmployeeGroup.aspx?EMPGID=0&M=5&S=1");
            site.PostBack(P + "btnBack");
            // Exact equality on path and query means no parameter beyond ClickTag, M and S may
            // appear, a token included.
            Assert.Equal("/Pers/EmployeeGroupListing.aspx?ClickTag=1&M=5&S=1", site.Url.PathAndQuery);
            Assert.DoesNotContain("Server Error", site.Html);
        }

        // An Alert group's members stay in the employee list after it is added, for the next group (other types take them out).
        [Fact]
        public void EmployeeGroup_AlertGroupAdded_MembersStayListed()
        {
            string id = NewEmployee();
            try
            {
                Site site = Open("Pers/EmployeeGroup.aspx?EMPGID=0&M=5&S=1");
                // Choosing "Alert" by postback first lets the page react to the type before the
                // save.
                site.PostBack(P + "ddl_GroupType", P + "ddl_GroupType", "Alert");
                site.PostBack(P + "btnSave", P + "txtCode", id, P + "txtTitle", "Group " + id, P + "lsbEmployee", id, P + "ddl_GroupType", "Alert");
                Assert.Equal("Record Saved Successfully.", Message(site));
                // Cuts out the lsbEmployee select's markup (Singleline lets ".*?" cross line
                // breaks; the lazy match stops at its own closing tag). It then requires an option
                // whose value is the employee's id.
                Assert.Matches("<option[^>]*value=\"" + id + "\"", Regex.Match(site.Html, "<select[^>]*name=\"" + Regex.Escape(P + "lsbEmployee") + "\".*?</select>", RegexOptions.Singleline).Value);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE = '" + id + "'");
                RemoveEmployee(id);
            }
        }

        [Theory]
        [InlineData("Pers/MaritalStatus.aspx?M=5&S=0", "MAT_CODE", "MAT_TITLE", "SYS_SETUP_MARITALSTATUS", "MAT_TITLE", null)]
        [InlineData("Pers/Location.aspx?M=5&S=0", "LOC_CODE", "LOC_TITLE", "SETUP_LOCATION", "LOC_ADDRESS", "1 Main Street")]
        [InlineData("Pers/LeaveGroup.aspx?M=5&S=0", "LVG_CODE", "LVG_TITLE", "SETUP_LEAVEGROUP", "LVG_TITLE", null)]
        [InlineData("tnd/Institute.aspx?M=3&S=0", "IST_CODE", "IST_NAME", "SETUP_INSTITUTE", "IST_EMAIL", "institute@example.com")]
        public void RecordAddedOnTheAddTab(string path, string codeField, string titleField, string table, string extraField, string extraValue)
        {
            // One fraction digit only, so 14:03:07.2 gives "U1403072".
            string code = "U" + DateTime.Now.ToString("HHmmssf");
            string token;
            Site site = SignedIn(out token);
            Opened(site, path, token);
            site.ClickTab("Add New");
            // For rows without an extra field, extraField repeats the title field with a null
            // value. That pair is placed before the real title, so the title pair comes later in
            // the list.
            site.PostBack(P + "SaveChanges", P + extraField, extraValue, P + codeField, code, P + titleField, "Title " + code);
            Assert.Equal("Title " + code, Scalar("SELECT " + titleField + " FROM " + table + " WHERE " + codeField + " = '" + code + "'"));
            Site.Exec("DELETE FROM " + table + " WHERE " + codeField + " = '" + code + "'");
        }

        [Fact]
        public void MaritalStatusRefusesAnEmptyTitle()
        {
            // "V" plus the clock, e.g. "V1403072", keeps this code apart from the add theory's
            // codes.
            string code = "V" + DateTime.Now.ToString("HHmmssf");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "Pers/MaritalStatus.aspx?M=5&S=0", token);
            site.ClickTab("Add New");
            // A single-space title; the exact message and a zero row count are both required.
            site.PostBack(P + "SaveChanges", P + "MAT_CODE", code, P + "MAT_TITLE", " ");
            Assert.Equal("Title cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SYS_SETUP_MARITALSTATUS WHERE MAT_CODE = '" + code + "'")));
        }

        [Fact]
        public void InstituteRefusesAnInvalidEmail()
        {
            string code = "W" + DateTime.Now.ToString("HHmmssf");
            string token;
            Site site = SignedIn(out token);
            Opened(site, "tnd/Institute.aspx?M=3&S=0", token);
            site.ClickTab("Add New");
            // "not-an-email" has no "@" or domain. The code and name are valid, so only the email
            // rule can refuse the save.
            site.PostBack(P + "SaveChanges", P + "IST_CODE", code, P + "IST_NAME", "Institute " + code, P + "IST_EMAIL", "not-an-email");
            Assert.Equal("Please Enter Valid Email", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_INSTITUTE WHERE IST_CODE = '" + code + "'")));
        }

        [Fact]
        public void Project_IsAdded_AndATitleIsRequired()
        {
            // Ticks modulo 100000000 gives up to eight digits, unpadded. A remainder of 12345678
            // gives "U1912345678"; one of 4500 gives "U194500".
            string code = "U19" + DateTime.Now.Ticks % 100000000;
            string token;
            Site site = SignedIn(out token);
            try
            {
                // Opens the page with site.Get and the token directly instead of through Opened.
                site.Get("Pers/Project.aspx?M=5&S=1", token);
                site.ClickTab("Add New");
                // An empty string here, where other tests send a single space.
                site.PostBack(P + "SaveChanges", P + "PRJ_CODE", code, P + "PRJ_TITLE", "");
                Assert.Equal("Title cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + "PRJ_CODE", code, P + "PRJ_TITLE", "Project " + code);
                // A no-op UPDATE filtered on code and title. The test expects Exec to report 1,
                // meaning the row exists with exactly that title.
                Assert.Equal(1, Site.Exec("UPDATE SETUP_PROJECT SET PRJ_TITLE = PRJ_TITLE WHERE PRJ_CODE = '" + code + "' AND PRJ_TITLE = 'Project " + code + "'"));
                Assert.Contains("Project " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_PROJECT WHERE PRJ_CODE = '" + code + "'"); }
        }

        [Fact]
        public void InsurancePlan_IsAdded()
        {
            string code = "U19" + DateTime.Now.Ticks % 100000000;
            string token;
            Site site = SignedIn(out token);
            try
            {
                site.Get("Pers/PlanSetup.aspx?M=5&S=1", token);
                site.ClickTab("Add New");
                // Every field of the plan form is filled, so the save is not held back by a
                // missing value.
                site.PostBack(P + "SaveChanges", P + "PLAN_CODE", code, P + "IP_PANELORGANIZATION", "Panel " + code, P + "IP_COVERAGETYPE", "Family",
                    P + "IP_COVERAGELIMIT", "1000", P + "IP_ROOM_LIMIT", "100", P + "IP_COVERAGEDETAIL", "All", P + "IP_PAYORGANIZATION", "Company");
                Assert.Equal("Record saved succussfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The same no-op UPDATE check: the value set equals the one posted, and the row
                // must match both code and panel organization.
                Assert.Equal(1, Site.Exec("UPDATE SETUP_INSURANCE_PLAN SET IP_COVERAGETYPE = 'Family' WHERE PLAN_CODE = '" + code + "' AND IP_PANELORGANIZATION = 'Panel " + code + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_INSURANCE_PLAN WHERE PLAN_CODE = '" + code + "'"); }
        }

        // The insurance plan listed first opens in the detail tab with its room limit, coverage limit and pay-organization
        // flag ("1"), and saved as it is keeps them (the boxes stayed empty and the box unticked, so the save wiped them).
        [Fact]
        public void InsurancePlan_FirstRowShownWithItsLimits_SavedUnchanged()
        {
            string code = "U19" + DateTime.Now.Ticks % 100000000;
            // The plan is inserted directly, using the code as both PLAN_ID and PLAN_CODE. A
            // leading "!" sorts ahead of letters and digits, which the test counts on for this row
            // to be the one the page shows first.
            Site.Exec("INSERT INTO SETUP_INSURANCE_PLAN (PLAN_ID, PLAN_CODE, IP_PANELORGANIZATION, IP_ROOM_LIMIT, IP_COVERAGEDETAIL, IP_COVERAGETYPE, IP_COVERAGELIMIT, IP_PAYORGANIZATION) VALUES ('"
                + code + "', '" + code + "', '!Panel " + code + "', '100', 'All', 'Family', '1000', '1')");
            try
            {
                // No tab is clicked; the assertions read the detail boxes as the page first
                // renders them.
                Site site = Open("Pers/PlanSetup.aspx?M=5&S=1");
                Assert.Equal("!Panel " + code, Box(site, "IP_PANELORGANIZATION"));
                Assert.Equal("100", Box(site, "IP_ROOM_LIMIT"));
                Assert.Equal("1000", Box(site, "IP_COVERAGELIMIT"));
                // The pay-organization checkbox, stored as "1", must render ticked.
                Assert.Matches("<input[^>]*name=\"" + Regex.Escape(P + "IP_PAYORGANIZATION") + "\"[^>]*checked", site.Html);
                // Posts the save with no fields of its own, so only what the page filled in is
                // submitted.
                site.PostBack(P + "SaveChanges");
                // CONCAT_WS joins the three stored values with spaces; "100 1000 1" means none was
                // cleared.
                Assert.Equal("100 1000 1", Scalar("SELECT CONCAT_WS(' ', IP_ROOM_LIMIT, IP_COVERAGELIMIT, IP_PAYORGANIZATION) FROM SETUP_INSURANCE_PLAN WHERE PLAN_ID = '" + code + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_INSURANCE_PLAN WHERE PLAN_ID = '" + code + "'"); }
        }

        // The set-up lists at the menus' URLs: the Add New tab, code and title filled, saved as a row that the grid lists.
        [Theory]
        [InlineData("tnd/Competency.aspx?M=3&S=0", "CPT", "SETUP_COMPETENCY")]
        [InlineData("tnd/CourseCategory.aspx?M=3&S=0", "CSC", "SETUP_COURSECATEGORY")]
        [InlineData("jp/FunctionalArea.aspx?M=0&S=0", "FNA", "SETUP_FUNCTIONALAREA")]
        [InlineData("jp/jobtitle.aspx?M=0&S=0", "JBT", "SETUP_JOBTITLE")]
        [InlineData("Setup/SkillType.aspx?M=5&S=0", "STP", "SETUP_SKILLTYPE")]
        public void SetupScreen_AddsRecord(string path, string prefix, string table)
        {
            string code = NewKey();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code);
                Assert.Contains("saved", Message(site));
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                Assert.Contains("Title " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"); }
        }

        // A competency with no nature, remarks or level, shown first on the Detail tab, is saved with its new title and those
        // fields still empty (the grid's "&nbsp;" of an empty cell came into the boxes and was refused or stored).
        [Fact]
        public void Competency_EmptyFieldsEdited_SavedEmpty()
        {
            string code = NewKey();
            // Only id, code and title are set, leaving nature, remarks and level null. The "!"
            // puts the title ahead in character order, which the test counts on for it to be shown
            // first.
            Site.Exec("INSERT INTO SETUP_COMPETENCY (CPT_ID, CPT_CODE, CPT_TITLE) VALUES ('" + code + "', '" + code + "', '!Comp " + code + "')");
            try
            {
                Site site = Open("tnd/Competency.aspx?M=3&S=0");
                Assert.Equal("!Comp " + code, Box(site, "CPT_TITLE"));
                site.PostBack(P + "SaveChanges", P + "CPT_TITLE", "!Comp " + code + " B");
                Assert.Contains("saved", Message(site));
                // CONCAT_WS skips NULL arguments, so IFNULL turns each empty field into "" to keep
                // its separator. A title of "!Comp K B" with three empty fields gives "!Comp K
                // B|||".
                Assert.Equal("!Comp " + code + " B|||", Scalar("SELECT CONCAT_WS('|', CPT_TITLE, IFNULL(CPT_NATURE, ''), IFNULL(CPT_REMARKS, ''), IFNULL(CPT_LEVEL, '')) FROM SETUP_COMPETENCY WHERE CPT_ID = '" + code + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_COMPETENCY WHERE CPT_ID = '" + code + "'"); }
        }

        // A qualification grade needs its percentages; a qualification needs its level.
        [Theory]
        [InlineData("jp/QualificationGrade.aspx?M=0&S=0", "QLG", "SETUP_QUALIFICATIONGRADE", "QLG_MIN_PERCENT", "Min.%age can not be empty")]
        [InlineData("jp/Qualification.aspx?M=0&S=0", "QLF", "SETUP_QUALIFICATION", "QLL_ID", "Please select Qualification Level")]
        public void QualificationScreen_RequiredFieldRefused_ThenSaved(string path, string prefix, string table, string field, string refusal)
        {
            string code = NewKey();
            // Both rows of the theory insert this level, but only the Qualification row posts it,
            // as QLL_ID.
            Site.Exec("INSERT INTO SYS_SETUP_QUALIFICATIONLEVEL (QLL_ID, QLL_CODE, QLL_TITLE) VALUES ('" + code + "', '" + code + "', 'Level " + code + "')");
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                // The first post leaves out the field under test. QLG_MAX_PERCENT is sent in both
                // cases, so the refusal can only come from the missing field.
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, P + "QLG_MAX_PERCENT", "60");
                Assert.Equal(refusal, Message(site));
                // Adds the missing field: the inserted level's id for Qualification, or a minimum
                // of 40 against the maximum of 60 for the grade.
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, P + "QLG_MAX_PERCENT", "60", P + field, field == "QLL_ID" ? code : "40");
                Assert.Contains("saved", Message(site));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'");
                Site.Exec("DELETE FROM SYS_SETUP_QUALIFICATIONLEVEL WHERE QLL_ID = '" + code + "'");
            }
        }

        /// <summary>The code/title screens of personnel setup add a record from the Add New tab.</summary>
        [Theory]
        [InlineData("Pers/setupPrefix.aspx?M=5&S=0", "PFX_CODE", "PFX_NAME", "SETUP_PREFIX")]
        [InlineData("Pers/Language.aspx?M=5&S=0", "LANGUAGE_CODE", "LANGUAGE_TITLE", "SETUP_LANGUAGE")]
        [InlineData("Pers/Documents.aspx?M=5&S=0", "DOCUMENT_CODE", "DOCUMENT_TITLE", "SETUP_DOCUMENTS")]
        public void CodeTitleAdded(string path, string code, string title, string table)
        {
            // The clock value serves as the code, e.g. "U14030725". The title built from it is
            // what the count and the cleanup search by.
            string value = "U" + DateTime.Now.ToString("HHmmssff");
            Site site = Site.SignedIn();
            Opened(site, path);
            site.ClickTab("Add New");
            site.PostBack(P + "SaveChanges", P + code, value, P + title, "Title " + value);
            // Counts by title rather than code, since the code parameter names the field, not the
            // value.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + title + " = 'Title " + value + "'")));
            Site.Exec("DELETE FROM " + table + " WHERE " + title + " = 'Title " + value + "'");
        }

        /// <summary>A language with an empty title is refused with the rule's message, and nothing is stored.</summary>
        [Fact]
        public void LanguageWithoutTitleRefused()
        {
            // An "R" code with an empty title; the message expected for the refusal is kept beside
            // them.
            string value = "R" + DateTime.Now.ToString("HHmmssff"), title = "", message = "Title cannot be empty";
            Site site = Site.SignedIn();
            Opened(site, "Pers/Language.aspx?M=5&S=0");
            site.ClickTab("Add New");
            site.PostBack(P + "SaveChanges", P + "LANGUAGE_CODE", value, P + "LANGUAGE_TITLE", title);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // Counts rows having both this code and the empty title, so a stored empty-titled row
            // would fail the test.
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_LANGUAGE WHERE LANGUAGE_CODE = '" + value + "' AND LANGUAGE_TITLE = '" + title + "'")));
        }

        // The grids' filter boxes call their page's fireFilterCommand as a key goes in; it posts the grid's Filter command for
        // the box's column, and the grid lists the rows whose column holds what was typed (in any case) until the box is emptied.
        [Fact]
        public void FilterBoxFiltersTheGrid()
        {
            // One key marks both rows the filter test adds and drives their cleanup.
            string token, key = NewKey();
            Site site = SignedIn(out token);
            // The loop checks every listed page's filter markup. Since the site is left on the
            // last page, FunctionalArea must stay last, as the rows that follow are added there.
            foreach (string page in new[] { "jp/jobtitle.aspx?M=0&S=0", "jp/Qualification.aspx?M=0&S=0", "jp/QualificationGrade.aspx?M=0&S=0", "jp/Skills.aspx?M=0&S=0", "jp/JDListing.aspx?M=0&S=1", "tnd/TrainingResource.aspx?M=3&S=0", "jp/FunctionalArea.aspx?M=0&S=0" })
            {
                // Opened returns the page's HTML; each filter box must call fireFilterCommand from
                // its keypress or keyup handler.
                Assert.Matches("FilterTextBox_\\w+\" onkey(press|up)=\"fireFilterCommand\\(", Opened(site, page, token));
                Assert.Contains("function fireFilterCommand(column, filterFunction, box, e) {", site.Html);
            }
            try
            {
                // Two titles share the key, one to match the filter and one to be hidden by it.
                foreach (string title in new[] { "Sales " + key, "Stores " + key })
                {
                    site.ClickTab("Add New");
                    // Each code is the title's first two letters plus the key: "Sa" + key and "St"
                    // + key.
                    site.PostBack(P + "SaveChanges", P + "FNA_CODE", title.Substring(0, 2) + key, P + "FNA_TITLE", title);
                }
                // Reads the FNA_TITLE filter box's name and the column and function it passes to
                // fireFilterCommand. In the rendered attribute, the quotes appear as "&#39;".
                Match box = Regex.Match(site.Html, "name=\"([^\"]*FilterTextBox_FNA_TITLE)\"[^>]*onkeypress=\"fireFilterCommand\\(&#39;(\\w+)&#39;,&#39;(\\w+)&#39;");
                // The grid's postback target is taken from the __doPostBack call inside the page's
                // fireFilterCommand script.
                string grid = Regex.Match(site.Html, "__doPostBack\\('([^']*)', 'Filter:' \\+ column \\+ ':' \\+ filterFunction\\)").Groups[1].Value;
                // Builds the same event argument the script would post: "Filter:", the column,
                // ":", the function.
                string filter = "Filter:" + box.Groups[2].Value + ":" + box.Groups[3].Value;
                // Types the lowercased title, so a match shows the filter ignores case.
                site.PostBack(grid, "__EVENTARGUMENT", filter, box.Groups[1].Value, "sales " + key.ToLower());
                Assert.Contains("<td>Sales " + key + "</td>", site.Html);
                Assert.DoesNotContain("<td>Stores " + key + "</td>", site.Html);
                // Posting an empty box must bring the hidden row back.
                site.PostBack(grid, "__EVENTARGUMENT", filter, box.Groups[1].Value, "");
                Assert.Contains("<td>Stores " + key + "</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_FUNCTIONALAREA WHERE FNA_TITLE LIKE '% " + key + "'"); }
        }
    }
}
