/*
 * Drives the reimbursement set-up pages of the running site through the Site helper and checks the
 * message shown, the row stored and the listing rendered. Most tests seed their own rows with SQL
 * keyed by a fresh value (NewKey or "UX" plus eight hex digits of a Guid), open a page, post back
 * controls by name and assert on the result. Each seeding test removes its rows in a finally
 * block, the rows that refer to others first, so a failed assertion still cleans up. The first
 * test uses the employee UXT1 without seeding it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The reimbursement set-up: types, groups and opening balances, and a claim refused without its type.</summary>
    public class ReimbursementSetupTests
    {
        /// <summary>A reimbursement added on the footer row of the employee's reimbursements needs its type.</summary>
        [Fact]
        public void ReimbursementRefusedWithoutType()
        {
            string token;
            // SignedIn hands back the session token through its out parameter, and the token is
            // passed to Opened along with the page path.
            Site site = SignedIn(out token);
            Opened(site, "Reim/ApplyReim.aspx?ViewTag=1&EmpId=UXT1&EmpCode=UXT1", token);
            // The add link's name has a generated row segment ("ctl" and digits) that depends on
            // how the grid renders, so it is read from the current HTML. Posting back that link
            // with no type chosen must stop at the type check.
            site.PostBack(System.Text.RegularExpressions.Regex.Match(site.Html, @"RadGridQaul\$ctl\d+\$lnkAddNew").Value);
            Assert.Equal("Please Select Type", site.Text("lblMessage"));
        }

        // Reimbursement groups: a group without its type is refused; with type and payment it is saved under its code
        // and listed with the type's and payment's titles.
        [Fact]
        public void ReimbursementGroup_AddsGroup_TypeRequired()
        {
            // One key serves as the id, the code and the title suffix of both the type and the
            // payment. The stored group and its listing row can then be matched on that key alone.
            string code = NewKey();
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + code + "', '" + code + "', 'Type " + code + "')");
            Site.Exec("INSERT INTO SETUP_PAYMENT (PAY_ID, PAY_CODE, PAY_DESCRIPTION) VALUES ('" + code + "', '" + code + "', 'Pay " + code + "')");
            try
            {
                Site site = Open("Reim/Groups.aspx?M=9&S=0");
                site.ClickTab("Add New");
                // Flat name/value pairs. Index 7 is the value of REIMGROUPTYPE, and "0" there is
                // the no-type choice the first save must refuse.
                string[] fields = { P + "RTYP_CODE", code, P + "RTYP_TITLE", "Group " + code, P + "ddl_Payment", code, P + "REIMGROUPTYPE", "0" };
                site.PostBack(P + "SaveChanges", fields);
                Assert.Equal("Please Select Type", Message(site));
                // Only the type value is replaced. The second save sends the same code, title and
                // payment, now with the seeded type.
                fields[7] = code;
                site.PostBack(P + "SaveChanges", fields);
                Assert.Contains("saved", Message(site));
                // The stored group must carry the seeded type and payment ids as well as its code,
                // so the lookup fails if either selection was lost.
                Assert.Equal("Group " + code, Scalar("SELECT RGP_DESC FROM REIM_SETUP_GROUP_HR WHERE RGP_CODE = '" + code + "' AND RTYP_ID = '" + code + "' AND PAY_ID = '" + code + "'"));
                // The listing must show the titles looked up from the type and payment tables
                // ("Type …", "Pay …") in this column order, not their ids.
                Assert.Contains("<td>" + code + "</td><td>Group " + code + "</td><td>Type " + code + "</td><td>Pay " + code + "</td>", site.Html);
            }
            finally
            {
                // Groups are deleted before the type and payment they refer to. REIM_SETUP_GROUP
                // is cleared by the same type id as REIM_SETUP_GROUP_HR.
                Site.Exec("DELETE FROM REIM_SETUP_GROUP_HR WHERE RTYP_ID = '" + code + "'");
                Site.Exec("DELETE FROM REIM_SETUP_GROUP WHERE RSG_sTypeID = '" + code + "'");
                Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_PAYMENT WHERE PAY_ID = '" + code + "'");
            }
        }

        // Reimbursement groups: opened with a group listed (the first group's details shown), the payment list keeps its
        // "Please Select" item.
        [Fact]
        public void ReimbursementGroup_ListedGroupShown_PaymentListKept()
        {
            string code = NewKey();
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + code + "', '" + code + "', 'Type " + code + "')");
            Site.Exec("INSERT INTO SETUP_PAYMENT (PAY_ID, PAY_CODE, PAY_DESCRIPTION) VALUES ('" + code + "', '" + code + "', 'Pay " + code + "')");
            // A complete group row with every tag column set to 0 gives the page a listed group
            // whose details it shows when it opens.
            Site.Exec("INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID, RTYP_ID, RGP_CODE, RGP_DESC, PAY_ID, RGP_EVID_REQ_TAG, RGP_REQ_BALANCE_TAG, RGP_ENTITLE_YEALY_MONTH_TAG, RGP_ENTITLE_ON_TAG, RGP_BALNC_CARRYFW_TAG, RGP_ALLOW_EXCESS_TAG) VALUES ('" + code + "', '" + code + "', '" + code + "', 'Group " + code + "', '" + code + "', 0, 0, 0, 0, 0, 0)");
            try
            {
                Site site = Open("Reim/Groups.aspx?M=9&S=0");
                // Loading the listed group's details must leave the payment list's "Please Select"
                // entry in place, with value "0".
                Assert.Equal("0", Option(site, P + "ddl_Payment", "Please Select"));
            }
            finally
            {
                Site.Exec("DELETE FROM REIM_SETUP_GROUP_HR WHERE RGP_ID = '" + code + "'");
                Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_ID = '" + code + "'");
                Site.Exec("DELETE FROM SETUP_PAYMENT WHERE PAY_ID = '" + code + "'");
            }
        }

        // The reimbursement types: a type added through the Add New tab is stored and listed (the title rule holds on edit only).
        [Fact]
        public void ReimType_AddsType()
        {
            string code = NewKey();
            try
            {
                Site site = Open("Reim/ReimType.aspx?M=9&S=0");
                site.ClickTab("Add New");
                // The arguments after the event target are name/value pairs: only the code and
                // title are sent.
                site.PostBack(P + "SaveChanges", P + "RTYP_CODE", code, P + "RTYP_TITLE", "Fuel " + code);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The page assigns the type's id, so the stored row is found by the code the test
                // chose.
                Assert.Equal("Fuel " + code, Scalar("SELECT RTYP_TITLE FROM REIM_SETUP_TYPE_HR WHERE RTYP_CODE = '" + code + "'"));
                Assert.Contains("Fuel " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_CODE = '" + code + "'"); }
        }

        // The reimbursement opening balances: the type chosen offers its groups; a search lists the employees' balances of
        // the group; a balance edited on its row is stored and shown.
        [Fact]
        public void ReimOpeningBalance_SearchByTypeAndGroup_BalanceEdited()
        {
            // A 10-character key ("UX" plus eight hex digits) is shared by the type, the group,
            // the employee and the balance row's references.
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + id + "', '" + id + "', 'Medical " + id + "')");
            Site.Exec("INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID, RTYP_ID, RGP_CODE, RGP_DESC) VALUES ('" + id + "', '" + id + "', '" + id + "', 'Staff " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Reim', 'Holder', '1')");
            // OP_ID is random in 900000..999998, since Next(99999) gives 0..99998. The balance 800
            // and monthly limit 100 are what the grid must show as 800.00 and 100.00.
            Site.Exec("INSERT INTO REIM_OPENING_HR (OP_ID, EMP_ID, RTYP_ID, RGP_ID, OP_BALANCE, OP_MONTHLY_LIMIT) VALUES (" + (900000 + new Random().Next(99999)) + ", '" + id + "', '" + id + "', '" + id + "', 800, 100)");
            try
            {
                Site site = Open("Reim/ReimOpeningBalance.aspx?M=9&S=0");
                // The type list is both the event target and the posted value, which makes the
                // page fill the group list for that type. The seeded group's title must then
                // appear.
                site.PostBack(P + "ddlReimType", P + "ddlReimType", id);
                Assert.Contains("Staff " + id, site.Html);
                site.PostBack(P + "btnSearch", P + "ddlReimType", id, P + "ddlGroup", id);
                // Regex: the name as "first last ( code ) ", then the type and group titles, then
                // two spans holding the balance and limit with two decimals. The parentheses are
                // escaped, and .*? bridges the cells between the two spans.
                Assert.Matches("<td>Reim Holder \\( " + id + " \\) </td><td>Medical " + id + "</td><td>Staff " + id + "</td><td><span [^>]*>800.00</span>.*?<span [^>]*>100.00</span>", site.Html);
                // Control names of the grid row ctl02. The search selections are re-sent with each
                // post-back of that row.
                string row = P + "GridOpeningBal$ctl02$", search = P + "ddlReimType";
                site.PostBack(row + "lnkEdit", search, id, P + "ddlGroup", id);
                // txtEditYear and txtEditMonth carry the new balance 1200 and limit 150, which the
                // check below expects in OP_BALANCE and OP_MONTHLY_LIMIT.
                site.PostBack(row + "lnkUpdate", search, id, P + "ddlGroup", id, row + "txtEditYear", "1200", row + "txtEditMonth", "150");
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // CONCAT of the two decimal columns must give "1200.00:150.00", so both columns
                // hold the edited values.
                Assert.Equal("1200.00:150.00", Scalar("SELECT CONCAT(OP_BALANCE, ':', OP_MONTHLY_LIMIT) FROM REIM_OPENING_HR WHERE EMP_ID = '" + id + "'"));
                Assert.Contains(">1200.00</span>", site.Html);
            }
            finally
            {
                // The balance row goes first, then the employee, the group and the type it
                // references.
                Site.Exec("DELETE FROM REIM_OPENING_HR WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM REIM_SETUP_GROUP_HR WHERE RGP_ID = '" + id + "'");
                Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_ID = '" + id + "'");
            }
        }

        // The opening balances' Admin Team choice lists the employees whose administrative report is the user (it listed the
        // functional team).
        [Fact]
        public void ReimOpeningBalance_AdminTeamListsAdministrativeTeam()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A placement whose administrative report (JBT_ID_ADMIN) is UXT1 and whose functional
            // report is "NOBODY". The employee can only be listed if the Admin Team choice reads
            // the administrative column.
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Admin', 'Member', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_ADMIN, JBT_ID_FUNC) VALUES ('" + id + "', 1, 'UXT1', 'NOBODY')");
            try
            {
                Site site = Open("Reim/ReimOpeningBalance.aspx?M=9&S=0");
                // The radio button is the event target, and the group "Team" carries its value.
                site.PostBack(P + "rbAdminTeam", P + "Team", "rbAdminTeam");
                // The new employee must appear as an option valued by its id.
                Assert.Contains("<option value=\"" + id + "\">", site.Html);
            }
            finally
            {
                // The placement is removed before the employee it belongs to.
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }
    }
}
