/*
 * Drives the self-service request screens of the running site, mostly through the workflow each
 * request travels. Tests seed SETUP_WF with its stages, stage actions and stage actors, plus a
 * request row in the form's table, then open the form with the query string the inbox would use.
 * They post an action or a new request and check the message label, the stored
 * cancel/completed/stage flags and the history rows. TemplateRequest, Requester and Approver reset
 * or insert fixed-id rows (UX15W2, UXT1, UXA23) that several tests share. Other tests key their
 * rows on a random or clock-based number and remove them in finally blocks. Some tests read
 * results, clean up, then assert.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static TORSADEX.HR.HRIS.UX.Tests.Site;
using static TORSADEX.HR.HRIS.UX.Tests.Fixtures;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>The self-service requests (loans, provident fund, vehicle, status change, promotion, documents, probation, clearance, timesheets, templates): raised, sent to the approver of their workflow and acted on.</summary>
    public class SelfServiceRequestTests
    {
            /// <summary>A training request of a one-field template (its data and history tables as the template creates them), at stage 1 of a two-stage work flow offering approve and reject, submitted by the test user.</summary>
        static void TemplateRequest()
        {
            // Clearing before inserting makes every call start from the same rows. Stage actions
            // are cleared by stage id, the stages and the workflow by workflow id.
            Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = 'UX15W2'");
            Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WF_ID = 'UX15W2'");
            Site.Exec("DELETE FROM SETUP_WF_STAGEACTIONS WHERE WSG_ID = 'UX15S2'");
            // WF_NOOFSTAGES is 2, while only stage 1 is inserted here. Approving at stage 1 moves
            // the request on to stage 2, and the cancel test adds that stage itself.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_TITLE, WF_NOOFSTAGES, WF_STATUS, WFE_ID, WF_EMAILINTIMATION, CPY_ID) VALUES ('UX15W2', 'Training request flow', 2, 'A', 1, 0, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, WSG_ACTOR_MODIFY, CPY_ID) VALUES ('UX15S2', 'UX15W2', 1, 'Review', 1, 0, 1)");
            // Stage UX15S2 offers the action ids '4' and '2'. The tests post "4,Approved", and the
            // PF and vehicle data pair 4 with Approved and 2 with Rejected.
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('UX15S2', '4', 1), ('UX15S2', '2', 1)");
            Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_ID = 'UX15T'");
            Site.Exec("DELETE FROM WF_TEMPLATE_FIELDS WHERE TMP_ID = 'UX15T'");
            // TMP_TABLECREATED is 1 for T_UX15REQ, and the data table it names is created by hand
            // below.
            Site.Exec("INSERT INTO WF_TEMPLATE (TMP_ID, TMP_NAME, TMP_TABLENAME, TMP_ACTIVE, WF_ID, TMP_TABLECREATED, TMP_REQUIRE_DETAIL_EXP, TMP_EVIDENCE_TAG, TMP_PRINT_TAG, CPY_ID) VALUES ('UX15T', 'Training request', 'T_UX15REQ', 'Y', 'UX15W2', 1, 0, 0, 0, 1)");
            // One required text field captioned Reason, with sort order 1. Its value lives in the
            // FLD_REASON column of the data table below.
            Site.Exec("INSERT INTO WF_TEMPLATE_FIELDS (FLD_ID, FLD_CAPTION, TMP_ID, FTYP_ID, FELMNT_ID, FLD_ROWCOUNT, FLD_COLUMNCOUNT, FLD_REQUIRED, FLD_MULTISELECT, FLD_SELECTSIZE, FLD_SORTORDER, CPY_ID) VALUES ('UX15F1', 'Reason', 'UX15T', '1', '1', 1, 40, 1, 0, 200, 1, 1)");
            // The data table is dropped and recreated so its columns always match the positional
            // insert below. The history table is only created when missing and is emptied instead.
            Site.Exec("DROP TABLE IF EXISTS T_UX15REQ");
            Site.Exec("CREATE TABLE T_UX15REQ (WF_ID VARCHAR(40) NOT NULL, TMP_ID VARCHAR(40) NOT NULL, FLD_SEQUENCENO INT NOT NULL, FLD_REQ_CANCEL INT NULL, FLD_CURRENT_STAGE INT NULL, FLD_COMPLETED INT NULL, FLD_REASON VARCHAR(200) NULL, CREATOR_EMP_ID VARCHAR(100) NULL, EMP_CODE VARCHAR(40) NULL)");
            Site.Exec("CREATE TABLE IF NOT EXISTS H_UX15REQ (SERIAL_NO INT NOT NULL, TMP_ID VARCHAR(40) NOT NULL, FLD_SEQUENCENO INT NOT NULL, EMP_ID VARCHAR(40) NULL, CLP_ID VARCHAR(40) NULL, HIS_COMMENTS VARCHAR(200) NULL, HIS_SHOW_COMMENT INT NULL, HIS_STATUS VARCHAR(100) NULL, HIS_SUBMIT_DATE DATETIME NULL, HIS_EVIDENCE_TAG INT NULL, CREATOR_EMP_ID VARCHAR(100) NULL)");
            Site.Exec("DELETE FROM T_UX15REQ");
            Site.Exec("DELETE FROM H_UX15REQ");
            // Positional insert in column order: workflow, template, sequence 1, not cancelled,
            // current stage 1, not completed, reason "Excel course", creator and code UXT1.
            Site.Exec("INSERT INTO T_UX15REQ VALUES ('UX15W2', 'UX15T', 1, 0, 1, 0, 'Excel course', 'UXT1', 'UXT1')");
            // Seeded history row with serial 1, status "Submitted". An action taken next is
            // expected as serial 2, and a refused action leaves the count at 1.
            Site.Exec("INSERT INTO H_UX15REQ VALUES (1, 'UX15T', 1, 'UXT1', '12', 'please approve', 1, 'Submitted', '2026-12-01 10:00', 0, 'UXT1')");
        }

        /// <summary>
        /// The query string matches the seed: template name (URL-encoded), data table, template id,
        /// sequence 1, workflow and current stage 1, opened as from the inbox.
        /// </summary>
        const string RequestPath = "Ess/ActionOnRequest.aspx?M=7&S=7&TmpName=Training%20request&TableName=T_UX15REQ&TMPID=UX15T&SeqNo=1&WFId=UX15W2&Grid=Inbox&CurrStageNo=1";

        /// <summary>The test user's data as the request forms read it (designation, department, pay, PF balance): his placement, and the
        /// gross pay, basic pay and PF balance of the payroll's tables.</summary>
        static void Requester()
        {
            // INSERT IGNORE leaves an existing UXT1 row as it is, and the UPDATE then sets the
            // join and birth dates either way.
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID) VALUES ('UXT1', 'UXT1', 'Test', 'User', 'uxtester', '1')");
            Site.Exec("UPDATE SETUP_EMPLOYEE SET EMP_JOINDATE = '2020-01-01', EMP_DOB = '1990-01-01' WHERE EMP_ID = 'UXT1'");
            // Placed comes from Fixtures. The Clerk designation and Accounts department given here
            // are what stored requests are later matched on (FLD_DESIGNATION, FLD_EMP_DPT).
            Placed("UXT1", "UXC23", "Clerk", "UXF23", "Accounts", "UXH23", "Head Office", 120000);
            // The SBASIC default row is added only when no row with that description exists. Its
            // pdv_value becomes the payment code of the basic pay row below.
            Site.Exec("INSERT INTO pr_default_values (pdv_code, pdv_desc, pdv_value) SELECT 'SBASIC', 'UO_PR_SALARY.SBASIC', 'B001' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM pr_default_values WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%')");
            // Basic pay of 80000 for period 1, added only when UXT1 has no salary detail. LIMIT 1
            // keeps it to one row if several default rows match. Two basic salaries make 160000,
            // so a 120000 loan passes and a 300000 loan is refused.
            Site.Exec("INSERT INTO SAL_DETAIL (dt_semployee, dt_iperiod, dt_spayment, dt_decfixed, dt_decadjustment, dt_decadjsystem) SELECT 'UXT1', 1, pdv_value, 80000, 0, 0 FROM pr_default_values WHERE pdv_desc LIKE '%UO_PR_SALARY.SBASIC%' AND NOT EXISTS (SELECT 1 FROM SAL_DETAIL WHERE dt_semployee = 'UXT1') LIMIT 1");
            // Employee and employer PF closing balances of 150000 each for year 2026, period 1,
            // added only when UXT1 has none.
            Site.Exec("INSERT INTO PF_HISTORY_BALANCE (pfh_semployee, pfh_iyear, pfh_iperiod, PFH_DECEMP_CLOS_BALANCE, PFH_DECEMPR_CLOS_BALANCE) SELECT 'UXT1', 2026, 1, 150000, 150000 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PF_HISTORY_BALANCE WHERE pfh_semployee = 'UXT1')");
        }

        /// <summary>The approver named for the first stage of a request workflow (the actor the form offers to send the request to).</summary>
        static void Approver(string stage)
        {
            // UXA23 is named "Approving Manager". The status change test expects the line manager
            // label to start with "Approving".
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('UXA23', 'UXA23', 'Approving', 'Manager', '1')");
            // Links UXA23 as an actor of the given stage once, however often the helper runs.
            // RequestSentToApprover passes the stage "ESSPF1".
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) SELECT '" + stage + "', 'UXA23', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID = '" + stage + "' AND EMP_ID = 'UXA23')");
        }

        /// <summary>An action taken on a template request (from the inbox) is stored in its history with the status the action gives, moves it to the next stage and is listed.</summary>
        [Fact]
        public void TemplateRequestApprovedToTheNextStage()
        {
            TemplateRequest();
            string token;
            Site site = SignedIn(out token);
            Opened(site, RequestPath, token);
            // The field caption and its stored value must be rendered side by side in the
            // request's detail table.
            Assert.Contains("<b>Reason</b></span></td><td align=\"left\" style=\"width:35%;\"><span class=\"lbl\">Excel course</span>", site.Html);
            // The action value joins the action id and its label ("4,Approved"), and "on" posts
            // the comment box as checked. The submit button is sent as the event target and also
            // as a field with its caption.
            site.PostBack("btnSubmitRequest", "btnSubmitRequest", "Submit", "ddlAction", "4,Approved", "txtComment", "Go ahead", "chkComment", "on");
            Assert.Equal("Record Saved Successfully", site.Text("lblMessage"));
            // With two stages, approval moves the request from stage 1 to 2.
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT FLD_CURRENT_STAGE FROM T_UX15REQ WHERE TMP_ID = 'UX15T' AND FLD_SEQUENCENO = 1")));
            // The new history row is serial 2, after the seeded row. It joins the action label,
            // the comment, UXT1 and the submit date, which is compared with the local date as
            // yyyy-MM-dd.
            Assert.Equal("Approved Go ahead UXT1 " + DateTime.Now.ToString("yyyy-MM-dd"), Scalar("SELECT CONCAT(HIS_STATUS, ' ', HIS_COMMENTS, ' ', CREATOR_EMP_ID, ' ', DATE(HIS_SUBMIT_DATE)) FROM H_UX15REQ WHERE SERIAL_NO = 2"));
            // The history grid lists the action and the actor's full name.
            Assert.Contains("<td>Approved</td><td>Test User</td>", site.Html);
        }

        /// <summary>Approved to a stage whose approver is named in a window, the window closed with OK cancels the approval
        /// (back to stage 1), though another approver pressed Submit in his window meanwhile (one flag served every page).</summary>
        [Fact]
        public void TemplateRequestApprovalCancelledByOkInTheActorWindow()
        {
            TemplateRequest();
            // Stage 2 has WSG_ACTOR_MODIFY 1. Approving at stage 1 therefore goes on to the window
            // where the next approver is named.
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, WSG_ACTOR_MODIFY, CPY_ID) VALUES ('UX15S3', 'UX15W2', 2, 'Sign off', 1, 1, 1)");
            try
            {
                string token;
                // Two separate signed-in sessions, so each page keeps its own state.
                Site site = SignedIn(out token), other = SignedIn();
                Opened(site, RequestPath, token);
                // Order matters: this session approves first, the other session presses Submit in
                // its own actor window, and only then does this session press OK.
                site.PostBack("btnSubmitRequest", "btnSubmitRequest", "Submit", "ddlAction", "4,Approved", "txtComment", "Go ahead", "chkComment", "on");
                Opened(other, RequestPath);
                other.PostBack("btnSubmitActor");
                site.PostBack("btnOk");
                Assert.Equal("Request has been Cancelled", site.Text("lblMessage"));
                // Cancelling returns the request from stage 2 to stage 1.
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT FLD_CURRENT_STAGE FROM T_UX15REQ WHERE TMP_ID = 'UX15T' AND FLD_SEQUENCENO = 1")));
            }
            finally { Site.Exec("DELETE FROM SETUP_WF_STAGES WHERE WSG_ID = 'UX15S3'"); }
        }

        /// <summary>
        /// Posting the action "0" must be refused with a message and leave the history at its
        /// single seeded row.
        /// </summary>
        [Fact]
        public void TemplateRequestActionRefusedWithoutAction()
        {
            TemplateRequest();
            string token;
            Site site = SignedIn(out token);
            Opened(site, RequestPath, token);
            site.PostBack("btnSubmitRequest", "btnSubmitRequest", "Submit", "ddlAction", "0", "txtComment", "Go ahead");
            Assert.Equal("Please Select Action", site.Text("lblMessage"));
            // COUNT(*) returns a 64-bit number, so the expectation is 1L. Only the seeded
            // Submitted row may be present.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM H_UX15REQ")));
        }

        /// <summary>
        /// Each template field is rendered by its element type: Reason as a textarea, Travel mode
        /// as a radio list with its default checked, Start date as a date input.
        /// </summary>
        [Fact]
        public void RequestFormShowsTheFieldsOfItsTemplate()
        {
            // INSERT IGNORE keeps a workflow and template left by an earlier run. The fields and
            // their values are deleted and reinserted, so they always match this test.
            Site.Exec("INSERT IGNORE INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('UXWF18', 1, 'UX request flow', 1, 1)");
            Site.Exec("INSERT IGNORE INTO WF_TEMPLATE (TMP_ID, TMP_NAME, TMP_TABLENAME, TMP_ACTIVE, WF_ID, TMP_TABLECREATED, TMP_REQUIRE_DETAIL_EXP, TMP_EVIDENCE_TAG, TMP_PRINT_TAG, CPY_ID) VALUES ('UXTMP18', 'UX request', 'UXTMP18_TABLE', 'Y', 'UXWF18', 0, 0, 0, 0, 1)");
            Site.Exec("DELETE FROM WF_TEMPLATE_FIELDS WHERE TMP_ID = 'UXTMP18'");
            // FLD_SORTORDER 1, 2 and 3 fix the field order, which also sets the index in each
            // control's name below.
            Site.Exec("INSERT INTO WF_TEMPLATE_FIELDS (FLD_ID, FLD_CAPTION, TMP_ID, FTYP_ID, FELMNT_ID, FLD_ROWCOUNT, FLD_COLUMNCOUNT, FLD_REQUIRED, FLD_MULTISELECT, FLD_SELECTSIZE, FLD_SORTORDER, CPY_ID) VALUES " +
                "('UXF1', 'Reason', 'UXTMP18', '1', '2', 3, 40, 1, 0, 200, 1, 1), ('UXF2', 'Travel mode', 'UXTMP18', '1', '3', 0, 0, 0, 0, 0, 2, 1), ('UXF3', 'Start date', 'UXTMP18', '1', '5', 0, 0, 1, 0, 0, 3, 1)");
            Site.Exec("DELETE FROM WF_FIELD_VALUES WHERE FLD_ID = 'UXF2'");
            // 'AIR' has FLDVAL_DEFAULT 1 and 'ROAD' 0, so the AIR radio must be the checked one.
            Site.Exec("INSERT INTO WF_FIELD_VALUES (TMP_ID, FLDVAL_ID, FLD_ID, FLDVAL_VALUE, FLDVAL_CAPTION, FLDVAL_DEFAULT, CPY_ID) VALUES ('UXTMP18', 1, 'UXF2', 'AIR', 'By air', 1, 1), ('UXTMP18', 2, 'UXF2', 'ROAD', 'By road', 0, 1)");
            string token;
            Site site = SignedIn(out token);
            // MyWorkSpace is opened in the same session before the template page.
            Opened(site, "Ess/MyWorkSpace.aspx?M=7&S=0", token);
            string html = Opened(site, "Ess/ImplementTemplate.aspx?tmp_id=UXTMP18&ilink=0&M=7&S=5", token);
            // Control names join a prefix, the caption upper-cased with spaces as underscores, and
            // the sort order minus one. Reason (order 1) becomes TXA_REASON0, and Travel mode
            // (order 2) becomes RDB_TRAVEL_MODE1.
            Assert.Matches("<textarea[^>]*name=\"ctl00\\$ContentPlaceHolder1\\$TXA_REASON0\"", html);
            // The alternation accepts "checked" after or before the first radio's id, since
            // attribute order is not fixed.
            Assert.Matches("id=\"ctl00_ContentPlaceHolder1_RDB_TRAVEL_MODE1_0\"[^>]*value=\"AIR\"[^>]*checked|checked[^>]*id=\"ctl00_ContentPlaceHolder1_RDB_TRAVEL_MODE1_0\"", html);
            Assert.Contains("By road", html);
            Assert.Contains("id=\"ctl00_ContentPlaceHolder1_START_DATE", html);
        }

        [Fact]
        public void MyWorkSpace_OutboxShowsTheRequestHistory()
        {
            string token;
            Site site = SignedIn(out token);
            // The page is fetched with Get and the token, and the default tab must not offer the
            // history search link.
            site.Get("Ess/MyWorkSpace.aspx?M=7&S=3", token);
            Assert.DoesNotContain("lnkSearchHistory", site.Html);
            // Posting back the outbox tab must render the history grid WSHGrid.
            site.PostBack(P + "OutboxTab");
            Assert.Contains("id=\"ctl00_ContentPlaceHolder1_WSHGrid\"", site.Html);
        }

        // A PF withdrawal request as the inbox link opens it (one-stage PF workflow whose approver is the user): approve
        // completes it, reject cancels it, each logged in its history; no action chosen is refused.
        [Theory]
        [InlineData("4", "Approved", 0)]
        [InlineData("2", "Rejected", 1)]
        public void PFWithDrawForm_ActionOnRequest_StoredAndLogged(string action, string logged, int cancelled)
        {
            // Sequence numbers fall in 8000000..8999998. The WHERE fragment built below confines
            // every check and cleanup to this request.
            int seq = 8000000 + new Random().Next(999999);
            string id = "U19F" + seq, wf = id + "W", where = " WHERE FLD_SEQUENCENO = " + seq;
            // One active stage. The PF title and workflow id carry the key, so runs do not share
            // workflow rows.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID) VALUES ('" + wf + "', 1, 'PF " + id + "', 'A', 1, 10)");
            // The single stage reuses the workflow id as its stage id, so cleanup by stage id and
            // by workflow id use the same value.
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + wf + "', '" + wf + "', 1, 'Approver', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('" + wf + "', '2', 1), ('" + wf + "', '4', 1)");
            // UXT1 is the stage's actor, so the signed-in user may act on the request.
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + wf + "', 'UXT1', 1)");
            // The request starts at stage 1, not cancelled and not completed. FLD_EMP_NAME "Pat
            // Fund" is what the form's name label must show.
            Site.Exec("INSERT INTO PF_WITHDRAWL_FORM (WF_ID, FLD_SEQUENCENO, FLD_REQ_CANCEL, FLD_CURRENT_STAGE, FLD_COMPLETED, FLD_DATE_SUBMIT, FLD_EMP_ID, FLD_EMP_NAME, FLD_EMP_CODE, FLD_DESIGNATION, FLD_CURR_PF_BAL, FLD_PF_WD_AMOUNT, FLD_INST_MONTH, FLD_WD_NATURE, FLD_WD_REASON) VALUES ('" + wf + "', " + seq + ", 0, 1, 0, NOW(), '" + id + "', 'Pat Fund', '" + id + "', 'Clerk', 90000, '5000', '12', 1, 'House " + id + "')");
            // SNO is the table's highest value plus one, or 1 when the table is empty (through
            // IFNULL), computed inside the insert.
            Site.Exec("INSERT INTO PF_WITHDRAWL_HISTORY (SNO, FLD_SEQUENCENO, WAC_DESCRIPTION, ACTOR_ID, ACTOR_NAME, ACTION_DATE) SELECT IFNULL(MAX(SNO), 0) + 1, " + seq + ", 'Submitted', '" + id + "', 'Pat Fund', NOW() FROM PF_WITHDRAWL_HISTORY");
            try
            {
                Site site = Site.SignedIn();
                site.Get("Ess/PFWithDrawForm.aspx?M=7&S=7&TmpName=PF%20WithDrawl&TableName=PF_WITHDRAWL_FORM&TMPID=0&WFId=" + wf + "&WF_Stages=&SNO=" + seq + "&Grid=Inbox&CurrStageNo=1&WSG_ACTORS=&Htag=1&redirect=1");
                Assert.Equal("Pat Fund", site.Text("ctl00_ContentPlaceHolder1_lblName"));
                // Action "0" is the unselected entry and must be refused before any saving.
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "0");
                Assert.Equal("Please Select Action", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", action);
                Assert.Equal("Request has been " + logged + " successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // The UPDATE only rewrites a value its WHERE already requires, so it acts as a
                // check that one row matches. Approve must leave cancel 0 and completed 1; reject
                // must leave cancel 1 and completed 1.
                Assert.Equal(1, Site.Exec("UPDATE PF_WITHDRAWL_FORM SET FLD_COMPLETED = 1" + where + " AND FLD_REQ_CANCEL = " + cancelled + " AND FLD_COMPLETED = 1"));
                // The same kind of check on the history: one row for this sequence by UXT1 whose
                // description is the action's label.
                Assert.Equal(1, Site.Exec("UPDATE PF_WITHDRAWL_HISTORY SET ACTOR_ID = 'UXT1'" + where + " AND ACTOR_ID = 'UXT1' AND WAC_DESCRIPTION = '" + logged + "'"));
            }
            finally
            {
                // Request and history rows are removed by sequence number, then the stage rows and
                // the workflow.
                foreach (string table in new[] { "PF_WITHDRAWL_FORM", "PF_WITHDRAWL_HISTORY" }) Site.Exec("DELETE FROM " + table + where);
                foreach (string table in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + table + " WHERE WSG_ID = '" + wf + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + wf + "'");
            }
        }

        // The PF withdrawal request on the self-service form Ess/PFWithDrawFrm (one-stage PF workflow whose approver is the
        // user): saved with no action chosen it is refused and stays open, unlogged (it was completed, logged with no action,
        // "Request has been  successfully.."); approve then completes it.
        [Fact]
        public void PFWithDrawFrm_NoActionChosen_Refused()
        {
            // Same seed as the PF inbox test but with no history row, so any history row found
            // later was written by the form.
            int seq = 8000000 + new Random().Next(999999);
            string id = "U60F" + seq, wf = id + "W", where = " WHERE FLD_SEQUENCENO = " + seq;
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID) VALUES ('" + wf + "', 1, 'PF " + id + "', 'A', 1, 10)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + wf + "', '" + wf + "', 1, 'Approver', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('" + wf + "', '2', 1), ('" + wf + "', '4', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + wf + "', 'UXT1', 1)");
            Site.Exec("INSERT INTO PF_WITHDRAWL_FORM (WF_ID, FLD_SEQUENCENO, FLD_REQ_CANCEL, FLD_CURRENT_STAGE, FLD_COMPLETED, FLD_DATE_SUBMIT, FLD_EMP_ID, FLD_EMP_NAME, FLD_EMP_CODE, FLD_DESIGNATION, FLD_CURR_PF_BAL, FLD_PF_WD_AMOUNT, FLD_INST_MONTH, FLD_WD_NATURE, FLD_WD_REASON) VALUES ('" + wf + "', " + seq + ", 0, 1, 0, NOW(), '" + id + "', 'Pat Fund', '" + id + "', 'Clerk', 90000, '5000', '12', 1, 'House " + id + "')");
            try
            {
                Site site = Site.SignedIn();
                // This form is opened with WF_Stages=1 and WSG_ACTORS=1 in its query string.
                site.Get("Ess/PFWithDrawFrm.aspx?M=7&S=7&TmpName=PF%20WithDrawl&TableName=PF_WITHDRAWL_FORM&TMPID=0&WFId=" + wf + "&WF_Stages=1&SNO=" + seq + "&Grid=Inbox&CurrStageNo=1&WSG_ACTORS=1&Htag=1&redirect=1");
                Assert.Equal("Pat Fund", site.Text("ctl00_ContentPlaceHolder1_lblName"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "0");
                // This form words its refusal "Kindly Select Action".
                Assert.Equal("Kindly Select Action", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // "0,1" means still not completed and still at stage 1.
                Assert.Equal("0,1", Scalar("SELECT CONCAT(FLD_COMPLETED, ',', FLD_CURRENT_STAGE) FROM PF_WITHDRAWL_FORM" + where));
                // The refused save must write no history row.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PF_WITHDRAWL_HISTORY" + where)));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "4");
                Assert.Equal("Request has been Approved successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // "1,1": completed, and still at stage 1, since the workflow has only one stage.
                Assert.Equal("1,1", Scalar("SELECT CONCAT(FLD_COMPLETED, ',', FLD_CURRENT_STAGE) FROM PF_WITHDRAWL_FORM" + where));
            }
            finally
            {
                foreach (string table in new[] { "PF_WITHDRAWL_FORM", "PF_WITHDRAWL_HISTORY" }) Site.Exec("DELETE FROM " + table + where);
                foreach (string table in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + table + " WHERE WSG_ID = '" + wf + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + wf + "'");
            }
        }

        // The vehicle request as the inbox link opens it (ESS vehicle form submitted on a vehicle workflow whose approver at
        // each stage is the user): its running data and maintenance totals shown; no action refused; at the last stage
        // approve completes it and reject cancels it; approved before the last stage it goes to the next stage's approver
        // chosen; each logged.
        [Theory]
        [InlineData(1, 1, "4", "Approved", "Request has been Approved successfully..", "0,1,1")]
        [InlineData(1, 1, "2", "Rejected", "Request has been Rejected successfully..", "1,1,1")]
        [InlineData(3, 2, "4", "Approved", "Request Sent Successfully.", "0,0,3")]
        public void VehicleInfoForm_ActionOnRequest_StoredAndLogged(int stages, int stage, string action, string logged, string message, string stored)
        {
            // Sequence numbers fall in 9000000..9999998, apart from the PF and action-form ranges.
            int seq = 9000000 + new Random().Next(999999);
            string id = "UXV" + seq, wf = id + "W", where = " WHERE FLD_SEQUENCENO = " + seq;
            // The stage count comes from the theory data: 1 for the last-stage cases, 3 for the
            // forwarding case.
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID) VALUES ('" + wf + "', " + stages + ", 'Vehicle " + id + "', 'A', 1, 11)");
            // One stage per i, with ids built as workflow id plus i. Each stage offers actions 2
            // and 4 with UXT1 as actor, so the user can act at any stage.
            for (int i = 1; i <= stages; i++)
            {
                Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + wf + i + "', '" + wf + "', " + i + ", 'Approver', 1, 1)");
                Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('" + wf + i + "', '2', 1), ('" + wf + i + "', '4', 1)");
                Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + wf + i + "', 'UXT1', 1)");
            }
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Vic', 'Driver', '1')");
            // The request starts at the theory's stage, neither cancelled nor completed.
            Site.Exec("INSERT INTO VEHICLE_FORM (WF_ID, FLD_SEQUENCENO, FLD_REQ_CANCEL, FLD_CURRENT_STAGE, FLD_COMPLETED, FLD_DATE_SUBMIT, FLD_EMP_ID, FLD_EMP_NAME, FLD_EMP_CODE, FLD_DESIGNATION, FLD_MONTH, FLD_AREA, FLD_VEHICLE_NO) VALUES ('" + wf + "', " + seq + ", 0, " + stage + ", 0, NOW(), '" + id + "', 'Vic Driver', '" + id + "', 'Driver', 'November', 'North', 'LEV-77')");
            Site.Exec("INSERT INTO VEHICLE_FORM_HISTORY (SNO, FLD_SEQUENCENO, WAC_DESCRIPTION, ACTOR_ID, ACTOR_NAME, ACTION_DATE) SELECT IFNULL(MAX(SNO), 0) + 1, " + seq + ", 'Submitted', '" + id + "', 'Vic Driver', NOW() FROM VEHICLE_FORM_HISTORY");
            // Running data totals 100 and maintenance costs 250, so the grand total label must
            // read 350.00.
            Site.Exec("INSERT INTO VEHICLE_DATA (WF_ID, FLD_SEQUENCENO, EMP_ID, VD_MONTH, FLD_VEHICLE_NO, VD_DATE, MR_MORNING, MR_EVENING, TA_BUS, TA_RAIL, N_STAY_HOTEL, N_STAY_OWN, PETROL, TOTAL, ISSUBMITTED) VALUES ('" + wf + "', " + seq + ", '" + id + "', 'November', 'LEV-77', '2026-11-02', 20, 30, '10', '0', '0', '0', '40', 100, '1')");
            Site.Exec("INSERT INTO VEHICLE_MAINTAINANCE (WF_ID, FLD_SEQUENCENO, EMP_ID, VM_MONTH, FLD_VEHICLE_NO, VM_DATE, DETAILS, AMOUNT, ISSUBMITTED) VALUES ('" + wf + "', " + seq + ", '" + id + "', 'November', 'LEV-77', '2026-11-03', 'Oil change', 250, '1')");
            try
            {
                Site site = Site.SignedIn();
                // EMPID and VNO in the query string match the seeded employee and vehicle number.
                site.Get("Ess/Vehicle_Info_Form.aspx?M=7&S=7&TmpName=Vehicle%20Request&TableName=VEHICLE_FORM&TMPID=0&WFId=" + wf + "&WF_Stages=&SNO=" + seq + "&EMPID=" + id + "&VNO=LEV-77&Grid=Inbox&CurrStageNo=" + stage + "&WSG_ACTORS=&Htag=1&redirect=1");
                Assert.Equal("Vic Driver", site.Text("ctl00_ContentPlaceHolder1_lblName"));
                Assert.Equal("350.00", site.Text("ctl00_ContentPlaceHolder1_lblGrand_Total"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "0");
                Assert.Equal("Please Select Action", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", action);
                // Before the last stage, approval leads to choosing the next approver. UXT1 is
                // chosen, and the action is re-sent with it.
                if (stage < stages) site.PostBack(P + "btnSubmitActor", P + "ddl_wfActions", action, P + "lstActorModifiy", "UXT1");
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // Worked cases: (1 stage, stage 1, approve) gives "0,1,1", completed at stage 1.
                // Reject gives "1,1,1". (3 stages, stage 2, approve) gives "0,0,3": not completed,
                // moved from stage 2 to 3.
                Assert.Equal(stored, Scalar("SELECT CONCAT(FLD_REQ_CANCEL, ',', FLD_COMPLETED, ',', FLD_CURRENT_STAGE) FROM VEHICLE_FORM" + where));
                // The history row written by UXT1 for this sequence must carry the action's label.
                Assert.Equal(logged, Scalar("SELECT WAC_DESCRIPTION FROM VEHICLE_FORM_HISTORY" + where + " AND ACTOR_ID = 'UXT1'"));
            }
            finally
            {
                foreach (string table in new[] { "VEHICLE_FORM", "VEHICLE_FORM_HISTORY", "VEHICLE_DATA", "VEHICLE_MAINTAINANCE" }) Site.Exec("DELETE FROM " + table + where);
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                // LIKE on the workflow id removes every stage (workflow id followed by 1..N).
                foreach (string table in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + table + " WHERE WSG_ID LIKE '" + wf + "%'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + wf + "'");
            }
        }

        // The promotion recommendation and probation progress forms as the inbox link opens them (one-stage workflow whose
        // approver is the user): saved with no action chosen the request is refused and stays open, unlogged (it was
        // completed with no action logged); approve then completes it.
        [Theory]
        [InlineData("Ess/Prorecfrm.aspx", "EMPPROREC")]
        [InlineData("Ess/pro_emp_progressrpt.aspx", "EMPPROBPROGRESS")]
        public void ActionForm_NoActionChosen_Refused(string form, string table)
        {
            // Sequence numbers fall in 7000000..7999998. The same seed serves both forms, since
            // both tables share the columns inserted.
            int seq = 7000000 + new Random().Next(999999);
            string id = "U60A" + seq, wf = id + "W", where = " WHERE FLD_SEQUENCENO = " + seq;
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + wf + "', 1, 'Form " + id + "', 'A', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + wf + "', '" + wf + "', 1, 'Approver', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('" + wf + "', '2', 1), ('" + wf + "', '4', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + wf + "', 'UXT1', 1)");
            Site.Exec("INSERT INTO " + table + " (WF_ID, FLD_SEQUENCENO, FLD_REQ_CANCEL, FLD_CURRENT_STAGE, FLD_COMPLETED, FLD_EMP_ID, FLD_EMP_NAME) VALUES ('" + wf + "', " + seq + ", 0, 1, 0, 'UXT1', 'Test User')");
            try
            {
                Site site = Site.SignedIn();
                // The table name in the query string is the one the theory seeds.
                site.Get(form + "?M=7&S=7&TmpName=Form&TableName=" + table + "&TMPID=0&WFId=" + wf + "&WF_Stages=1&SNO=" + seq + "&Grid=Inbox&CurrStageNo=1&WSG_ACTORS=1&Htag=1&redirect=1");
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "0");
                Assert.Equal("Please Select Action", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("0,1", Scalar("SELECT CONCAT(FLD_COMPLETED, ',', FLD_CURRENT_STAGE) FROM " + table + where));
                // Each form's history table is its request table with "_HISTORY" appended.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + "_HISTORY" + where)));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "4");
                Assert.Equal("Request has been Approved successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                // A single-stage approval completes the request and leaves it at stage 1.
                Assert.Equal("1,1", Scalar("SELECT CONCAT(FLD_COMPLETED, ',', FLD_CURRENT_STAGE) FROM " + table + where));
            }
            finally
            {
                // Both the request table and its history table are cleared for this sequence.
                foreach (string t in new[] { table, table + "_HISTORY" }) Site.Exec("DELETE FROM " + t + where);
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + t + " WHERE WSG_ID = '" + wf + "'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + wf + "'");
            }
        }

        /// <summary>
        /// Each path is loaded in a fresh signed-in session. The test has no assertion of its own,
        /// so whatever Opened checks is the whole test. Query values such as EMPID=(UXT1) and
        /// EMPNAME=[Test] are sent exactly as written.
        /// </summary>
        [Theory]
        [InlineData("Ess/ALoanRequests.aspx")]
        [InlineData("Ess/AddEmail.aspx")]
        [InlineData("Ess/DocumentRequestAction.aspx")]
        [InlineData("Ess/EditEmployeeClearance.aspx?M=7&S=7&EMPID=(UXT1)&EMPNAME=[Test]")]
        [InlineData("Ess/Empstatusfrm.aspx?M=7&S=0")]
        [InlineData("Ess/EssReq.aspx?M=7&S=0")]
        [InlineData("Ess/feedback.aspx?empId=UXT1")]
        [InlineData("Ess/LoanDetail.aspx?M=7&S=5")]
        [InlineData("Ess/Pending_Emails.aspx?M=7&S=0")]
        [InlineData("Ess/PF_WITHD_REQUEST.aspx?M=7&S=0")]
        [InlineData("Ess/PFWithDrawFrm.aspx?M=7&S=0")]
        [InlineData("Ess/pro_emp_progressrpt.aspx?M=7&S=0")]
        [InlineData("Ess/Prorecfrm.aspx?M=7&S=0")]
        [InlineData("Ess/ProvidentFund.aspx?M=7&S=0")]
        [InlineData("Ess/ReportSelectionCriteria.aspx?M=7&S=5&ReportName=LeaveTemplateReport")]
        [InlineData("Ess/TemplateDetail.aspx?M=7&S=5")]
        [InlineData("Ess/TemplateStatus.aspx?M=7&S=5")]
        [InlineData("Ess/Vehicle_Info_Frm.aspx?M=7&S=0")]
        [InlineData("Ess/View_Manualtimesheet_Req.aspx?M=7&S=0")]
        [InlineData("Ess/ViewEmpClearance.aspx?M=7&S=7")]
        [InlineData("Ess/ViewEmpStatusChange.aspx?M=7&S=0")]
        [InlineData("Ess/LeaveApplicationDetail.aspx?M=7&S=0")]
        [InlineData("Ess/ViewProRec.aspx?M=7&S=0")]
        [InlineData("Ess/WebForm1.aspx?M=7&S=0")]
        [InlineData("Pers/AssignJD.aspx?M=5&S=1")]
        [InlineData("Pers/ChangeReporting.aspx?M=5&S=1")]
        [InlineData("Pers/CriteriaScreen.aspx?M=5&S=4")]
        [InlineData("Pers/DepartmentList.aspx?M=5&S=4")]
        [InlineData("Pers/Documents.aspx?M=5&S=0")]
        [InlineData("Pers/EmailConfig.aspx?M=5&S=0")]
        [InlineData("Pers/EmoCodelookup.aspx")]
        [InlineData("Pers/Empdetail.aspx?M=6&S=4")]
        [InlineData("Pers/EmployeeCard.aspx?M=5&S=1")]
        [InlineData("Pers/EmpTraining.aspx?M=5&S=4&ReportName=EmpTraining")]
        [InlineData("Pers/Language.aspx?M=5&S=0")]
        [InlineData("Pers/OffDays.aspx?M=5&S=0")]
        [InlineData("Pers/PasswordManagement.aspx?M=5&S=0")]
        [InlineData("Pers/Report/R_EmployeeDataCollection.aspx?EmpId=UXT1")]
        [InlineData("Pers/Report/ReportViewer.aspx?From=UXT1&To=UXT1")]
        [InlineData("Pers/Report/ViewReports.aspx?ReportName=x")]
        [InlineData("Pers/ReportConfiguration.aspx?Cri=Emp")]
        [InlineData("Pers/ReportSelectionCriteria.aspx?M=5&S=4&ReportName=DeploymentStatus")]
        [InlineData("Pers/setupPrefix.aspx?M=5&S=0")]
        [InlineData("Pers/StaffLoanSetup.aspx?M=5&S=0")]
        [InlineData("Pers/SynchingStatus.aspx?M=6&S=4")]
        public void Opens(string path)
        {
            Opened(Site.SignedIn(), path);
        }

        /// <summary>The feedback pop-up stores the signed-in employee's feedback with his mail; without a title it is refused.</summary>
        [Theory]
        [InlineData("Canteen", "Thank you for your feedback.", 1)]
        [InlineData("", "Title cannot be empty", 0)]
        public void FeedbackSent(string title, string message, long stored)
        {
            // The key is "UXF" plus the time as HHmmssff (e.g. "UXF10302512"). It serves as the
            // employee and user id, and the expected email is the key at example.com.
            string emp = "UXF" + DateTime.Now.ToString("HHmmssff"), text = "Feedback " + emp;
            string token;
            // The session is signed in under the new key, and the cleanup below removes the user
            // and employee rows with that id.
            Site site = Site.SignedIn(out token, emp);
            Opened(site, "Ess/feedback.aspx?empId=" + emp);
            // With an empty title, the refusal case, nothing must be stored.
            site.PostBack("btnSend", "txtTitle", title, "txtComments", text);
            string shown = site.Text("lblMessage");
            // The result is read before cleanup and asserted afterwards, so the rows are deleted
            // even when an assertion fails. The count is 1 when stored, 0 when refused.
            object count = Scalar("SELECT COUNT(*) FROM SETUP_FEEDBACK WHERE EMP_ID = '" + emp + "' AND EMP_EMAIL = '" + emp + "@example.com' AND FED_DESC = '" + text + "'");
            Site.Exec("DELETE FROM SETUP_FEEDBACK WHERE EMP_ID = '" + emp + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            Site.Exec("DELETE FROM ADMIN_USERS WHERE USER_ID = '" + emp + "'");
            Assert.Equal(message, shown);
            Assert.Equal(stored, Convert.ToInt64(count));
        }

        /// <summary>
        /// Employee clearance: the actor's pending clearances are listed; his remarks and clearance are stored
        /// (EditEmployeeClearance, the pop-up the list opens), and empty remarks are refused.
        /// </summary>
        [Theory]
        [InlineData("Cleared all dues", "on", 1)]
        [InlineData("", "on", 0)]
        public void ClearanceListedAndCleared(string remarks, string status, int stored)
        {
            // The clearance, employee and code all use "UXC" plus the time as HHmmssff.
            string emp = "UXC" + DateTime.Now.ToString("HHmmssff");
            // Reason code UXR with description "Resigned". INSERT IGNORE keeps it if it already
            // exists.
            Site.Exec("INSERT IGNORE INTO gn_code (CD_SCODE, cd_sdesc) VALUES ('UXR', 'Resigned')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + emp + "', '" + emp + "', 'Leaving', 'Person')");
            // A pending clearance (ClrStatus 0) whose acting employee is UXT1, so it appears in
            // the user's list.
            Site.Exec("INSERT INTO Emp_Clearance (Clr_ID, Emp_Code, EmpAct_Code, ClrReason, ClrStatus, ClrDate) VALUES ('" + emp + "', '" + emp + "', 'UXT1', 'UXR', 0, NOW())");
            Site site = Site.SignedIn();
            string list = Opened(site, "Ess/ViewEmpClearance.aspx?M=7&S=7");
            Assert.Contains("Leaving Person", list);
            // The employee id in parentheses and the name in square brackets, as the Opens theory
            // also passes them.
            site.Get("Ess/EditEmployeeClearance.aspx?M=7&S=7&EMPID=(" + emp + ")&EMPNAME=[Leaving Person]");
            // The status box is checked in both cases, so only the remarks decide the outcome.
            site.PostBack("SaveChanges", "txt_Remarks", remarks, "chk_Status", status);
            if (stored == 0) Assert.Equal("Remarks Cannot Be Empty", site.Text("lblMessage"));
            object clrStatus = Scalar("SELECT ClrStatus FROM Emp_Clearance WHERE Clr_ID = '" + emp + "'");
            Site.Exec("DELETE FROM Emp_Clearance WHERE Clr_ID = '" + emp + "'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            // ClrStatus is read before cleanup: 1 after a saved clearance, still 0 when the empty
            // remarks were refused.
            Assert.Equal(stored, Convert.ToInt32(clrStatus));
        }

        /// <summary>Loan details of the team need the employee chosen; one's own need none.</summary>
        [Theory]
        [InlineData("rbOwn", "")]
        [InlineData("rbTeam", "Please Select Any Employee")]
        public void LoanDetailsAsked(string whose, string message)
        {
            Site site = Site.SignedIn();
            Opened(site, "Ess/LoanDetail.aspx?M=7&S=5");
            // The "who" radio group picks own or team loans, over a date range covering 2026.
            site.PostBack(P + "btnSubmit", P + "who", whose, P + "rdpFromDateSearch$dateInput", "2026-01-01", P + "rdpToDateSearch$dateInput", "2026-12-31");
            // A missing label is read as an empty string, so the no-message case compares equal.
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage") ?? "");
        }

        /// <summary>
        /// The hired employee's family: a first member added and approved by HR on Data Verification, then a second one (it failed:
        /// "Unknown column" from the employee's own code, which the grid gave the relative-employee box) approved once; each is
        /// listed once (the first stayed pending too, stored with another sequence number than its request's), the second with
        /// no relative employee chosen.
        /// </summary>
        [Fact]
        public void FamilyMembers_AddedAndApproved_ListedOnce()
        {
            // Key gives the employee code k, which the cleanup and the lookups below use.
            string k = SelfServiceScreenTests.Key("U39F");
            try
            {
                Site site = SelfServiceScreenTests.Hired(k);
                // Each member is added on FamilyInfo, which leaves it pending, and is then
                // accepted by HR on Data Verification.
                foreach (string member in new[] { "First " + k, "Second " + k })
                {
                    Open("Ess/FamilyInfo.aspx?M=7&S=0", site);
                    site.ClickTab("Add New");
                    // RLA_ID and GEN_ID are posted as given, and the date of birth goes through
                    // the picker's dateInput box.
                    site.PostBack(P + "SaveChanges", P + "EFI_NAME", member, P + "RLA_ID", "5", P + "GEN_ID", k, P + "EFI_DOB$dateInput", "2015-01-01");
                    Assert.Equal("Add request is pending.", Message(site));
                    // HR works in its own session, searching by the employee code.
                    Site hr = Open("Pers/DataSyncVerification.aspx?M=5&S=2");
                    hr.PostBack(P + "lnkbtnSearch", P + "txtEmpCode", k);
                    // The row prefix is everything before "ChkAccept" in the first accept box's
                    // name, up to and including its last "$".
                    string row = Regex.Match(hr.Html, "name=\"([^\"]+\\$)ChkAccept\"").Groups[1].Value;
                    hr.PostBack(P + "SaveChanges", row + "ChkAccept", "on", row + "txtRemarks", "Checked");
                    Assert.Equal("Record verify successfully.", Message(hr));
                }
                Open("Ess/FamilyInfo.aspx?M=7&S=0", site);
                // Assert.Single requires exactly one cell for each name, so a member listed twice
                // fails.
                Assert.Single(Regex.Matches(site.Html, "<td>First " + k + "</td>"));
                Assert.Single(Regex.Matches(site.Html, "<td>Second " + k + "</td>"));
                // With no relative employee chosen, the stored value is "0".
                Assert.Equal("0", Scalar("SELECT EFI_SRELATIVE_EMP_ID FROM SETUP_EMP_FAMILYINFO WHERE EFI_NAME = 'Second " + k + "'"));
            }
            finally
            {
                // Every table is cleared by the employee id found through the code, before the
                // employee itself is removed.
                foreach (string t in new[] { "SETUP_EMP_FAMILYINFO", "SETUP_EMP_FAMILYINFO_PENDING", "SETUP_EMP_FAMILYINFO_APPROVED", "HRMS_SYNCLOG" })
                    Site.Exec("DELETE FROM " + t + " WHERE EMP_ID IN (SELECT EMP_ID FROM SETUP_EMPLOYEE WHERE EMP_CODE = '" + k + "')");
                SelfServiceScreenTests.Remove(k);
            }
        }

        /// <summary>Manual time sheet requests submitted to the user for employees he acts for are listed with their status.</summary>
        [Fact]
        public void ManualTimesheetRequestsListed()
        {
            // 230000 + second × 100 + millisecond / 10 spans 230000..235999. For example, 12 s 345
            // ms gives 230000 + 1200 + 34 = 231234.
            int req = 230000 + DateTime.Now.Second * 100 + DateTime.Now.Millisecond / 10;
            string emp = "UXM" + req;
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME) VALUES ('" + emp + "', '" + emp + "', 'Time', 'Sheet')");
            // The request is submitted to UXT1 by the new employee with status 1, which the list
            // must show as "Submitted".
            Site.Exec("INSERT INTO mt_atten_master (MT_SNO, MT_REQ_ID, MT_SubmitTo, MT_SubmitBy, MT_CLP_ID, MT_STATUS, MT_CREATED_BY, MT_CREATED_WHEN, MT_MODIFIED_BY) VALUES (" + req + ", " + req + ", 'UXT1', '" + emp + "', '12', 1, '" + emp + "', NOW(), '" + emp + "')");
            Site.Exec("INSERT INTO mt_atten_detail (MT_SNO, MT_REQ_ID, MT_EMP_ID, MT_ACT_EMP_ID, MT_CLP_ID, MT_STATUS) VALUES (" + req + ", " + req + ", '" + emp + "', 'UXT1', '12', 1)");
            // The page is read first, the rows are deleted, and only then are the assertions made.
            string html = Opened(Site.SignedIn(), "Ess/View_Manualtimesheet_Req.aspx?M=7&S=0");
            Site.Exec("DELETE FROM mt_atten_detail WHERE MT_REQ_ID = " + req);
            Site.Exec("DELETE FROM mt_atten_master WHERE MT_REQ_ID = " + req);
            Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + emp + "'");
            Assert.Contains("Time Sheet (" + emp + ")", html);
            Assert.Contains("Submitted", html);
        }

        /// <summary>The advance loan form stores the test user's request on the advance loan workflow, with its first history row;
        /// the installment is the amount over the period, and a loan over two basic salaries (80000), though under 500,000, is refused.</summary>
        [Theory]
        [InlineData("120000", "12", "Request has been forwarded successfully..", 1)]
        [InlineData("300000", "6", "Loan amount can not exceed 2 Basic Salaries and 500,000", 0)]
        public void AdvanceLoanRequested(string amount, string period, string message, long stored)
        {
            string reason = "Loan " + DateTime.Now.ToString("HHmmssff");
            Requester();
            // Workflow returns the id of the workflow it creates under this unique name.
            // RemoveWorkflow takes the same name.
            string wf = SelfServiceScreenTests.Workflow("Advance Loan " + reason, "9", "UXT1");
            Site site = Site.SignedIn();
            Opened(site, "Ess/WebForm1.aspx?M=7&S=0");
            // The installment is amount over period: 120000 / 12 = 10000, which the lookup below
            // requires. 300000 over 6 is refused by the limit first.
            site.PostBack(P + "btn_Save", P + "txt_AmountLoan", amount, P + "rcb_LoanPeriod", period, P + "txt_rsforLoan", reason, P + "rcb_WF", wf);
            Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // COALESCE turns "no request stored" into sequence 0, so the refused case counts no
            // history rows.
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM ADVANCE_LOAN WHERE FLD_LOAN_REASON = '" + reason + "' AND FLD_EMP_ID = 'UXT1' AND WF_ID = '" + wf + "' AND FLD_LOAN_INSTAL = '10000' AND FLD_EMP_DPT = 'Accounts'");
            Assert.Equal(stored, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ADVANCELOAN_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1'")));
            Site.Exec("DELETE FROM ADVANCELOAN_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM ADVANCE_LOAN WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("Advance Loan " + reason);
        }

        /// <summary>
        /// The PF withdrawal form offers the approver of its workflow's first stage, then store the test user's
        /// request (its reason/area in the field given) with its submitted history row.
        /// </summary>
        [Theory]
        [InlineData("Ess/PFWithDrawFrm.aspx?M=7&S=0", "ESSPF", "PF_WITHDRAWL_FORM", "PF_WITHDRAWL_HISTORY", "FLD_WD_REASON", "txt_rfw", "txt_pwa", "50000", "nature", "rb_perm")]
        public void RequestSentToApprover(string path, string workflow, string table, string history, string column, params string[] fields)
        {
            string text = "Request " + DateTime.Now.ToString("HHmmssff");
            Requester();
            // The first stage's id is the workflow id followed by "1".
            Approver(workflow + "1");
            Site site = Site.SignedIn();
            Opened(site, path);
            // The first name in fields is the text field, which gets the unique text, followed by
            // the workflow choice. Even positions then get the P prefix, giving txt_rfw=text,
            // rcb_WF=ESSPF, txt_pwa=50000, nature=rb_perm.
            string html = site.PostBack(P + "btn_Save", new[] { fields[0], text, "rcb_WF", workflow }.Concat(fields.Skip(1)).Select((f, k) => k % 2 == 0 ? P + f : f).ToArray());
            // After the first save, the form must offer UXA23 as the actor to send to.
            Assert.Contains("value=\"UXA23\"", html);
            // The second post-back sends the request to the chosen actor.
            site.PostBack(P + "btnSubmitActor", P + "lstActorModifiy", "UXA23");
            // This confirmation is read from lblMessage2.
            Assert.Equal("Request Sent Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage2"));
            // The request is matched on its text, UXT1, the Clerk designation placed by Requester,
            // and the ESSPF workflow.
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM " + table + " WHERE " + column + " = '" + text + "' AND FLD_EMP_ID = 'UXT1' AND FLD_DESIGNATION = 'Clerk' AND WF_ID = '" + workflow + "'");
            object submitted = Scalar("SELECT COUNT(*) FROM " + history + " WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1' AND WAC_DESCRIPTION = 'Submitted'");
            Site.Exec("DELETE FROM " + history + " WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM " + table + " WHERE FLD_SEQUENCENO = " + seq);
            Assert.Equal(1L, Convert.ToInt64(submitted));
        }

        /// <summary>
        /// Promotion recommendation: the chosen employee's data is shown (grade from his data collection), and the recommendation
        /// with its new designation and grade is stored on the workflow with its history row.
        /// </summary>
        [Fact]
        public void PromotionRecommended()
        {
            string text = "Promote " + DateTime.Now.ToString("HHmmssff");
            Requester();
            // Employee comes from Fixtures and provides UXE23, chosen below.
            Employee();
            string wf = SelfServiceScreenTests.Workflow("PromotionRecommendation " + text, "1", "UXA23");
            Site site = Site.SignedIn();
            Opened(site, "Ess/Prorecfrm.aspx?M=7&S=0");
            // Posting back the employee list shows that employee's data, and the grade label must
            // read G5.
            site.PostBack(P + "ddl_emp_sel", P + "ddl_emp_sel", "UXE23");
            Assert.Equal("G5", site.Text("ctl00_ContentPlaceHolder1_lblgrade"));
            site.PostBack(P + "btn_Save", P + "rcb_WF", wf, P + "txt_lmanager", text, P + "ddl_newrecom", "UXD23", P + "ddl_newgrade", "UXG23",
                P + "txthodrec", "Agreed", P + "txthrrec", "Agreed");
            Assert.Equal("Request has been forwarded successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The stored recommendation must hold the posted designation and grade ids and the
            // current grade G5 that was shown.
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM EMPPROREC WHERE FLD_LineMGRRec = '" + text + "' AND FLD_EMP_CODE = 'UXE23' AND FLD_EMP_ID = 'UXT1' AND FLD_NewGrade = 'UXG23' AND FLD_NewRecDesignation = 'UXD23' AND FLD_CurGrade = 'G5' AND WF_ID = '" + wf + "'");
            object history = Scalar("SELECT COUNT(*) FROM EMPPROREC_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1'");
            Site.Exec("DELETE FROM EMPPROREC_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM EMPPROREC WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("PromotionRecommendation " + text);
            Assert.Equal(1L, Convert.ToInt64(history));
        }

        /// <summary>
        /// Employee status change: the chosen employee's current grade, pay, status and line manager are shown, and the request
        /// with its new designation, department, grade, line manager and location is stored on the workflow with its history row.
        /// </summary>
        [Fact]
        public void StatusChangeRequested()
        {
            string text = "Change " + DateTime.Now.ToString("HHmmssff");
            Requester();
            Employee();
            string wf = SelfServiceScreenTests.Workflow("Emp Status Change " + text, "1", "UXA23");
            Site site = Site.SignedIn();
            Opened(site, "Ess/Empstatusfrm.aspx?M=7&S=0");
            site.PostBack(P + "ddl_emp_sel", P + "ddl_emp_sel", "UXE23");
            // Three labels joined with spaces: current grade G5, pay 90000.00 and status
            // Permanent.
            Assert.Equal("G5 90000.00 Permanent", site.Text("ctl00_ContentPlaceHolder1_lblcg") + " " + site.Text("ctl00_ContentPlaceHolder1_lblcgs") + " " + site.Text("ctl00_ContentPlaceHolder1_lblces"));
            Assert.StartsWith("Approving", site.Text("ctl00_ContentPlaceHolder1_lblcrlm"));
            // Flat name/value pairs without the prefix. The line manager is posted by its
            // displayed text, which has two spaces.
            string[] fields = { "rcb_WF", wf, "rdp_efdate$dateInput", "2027-01-01", "ddl_Designation", "UXD23", "ddlDepartments", "UXP23", "ddlEmployeeGrade", "UXG23",
                "ddl_getlinemanager", "Approving  Manager", "ddlLocation", "UXL23", "txtngs", "110000", "txt_nes", "Confirmed", "txt_aoc", text };
            // Eight reason pairs, txt_reas1 to txt_reas8, are appended.
            for (int k = 1; k <= 8; k++) fields = fields.Concat(new[] { "txt_reas" + k, "Reason " + k }).ToArray();
            // Only names, at even positions, get the P prefix.
            site.PostBack(P + "btn_Save", fields.Select((f, k) => k % 2 == 0 ? P + f : f).ToArray());
            Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // The new grade and location are stored as titles ("Grade six", "North office"), not
            // as the posted UXG23 and UXL23.
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM EMPSTATUSCHANGE WHERE FLD_OtherChange = '" + text + "' AND FLD_EMPACT_CODE = 'UXE23' AND FLD_EMP_ID = 'UXT1' AND FLD_NewGrade LIKE '%Grade six%' AND FLD_NewLocation = 'North office' AND FLD_CurGrade = 'G5' AND WF_ID = '" + wf + "'");
            object history = Scalar("SELECT COUNT(*) FROM EMPSTATUSCHANGE_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1'");
            Site.Exec("DELETE FROM EMPSTATUSCHANGE_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM EMPSTATUSCHANGE WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("Emp Status Change " + text);
            Assert.Equal(1L, Convert.ToInt64(history));
        }

        /// <summary>
        /// Document request action: the approver accepts a document request at the last stage of its workflow; the action is
        /// recorded, and the uploaded document is posted to the employee's documents with the request marked approved.
        /// Without a comment the action is refused and nothing changes.
        /// </summary>
        [Theory]
        [InlineData("Verified and fine", "Status updated Successfully", "2 3 1", 1)]
        [InlineData("", "please write comment", "1 1 0", 0)]
        public void DocumentRequestAccepted(string comment, string message, string request, long posted)
        {
            // 23000000 + second × 10000 + millisecond × 10. For example, 12 s 345 ms gives
            // 23000000 + 120000 + 3450 = 23123450.
            int id = 23000000 + DateTime.Now.Second * 10000 + DateTime.Now.Millisecond * 10;
            string guid = Guid.NewGuid().ToString();
            // The request starts at stage 1, status 1, not posted, and is linked by GUID to the
            // uploaded document row.
            Site.Exec("INSERT INTO DOCS_REQUEST1 (DOC_REQUEST_ID, DOC_CURRENTSTAGE, DOC_STATUS, DOC_POST, DOC_GUID) VALUES ('" + id + "', '1', '1', '0', '" + guid + "')");
            Site.Exec("INSERT INTO DOCUMENT_TEMP (DOC_GUID, EMP_ID, DOC_FILENAME, DOC_TYPE, DOC_EXT, DOC_DESC, DOC_VIEW_RIGHTS) VALUES ('" + guid + "', 'UXT1', 'degree.pdf', 'application/pdf', '.pdf', 'Degree', 1)");
            string wf = SelfServiceScreenTests.Workflow("Document Request " + id, "11", "UXT1", "1");
            Site site = Site.SignedIn();
            Opened(site, "Ess/DocumentRequestAction.aspx?M=7&S=7&TmpName=Documentation&TableName=DOCS_REQUEST1&TMPID=" + id + "&SeqNo=" + id + "&WFId=" + wf + "&Grid=Inbox&CurrStageNo=1&emp_id=UXT1&emp_code=UXT1&action=Submitted&HisFlag=0&Comment=");
            // The Accept option's value is read from the page by its label; it starts with "1,".
            string accept = System.Text.RegularExpressions.Regex.Match(site.Html, "<option value=\"(1,[^\"]*)\">Accept<").Groups[1].Value;
            site.PostBack("btnSubmitRequest", "ddlAction", accept, "txtComment", comment);
            string shown = site.Text("lblMessage");
            // "stage status post": acceptance must give "2 3 1", and a refusal leaves "1 1 0".
            object state = Scalar("SELECT CONCAT(DOC_CURRENTSTAGE, ' ', DOC_STATUS, ' ', DOC_POST) FROM DOCS_REQUEST1 WHERE DOC_REQUEST_ID = '" + id + "'");
            // The action row is matched on the accepting comment itself, so the refused case
            // counts 0.
            object actions = Scalar("SELECT COUNT(*) FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = '" + id + "' AND Req_Actionby = 'UXT1' AND Req_Comments = 'Verified and fine' AND Req_CurrentStage = 2");
            // The document must be copied under its GUID into the employee's documents only when
            // accepted.
            object documents = Scalar("SELECT COUNT(*) FROM SETUP_EMPLOYEE_DOCS WHERE DOC_GUID = '" + guid + "' AND EMP_ID = 'UXT1'");
            Site.Exec("DELETE FROM SETUP_EMPLOYEE_DOCS WHERE DOC_GUID = '" + guid + "'");
            Site.Exec("DELETE FROM DOCUMENT_TEMP WHERE DOC_GUID = '" + guid + "'");
            Site.Exec("DELETE FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = '" + id + "'");
            Site.Exec("DELETE FROM DOCS_REQUEST1 WHERE DOC_REQUEST_ID = '" + id + "'");
            SelfServiceScreenTests.RemoveWorkflow("Document Request " + id);
            Assert.Equal(message, shown);
            Assert.Equal(request, state);
            Assert.Equal(posted, Convert.ToInt64(actions));
            Assert.Equal(posted, Convert.ToInt64(documents));
        }

        /// <summary>
        /// Document request action: the approver rejects a document request; its history records the action as rejected
        /// (Request_Status.Rejected, 4; it recorded Accept, 11) and the request goes back to stage 0 with status 4.
        /// </summary>
        [Fact]
        public void DocumentRequestRejected_LoggedAsRejected()
        {
            // The same clock scheme from 24000000 keeps these ids apart from the acceptance test.
            int id = 24000000 + DateTime.Now.Second * 10000 + DateTime.Now.Millisecond * 10;
            string guid = Guid.NewGuid().ToString();
            Site.Exec("INSERT INTO DOCS_REQUEST1 (DOC_REQUEST_ID, DOC_CURRENTSTAGE, DOC_STATUS, DOC_POST, DOC_GUID) VALUES ('" + id + "', '1', '1', '0', '" + guid + "')");
            string wf = SelfServiceScreenTests.Workflow("Document Request " + id, "11", "UXT1", "2");
            try
            {
                Site site = Site.SignedIn();
                Opened(site, "Ess/DocumentRequestAction.aspx?M=7&S=7&TmpName=Documentation&TableName=DOCS_REQUEST1&TMPID=" + id + "&SeqNo=" + id + "&WFId=" + wf + "&Grid=Inbox&CurrStageNo=1&emp_id=UXT1&emp_code=UXT1&action=Submitted&HisFlag=0&Comment=");
                // The Reject option's value is read by its label; it starts with "2,".
                string reject = System.Text.RegularExpressions.Regex.Match(site.Html, "<option value=\"(2,[^\"]*)\">Reject<").Groups[1].Value;
                site.PostBack("btnSubmitRequest", "ddlAction", reject, "txtComment", "Not legible");
                Assert.Equal("Status updated Successfully", site.Text("lblMessage"));
                // A rejection returns the request to stage 0 with status 4.
                Assert.Equal("0 4", Scalar("SELECT CONCAT(DOC_CURRENTSTAGE, ' ', DOC_STATUS) FROM DOCS_REQUEST1 WHERE DOC_REQUEST_ID = '" + id + "'"));
                // The action recorded in the history must be 4, the rejection, for UXT1.
                Assert.Equal("4", Convert.ToString(Scalar("SELECT Req_Action FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = '" + id + "' AND Req_Actionby = 'UXT1'")));
            }
            finally
            {
                Site.Exec("DELETE FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = '" + id + "'");
                Site.Exec("DELETE FROM DOCS_REQUEST1 WHERE DOC_REQUEST_ID = '" + id + "'");
                SelfServiceScreenTests.RemoveWorkflow("Document Request " + id);
            }
        }

        /// <summary>
        /// Probationary progress report: the chosen employee's four assessed job responsibilities and their scores are shown,
        /// and the appraiser's report is stored on its workflow with the submitter's history row.
        /// </summary>
        [Fact]
        public void ProbationProgressReported()
        {
            string text = "Probation " + DateTime.Now.ToString("HHmmssff");
            Employee();
            // Each entry is "table WHERE column", and the loop appends " = 923001". The last entry
            // becomes "BETWEEN 923001 AND 923004 OR ASTPPRPARM_ID = 923001", which removes all
            // four parameters.
            string[] assessed = { "PRFM_ASMNT WHERE ASM_ID", "PRFM_ASMNTSTAGE WHERE ASMSTG_ID", "PRFM_ASMNTSECTION WHERE ASMSCT_ID", "PRFM_ASMNTPARAM WHERE ASMSCT_ID", "PRFM_ASMNTPAPERPARAM WHERE ASTPPRPARM_ID BETWEEN 923001 AND 923004 OR ASTPPRPARM_ID" };
            foreach (string t in assessed) Site.Exec("DELETE FROM " + t + " = 923001");
            // The assessment chain for UXE23: assessment 923001, then stage 923001 (score 4), then
            // section 923001, then four parameters.
            Site.Exec("INSERT INTO PRFM_ASMNT (ASM_ID, EMP_ID, CPY_ID) VALUES (923001, 'UXE23', 1)");
            Site.Exec("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID, ASM_ID, ASMSTG_SCORE) VALUES (923001, 923001, 4)");
            Site.Exec("INSERT INTO PRFM_ASMNTSECTION (ASMSCT_ID, ASMSTG_ID) VALUES (923001, 923001)");
            Site.Exec("INSERT INTO PRFM_ASMNTPAPERPARAM (ASTPPRPARM_ID, ASTPPRPARM_TITLE) VALUES (923001, 'Punctuality'), (923002, 'Teamwork'), (923003, 'Quality'), (923004, 'Learning')");
            // The four parameters score 4, 3, 5 and 4 and point to the paper parameters titled
            // Punctuality, Teamwork, Quality and Learning.
            Site.Exec("INSERT INTO PRFM_ASMNTPARAM (ASMPRM_ID, ASMSCT_ID, ASTPPRPARM_ID, ASMPRM_SCORE) VALUES (923001, 923001, 923001, 4), (923002, 923001, 923002, 3), (923003, 923001, 923003, 5), (923004, 923001, 923004, 4)");
            string wf = SelfServiceScreenTests.Workflow("PROBATIONARY EMPLOYEE PROGRESS " + text, "1", "UXA23");
            Site site = Site.SignedIn();
            Opened(site, "Ess/pro_emp_progressrpt.aspx?M=7&S=0");
            string html = site.PostBack(P + "ddl_emp_sel", P + "ddl_emp_sel", "UXE23");
            // After UXE23 is chosen, lblName must read "Promising".
            Assert.Equal("Promising", site.Text("ctl00_ContentPlaceHolder1_lblName"));
            Assert.Contains(">Teamwork<", html);
            site.PostBack(P + "btn_Save", P + "rcb_WF", wf, P + "txt_appraiser_comment", text, P + "txt_salary_after", "95000");
            Assert.Equal("Request has been forwarded successfully..", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
            // FLD_Job_Res4Q must be one of the four titles, checked with LIKE against their joined
            // list, and FLD_Job_Res4 must be above 0.
            object seq = Scalar("SELECT COALESCE(MAX(FLD_SEQUENCENO), 0) FROM EMPPROBPROGRESS WHERE FLD_RemarksProbPerEnd = '" + text + "' AND FLD_EMP_ID = 'UXT1' AND 'Punctuality Teamwork Quality Learning' LIKE CONCAT('%', FLD_Job_Res4Q, '%') AND FLD_Job_Res4 > 0 AND WF_ID = '" + wf + "'");
            object history = Scalar("SELECT COUNT(*) FROM EMPPROBPROGRESS_HISTORY WHERE FLD_SEQUENCENO = " + seq + " AND ACTOR_ID = 'UXT1' AND WAC_DESCRIPTION = 'Submitted'");
            Site.Exec("DELETE FROM EMPPROBPROGRESS_HISTORY WHERE FLD_SEQUENCENO = " + seq);
            Site.Exec("DELETE FROM EMPPROBPROGRESS WHERE FLD_SEQUENCENO = " + seq);
            SelfServiceScreenTests.RemoveWorkflow("PROBATIONARY EMPLOYEE PROGRESS " + text);
            // Its assessment ids are above the 16-bit ids the evaluation screens make next (MAX + 1).
            foreach (string t in assessed) Site.Exec("DELETE FROM " + t + " = 923001");
            // The assertion comes after all cleanup, so a failure leaves no rows behind.
            Assert.Equal(1L, Convert.ToInt64(history));
        }
    }
}
