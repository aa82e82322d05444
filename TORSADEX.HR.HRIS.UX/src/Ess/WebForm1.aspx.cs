/*
 * Advance loan request form that runs in two modes, picked by whether the "redirect" query
 * parameter is present. Without it the applicant sees their own employee and salary details, picks
 * a workflow, and SaveChanges_Click validates the input and inserts the loan plus its first
 * history row in one TransactionScope. With it a workflow actor sees a request read from the
 * session table "ALData", chooses from actions bound by actor type, and SaveAction_Click writes an
 * update plus a history row. ViewState-backed properties carry the employee row, workflow list and
 * salary figures from the first request to later postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public class WebForm1 : Page
    {

        #region " Variables and Properties"

        protected Label lblMessage;
        protected Label lbl_action;
        protected RadComboBox ddl_wfActions;
        protected LinkButton btn_saveAction;
        protected Label Label12;
        protected RadComboBox rcb_WF;
        protected LinkButton btn_Save;
        protected Label lblName;
        protected Label Label1;
        protected Label lblDesignation;
        protected Label Label2;
        protected Label lblEmpCode;
        protected Label Label4;
        protected Label lblDepartment;
        protected Label Label3;
        protected Label lblDateJoin;
        protected Label Label6;
        protected Label lblDateConfirm;
        protected Label Label5;
        protected Label lblLocation;
        protected Label Label8;
        protected Label lblSalary;
        protected TextBox txt_rsforLoan;
        protected Label lblCurPFBlnc;
        protected Label Label7;
        protected Label lblTkHmSal;
        protected Label Label9;
        protected TextBox txt_AmountLoan;
        protected Label Label11;
        protected Label lblLoanPeriod;
        protected RadComboBox rcb_LoanPeriod;
        protected Label Label13;
        protected Label lblLoanInstallment;
        protected TextBox txt_LoanInstPerMonth;
        protected Label Label10;
        protected Label lbl_sgApplicant;
        protected Label Label14;
        protected Label lbl_date;
        protected Label Label16;
        protected Label lbl_LMName;
        protected Label Label22;
        protected Label lbl_SGnDate;
        protected Label Label24;
        protected Label lbl_appStageHead;
        protected TextBox txt_LMRmks;
        protected Label lbl_appHeadHR;
        protected Label lbl_appCFO;
        protected Label lbl_appPresndCFO;
        protected Label Label19;
        protected Label Label17;
        protected Image imgerror;
        protected Image imgsuccess;

        /// <summary>
        /// Employee row kept in ViewState so SaveChanges_Click can read it on postback. Only
        /// PopulateFormData sets it, so it stays null in redirect mode.
        /// </summary>
        public DataSet _dsEmp
        {
            get
            {
                if (ViewState["_dsEmp"] != null) return (DataSet)ViewState["_dsEmp"];
                return null;
            }
            set
            {
                ViewState["_dsEmp"] = value;
            }
        }
        /// <summary>
        /// Workflow rows bound to rcb_WF. Each row sits one position below its combo item, because
        /// the "Please Select" entry is inserted at index 0.
        /// </summary>
        public DataSet _dsWF
        {
            get
            {
                if (ViewState["_dsWF"] != null) return (DataSet)ViewState["_dsWF"];
                return null;
            }
            set
            {
                ViewState["_dsWF"] = value;
            }
        }

        /// <summary>
        /// Returns 0 when nothing is stored. Validate uses this value for both loan limits, so a 0
        /// here rejects every positive amount.
        /// </summary>
        public Int32 BasicSalary
        {
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    Int32 val = (int)ViewState["BasicSalary"];
                    if (val != 0)
                        return val;
                    else
                        return 0;
                }
                else return 0;
            }
            set
            {
                ViewState["BasicSalary"] = value;
            }
        }

        public Int32 CurrentStage
        {
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    Int32 val = (int)ViewState["CurrentStage"];
                    if (val != 0)
                        return val;
                    else
                        return 0;
                }
                else return 0;
            }
            set
            {
                ViewState["CurrentStage"] = value;
            }
        }

        /// <summary>
        /// Gross salary minus deductions, set by PopulateFormData and copied into FLD_NET_SAL when
        /// the request is saved; 0 when unset.
        /// </summary>
        public Double NetSalary
        {
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    Double val = (double)ViewState["NetSalary"];
                    if (val != 0)
                        return val;
                    else
                        return 0;
                }
                else return 0;
            }
            set
            {
                ViewState["NetSalary"] = value;
            }
        }

        /// <summary>
        /// Read by GetEmployee as the employee whose immediate boss is looked up; an empty string
        /// when nothing is stored.
        /// </summary>
        public String Creator_Emp_ID
        {
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {
                    String val = (String)ViewState["Creator_Emp_ID"];
                    if (val != null)
                        return val;
                    else
                        return "";
                }
                else return "";
            }
            set
            {
                ViewState["Creator_Emp_ID"] = value;
            }
        }

        public String Emp_ID
        {
            get
            {
                if (ViewState["Emp_ID"] != null)
                {
                    String val = (String)ViewState["Emp_ID"];
                    if (val != null)
                        return val;
                    else
                        return "";
                }
                else return "";
            }
            set
            {
                ViewState["Emp_ID"] = value;
            }
        }


        #endregion
        /// <summary>
        /// Only checks that "redirect" has some non-whitespace value, so "redirect=0" also selects
        /// action mode.
        /// </summary>
        private Boolean CheckRedirect()
        {
            String value = "";
            value = Request.QueryString["redirect"];
            if (String.IsNullOrWhiteSpace(value))
                return false;
            else
                return true;
        }
        #region " Events"

        /// <summary>
        /// Setup runs only on the first request; on postbacks the controls and the ViewState
        /// properties keep their values. GetWorkFlow must run before PopulateFormDataSession,
        /// because that method sets rcb_WF.SelectedValue, which needs the items to be bound
        /// already.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            OnLoad();
            GetWorkFlow();
            if (CheckRedirect())
            {
                btn_Save.Visible = false;
                rcb_WF.Enabled = false;
                PopulateFormDataSession();
                BindActions();
            }
            else
            {
                btn_saveAction.Visible = false;
                ddl_wfActions.Visible = false;
                PopulateFormData();
            }
        }

        /// <summary>
        /// For actor type 0 the first row of the boss lookup supplies Emp_ID; an empty result
        /// throws when Rows[0] is read. Other actor values leave Emp_ID as it was.
        /// </summary>
        private void GetEmployee(String wgs_id, Int32 wsg_actors)
        {
            if (wsg_actors == 0)
            {
                DataSet boss = CommonMethods.GetImmediateBossByEmpID(Creator_Emp_ID);
                Emp_ID = boss.Tables[0].Rows[0]["EMP_ID"].ToString();
            }
            else if (wsg_actors == 1)
            {
            }

        }

        /// <summary>
        /// WSG_ACTORS "0" loads immediate-boss actions filtered by both SNO and CurrStageNo. Any
        /// other value, including a missing one, loads specific actions by SNO only. The
        /// placeholder is inserted after DataBind so it stays first, with value "0", which
        /// SaveAction_Click treats as no selection.
        /// </summary>
        private void BindActions()
        {
            DataTable dt = new DataTable();
            TelleNexAdvanceLoan telleNex = new TelleNexAdvanceLoan();

            if (Request.QueryString["WSG_ACTORS"] == "0")
            {
                #region "Immediate Boss Actions"
                // Convert.ToInt32 on a null string returns 0, so a missing SNO or CurrStageNo
                // becomes 0 rather than throwing.
                dt = telleNex.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]), Convert.ToInt32(Request.QueryString["CurrStageNo"]));

                ddl_wfActions.DataSource = dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                #endregion
            }
            else
            {
                #region "Specific Actors"

                dt = telleNex.GetSpecificActons(Convert.ToInt32(Request.QueryString["SNO"]));

                ddl_wfActions.DataSource = dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                #endregion
            }

        }
        /// <summary>
        /// Validate throws exceptions that carry user-facing text, and the catch below shows that
        /// text. No data is written unless every field converts.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC.AdvanceLoan advanceLoanBL = new TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC.AdvanceLoan();

                Validate();

                AdvanceLoanSchema advanceLoan = new AdvanceLoanSchema();
                IEnvelope env = new Envelope();

                advanceLoan.WF_ID = rcb_WF.SelectedValue;
                // A new GUID on each submission, so two clicks produce two distinct TMP_ID values.
                advanceLoan.TMP_ID = Guid.NewGuid().ToString();
                // The same sequence number goes into the history row (actionSchema.SeqNo) and
                // links the two records.
                advanceLoan.FLD_SEQUENCENO = Convert.ToInt32(CommonMethods.GetMaxColumnValue("Advance_Loan", "FLD_SEQUENCENO"));
                advanceLoan.FLD_REQ_CANCEL = 0;
                // A new request starts at stage 1, not cancelled and not completed.
                advanceLoan.FLD_CURRENT_STAGE = 1;
                advanceLoan.FLD_COMPLETED = 0;
                advanceLoan.FLD_EMP_NAME = CommonMethods.UserContext.EmployeeName;
                advanceLoan.FLD_DESIGNATION = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                advanceLoan.FLD_EMP_ID = _dsEmp.Tables[0].Rows[0]["EMP_ID"].ToString();
                advanceLoan.FLD_EMP_CODE = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                advanceLoan.FLD_EMP_DPT = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                advanceLoan.FLD_EMP_LOCATION = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                advanceLoan.FLD_EMP_GROSS_SAL = Convert.ToDouble(_dsEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString());
                advanceLoan.FLD_LOAN_REASON = txt_rsforLoan.Text;
                // The PF balance is read back from the label text; an empty label throws here.
                advanceLoan.FLD_CURR_PF_BAL = Convert.ToDouble(lblCurPFBlnc.Text);
                advanceLoan.FLD_NET_SAL = NetSalary;
                // Integer parse, so an amount such as "1500.50" throws here even though Validate
                // accepted it.
                advanceLoan.FLD_LOAN_AMOUNT = Convert.ToInt32(txt_AmountLoan.Text);
                advanceLoan.FLD_LOAN_PERIOD = Convert.ToInt32(rcb_LoanPeriod.SelectedValue);
                advanceLoan.FLD_LOAN_INSTAL = Convert.ToDouble(txt_LoanInstPerMonth.Text);
                advanceLoan.FLD_DATE_SUBMIT = DateTime.Now;
                advanceLoan.FLD_DATE_JOIN = lblDateJoin.Text;
                advanceLoan.FLD_DATE_CONFIRM = lblDateConfirm.Text;
                env.SetMaster(advanceLoan);

                ActionSchema actionSchema = new ActionSchema();

                TelleNexAdvanceLoan telleNex = new TelleNexAdvanceLoan();
                IEnvelope envAction = new Envelope();

                IBLAdvanceLoan iBLAdvanceLoan = EssBLFactory.GetADLoan();

                actionSchema.Actor_ID = CommonMethods.UserContext.EmployeeID;
                actionSchema.ActorName = CommonMethods.UserContext.EmployeeName;
                actionSchema.ActionDate = System.DateTime.Now;
                actionSchema.SeqNo = advanceLoan.FLD_SEQUENCENO;
                // Maps the combo index to the data row. For example, selecting the third workflow
                // (index 3) reads _dsWF row 2, because index 0 is the placeholder.
                actionSchema.WF_Stages = Convert.ToInt32(_dsWF.Tables[0].Rows[rcb_WF.SelectedIndex - 1]["WF_NOOFSTAGES"]);
                actionSchema.CURR_STG = advanceLoan.FLD_CURRENT_STAGE;
                envAction.SetMaster(actionSchema);


                // Complete is the last step inside the block, so an exception from either insert
                // leaves the scope incomplete, and disposal aborts the ambient transaction. The
                // label updates inside the block change only the UI.
                using (TransactionScope scope = new TransactionScope())
                {
                    iBLAdvanceLoan.Insert(env);
                    telleNex.Insert_AloanHistory(envAction);
                    Utilities.SetMessage(lblMessage, "Request has been forwarded successfully..", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                    lbl_sgApplicant.Text = CommonMethods.UserContext.EmployeeID;
                    lbl_date.Text = System.DateTime.Now.ToString();
                    scope.Complete();
                }
            }


            catch (Exception ex)
            {
                // Falls back to the raw exception text when GetExceptionMessage returns null.
                String msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Builds the history entry entirely from query parameters SNO, WF_Stages and CurrStageNo.
        /// There is no try/catch here, so a missing parameter throws from .ToString() and a
        /// non-numeric one from Convert.ToInt32.
        /// </summary>
        protected void SaveAction_Click(object sender, EventArgs e)
        {

            ActionSchema actionSchema = new ActionSchema();
            TelleNexAdvanceLoan telleNex = new TelleNexAdvanceLoan();

            actionSchema.Actor_ID = CommonMethods.UserContext.EmployeeID;
            actionSchema.ActorName = CommonMethods.UserContext.EmployeeName;
            actionSchema.ActionDate = System.DateTime.Now;
            actionSchema.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
            actionSchema.WF_Stages = Convert.ToInt32(Request.QueryString["WF_Stages"].ToString());
            actionSchema.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());
            String Action = "";
            // Action IDs 2 (reject) and 6 (close) go through UpdateALoanReject_Cancel. IDs 1, 3
            // and 5 go through UpdateAloan. ID 0 is the placeholder. For example, choosing 6 sets
            // Close to "Closed" and shows "Request has been Closed successfully..".
            if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 6)
            {
                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2)
                {
                    Action = "Rejected";
                    actionSchema.Reject = "Rejected";
                }
                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 6)
                {
                    Action = "Closed";
                    actionSchema.Close = "Closed";
                }
                using (TransactionScope scope = new TransactionScope())
                {

                    IEnvelope env = new Envelope();

                    env.SetMaster(actionSchema);
                    // The status update and the history insert receive the same envelope and share
                    // one transaction.
                    telleNex.UpdateALoanReject_Cancel(env);
                    telleNex.Insert_AloanHistory(env);
                    Utilities.SetMessage(lblMessage, "Request has been " + Action + " successfully..", TORSADEX.HR.HRIS.CORE.MessageType.Success);


                    // The actor's name and stamp fill the line-manager labels at stage 1, and the
                    // HR head label at stage 2. At other stages no signature label changes.
                    if (actionSchema.CURR_STG == 1)
                    {


                        lbl_LMName.Text = CommonMethods.UserContext.EmployeeName;
                        lbl_SGnDate.Text = CommonMethods.UserContext.EmployeeID + " " + DateTime.Now.ToString();
                    }
                    else if (actionSchema.CURR_STG == 2)
                    {

                        lbl_appHeadHR.Text = CommonMethods.UserContext.EmployeeID;
                    }
                    scope.Complete();
                }
            }
            else
            {
                // An ID outside 0, 1, 3 and 5 (for example 4) sets no flag and leaves Action
                // empty, but UpdateAloan still runs below.
                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                {
                    Action = "Accepted";
                    actionSchema.Accept = "Accepted";
                }
                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                {
                    Action = "put to Inquiry";
                    actionSchema.Inquiry = "Inquired";
                }
                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 5)
                {
                    Action = "Approved";
                    actionSchema.Approve = "Approved";
                }
                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 0)
                {
                    Utilities.SetMessage(lblMessage, "Kindly select an action", TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    return;
                }

                using (TransactionScope scope = new TransactionScope())
                {
                    IEnvelope env = new Envelope();
                    env.SetMaster(actionSchema);
                    telleNex.UpdateAloan(env);
                    telleNex.Insert_AloanHistory(env);
                    Utilities.SetMessage(lblMessage, "Request has been " + Action + " successfully..", TORSADEX.HR.HRIS.CORE.MessageType.Success);

                    scope.Complete();
                }
            }
        }
        #endregion
        /// <summary>
        /// For example, amount 12000 with period 12 gives 1000, shown as "1000". Amount 100 with
        /// period 3 gives 33.333..., shown as "33.33". Amount 0 gives 0, which "#.##" formats as an
        /// empty string. Non-numeric input or a zero period clears the box.
        /// </summary>
        protected void rcb_LoanPeriod_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            double txt, period;
            if (!double.TryParse(txt_AmountLoan.Text, out txt) || !double.TryParse(rcb_LoanPeriod.SelectedValue, out period) || period == 0)
            {
                txt_LoanInstPerMonth.Text = "";
                return;
            }
            double loanInst = txt / period;
            txt_LoanInstPerMonth.Text = loanInst.ToString("#.##");
        }
        #region "Helpers"
        /// <summary>
        /// Each check throws an exception whose message is the text shown to the user, so the first
        /// failing rule stops the save.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrWhiteSpace(txt_AmountLoan.Text))
                throw new Exception("Kindly Enter Amount of Loan");
            if (String.IsNullOrWhiteSpace(txt_LoanInstPerMonth.Text))
                throw new Exception("Kindly Enter monthly Installment amount");
            if (String.IsNullOrWhiteSpace(txt_rsforLoan.Text))
                throw new Exception("Kindly Enter reason for loan");
            // Index 0 is the placeholder, so a real choice must be above it.
            if (!(rcb_LoanPeriod.SelectedIndex > 0))
                throw new Exception("Kindly specify the Loan Period");
            if (!(rcb_WF.SelectedIndex > 0))
                throw new Exception("Kindly select Work Flow");
            if (String.IsNullOrWhiteSpace(txt_LoanInstPerMonth.Text))
                throw new Exception("Kindly mention monthly installment amount");
            // With BasicSalary 40000 the limit is 80000. With BasicSalary 300000 the fixed cap of
            // 500000 applies instead. A non-integer amount throws a FormatException here, which is
            // shown as the error.
            if ((Convert.ToInt32(txt_AmountLoan.Text) > BasicSalary * 2) || (Convert.ToInt32(txt_AmountLoan.Text) > 500000))
                throw new Exception("Loan amount can not exceed 2 Basic Salaries and 500,000");
            // BasicSalary / 2 is integer division. For example, 30001 gives 15000, so an
            // installment of 15000.5 is rejected.
            if (Convert.ToDouble(txt_LoanInstPerMonth.Text) > BasicSalary / 2)
                throw new Exception("Monthly installment amount can not exceed 50% of the basic salary");
        }

        /// <summary>
        /// SeqNo is used as a row index into the session table, not as a key. For example, SeqNo=2
        /// reads the third row. A missing session table or an out-of-range index throws, and the
        /// catch shows the message.
        /// </summary>
        private void PopulateFormDataSession()
        {
            try
            {
                DataTable adLoan = (DataTable)Session["ALData"];
                lblName.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_EMP_NAME"].ToString();
                lblEmpCode.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_EMP_CODE"].ToString();
                lblDesignation.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_DESIGNATION"].ToString();
                lblDepartment.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_EMP_DPT"].ToString();
                lblLocation.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_EMP_LOCATION"].ToString();
                lblDateJoin.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_DATE_JOIN"].ToString();
                lblDateConfirm.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_DATE_CONFIRM"].ToString();
                lblCurPFBlnc.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_CURR_PF_BAL"].ToString();
                lblTkHmSal.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_NET_SAL"].ToString();
                lblSalary.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_EMP_GROSS_SAL"].ToString();
                txt_AmountLoan.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_LOAN_AMOUNT"].ToString();
                // Setting SelectedValue selects an item only if one with that value exists.
                rcb_LoanPeriod.SelectedValue = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_LOAN_PERIOD"].ToString();
                txt_LoanInstPerMonth.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_LOAN_INSTAL"].ToString();
                txt_rsforLoan.Text = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["FLD_LOAN_REASON"].ToString();
                // The workflow items were bound by GetWorkFlow earlier in Page_Load, so the saved
                // WF_ID can be selected.
                rcb_WF.SelectedValue = adLoan.Rows[Convert.ToInt32(Request.QueryString["SeqNo"])]["WF_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                String msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Loads the employee by code and fills the labels and ViewState salary values. For
        /// example, gross 50000 and deductions 8000 give a take-home and NetSalary of 42000, and
        /// DBNull counts as 0. Any exception is discarded. The labels and properties after the
        /// failing step keep their defaults, so BasicSalary stays 0 and Validate rejects any loan.
        /// </summary>
        private void PopulateFormData()
        {
            try
            {

                lblName.Text = CommonMethods.UserContext.EmployeeName;
                lblEmpCode.Text = CommonMethods.UserContext.EmployeeCode;
                IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
                _dsEmp = (DataSet)employeeBL.GetAllEmpDataByCode(CommonMethods.UserContext.EmployeeCode).GetMaster();
                lblDesignation.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                lblDepartment.Text = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                lblLocation.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                // Goes through the value's string form, and ToShortDateString uses the server's
                // current culture. This label text is later saved unchanged as FLD_DATE_JOIN.
                lblDateJoin.Text = Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_JOINDATE"].ToString()).ToShortDateString();
                lblSalary.Text = _dsEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString();
                lblCurPFBlnc.Text = _dsEmp.Tables[0].Rows[0]["PF_Closing_Balance"].ToString();
                lblTkHmSal.Text = Convert.ToString(Convert.ToInt32(_dsEmp.Tables[0].Rows[0]["GROSS_SALARY"] == DBNull.Value ? 0 : _dsEmp.Tables[0].Rows[0]["GROSS_SALARY"]) - Convert.ToInt32(_dsEmp.Tables[0].Rows[0]["Deductions"] == DBNull.Value ? 0 : _dsEmp.Tables[0].Rows[0]["Deductions"]));
                NetSalary = Convert.ToInt32(_dsEmp.Tables[0].Rows[0]["GROSS_SALARY"] == DBNull.Value ? 0 : _dsEmp.Tables[0].Rows[0]["GROSS_SALARY"]) - Convert.ToInt32(_dsEmp.Tables[0].Rows[0]["Deductions"] == DBNull.Value ? 0 : _dsEmp.Tables[0].Rows[0]["Deductions"]);
                BasicSalary = Convert.ToInt32(_dsEmp.Tables[0].Rows[0]["Basic_Salary"] == DBNull.Value ? 0 : _dsEmp.Tables[0].Rows[0]["Basic_Salary"]);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The M and S query parameters are required; if either is missing, .ToString() throws
        /// before the menus are set.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Advance Loan";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString()));
        }

        /// <summary>
        /// Fills rcb_WF and keeps the rows in _dsWF for SaveChanges_Click. The placeholder with
        /// value "0" takes index 0, so item k matches data row k-1.
        /// </summary>
        private void GetWorkFlow()
        {
            IBLWF workFlowBL = WFBLFactory.GetWF();

            _dsWF = (DataSet)workFlowBL.GetByTitle().GetMaster();
            rcb_WF.DataSource = _dsWF;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();
            rcb_WF.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        #endregion        
    }
}
