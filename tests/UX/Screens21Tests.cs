using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // Root screens Reimbursment to _Implement_Template (issue 21), through the served site signed in behind the licence.
    public class Screens21Tests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        /// <summary>A signed-in session at the screen, with the user's token as the menus give it.</summary>
        static Site Open(string path)
        {
            Site site = Site.SignedIn();
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            string token = Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
            site.Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token);
            return site;
        }

        static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        // The code/title lists: the Add New tab, an empty title refused, then code and title (and what else the
        // screen asks) saved as a row of the table and listed.
        [Theory]
        [InlineData("Pers/Religion.aspx?M=5&S=0", "REL", "SETUP_RELIGION")]
        [InlineData("Pers/Shift.aspx?M=5&S=0", "SHT", "SETUP_SHIFT")]
        [InlineData("SalaryGroup.aspx?M=5&S=0", "SLG", "SETUP_SALARYGROUP")]
        [InlineData("Pers/WorkingFrom.aspx?M=5&S=0", "MTWF", "SETUP_MT_WORKFROM")]
        [InlineData("tnd/TrainingCostHead.aspx?M=3&S=0", "TCH", "SETUP_TRAININGCOSTHEAD")]
        [InlineData("rec/RejectionReason.aspx?M=1&S=0", "RJR", "SETUP_REJECTIONREASON")]
        [InlineData("tnd/TrainingResource.aspx?M=3&S=0", "TR", "SETUP_TRAININGRESOURCE")]
        [InlineData("jp/Skills.aspx?M=0&S=0", "SKL", "SETUP_SKILLS", "SKL_DESCRIPTION", "Welding")]
        public void CodeTitleScreen_AddsRecord_EmptyTitleRefused(string path, string prefix, string table, params string[] more)
        {
            string code = "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            try
            {
                Site site = Open(path);
                site.ClickTab("Add New");
                string extra = more.Length > 0 ? P + more[0] : "unused", extraValue = more.Length > 0 ? more[1] : "";
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code + "E", P + prefix + "_TITLE", " ", extra, extraValue);
                Assert.Contains("cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + prefix + "_CODE", code, P + prefix + "_TITLE", "Title " + code, extra, extraValue);
                Assert.Contains("saved", site.Text("ctl00_ContentPlaceHolder1_lblMessage"), StringComparison.OrdinalIgnoreCase);
                Assert.Equal("Title " + code, Scalar("SELECT " + prefix + "_TITLE FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "'"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "_CODE = '" + code + "E'")));
                Assert.Contains("Title " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM " + table + " WHERE " + prefix + "_CODE LIKE '" + code + "%'"); }
        }

        // The reimbursement types: a type added through the Add New tab is stored and listed (the title rule holds on edit only).
        [Fact]
        public void ReimType_AddsType()
        {
            string code = "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            try
            {
                Site site = Open("Reim/ReimType.aspx?M=9&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "RTYP_CODE", code, P + "RTYP_TITLE", "Fuel " + code);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Fuel " + code, Scalar("SELECT RTYP_TITLE FROM REIM_SETUP_TYPE_HR WHERE RTYP_CODE = '" + code + "'"));
                Assert.Contains("Fuel " + code, site.Html);
            }
            finally { Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_CODE = '" + code + "'"); }
        }
    
        // The module start pages the main index links (Reim/index, WF/index) open with their module's side panel.
        [Theory]
        [InlineData("Reim/index.aspx?M=9&S=0", "Reimbursement")]
        [InlineData("WF/index.aspx?M=6&S=0", "Work Flow")]
        [InlineData("tnd/index.aspx?M=3&S=0", "Training &amp; Development")]
        public void ModuleIndex_ShowsItsModule(string path, string title)
        {
            Assert.Contains("divsidepanelTitle\">" + title + "<", Open(path).Html);
        }

        // The report viewer: an employee's data collection report lists the employee's latest placement record.
        [Fact]
        public void ViewReport_EmployeeDataCollection_ListsEmployee()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Rana', 'Report', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            try
            {
                string html = Open("Home/ViewReport.aspx?ReportName=empdatacollection&EmpId=" + id).Html;
                Assert.Contains("<td>" + id + "</td><td>Rana</td><td>Report</td>", html);
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }
    
        // The workflow templates: a template added through the Add New tab is stored with its request table name (listed once it has a workflow).
        [Fact]
        public void Templates_AddsTemplate()
        {
            string name = "Ux Form " + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            try
            {
                Site site = Open("WF/Template.aspx?M=6&S=1");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "TMP_NAME", name, P + "TMP_ACTIVE", "on");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("T_" + name.Replace(" ", "_").ToUpper(), Scalar("SELECT TMP_TABLENAME FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "' AND TMP_ACTIVE = 'Y'"));
            }
            finally { Site.Exec("DELETE FROM WF_TEMPLATE WHERE TMP_NAME = '" + name + "'"); }
        }
    
        // The reply to an employee's feedback: refused without a subject; sent, it queues the mail and marks the feedback replied.
        [Fact]
        public void ReplyFeedBack_QueuesMailAndMarksReplied_SubjectRequired()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_FEEDBACK (FED_ID, EMP_ID, FED_TITLE, FED_REPLY) VALUES ('" + id + "', 'UXT1', 'Canteen', 0)");
            try
            {
                Site site = Open("ReplyFeedBack.aspx?Email=uxtester@example.com&FEDID=" + id + "&EMPID=UXT1");
                site.PostBack("btnSend", "txtSubject", "", "txtBody", "Thanks");
                Assert.Equal("Please enter subject.", site.Text("lblMessage"));
                site.PostBack("btnSend", "txtSubject", "Re " + id, "txtBody", "Thanks");
                Assert.Equal("Reply has sent.", site.Text("lblMessage"));
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT FED_REPLY FROM SETUP_FEEDBACK WHERE FED_ID = '" + id + "'")));
                Assert.Equal("uxtester@example.com", Scalar("SELECT MQ_RECIPIENT FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = 'Re " + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM ADMIN_MAILQUEUE WHERE MQ_SUBJECT = 'Re " + id + "'");
                Site.Exec("DELETE FROM SETUP_FEEDBACK WHERE FED_ID = '" + id + "'");
            }
        }
    
        // The employee's secondary contacts: an add without address refused; with name, address and phone it is a pending request.
        [Fact]
        public void SecondaryContacts_AddIsPending_AddressRequired()
        {
            string name = "Ux Contact " + Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                Site site = Open("Ess/SecondaryContacts.aspx?M=7&S=0");
                site.ClickTab("Add New");
                site.PostBack(P + "SaveChanges", P + "ECP_NAME", name, P + "ECP_ADDRESS", "", P + "ECP_PHONE", "0300-12345678");
                Assert.Equal("Please Enter Contact Person Address", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "SaveChanges", P + "ECP_NAME", name, P + "ECP_ADDRESS", "12 Mall Road", P + "ECP_PHONE", "0300-12345678");
                Assert.Equal("Add request is pending.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("12 Mall Road", Scalar("SELECT ECP_ADDRESS FROM SETUP_EMP_CONTPERSON_PENDING WHERE EMP_ID = 'UXT1' AND ECP_NAME = '" + name + "'"));
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_CONTPERSON_PENDING WHERE ECP_NAME = '" + name + "'"); }
        }

        // The trainer profile: the trainer chosen from the employees fills the form from the employee's data.
        [Fact]
        public void TrainerProfile_ChosenEmployee_FillsForm()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, EMP_PRTADDRESS, EMP_CELL) VALUES ('" + id + "', '" + id + "', 'Sara', 'Trainer', '1', '5 Canal Road', '0300-1234567')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            try
            {
                Site site = Open("Trainer_profile_form.aspx?M=3&S=0");
                site.PostBack(P + "ddl_emp_sel", P + "ddl_emp_sel", id);
                Assert.Equal("Sara", site.Text("ctl00_ContentPlaceHolder1_lblName"));
                Assert.Equal("5 Canal Road", site.Text("ctl00_ContentPlaceHolder1_lblAddres"));
            }
            finally
            {
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }
    
        // The training budget: a search by employee code lists the employee; a budget and its use entered on the row are
        // stored for the active period and shown; entered again, the same budget row is updated.
        [Fact]
        public void TrainingBudget_SearchedEmployee_BudgetStoredThenUpdated()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), row = P + "RadGrid1$ctl02$";
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Budget', 'Holder', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            try
            {
                Site site = Open("tnd/TrainingBudget.aspx?M=3&S=0");
                site.PostBack(P + "SearchEmployee", P + "EMP_CODE", id);
                Assert.Contains("<td>" + id + "</td><td>Budget Holder ( " + id + " ) </td>", site.Html);
                foreach (string[] budget in new[] { new[] { "6000", "250" }, new[] { "7000", "300" } })
                {
                    site.PostBack(row + "lnkEdit", P + "EMP_CODE", id);
                    site.PostBack(row + "lnkUpdate", P + "EMP_CODE", id, row + "txtEditBudget", budget[0], row + "txtEditUtilized", budget[1]);
                    Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                    Assert.Matches(">" + budget[0] + ".00</span></td><td><span [^>]*>" + budget[1] + ".00</span>", site.Html);
                }
                Assert.Equal("1:7000.00:300.00", Scalar("SELECT CONCAT(COUNT(*), ':', MAX(TEB_BUDGET), ':', MAX(TEB_UTILIZED)) FROM TND_EMPLOYEE_BUDGET WHERE EMP_ID = '" + id + "' AND CLP_ID = (SELECT CLP_ID FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD = 1 LIMIT 1)"));
            }
            finally
            {
                Site.Exec("DELETE FROM TND_EMPLOYEE_BUDGET WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }
    
        // The reimbursement opening balances: the type chosen offers its groups; a search lists the employees' balances of
        // the group; a balance edited on its row is stored and shown.
        [Fact]
        public void ReimOpeningBalance_SearchByTypeAndGroup_BalanceEdited()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO REIM_SETUP_TYPE_HR (RTYP_ID, RTYP_CODE, RTYP_TITLE) VALUES ('" + id + "', '" + id + "', 'Medical " + id + "')");
            Site.Exec("INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID, RTYP_ID, RGP_CODE, RGP_DESC) VALUES ('" + id + "', '" + id + "', '" + id + "', 'Staff " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Reim', 'Holder', '1')");
            Site.Exec("INSERT INTO REIM_OPENING_HR (OP_ID, EMP_ID, RTYP_ID, RGP_ID, OP_BALANCE, OP_MONTHLY_LIMIT) VALUES (" + (900000 + new Random().Next(99999)) + ", '" + id + "', '" + id + "', '" + id + "', 800, 100)");
            try
            {
                Site site = Open("Reim/ReimOpeningBalance.aspx?M=9&S=0");
                site.PostBack(P + "ddlReimType", P + "ddlReimType", id);
                Assert.Contains("Staff " + id, site.Html);
                site.PostBack(P + "btnSearch", P + "ddlReimType", id, P + "ddlGroup", id);
                Assert.Matches("<td>Reim Holder \\( " + id + " \\) </td><td>Medical " + id + "</td><td>Staff " + id + "</td><td><span [^>]*>800.00</span>.*?<span [^>]*>100.00</span>", site.Html);
                string row = P + "GridOpeningBal$ctl02$", search = P + "ddlReimType";
                site.PostBack(row + "lnkEdit", search, id, P + "ddlGroup", id);
                site.PostBack(row + "lnkUpdate", search, id, P + "ddlGroup", id, row + "txtEditYear", "1200", row + "txtEditMonth", "150");
                Assert.Equal("Record Updated Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("1200.00:150.00", Scalar("SELECT CONCAT(OP_BALANCE, ':', OP_MONTHLY_LIMIT) FROM REIM_OPENING_HR WHERE EMP_ID = '" + id + "'"));
                Assert.Contains(">1200.00</span>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM REIM_OPENING_HR WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM REIM_SETUP_GROUP_HR WHERE RGP_ID = '" + id + "'");
                Site.Exec("DELETE FROM REIM_SETUP_TYPE_HR WHERE RTYP_ID = '" + id + "'");
            }
        }
    
        // The training configuration: a configuration row edited in the grid takes the evaluation form chosen, stored and shown.
        [Fact]
        public void TNDConfiguration_EditRow_SetsEvaluationForm()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS) VALUES ('" + id + "', 'Evaluation " + id + "', 1)");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_QUESTION) VALUES ('" + id + "', 1, 'Useful?')");
            Site.Exec("INSERT INTO SYS_SETUP_TND_CONFIGRATION (TND_CONFIG_ID, TND_CONFIG_TITLE) VALUES ('" + id + "', 'Feedback " + id + "')");
            try
            {
                Site site = Open("tnd/TNDConfiguration.aspx?M=3&S=0");
                string row = Regex.Match(site.Html, ">Feedback " + id + "<.*?name=\"([^\"]+\\$)lnkEditTNDConfig\"", RegexOptions.Singleline).Groups[1].Value;
                site.PostBack(row + "lnkEditTNDConfig");
                site.PostBack(row + "lnkUpdateTNDConfig", row + "ddlASFTitle", id);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(id, Scalar("SELECT ASF_ID FROM SYS_SETUP_TND_CONFIGRATION WHERE TND_CONFIG_ID = '" + id + "'"));
                Assert.Contains(">Evaluation " + id + "<", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM SYS_SETUP_TND_CONFIGRATION WHERE TND_CONFIG_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_ASF_QUESTIONS WHERE ASF_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + id + "'");
            }
        }
    
        // The third-party candidates: a search by name lists the candidate with the job of the request; marked as
        // responded with remarks, stored; none marked refused.
        [Fact]
        public void ThirdPartyCandidates_SearchByName_ResponseMarked()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int req = 800000 + new Random().Next(99999);
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder " + id + "')");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, JD_ID) VALUES (" + req + ", '" + id + "')");
            Site.Exec("INSERT INTO RECT_CAN_THIRD_PARTY (CTP_ID, REQ_ID, CTP_CAN_NAME, CTP_EMAIL, CTP_TAG_SHOOTMAIL) VALUES ('" + id + "', " + req + ", 'Cand " + id + "', 'c@example.com', 0)");
            try
            {
                Site site = Open("rec/ThirdPartyCandidateListing.aspx?M=1&S=0&ClickTag=0");
                site.PostBack(P + "btnSearchTPCandidate", P + "txtCandidateName", "cand " + id);
                Assert.Contains("<td>Cand " + id + "</td><td>c@example.com</td><td>Welder " + id + "</td>", site.Html);
                string row = P + "RadGrid1$ctl02$", name = P + "txtCandidateName";
                site.PostBack(P + "btnSave", name, "cand " + id);
                Assert.Equal("Please select candidate.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btnSave", name, "cand " + id, row + "chkMarkReponse", "on", row + "txtRemarks", "Called back");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("1:Called back", Scalar("SELECT CONCAT(CTP_REPONSE, ':', CTP_REMARKS) FROM RECT_CAN_THIRD_PARTY WHERE CTP_ID = '" + id + "'"));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_CAN_THIRD_PARTY WHERE CTP_ID = '" + id + "'");
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + req);
                Site.Exec("DELETE FROM JPFL_JD WHERE JD_ID = '" + id + "'");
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
            int seq = 9000000 + new Random().Next(999999);
            string id = "UXV" + seq, wf = id + "W", where = " WHERE FLD_SEQUENCENO = " + seq;
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID, WFE_ID) VALUES ('" + wf + "', " + stages + ", 'Vehicle " + id + "', 'A', 1, 11)");
            for (int i = 1; i <= stages; i++)
            {
                Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + wf + i + "', '" + wf + "', " + i + ", 'Approver', 1, 1)");
                Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONS (WSG_ID, WAC_ID, CPY_ID) VALUES ('" + wf + i + "', '2', 1), ('" + wf + i + "', '4', 1)");
                Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + wf + i + "', 'UXT1', 1)");
            }
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Vic', 'Driver', '1')");
            Site.Exec("INSERT INTO VEHICLE_FORM (WF_ID, FLD_SEQUENCENO, FLD_REQ_CANCEL, FLD_CURRENT_STAGE, FLD_COMPLETED, FLD_DATE_SUBMIT, FLD_EMP_ID, FLD_EMP_NAME, FLD_EMP_CODE, FLD_DESIGNATION, FLD_MONTH, FLD_AREA, FLD_VEHICLE_NO) VALUES ('" + wf + "', " + seq + ", 0, " + stage + ", 0, NOW(), '" + id + "', 'Vic Driver', '" + id + "', 'Driver', 'November', 'North', 'LEV-77')");
            Site.Exec("INSERT INTO VEHICLE_FORM_HISTORY (SNO, FLD_SEQUENCENO, WAC_DESCRIPTION, ACTOR_ID, ACTOR_NAME, ACTION_DATE) SELECT IFNULL(MAX(SNO), 0) + 1, " + seq + ", 'Submitted', '" + id + "', 'Vic Driver', NOW() FROM VEHICLE_FORM_HISTORY");
            Site.Exec("INSERT INTO VEHICLE_DATA (WF_ID, FLD_SEQUENCENO, EMP_ID, VD_MONTH, FLD_VEHICLE_NO, VD_DATE, MR_MORNING, MR_EVENING, TA_BUS, TA_RAIL, N_STAY_HOTEL, N_STAY_OWN, PETROL, TOTAL, ISSUBMITTED) VALUES ('" + wf + "', " + seq + ", '" + id + "', 'November', 'LEV-77', '2026-11-02', 20, 30, '10', '0', '0', '0', '40', 100, '1')");
            Site.Exec("INSERT INTO VEHICLE_MAINTAINANCE (WF_ID, FLD_SEQUENCENO, EMP_ID, VM_MONTH, FLD_VEHICLE_NO, VM_DATE, DETAILS, AMOUNT, ISSUBMITTED) VALUES ('" + wf + "', " + seq + ", '" + id + "', 'November', 'LEV-77', '2026-11-03', 'Oil change', 250, '1')");
            try
            {
                Site site = Site.SignedIn();
                site.Get("Ess/Vehicle_Info_Form.aspx?M=7&S=7&TmpName=Vehicle%20Request&TableName=VEHICLE_FORM&TMPID=0&WFId=" + wf + "&WF_Stages=&SNO=" + seq + "&EMPID=" + id + "&VNO=LEV-77&Grid=Inbox&CurrStageNo=" + stage + "&WSG_ACTORS=&Htag=1&redirect=1");
                Assert.Equal("Vic Driver", site.Text("ctl00_ContentPlaceHolder1_lblName"));
                Assert.Equal("350.00", site.Text("ctl00_ContentPlaceHolder1_lblGrand_Total"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", "0");
                Assert.Equal("Please Select Action", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btn_saveAction", P + "ddl_wfActions", action);
                if (stage < stages) site.PostBack(P + "btnSubmitActor", P + "ddl_wfActions", action, P + "lstActorModifiy", "UXT1");
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(stored, Scalar("SELECT CONCAT(FLD_REQ_CANCEL, ',', FLD_COMPLETED, ',', FLD_CURRENT_STAGE) FROM VEHICLE_FORM" + where));
                Assert.Equal(logged, Scalar("SELECT WAC_DESCRIPTION FROM VEHICLE_FORM_HISTORY" + where + " AND ACTOR_ID = 'UXT1'"));
            }
            finally
            {
                foreach (string table in new[] { "VEHICLE_FORM", "VEHICLE_FORM_HISTORY", "VEHICLE_DATA", "VEHICLE_MAINTAINANCE" }) Site.Exec("DELETE FROM " + table + where);
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
                foreach (string table in new[] { "SETUP_WF_STAGEACTIONSEMP", "SETUP_WF_STAGEACTIONS", "SETUP_WF_STAGES" }) Site.Exec("DELETE FROM " + table + " WHERE WSG_ID LIKE '" + wf + "%'");
                Site.Exec("DELETE FROM SETUP_WF WHERE WF_ID = '" + wf + "'");
            }
        }

        // The employee's picture: a file of another kind refused; an image stored under the employee's code (the window then closes).
        [Fact]
        public void UploadPicture_StoresImage_OtherFilesRefused()
        {
            Site.Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, ACG_ID) VALUES ('UXPIC21', 'UXPIC21C', 'Pic', '1')");
            try
            {
                Site site = Open("UploadPicture.aspx?ScreenName=Employee&EmpId=UXPIC21");
                site.PostFile("btnUpload", "fuDoc", "cv.txt", "TEXT");
                Assert.Equal("This Extension file is not allowed", site.Text("lblMessage"));
                site.PostFile("btnUpload", "fuDoc", "me.png", "PNG21");
                Assert.Contains("Windowclose();", site.Html);
                Assert.Equal("PNG21", System.Text.Encoding.ASCII.GetString((byte[])Scalar("SELECT EI_BIMAGE FROM EMPBASIC_IMAGES WHERE EI_SEMPLOYEE = 'UXPIC21C'")));
            }
            finally
            {
                Site.Exec("DELETE FROM EMPBASIC_IMAGES WHERE EI_SEMPLOYEE = 'UXPIC21C'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = 'UXPIC21'");
            }
        }

        // A workflow request's evidence: a file of another kind refused; a document attached is stored and listed, viewed
        // and opened (the file's content comes back), then detached.
        [Fact]
        public void TemplateEvidence_AttachedListedAndDetached()
        {
            string tmp = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), url = "Ess/TemplateAttachReferenceEvidence.aspx?TmpId=" + tmp + "&SeqNo=7&WFId=ESSVH&EmpId=UXT1&Mode=";
            try
            {
                Site site = Open(url + "Attach");
                site.PostFile("btnUpload", "fuDoc", "tool.exe", "EXE", "txtDescription", "Tool");
                Assert.Equal("This Extension file is not allowed", site.Text("lblMessage"));
                site.PostFile("btnUpload", "fuDoc", "bill.pdf", "PDF21", "txtDescription", "Hotel bill");
                Assert.Equal("Evidence Attached Successfully", site.Text("lblMessage"));
                Assert.Equal("bill.pdf,Hotel bill", Scalar("SELECT CONCAT(TEVD_FILENAME, ',', TEVD_DESC) FROM WF_TEMPLATE_EVIDENCE WHERE TMP_ID = '" + tmp + "' AND FLD_SEQUENCENO = 7 AND EMP_ID = 'UXT1'"));
                Assert.Contains("lnkOpen&#39;,&#39;&#39;)\">bill.pdf</a>", site.Html);
                site.Get(url + "View");
                Assert.Equal("View Evidences", site.Text("contenttitle"));
                Assert.DoesNotContain("name=\"fuDoc\"", site.Html);
                site.PostBack("rptViewEvidence$ctl00$lnkOpen");
                Assert.StartsWith("PDF21", site.Html);
                site.Get(url + "Attach");
                site.PostBack("rptEvidence$ctl00$lnkRemove");
                Assert.Equal("Document Detached Successfully", site.Text("lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM WF_TEMPLATE_EVIDENCE WHERE TMP_ID = '" + tmp + "'")));
            }
            finally { Site.Exec("DELETE FROM WF_TEMPLATE_EVIDENCE WHERE TMP_ID = '" + tmp + "'"); }
        }

        // The training feedback: a save with no course refused; institute, course and attending employee chosen, the
        // configured evaluation form's questions rated: the average rating shown, the feedback and its ratings stored;
        // the employee chosen again shows the ratings given, and changed with a comment they are updated.
        [Fact]
        public void TrainingFeedBack_RatedQuestionsStored_CourseRequired()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), seq = (700000 + new Random().Next(99999)).ToString(), R = P + "rptTFBDetail$ctl0{0}$dll_AssessRating";
            Site.Exec("INSERT IGNORE INTO SYS_SETUP_RATING (RAT_ID, RAT_TITLE) VALUES ('4', 'Very good'), ('915', 'Good')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Tina', 'Trainee', '1')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_TITLE) VALUES ('" + id + "', 'Course " + id + "')");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_FROMDATE, TCC_TODATE) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', '2026-03-01', '2026-03-05')");
            Site.Exec("INSERT INTO TND_COSTOFTRAINING (CRS_ID, COT_ID, TCC_SEQ_NO, EMP_ID) VALUES ('" + id + "', " + seq + ", " + seq + ", '" + id + "')");
            Site.Exec("INSERT INTO TND_EMPLOYEE_ENROLLMENT (EENR_ID, CRS_ID, TCC_SEQ_NO, EMP_ID, EENR_ISPRESENT) VALUES ('" + id + "', '" + id + "', " + seq + ", '" + id + "', 1)");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE) VALUES ('" + id + "', 'Feedback form')");
            Site.Exec("INSERT INTO SETUP_EVALUATIONSECTION (SEV_ID, SEV_TITLE) VALUES ('" + id + "', 'Content')");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_SECTION, ASF_QUESTION, ASF_REQRATING) VALUES ('" + id + "', 1, '" + id + "', 'Useful?', 4), ('" + id + "', 2, '" + id + "', 'Clear?', 4)");
            Site.Exec("UPDATE SYS_SETUP_TND_CONFIGRATION SET ASF_ID = '" + id + "' WHERE TND_CONFIG_ID = 'TFB'");
            try
            {
                Site site = Open("TrainingFeedBack.aspx?M=3&S=0");
                site.PostBack(P + "SaveTrainingFeedBack");
                Assert.Equal("Course cannot be empty", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                string[] form = { P + "ddlInstitute", seq, P + "ddlCourses", id, P + "ddlEmployee", id, string.Format(R, 0), "4", string.Format(R, 1), "4" };
                foreach (string target in new[] { P + "ddlInstitute", P + "ddlCourses", P + "ddlEmployee", string.Format(R, 0), string.Format(R, 1) }) site.PostBack(target, form);
                Assert.Equal("Rating  :  Very good", site.Text("ctl00_ContentPlaceHolder1_lbl_Rating"));
                site.PostBack(P + "SaveTrainingFeedBack", form);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Course " + id + ":" + seq + ":" + id + ":8", Scalar("SELECT CONCAT(C.CRS_TITLE, ':', F.IST_ID, ':', F.ASF_ID, ':', SUM(D.TFB_RATING)) FROM TND_TRAINING_FEEDBACK F JOIN SETUP_COURSE C ON C.CRS_ID = F.CRS_ID JOIN TND_TRAINING_FEEDBACK_DETAIL D ON D.TFB_ID = F.TFB_ID WHERE F.EMP_ID = '" + id + "' GROUP BY F.TFB_ID"));
                site = Open("TrainingFeedBack.aspx?M=3&S=0");
                foreach (string target in new[] { P + "ddlInstitute", P + "ddlCourses", P + "ddlEmployee" }) site.PostBack(target, form);
                Assert.Equal(2, Regex.Matches(site.Html, "<option selected=\"selected\" value=\"4\">").Count);
                form[7] = "915";
                site.PostBack(P + "SaveTrainingFeedBack", form.Concat(new[] { P + "txtOtherComments", "Good course" }).ToArray());
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("1:Good course:919", Scalar("SELECT CONCAT(COUNT(DISTINCT F.TFB_ID), ':', MAX(F.TFB_COMMENT), ':', SUM(D.TFB_RATING)) FROM TND_TRAINING_FEEDBACK F JOIN TND_TRAINING_FEEDBACK_DETAIL D ON D.TFB_ID = F.TFB_ID WHERE F.EMP_ID = '" + id + "'"));
            }
            finally
            {
                Site.Exec("UPDATE SYS_SETUP_TND_CONFIGRATION SET ASF_ID = NULL WHERE TND_CONFIG_ID = 'TFB'");
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TFB_ID IN (SELECT TFB_ID FROM TND_TRAINING_FEEDBACK WHERE EMP_ID = '" + id + "')");
                Site.Exec("DELETE FROM TND_TRAINING_FEEDBACK WHERE EMP_ID = '" + id + "'");
                foreach (string t in new[] { "RECT_ASF_QUESTIONS WHERE ASF_ID", "SETUP_EVALUATIONSECTION WHERE SEV_ID", "RECT_ASSESMENTFORM WHERE ASF_ID", "TND_EMPLOYEE_ENROLLMENT WHERE EENR_ID",
                    "TND_COSTOFTRAINING WHERE CRS_ID", "TND_COURSECALENDER WHERE TCC_ID", "SETUP_COURSE WHERE CRS_ID", "SETUP_INSTITUTE WHERE IST_ID", "SETUP_EMPLOYEE WHERE EMP_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The training completion: the course and its calendar chosen list the enrolled employees; an absence without
        // reason refused; with its reason the enrollment is stored absent; a cost entered under a cost head of the
        // enrollment is stored and totalled.
        [Fact]
        public void TrainingCompletion_AbsenceAndCostStored_ReasonRequired()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), row = P + "RadGrid1$ctl02$";
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Cora', 'Course', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, PL_DEPARTMENT) VALUES ('" + id + "', 202601, '" + id + "')");
            Site.Exec("INSERT INTO SETUP_INSTITUTE (IST_ID, IST_CODE, IST_NAME) VALUES ('" + id + "', '" + id + "', 'Inst " + id + "')");
            Site.Exec("INSERT INTO SETUP_COURSE (CRS_ID, CRS_CODE, CRS_TITLE, CRS_ACTIVE) VALUES ('" + id + "', '" + id + "', 'Course " + id + "', 1)");
            Site.Exec("INSERT INTO TND_COURSECALENDER (TCC_ID, CRS_ID, TCC_SEQ_NO, IST_ID, TCC_DESCRIPTION, TCC_FROMDATE, TCC_TODATE, TCC_ACTIVE_BEFORE_DATE) VALUES ('" + id + "', '" + id + "', 1, '" + id + "', 'March batch', '2026-03-01', '2026-03-05', '2099-01-01')");
            Site.Exec("INSERT INTO TND_ENROLLMENT (ENR_ID, EMP_ID, TCC_ID, ENR_NO) VALUES ('" + id + "', '" + id + "', '" + id + "', 'EN-1')");
            Site.Exec("INSERT INTO SETUP_TRAININGCOSTHEAD (TCH_ID, TCH_CODE, TCH_TITLE) VALUES ('" + id + "', '" + id + "', 'Travel " + id + "')");
            try
            {
                Site site = Open("tnd/TrainingCompletion.aspx?M=3&S=0");
                site.PostBack(P + "ddlCourse", P + "ddlCourse", id);
                site.PostBack(P + "ddlCourseCalender", P + "ddlCourse", id, P + "ddlCourseCalender", id);
                Assert.Contains("<td>EN-1</td><td>" + id + "</td><td>Cora Course ( " + id + " ) </td><td>Dept " + id + "</td>", site.Html);
                site.PostBack(P + "btnUpdateEnrollment", P + "ddlCourse", id, P + "ddlCourseCalender", id, row + "chkStatus", "on");
                Assert.Equal("Please Enter reason", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(P + "btnUpdateEnrollment", P + "ddlCourse", id, P + "ddlCourseCalender", id, row + "chkStatus", "on", row + "txtReason", "Sick leave");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("0:Sick leave", Scalar("SELECT CONCAT(ENR_ISPRESENT, ':', ENR_ABSENT_REASON) FROM TND_ENROLLMENT WHERE ENR_ID = '" + id + "'"));
                site.PostBack(row + "ctl00", P + "ddlCourse", id, P + "ddlCourseCalender", id);
                string cost = Regex.Match(site.Html, ">Travel " + id + "</td><td><input [^>]*name=\"([^\"]+)\"").Groups[1].Value;
                site.PostBack(P + "btnAddCost", P + "ddlCourse", id, P + "ddlCourseCalender", id, cost, "1500");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessageCost"));
                Assert.Equal(1500m, Scalar("SELECT COT_COST FROM TND_TRAINING_COST WHERE ENR_ID = '" + id + "' AND TCC_ID = '" + id + "' AND EMP_ID = '" + id + "' AND TCH_ID = '" + id + "'"));
                Assert.Matches("<td>Dept " + id + "</td>.*?<td>1500</td>", site.Html);
                Assert.Contains(">1,500.00</span>", site.Html);
            }
            finally
            {
                foreach (string t in new[] { "TND_TRAINING_COST WHERE ENR_ID", "SETUP_TRAININGCOSTHEAD WHERE TCH_ID", "TND_ENROLLMENT WHERE ENR_ID", "TND_COURSECALENDER WHERE TCC_ID", "SETUP_COURSE WHERE CRS_ID", "SETUP_INSTITUTE WHERE IST_ID",
                    "SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID", "SETUP_EMPLOYEE WHERE EMP_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The reward calculation template: a rule before any template refused; a new title typed into the template box is
        // saved as an active template with its code; a rule added to it is stored and listed; the rule selected fills the
        // boxes, saved again it is updated, and deleted.
        [Fact]
        public void TargetTemplate_NewTemplateTypedWithRule_RuleNeedsTemplate()
        {
            string code = "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            try
            {
                Site site = Open("TargetTemplate.aspx?M=2&S=0");
                site.PostBack(P + "btn_SaveRules", P + "txt_Section", "Sales");
                Assert.Equal("Please save template before saving rules", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                string[] template = { P + "cmb_Template", "Bonus " + code, P + "TrgtTplt_Code", code, P + "TrgtTplt_Status", "on" };
                site.PostBack(P + "btn_SaveTemplate", template);
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Bonus " + code + ":Active", Scalar("SELECT CONCAT(TrgtTplt_Title, ':', TrgtTplt_Status) FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "'"));
                site.PostBack(P + "btn_SaveRules", P + "cmb_Template", "Bonus " + code, P + "txt_Section", "Sales", P + "txt_MinScore", "60", P + "Txt_MaxScore", "80", P + "Txt_IncrPercnt", "5", P + "Txt_IncrAbsult", "1000");
                Assert.Equal("Record saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Sales", Scalar("SELECT R.TpltRule_Section FROM PRFM_TmplateRules R JOIN PRFM_TargtTmplate T ON T.TrgtTplt_Id = R.TrgtTplt_Id WHERE T.TrgtTplt_Code = '" + code + "' AND R.TpltRule_ScoreMax = 80"));
                Assert.Contains("<td>Sales</td><td>60.0000</td><td>80.0000</td>", site.Html);
                site.PostBack(P + "RadGrid1$ctl02$ctl00", P + "cmb_Template", "Bonus " + code);
                Assert.Contains("value=\"Sales\" name=\"" + P + "txt_Section\"", site.Html);
                site.PostBack(P + "btn_SaveRules", P + "cmb_Template", "Bonus " + code, P + "txt_Section", "Sales North", P + "txt_MinScore", "65", P + "Txt_MaxScore", "85", P + "Txt_IncrPercnt", "6", P + "Txt_IncrAbsult", "1100");
                Assert.Equal("Sales North:65.0000", Scalar("SELECT CONCAT(R.TpltRule_Section, ':', R.TpltRule_ScoreMin) FROM PRFM_TmplateRules R JOIN PRFM_TargtTmplate T ON T.TrgtTplt_Id = R.TrgtTplt_Id WHERE T.TrgtTplt_Code = '" + code + "'"));
                site.PostBack(P + "RadGrid1$ctl02$ctl00", P + "cmb_Template", "Bonus " + code);
                site.PostBack(P + "Delete", P + "cmb_Template", "Bonus " + code);
                Assert.Equal("Record deleted Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM PRFM_TmplateRules R JOIN PRFM_TargtTmplate T ON T.TrgtTplt_Id = R.TrgtTplt_Id WHERE T.TrgtTplt_Code = '" + code + "'")));
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_TmplateRules WHERE TrgtTplt_Id IN (SELECT TrgtTplt_Id FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "')");
                Site.Exec("DELETE FROM PRFM_TargtTmplate WHERE TrgtTplt_Code = '" + code + "'");
            }
        }

        // The hiring request tracking: a search by request number lists the request the user raised (on its workflow's
        // last stage) with job, department, section, type and status; a drafted request is deleted, another refused.
        [Theory]
        [InlineData(0, "Drafted", "", 0)]
        [InlineData(3, "Approved", "Only Drafted request can be deleted.", 1)]
        public void RequestTracking_SearchListsRequest_OnlyDraftedDeleted(int status, string shown, string message, int left)
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), req = (880000 + new Random().Next(99999)).ToString();
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO SETUP_SECTION (SEC_ID, DPT_ID, SEC_CODE, SEC_TITLE) VALUES ('" + id + "', '" + id + "', '" + id + "', 'Sec " + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEETYPE (EMT_ID, EMT_CODE, EMT_TITLE, EMT_ALLOWPROBATION) VALUES ('" + id + "', '" + id + "', 'Permanent', 0)");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder " + id + "')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 0, 1)");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, SEC_ID, EMT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_EXP_JOINING, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) " +
                "VALUES (" + req + ", '" + id + "', 1, '" + id + "', '" + id + "', '" + id + "', '" + id + "', " + status + ", 1, '2026-12-01', 3, '2099-01-01', 50000, 70000)");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', " + status + ", NOW())");
            try
            {
                Site site = Open("rec/RequestTracking.aspx?M=1&S=1");
                site.PostBack(P + "btnSearch", P + "TXT_REQID", req);
                Assert.Contains("<td>" + req + "</td><td>Welder " + id + "</td><td>Dept " + id + "</td><td>Sec " + id + "</td><td>Permanent</td><td>3</td><td>" + shown + "</td>", site.Html);
                site.PostBack(P + "RadGrid1$ctl02$ctl00", P + "TXT_REQID", req);
                Assert.Equal(message, site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal((long)left, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM RECT_REQUEST1 WHERE REQ_ID = " + req)));
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID = " + req);
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID = " + req);
                foreach (string t in new[] { "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_EMPLOYEETYPE WHERE EMT_ID", "SETUP_SECTION WHERE SEC_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // All open hiring requests: a department's search lists its open request awaiting the user (actor of its stage),
        // marked for action, with job, positions, status, last actor and salary range; a closed request is left out.
        [Fact]
        public void SeeAllRequests_DepartmentSearch_ListsOpenRequestsAwaitingUser()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int req = 880000 + new Random().Next(99998);
            Site.Exec("INSERT INTO SETUP_DEPARTMENT (DPT_ID, DPT_CODE, DPT_TITLE) VALUES ('" + id + "', '" + id + "', 'Dept " + id + "')");
            Site.Exec("INSERT INTO JPFL_JD (JD_ID, JD_CODE, JD_TITLE) VALUES ('" + id + "', '" + id + "', 'Welder')");
            Site.Exec("INSERT INTO SETUP_WF (WF_ID, WF_NOOFSTAGES, WF_TITLE, WF_STATUS, CPY_ID) VALUES ('" + id + "', 1, 'Hiring', 'A', 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGES (WSG_ID, WF_ID, WSG_SEQUENCENO, WSG_TITLE, WSG_ACTORS, CPY_ID) VALUES ('" + id + "', '" + id + "', 1, 'HR', 1, 1)");
            Site.Exec("INSERT INTO SETUP_WF_STAGEACTIONSEMP (WSG_ID, EMP_ID, CPY_ID) VALUES ('" + id + "', 'UXT1', 1)");
            Site.Exec("INSERT INTO RECT_REQUEST1 (REQ_ID, WF_ID, REQ_CURRENTSTAGE, JD_ID, DPT_ID, REQ_STATUS, REQ_ACTIVE, REQ_DATE, REQ_JOBS, REQ_CLOSURE, REQ_EXP_SALARY_FROM, REQ_EXP_SALARY_TO) VALUES " +
                "(" + req + ", '" + id + "', 1, '" + id + "', '" + id + "', 1, 1, '2026-12-01', 2, '2027-01-31', 50000, 70000), (" + (req + 1) + ", '" + id + "', 1, '" + id + "', '" + id + "', 8, 1, '2026-12-01', 1, '2027-01-31', 1, 2)");
            Site.Exec("INSERT INTO RECT_REQUEST2 (REQ_ID, REQ_SEQUENCE, REQ_ACTION_BY, REQ_ACTION, REQ_ACTION_DATETIME) VALUES (" + req + ", 1, 'uxtester', 1, NOW()), (" + (req + 1) + ", 1, 'uxtester', 8, NOW())");
            try
            {
                Site site = Open("SeeAllReaquest.aspx?M=1&S=1");
                site.PostBack(P + "btnSearch", P + "cmbSearchDepartment", id);
                Assert.Contains("<tr><td>**</td><td>" + req + "</td><td>Welder</td><td>Dept " + id + "</td><td>2</td><td>Submited</td><td>Test User</td><td>50000 - 70000</td>", site.Html);
                Assert.DoesNotContain("<td>" + (req + 1) + "</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM RECT_REQUEST2 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                Site.Exec("DELETE FROM RECT_REQUEST1 WHERE REQ_ID IN (" + req + ", " + (req + 1) + ")");
                foreach (string t in new[] { "SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID", "SETUP_WF_STAGES WHERE WSG_ID", "SETUP_WF WHERE WF_ID", "JPFL_JD WHERE JD_ID", "SETUP_DEPARTMENT WHERE DPT_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The task management: the user's functional team is offered; the tasks of the team member chosen are listed
        // with their date, activity, task, duration and comment; with nobody chosen none are.
        [Fact]
        public void TaskManagement_TeamMemberChosen_ListsTasks()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int task = 880000 + new Random().Next(99999);
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID) VALUES ('" + id + "', '" + id + "', 'Tom', 'Teammate', '1')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD, JBT_ID_FUNC) VALUES ('" + id + "', 202601, 'UXT1')");
            Site.Exec("INSERT INTO PRFM_TASKMANAGEMENT (TS_ID, EMP_ID, TS_ACTIVITY, TS_TASK, TS_START_DATE, TS_DURATION, TS_COMMENT) VALUES (" + task + ", '" + id + "', 'Audit', 'Stock count', '2026-12-01', 3, 'On site')");
            try
            {
                Site site = Open("pem/TaskManagement.aspx?M=2&S=0");
                Assert.Contains("<option value=\"" + id + "\">Tom  Teammate----(" + id + ")</option>", site.Html);
                site.PostBack(P + "btnSearch");
                Assert.DoesNotContain("Stock count", site.Html);
                site.PostBack(P + "btnSearch", P + "lsbRequest", id);
                Assert.Contains("<td>Tom  Teammate</td><td>01-Dec-2026</td><td>Audit</td><td>Stock count</td><td>3</td>", site.Html);
            }
            finally
            {
                Site.Exec("DELETE FROM PRFM_TASKMANAGEMENT WHERE TS_ID = " + task);
                Site.Exec("DELETE FROM SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID = '" + id + "'");
                Site.Exec("DELETE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + id + "'");
            }
        }

        // The interview scheduling: a shortlisted candidate found by name is scheduled in bulk with the assessor, form, time
        // and title chosen (stored, listed under the candidate); no final state refused; a final state chosen is stored
        // with its history.
        [Fact]
        public void Scheduling_BulkScheduleListed_FinalStateStored()
        {
            string id = "UX" + Guid.NewGuid().ToString("N").Substring(0, 8), name = "Sam " + id, state = P + "grdParent$ctl02$DDFinalState";
            Site.Exec("INSERT INTO RECT_CANDIDATE (CND_ID, REQ_ID, CND_NAME, CND_CELL, CND_EMAIL, CND_APPLICATIONSTATE) VALUES ('" + id + "', 0, '" + name + "', '0300-1', 'sam@example.com', 3)");
            Site.Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, ACG_ID, USER_ID) VALUES ('" + id + "', '" + id + "', 'Asha', 'Assessor', '1', 'u" + id + "')");
            Site.Exec("INSERT INTO SETUP_EMPLOYEEPLACEMENT (EMP_ID, PL_PERIOD) VALUES ('" + id + "', 202601)");
            Site.Exec("INSERT INTO RECT_ASSESMENTFORM (ASF_ID, ASF_TITLE, ASF_STATUS) VALUES ('" + id + "', 'Interview form', 1)");
            Site.Exec("INSERT INTO RECT_ASF_QUESTIONS (ASF_ID, ASF_SEQ_NO, ASF_QUESTION) VALUES ('" + id + "', 1, 'Fit?')");
            try
            {
                Site site = Open("rec/Scheduling.aspx?M=1&S=2");
                site.PostBack(P + "SearchEvaluation", P + "txtCandidate", name);
                Assert.Matches("stat=\"3\">" + name + "<", site.Html);
                site.PostBack(P + "btnBlkSaveSchedule", P + "txtCandidate", name, P + "BlkCheckBox", "on", P + "txtblkSchTitle", "First interview",
                    P + "rdpBlkScheduleOn$dateInput", "2026-12-20 10:00", P + "ddl_BlkAssessor", id, P + "ddl_BlkAssesmentForm", id);
                Assert.Equal("Bulk Scheduling saved Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("First interview:" + id + ":uxtester:u" + id + ":2026-12-20 10:00", Scalar("SELECT CONCAT(SCH_TITLE, ':', ASR_ID, ':', SCH_CREATED_BY, ':', SCH_SUBMIT_TO, ':', DATE_FORMAT(SCH_ON, '%Y-%m-%d %H:%i')) FROM RECT_SCHEDULING WHERE CND_ID = '" + id + "' AND ASF_ID = '" + id + "'"));
                Assert.Contains("<td>First interview</td>", site.Html);
                site.PostBack(state, P + "txtCandidate", name, state, "-1");
                site.PostBack(P + "btnStatusYes", P + "txtCandidate", name, state, "-1");
                Assert.Equal("Please Select any Final Status.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                site.PostBack(state, P + "txtCandidate", name, state, "7");
                site.PostBack(P + "btnStatusYes", P + "txtCandidate", name, state, "7");
                Assert.Equal("Final State Update Successfully.", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(7, Convert.ToInt32(Scalar("SELECT CND_APPLICATIONSTATE FROM RECT_CANDIDATE WHERE CND_ID = '" + id + "'")));
                Assert.Equal("3:7:Future Interest", Scalar("SELECT CONCAT(CND_HISPREVOIUS, ':', CND_HISCURRENT, ':', CND_REMARKS) FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = '" + id + "'"));
            }
            finally
            {
                foreach (string t in new[] { "RECT_SCHEDULING WHERE CND_ID", "RECT_CANDIDATESTATUSHISTORY WHERE CND_ID", "RECT_CANDIDATE WHERE CND_ID", "RECT_ASF_QUESTIONS WHERE ASF_ID",
                    "RECT_ASSESMENTFORM WHERE ASF_ID", "SETUP_EMPLOYEEPLACEMENT WHERE EMP_ID", "SETUP_EMPLOYEE WHERE EMP_ID" })
                    Site.Exec("DELETE FROM " + t + " = '" + id + "'");
            }
        }

        // The employee's own profile (skill information): a reference added from the references grid's footer is refused
        // without its CNIC; with it, stored for the signed-in employee with company, designation and internal mark, and listed.
        [Fact]
        public void SkillInfo_ReferenceAdded_CnicRequired()
        {
            string name = "Ref " + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Site site = Open("Ess/SkillInfo.aspx?M=7&S=0");
                string F = Regex.Match(site.Html, "name=\"([^\"]*RadGridEmpRef\\$ctl\\d+\\$)txtAddRefName\"").Groups[1].Value;
                string[] reference = { F + "txtAddRefName", name, F + "txtAddRefComp", "Acme", F + "txtAddRefDesig", "Manager", F + "txtAddRefAddr", "1 Mall Road",
                    F + "txtAddRefCell", "0300-2", F + "chkAddEmpRefInternal", "on", F + "txtAddRefCnic", "" };
                site.PostBack(F + "lnkAddRef", reference);
                Assert.Equal("Please CNIC Number", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                reference[reference.Length - 1] = "35202-1234567-1";
                site.PostBack(F + "lnkAddRef", reference);
                Assert.Equal("Record Saved Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal("Acme:Manager:1 Mall Road:1:35202-1234567-1", Scalar("SELECT CONCAT(REF_COMAPNY, ':', REF_DESIGNATION, ':', REF_ADDRESS, ':', REF_INTERNAL_TAG, ':', REF_CNIC) FROM SETUP_EMP_REFERENCES WHERE EMP_ID = 'UXT1' AND REF_NAME = '" + name + "'"));
                Assert.Contains(">" + name + "</span>", site.Html);
            }
            finally { Site.Exec("DELETE FROM SETUP_EMP_REFERENCES WHERE EMP_ID = 'UXT1' AND REF_NAME = '" + name + "'"); }
        }

        /// <summary>The ESS profile screens attach a document to the signed-in employee (Personnel category).</summary>
        [Theory]
        [InlineData("Ess/SkillInfo.aspx?M=7&S=0")]
        [InlineData("Ess/HealthHistory.aspx?M=7&S=0")]
        [InlineData("Ess/ExperienceInfo1.aspx?M=7&S=0")]
        public void ProfileScreen_AttachesADocument(string path)
        {
            string description = "UXDOC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Site site = Open(path);
                site.PostFile(P + "btnUpload", P + "fuDoc", "note.txt", "a note", P + "txtDescription", description, P + "rbEmployee", "rbEmployee");
                Assert.Equal("Document Attached Successfully", site.Text("ctl00_ContentPlaceHolder1_lblMessage"));
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM DOCUMENT_TEMP WHERE EMP_ID = 'UXT1' AND DOC_DESC = '" + description + "' AND DOC_CATERGORY = 'Personnel' AND DOC_GRID_CATEGORY = '0'")));
            }
            finally { Site.Exec("DELETE FROM DOCUMENT_TEMP WHERE DOC_DESC = '" + description + "'"); }
        }
    }
}
