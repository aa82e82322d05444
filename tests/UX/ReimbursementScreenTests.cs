/*
 * Drives the reimbursement screens through the served site, posting the fields a user would fill,
 * then checks the page message and the rows stored in the database. Each test builds its records
 * under a key made from the clock, so runs don't collide. Each test removes those records in a
 * finally block whether or not an assertion fails. The first test creates its type and group
 * through the pages. The others seed employee, type and group by SQL and then add eligibility on
 * the employee's reimbursement page, reading control-name prefixes out of the returned HTML before
 * posting.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Reimbursement: the set-up walked as a user does it, through the served site.
    public class ReimbursementScreenTests
    {
        // A type made on the type screen, then a group of it with a fixed yearly entitlement, paid through the payment
        // head its list offers (payroll's heads, which no screen here fills): the group is stored with its limit.
        [Fact]
        public void Group_OfANewType_StoredWithPaymentAndFixedEntitlement()
        {
            // Ticks % 1000000 keeps the last six digits, 0 to 999999, so ticks ending in 123456
            // give "U35R123456". The number is not zero-padded, so smaller values give shorter
            // codes.
            string code = "U35R" + DateTime.Now.Ticks % 1000000;
            try
            {
                // Add New opens the entry form, and the post back carries the new code and title.
                Site site = Open("Reim/ReimType.aspx?M=9&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "RTYP_CODE", code, P + "RTYP_TITLE", "Medical " + code);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));

                // Groups.aspx is reached by swapping the page name in the current path, so the
                // same folder and query string are kept.
                site.Get(site.Url.PathAndQuery.Replace("ReimType.aspx", "Groups.aspx"));
                site.ClickTab("Add New");
                // The type option is found by the text "(code) title", the form in which the type
                // just saved is listed. Its value, like the payment head's, is matched as an ID in
                // the check below.
                string type = Option(site, P + "REIMGROUPTYPE", "(" + code + ") Medical " + code), payment = Option(site, P + "ddl_Payment", "(REIM) Reimbursement");
                // The test stops here if no payment value was found, rather than saving a group
                // with none.
                Assert.NotEqual("", payment);
                // The checked entitlement box, the fixed-amount radio choice and a 1200 balance
                // ask for a fixed yearly entitlement.
                site.PostBack(P + "SaveChanges", P + "RTYP_CODE", code, P + "REIMGROUPTYPE", type, P + "RTYP_TITLE", "Staff " + code, P + "ddl_Payment", payment,
                    P + "chk_Entitlement", "on", P + "Entitle", "rdb_FixedAmount", P + "txtBalance", "1200");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The row must name the chosen type and payment head. Tag 2 is what the
                // fixed-amount choice stores, with the amount kept to two decimals as 1200.00.
                Assert.Equal("2:1200.00", Scalar("SELECT CONCAT(RGP_ENTITLE_YEALY_MONTH_TAG, ':', RGP_ENTITLE_FIXED_AMOUNT) FROM REIM_SETUP_GROUP_HR WHERE RGP_CODE = '" + code + "' AND RTYP_ID = '" + type + "' AND PAY_ID = '" + payment + "'"));
            }
            finally
            {
                // Clean-up goes by code because the page assigned the IDs. Groups go first, then
                // the type they name.
                Site.Exec("DELETE FROM REIM_SETUP_GROUP_HR WHERE RGP_CODE = '" + code + "'");
                Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_CODE = '" + code + "'");
            }
        }

        // An employee's reimbursement eligibility, added on the page the profile's Reimbursement button opens: the type
        // and group chosen and the dates picked open the employee's balance for the reimbursement year, the group's
        // fixed yearly entitlement with its monthly limit, and the row is listed.
        [Fact]
        public void Eligibility_AddedFromProfile_OpensBalanceWithinGroupLimit()
        {
            // Employee, type and group all use k as both ID and code, so clean-up can delete each
            // by k. The group is seeded with tag 2 and a fixed 1200, the shape the first test
            // shows the group screen storing.
            string k = "U35E" + DateTime.Now.Ticks % 1000000;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Claire', 'Claimant', '1')");
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + k + "', '" + k + "', 'Optical " + k + "')");
            Site.Exec("INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID, RTYP_ID, RGP_CODE, RGP_DESC, PAY_ID, RGP_ENTITLE_YEALY_MONTH_TAG, RGP_ENTITLE_FIXED_AMOUNT) VALUES ('" + k + "', '" + k + "', '" + k + "', 'Glasses " + k + "', '1', '2', 1200)");
            try
            {
                Site site = Open("Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + k + "&EmpCode=" + k);
                // The greedy pattern captures the control name up to and including the last '$'
                // before ddlAddType. That prefix goes before every add-form field and the add link
                // posted below, and the capture is empty if no such control is rendered.
                string add = Regex.Match(site.Html, "name=\"([^\"]+\\$)ddlAddType\"").Groups[1].Value;
                // The start date must render as a plain text input ending in $dateInput, the field
                // the post back fills with a yyyy-MM-dd date.
                Assert.Matches("<input type=\"text\" name=\"" + Regex.Escape(add) + "rdp_AddStartDate\\$dateInput\" id=\"[^\"]*\" />", site.Html);
                site.PostBack(add + "lnkAddNew", add + "ddlAddType", Option(site, add + "ddlAddType", "(" + k + ") Optical " + k), add + "ddlAddGroup", Option(site, add + "ddlAddGroup", "(" + k + ") Glasses " + k),
                    add + "rdp_AddStartDate$dateInput", "2026-12-01", add + "rdp_AddEndDate$dateInput", "2026-12-31");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                // The balance is the group's 1200 yearly entitlement and the monthly limit one
                // twelfth of it, 1200 / 12 = 100. CLY_ID is expected to be 2.
                Assert.Equal("2:1200.00:100.00", Scalar("SELECT CONCAT(CLY_ID, ':', OP_BALANCE, ':', OP_MONTHLY_LIMIT) FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "' AND RGP_ID = '" + k + "'"));
                // The new row's group description appears in a span in the listing.
                Assert.Contains(">Glasses " + k + "</span>", site.Html);
            }
            finally
            {
                // Rows keyed by the employee are cleared from these four tables before the seeded
                // records go.
                Site.Exec("DELETE FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMP_REIMBURSEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM EMPBASIC_REIMB_ELIGIBILITY WHERE ERE_sEmployee = '" + k + "'");
                Site.Exec("DELETE FROM REIM_OPENING WHERE RO_Semployee = '" + k + "'");
                // Each entry is "table:prefix", split to build, for example, DELETE FROM
                // SETUP_EMPLOYEE WHERE EMP_ID = 'k'. The order removes the group, then the type,
                // then the employee.
                foreach (string t in new[] { "REIM_SETUP_GROUP_HR:RGP", "REIM_SETUP_TYPE_HR:RTYP", "SETUP_EMPLOYEE:EMP" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // An eligibility row added on that page is changed through its Edit and Save (a new end date) and then removed by its
        // Delete: the change is stored and the row and its balance go (both answered "Object reference not set").
        [Fact]
        public void Eligibility_EditedThenDeleted_StoredAndRemoved()
        {
            string k = "U58E" + DateTime.Now.Ticks % 1000000;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Edith', 'Claimant', '1')");
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + k + "', '" + k + "', 'Optical " + k + "')");
            Site.Exec("INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID, RTYP_ID, RGP_CODE, RGP_DESC, PAY_ID, RGP_ENTITLE_YEALY_MONTH_TAG, RGP_ENTITLE_FIXED_AMOUNT) VALUES ('" + k + "', '" + k + "', '" + k + "', 'Glasses " + k + "', '1', '2', 1200)");
            try
            {
                Site site = Open("Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + k + "&EmpCode=" + k);
                string add = Regex.Match(site.Html, "name=\"([^\"]+\\$)ddlAddType\"").Groups[1].Value;
                // The same add as in the test above gives the one row to edit and delete.
                site.PostBack(add + "lnkAddNew", add + "ddlAddType", Option(site, add + "ddlAddType", "(" + k + ") Optical " + k), add + "ddlAddGroup", Option(site, add + "ddlAddGroup", "(" + k + ") Glasses " + k),
                    add + "rdp_AddStartDate$dateInput", "2026-12-01", add + "rdp_AddEndDate$dateInput", "2026-12-31");
                Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));

                // The first edit link's name gives the row's prefix, and the update, date and
                // delete fields share it. The employee holds only the row just added.
                string row = Regex.Match(site.Html, "name=\"([^\"]+\\$)lnkEditQual\"").Groups[1].Value;
                // Edit is posted before Update, as a user clicks them. The update keeps the start
                // date and moves the end date from the 31st to the 15th.
                site.PostBack(row + "lnkEditQual");
                site.PostBack(row + "lnkUpdateQual", row + "rdp_EditStartDate$dateInput", "2026-12-01", row + "rdp_EditEndDate$dateInput", "2026-12-15");
                Assert.Equal("Record Updated Successfully", site.Text("lblMessage"));
                // Converting and reformatting the stored end date compares the date alone,
                // whatever time part the column returns.
                Assert.Equal("2026-12-15", Convert.ToDateTime(Scalar("SELECT ERE_ENDDATE FROM SETUP_EMP_REIMBURSEMENT WHERE EMP_ID = '" + k + "'")).ToString("yyyy-MM-dd"));

                // Delete reuses the row prefix read before editing.
                site.PostBack(row + "lnkDeleteQual");
                Assert.Equal("Record Deleted Successfully", site.Text("lblMessage"));
                // The two counts are added, so 0 holds only when both the eligibility rows and the
                // balance rows are gone.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT (SELECT COUNT(*) FROM SETUP_EMP_REIMBURSEMENT WHERE EMP_ID = '" + k + "') + (SELECT COUNT(*) FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "')")));
                // The description span must have left the listing.
                Assert.DoesNotContain(">Glasses " + k + "</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMP_REIMBURSEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM EMPBASIC_REIMB_ELIGIBILITY WHERE ERE_sEmployee = '" + k + "'");
                Site.Exec("DELETE FROM REIM_OPENING WHERE RO_Semployee = '" + k + "'");
                foreach (string t in new[] { "REIM_SETUP_GROUP_HR:RGP", "REIM_SETUP_TYPE_HR:RTYP", "SETUP_EMPLOYEE:EMP" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // An eligibility added while the payroll already holds a row of the employee under the next number: the payroll
        // insert fails, and its error is shown (it answered "Record Saved Successfully").
        [Fact]
        public void Eligibility_AddedWhilePayrollHoldsItsNumber_ErrorShown()
        {
            string k = "U84E" + DateTime.Now.Ticks % 1000000;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Paul', 'Claimant', '1')");
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + k + "', '" + k + "', 'Optical " + k + "')");
            Site.Exec("INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID, RTYP_ID, RGP_CODE, RGP_DESC, PAY_ID, RGP_ENTITLE_YEALY_MONTH_TAG, RGP_ENTITLE_FIXED_AMOUNT) VALUES ('" + k + "', '" + k + "', '" + k + "', 'Glasses " + k + "', '1', '2', 1200)");
            // Takes one more than the highest ERE_SEQ_NO in SETUP_EMP_REIMBURSEMENT (1 when that
            // table is empty, as IFNULL gives 0), so a highest of 7 gives 8. It files that number
            // for this employee, so the number the add will need is already taken.
            Site.Exec("INSERT INTO EMPBASIC_REIMB_ELIGIBILITY (ERE_sEmployee, ERE_SEQ_NO) SELECT '" + k + "', IFNULL(MAX(ERE_SEQ_NO), 0) + 1 FROM SETUP_EMP_REIMBURSEMENT");
            try
            {
                Site site = Open("Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + k + "&EmpCode=" + k);
                string add = Regex.Match(site.Html, "name=\"([^\"]+\\$)ddlAddType\"").Groups[1].Value;
                site.PostBack(add + "lnkAddNew", add + "ddlAddType", Option(site, add + "ddlAddType", "(" + k + ") Optical " + k), add + "ddlAddGroup", Option(site, add + "ddlAddGroup", "(" + k + ") Glasses " + k),
                    add + "rdp_AddStartDate$dateInput", "2026-12-01", add + "rdp_AddEndDate$dateInput", "2026-12-31");
                // Only the word Duplicate is checked in the message, not the full error text.
                Assert.Contains("Duplicate", site.Text("lblMessage"));
            }
            finally
            {
                Site.Exec("DELETE FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMP_REIMBURSEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM EMPBASIC_REIMB_ELIGIBILITY WHERE ERE_sEmployee = '" + k + "'");
                foreach (string t in new[] { "REIM_SETUP_GROUP_HR:RGP", "REIM_SETUP_TYPE_HR:RTYP", "SETUP_EMPLOYEE:EMP" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }

        // A reimbursement applied for, as the profile's Reimbursement button opens the page, for an employee whose basic pay the
        // payroll provides (its salary detail, under the basic pay code), in a type with a basic-salary group and a fixed one:
        // each group chosen opens the balance of its own entitlement (the basic-salary group answered "Input string was not
        // in a correct format." and stored nothing).
        [Fact]
        public void Apply_BasicSalaryAndFixedGroups_BalanceOfTheChosenGroup()
        {
            string k = "U40R" + DateTime.Now.Ticks % 1000000;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + k + "', '" + k + "', 'Basil', 'Claimant', '1')");
            // A basic pay default with code B001 is added only when no description holds
            // UO_PR_SALARY.SBASIC. An existing setting is kept, and clean-up leaves this row in
            // place.
            Site.Exec("INSERT INTO pr_default_values (pdv_code, pdv_desc, pdv_value) SELECT 'SBASIC', 'UO_PR_SALARY.SBASIC', 'B001' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM pr_default_values WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%')");
            // One salary period with a gross of 90000 for the employee.
            Site.Exec("INSERT INTO SAL_MASTER (sm_semployee, sm_iperiod, sm_decgross) VALUES ('" + k + "', 1, 90000)");
            // The detail's payment code is read from the default row (LIMIT 1 picks one if several
            // match), so the 60000 fixed pay is filed under whatever code the setting names. The
            // expected balance is this 60000, not the 90000 gross.
            Site.Exec("INSERT INTO SAL_DETAIL (dt_semployee, dt_iperiod, dt_spayment, dt_decfixed, dt_decadjustment, dt_decadjsystem) SELECT '" + k + "', 1, pdv_value, 60000, 0, 0 FROM pr_default_values WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%' LIMIT 1");
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + k + "', '" + k + "', 'Medical " + k + "')");
            // Two groups of one type: kB with tag 0 and no fixed amount, and kF with tag 2 and
            // 1200.
            Site.Exec("INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID, RTYP_ID, RGP_CODE, RGP_DESC, PAY_ID, RGP_ENTITLE_YEALY_MONTH_TAG, RGP_ENTITLE_FIXED_AMOUNT) VALUES ('" + k + "B', '" + k + "', '" + k + "B', 'Basic " + k + "', '1', '0', NULL), ('" + k + "F', '" + k + "', '" + k + "F', 'Fixed " + k + "', '1', '2', 1200)");
            try
            {
                Site site = Open("Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + k + "&EmpCode=" + k);
                // One eligibility is added per group on the same page.
                foreach (string g in new[] { "Basic", "Fixed" })
                {
                    // The prefix is read again from the page returned by the previous post back.
                    string add = Regex.Match(site.Html, "name=\"([^\"]+\\$)ddlAddType\"").Groups[1].Value;
                    // g[0] gives the group code's suffix, so "Basic" selects the option shown as
                    // "(kB) Basic k".
                    site.PostBack(add + "lnkAddNew", add + "ddlAddType", Option(site, add + "ddlAddType", "(" + k + ") Medical " + k), add + "ddlAddGroup", Option(site, add + "ddlAddGroup", "(" + k + g[0] + ") " + g + " " + k),
                        add + "rdp_AddStartDate$dateInput", "2026-12-01", add + "rdp_AddEndDate$dateInput", "2026-12-31");
                    Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
                }
                // The basic-salary group's balance is the 60000 basic pay, and its limit is 60000
                // / 12 = 5000.
                Assert.Equal("60000.00:5000.00", Scalar("SELECT CONCAT(OP_BALANCE, ':', OP_MONTHLY_LIMIT) FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "' AND RGP_ID = '" + k + "B'"));
                // The fixed group keeps 1200 with 1200 / 12 = 100, so each balance follows its own
                // group.
                Assert.Equal("1200.00:100.00", Scalar("SELECT CONCAT(OP_BALANCE, ':', OP_MONTHLY_LIMIT) FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "' AND RGP_ID = '" + k + "F'"));
            }
            finally
            {
                // The seeded salary rows are cleared along with the eligibility tables.
                Site.Exec("DELETE FROM REIM_OPENING_HR WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM SETUP_EMP_REIMBURSEMENT WHERE EMP_ID = '" + k + "'");
                Site.Exec("DELETE FROM EMPBASIC_REIMB_ELIGIBILITY WHERE ERE_sEmployee = '" + k + "'");
                Site.Exec("DELETE FROM REIM_OPENING WHERE RO_Semployee = '" + k + "'");
                Site.Exec("DELETE FROM SAL_DETAIL WHERE dt_semployee = '" + k + "'");
                Site.Exec("DELETE FROM SAL_MASTER WHERE sm_semployee = '" + k + "'");
                // Groups are removed by their type because their IDs carry the B and F suffix and
                // so differ from k.
                Site.Exec("DELETE FROM REIM_SETUP_GROUP_HR WHERE RTYP_ID = '" + k + "'");
                foreach (string t in new[] { "REIM_SETUP_TYPE_HR:RTYP", "SETUP_EMPLOYEE:EMP" })
                    Site.Exec("DELETE FROM " + t.Split(':')[0] + " WHERE " + t.Split(':')[1] + "_ID = '" + k + "'");
            }
        }
    }
}
