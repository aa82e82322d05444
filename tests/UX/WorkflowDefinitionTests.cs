/*
 * Drives the workflow definition screens through the Site helper and checks both the page and the
 * database. Each test tags its rows with a key (from NewKey or the clock) and seeds the rows it
 * needs straight into the database with Site.Exec. It then opens a page, posts the form back as
 * name and value pairs, and checks the page message or HTML and a value read back with Scalar. The
 * finally blocks delete the tagged rows, child tables before the rows they point to.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The workflow screens (WF/): workflows and their stages and assignments, templates and their access rights and fields, alerts.</summary>
    public class WorkflowDefinitionTests
    {
        /// <summary>The alert listing shows the alerts whose title holds the text searched, with their delivery named.</summary>
        [Fact]
        public void AlertListedByTitle()
        {
            // The id is "A" plus the time of day to the hundredth of a second, so at 14:03:07.25
            // it is "A14030725"; the same id comes back at that time on another day.
            string id = "A" + DateTime.Now.ToString("HHmmssff");
            // The alert is seeded with delivery code 'E', which the listing is expected to show as
            // the word Email.
            Site.Exec("INSERT INTO SETUP_ALERT_CONFIG (ALC_ID, ALC_TITLE, ALC_DELIVERY_TYPE, ALC_ON_ENTITY, ALC_START_DATE, ALC_EXPIRY_DATE, CPY_ID) VALUES ('" + id + "', 'Passport expiry " + id + "', 'E', '1', '2026-01-01', '2026-12-31', 1)");
            string token;
            // SignedIn hands back the token that Opened needs along with the page path.
            Site site = SignedIn(out token);
            Opened(site, "WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2", token);
            // The search text is only the id, which is part of the title, so it matches just this
            // alert.
            site.PostBack(P + "btnSearch", P + "txtTitle", id);
            // Removing CR, LF and tab makes the title cell and the delivery cell adjacent, so the
            // pattern can require them side by side in one row.
            Assert.Matches("Passport expiry " + id + "</td><td>Email", site.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
            Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_ID = '" + id + "'");
        }

        // The workflow templates: a template added through the Add New tab is stored with its request table name (listed once it has a workflow).
        [Fact]
        public void Templates_AddsTemplate()
        {
            // The name is "Ux Form " plus six upper-case hex digits of a new GUID, for example "Ux
            // Form 3FA9C2".
            string name = "Ux Form " + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            try
            {
                Site site = Open("WF/Template.aspx?M=6&S=1");
                // The Add New tab has to be opened before the save is posted.
                site.ClickTab("Add New");
                // "on" is the value a ticked check box posts; the query below looks for the stored
                // flag 'Y'.
                site.PostBack(P + "SaveChanges", P + "TMP_NAME", name, P + "TMP_ACTIVE", "on");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The expected table name is "T_" plus the name with spaces turned into
                // underscores and upper-cased, so "Ux Form 3FA9C2" gives "T_UX_FORM_3FA9C2".
                Assert.Equal("T_" + name.Replace(" ", "_").ToUpper(), Scalar("SELECT TMP_TABLENAME FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "' AND TMP_ACTIVE = 'Y'"));
            }
            finally { Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "'"); }
        }

        // A new work flow needs its title; saved, it goes on to its stages and the work flow listing shows it.
        [Fact]
        public void NewWorkFlow_TitleRequired_SavedGoesToStages_ListingShowsIt()
        {
            string key = NewKey();
            try
            {
                Site site = Open("WF/NewWorkFlow.aspx?M=6&S=0");
                // The sys token is taken from the page's query: 32 lower-case hex digits. It is
                // empty if the URL has none, and it is needed later to fetch the listing.
                string token = Regex.Match(site.Url.Query, "sys=([0-9a-f]{32})").Groups[1].Value;
                // Every field is valid except the missing title, so only the title check can
                // produce the message.
                site.PostBack(P + "SaveChanges", P + "txtWFDesc", "Desc", P + "ddlNoOfStages", "2", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "1");
                Assert.Equal("Please enter Work Flow Title", Message(site));
                site.PostBack(P + "SaveChanges", P + "txtWFTitle", "WF " + key, P + "txtWFDesc", "Desc", P + "ddlNoOfStages", "2", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "1");
                // The application chooses WF_ID, so it is read back by the unique title to check
                // the redirect.
                string id = Convert.ToString(Scalar("SELECT WF_ID FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"));
                // After a successful save the response ends up on the stages page and carries the
                // new workflow's id as wfID.
                Assert.EndsWith("/WF/WorkFlowStages.aspx", site.Url.AbsolutePath);
                Assert.Contains("wfID=" + id, site.Url.Query);
                Assert.Equal("", Message(site));
                site.Get("WF/WorkFlowListing.aspx?M=6&S=0&sys=" + token);
                // The row shows the title, the description, the number of stages, and the status
                // code "A" written out as Active.
                Assert.Contains("<td>WF " + key + "</td><td>Desc</td><td>2</td><td>Active</td>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"); }
        }

        // A Documentation entity, hidden by the site's settings as PF WithDrawal is, leaves the New Work Flow screen opening with the other entities.
        [Fact]
        public void NewWorkFlow_DocumentationEntityHidden_ScreenOpens()
        {
            string key = NewKey();
            // A second entity titled Documentation is seeded for company 1, next to the existing
            // ones.
            Site.Exec("INSERT INTO SYS_SETUP_WF_ENTITES (WFE_ID, WFE_TITLE, CPY_ID) VALUES ('" + key + "', 'Documentation', 1)");
            try
            {
                string token;
                Site site = SignedIn(out token);
                Opened(site, "WF/NewWorkFlow.aspx?M=6&S=0", token);
                // The entity with value 1, the one the other tests post as ddlWFEntity, must still
                // be offered.
                Assert.Equal("1", Option(site, P + "ddlWFEntity", "Hiring Request"));
                // An empty result is what this assertion takes to mean that Documentation is not
                // in the list.
                Assert.Equal("", Option(site, P + "ddlWFEntity", "Documentation"));
            }
            finally { Site.Exec("DELETE FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + key + "'"); }
        }

        // An alert needs a recipient group and the administrator's e-mail; saved, it keeps the chosen employee group as
        // its recipient (the grid's check box on one screen, the list on the other).
        [Theory]
        [InlineData("WF/AlertConfig.aspx?ALCID=0&M=6&S=2")]
        public void AlertConfiguration_RecipientAndEmailRequired_SavedWithGroupRecipient(string path)
        {
            string key = NewKey();
            // The group's id and code are both the key, and the recipient grid's row is found
            // below by that code.
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE) VALUES ('" + key + "', '" + key + "', 'Group " + key + "')");
            try
            {
                Site site = Open(path);
                // This is the name of the grid check box in the row whose next cell is the key. It
                // stays empty when the page shows no such grid, and then the recipient list box is
                // posted instead.
                string check = Regex.Match(site.Html, "name=\"([^\"]+GridRecipient\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                // The form ends with txtAdminEmail, whose value is still empty, and then an empty
                // name/value pair kept for the recipient.
                string[] form = { P + "txtTitle", "Alert " + key, P + "chkActive", "on", P + "txtMsg", "Message", P + "rdtStartDate$dateInput", "2026-12-01",
                    P + "rdtExpiryDate$dateInput", "2026-12-31", P + "ddlAlertOn", "4", P + "Period", "rdbDays", P + "txtDays", "3", P + "ddlDeliveryType", "Email",
                    P + "Recipient", "rdbGroupRecipient", P + "Implement", "rdbGroupImplement", P + "txtAdminEmail", "", "", "" };
                // The first save has no recipient and no e-mail, and the recipient check is
                // expected to fire first.
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Please Select Recipient Group.", Message(site));
                // The last pair becomes either the ticked check box ("on") or the list box with
                // the group's key chosen.
                form[form.Length - 2] = check != "" ? check : P + "lsbRecipient";
                form[form.Length - 1] = check != "" ? "on" : key;
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Please Enter Email", Message(site));
                // Length-3 is the value slot of txtAdminEmail: Length-4 holds its name, and the
                // last two slots hold the recipient pair.
                form[form.Length - 3] = "hr@example.com";
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Record Saved Successfully.", Message(site));
                // The alert's group row must be marked Recipient for the seeded group.
                Assert.Equal("Recipient", Scalar("SELECT G.ALC_GROUP_FOR FROM SETUP_ALERT_CONFIG C JOIN SETUP_ALERT_CONFIG_GROUP G ON G.ALC_ID = C.ALC_ID WHERE C.ALC_TITLE = 'Alert " + key + "' AND G.EMPGRM_ID = '" + key + "'"));
            }
            finally
            {
                // The group links are deleted before the alert and the group they join.
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_GROUP WHERE EMPGRM_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
            }
        }

        // An alert whose start date is after its expiry date is refused before anything is stored.
        [Theory]
        [InlineData("WF/AlertConfig.aspx?ALCID=0&M=6&S=2")]
        public void AlertConfiguration_StartAfterExpiry_NotSaved(string path)
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE) VALUES ('" + key + "', '" + key + "', 'Group " + key + "')");
            try
            {
                Site site = Open(path);
                string check = Regex.Match(site.Html, "name=\"([^\"]+GridRecipient\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                // The start date lies after the expiry date, while the recipient and e-mail are
                // valid, so only the date check can refuse the save.
                site.PostBack(P + "btnSave", P + "txtTitle", "Alert " + key, P + "chkActive", "on", P + "txtMsg", "Message", P + "rdtStartDate$dateInput", "2026-12-31",
                    P + "rdtExpiryDate$dateInput", "2026-12-01", P + "ddlAlertOn", "4", P + "Period", "rdbDays", P + "txtDays", "3", P + "ddlDeliveryType", "Email",
                    P + "Recipient", "rdbGroupRecipient", P + "Implement", "rdbGroupImplement", P + "txtAdminEmail", "hr@example.com",
                    check != "" ? check : P + "lsbRecipient", check != "" ? "on" : key);
                Assert.Equal("Start Date is less than Exirpy Date", Message(site));
                // COUNT comes back as a number and is converted to long so that it compares with
                // 0L.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'")));
            }
            finally
            {
                // Employee links are cleared as well, in case the refused save wrote any.
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_EMPLOYEE WHERE ALC_ID IN (SELECT ALC_ID FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "')");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_GROUP WHERE EMPGRM_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
            }
        }

        // Template access rights need a template; saved for a template group, the group is listed by the template group listing.
        [Fact]
        public void TemplateAccessRights_TemplateRequired_SavedGroupListed()
        {
            string key = NewKey();
            // The group type is Templates, which is the kind of group the access-rights screen
            // offers in ddl_GroupType.
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE, EMPGRP_GROUP_TYPE) VALUES ('" + key + "', '" + key + "', 'Group " + key + "', 'Templates')");
            // The template is tied to a workflow (entity 5) so that the screen lists it.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 2, 'A', 5)");
            Site.Exec("INSERT INTO WF_TEMPLATE (TMP_ID, TMP_NAME, WF_ID) VALUES ('" + key + "', 'Template " + key + "', '" + key + "')");
            try
            {
                Site site = Open("WF/TemplateAccessRights.aspx?EMPGID=0&M=6&S=1");
                // Only the group is posted and no template, which should bring up the template
                // message.
                site.PostBack(P + "btnSave", P + "ddl_GroupType", key);
                Assert.Equal("Please select Templates.", Message(site));
                site.PostBack(P + "btnSave", P + "ddl_GroupType", key, P + "lsbTemplates", key);
                Assert.Equal("Record Saved Successfully.", Message(site));
                // The saved access right is a detail row that links the group to the template.
                Assert.Equal(key, Scalar("SELECT TMP_ID FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + key + "'"));
                site.PostBack(P + "btnBack");
                // A blank title and 0 in both lists apply no filter.
                site.PostBack(P + "btnSearch", P + "txtTitle", "", P + "ddlCode", "0", P + "ddlEmployee", "0");
                // The listing row shows the group's code (the key) and then its title.
                Assert.Contains("<td>" + key + "</td><td>Group " + key + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = '" + key + "'");
                Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
            }
        }

        // The template field listing lists the fields of the chosen template with their element.
        [Fact]
        public void TemplateFieldListing_SearchByTemplate_ListsItsFields()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO WF_TEMPLATE (TMP_ID, TMP_NAME) VALUES ('" + key + "', 'Template " + key + "')");
            // One field with element 1 and sort order 1; the listing is expected to name element 1
            // Single Line TextBox.
            Site.Exec("INSERT INTO WF_TEMPLATE_FIELDS (FLD_ID, FLD_CAPTION, TMP_ID, FELMNT_ID, FLD_SORTORDER) VALUES ('" + key + "', 'Caption " + key + "', '" + key + "', '1', 1)");
            try
            {
                Site site = Open("WF/TemplateFieldListing.aspx?M=6&S=1");
                site.PostBack(P + "btnSearch", P + "ddlTemplate", key);
                Assert.Contains("<td>Caption " + key + "</td><td>Single Line TextBox</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM WF_TEMPLATE_FIELDS WHERE FLD_ID = '" + key + "'");
                Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_ID = '" + key + "'");
            }
        }

        // A work flow stage needs a status (action); with one, the stage is stored and listed with its sequence; a stage with
        // two statuses opened for editing shows both chosen (the status list took one, and the page broke on two).
        [Fact]
        public void WorkFlowStages_StatusRequired_StageSavedAndListed()
        {
            string key = NewKey();
            // Two actions are seeded: the key (Submit) and the key plus "R" (Reject). The second
            // one is added to the stage later.
            Site.Exec("INSERT INTO SYS_SETUP_WF_ACTIONS (WAC_ID, WAC_TITLE) VALUES ('" + key + "', 'Submit'), ('" + key + "R', 'Reject')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 2, 'A', 1)");
            try
            {
                // The query's wfID, maxStages and entity match the seeded workflow.
                Site site = Open("WF/WorkFlowStages.aspx?M=6&S=0&wfID=" + key + "&maxStages=2&entity=1");
                // The form holds four name/value pairs, including actor 0, but no status.
                string[] form = { P + "txtWFStageTitle", "Stage " + key, P + "txtWFStageDesc", "First", P + "ddlSequenceNo", "1", P + "ddlActor", "0" };
                site.PostBack(P + "SaveChanges", form);
                Assert.Equal("Please select status", Message(site));
                // The same eight entries are posted again with the Submit action chosen in the
                // status list.
                site.PostBack(P + "SaveChanges", form[0], form[1], form[2], form[3], form[4], form[5], form[6], form[7], P + "lsbWFActions", key);
                Assert.Equal("Record Saved Successfully", Message(site));
                Assert.Contains("<td>1</td><td>Stage " + key + "</td><td>First</td>", site.Html);
                // Exactly one action row must exist across all stages of this workflow.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_WF_STAGEACTIONS A JOIN SETUP_WF_STAGES S ON S.WSG_ID = A.WSG_ID WHERE S.WF_ID = '" + key + "'")));
                // Reject is attached straight in the database to every stage of the workflow, and
                // there is only the one just saved.
                Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID) SELECT WSG_ID, '" + key + "R' FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "'");
                // This posts back the edit control of the grid's only stage row.
                site.PostBack(P + "gvWFStages$ctl02$ctl00");
                // The pattern "key" followed by an optional "R" matches both option values, so a
                // count of 2 means both statuses are selected.
                Assert.Equal(2, Regex.Matches(site.Html, "<option selected=\"selected\" value=\"" + key + "R?\">").Count);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID IN (SELECT WSG_ID FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "')");
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SYS_SETUP_WF_ACTIONS WHERE WAC_ID IN ('" + key + "', '" + key + "R')");
            }
        }

        // A stage for specific employees is stored with every employee left in the selected list: two added one after the
        // other and one removed again, the other is the stage's actor (adding the second broke the page, and the save took
        // only the employees highlighted in the list, none after the removal: "Please select Employee").
        [Fact]
        public void WorkFlowStages_StageStoredWithTheEmployeesLeftInTheSelectedList()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SYS_SETUP_WF_ACTIONS (WAC_ID, WAC_TITLE) VALUES ('" + key + "', 'Submit')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 2, 'A', 1)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "A', '" + key + "A', 'Anna', 'Actor', '1'), ('" + key + "B', '" + key + "B', 'Bert', 'Actor', '1')");
            // Placements for period 1 are seeded for both employees, alongside the employees
            // themselves.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "A', 1), ('" + key + "B', 1)");
            try
            {
                Site site = Open("WF/WorkFlowStages.aspx?M=6&S=0&wfID=" + key + "&maxStages=2&entity=1");
                // Each add or remove post carries actor 1 and highlights one employee in the list
                // the button reads.
                site.PostBack(P + "btnAddEmp", P + "ddlActor", "1", P + "lsbEmployees", key + "A");
                site.PostBack(P + "btnAddEmp", P + "ddlActor", "1", P + "lsbEmployees", key + "B");
                site.PostBack(P + "btnRemoveEmp", P + "ddlActor", "1", P + "lsbSelectedEmp", key + "B");
                // The save highlights nothing in lsbSelectedEmp. The stored employees can
                // therefore come only from what the selected list still holds.
                site.PostBack(P + "SaveChanges", P + "txtWFStageTitle", "Stage " + key, P + "txtWFStageDesc", "First", P + "ddlSequenceNo", "1", P + "ddlActor", "1", P + "lsbWFActions", key);
                Assert.Equal("Record Saved Successfully", Message(site));
                // GROUP_CONCAT joins every stored employee id. Getting exactly "keyA" shows that A
                // was stored once and B not at all.
                Assert.Equal(key + "A", Scalar("SELECT GROUP_CONCAT(E.EMP_ID) FROM SETUP_WF_STAGEACTIONSEMP E JOIN SETUP_WF_STAGES S ON S.WSG_ID = E.WSG_ID WHERE S.WF_ID = '" + key + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID IN (SELECT WSG_ID FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "')");
                Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID IN (SELECT WSG_ID FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "')");
                Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SYS_SETUP_WF_ACTIONS WHERE WAC_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID IN ('" + key + "A', '" + key + "B')");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + key + "A', '" + key + "B')");
            }
        }

        // A work flow entity is assigned its work flow from the row's list; the assignment is stored and shown.
        [Fact]
        public void WorkFlowAssignments_EntityAssignedItsWorkFlow()
        {
            string key = NewKey();
            // Next's upper bound is exclusive, so the entity id is a six-digit number from 900000
            // to 999998.
            string entity = new Random().Next(900000, 999999).ToString();
            Site.Exec("INSERT INTO SYS_SETUP_WF_ENTITES (WFE_ID, WFE_TITLE) VALUES ('" + entity + "', 'Entity " + key + "')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 2, 'A', 1)");
            try
            {
                Site site = Open("WF/WorkFlowAssignments.aspx?M=6&S=0");
                // The pattern captures a row prefix such as "gvWFEntites$ctl05$". It must be
                // followed on the same line by lnkEditWFEntites and preceded on that line by the
                // entity's title; the prefix is then used to name the row's controls.
                string row = P + Regex.Match(site.Html, @"gvWFEntites\$ctl\d+\$(?=lnkEditWFEntites""[^\n]*)(?<=Entity " + key + @"</span>.*)").Value;
                site.PostBack(row + "lnkEditWFEntites");
                // The update posts the row's workflow list with the seeded workflow chosen.
                site.PostBack(row + "lnkUpdateWFEntites", row + "ddlWFTitle", key);
                Assert.Equal("Record Saved Successfully", Message(site));
                // The assignment is stored as the entity's WF_ID.
                Assert.Equal(key, Scalar("SELECT WF_ID FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + entity + "'"));
                // The entity's title span is followed by another cell, where the assigned
                // workflow's title is shown.
                Assert.Contains(">Entity " + key + "</span></td><td><span id=\"", site.Html);
                Assert.Contains(">WF " + key + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + entity + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
            }
        }
    }
}
