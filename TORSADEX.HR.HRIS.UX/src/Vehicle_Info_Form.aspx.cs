/*
 * Runs a page for a vehicle request that either starts a new workflow submission or lets an actor
 * act on an existing one. The mode depends on whether the query string carries "redirect". On the
 * first load the page binds the workflow list and fills the header from the current user or from
 * the stored request. It then copies request keys from the query string into labels and uses those
 * labels and the selected workflow to load the vehicle data grid, the maintenance grid and their
 * totals. Submitting writes the request row and a "Submitted" history row in one transaction.
 * Acting on a request either ends it at once, or before the last stage opens an actor popup whose
 * submit writes the stage update and history, while the employee and workflow data sets and a
 * popup flag survive postbacks in view state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Transactions;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class Vehicle_Info_Form : BaseClass
    {
        /// <summary>
        /// Employee data set kept in view state so it survives postbacks. PopulateFormData or
        /// PopulateFormDataSession fills it on the first load, and SaveChanges_Click later reads
        /// designation, ID, code and department from its first row. The getter returns null until
        /// it is set.
        /// </summary>
        public DataSet _dsEmp
        {
            get
            {
                if (ViewState["_dsEmp"] != null)
                {
                    DataSet _return = (DataSet)ViewState["_dsEmp"];
                    if (_return == null)
                        return null;
                    else
                        return _return;
                }
                else
                    return null;
            }
            set
            {
                ViewState["_dsEmp"] = value;
            }
        }

        /// <summary>
        /// Integer kept in view state. The getter unboxes the stored object as int, so only an int
        /// may be assigned, and it yields 0 when nothing is stored.
        /// </summary>
        public int BasicSalary
        {
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    int _return = (int)ViewState["BasicSalary"];
                    return _return;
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
        /// Workflow list loaded by GetWorkFlow and kept in view state. Row i matches rcb_WF item
        /// i+1, because the "Please Select" item is inserted at index 0 after binding.
        /// </summary>
        public DataSet _dsWF
        {
            get
            {
                if (ViewState["_dsWF"] != null)
                {
                    DataSet _return = (DataSet)ViewState["_dsWF"];
                    if (_return == null)
                        return null;
                    else
                        return _return;
                }
                else
                    return null;
            }
            set
            {
                ViewState["_dsWF"] = value;
            }
        }

        /// <summary>
        /// Integer kept in view state, unboxed as int on read, and 0 when absent.
        /// </summary>
        public int CurrentStage
        {
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    int _return = (int)ViewState["CurrentStage"];
                    return _return;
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
        /// Kept in view state and unboxed as double on read, so a stored int or decimal would make
        /// the cast throw. The getter returns 0 when nothing is stored.
        /// </summary>
        public double NetSalary
        {
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    double _return = (double)ViewState["NetSalary"];
                    return _return;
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
        /// String kept in view state. The getter returns an empty string when no value is stored.
        /// </summary>
        public string Creator_Emp_ID
        {
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {
                    string _return = (string)ViewState["Creator_Emp_ID"];
                    if (_return == null)
                        return "";
                    else
                        return _return;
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
        /// String kept in view state. The getter returns an empty string when no value is stored.
        /// </summary>
        public string Emp_ID
        {
            get
            {
                if (ViewState["Emp_ID"] != null)
                {
                    string _return = (string)ViewState["Emp_ID"];
                    if (_return == null)
                        return "";
                    else
                        return _return;
                }
                else
                    return "";
            }
            set
            {
                ViewState["Emp_ID"] = value;
            }
        }

        /// <summary>
        /// Returns true when the "redirect" query value has any non-blank text. A missing, empty or
        /// whitespace-only value counts as absent, and that choice selects action mode or
        /// new-submission mode in Page_Load.
        /// </summary>
        private bool CheckRedirect()
        {
            string _isRedirect = "";
            _isRedirect = Request.QueryString["redirect"];
            if (string.IsNullOrWhiteSpace(_isRedirect))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup below runs only on the first request. Postbacks rely on view state for
            // control values and for the properties above.
            if (IsPostBack)
                return;
            // GetWorkFlow must run first. PopulateFormDataSession selects the stored workflow in
            // rcb_WF, and the searches below filter by rcb_WF.SelectedValue; both need the combo's
            // items already bound.
            GetWorkFlow();
            lbl_CompanyName.Text = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());

            // In action mode the request already exists, so saving a new one is hidden, the
            // workflow is fixed, and the actions allowed for this stage are offered. Otherwise the
            // action controls are hidden and the form is filled for the logged-in user.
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
                lbl_action.Visible = false;
                PopulateFormData();
            }
            if (!string.IsNullOrEmpty(Request.QueryString["Grid"]))
            {
                // When opened from the outbox, the page is read-only: save and action controls
                // stay visible but are disabled.
                if (Request.QueryString["Grid"].ToString() == "Outbox")
                {
                    btn_Save.Enabled = false;
                    btn_saveAction.Enabled = false;
                    ddl_wfActions.Enabled = false;
                }
            }

            // This block runs when the page is opened with a table name, template ID and sequence
            // number. The other keys read here (WFId, VNO, EMPID, CurrStageNo) must also be
            // present, since ToString on a missing value throws. The labels filled here are the
            // criteria for the searches below and for the evidence links.
            if (!string.IsNullOrEmpty(Request.QueryString["TableName"])
               && !string.IsNullOrEmpty(Request.QueryString["TMPID"])
               && !string.IsNullOrEmpty(Request.QueryString["SNO"]))
            {
                // Resetting to 0 makes btnOk_Click call SubmitDefaultWorrkFlowOnCrossButton,
                // unless btnSubmitActor_Click sets the flag to 1 first.
                _pressSubmitBtn = 0;
                lblWF_Id.Text = Request.QueryString["WFId"].ToString();
                lblTmpTableName.Text = Request.QueryString["TableName"].ToString();
                lblTmp_Id.Text = Request.QueryString["TMPID"].ToString();
                lblVehicleNo.Text = Request.QueryString["VNO"].ToString();
                lblEmpID.Text = Request.QueryString["EMPID"].ToString();
                lblSeqNo.Text = Request.QueryString["SNO"].ToString();
                lblCurrStage_No.Text = Request.QueryString["CurrStageNo"].ToString();
                lblHisTableName.Text = "VEHICLE_FORM_History";
                // Must come after lblHisTableName, lblTmp_Id and lblSeqNo are filled, because the
                // lookup reads them.
                AllowEveidenceAttachedForAllTemplate();
            }
            // The totals start at zero, then the sums fetched below overwrite the vehicle data and
            // maintenance totals. A and B are copied from those labels only after both sums are
            // loaded, so the order of these calls matters.
            lblTotalVD.Text = "0";
            lblTotalVM.Text = "0";
            lblTotal_A.Text = "0";
            lblTotal_B.Text = "0";
            lblGrand_Total.Text = "0";
            VehicleChicksSeach();
            VehicleDataSeach();
            VehicleMaintainanceSeach();
            GetSumTotalVD();
            GetSumTotalVM();
            lblTotal_A.Text = lblTotalVD.Text;
            lblTotal_B.Text = lblTotalVM.Text;
            // The grand total is the decimal sum of the two section totals, parsed with the
            // current culture. For example, A "150.5" and B "49.5" give "200.0". Non-numeric text
            // in either label throws here, outside any catch.
            lblGrand_Total.Text = Convert.ToString((Convert.ToDecimal(lblTotal_A.Text) + Convert.ToDecimal(lblTotal_B.Text)));
        }

        /// <summary>
        /// Looks up the company by ID and returns CPY_NAME from the first row. It assumes at least
        /// one row comes back; otherwise the row index throws.
        /// </summary>
        private string GetCurrentCompanyByCompanyID(int compID)
        {
            IBLCompany _Cpy = SetupBLFactory.GetCompany();
            DataSet _dsCompany = (DataSet)_Cpy.GetCompanyNamebyCompanyId(compID).GetMaster();
            return (string)_dsCompany.Tables[0].Rows[0]["CPY_NAME"];
        }

        /// <summary>
        /// Fills the action combo for the current stage. GetWSG_ActorsbyWFID decides the source:
        /// "0" gives the stage's immediate actions for this sequence number, and any other value
        /// gives actions specific to the logged-in employee. Both paths add "Please Select" with
        /// value "0" at index 0, which SaveAction_Click treats as no choice.
        /// </summary>
        private void BindActions()
        {
            DataTable _dt = new DataTable();
            IBLVehicleForm _ir = EssBLFactory.GetVehicleForm();
            string _specificYN = _ir.GetWSG_ActorsbyWFID(Request.QueryString["WFId"].ToString(), Request.QueryString["CurrStageNo"].ToString());
            if (_specificYN == "0")
            {
                _dt = (DataTable)_ir.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]), Convert.ToInt32(Request.QueryString["CurrStageNo"]), "VEHICLE_FORM").GetMaster();
                ddl_wfActions.DataSource = _dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
            else
            {
                _dt = (DataTable)_ir.GetSpecificActonsNew(Convert.ToInt32(Request.QueryString["SNO"]), "VEHICLE_FORM", CommonMethods.UserContext.EmployeeID).GetMaster();
                ddl_wfActions.DataSource = _dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            }
        }

        /// <summary>
        /// Loads the saved request row by the SNO query value and shows its stored name,
        /// designation, month, area and vehicle number. _dsEmp is reloaded by the stored employee
        /// code, so it describes the request's submitter rather than the viewer. Any failure is
        /// shown in lblMessage instead of propagating.
        /// </summary>
        private void PopulateFormDataSession()
        {
            try
            {
                IBLVehicleForm _iot = EssBLFactory.GetVehicleForm();
                DataRow _dr = (DataRow)_iot.GetAllDataBySeqNo(Convert.ToInt32(Request.QueryString["SNO"]), "VEHICLE_FORM").GetMaster();
                DataTable _dt = (DataTable)Session["VEHICLE_FORM"];
                lblName.Text = _dr["FLD_EMP_NAME"].ToString();
                IBLEmployee _empRecord = SetupBLFactory.GetEmployee();
                _dsEmp = (DataSet)_empRecord.GetAllEmpDataByCode(_dr["FLD_EMP_CODE"].ToString()).GetMaster();
                lbldes.Text = _dr["FLD_DESIGNATION"].ToString();
                lbl_month.Text = _dr["FLD_MONTH"].ToString();
                lbl_Area.Text = _dr["FLD_AREA"].ToString();
                lbl_vehicleno.Text = _dr["FLD_VEHICLE_NO"].ToString();
                // The search methods filter on this selection, and it only takes effect because
                // GetWorkFlow has already bound the items.
                rcb_WF.SelectedValue = _dr["WF_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Sets the master page's title and makes its content column visible, then shows menus and
        /// groups for the M and S query values. int.Parse throws if either value is missing or
        /// non-numeric.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            _contentTitle.InnerText = "Vehicle Info";
            HtmlGenericControl _contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentColumn.Visible = true;
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString()));
        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                int _flag = 0;
                validate();
                //New Record
                TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.VehicleFormSchema _schemaVehicleForm = new TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.VehicleFormSchema();
                _schemaVehicleForm.WF_ID = rcb_WF.SelectedValue;
                // The sequence number comes from CommonMethods.GetMaxColumnValue over
                // FLD_SEQUENCENO. It is reused as SeqNo in the history row, which links the two
                // records.
                _schemaVehicleForm.FLD_SEQUENCENO = Convert.ToInt32(CommonMethods.GetMaxColumnValue("VEHICLE_FORM", "FLD_SEQUENCENO"));
                _schemaVehicleForm.FLD_REQ_CANCEL = 0;
                // A new request starts at stage 1, neither cancelled nor completed.
                _schemaVehicleForm.FLD_CURRENT_STAGE = 1;
                _schemaVehicleForm.FLD_COMPLETED = 0;
                // The name comes from the logged-in user and the other employee fields from
                // _dsEmp. _dsEmp must hold at least one row from the first load, or these lookups
                // throw into the catch below.
                _schemaVehicleForm.FLD_EMP_NAME = CommonMethods.UserContext.EmployeeName;
                _schemaVehicleForm.FLD_DESIGNATION = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                _schemaVehicleForm.FLD_EMP_ID = _dsEmp.Tables[0].Rows[0]["EMP_ID"].ToString();
                _schemaVehicleForm.FLD_EMP_CODE = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                _schemaVehicleForm.FLD_EMP_DPT = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                _schemaVehicleForm.FLD_DATE_SUBMIT = DateTime.Now;

                IEnvelope _envelope = new Envelope();
                _envelope.SetMaster(_schemaVehicleForm);

                VehicleFormActionSchema _schemaVehicleFormAction = new VehicleFormActionSchema();
                IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
                IEnvelope _envehicleAction = new Envelope();

                _schemaVehicleFormAction.ActorName = CommonMethods.UserContext.EmployeeName;
                _schemaVehicleFormAction.Actor_ID = CommonMethods.UserContext.EmployeeID;
                _schemaVehicleFormAction.ActionDate = DateTime.Now;

                _schemaVehicleFormAction.Submit = "Submitted";
                _schemaVehicleFormAction.SeqNo = _schemaVehicleForm.FLD_SEQUENCENO;
                // The stage count is read from the workflow row matching the selected combo item;
                // because index 0 is the placeholder, combo index 2 maps to row 1. With the
                // placeholder selected the index is -1, the lookup throws, and the catch below
                // reports it.
                _schemaVehicleFormAction.WF_Stages = Convert.ToInt32(_dsWF.Tables[0].Rows[rcb_WF.SelectedIndex - 1]["WF_NOOFSTAGES"]);
                _schemaVehicleFormAction.CURR_STG = _schemaVehicleForm.FLD_CURRENT_STAGE;
                _envehicleAction.SetMaster(_schemaVehicleFormAction);

                // Both inserts share one TransactionScope. If either throws, Complete is never
                // reached and disposing the scope aborts the ambient transaction instead of
                // committing it.
                using (TransactionScope tr = new TransactionScope())
                {
                    _ib.Insert_Vehicle(_envelope);
                    _ib.Insert_Vehicle_History(_envehicleAction, "VEHICLE_FORM_History");
                    tr.Complete();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Shows the text mapped by Utilities.GetExceptionMessage when there is one,
                // otherwise the raw exception message.
                string _error = Utilities.GetExceptionMessage(ex.Message);

                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        private void validate()
        {
        }

        protected void SaveAction_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the previous outcome before the chosen action is evaluated.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Information);
                // Index 0 is the placeholder added by BindActions. Choosing it falls to the
                // exception in the else branch, which the catch shows in lblMessage.
                if (ddl_wfActions.SelectedIndex > 0)
                {
                    int _flag = 0;
                    VehicleFormActionSchema _schemaVehicleFormAction = new VehicleFormActionSchema();
                    IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
                    _schemaVehicleFormAction.Actor_ID = CommonMethods.UserContext.EmployeeID;
                    _schemaVehicleFormAction.ActorName = CommonMethods.UserContext.EmployeeName;
                    _schemaVehicleFormAction.ActionDate = DateTime.Now;
                    // The action record is keyed by the query string's sequence number, the
                    // workflow's stage count and the current stage. The page must therefore be
                    // opened with SNO, WFId and CurrStageNo.
                    _schemaVehicleFormAction.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                    _schemaVehicleFormAction.WF_Stages = _ib.GetWF_Stages(Request.QueryString["WFId"].ToString());
                    _schemaVehicleFormAction.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());
                    string action = "";
                    // Action values 2 and 6 end the request at any stage: 2 marks it Rejected and
                    // 6 marks it Closed. Both go through UpdateReject_Cancel and a history row in
                    // one transaction.
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 6)
                    {
                        if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2)
                        {
                            action = "Rejected";
                            _schemaVehicleFormAction.Reject = "Rejected";
                        }
                        else
                        {
                            action = "Closed";
                            _schemaVehicleFormAction.Close = "Closed";
                        }
                        using (TransactionScope tr = new TransactionScope())
                        {
                            IEnvelope _envehicleAction = new Envelope();
                            _envehicleAction.SetMaster(_schemaVehicleFormAction);
                            _ib.UpdateReject_Cancel(_envehicleAction, "VEHICLE_FORM");
                            _ib.Insert_Vehicle_History(_envehicleAction, "VEHICLE_FORM_History");
                            tr.Complete();
                            _flag = 1;
                        }
                        if (_flag == 1)
                        {
                            imgsuccess2.Visible = true;
                            imgerror2.Visible = false;
                            Utilities.SetMessage(lblMessage, "Request has been " + action + " successfully..", MessageType.Information);
                            btn_saveAction.Enabled = false;
                        }
                    }
                    else
                    {
                        // Values 1, 3 and 4 (Accepted, put to Inquiry, Approved) move the request
                        // along. Before the last stage nothing is written here: the actor popup
                        // opens for the next stage, and SubmitActor does the write. For example,
                        // with 3 stages, current stage 2 shows actors for stage 3, while at stage
                        // 3 the form is written directly below. Any other action value does
                        // nothing.
                        if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 3 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                        {
                            int _wfStages = _ib.GetWF_Stages(Request.QueryString["WFId"].ToString());
                            if (Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString()) < _wfStages)
                            {
                                int _currStage = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString()) + 1;
                                // The workflow passed here is rcb_WF.SelectedValue, which
                                // PopulateFormDataSession set to the stored workflow on the first
                                // load.
                                CheckWorkFlowForActorModifiable(_currStage, "VEHICLE_FORM", rcb_WF.SelectedValue.ToString());
                                ModalPopupActor.Show();
                            }
                            else
                            {
                                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                                {
                                    action = "Accepted";
                                    _schemaVehicleFormAction.Accept = "Accepted";
                                }
                                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                                {
                                    action = "put to Inquiry";
                                    _schemaVehicleFormAction.Inquiry = "Inquired";
                                }
                                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                                {
                                    action = "Approved";
                                    _schemaVehicleFormAction.Approve = "Approved";
                                }
                                // At the last stage the form update and its history row are
                                // written together in one transaction.
                                using (TransactionScope tr = new TransactionScope())
                                {
                                    IEnvelope _envehicleAction = new Envelope();
                                    _envehicleAction.SetMaster(_schemaVehicleFormAction);
                                    _ib.UpdateForm(_envehicleAction, "VEHICLE_FORM");
                                    _ib.Insert_Vehicle_History(_envehicleAction, "VEHICLE_FORM_History");
                                    Utilities.SetMessage(lblMessage, "Request has been " + action + " successfully..", MessageType.Information);
                                    tr.Complete();
                                    _flag = 1;
                                }
                                if (_flag == 1)
                                {
                                    imgsuccess2.Visible = true;
                                    imgerror2.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Request has been " + action + " successfully..", MessageType.Information);
                                    // Disabling the button after success stops the same action
                                    // from being sent again from this page view.
                                    btn_saveAction.Enabled = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Please Select Action");
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// In new-submission mode this shows the logged-in user's name and loads their employee
        /// record into _dsEmp, which SaveChanges_Click needs. The designation comes from the first
        /// row, and failures are reported in lblMessage.
        /// </summary>
        private void PopulateFormData()
        {
            try
            {
                lblName.Text = CommonMethods.UserContext.EmployeeName;
                IBLEmployee _empRecord = SetupBLFactory.GetEmployee();
                _dsEmp = (DataSet)_empRecord.GetAllEmpDataByCode(CommonMethods.UserContext.EmployeeCode).GetMaster();
                lbldes.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
            }
            catch (Exception ex)
            {
                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads workflows for the fixed entity ID and keeps the data set in _dsWF for
        /// SaveChanges_Click. It then binds rcb_WF and inserts "Please Select" with value "0" at
        /// index 0 after binding, which shifts every workflow one position from its data row.
        /// </summary>
        private void GetWorkFlow()
        {
            IBLWF _ib = WFBLFactory.GetWF();
            _dsWF = (DataSet)_ib.GetWFByEntityID("11").GetMaster();
            rcb_WF.DataSource = _dsWF;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();
            rcb_WF.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }



        /// <summary>
        /// Sets the flag so btnOk_Click knows actors were submitted, then writes the stage update
        /// through SubmitActor. Errors appear in the popup's own label, and the action and cancel
        /// rows are reset even when the submit fails.
        /// </summary>
        protected void btnSubmitActor_Click(object sender, EventArgs e)
        {
            try
            {
                _pressSubmitBtn = 1;
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Information);
                SubmitActor();


            }
            catch (Exception ex)
            {
                imgerror2.Visible = true;
                imgsuccess2.Visible = false;
                Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);
            }
            ControlActionAndCancelButton();
        }

        private void SubmitActor()
        {
            int _flag = 0;
            string action = "";
            VehicleFormActionSchema _schemaVehicleFormAction = new VehicleFormActionSchema();
            IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
            IEnvelope _envehicleAction = new Envelope();
            int _actorCount = 0;

            // The loop only counts selected entries. Each pass writes the same current-user
            // values, query-string values and action from ddl_wfActions into one schema, so
            // several selections still produce a single update.
            foreach (ListItem lstItem in lstActorModifiy.Items)
            {
                if (lstItem.Selected == true)
                {
                    _schemaVehicleFormAction.Actor_ID = CommonMethods.UserContext.EmployeeID;
                    _schemaVehicleFormAction.ActorName = CommonMethods.UserContext.EmployeeName;
                    _schemaVehicleFormAction.ActionDate = DateTime.Now;
                    _schemaVehicleFormAction.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                    _schemaVehicleFormAction.WF_Stages = _ib.GetWF_Stages(Request.QueryString["WFId"].ToString());
                    _schemaVehicleFormAction.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());

                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                    {
                        action = "Accepted";
                        _schemaVehicleFormAction.Accept = "Accepted";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                    {
                        action = "put to Inquiry";
                        _schemaVehicleFormAction.Inquiry = "Inquired";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                    {
                        action = "Approved";
                        _schemaVehicleFormAction.Approve = "Approved";
                    }
                    _actorCount = _actorCount + 1;
                }
            }
            // With nothing selected this throws before any write, and the caller shows the message
            // in the popup.
            if (_actorCount == 0)
                throw new Exception("Please Select Employee.");
            // The form update and its history row commit together or not at all.
            using (TransactionScope tr = new TransactionScope())
            {
                IEnvelope _envehicle = new Envelope();
                _envehicle.SetMaster(_schemaVehicleFormAction);
                _ib.UpdateForm(_envehicle, "VEHICLE_FORM");
                _ib.Insert_Vehicle_History(_envehicle, "VEHICLE_FORM_History");
                tr.Complete();
                _flag = 1;
            }
            if (_flag == 1)
            {
                imgsuccess2.Visible = true;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage, "Request Sent Successfully.", MessageType.Information);
                Utilities.SetMessage(lblMessage2, "Request Sent Successfully.", MessageType.Information);
                // Both submit buttons are disabled after success, so the request is not sent again
                // from this view.
                btnSubmitActor.Enabled = false;
                btn_saveAction.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the actor list for the given workflow stage. It fetches the stage row and, by its
        /// WSG_ACTORS value, binds either the logged-in employee's immediate bosses or the
        /// employees defined for that stage's WSG_ID. If the chosen source returns no rows, or
        /// WSG_ACTORS holds another value, the list keeps whatever it held before. The stage lookup
        /// must return a data set with at least one table.
        /// </summary>
        private void CheckWorkFlowForActorModifiable(int _currStage, string _tableName, string _WfID)
        {
            DataSet _nextWorkFlowStageDs = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_WfID, _currStage);
            if (_nextWorkFlowStageDs.Tables[0].Rows.Count > 0)
            {
                if (_nextWorkFlowStageDs!=null && _nextWorkFlowStageDs.Tables!=null && _nextWorkFlowStageDs.Tables[0].Rows!=null && _nextWorkFlowStageDs.Tables[0].Rows[0]!=null)
                {
                    if (_nextWorkFlowStageDs.Tables[0].Rows.Count > 0)
                    {
                        IBLCreateTemplateRequest _iTemplate = WFBLFactory.GetCreateTemplateRequest();
                        ImplementTemplate _imt = new ImplementTemplate();
                        switch (_nextWorkFlowStageDs.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                        {
                            //"1" = Actor Defined in Work flow. and  
                            //"0" = Actor is individual employee.
                            case "0":
                                DataSet _dsImBossList = new DataSet();
                                _dsImBossList = CommonMethods.GetImmediateBossByEmpID(CommonMethods.UserContext.EmployeeID);
                                if (_dsImBossList.Tables[0].Rows.Count > 0)
                                {
                                    BindActorListBox(_dsImBossList); //Bind Actor to List Box (it have 2 level)
                                }
                                break;
                            case "1":
                                DataSet _dsActor = CommonMethods.GetSpecificEmployee(_nextWorkFlowStageDs.Tables[0].Rows[0]["WSG_ID"].ToString());
                                if (_dsActor.Tables[0].Rows.Count > 0)
                                {
                                    BindActorListBox(_dsActor);     //Bind Actor to List Box (it have 1 level)
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the first table to the actor list, so both the boss data set and the stage-actor
        /// data set must carry EMPFULLNAME and EMP_ID columns.
        /// </summary>
        private void BindActorListBox(DataSet _ds)
        {
            lstActorModifiy.DataSource = _ds.Tables[0];            
            lstActorModifiy.DataTextField = "EMPFULLNAME";
            lstActorModifiy.DataValueField = "EMP_ID";
            lstActorModifiy.DataBind();
        }

        /// <summary>
        /// View-state flag that is 0 until btnSubmitActor_Click sets it to 1; Page_Load resets it
        /// to 0 when the page is opened from a workflow link. btnOk_Click reads it to tell whether
        /// actors were submitted before the popup was closed.
        /// </summary>
        private int _pressSubmitBtn
        {
            get { return ViewState["_pressSubmitBtn"] == null ? 0 : (int)ViewState["_pressSubmitBtn"]; }
            set { ViewState["_pressSubmitBtn"] = value; }
        }

        protected void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Information);
                if (_pressSubmitBtn == 0)
                {
                    SubmitDefaultWorrkFlowOnCrossButton();
                }
                // The shared actor list is cleared every time the popup is dismissed, whether or
                // not actors were submitted.
                GlobalVariableClass.LstActorModify.Clear();
                ModalPopupActor.Hide();
                ControlActionAndCancelButton();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        private void SubmitDefaultWorrkFlowOnCrossButton()
        {
        }

        /// <summary>
        /// Swaps the visible row by the Htag query value: "1" shows the cancel row and hides the
        /// action row, and any other value does the reverse. Without Htag both rows keep their
        /// current display.
        /// </summary>
        private void ControlActionAndCancelButton()
        {
            //Cancel Button
            if (!string.IsNullOrEmpty(Request.QueryString["Htag"]))
            {
                if (Request.QueryString["Htag"].ToString() != "1")
                {
                    tbAction.Style["display"] = "";
                    tbCancel.Style["display"] = "none";
                }
                else
                {
                    tbCancel.Style["display"] = "";
                    tbAction.Style["display"] = "none";
                }
            }
        }

        protected void LinkButton4_Click(object sender, EventArgs e)
        {

        }

        protected void LinkButton5_Click(object sender, EventArgs e)
        {

        }

        protected void ddlAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string notify = string.Empty;
                IBLWF _ib = WFBLFactory.GetWF();
                IEnvelope _env = new Envelope();
                WFSchema _data = new WFSchema();

                // Loads the workflow named in lblWF_Id into a local data set, which is separate
                // from the _dsWF view-state property.
                _data.WorkFlowID = lblWF_Id.Text;
                _env.SetMaster(_data);
                DataSet _dsWF = (DataSet)_ib.GetByID(_env).GetMaster();

                if (_dsWF.Tables[0].Rows[0]["WFE_ID"].ToString() == "6") //Expense Claim
                {
                    if (ddlAction.SelectedIndex > 0)
                    {
                        // The selected action value is read as comma-separated text, and its
                        // second part decides whether the claim-amount row shows. For example,
                        // "12,Posted" shows the row and prefills the amount from
                        // lblUtilizedAmount. A value without a comma makes the index throw, and
                        // the catch reports it.
                        notify = ddlAction.SelectedValue.Split(',')[1];

                        if (notify == "Posted")
                        {
                            trClaimAmount.Style["display"] = "";
                            txtClaimAmount.Text = lblUtilizedAmount.Text;
                        }
                        else
                        {
                            trClaimAmount.Style["display"] = "none";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Binds actors for stage 1 of the workflow chosen in rcb_WF and shows the actor popup; the
        /// write happens later, when the actor is submitted.
        /// </summary>
        protected void SubmitRequest_Click(object sender, EventArgs e)
        {
            try
            {
                CheckWorkFlowForActorModifiable(1, "VEHICLE_FORM", rcb_WF.SelectedValue.ToString());
                ModalPopupActor.Show();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _error = Utilities.GetExceptionMessage(ex.Message);
                // One specific error text is replaced with a message about the transaction state
                // before it is displayed.
                if (ex.Message.Equals("Unable to get error message (6107) (0)."))
                {
                    _error = "The operation is not valid for the state of the transaction.";
                }
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
        }

        protected void CancelRequest_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            // Rows are reset by Htag after the handler, as in the other popup handlers.
            ControlActionAndCancelButton();
        }

        /// <summary>
        /// URL-encodes the value for use as a query parameter, then JavaScript-string-encodes the
        /// result so it can sit inside the single-quoted script literal built below. The order
        /// matters, because the URL text is what ends up inside the script string.
        /// </summary>
        private static string JsQueryValue(string _value)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.UrlEncode(_value));
        }

        /// <summary>
        /// Uses the history table, template ID and sequence number set by Page_Load to look up who
        /// submitted the request; lblSeqNo must hold an integer or the conversion throws. When a
        /// row exists, the submitter's ID goes into lblCreatorEmpId and both evidence links open
        /// the same page with the same parameters, one in Attach mode and one in View mode. The
        /// trailing "return false" keeps the anchor from navigating on its own, and with no row the
        /// links are left unchanged.
        /// </summary>
        private void AllowEveidenceAttachedForAllTemplate()
        {
            IBLCreateTemplateRequest _iCTO = WFBLFactory.GetCreateTemplateRequest();
            DataSet _ds = (DataSet)_iCTO.CheckLoginEmployeeSubmitStatus
                                          (lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                lblCreatorEmpId.Text = _ds.Tables[0].Rows[0]["FLD_EMP_ID"].ToString();
                System.Web.UI.ClientScriptManager _clientScript = this.Page.ClientScript;
                aAttachEvi1.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" +
                    JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) +
                    "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=Attach');return false;");
                aEvi1.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" +
                    JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) +
                    "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=View'); return false;");
            }
        }

        #region Vehicle

        /// <summary>
        /// Returns "00:00:00" for null or empty input and the input unchanged otherwise, so
        /// "08:30:00" stays as it is. Whitespace-only text is not treated as empty.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _result = string.Empty;
            if (_value == "")
                _result = "00:00:00";
            else if (_value == null)
                _result = "00:00:00";
            else
                _result = _value;
            return _result;
        }

        /// <summary>
        /// Any command on the vehicle data grid clears the previous message and icons.
        /// </summary>
        protected void GridVehicleData_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }
        /// <summary>
        /// Explicit rebinds are skipped. For every other rebind reason the search sets the grid's
        /// source again from the current labels and workflow selection.
        /// </summary>
        protected void GridVehicleData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason == GridRebindReason.ExplicitRebind)
                {
                }
                else
                {
                    VehicleDataSeach();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// For each data row, kilometres run is the morning plus the evening reading, and the row
        /// total adds that to bus, rail, hotel stay, own stay and petrol. For example, morning 10
        /// and evening 15 give 25; with bus 100, rail 0, hotel 500, own 0 and petrol 200 the total
        /// is 825. Every label must hold decimal text, since an empty label throws FormatException.
        /// </summary>
        protected void GridVehicleData_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                Label lblMorning = (Label)item["MR_MORNING"].FindControl("lblMorning");
                Label lblEvening = (Label)item["MR_EVENING"].FindControl("lblEvening");
                Label lblTotalKRun = (Label)item["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                Label lblDeparture = (Label)item["TIMING_DEPARTURE"].FindControl("lblDeparture");
                Label lblArrival = (Label)item["TIMING_ARRIVAL"].FindControl("lblArrival");
                Label lblPlaceVisited = (Label)item["PLACE_VISITED"].FindControl("lblPlace_Visited");
                Label lblBus = (Label)item["TA_BUS"].FindControl("lblBus");
                Label lblRail = (Label)item["TA_RAIL"].FindControl("lblRail");
                Label lblNStayHotel = (Label)item["N_STAY_HOTEL"].FindControl("lblNStay_Hotel");
                Label lblNStayOwn = (Label)item["N_STAY_OWN"].FindControl("lblNStay_Own");
                Label lblPetrol = (Label)item["PETROL"].FindControl("lblPetrol");
                Label lblTotal = (Label)item["TOTAL"].FindControl("lblVD_Total");
                //Calculation
                lblTotalKRun.Text = Convert.ToString(Convert.ToDecimal(lblMorning.Text) + Convert.ToDecimal(lblEvening.Text));
                lblTotal.Text = Convert.ToString(
                    Convert.ToDecimal(lblTotalKRun.Text) + Convert.ToDecimal(lblBus.Text) +
                    Convert.ToDecimal(lblRail.Text) + Convert.ToDecimal(lblNStayHotel.Text) +
                    Convert.ToDecimal(lblNStayOwn.Text) + Convert.ToDecimal(lblPetrol.Text));
            }
        }

        /// <summary>
        /// Any command on the maintenance grid clears the previous message and icons.
        /// </summary>
        protected void GridVehicleMaintainance_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }
        /// <summary>
        /// As with the vehicle data grid, explicit rebinds are skipped and any other rebind reruns
        /// the maintenance search.
        /// </summary>
        protected void GridVehicleMaintainance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason == GridRebindReason.ExplicitRebind)
                {
                }
                else
                {
                    VehicleMaintainanceSeach();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }


        protected void GridVehicleMaintainance_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }

        /// <summary>
        /// Shows the V_CHICKS, V_FEED, V_FARMS and V_ADMIN values from the first row matching the
        /// workflow, sequence number, employee, month and vehicle number, or zeros when nothing
        /// matches. lblSeqNo must hold an integer, because it is converted before the call.
        /// </summary>
        private void VehicleChicksSeach()
        {
            IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
            DataSet _ds = new DataSet();

            _ds = (DataSet)_ib.GetVehicleChicksbyCriteria(rcb_WF.SelectedValue,
                Convert.ToInt32(lblSeqNo.Text), lblEmpID.Text, lbl_month.Text,
                lblVehicleNo.Text, "1").GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                lbl_chicks.Text = _ds.Tables[0].Rows[0]["V_CHICKS"].ToString();
                lbl_feed.Text = _ds.Tables[0].Rows[0]["V_FEED"].ToString();
                lbl_farms.Text = _ds.Tables[0].Rows[0]["V_FARMS"].ToString();
                lbl_admin.Text = _ds.Tables[0].Rows[0]["V_ADMIN"].ToString();
            }
            else
            {
                lbl_chicks.Text = "0";
                lbl_feed.Text = "0";
                lbl_farms.Text = "0";
                lbl_admin.Text = "0";
            }
        }

        /// <summary>
        /// Uses the same criteria as the other searches and only assigns the first table as the
        /// maintenance grid's DataSource; the grid is not bound here.
        /// </summary>
        private void VehicleMaintainanceSeach()
        {
            IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
            DataSet _ds = new DataSet();
            _ds = (DataSet)_ib.GetVehicleMaintainancebyCriteria(rcb_WF.SelectedValue,
                Convert.ToInt32(lblSeqNo.Text), lblEmpID.Text, lbl_month.Text,
                lblVehicleNo.Text, "1").GetMaster();

            GridVehicleMaintainance.DataSource = _ds.Tables[0];
            GridVehicleData.Visible = true;
        }

        /// <summary>
        /// Uses the same criteria and assigns the first table as the vehicle data grid's DataSource
        /// without binding it; NeedDataSource calls this again on later rebinds.
        /// </summary>
        private void VehicleDataSeach()
        {
            IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
            DataSet _ds = new DataSet();
            _ds = (DataSet)_ib.GetVehicleDatabyCriteria(rcb_WF.SelectedValue,
                Convert.ToInt32(lblSeqNo.Text), lblEmpID.Text, lbl_month.Text,
                lblVehicleNo.Text, "1").GetMaster();

            GridVehicleData.DataSource = _ds.Tables[0];
            GridVehicleData.Visible = true;
        }

        /// <summary>
        /// Reads VDTOTAL from the first matching row into lblTotalVD, or "0" when nothing matches.
        /// Page_Load copies it into lblTotal_A afterwards.
        /// </summary>
        private void GetSumTotalVD()
        {
            IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
            DataSet _ds = new DataSet();
            _ds = (DataSet)_ib.GetVehicleDataTotalSumbyCriteria(rcb_WF.SelectedValue,
                Convert.ToInt32(lblSeqNo.Text), lblEmpID.Text, lbl_month.Text,
                lblVehicleNo.Text, "1").GetMaster();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                lblTotalVD.Text = _ds.Tables[0].Rows[0]["VDTOTAL"].ToString();
            }
            else
            {
                lblTotalVD.Text = "0";
            }
        }

        /// <summary>
        /// Reads VMTOTAL from the first matching row into lblTotalVM, or "0" when nothing matches.
        /// Page_Load copies it into lblTotal_B afterwards.
        /// </summary>
        private void GetSumTotalVM()
        {
            IBLVehicleForm _ib = EssBLFactory.GetVehicleForm();
            DataSet _ds = new DataSet();
            _ds = (DataSet)_ib.GetVehicleMaintainanceTotalSumbyCriteria(rcb_WF.SelectedValue,
                Convert.ToInt32(lblSeqNo.Text), lblEmpID.Text, lbl_month.Text,
                lblVehicleNo.Text, "1").GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                lblTotalVM.Text = _ds.Tables[0].Rows[0]["VMTOTAL"].ToString();
            }
            else
            {
                lblTotalVM.Text = "0";
            }
        }

        #endregion
    }
}
