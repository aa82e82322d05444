/*
 * Walks the workflow screens as a user would: pages are reached from listing buttons and edit
 * links, and the sys token is carried from one page's URL to the next Get. Forms are posted as
 * name and value pairs, and Click imitates a browser pressing an image button. Each test seeds its
 * rows with Site.Exec and asserts on the message label, the HTML and rows read back with Scalar.
 * Its finally block deletes the tagged rows, link tables before the rows they reference.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The workflow screens (WF/) walked as a user: from the menus' URLs, records made through the screens.
    public class WorkflowScreenTests
    {
        /// <summary>Clicks an image button as a browser does (its name with the click's x and y).</summary>
        static void Click(Site site, string imageButton, params string[] fields)
        {
            // The form holds four extra slots. With two fields, for example, it becomes {btn.x,
            // "4", btn.y, "4", f0, f1}.
            string[] form = new string[fields.Length + 4];
            // A browser submits an image button as two fields, its name with ".x" and ".y" and the
            // click's coordinates as values. Any point inside the button will do, here 4 and 4.
            form[0] = imageButton + ".x"; form[1] = "4"; form[2] = imageButton + ".y"; form[3] = "4";
            fields.CopyTo(form, 4);
            // The first argument is empty because the .x and .y fields already name the button.
            site.PostBack("", form);
        }

        // An alert is set on a field of the entity chosen (the field list follows the entity) and saved for the groups
        // ticked as recipients and implementers, with the delivery type's code; opened again, the groups stay ticked.
        // Without an implement group, or with its start date after its expiry date, nothing is stored.
        [Fact]
        public void AlertConfiguration_FieldOfEntityChosen_SavedForTickedGroups()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE) VALUES ('" + key + "', '" + key + "', 'Group " + key + "')");
            try
            {
                Site site = Open("WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2");
                // New on the listing leads to the alert configuration page, as the next line
                // checks.
                site.PostBack(P + "btnNew");
                Assert.EndsWith("/WF/AlertConfiguration.aspx", site.Url.AbsolutePath);
                // The post targets ddlAlertOn itself with entity 1 chosen, and both group options
                // picked. This loads that entity's field list and both group grids.
                site.PostBack(P + "ddlAlertOn", P + "ddlAlertOn", "1", P + "Recipient", "rdbGroupRecipient", P + "Implement", "rdbGroupImplement");
                Assert.Equal("", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The birth-date field appears once the entity's fields are loaded.
                Assert.Contains("<option value=\"EMP_DOB\"", site.Html);
                string recipient = Regex.Match(site.Html, "name=\"([^\"]+GridRecipient\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                string implement = Regex.Match(site.Html, "name=\"([^\"]+GridImplement\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                // Index 7 is the start date's value. The final empty pair is kept for the
                // implement group's check box.
                string[] form = { P + "txtTitle", "Alert " + key, P + "chkActive", "on", P + "txtMsg", "Birthday", P + "rdtStartDate$dateInput", "2026-12-01",
                    P + "rdtExpiryDate$dateInput", "2026-12-31", P + "ddlAlertOn", "1", P + "ddlField", "EMP_DOB", P + "Period", "rdbDays", P + "txtDays", "3",
                    P + "ddlDeliveryType", "E", P + "Recipient", "rdbGroupRecipient", P + "Implement", "rdbGroupImplement", P + "txtAdminEmail", "hr@example.com",
                    recipient, "on", "", "" };
                site.PostBack(P + "btnSave", form);
                // With only the recipient ticked, the save is refused, and the count query checks
                // that nothing was stored.
                Assert.Equal("Please Select Implement Group.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'")));
                form[form.Length - 2] = implement;
                form[form.Length - 1] = "on";
                // Once the implement group is ticked, the start date is moved past the expiry date
                // so that the date check is the only one that fails.
                form[7] = "2027-01-01";
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Start Date is less than Exirpy Date", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'")));
                // The original start date is put back so that the third save passes every check.
                form[7] = "2026-12-01";
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The stored field and delivery code are joined by a space, so "EMP_DOB E" checks
                // both in one query.
                Assert.Equal("EMP_DOB E", Scalar("SELECT CONCAT(ALC_ON_FIELD, ' ', ALC_DELIVERY_TYPE) FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'"));
                // Two group rows are expected for the one group, one as recipient and one as
                // implementer.
                Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_ALERT_CONFIG_GROUP WHERE EMPGRM_ID = '" + key + "'")));

                // Opened again from the alert listing's edit link, it shows the group ticked.
                site.Get("WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2" + site.Url.Query.Substring(site.Url.Query.IndexOf("&sys=")));
                site.PostBack(P + "btnSearch", P + "txtTitle", "Alert " + key);
                // The edit link sits in an HTML-encoded attribute. The pattern takes it up to the
                // closing &quot;, and HtmlDecode turns each &amp; back into &.
                string edit = System.Net.WebUtility.HtmlDecode(Regex.Match(site.Html, "AlertConfiguration\\.aspx\\?ALCID=[^&]+(&amp;[^&]*)*(?=&quot;)").Value);
                // The link is relative to the WF folder.
                site.Get("WF/" + edit);
                // The save button reads Save when an existing alert is opened.
                Assert.Equal("Save", Regex.Match(site.Html, "id=\"ctl00_ContentPlaceHolder1_btnSave\"[^>]*>([^<]*)<").Groups[1].Value);
                Assert.Matches("GridRecipient\\$ctl\\d+\\$chkStatus\" checked=\"checked\" /></td><td>" + key + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_GROUP WHERE EMPGRM_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_EMPLOYEE WHERE ALC_ID IN (SELECT ALC_ID FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "')");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
            }
        }

        // An alert sent to an employee chosen in the Recipient Employees list, which lists the employees who have a user of the
        // sign-in system (its user table Gn_User_Detail, whose rows that system writes: made here as it would); one without is not listed.
        // It needs an implementing employee (of those placed) too.
        [Fact]
        public void AlertConfiguration_RecipientEmployeeChosen_Saved()
        {
            string key = NewKey();
            // Two employees are seeded: the key with an e-mail, and the key plus "N" without one.
            // Only the first gets a user row below.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_EMAIL) VALUES ('" + key + "', '" + key + "', 'Alerted', 'Person', '1', '" + key + "@example.com'), ('" + key + "N', '" + key + "N', 'Userless', 'Person', '1', NULL)");
            // The user row names the employee in ud_semployee, and its user name is the employee's
            // e-mail in upper case.
            Site.Exec("INSERT INTO Gn_User_Detail (ud_suser, ud_ssecurity_group, ud_semployee) VALUES ('" + key + "@EXAMPLE.COM', 'USERS', '" + key + "')");
            // Only the first employee is placed, so only that employee can be offered as an
            // implementer.
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "', 1)");
            try
            {
                Site site = Open("WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2");
                site.PostBack(P + "btnNew");
                // Choosing the employee options fills both grids with employees instead of groups.
                site.PostBack(P + "ddlAlertOn", P + "ddlAlertOn", "1", P + "Recipient", "rdbEmpRecipient", P + "Implement", "rdbEmpImplement");
                string recipient = Regex.Match(site.Html, "name=\"([^\"]+GridRecipient\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                Assert.NotEqual("", recipient);
                // The employee without a user must not appear in the recipient grid.
                Assert.DoesNotMatch("GridRecipient\\$ctl\\d+\\$chkStatus\" /></td><td>" + key + "N</td>", site.Html);
                string implement = Regex.Match(site.Html, "name=\"([^\"]+GridImplement\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                string[] form = { P + "txtTitle", "Alert " + key, P + "chkActive", "on", P + "txtMsg", "Birthday", P + "rdtStartDate$dateInput", "2026-12-01",
                    P + "rdtExpiryDate$dateInput", "2026-12-31", P + "ddlAlertOn", "1", P + "ddlField", "EMP_DOB", P + "Period", "rdbDays", P + "txtDays", "3",
                    P + "ddlDeliveryType", "E", P + "Recipient", "rdbEmpRecipient", P + "Implement", "rdbEmpImplement", P + "txtAdminEmail", "hr@example.com",
                    recipient, "on", "", "" };
                site.PostBack(P + "btnSave", form);
                // With only the recipient ticked, the implement employee check is the one that
                // fails.
                Assert.Equal("Please Select Implement Employee.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                form[form.Length - 2] = implement;
                form[form.Length - 1] = "on";
                site.PostBack(P + "btnSave", form);
                Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The employee link row must mark the chosen employee as Recipient.
                Assert.Equal("Recipient", Scalar("SELECT e.ALC_EMPLOYEE_FOR FROM SETUP_ALERT_CONFIG_EMPLOYEE e JOIN SETUP_ALERT_CONFIG a ON a.ALC_ID = e.ALC_ID WHERE a.ALC_TITLE = 'Alert " + key + "' AND e.EMP_ID = '" + key + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_EMPLOYEE WHERE ALC_ID IN (SELECT ALC_ID FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "')");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'");
                Site.Exec("DELETE FROM Gn_User_Detail WHERE ud_semployee = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID IN ('" + key + "', '" + key + "N')");
            }
        }

        // An alert saved from the listing's Add New, found by its title, is deleted with its row's Delete button, its
        // recipient groups with it.
        [Fact]
        public void AlertConfigListing_AlertDeletedFromItsRow()
        {
            string key = NewKey();
            Site.Exec("INSERT INTO SETUP_EMP_GROUP (EMPGRP_ID, EMPGRP_CODE, EMPGRP_TITLE) VALUES ('" + key + "', '" + key + "', 'Group " + key + "')");
            try
            {
                Site site = Open("WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2");
                // The listing's path and query are kept so that the listing can be reopened after
                // the save.
                string listing = site.Url.PathAndQuery;
                site.PostBack(P + "btnNew");
                site.PostBack(P + "ddlAlertOn", P + "ddlAlertOn", "1", P + "Recipient", "rdbGroupRecipient", P + "Implement", "rdbGroupImplement");
                string recipient = Regex.Match(site.Html, "name=\"([^\"]+GridRecipient\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                string implement = Regex.Match(site.Html, "name=\"([^\"]+GridImplement\\$ctl\\d+\\$chkStatus)\" /></td><td>" + key + "</td>").Groups[1].Value;
                // Both groups are ticked in one post, so this save is expected to succeed straight
                // away.
                site.PostBack(P + "btnSave", P + "txtTitle", "Alert " + key, P + "chkActive", "on", P + "txtMsg", "Birthday", P + "rdtStartDate$dateInput", "2026-12-01",
                    P + "rdtExpiryDate$dateInput", "2026-12-31", P + "ddlAlertOn", "1", P + "ddlField", "EMP_DOB", P + "Period", "rdbDays", P + "txtDays", "3",
                    P + "ddlDeliveryType", "E", P + "Recipient", "rdbGroupRecipient", P + "Implement", "rdbGroupImplement", P + "txtAdminEmail", "hr@example.com", recipient, "on", implement, "on");
                Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));

                site.Get(listing);
                site.PostBack(P + "btnSearch", P + "txtTitle", "Alert " + key);
                // The pattern starts at the alert's title cell and takes the first lnkDelete name
                // after it on the same line, which is that row's delete button.
                Click(site, Regex.Match(site.Html, "<td>Alert " + key + "</td>.*?name=\"([^\"]+lnkDelete)\"").Groups[1].Value);
                Assert.Equal("Record Delete Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'")));
                // Deleting the alert must also remove its group rows.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM SETUP_ALERT_CONFIG_GROUP WHERE EMPGRM_ID = '" + key + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG_GROUP WHERE EMPGRM_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_TITLE = 'Alert " + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = '" + key + "'");
            }
        }

        // A work flow made on the New Work Flow screen is assigned to an entity: the row's edit and update buttons clicked.
        [Fact]
        public void WorkFlowAssignments_NewWorkFlowAssignedFromTheRow()
        {
            string key = NewKey();
            string entity = new Random().Next(900000, 999999).ToString();
            Site.Exec("INSERT INTO SYS_SETUP_WF_ENTITES (WFE_ID, WFE_TITLE) VALUES ('" + entity + "', 'Entity " + key + "')");
            try
            {
                Site site = Open("WF/NewWorkFlow.aspx?M=6&S=0");
                // The workflow is made through the screen, so the application assigns its id.
                site.PostBack(P + "SaveChanges", P + "txtWFTitle", "WF " + key, P + "txtWFDesc", "Desc", P + "ddlNoOfStages", "2", P + "ddlStatus", "A", P + "txtAdminEmail", "wf@example.com", P + "ddlWFEntity", "1");
                string id = Convert.ToString(Scalar("SELECT WF_ID FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'"));
                // The sys token is taken from the URL reached after the save and is used to open
                // the assignments page.
                site.Get("WF/WorkFlowAssignments.aspx?M=6&S=0&sys=" + Regex.Match(site.Url.Query, "sys=([0-9a-f]{32})").Groups[1].Value);
                // The row prefix is found as in the definition tests: the edit control on the same
                // line as the entity's title.
                string row = P + Regex.Match(site.Html, @"gvWFEntites\$ctl\d+\$(?=lnkEditWFEntites""[^\n]*)(?<=Entity " + key + @"</span>.*)").Value;
                Click(site, row + "lnkEditWFEntites");
                // The new workflow must be offered in the row's list once the row is in edit mode.
                Assert.Contains("<option value=\"" + id + "\">WF " + key + "</option>", site.Html);
                // The update button is pressed with the new workflow's id posted in the row's
                // list.
                Click(site, row + "lnkUpdateWFEntites", row + "ddlWFTitle", id);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(id, Scalar("SELECT WF_ID FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + entity + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + entity + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_TITLE = 'WF " + key + "'");
            }
        }

        // A group of the Templates type made on the employee group screen is given its templates from the template group
        // listing's Add New; back on the listing it is found, also searched by its title or by its member (a search with a
        // filter listed nothing).
        [Fact]
        public void TemplateGroupListing_NewAccessRightsSaved_GroupListed()
        {
            string key = NewKey();
            // The workflow has one stage and entity 5. The active template is tied to it so that
            // the template is offered on the access-rights screen.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID) VALUES ('" + key + "', 'WF " + key + "', 1, 'A', 5)");
            Site.Exec("INSERT INTO WF_TEMPLATE (TMP_ID, TMP_NAME, TMP_ACTIVE, WF_ID) VALUES ('" + key + "', 'Leave " + key + "', 'Y', '" + key + "')");
            // The group's employees are chosen among the placed ones.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + key + "', '" + key + "', 'Grouped', 'Member', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + key + "', 1)");
            try
            {
                Site site = Open("Pers/EmployeeGroupListing.aspx?ClickTag=0&M=5&S=1");
                site.PostBack(P + "btnNew");
                // Switching the group type to Templates posts back and fills the list of
                // templates.
                site.PostBack(P + "ddl_GroupType", P + "ddl_GroupType", "Templates");
                Assert.Contains("<option value=\"" + key + "\">", site.Html);
                // The group's code is the key, and the seeded placed employee is its member.
                site.PostBack(P + "btnSave", P + "txtCode", key, P + "txtTitle", "Group " + key, P + "lsbEmployee", key);
                Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The application chooses the group's id, so it is read back by code.
                string group = Convert.ToString(Scalar("SELECT EMPGRP_ID FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE = '" + key + "'"));

                // The token suffix runs from "&sys=" to the end of the query; for "?M=5&S=1&sys=…"
                // that is "&sys=…".
                site.Get("WF/TemplateGroupListing.aspx?ClickTag=0&M=6&S=1" + site.Url.Query.Substring(site.Url.Query.IndexOf("&sys=")));
                site.PostBack(P + "btnNew");
                Assert.EndsWith("/WF/TemplateAccessRights.aspx", site.Url.AbsolutePath);
                Assert.Contains("<option value=\"" + key + "\">Leave " + key + "</option>", site.Html);
                // The group is chosen with a postback of its own before the save.
                site.PostBack(P + "ddl_GroupType", P + "ddl_GroupType", group);
                site.PostBack(P + "btnSave", P + "ddl_GroupType", group, P + "lsbTemplates", key);
                Assert.Equal("Record Saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btnBack");
                // Three searches follow: with no filter, by title, and by member employee. The
                // group's row must appear in each.
                site.PostBack(P + "btnSearch", P + "txtTitle", "", P + "ddlCode", "0", P + "ddlEmployee", "0");
                Assert.Contains("<td>" + key + "</td><td>Group " + key + "</td>", site.Html);
                site.PostBack(P + "btnSearch", P + "txtTitle", "Group " + key, P + "ddlCode", "0", P + "ddlEmployee", "0");
                Assert.Contains("<td>" + key + "</td><td>Group " + key + "</td>", site.Html);
                site.PostBack(P + "btnSearch", P + "txtTitle", "", P + "ddlCode", "0", P + "ddlEmployee", key);
                Assert.Contains("<td>" + key + "</td><td>Group " + key + "</td>", site.Html);
            }
            finally
            {
                // Access-right rows are removed by template, and group members through the group's
                // code, before the rows they reference.
                Site.Exec("DELETE FROM SETUP_TEMP_GROUP_DETAIL WHERE TMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID IN (SELECT EMPGRP_ID FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE = '" + key + "')");
                Site.Exec("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_CODE = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + key + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + key + "'");
            }
        }
    }
}
