/*
 * Runs a provident fund withdrawal request page in two modes, chosen on first load by whether the
 * query string carries a non-blank "redirect" value. In submit mode it fills the applicant's
 * details from the employee record and lists workflows. Save validates the form, fills an actor
 * list for stage 1 of the chosen workflow and shows a popup, and the popup's submit inserts the
 * request and its first history row in one transaction. In redirect mode it loads an existing
 * request by SNO, locks the input fields and lets the current actor pick a workflow action, which
 * updates the request and appends history. State that later postbacks need (_dsEmp, _dsWF,
 * _pressSubmitBtn) is kept in ViewState, so GetWorkFlow and PopulateFormData must have run on the
 * first request before SubmitActor can read them.
 */
namespace TORSADEX.HR.HRIS.UX.Ess
{
    #region Using Directives
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using CorrespondenceCore = TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
    using CorrespondenceBL = TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
    using ProfileCore = TORSADEX.HR.HRIS.PROFILE.CORE;
    using ProfileBL = TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
    using Common = TORSADEX.HR.HRIS.UX;
    using CORE = TORSADEX.HR.HRIS.CORE;
    using SetupCore = TORSADEX.HR.HRIS.SETUP.CORE;
    using SetupBL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using WorkFlowCore = TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using WorkFlowBL = TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using Essdata =TORSADEX.HR.HRIS.ESS.DATA;
    using AjaxControlToolkit;
    using System.Transactions;
    #endregion
    public partial class PFWithDrawFrm : System.Web.UI.Page
    {

        #region Properties
        /// <summary>
        /// Employee data set loaded by PopulateFormData on the first request, kept in ViewState so
        /// SubmitActor can still read the applicant's row 0 on the later popup postback.
        /// </summary>
        public DataSet _dsEmp
        {
            get
            {
                DataSet s= (DataSet)ViewState["_dsEmp"];
                if (s != null)
                {
                    return s;
                }
                else return null;
            }
            set
            {
                ViewState["_dsEmp"] = value;
            }
        }
        /// <summary>
        /// Returns 0 until a value has been stored; the getter unboxes with a direct int cast, so
        /// anything other than a boxed int in this ViewState slot throws InvalidCastException.
        /// </summary>
        public int BasicSalary
        {
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    int s = (int)ViewState["BasicSalary"];
                    return s;
                }
                else
                    return 0;

            }
            set
            {
                ViewState["BasicSalary"] = value;
            }
        }
        /// <summary>
        /// Workflow list bound to rcb_WF by GetWorkFlow; SubmitActor reads WF_NOOFSTAGES from it by
        /// combo index, so the row order must match the combo items after the placeholder.
        /// </summary>
        public DataSet _dsWF
        {
            get
            {
                DataSet s = (DataSet)ViewState["_dsWF"];
                if (s != null)
                {
                    return s;
                }
                else return null;
            }
            set
            {
                ViewState["_dsWF"] = value;
            }
        }
        /// <summary>
        /// Reads 0 when nothing has been stored yet; like BasicSalary it expects a boxed int in
        /// ViewState.
        /// </summary>
        public int CurrentStage
        {
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    int s = (int)ViewState["CurrentStage"];
                    return s;
                }
                else
                    return 0;

            }
            set
            {
                ViewState["CurrentStage"] = value;
            }
        }
        /// <summary>
        /// Reads 0 when unset; the getter casts directly to double, so a stored int or decimal
        /// would throw InvalidCastException.
        /// </summary>
        public double NetSalary
        {
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    double s = (double)ViewState["NetSalary"];
                    return s;
                }
                else
                    return 0;

            }
            set
            {
                ViewState["NetSalary"] = value;
            }
        }
        /// <summary>
        /// Yields an empty string both when the ViewState entry is missing and when it holds null,
        /// so callers never get null.
        /// </summary>
        public string Creator_Emp_ID
        {
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {
                    string s = (string)ViewState["Creator_Emp_ID"];
                    if (s != null)
                    {
                        return s;
                    }
                    else return "";
                }
                else
                    return "";

            }
            set
            {
                ViewState["Creator_Emp_ID"] = value;
            }
        }
        /// <summary>
        /// Same empty-string default as Creator_Emp_ID.
        /// </summary>
        public string Emp_ID
        {
            get
            {
                if (ViewState["Emp_ID"] != null)
                {
                    string s = (string)ViewState["Emp_ID"];
                    if (s != null)
                    {
                        return s;
                    }
                    else return "";
                }
                else
                    return "";

            }
            set
            {
                ViewState["Emp_ID"] = value;
            }
        }
        #endregion
        /// <summary>
        /// True when the "redirect" query value is present and not blank; Page_Load uses this to
        /// pick between acting on an existing request and filling in a new one.
        /// </summary>
        private bool CheckRedirect()
        {
            string redirectvalue = "";
            redirectvalue = Request.QueryString["redirect"];

            if (String.IsNullOrWhiteSpace(redirectvalue)) return false;
            else return true;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip all loading; control values survive through ViewState, and the data
            // sets are read back from the ViewState-backed properties.
            if (IsPostBack) return;
            else
            {
                OnLoad();

                // Must run before PopulateFormDataSession, because that method sets
                // rcb_WF.SelectedValue from the stored WF_ID and needs the items to already be
                // bound.
                GetWorkFlow();
                if (CheckRedirect()) // Edit/Approve/Process Request
                {

                    // Redirect mode: every input that describes the request is locked, so the
                    // actor can only choose an action from ddl_wfActions and save it.
                    btn_Save.Visible = false;
                    this.rcb_WF.Enabled = false;
                    txt_pwa.Enabled = false;
                    aEvi.Visible = false;
                    rb_perm.Enabled = false;
                    rb_temp.Enabled = false;
                    rcb_LoanPeriod.Enabled = false;
                    txt_rfw.Enabled = false;

                    PopulateFormDataSession();
                    BindActions();
                }
                else // View & Submit
                {
                    // Submit mode: the action controls and the approval radios and reason are
                    // hidden or disabled, since they only apply to an existing request.
                    btn_saveAction.Visible = false;
                    ddl_wfActions.Visible = false;
                    lbl_action.Visible = false;
                    Ra1.Enabled = false;
                    Ra2.Enabled = false;
                    Raapp.Enabled = false;
                    Ranapp.Enabled = false;
                    txt_app_reason.Enabled = false;
                    // The installment month list only matters for a temporary withdrawal, so it
                    // starts disabled when the permanent option is already checked.
                    if (rb_perm.Checked)
                        rcb_LoanPeriod.Enabled = false;
                    PopulateFormData();
                }
            // Runs in both modes; lblSeqNo holds whatever GetMaxColumnValue returns for
            // FLD_SEQUENCENO, and SubmitActor and LinkButton4_Click later reuse it as the new
            // request's sequence number. For example, a value of 57 makes the temporary id
            // "PFTempID-057".
            lblSeqNo.Text = CommonMethods.GetMaxColumnValue("PF_WITHDRAWL_FORM", "FLD_SEQUENCENO");
            lblTmp_Id.Text =  "PFTempID-0"+ lblSeqNo.Text;
            }
        }

        /// <summary>
        /// Fills the action combo for an existing request. When WSG_ACTORS is "0" the actions come
        /// from the request's SNO and current stage number; otherwise they come from the SNO and
        /// the logged-in employee. Both paths add a "Please Select" item with value "0" at the top,
        /// and SaveAction_Click rejects that value with "Kindly Select Action".
        /// </summary>
        private void BindActions()
        {
            DataTable dt = new DataTable();
            Essdata.TelleNexAdvanceLoan objLoan = new Essdata.TelleNexAdvanceLoan();
            if (Request.QueryString["WSG_ACTORS"] == "0")
            {

                dt = objLoan.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]), Convert.ToInt32(Request.QueryString["CurrStageNo"]), "PF_WITHDRAWL_FORM");
                this.ddl_wfActions.DataSource = dt;
                this.ddl_wfActions.DataTextField = "WAC_TITLE";
                this.ddl_wfActions.DataValueField = "WAC_ID";
                this.ddl_wfActions.DataBind();
                this.ddl_wfActions.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            }
            else
            {
                dt = objLoan.GetSpecificActonsNew(Convert.ToInt32(Request.QueryString["SNO"]), "PF_WITHDRAWL_FORM", Common.CommonMethods.UserContext.EmployeeID);
                this.ddl_wfActions.DataSource = dt;
                this.ddl_wfActions.DataTextField = "WAC_TITLE";
                this.ddl_wfActions.DataValueField = "WAC_ID";
                this.ddl_wfActions.DataBind();
                this.ddl_wfActions.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            }
        }

        /// <summary>
        /// Populate data of an existing request
        /// </summary>
        private void PopulateFormDataSession()
        {
            try
            {
                int nature = 0;

                Essdata.TelleNexAdvanceLoan objLoan = new Essdata.TelleNexAdvanceLoan();
                // Loads the stored request row for the SNO in the query string; the fields below
                // are copied from it into the locked controls.
                DataRow dr = objLoan.GetAllDataBySeqNo(Convert.ToInt32(Request.QueryString["SNO"]), "PF_WITHDRAWL_FORM");
                DataTable dt = (DataTable)Session["PF_WITHDRAWL_FORM"];

                // A nature of 1 means permanent, matching what SubmitActor writes; any other value
                // is shown as temporary with the month list enabled.
                nature = Convert.ToInt16(dr["FLD_WD_NATURE"]);

                this.lblName.Text = dr["FLD_EMP_NAME"].ToString();
                this.lblempno.Text = dr["FLD_EMP_CODE"].ToString();
                this.lbldes.Text = dr["FLD_DESIGNATION"].ToString();
                this.lbldep.Text = dr["FLD_EMP_DPT"].ToString();
                this.lblcpb.Text = dr["FLD_CURR_PF_BAL"].ToString();
                this.lbldoj.Text = dr["FLD_DATE_JOIN"].ToString();
                this.txt_pwa.Text = dr["FLD_PF_WD_AMOUNT"].ToString();
                rcb_LoanPeriod.SelectedValue = dr["FLD_INST_MONTH"].ToString();
                if (nature == 1)
                {
                    rb_perm.Checked = true;
                    rcb_LoanPeriod.Enabled = false;
                }
                else
                {
                    rb_temp.Checked = true;
                    rcb_LoanPeriod.Enabled = true;
                }
                this.txt_rfw.Text = dr["FLD_WD_REASON"].ToString();
                // Works only because GetWorkFlow has already bound rcb_WF; the stored approval
                // reason is shown in txt_app_reason.
                rcb_WF.SelectedValue = dr["WF_ID"].ToString();
                txt_app_reason.Text = dr["WF_APP_REASON"].ToString();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Sets the master page title, shows the content column and draws the menus from the M and
        /// S query values. Both must be present and numeric: a missing one makes ToString throw
        /// NullReferenceException, and a non-numeric one makes Int32.Parse throw FormatException.
        /// Page_Load does not catch either.
        /// </summary>
        private void OnLoad()
        {
            //Page title
            HtmlGenericControl PgTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            PgTitle.InnerText = "ProvidentFund WithDrawal Form";
            //Page columns
            HtmlGenericControl secondColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            secondColumn.Visible = true;
            //Display Top Menu
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"].ToString()), Int32.Parse(Request.QueryString["S"].ToString()),
                23);
            //Display Page Group Menu            
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"].ToString()));
        }
        /// <summary>
        /// First step of submitting a new request. validate throws on the first missing field and
        /// the catch below shows that message. Otherwise the actor list for stage 1 of the chosen
        /// workflow is filled and the actor popup is shown; the request row itself is only written
        /// once the popup's submit button calls SubmitActor.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {

                validate();
                // Stage 1 because a new request always enters its workflow at stage 1, matching
                // the FLD_CURRENT_STAGE that SubmitActor stores.
                CheckWorkFlowForActorModifiable(1, "PF_WITHDRAWL_FORM", rcb_WF.SelectedValue.ToString());
                ModalPopupActor.Show();

                int flag = 0, nature = 0;
                if (rb_perm.Checked)
                    nature = 1;
                using (TransactionScope ts = new TransactionScope())
                {
                    ts.Complete();
                    flag = 1;

                }
                if (flag == 1)
                {
                    this.Image2.Visible = true;
                    this.Image1.Visible = false;
                    CORE.Utilities.SetMessage(this.lblMessage3, "Request Sent Successfully.", CORE.MessageType.Success);

                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may map the raw message to a display text; when it returns
                // null the raw message is shown, which is how validate's "Kindly ..." texts reach
                // lblMessage.
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                string message =CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(this.lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(this.lblMessage, ex.Message, CORE.MessageType.Error);

            }
        }
        /// <summary>
        /// Choosing permanent clears any earlier error. It also disables the month list and resets
        /// it to the first item, so a month count picked while the request was temporary is not
        /// carried into a permanent request.
        /// </summary>
        protected void rbPerm_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rb_perm.Checked)
                {
                    this.lblMessage.Text = "";
                    this.imgerror.Visible = false;
                    this.imgsuccess.Visible = false;
                    this.rcb_LoanPeriod.Enabled = false;
                    rcb_LoanPeriod.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                string message = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(this.lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(this.lblMessage, ex.Message, CORE.MessageType.Error);
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }

        }
        /// <summary>
        /// Choosing temporary re-enables the month list, and validate then requires an item past
        /// index 0 in it.
        /// </summary>
        protected void rbTemp_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rb_temp.Checked)
                {
                    this.lblMessage.Text = "";
                    this.imgerror.Visible = false;
                    this.imgsuccess.Visible = false;
                    this.rcb_LoanPeriod.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                string message = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(this.lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(this.lblMessage, ex.Message, CORE.MessageType.Error);
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Throws on the first rule that fails, so the user sees one message at a time, in this
        /// order: amount, reason, workflow, then months (temporary only). The text fields are
        /// checked for presence only.
        /// </summary>
        private void validate()
        {
            if (String.IsNullOrWhiteSpace(this.txt_pwa.Text))
            {
                throw new Exception("Kindly Enter Withdrawal Amount");
            }
            if (String.IsNullOrWhiteSpace(this.txt_rfw.Text))
            {
                throw new Exception("Kindly Enter Reason for Withdrawal");
            }
            // Index 0 is the "Please Select" placeholder that GetWorkFlow inserts, so any real
            // workflow has an index of at least 1.
            if (!(this.rcb_WF.SelectedIndex > 0))
            {
                throw new Exception("Kindly Select Workflow");
            }
            if ((this.rb_temp.Checked))
            {
                if (!(this.rcb_LoanPeriod.SelectedIndex > 0))
                {
                    throw new Exception("Kindly Select Installment Months");
                }
            }
        }
        /// <summary>
        /// Records the current actor's decision on an existing request. SNO, WF_Stages and
        /// CurrStageNo must be in the query string; a missing one makes ToString throw, and the
        /// catch shows the error. Action 2 rejects and 6 closes, both through UpdateReject_Cancel.
        /// Actions 1, 3 and 4 accept, put to inquiry and approve, all through UpdateForm. Every
        /// other value, including the placeholder 0, throws "Kindly Select Action" before anything
        /// is written.
        /// </summary>
        protected void SaveAction_Click(object sender, EventArgs e)
        {
            try
            {
                SetupCore.SchemaClasses.ActionSchema objActionSchema = new SetupCore.SchemaClasses.ActionSchema();
                Essdata.TelleNexAdvanceLoan objBankLoan = new Essdata.TelleNexAdvanceLoan();

                objActionSchema.Actor_ID = Common.CommonMethods.UserContext.EmployeeID;
                objActionSchema.ActorName = Common.CommonMethods.UserContext.EmployeeName;
                objActionSchema.ActionDate = System.DateTime.Now;

                objActionSchema.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                objActionSchema.WF_Stages = Convert.ToInt32(Request.QueryString["WF_Stages"].ToString());
                objActionSchema.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());
                string message = "";
                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 6)
                {
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2)
                    {
                        message = "Rejected";
                        objActionSchema.Reject = "Rejected";
                    }
                    else
                    {
                        message = "Closed";
                        objActionSchema.Close = "Closed";
                    }
                    // The status update and the history insert share one scope; if either throws,
                    // Complete is never reached and disposing the scope rolls back the work
                    // enlisted in it.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        CORE.IEnvelope objEnvelope = new CORE.Envelope();
                        objEnvelope.SetMaster(objActionSchema);
                        objBankLoan.UpdateReject_Cancel(objEnvelope, "PF_WITHDRAWL_FORM");
                        objBankLoan.Insert_History(objEnvelope, "PF_WITHDRAWL_History");
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Request has been " + message + " successfully..", CORE.MessageType.Success);
                        ts.Complete();
                    }
                }
                else
                {
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                    {
                        message = "Accepted";
                        objActionSchema.Accept = "Accepted";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                    {
                        message = "put to Inquiry";
                        objActionSchema.Inquiry = "Inquired";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                    {
                        message = "Approved";
                        objActionSchema.Approve = "Approved";
                    }
                    else
                    {
                        throw new Exception("Kindly Select Action");
                    }
                    // Same all-or-nothing pairing as the reject/close branch, except the form row
                    // is updated through UpdateForm.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        CORE.IEnvelope objEnvelope = new CORE.Envelope();
                        objEnvelope.SetMaster(objActionSchema);

                        objBankLoan.UpdateForm(objEnvelope, "PF_WITHDRAWL_FORM");
                        objBankLoan.Insert_History(objEnvelope, "PF_WITHDRAWL_History");
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Request has been " + message + " successfully..", CORE.MessageType.Success);
                        ts.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                string message = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(this.lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(this.lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Fills the applicant panel for a new request from the user context and from the employee
        /// record looked up by employee code. The record is stored in _dsEmp for SubmitActor. Only
        /// row 0 is read, so a code with no rows throws and the catch shows the error.
        /// </summary>
        private void PopulateFormData()
        {
            try
            {
                lblName.Text = Common.CommonMethods.UserContext.EmployeeName;
                lblempno.Text = Common.CommonMethods.UserContext.EmployeeCode;
                SetupCore.IBLEmployee objEmployee = SetupBL.
                    SetupBLFactory.GetEmployee();
                _dsEmp = (DataSet)objEmployee.GetAllEmpDataByCode(Common.CommonMethods.UserContext.EmployeeCode).GetMaster();
                lbldes.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                lbldep.Text = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                lblcpb.Text = _dsEmp.Tables[0].Rows[0]["PF_Closing_Balance"].ToString();
                // The join date and birth date go through ToString and back to DateTime, so they
                // are parsed with the current culture and shown in its short date format.
                lbldoj.Text = Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_JOINDATE"].ToString()).ToShortDateString();
                // The label text is rendered as HTML, so "&nbsp" shows as a space; the date is
                // formatted day/month/year with zero padding.
                lbldat.Text = "Date:&nbsp" + Convert.ToString(DateTime.Today.ToString("dd/MM/yyyy"));
                lblempfathername.Text = _dsEmp.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                lblempcnic.Text = _dsEmp.Tables[0].Rows[0]["EMP_NIC"].ToString();
                lblemplocation.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                lblempgrosssalary.Text = _dsEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString();
                lblempdob.Text = Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_DOB"].ToString()).ToShortDateString();
            }
            catch (Exception ex)
            {
                string message = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(this.lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(this.lblMessage, ex.Message, CORE.MessageType.Error);
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }

        }
        /// <summary>
        /// Binds the workflows returned for entity "10" to rcb_WF and stores them in _dsWF. Because
        /// the placeholder is inserted at index 0, combo index i always matches _dsWF row i - 1;
        /// for example, the third item (index 2) is row 1.
        /// </summary>
        private void GetWorkFlow()
        {
            WorkFlowCore.IBLWF objIBLWorkFlow = WorkFlowBL.WFBLFactory.GetWF();
            _dsWF = (DataSet)objIBLWorkFlow.GetWFByEntityID("10").GetMaster();
            this.rcb_WF.DataSource = this._dsWF;
            this.rcb_WF.DataTextField = "WF_TITLE";
            this.rcb_WF.DataValueField = "WF_ID";
            this.rcb_WF.DataBind();
            rcb_WF.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Fills the actor list for the given stage of the selected workflow, based on the stage's
        /// WSG_ACTORS value. "0" lists the current employee's immediate boss, and "1" lists the
        /// specific employee tied to the stage's WSG_ID. Any other value, or an empty lookup,
        /// leaves the list as it was.
        /// </summary>
        private void CheckWorkFlowForActorModifiable(int _currStage, string _tableName, string _WfID)
        {
            DataSet _ds = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_WfID, _currStage);
            if (_ds != null && _ds.Tables != null && _ds.Tables[0].Rows[0] != null
                && _ds.Tables[0].Rows != null)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    WorkFlowCore.IBLCreateTemplateRequest objIBLCreateTemplateRequest =
                        WorkFlowBL.WFBLFactory.GetCreateTemplateRequest();
                    ImplementTemplate objImplementTemplate = new ImplementTemplate();
                    switch (_ds.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                    {
                        case "0":
                            DataSet _ds1 = new DataSet();
                            _ds1 = CommonMethods.GetImmediateBossByEmpID(Common.CommonMethods.UserContext.EmployeeID);
                            if (_ds1.Tables[0].Rows.Count > 0)
                            {
                                this.BindActorListBox(_ds1);
                            }
                            break;
                        case "1":
                            DataSet _ds2 = CommonMethods.GetSpecificEmployee(_ds.Tables[0].Rows[0]["WSG_ID"].ToString());
                            if (_ds2.Tables[0].Rows.Count > 0)
                            {
                                this.BindActorListBox(_ds2);
                            }
                            break;

                    }
                }
            }
        }
        /// <summary>
        /// The table must have EMPFULLNAME and EMP_ID columns; the first is shown and the second
        /// becomes each item's value.
        /// </summary>
        private void BindActorListBox(DataSet _ds)
        {
            lstActorModifiy.DataSource = _ds.Tables[0];
            lstActorModifiy.DataTextField = "EMPFULLNAME";
            lstActorModifiy.DataValueField = "EMP_ID";
            lstActorModifiy.DataBind();
        }

        /// <summary>
        /// Popup submit. It sets _pressSubmitBtn to 1 so that btnOk_Click later skips its
        /// default-workflow call, then clears the popup message. Any exception from SubmitActor,
        /// including "Please Select Employee.", is shown in the popup's lblMessage2 rather than on
        /// the main form.
        /// </summary>
        protected void btnSubmitActor_Click(object sender, EventArgs e)
        {
            try
            {
                _pressSubmitBtn = 1;
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                CORE.Utilities.SetMessage(this.lblMessage2, "", CORE.MessageType.Success);

                SubmitActor();
            }
            catch (Exception ex)
            {
                imgerror2.Visible = true;
                imgsuccess2.Visible = false;
                CORE.Utilities.SetMessage(lblMessage2, ex.Message, CORE.MessageType.Error);
            }
            ControlActionAndCancelButton();
        }


        /// <summary>
        /// Builds the request and its first history entry from the form, the user context and the
        /// ViewState data sets, then inserts both in one transaction. It needs at least one
        /// selected actor, _dsEmp filled by PopulateFormData and _dsWF filled by GetWorkFlow.
        /// </summary>
        private void SubmitActor()
        {

            int flag = 0, flag2 = 0, nature = 0;

            SetupCore.SchemaClasses.AdvanceLoanSchema objLoanSchema = new SetupCore.SchemaClasses.AdvanceLoanSchema();
            SetupCore.SchemaClasses.ActionSchema objActionSchema = new SetupCore.SchemaClasses.ActionSchema();
            Essdata.TelleNexAdvanceLoan objBankLoan = new Essdata.TelleNexAdvanceLoan();
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            CORE.IEnvelope objEnvelope_Action = new CORE.Envelope();
            // Each selected item refills the same two schema objects from the form; flag2 counts
            // the selections, and zero selections throws before anything is written.
            foreach (ListItem li in lstActorModifiy.Items)
            {

                if (li.Selected)
                {
                    if (rb_perm.Checked)
                        nature = 1;

                    objLoanSchema.WF_ID = rcb_WF.SelectedValue;
                    objLoanSchema.TMP_ID = Guid.NewGuid().ToString();
                    objLoanSchema.FLD_SEQUENCENO = Convert.ToInt32(CommonMethods.GetMaxColumnValue("PF_WITHDRAWL_FORM", "FLD_SEQUENCENO"));
                    // The stored TMP_ID and sequence number end up being the label values set in
                    // Page_Load, so they match the ids that LinkButton4_Click passed to the
                    // evidence-attach window.
                    objLoanSchema.TMP_ID = this.lblTmp_Id.Text;
                    objLoanSchema.FLD_SEQUENCENO = Convert.ToInt32(this.lblSeqNo.Text);
                    objLoanSchema.FLD_REQ_CANCEL = 0;
                    objLoanSchema.FLD_CURRENT_STAGE = 1;
                    objLoanSchema.FLD_COMPLETED = 0;
                    objLoanSchema.FLD_EMP_NAME = Common.CommonMethods.UserContext.EmployeeName;
                    // Comes from ViewState; if PopulateFormData failed on the first load, _dsEmp
                    // is null and this throws, which btnSubmitActor_Click shows in the popup.
                    objLoanSchema.FLD_DESIGNATION = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                    objLoanSchema.FLD_EMP_ID = _dsEmp.Tables[0].Rows[0]["EMP_ID"].ToString();
                    objLoanSchema.FLD_EMP_CODE = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    objLoanSchema.FLD_EMP_DPT = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                    objLoanSchema.FLD_DATE_SUBMIT = DateTime.Now;
                    objLoanSchema.FLD_DATE_JOIN = lbldoj.Text;
                    objLoanSchema.FLD_INST_MONTH = rcb_LoanPeriod.SelectedValue;

                    // The balance label is parsed with the current culture, so an empty or
                    // non-numeric label throws FormatException.
                    objLoanSchema.FLD_CURR_PF_BAL = Convert.ToDouble(lblcpb.Text);
                    objLoanSchema.FLD_WD_REASON = txt_rfw.Text;
                    objLoanSchema.FLD_PF_WD_AMOUNT = txt_pwa.Text;
                    objLoanSchema.Sig_Applicant = CommonMethods.UserContext.UserID;
                    // Stored as "1" for permanent and "0" for temporary, which is the value
                    // PopulateFormDataSession compares against 1.
                    objLoanSchema.FLD_WD_NATURE = Convert.ToString(nature);
                    objLoanSchema.FLD_APP_REASON = txt_app_reason.Text;
                    objEnvelope.SetMaster(objLoanSchema);

                    objActionSchema.ActorName = Common.CommonMethods.UserContext.EmployeeName;
                    objActionSchema.Actor_ID = Common.CommonMethods.UserContext.EmployeeID;
                    objActionSchema.ActionDate = System.DateTime.Now;
                    objActionSchema.Submit = "Submitted";
                    objActionSchema.SeqNo = objLoanSchema.FLD_SEQUENCENO;
                    // SelectedIndex - 1 skips the placeholder; for example, the first real
                    // workflow has index 1 and reads _dsWF row 0. validate has already ensured the
                    // index is at least 1.
                    objActionSchema.WF_Stages = Convert.ToInt32(_dsWF.Tables[0].Rows[rcb_WF.SelectedIndex - 1]["WF_NOOFSTAGES"]);
                    objActionSchema.CURR_STG = objLoanSchema.FLD_CURRENT_STAGE;
                   objEnvelope_Action.SetMaster(objActionSchema);
                    flag2++;
                }
            }
            if (flag2 == 0)
                throw new Exception("Please Select Employee.");
            // The request insert and the history insert commit together; if the history insert
            // throws, Complete is skipped and the request insert enlisted in the scope is rolled
            // back.
            using (TransactionScope ts = new TransactionScope())
            {
                objBankLoan.Insert_PFWithdrawl(objEnvelope);
                objBankLoan.Insert_History(objEnvelope_Action, "PF_WITHDRAWL_History");
                ts.Complete();
                flag = 1;
            }

            // After a successful insert both submit buttons are disabled, so the same sequence
            // number cannot be sent twice from this page instance.
            if (flag == 1)
            {
                this.imgsuccess2.Visible = true;
                this.imgerror2.Visible = false;
                CORE.Utilities.SetMessage(this.lblMessage2, "Request Sent Successfully.", CORE.MessageType.Success);
                this.btnSubmitActor.Enabled = false;
                this.btn_Save.Enabled = false;
            }
        }
        /// <summary>
        /// Closes the actor popup. _pressSubmitBtn is still 0 when the user closes without pressing
        /// submit, which sends control to SubmitDefaultWorrkFlowOnCrossButton. Errors here go to
        /// the main form's lblMessage, not the popup label.
        /// </summary>
        protected void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.imgsuccess2.Visible = false;
                this.imgerror2.Visible = false;
                CORE.Utilities.SetMessage(this.lblMessage2, "", CORE.MessageType.Success);
                if (_pressSubmitBtn == 0)
                {
                    SubmitDefaultWorrkFlowOnCrossButton();
                }
                CORE.GlobalVariableClass.LstActorModify.Clear();
                ModalPopupActor.Hide();
                ControlActionAndCancelButton();

            }
            catch (Exception ex)
            {
                this.imgerror.Visible = true;
                imgsuccess.Visible = false;
                CORE.Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);

            }
        }
        private void SubmitDefaultWorrkFlowOnCrossButton()
        {
        }
        private void ControlActionAndCancelButton()
        {

        }
        /// <summary>
        /// Opens the evidence-attach window for the current draft, which requires a workflow to be
        /// chosen first. The registered startup script calls OpenSingleChangeWindow with TmpId,
        /// SeqNo, WFId and EmpId in the query string; for example, with temporary id
        /// "PFTempID-057", sequence number 57 and workflow 3, the URL starts
        /// "TemplateAttachReferenceEvidence.aspx?TmpId=PFTempID-057&amp;SeqNo=57&amp;WFId=3".
        /// </summary>
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            try
            {

                if (!(rcb_WF.SelectedIndex > 0))
                {
                    throw new Exception("Kindly Select Workflow");
                }
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "OpenWindow", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + this.lblTmp_Id.Text
                     + "&SeqNo=" + this.lblSeqNo.Text + "&WFId=" + rcb_WF.SelectedValue.ToString() + "&EmpId=" + Common.CommonMethods.UserContext.EmployeeID + "&Mode=Attach');", true);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string message = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    CORE.Utilities.SetMessage(this.lblMessage, message, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(this.lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        #region Member Variable
        /// <summary>
        /// ViewState-backed flag that reads 0 until btnSubmitActor_Click sets it to 1, so it
        /// survives the postbacks between the popup's submit and OK buttons.
        /// </summary>
        private int _pressSubmitBtn
        {
            get { return ViewState["_pressSubmitBtn"] == null ? 0 : (int)ViewState["_pressSubmitBtn"]; }
            set { ViewState["_pressSubmitBtn"] = value; }
        }
        #endregion
    }
}
