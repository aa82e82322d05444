/*
 * Runs the vehicle expense request form for the signed-in employee. Daily run and travel rows,
 * maintenance rows and four allocation figures are edited in two grids, and each grid command
 * writes through to the vehicle business layer at once. Every query and write is keyed by the
 * selected workflow, the number in lblSeqNo, the employee, the month text and the vehicle number,
 * so those controls act as shared state alongside the view-state properties. Saving validates,
 * loads candidate actors and opens a popup. Submitting an actor marks the detail rows submitted
 * and inserts the request and its history in one transaction, while the redirect entry path lets
 * an actor record an action instead.
 */
#region Assemblies



#endregion
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.UX.Ess;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using System.Globalization;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Web.Services;
using System.Text.RegularExpressions;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    /// <summary>
    /// Class for VehicleInfoFrm.
    /// </summary>
    public partial class Vehicle_Info_Frm : System.Web.UI.Page
    {

        /// <summary>
        /// Employee dataset.
        /// </summary>
        public DataSet _dsEmp
        {
            // Returns the employee set kept in view state, or null until PopulateFormData has
            // stored it. Both branches of the null check return the same reference, so callers
            // that index into it must be on the normal entry path.
            get
            {
                DataSet _ds = (DataSet)ViewState["_dsEmp"];
                if (_ds != null)
                    return _ds;
                else return null;
            }
            set
            {

                // Storing the DataSet in ViewState serializes it into the page, so the employee
                // row is still there on the later postback that runs SubmitActor.
                ViewState["_dsEmp"] = value;
            }
        }

        /// <summary>
        /// Basic salary.
        /// </summary>
        public int BasicSalary
        {
            // Falls back to 0 when nothing has been stored. The unboxing cast needs a boxed int,
            // so any other stored type throws InvalidCastException.
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    int _Salary = (int)ViewState["BasicSalary"];
                    return _Salary;
                }
                else return 0;
            }
            set
            {
                // Persists the value across postbacks through the page's view state.
                ViewState["BasicSalary"] = value;
            }
        }

        /// <summary>
        /// WF dataset.
        /// </summary>
        public DataSet _dsWF
        {
            // Holds the workflow list bound to rcb_WF. SubmitActor reads its rows by combo index
            // minus one, so the row order must stay the same as the combo items after the
            // placeholder.
            get
            {
                DataSet _ds = (DataSet)ViewState["_dsWF"];
                if (_ds != null)
                    return _ds;
                else return null;
            }
            set
            {

                // Set once by GetWorkFlow on first load and carried through postbacks in view
                // state.
                ViewState["_dsWF"] = value;
            }
        }


        /// <summary>
        /// Current stage.
        /// </summary>
        public int CurrentStage
        {
            // Yields 0 when no stage has been stored. The cast needs a boxed int.
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    int _Stage = (int)ViewState["CurrentStage"];
                    return _Stage;
                }
                else return 0;
            }
            set
            {
                ViewState["CurrentStage"] = value;
            }
        }

        /// <summary>
        /// Net Salary
        /// </summary>
        public double NetSalary
        {
            // Yields 0 when unset. Unboxing to double throws InvalidCastException if an int or
            // decimal was stored instead, so the setter's double type must be kept.
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    double _Salary = (double)ViewState["NetSalary"];
                    return _Salary;
                }
                else return 0;
            }
            set
            {
                ViewState["NetSalary"] = value;
            }
        }

        /// <summary>
        /// Employee-Id.
        /// </summary>
        public string Creator_Emp_ID
        {
            // Returns an empty string rather than null when the key is missing, so callers can
            // concatenate or compare without a null check.
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {
                    string _Creator_Emp_ID = (string)ViewState["Creator_Emp_ID"];
                    if (_Creator_Emp_ID != null)
                        return _Creator_Emp_ID;
                    else return "";
                }
                else return "";
            }
            set
            {
                ViewState["Creator_Emp_ID"] = value;
            }
        }

        /// <summary>
        /// Employee-Id.
        /// </summary>
        public string Emp_ID
        {
            // Follows the same empty-string fallback as Creator_Emp_ID, under its own view-state
            // key.
            get
            {
                if (ViewState["Emp_ID"] != null)
                {
                    string _Creator_Emp_ID = (string)ViewState["Emp_ID"];
                    if (_Creator_Emp_ID != null)
                        return _Creator_Emp_ID;
                    else return "";
                }
                else return "";
            }
            set
            {
                ViewState["Emp_ID"] = value;
            }
        }

        /// <summary>
        /// Checks whether redirect.
        /// </summary>
        /// <returns>True/False</returns>
        private bool CheckRedirect()
        {

            // Only the presence of the redirect query value matters, not what it holds. For
            // example "?redirect=0" still returns true, while a missing, empty or whitespace value
            // returns false.
            string _redirect = "";
            _redirect = Request.QueryString["redirect"];

            if (string.IsNullOrWhiteSpace(_redirect))
                return false;
            else
                return true;

        }

        #region Page PreRender
        /// <summary>
        /// Page load
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The setup below runs only on the first request. Postbacks keep control values and
            // the view-state properties, and re-running it would reset the totals and rebind the
            // combos, which would lose the workflow selection.
            if (IsPostBack) { return; }

            // OnLoad parses the M and S query values, so a page opened without them fails here
            // before anything else is set up.
            OnLoad();

            // The workflow combo and _dsWF are filled before either branch below, because both the
            // save path and the grid commands check rcb_WF.SelectedIndex.
            GetWorkFlow();
            lbl_CompanyName.Text = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());

           
            // The allocation boxes and total labels start at "0" so that the Convert.ToDecimal
            // calls in GetTotals_Click and the chicks inserts never meet empty text on a fresh
            // form.
            txt_chicks.Text = "0";
            txt_feed.Text = "0";
            txt_farms.Text = "0";
            txt_admin.Text = "0";
            lblTotalVD.Text = "0";
            lblTotalVM.Text = "0";
            lblTotal_A.Text = "0";
            lblTotal_B.Text = "0";
            lblGrand_Total.Text = "0";
            // Empty tables are bound so both grids render their header and footer add rows before
            // any data exists.
            PopulateVehicleGridwithNoRecords();
            PopulateVevicleMaintainanceGrid();
            
          
            // A redirect value means the form is opened by an actor working on an existing
            // request: saving is hidden and the workflow is locked.
            if (CheckRedirect())
            {
                //Form opened from employee space

                //Disable the Save button
                btn_Save.Visible = false;
                //Disable the workflow combo box
                rcb_WF.Enabled = false;
               
                // Fills the action combo from the SNO, CurrStageNo and WSG_ACTORS query values.
                BindActions();
               
            }
            else
            {
                //Form opened normally either from New or from editing requests
                btn_saveAction.Visible = false;
                // In the normal path the action controls are hidden, so SaveAction_Click is
                // reachable only from the redirect path.
                ddl_wfActions.Visible = false;
                lbl_action.Visible = false;
                // Only this branch fills _dsEmp. SubmitActor reads the employee row from it, so
                // submitting depends on the form having been opened without a redirect value.
                PopulateFormData();
            
            }

            // The returned value becomes the request's sequence number. It is converted with
            // Convert.ToInt32 in every query, insert, update and delete below, so it must be
            // numeric text.
            lblSeqNo.Text = CommonMethods.GetMaxColumnValue("VEHICLE_FORM", "FLD_SEQUENCENO");

        }
     
        /// <summary>
        /// Binds the actions.
        /// </summary>
        private void BindActions()
        {
            // The action list depends on how the current stage chooses its actors, as given by the
            // WSG_ACTORS query value.
            DataTable _dt = new DataTable();
            IBLVehicleForm _iBLVehicle = EssBLFactory.GetVehicleForm();

            // When the stage uses immediate bosses ("0"), actions come from the request and stage
            // number. Convert.ToInt32 on a missing query value yields 0 instead of throwing.
            if (Request.QueryString["WSG_ACTORS"] == "0")
            {
                // The result is cast to DataTable, so the business layer must return a table here
                // rather than a DataSet.
                _dt = (DataTable)_iBLVehicle.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]), Convert.ToInt32(Request.QueryString["CurrStageNo"]), "VEHICLE_FORM");

                ddl_wfActions.DataSource = _dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                // The placeholder sits at index 0 with value "0". SaveAction_Click does not map
                // that value, so choosing it leaves the action text empty but still runs the form
                // update.
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

            else
            {

                // For any other actor mode, the actions are looked up for this request and the
                // signed-in employee.
                _dt = (DataTable)_iBLVehicle.GetSpecificActonsNew(Convert.ToInt32(Request.QueryString["SNO"]), "VEHICLE_FORM", CommonMethods.UserContext.EmployeeID);

                ddl_wfActions.DataSource = _dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        /// <summary>
        /// Onloads this instance.
        /// </summary>
        private void OnLoad()
        {

            // The master page must contain controls with these ids. FindControl returns null
            // otherwise, and the next line then throws NullReferenceException.
            HtmlGenericControl _contentHeading = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            _contentHeading.InnerText = "Vehicle Info";

            HtmlGenericControl _contentColumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            _contentColumn.Visible = true;

            // The M and S query values must be present integers. A missing value throws
            // NullReferenceException on ToString, and non-numeric text makes int.Parse throw
            // FormatException.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()), 24);
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString())); // Loading User Group Menu


        }

        /// <summary>
        /// Gets the current company by company ID.
        /// </summary>
        /// <param name="compID">The company ID.</param>
        /// <returns>Current company</returns>
        private string GetCurrentCompanyByCompanyID(int compID)
        {
            // Looks up the company record and returns CPY_NAME from its first row.
            IBLCompany _iBLComp = SetupBLFactory.GetCompany();
            DataSet _dsCompInfo = (DataSet)_iBLComp.GetCompanyNamebyCompanyId(compID).GetMaster();
            // An empty result throws IndexOutOfRangeException, and a DBNull name throws
            // InvalidCastException on the string cast.
            return (string)_dsCompInfo.Tables[0].Rows[0]["CPY_NAME"];


        }
        #endregion

        #region Button Click Events
        /// <summary>
        /// Save button
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            // Validation, the actor lookup and the popup run in that order. Any exception stops
            // before the popup opens and is shown in lblMessage instead.
            try
            {
                validate();
                // Stage 1 is looked up because a new request always starts at the first stage,
                // which matches FLD_CURRENT_STAGE = 1 in SubmitActor.
                CheckWorkFlowForActorModifiable(1, "VEHICLE_FORM", rcb_WF.SelectedValue.ToString());
                // Only opens the actor popup. Nothing is written until btnSubmitActor_Click runs.
                ModalPopupActor.Show();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage may map the raw message to display text. A null result falls
                // back to the original message, and the same pattern is repeated in the other
                // handlers.
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        private void validate()
        {
            // Checks run in order and the first failure is thrown as the user message. A blank
            // vehicle number with no workflow selected reports only the vehicle number.
            if (string.IsNullOrWhiteSpace(txt_vehicleno.Text))
            {
                throw new Exception("Kindly Enter Vehicle No");
            }
            if (string.IsNullOrWhiteSpace(txt_Area.Text))
            {
                throw new Exception("Kindly Enter Area");
            }
            // SelectedIndex 0 is the "Please Select" placeholder and -1 means nothing is selected,
            // so both are rejected.
            if (rcb_WF.SelectedIndex <= 0)
            {
                throw new Exception("Kindly Select Workflow");
            }
        }

        /// <summary>
        /// Update Vehicle Data Submitted
        /// </summary>
        /// <returns>updated value</returns>
        private int UpdateVehicleDataSubmitted()
        {

            // Marks the daily vehicle rows for this key as submitted by sending IsSubmitted "1".
            // The key is built from the page controls and the signed-in employee.
            IBLVehicleForm _iBLVehicle = EssBLFactory.GetVehicleForm();
            IEnvelope _ienvelope = new Envelope();
            VehicleDataSchema _schema = new VehicleDataSchema();
            int _ret = 0;

            _schema.WF_ID = rcb_WF.SelectedValue;
            // Throws FormatException if lblSeqNo does not hold an integer.
            _schema.FLD_SEQUENCENO =Convert.ToInt32(lblSeqNo.Text);
            _schema.EMP_ID = CommonMethods.UserContext.EmployeeID;
            _schema.VD_MONTH = txt_month.Text;
            _schema.FLD_VEHICLE_NO = txt_vehicleno.Text;
            _schema.IsSubmitted = "1";


            _ienvelope.SetMaster(_schema);

            // The business layer's integer result is handed back, but every caller shown ignores
            // it.
            _ret = _iBLVehicle.Update_VehicleDataSubmitted(_ienvelope);

            return _ret;
        }

        /// <summary>
        /// Update Vehicle Maintainance Submitted
        /// </summary>
        /// <returns>updated value</returns>
        private int UpdateVehicleMaintainanceSubmitted()
        {

            // Applies the same submitted flag to the maintenance rows, using VM_MONTH as the month
            // field.
            IBLVehicleForm _iBLVehicle = EssBLFactory.GetVehicleForm();
            IEnvelope _ienvelope = new Envelope();
            VehicleMaintainanceSchema _schema = new VehicleMaintainanceSchema();
            int _ret = 0;

            _schema.WF_ID = rcb_WF.SelectedValue;
            _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
            _schema.EMP_ID = CommonMethods.UserContext.EmployeeID;
            _schema.VM_MONTH = txt_month.Text;
            _schema.FLD_VEHICLE_NO = txt_vehicleno.Text;
            _schema.IsSubmitted = "1";


            _ienvelope.SetMaster(_schema);

            _ret = _iBLVehicle.Update_VehicleMaintainanceSubmitted(_ienvelope);

            return _ret;
        }

        /// <summary>
        /// Update Vehicle Chicks Submitted
        /// </summary>
        /// <returns>updated value</returns>
        private int UpdateVehicleChicksSubmitted()
        {

            // Applies the same submitted flag to the chicks allocation row, using V_MONTH as the
            // month field.
            IBLVehicleForm _iBLVehicle = EssBLFactory.GetVehicleForm();
            IEnvelope _ienvelope = new Envelope();
            VehicleChicksSchema _schema = new VehicleChicksSchema();
            int _ret = 0;

            _schema.WF_ID = rcb_WF.SelectedValue;
            _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
            _schema.EMP_ID = CommonMethods.UserContext.EmployeeID;
            _schema.V_MONTH = txt_month.Text;
            _schema.FLD_VEHICLE_NO = txt_vehicleno.Text;
            _schema.IsSubmitted = "1";


            _ienvelope.SetMaster(_schema);

            _ret = _iBLVehicle.Update_VehicleChicksSubmitted(_ienvelope);

            return _ret;
        }

        /// <summary>
        /// Get total 
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void GetTotals_Click(object sender, EventArgs e)
        {
            // Re-reads both stored sums and adds them, so the totals reflect saved rows, not
            // unsaved edits. For example, VD "1250.50" plus VM "300" gives a grand total of
            // "1550.50".
            try
            {
                
                GetSumTotalVD();
                GetSumTotalVM();
                // Total A mirrors the daily-data sum and Total B the maintenance sum. The grand
                // total parses both labels with the current culture.
                lblTotal_A.Text = lblTotalVD.Text;
                lblTotal_B.Text = lblTotalVM.Text;
                lblGrand_Total.Text = Convert.ToString(Convert.ToDecimal(lblTotal_A.Text)+Convert.ToDecimal(lblTotal_B.Text));

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

            }
        }

        /// <summary>
        /// Searching Vehicle Data and Vehicle Chicks by 
        /// vehicle no, Month,WFID.....
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void VehicleDataSearch_Click(object sender, EventArgs e)
        {
            // The message area is cleared first so an earlier error does not stay visible after a
            // successful search.
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Information);

                // Unlike validate, the search does not require an area, only a vehicle number and
                // a workflow.
                if (string.IsNullOrWhiteSpace(txt_vehicleno.Text))
                {
                    throw new Exception("Kindly Enter Vehicle No");
                }
                if (rcb_WF.SelectedIndex <= 0)
                {
                    throw new Exception("Kindly Select Workflow");
                }

                // The chicks boxes load first, then the daily grid gets its data source and is
                // bound. After that the totals are refreshed and the maintenance grid is loaded
                // and bound.
                VehicleChicksSeach();
                VehicleDataSeach();
                // VehicleDataSeach only assigns DataSource, so this explicit DataBind is what
                // renders the rows.
                GridVehicleData.DataBind();


                GetSumTotalVD();
                GetSumTotalVM();
                VehicleMaintainanceSeach();
                GridVehicleMaintainance.DataBind();
               
            }
            catch (Exception Exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(Exp.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, Exp.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Save Action on Form
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void SaveAction_Click(object sender, EventArgs e)
        {

            // The request key comes from the SNO, WF_Stages and CurrStageNo query values. Their
            // ToString calls throw NullReferenceException when a value is missing, which the catch
            // below shows as an error.
            try
            {
                VehicleFormActionSchema _action = new VehicleFormActionSchema();
                IBLVehicleForm _vehilce = EssBLFactory.GetVehicleForm();
                _action.Actor_ID = CommonMethods.UserContext.EmployeeID;
                _action.ActorName = CommonMethods.UserContext.EmployeeName;
                _action.ActionDate = DateTime.Now;
                _action.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                _action.WF_Stages = Convert.ToInt32(Request.QueryString["WF_Stages"].ToString());
                _action.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());
                string Action = "";

                // Action ids 2 and 6 go through UpdateReject_Cancel. All other ids go through
                // UpdateForm.
                if ((Convert.ToInt32(ddl_wfActions.SelectedValue) == 2) || (Convert.ToInt32(ddl_wfActions.SelectedValue) == 6))
                {
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2)
                    {
                        Action = "Rejected";
                        _action.Reject = "Rejected";
                    }
                    else
                    {
                        Action = "Closed";
                        _action.Close = "Closed";
                    }

                    // Work inside the scope is committed only if Complete is reached. An exception
                    // before it leaves the scope uncompleted, so enlisted database work is rolled
                    // back on dispose.
                    using (TransactionScope _trans = new TransactionScope())
                    {

                        IEnvelope _ienvelope = new Envelope();
                        _ienvelope.SetMaster(_action);

                        // Marks the data and maintenance rows submitted using this page's workflow
                        // combo, sequence label, month and vehicle text, and the signed-in
                        // employee.
                        UpdateVehicleDataSubmitted();
                        UpdateVehicleMaintainanceSubmitted();
                       
                        // The table name tells the business layer which request table to update
                        // for a rejection or closure.
                        _vehilce.UpdateReject_Cancel(_ienvelope, "VEHICLE_FORM");
                       
                        // Every action, including reject and close, adds a row to the history
                        // table with the same action envelope.
                        _vehilce.Insert_Vehicle_History(_ienvelope, "VEHICLE_FORM_History");

                        // The success message is set before Complete, so if disposing the scope
                        // throws, the catch replaces it with the error.
                        Utilities.SetMessage(lblMessage, "Request has been " + Action + " successfully..", MessageType.Information);
                        _trans.Complete();
                    }

                }
                else
                {


                    // Ids 1, 3 and 4 set Accept, Inquiry or Approve respectively. Any other id,
                    // including the placeholder "0", sets none of them and leaves Action empty.
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                    {
                        Action = "Accepted";
                        _action.Accept = "Accepted";
                    }

                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                    {
                        Action = "put to Inquiry";
                        _action.Inquiry = "Inquired";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                    {
                        Action = "Approved";
                        _action.Approve = "Approved";
                    }

                    // The same transactional pattern as the reject and close branch, but the
                    // request is advanced through UpdateForm.
                    using (TransactionScope _trans = new TransactionScope())
                    {

                        IEnvelope _ienvelope = new Envelope();
                        _ienvelope.SetMaster(_action);

                        UpdateVehicleDataSubmitted();
                        UpdateVehicleMaintainanceSubmitted();
                       
                        // UpdateForm receives the action schema with the flag set above plus the
                        // stage values from the query string.
                        _vehilce.UpdateForm(_ienvelope, "VEHICLE_FORM");
                       
                        _vehilce.Insert_Vehicle_History(_ienvelope, "VEHICLE_FORM_History");

                        Utilities.SetMessage(lblMessage, "Request has been " + Action + " successfully..", MessageType.Information);
                        _trans.Complete();
                    }


                }

            }
            catch (Exception Exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(Exp.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, Exp.Message, MessageType.Error);
            }
        }
        #endregion

        /// <summary>
        /// Populates the form data.
        /// </summary>
        private void PopulateFormData()
        {
            // Errors here are shown in lblMessage rather than rethrown, so the page still renders
            // with blank employee labels if the lookup fails.
            try
            {



                lblName.Text = CommonMethods.UserContext.EmployeeName;

                IBLEmployee _iBLemp = SetupBLFactory.GetEmployee();
                // The employee set is kept in view state because SubmitActor later reads EMP_ID,
                // EMP_CODE, EMP_DESIGNATION and DPT_TITLE from its first row.
                _dsEmp = (DataSet)_iBLemp.GetAllEmpDataByCode(CommonMethods.UserContext.EmployeeCode).GetMaster();

                // Reads only the first row. An employee code with no match throws
                // IndexOutOfRangeException, which lands in the catch below.
                lbldes.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                lblLoc.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();

                // Produces the current month's full name in invariant culture, for example
                // "March", whatever the user's culture is. This text is part of every record key,
                // so it must match the stored month values.
                txt_month.Text = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day).ToString("MMMM",CultureInfo.InvariantCulture).ToString();

            }
            catch (Exception e)
            {
                string msg = Utilities.GetExceptionMessage(e.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, e.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Gets the work flow.
        /// </summary>
        private void GetWorkFlow()
        {
            // Loads the workflows for entity id "11" and keeps the DataSet in view state for
            // SubmitActor.
            IBLWF _iBLwf = WFBLFactory.GetWF();
            _dsWF = (DataSet)_iBLwf.GetWFByEntityID("11").GetMaster();

            rcb_WF.DataSource = _dsWF;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();
            // The placeholder inserted at index 0 shifts every workflow by one, so combo index n
            // corresponds to _dsWF row n - 1.
            rcb_WF.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        #region Actor Modifiable
        /// <summary>
        /// Check WorkFlow For Actor Modifiable
        /// </summary>
        /// <param name="_currStage">current stage</param>
        /// <param name="_tableName">table name</param>
        /// <param name="_WfID">workflow id</param>
        private void CheckWorkFlowForActorModifiable(int _currStage, string _tableName, string _WfID)
        {

            // Finds the stage definition for the chosen workflow and stage. Its WSG_ACTORS value
            // decides whether the candidate actors are the employee's immediate bosses or a fixed
            // employee list.
            DataSet _dsTemplateReqStages =CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_WfID, _currStage);


            if (_dsTemplateReqStages != null && _dsTemplateReqStages.Tables != null)
            {
                if (_dsTemplateReqStages.Tables[0].Rows != null && _dsTemplateReqStages.Tables[0].Rows.Count > 0)
                {
                    IBLCreateTemplateRequest _iBLTempReq = WFBLFactory.GetCreateTemplateRequest();
                    ImplementTemplate _impTemp = new ImplementTemplate();

                    // Only the first stage row is read, so if several rows come back the later
                    // ones are ignored.
                    string _Actors = _dsTemplateReqStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString();


                    switch (_Actors)
                    {
                        // "0" lists the immediate bosses of the signed-in employee.
                        case "0":
                            DataSet _dsImmediateBosses = new DataSet();
                            _dsImmediateBosses = CommonMethods.GetImmediateBossByEmpID(CommonMethods.UserContext.EmployeeID);

                            // When no bosses come back the list box is not rebound and keeps
                            // whatever items it already held.
                            if (_dsImmediateBosses.Tables[0].Rows.Count > 0)
                            {
                                BindActorListBox(_dsImmediateBosses);
                            }

                            break;

                        // "1" lists the employees tied to this stage's WSG_ID.
                        case "1":
                            DataSet _dsEmployes = CommonMethods.GetSpecificEmployee(_dsTemplateReqStages.Tables[0].Rows[0]["WSG_ID"].ToString());// Bind Employees

                            if (_dsEmployes.Tables[0].Rows.Count > 0)
                            {
                                BindActorListBox(_dsEmployes);
                            }
                            // Any other WSG_ACTORS value falls through with no binding, so the
                            // popup shows no new candidates.
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Bind Actor List Box
        /// </summary>
        /// <param name="_ds">dataset</param>
        private void BindActorListBox(DataSet _ds)
        {
            // The source table must have EMPFULLNAME and EMP_ID columns. The list shows the full
            // name and carries the employee id as the value.
            lstActorModifiy.DataSource = _ds.Tables[0];
            lstActorModifiy.DataTextField = "EMPFULLNAME";
            lstActorModifiy.DataValueField = "EMP_ID";
            lstActorModifiy.DataBind();
        }

        /// <summary>
        /// Submit Actors
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void btnSubmitActor_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before the submit attempt, so btnOk_Click skips the default
                // submission even when SubmitActor then throws.
                _pressSubmitBtn = 1;
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;

                Utilities.SetMessage(lblMessage2, "", MessageType.Information);

                // Any exception from validation, the actor check or the transaction is shown in
                // the popup's own message label.
                SubmitActor();
            }
            catch (Exception e_Submit)
            {
                imgerror2.Visible = true;
                imgsuccess2.Visible = false;
                Utilities.SetMessage(lblMessage2, e_Submit.Message, MessageType.Error);
            }

            // Runs after both success and failure so the popup's buttons are updated either way.
            ControlActionAndCancelButton();
        }

        /// <summary>
        /// Submit Actor
        /// </summary>
        private void SubmitActor()
        {
            // The loop only fills the request and history schemas and counts selections. Every
            // selected actor writes the same values into the same two objects, so several
            // selections still produce one request and one history entry.
            int _countSelectedActors = 0;
            int _stateProTran = 0;

            VehicleFormSchema _schemaVehicleForm = new VehicleFormSchema();
            VehicleFormActionSchema _vehicleActionSchema = new VehicleFormActionSchema();
             IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
            IEnvelope _ienvelope = new Envelope();
            IEnvelope _ienvelopeAction = new Envelope();

          

            foreach (ListItem _item in lstActorModifiy.Items)
            {
                if (_item.Selected == true)
                {
                    //***********Vehicle form request
                    _schemaVehicleForm.WF_ID = rcb_WF.SelectedValue;
                    // The request takes the sequence number shown on the page, so the detail rows
                    // already saved under that number belong to it.
                    _schemaVehicleForm.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    _schemaVehicleForm.FLD_REQ_CANCEL = 0;
                    // A new request starts at stage 1, not cancelled and not completed.
                    _schemaVehicleForm.FLD_CURRENT_STAGE = 1;
                    _schemaVehicleForm.FLD_COMPLETED = 0;
                    _schemaVehicleForm.FLD_DATE_SUBMIT = DateTime.Now;
                    // Requires _dsEmp, which only the normal entry path fills. On the redirect
                    // path this throws NullReferenceException, and the message appears in the
                    // popup.
                    _schemaVehicleForm.FLD_EMP_ID = _dsEmp.Tables[0].Rows[0]["EMP_ID"].ToString();
                    _schemaVehicleForm.FLD_EMP_NAME = CommonMethods.UserContext.EmployeeName;
                    _schemaVehicleForm.FLD_EMP_CODE = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    _schemaVehicleForm.FLD_DESIGNATION = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                    _schemaVehicleForm.FLD_EMP_DPT = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                    _schemaVehicleForm.FLD_MONTH =txt_month.Text;
                    _schemaVehicleForm.FLD_AREA = txt_Area.Text;
                    _schemaVehicleForm.FLD_VEHICLE_NO = txt_vehicleno.Text;
                    _ienvelope.SetMaster(_schemaVehicleForm);

                    //***********Vehicle form action history
                    _vehicleActionSchema.ActorName = CommonMethods.UserContext.EmployeeName;
                    _vehicleActionSchema.Actor_ID = CommonMethods.UserContext.EmployeeID;
                    _vehicleActionSchema.ActionDate = DateTime.Now;
                    _vehicleActionSchema.Submit = "Submitted";
                    _vehicleActionSchema.SeqNo = _schemaVehicleForm.FLD_SEQUENCENO;
                    // Reads the stage count of the chosen workflow. With the placeholder at index
                    // 0, a selected index of 2 reads _dsWF row 1, the second workflow returned.
                    _vehicleActionSchema.WF_Stages = Convert.ToInt32(_dsWF.Tables[0].Rows[rcb_WF.SelectedIndex - 1]["WF_NOOFSTAGES"]);
                    _vehicleActionSchema.CURR_STG = _schemaVehicleForm.FLD_CURRENT_STAGE;
                    _ienvelopeAction.SetMaster(_vehicleActionSchema);
                    

                    
                    _countSelectedActors++;

                }
            }

            // At least one actor must be ticked before anything is written.
            if (_countSelectedActors == 0)
                throw new Exception("Please Select Employee.");

            //inserting both request and its logs in one section
            using (TransactionScope _Trans = new TransactionScope())
            {
                // The three submitted flags, the request insert and the history insert form one
                // unit. An exception in any of them skips Complete, and enlisted work is rolled
                // back.
                UpdateVehicleDataSubmitted();
                UpdateVehicleMaintainanceSubmitted();
                UpdateVehicleChicksSubmitted();

                 _vehicle.Insert_Vehicle(_ienvelope);
            
                _vehicle.Insert_Vehicle_History(_ienvelopeAction, "VEHICLE_FORM_History");

                _Trans.Complete();
                // The flag is set only after Complete, so the success UI below appears only when
                // the whole unit went through.
                _stateProTran = 1;
            }
            if (_stateProTran == 1)
            {
                imgsuccess2.Visible = true;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "Request Sent Successfully.", MessageType.Information);
                btnSubmitActor.Enabled = false;
                btn_Save.Enabled = false;
                // Locks the grids, text boxes and search buttons so the submitted request cannot
                // be changed from this page.
                DisableControls();
            }
        }

        /// <summary>
        /// Disables the controls.
        /// </summary>
        private void DisableControls()
        {
            // Turns off editing for everything tied to the request key, including both grids and
            // the total and search buttons.
            GridVehicleData.Enabled = false;
            GridVehicleMaintainance.Enabled = false;
            txt_Area.Enabled = false;
            txt_vehicleno.Enabled = false;
            txt_admin.Enabled = false;
            txt_chicks.Enabled = false;
            txt_farms.Enabled = false;
            txt_feed.Enabled = false;
            btn_GetTotals.Enabled = false;
            btn_SearchVehicleData.Enabled = false;
        }


        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void btnOk_Click(object sender, EventArgs e)
        {
            // Closing the popup clears its message first. If submit was never pressed in this
            // page's lifetime, the default-workflow routine runs instead.
            try
            {
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;

                Utilities.SetMessage(lblMessage2, "", MessageType.Information);


                if (_pressSubmitBtn == 0)
                {
                    SubmitDefaultWorrkFlowOnCrossButton();
                }


                // Clears the shared actor list and then hides the popup, so a later save starts
                // with an empty list.
                GlobalVariableClass.LstActorModify.Clear();
                ModalPopupActor.Hide();
                ControlActionAndCancelButton();
            }
            catch (Exception ex)
            {
                // Errors here go to the main message label, not the popup label, because the popup
                // is being closed.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

            }
        }

        /// <summary>
        /// Submits the default worrk flow on cross button.
        /// </summary>
        private void SubmitDefaultWorrkFlowOnCrossButton()
        {
        }

        /// <summary>
        /// Controls the action and cancel button.
        /// </summary>
        private void ControlActionAndCancelButton()
        {

        }
        #endregion

        #region Attach Evidence
        #region Attach Evidence
        /// <summary>
        /// Handles the Click event of the LinkButton4 control.
        /// </summary>
        /// <param name="sender">object by default</param>
        /// <param name="e">eventargs by default</param>
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            // Opening the attachment window needs a workflow, because the workflow id is one of
            // the values passed to it.
            try
            {
                if (rcb_WF.SelectedIndex <= 0)
                {
                    throw new Exception("Kindly Select Workflow");
                }
                // Registers a startup script that calls the client function OpenSingleChangeWindow
                // with the attachment page URL. The template id, sequence number, workflow,
                // employee and mode are concatenated into the query string.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "OpenWindow", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + lblTmp_Id.Text + "&SeqNo=" + lblSeqNo.Text + "&WFId=" + rcb_WF.SelectedValue.ToString() + "&EmpId=" + CommonMethods.UserContext.EmployeeID + "&Mode=Attach');", true);

            }
            catch (Exception Exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(Exp.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, Exp.Message, MessageType.Error);
            }
        }

        #endregion

        #endregion

        #region Vehicle Grids

        /// <summary>
        /// Vehicle chicks seach.
        /// </summary>
        private void VehicleChicksSeach()
        {

            // Loads the chicks allocation row for the current key, with "0" as the last criterion,
            // and copies its four values into the text boxes.
            IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
            DataSet ds = new DataSet();

            ds = (DataSet)_vehicle.GetVehicleChicksbyCriteria(rcb_WF.SelectedValue, Convert.ToInt32(lblSeqNo.Text),
                CommonMethods.UserContext.EmployeeID, txt_month.Text, txt_vehicleno.Text, "0").GetMaster();

            // With no stored row, all four boxes reset to "0", so a later insert or update sends
            // zeros rather than stale values.
            if (ds.Tables[0].Rows.Count > 0)
            {
                txt_chicks.Text = ds.Tables[0].Rows[0]["V_CHICKS"].ToString();
                txt_feed.Text = ds.Tables[0].Rows[0]["V_FEED"].ToString();
                txt_farms.Text = ds.Tables[0].Rows[0]["V_FARMS"].ToString();
                txt_admin.Text = ds.Tables[0].Rows[0]["V_ADMIN"].ToString();
            }
            else
            {
                txt_chicks.Text = "0";
                txt_feed.Text = "0";
                txt_farms.Text = "0";
                txt_admin.Text = "0";
            }
            
        }

        /// <summary>
        /// Vehicle maintainance seach.
        /// </summary>
        private void VehicleMaintainanceSeach()
        {

            // Only assigns the maintenance grid's data source. Callers must call DataBind
            // themselves, or rely on NeedDataSource to pick it up during a rebind.
            IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
            DataSet ds = new DataSet();

            ds = (DataSet)_vehicle.GetVehicleMaintainancebyCriteria(rcb_WF.SelectedValue, Convert.ToInt32(lblSeqNo.Text),
                CommonMethods.UserContext.EmployeeID, txt_month.Text, txt_vehicleno.Text, "0").GetMaster();

            GridVehicleMaintainance.DataSource = ds.Tables[0];
            GridVehicleData.Visible = true;
          
        }

        /// <summary>
        /// Vehicle Data Seach
        /// </summary>
        private void VehicleDataSeach()
        {

            // Assigns the daily grid's data source from the stored rows for the current key.
            // Binding is left to the caller or to the grid's own rebind cycle.
            IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
            DataSet ds = new DataSet();

            ds = (DataSet)_vehicle.GetVehicleDatabyCriteria(rcb_WF.SelectedValue, Convert.ToInt32(lblSeqNo.Text),
                CommonMethods.UserContext.EmployeeID, txt_month.Text, txt_vehicleno.Text, "0").GetMaster();

            GridVehicleData.DataSource = ds.Tables[0];
            GridVehicleData.Visible = true;
        }

        /// <summary>
        /// Get Sum Total VD 
        /// </summary>
        private void GetSumTotalVD()
        {
            // Reads the stored VDTOTAL for the current key. An empty result sets the label to "0"
            // so the grand-total addition still has a number.
            IBLVehicleForm vehicle = EssBLFactory.GetVehicleForm();
            DataSet ds = new DataSet();

            ds = (DataSet)vehicle.GetVehicleDataTotalSumbyCriteria(rcb_WF.SelectedValue, Convert.ToInt32(lblSeqNo.Text),
                CommonMethods.UserContext.EmployeeID, txt_month.Text, txt_vehicleno.Text, "0").GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                lblTotalVD.Text = ds.Tables[0].Rows[0]["VDTOTAL"].ToString();
            }
            else
            {
                lblTotalVD.Text = "0";
            }
           
        }

        /// <summary>
        /// Get Sum Total VM
        /// </summary>
        private void GetSumTotalVM()
        {
            // Reads the stored VMTOTAL for the current key, with the same "0" fallback.
            IBLVehicleForm vehicle = EssBLFactory.GetVehicleForm();
            DataSet ds = new DataSet();

            ds = (DataSet)vehicle.GetVehicleMaintainanceTotalSumbyCriteria(rcb_WF.SelectedValue, Convert.ToInt32(lblSeqNo.Text),
                CommonMethods.UserContext.EmployeeID, txt_month.Text, txt_vehicleno.Text, "0").GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                lblTotalVM.Text = ds.Tables[0].Rows[0]["VMTOTAL"].ToString();
            }
            else
            {
                lblTotalVM.Text = "0";
            }
        }

        /// <summary>
        /// Insert Grid Rows
        /// </summary>
        private void InsertGridRows()
        {
            // Copies every row shown in the daily grid into a new insert, reusing one schema
            // object, and then inserts one chicks row. Only the chicks insert result decides
            // whether the grid is rebound.
            int _result = 0;

            IBLVehicleForm vehicle = EssBLFactory.GetVehicleForm();
            IEnvelope _ienvelope = new Envelope();
            VehicleDataSchema _schema = new VehicleDataSchema();
            
            foreach (GridDataItem item in GridVehicleData.Items)
            {
                // Each value is read from the label template of its column, so the rows must be in
                // display mode for the labels to hold the shown values.
                Label LblDate = (Label)item["VD_DATE"].FindControl("lblVD_Date");
                Label LblMorning = (Label)item["MR_MORNING"].FindControl("lblMorning");
                Label LblEvening = (Label)item["MR_EVENING"].FindControl("lblEvening");
                Label LblTotal_KMRun = (Label)item["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                Label LblDeparture = (Label)item["TIMING_DEPARTURE"].FindControl("lblDeparture");
                Label LblArrival = (Label)item["TIMING_ARRIVAL"].FindControl("lblArrival");
                Label LblPlace_Visited = (Label)item["PLACE_VISITED"].FindControl("lblPlace_Visited");
                Label LblBus = (Label)item["TA_BUS"].FindControl("lblBus");
                Label LblRail = (Label)item["TA_RAIL"].FindControl("lblRail");
                Label LblNStay_Hotel = (Label)item["N_STAY_HOTEL"].FindControl("lblNStay_Hotel");
                Label LblNStay_Own = (Label)item["N_STAY_OWN"].FindControl("lblNStay_Own");
                Label LblPetrol = (Label)item["PETROL"].FindControl("lblPetrol");

                _schema.WF_ID = rcb_WF.SelectedValue;
                _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                _schema.EMP_ID = CommonMethods.UserContext.EmployeeID;
                _schema.VD_MONTH = txt_month.Text;
                _schema.FLD_VEHICLE_NO = txt_vehicleno.Text;
                // The date labels are parsed with the current culture.
                _schema.VD_DATE = Convert.ToDateTime(LblDate.Text).Date;
                _schema.MR_MORNING = Convert.ToDecimal(LblMorning.Text);
                _schema.MR_EVENING =Convert.ToDecimal(LblEvening.Text);
                _schema.TOTAL_KMRUN = LblTotal_KMRun.Text;
                // Taking .Date keeps only the day, so a departure or arrival at half past eight is
                // stored as midnight of that day.
                _schema.TIMING_DEPARTURE = Convert.ToDateTime(LblDeparture.Text).Date;
                _schema.TIMING_ARRIVAL = Convert.ToDateTime(LblArrival.Text).Date;
                _schema.PLACE_VISITED = LblPlace_Visited.Text;
                _schema.TA_BUS = LblBus.Text;
                _schema.TA_RAIL = LblRail.Text;
                _schema.N_STAY_HOTEL = LblNStay_Hotel.Text;
                _schema.N_STAY_OWN = LblNStay_Own.Text;
                _schema.PETROL = LblPetrol.Text;
                // TOTAL comes from the row's data key, not from the recomputed total label, so the
                // grid must list TOTAL among its data key names.
                _schema.TOTAL = item.GetDataKeyValue("TOTAL").ToString();
                _schema.IsSubmitted = "0";


                _ienvelope.SetMaster(_schema);

                // Each call overwrites _result, so a failed row insert is not seen once the loop
                // moves on.
                _result = vehicle.Insert_VehicleData(_ienvelope);

            }

            //Insert VEHICLE CHICKS Table

            VehicleChicksSchema VC = new VehicleChicksSchema();
            VC.WF_ID = rcb_WF.SelectedValue;
            VC.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
            VC.EMP_ID = CommonMethods.UserContext.EmployeeID;
            VC.V_MONTH = txt_month.Text;
            VC.FLD_VEHICLE_NO = txt_vehicleno.Text;
            VC.V_CHICKS = txt_chicks.Text;
            VC.V_FARMS = txt_farms.Text;
            VC.V_FEED = txt_feed.Text;
            VC.V_ADMIN = txt_admin.Text;

            _ienvelope.SetMaster(VC);

            _result = vehicle.Insert_VehicleChicks(_ienvelope);

            // The rebind and progress cleanup depend solely on the chicks insert returning 1.
            if (_result == 1)
            {
                GridVehicleData.DataBind();
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                // Calls the page's client-side $.hideprogress so the busy indicator started for
                // the postback is removed.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Populate vehicle grid with no records.
        /// </summary>
        private void PopulateVehicleGridwithNoRecords()
        {
           
            // Builds an empty table with only column names, so the grid renders its structure and
            // footer add row without any data rows.
            DataSet ds = new DataSet();

            ds.Tables.Add("Table1");
            ds.Tables[0].Columns.Add("DATE");
            ds.Tables[0].Columns.Add("MR_MORNING");
            ds.Tables[0].Columns.Add("MR_EVENING");
            ds.Tables[0].Columns.Add("TOTAL_KMRUN");
            ds.Tables[0].Columns.Add("TIMING_DEPARTURE");
            ds.Tables[0].Columns.Add("TIMING_ARRIVAL");
            ds.Tables[0].Columns.Add("PLACE_VISITED");
            ds.Tables[0].Columns.Add("TA_BUS");
            ds.Tables[0].Columns.Add("TA_RAIL");
            ds.Tables[0].Columns.Add("N_STAY_HOTEL");
            ds.Tables[0].Columns.Add("N_STAY_OWN");
            ds.Tables[0].Columns.Add("PETROL");
            ds.Tables[0].Columns.Add("TOTAL");


            // Binding a zero-row table gives the grid its empty state on first load, when
            // NeedDataSource deliberately does nothing.
            GridVehicleData.DataSource = ds.Tables[0];
            GridVehicleData.DataBind();
            GridVehicleData.Visible = true;  

        }

        /// <summary>
        /// Populate Vevicle Grid
        /// </summary>
        /// <param name="dset">dataset</param>
        private void PopulateVevicleGrid(DataSet dset)
        {
            //Get Month Period
            int _days;
            // Finds the calendar period that contains today, then appends one placeholder row per
            // day of that period to the caller's table and binds it to the daily grid.
            DateTime _fromDate, _toDate;
            IBLCalenderPeriod _iBLCP = SetupBLFactory.GetCalenderPeriod();
            IEnvelope _iEnvelope = new Envelope();

            CalenderPeriodSchema _schema = new CalenderPeriodSchema();
            _schema.StartDate = DateTime.Now.Date;
            _iEnvelope.SetMaster(_schema);
            // A period id of "0", or empty, means no period covers today, and the method stops
            // with an exception before touching the grid.
            string _clpid = Convert.ToString(_iBLCP.GetPeriodByDate(_iEnvelope));
            if (_clpid == "0" || string.IsNullOrEmpty(_clpid))
            {
                throw new Exception("Invalid Period ID Check Calendar");
            }
            // The same envelope is reused, now carrying the period id string as its master for
            // GetByID.
            _iEnvelope.SetMaster(_clpid);
            DataSet _dsCalenderPeriod = (DataSet)_iBLCP.GetByID(_iEnvelope).GetMaster();
            if (_dsCalenderPeriod != null && _dsCalenderPeriod.Tables[0].Rows.Count > 0)
            {
                _fromDate = Convert.ToDateTime(_dsCalenderPeriod.Tables[0].Rows[0]["clp_datestart"]);
                _toDate = Convert.ToDateTime(_dsCalenderPeriod.Tables[0].Rows[0]["clp_dateend"]);

                // The span is inclusive of both ends: a period whose end is 30 days after its
                // start gives 31 rows.
                _days = _toDate.Subtract(_fromDate).Days + 1;


                for (int i = 0; i < _days; i++)
                {
                    // The caller's table must already have VD_DATE and the other named columns, or
                    // assigning by column name throws ArgumentException.
                    DataRow drow = dset.Tables[0].NewRow();

                    // Dates are stored as day, abbreviated month and year text, which is later
                    // parsed back by the labels' Convert.ToDateTime calls.
                    drow["VD_DATE"] = _fromDate.ToString("dd-MMM-yyyy").ToString();
                    drow["VD_DATE"] = _fromDate.ToString("dd-MMM-yyyy").ToString();
                    drow["MR_MORNING"] = 0;
                    drow["MR_MORNING"] = 0;
                    drow["MR_EVENING"] = 0;
                    drow["MR_EVENING"] = 0;
                    drow["TOTAL_KMRUN"] = "0";
                    drow["TOTAL_KMRUN"] = "0";
                    drow["TIMING_ARRIVAL"] ="00:00:00";
                    drow["TIMING_ARRIVAL"] ="00:00:00";
                    drow["TIMING_DEPARTURE"] = "00:00:00";
                    drow["TIMING_DEPARTURE"] = "00:00:00";
                    drow["PLACE_VISITED"] = "0";
                    drow["PLACE_VISITED"] = "0";
                    drow["TA_BUS"] = "0";
                    drow["TA_BUS"] = "0";
                    drow["TA_RAIL"] = "0";
                    drow["TA_RAIL"] = "0";
                    drow["N_STAY_HOTEL"] = "0";
                    drow["N_STAY_HOTEL"] = "0";
                    drow["N_STAY_OWN"] = "0";
                    drow["N_STAY_OWN"] = "0";
                    drow["PETROL"] = "0";
                    drow["PETROL"] = "0";
                    drow["TOTAL"] = "0";
                    drow["TOTAL"] = "0";

                    
                    dset.Tables[0].Rows.Add(drow);

                    // Moves to the next calendar day, so month and year boundaries inside the
                    // period are handled by DateTime.
                    _fromDate = _fromDate.AddDays(1);

                }
            }

            // The grid is bound even when the period lookup returns no row, showing whatever rows
            // the caller's table already held.
            GridVehicleData.DataSource = dset.Tables[0];
            GridVehicleData.DataBind();
            GridVehicleData.Visible = true;
        }

        /// <summary>
        /// Griids the vehicle data_ item command.
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="e">eventargs by default</param>
        protected void GridVehicleData_ItemCommand(object source, GridCommandEventArgs e)
        {

            // Every command first clears the status images and message, so a previous error
            // disappears as soon as the user acts on the grid.
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            Utilities.SetMessage(lblMessage, "", MessageType.Information);


            #region EditVD


            // Edit mode is done by swapping visibility between labels and editors inside the same
            // row, not by the grid's built-in edit mode. Date and total km stay read-only labels.
            if (e.CommandName.Equals("EditVD"))
            {
                // The cast requires a data row. A footer or header item would throw
                // InvalidCastException here, and this branch has no catch around it.
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVD");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVD");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVD");
                ImageButton lnkbtn_Delete = (ImageButton)item["Action"].FindControl("lnkDeleteVD");

                Label LblDate = (Label)item["VD_DATE"].FindControl("lblVD_Date");
                Label LblMorning = (Label)item["MR_MORNING"].FindControl("lblMorning");
                RadNumericTextBox Txt_Morning_Edit = (RadNumericTextBox)item["MR_MORNING"].FindControl("txtMorning_Edit");
                Label LblEvening = (Label)item["MR_EVENING"].FindControl("lblEvening");
                RadNumericTextBox Txt_Evening_Edit = (RadNumericTextBox)item["MR_EVENING"].FindControl("txtEvening_Edit");
                Label LblTotal_KMRun = (Label)item["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                Label LblDeparture = (Label)item["TIMING_DEPARTURE"].FindControl("lblDeparture");
                RadTimePicker Rdp_Departure_Edit = (RadTimePicker)item["TIMING_DEPARTURE"].FindControl("txtDeparture_Edit");
                Label LblArrival = (Label)item["TIMING_ARRIVAL"].FindControl("lblArrival");
                RadTimePicker Rdp_Arrival_Edit = (RadTimePicker)item["TIMING_ARRIVAL"].FindControl("txtArrival_Edit");
                Label LblPlace_Visited = (Label)item["PLACE_VISITED"].FindControl("lblPlace_Visited");
                TextBox Txt_Place_Visited_Edit = (TextBox)item["PLACE_VISITED"].FindControl("txtPlace_Visited_Edit");
                Label LblBus = (Label)item["TA_BUS"].FindControl("lblBus");
                RadNumericTextBox Txt_Bus_Edit = (RadNumericTextBox)item["TA_BUS"].FindControl("txtBus_Edit");
                Label LblRail = (Label)item["TA_RAIL"].FindControl("lblRail");
                RadNumericTextBox Txt_Rail_Edit = (RadNumericTextBox)item["TA_RAIL"].FindControl("txtRail_Edit");
                Label LblNStay_Hotel = (Label)item["N_STAY_HOTEL"].FindControl("lblNStay_Hotel");
                RadNumericTextBox Txt_NStay_Hotel_Edit = (RadNumericTextBox)item["N_STAY_HOTEL"].FindControl("txtNStay_Hotel_Edit");
                Label LblNStay_Own = (Label)item["N_STAY_OWN"].FindControl("lblNStay_Own");
                RadNumericTextBox Txt_NStay_Own_Edit = (RadNumericTextBox)item["N_STAY_OWN"].FindControl("txtNStay_Own_Edit");
                Label LblPetrol = (Label)item["PETROL"].FindControl("lblPetrol");
                RadNumericTextBox Txt_Petrol_Edit = (RadNumericTextBox)item["PETROL"].FindControl("txtPetrol_Edit");

               

                // Edit and delete are hidden while update and cancel appear, so only one pair of
                // actions is offered at a time.
                lnkbtn_Edit.Visible = false;
                lnkbtn_Delete.Visible = false;
                lnkbtn_Update.Visible = true;
                lnkbtn_Cancel.Visible = true;

                LblDate.Visible = true;
                LblMorning.Visible = false;
                Txt_Morning_Edit.Visible = true;
                LblEvening.Visible = false;
                Txt_Evening_Edit.Visible = true;
                LblTotal_KMRun.Visible = true;
                LblDeparture.Visible = false;
                Rdp_Departure_Edit.Visible = true;
                LblArrival.Visible = false;
                Rdp_Arrival_Edit.Visible = true;
                LblPlace_Visited.Visible = false;
                Txt_Place_Visited_Edit.Visible = true;
                LblBus.Visible = false;
                Txt_Bus_Edit.Visible = true;
                LblRail.Visible = false;
                Txt_Rail_Edit.Visible = true;
                LblNStay_Hotel.Visible = false;
                Txt_NStay_Hotel_Edit.Visible = true;
                LblNStay_Own.Visible = false;
                Txt_NStay_Own_Edit.Visible = true;
                LblPetrol.Visible = false;
                Txt_Petrol_Edit.Visible = true;

                // Removes the client busy indicator once the row has switched mode.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }


            #endregion

            #region CancelVD

            // Switches the row back to labels without reloading data, so values typed into the
            // hidden editors are discarded from view but not saved.
            if (e.CommandName.Equals("CancelVD"))
            {
                GridDataItem item = (GridDataItem)e.Item;


                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVD");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVD");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVD");
                ImageButton lnkbtn_Delete = (ImageButton)item["Action"].FindControl("lnkDeleteVD");

                Label LblDate = (Label)item["VD_DATE"].FindControl("lblVD_Date");
                Label LblMorning = (Label)item["MR_MORNING"].FindControl("lblMorning");
                RadNumericTextBox Txt_Morning_Edit = (RadNumericTextBox)item["MR_MORNING"].FindControl("txtMorning_Edit");
                Label LblEvening = (Label)item["MR_EVENING"].FindControl("lblEvening");
                RadNumericTextBox Txt_Evening_Edit = (RadNumericTextBox)item["MR_EVENING"].FindControl("txtEvening_Edit");
                Label LblTotal_KMRun = (Label)item["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                Label LblDeparture = (Label)item["TIMING_DEPARTURE"].FindControl("lblDeparture");
                RadTimePicker Rdp_Departure_Edit = (RadTimePicker)item["TIMING_DEPARTURE"].FindControl("txtDeparture_Edit");
                Label LblArrival = (Label)item["TIMING_ARRIVAL"].FindControl("lblArrival");
                RadTimePicker Rdp_Arrival_Edit = (RadTimePicker)item["TIMING_ARRIVAL"].FindControl("txtArrival_Edit");
                Label LblPlace_Visited = (Label)item["PLACE_VISITED"].FindControl("lblPlace_Visited");
                TextBox Txt_Place_Visited_Edit = (TextBox)item["PLACE_VISITED"].FindControl("txtPlace_Visited_Edit");
                Label LblBus = (Label)item["TA_BUS"].FindControl("lblBus");
                RadNumericTextBox Txt_Bus_Edit = (RadNumericTextBox)item["TA_BUS"].FindControl("txtBus_Edit");
                Label LblRail = (Label)item["TA_RAIL"].FindControl("lblRail");
                RadNumericTextBox Txt_Rail_Edit = (RadNumericTextBox)item["TA_RAIL"].FindControl("txtRail_Edit");
                Label LblNStay_Hotel = (Label)item["N_STAY_HOTEL"].FindControl("lblNStay_Hotel");
                RadNumericTextBox Txt_NStay_Hotel_Edit = (RadNumericTextBox)item["N_STAY_HOTEL"].FindControl("txtNStay_Hotel_Edit");
                Label LblNStay_Own = (Label)item["N_STAY_OWN"].FindControl("lblNStay_Own");
                RadNumericTextBox Txt_NStay_Own_Edit = (RadNumericTextBox)item["N_STAY_OWN"].FindControl("txtNStay_Own_Edit");
                Label LblPetrol = (Label)item["PETROL"].FindControl("lblPetrol");
                RadNumericTextBox Txt_Petrol_Edit = (RadNumericTextBox)item["PETROL"].FindControl("txtPetrol_Edit");


               
                // Restores the display action pair and hides update and cancel.
                lnkbtn_Edit.Visible = true;
                lnkbtn_Delete.Visible = true;
                lnkbtn_Update.Visible = false;
                lnkbtn_Cancel.Visible = false;

                LblDate.Visible = true;
                LblMorning.Visible = true;
                Txt_Morning_Edit.Visible = false;
                LblEvening.Visible = true;
                Txt_Evening_Edit.Visible = false;
                LblTotal_KMRun.Visible = true;
                LblDeparture.Visible = true;
                Rdp_Departure_Edit.Visible = false;
                LblArrival.Visible = true;
                Rdp_Arrival_Edit.Visible = false;
                LblPlace_Visited.Visible = true;
                Txt_Place_Visited_Edit.Visible = false;
                LblBus.Visible = true;
                Txt_Bus_Edit.Visible = false;
                LblRail.Visible = true;
                Txt_Rail_Edit.Visible = false;
                LblNStay_Hotel.Visible = true;
                Txt_NStay_Hotel_Edit.Visible = false;
                LblNStay_Own.Visible = true;
                Txt_NStay_Own_Edit.Visible = false;
                LblPetrol.Visible = true;
                Txt_Petrol_Edit.Visible = false;

             
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region UpdateVD
            // Reads the editors, fills blanks with zero and missing times with today, recomputes
            // km and total on the server, updates the daily row, and then rewrites the chicks row.
            if (e.CommandName.Equals("UpdateVD"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVD");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVD");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVD");
               
                Label LblDate = (Label)item["VD_DATE"].FindControl("lblVD_Date");
                RadNumericTextBox Txt_Morning_Edit = (RadNumericTextBox)item["MR_MORNING"].FindControl("txtMorning_Edit");
                RadNumericTextBox Txt_Evening_Edit = (RadNumericTextBox)item["MR_EVENING"].FindControl("txtEvening_Edit");
                Label LblTotal_KMRun = (Label)item["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                RadTimePicker Rdp_Departure_Edit = (RadTimePicker)item["TIMING_DEPARTURE"].FindControl("txtDeparture_Edit");
                RadTimePicker Rdp_Arrival_Edit = (RadTimePicker)item["TIMING_ARRIVAL"].FindControl("txtArrival_Edit");
                TextBox Txt_Place_Visited_Edit = (TextBox)item["PLACE_VISITED"].FindControl("txtPlace_Visited_Edit");
                RadNumericTextBox Txt_Bus_Edit = (RadNumericTextBox)item["TA_BUS"].FindControl("txtBus_Edit");
                RadNumericTextBox Txt_Rail_Edit = (RadNumericTextBox)item["TA_RAIL"].FindControl("txtRail_Edit");
                RadNumericTextBox Txt_NStay_Hotel_Edit = (RadNumericTextBox)item["N_STAY_HOTEL"].FindControl("txtNStay_Hotel_Edit");
                RadNumericTextBox Txt_NStay_Own_Edit = (RadNumericTextBox)item["N_STAY_OWN"].FindControl("txtNStay_Own_Edit");
                RadNumericTextBox Txt_Petrol_Edit = (RadNumericTextBox)item["PETROL"].FindControl("txtPetrol_Edit");
                Label LblVD_Total = (Label)item["TOTAL"].FindControl("lblVD_Total");

                try
                {
                    IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
                    IEnvelope _ienvelope = new Envelope();
                    VehicleDataSchema _schema = new VehicleDataSchema();
                    int ret = 0;


                    // Empty numeric editors are set to "0" so the Convert.ToDecimal calls below do
                    // not throw FormatException.
                    if (string.IsNullOrWhiteSpace(Txt_Morning_Edit.Text)) Txt_Morning_Edit.Text = "0";
                    if (string.IsNullOrWhiteSpace(Txt_Evening_Edit.Text)) Txt_Evening_Edit.Text = "0";

                    // An unset time picker gets today's date at midnight, so the HasValue checks
                    // below are always true.
                    if (!Rdp_Arrival_Edit.SelectedDate.HasValue) Rdp_Arrival_Edit.SelectedDate = DateTime.Now.Date;
                    if (!Rdp_Departure_Edit.SelectedDate.HasValue) Rdp_Departure_Edit.SelectedDate = DateTime.Now.Date;

                    if (string.IsNullOrWhiteSpace(Txt_Bus_Edit.Text)) Txt_Bus_Edit.Text = "0";
                    if (string.IsNullOrWhiteSpace(Txt_Rail_Edit.Text)) Txt_Rail_Edit.Text = "0";
                    if (string.IsNullOrWhiteSpace(Txt_NStay_Hotel_Edit.Text)) Txt_NStay_Hotel_Edit.Text = "0";

                    if (string.IsNullOrWhiteSpace(Txt_NStay_Own_Edit.Text)) Txt_NStay_Own_Edit.Text = "0";
                    if (string.IsNullOrWhiteSpace(Txt_Petrol_Edit.Text)) Txt_Petrol_Edit.Text = "0";

                    _schema.WF_ID = rcb_WF.SelectedValue;
                    _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    // The row key comes from the grid's data keys, not from the page controls. The
                    // grid must declare EMP_ID, VD_MONTH and FLD_VEHICLE_NO as data key names or
                    // ToString throws on null.
                    _schema.EMP_ID = item.GetDataKeyValue("EMP_ID").ToString();
                    _schema.VD_MONTH = item.GetDataKeyValue("VD_MONTH").ToString();
                    _schema.FLD_VEHICLE_NO = item.GetDataKeyValue("FLD_VEHICLE_NO").ToString();
                    // The day is taken from the read-only date label and parsed with the current
                    // culture. Together with the data keys it identifies the row to update.
                    _schema.VD_DATE = Convert.ToDateTime(LblDate.Text).Date;
                    _schema.MR_MORNING = Convert.ToDecimal(Txt_Morning_Edit.Text);
                    _schema.MR_EVENING =Convert.ToDecimal(Txt_Evening_Edit.Text);
                    // Total km is morning plus evening: 42.5 and 37 give "79.5".
                    _schema.TOTAL_KMRUN =
                        Convert.ToString(
                                            Convert.ToDecimal(Txt_Morning_Edit.Text)
                                            +
                                             Convert.ToDecimal(Txt_Evening_Edit.Text));

                    if (Rdp_Arrival_Edit.SelectedDate.HasValue) _schema.TIMING_ARRIVAL = Rdp_Arrival_Edit.SelectedDate.Value;
                    if (Rdp_Departure_Edit.SelectedDate.HasValue) _schema.TIMING_DEPARTURE = Rdp_Departure_Edit.SelectedDate.Value;

                    _schema.PLACE_VISITED = Txt_Place_Visited_Edit.Text;
                    _schema.TA_BUS = Txt_Bus_Edit.Text;
                    _schema.TA_RAIL = Txt_Rail_Edit.Text;
                    _schema.N_STAY_HOTEL = Txt_NStay_Hotel_Edit.Text;
                    _schema.N_STAY_OWN = Txt_NStay_Own_Edit.Text;
                    _schema.PETROL = Txt_Petrol_Edit.Text;
                    // The row total adds morning, evening, bus, rail, hotel, own stay and petrol.
                    // For example 40 + 35 + 100 + 0 + 500 + 0 + 1200 = "1875".
                    _schema.TOTAL =
                        Convert.ToString(
                            Convert.ToDecimal(Txt_Morning_Edit.Text)
                            +
                             Convert.ToDecimal(Txt_Evening_Edit.Text)
                             +
                             Convert.ToDecimal(Txt_Bus_Edit.Text)
                             +
                             Convert.ToDecimal(Txt_Rail_Edit.Text)
                             +
                             Convert.ToDecimal(Txt_NStay_Hotel_Edit.Text)
                             +
                             Convert.ToDecimal(Txt_NStay_Own_Edit.Text)
                             +
                             Convert.ToDecimal(Txt_Petrol_Edit.Text));


                    _ienvelope.SetMaster(_schema);

                    // ret is overwritten by the chicks update below, so only that second result
                    // decides the refresh.
                    ret = _vehicle.Update_VehicleData(_ienvelope);

                    //Update VEHICLE CHICKS Table

                    _ienvelope = new Envelope();

                    VehicleChicksSchema VC = new VehicleChicksSchema();
                    VC.WF_ID = rcb_WF.SelectedValue;
                    VC.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    VC.EMP_ID = item.GetDataKeyValue("EMP_ID").ToString();
                    VC.V_MONTH = item.GetDataKeyValue("VD_MONTH").ToString();
                    VC.FLD_VEHICLE_NO = item.GetDataKeyValue("FLD_VEHICLE_NO").ToString();
                    // The chicks row is rewritten with the four text box values as they stand now,
                    // keyed by the same row data keys.
                    VC.V_CHICKS = txt_chicks.Text;
                    VC.V_FARMS = txt_farms.Text;
                    VC.V_FEED = txt_feed.Text;
                    VC.V_ADMIN = txt_admin.Text;

                    _ienvelope.SetMaster(VC);

                    ret = _vehicle.Update_VehicleChicks(_ienvelope);
               

                    // The grid, and the chicks boxes, are reloaded only when the chicks update
                    // reports 1.
                    if (ret == 1)
                    {
                        // Re-querying before DataBind shows the stored values, including the
                        // server-computed km and total.
                        VehicleDataSeach();
                        GridVehicleData.DataBind();
                        VehicleChicksSeach();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex_VD)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex_VD.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex_VD.Message, MessageType.Error);
                    // The progress indicator is cleared on failure too, so the page does not stay
                    // busy after an error.
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region DeleteVD
            // Deletes the daily row identified by its data keys and date, then sends a chicks
            // delete built from the same key and the current box values.
            if (e.CommandName.Equals("DeleteVD"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVD");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVD");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVD");

                Label LblDate = (Label)item["VD_DATE"].FindControl("lblVD_Date");
                RadNumericTextBox Txt_Morning_Edit = (RadNumericTextBox)item["MR_MORNING"].FindControl("txtMorning_Edit");
                RadNumericTextBox Txt_Evening_Edit = (RadNumericTextBox)item["MR_EVENING"].FindControl("txtEvening_Edit");
                Label LblTotal_KMRun = (Label)item["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                RadTimePicker Rdp_Departure_Edit = (RadTimePicker)item["TIMING_DEPARTURE"].FindControl("txtDeparture_Edit");
                RadTimePicker Rdp_Arrival_Edit = (RadTimePicker)item["TIMING_ARRIVAL"].FindControl("txtArrival_Edit");
                TextBox Txt_Place_Visited_Edit = (TextBox)item["PLACE_VISITED"].FindControl("txtPlace_Visited_Edit");
                RadNumericTextBox Txt_Bus_Edit = (RadNumericTextBox)item["TA_BUS"].FindControl("txtBus_Edit");
                RadNumericTextBox Txt_Rail_Edit = (RadNumericTextBox)item["TA_RAIL"].FindControl("txtRail_Edit");
                RadNumericTextBox Txt_NStay_Hotel_Edit = (RadNumericTextBox)item["N_STAY_HOTEL"].FindControl("txtNStay_Hotel_Edit");
                RadNumericTextBox Txt_NStay_Own_Edit = (RadNumericTextBox)item["N_STAY_OWN"].FindControl("txtNStay_Own_Edit");
                RadNumericTextBox Txt_Petrol_Edit = (RadNumericTextBox)item["PETROL"].FindControl("txtPetrol_Edit");
                Label LblVD_Total = (Label)item["TOTAL"].FindControl("lblVD_Total");

                try
                {
                    IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
                    IEnvelope _ienvelope = new Envelope();
                    VehicleDataSchema _schema = new VehicleDataSchema();
                    int ret = 0;


                    _schema.WF_ID = rcb_WF.SelectedValue;
                    _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    _schema.EMP_ID = item.GetDataKeyValue("EMP_ID").ToString();
                    _schema.VD_MONTH = item.GetDataKeyValue("VD_MONTH").ToString();
                    _schema.FLD_VEHICLE_NO = item.GetDataKeyValue("FLD_VEHICLE_NO").ToString();
                    // The day from the label narrows the delete to a single date within the month.
                    _schema.VD_DATE = Convert.ToDateTime(LblDate.Text).Date;



                    _ienvelope.SetMaster(_schema);

                    // As in the update branch, only the later chicks result is checked.
                    ret = _vehicle.Delete_VehicleData(_ienvelope);

                    //Delete VEHICLE CHICKS Table

                    _ienvelope = new Envelope();

                    VehicleChicksSchema VC = new VehicleChicksSchema();
                    VC.WF_ID = rcb_WF.SelectedValue;
                    VC.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    VC.EMP_ID = item.GetDataKeyValue("EMP_ID").ToString();
                    VC.V_MONTH = item.GetDataKeyValue("VD_MONTH").ToString();
                    VC.FLD_VEHICLE_NO = item.GetDataKeyValue("FLD_VEHICLE_NO").ToString();
                    VC.V_CHICKS = txt_chicks.Text;
                    VC.V_FARMS = txt_farms.Text;
                    VC.V_FEED = txt_feed.Text;
                    VC.V_ADMIN = txt_admin.Text;
                    
                    _ienvelope.SetMaster(VC);

                    // A chicks result of 1 triggers the reload. Any other value leaves the grid
                    // showing the deleted row until the next rebind.
                    ret = _vehicle.Delete_VehicleChicks(_ienvelope);
                    
                    if (ret == 1)
                    {
                        VehicleDataSeach();
                        GridVehicleData.DataBind();
                        VehicleChicksSeach();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex_VD)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex_VD.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex_VD.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region AddVD
            // Adds a daily row from the footer editors under the signed-in employee and the page's
            // month and vehicle, then also sends a chicks insert for the same key.
            if (e.CommandName.Equals("AddVD"))
            {
                try
                {

                    // The footer item is cast directly. A command raised from any other item type
                    // throws InvalidCastException, which the catch below reports.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    ImageButton lnkbtn_Update = (ImageButton)footerItem["Action"].FindControl("lnkUpdateVD");
                    ImageButton lnkbtn_Cancel = (ImageButton)footerItem["Action"].FindControl("lnkCancelVD");
                    ImageButton lnkbtn_Edit = (ImageButton)footerItem["Action"].FindControl("lnkEditVD");
                  
                    RadDatePicker Rdp_VD_Date_Add = (RadDatePicker)footerItem["VD_DATE"].FindControl("Rdp_VD_Date_Add");
                    RadNumericTextBox Txt_Morning_Add = (RadNumericTextBox)footerItem["MR_MORNING"].FindControl("txtMorning_Add");
                    RadNumericTextBox Txt_Evening_Add = (RadNumericTextBox)footerItem["MR_EVENING"].FindControl("txtEvening_Add");
                    Label LblTotal_KMRun = (Label)footerItem["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                    RadTimePicker Rdp_TimeDep_Add = (RadTimePicker)footerItem["TIMING_DEPARTURE"].FindControl("txtDeparture_Add");
                    RadTimePicker Rdp_TimeArrival_Add = (RadTimePicker)footerItem["TIMING_ARRIVAL"].FindControl("txtArrival_Add");
                    TextBox Txt_Place_Visited_Add = (TextBox)footerItem["PLACE_VISITED"].FindControl("txtPlace_Visited_Add");
                    RadNumericTextBox Txt_Bus_Add = (RadNumericTextBox)footerItem["TA_BUS"].FindControl("txtBus_Add");
                    RadNumericTextBox Txt_Rail_Add = (RadNumericTextBox)footerItem["TA_RAIL"].FindControl("txtRail_Add");
                    RadNumericTextBox Txt_NStay_Hotel_Add = (RadNumericTextBox)footerItem["N_STAY_HOTEL"].FindControl("txtNStay_Hotel_Add");
                    RadNumericTextBox Txt_NStay_Own_Add = (RadNumericTextBox)footerItem["N_STAY_OWN"].FindControl("txtNStay_Own_Add");
                    RadNumericTextBox Txt_Petrol_Add = (RadNumericTextBox)footerItem["PETROL"].FindControl("txtPetrol_Add");


                    // The page key must be complete before a row is stored, because the vehicle
                    // number and workflow are part of it.
                    if (string.IsNullOrWhiteSpace(txt_vehicleno.Text))
                    {
                        throw new Exception("Kindly Enter Vehicle No");
                    }
                    if (rcb_WF.SelectedIndex <= 0)
                    {
                        throw new Exception("Kindly Select Workflow");
                    }

                    int ret = 0;

                    IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
                    IEnvelope _ienvelope = new Envelope();
                    VehicleDataSchema _schema = new VehicleDataSchema();

                    _schema.WF_ID = rcb_WF.SelectedValue;
                    _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    _schema.EMP_ID = CommonMethods.UserContext.EmployeeID;
                    _schema.VD_MONTH = txt_month.Text;
                    _schema.FLD_VEHICLE_NO = txt_vehicleno.Text;
                    // Unlike the update branch, there is no default here. An empty date picker
                    // makes .Value throw InvalidOperationException, which ends up in lblMessage.
                    _schema.VD_DATE = Rdp_VD_Date_Add.SelectedDate.Value.Date;
                    // Empty numeric editors make Convert.ToDecimal throw FormatException, so every
                    // amount must be filled before adding.
                    _schema.MR_MORNING = Convert.ToDecimal(Txt_Morning_Add.Text);
                    _schema.MR_EVENING = Convert.ToDecimal(Txt_Evening_Add.Text);
                    // Total km is morning plus evening, computed the same way as in the update
                    // branch.
                    _schema.TOTAL_KMRUN =
                        Convert.ToString(
                                            Convert.ToDecimal(Txt_Morning_Add.Text)
                                            +
                                             Convert.ToDecimal(Txt_Evening_Add.Text));
                    // The time pickers' full DateTime values are stored, keeping the time of day.
                    _schema.TIMING_DEPARTURE = Rdp_TimeDep_Add.SelectedDate.Value;
                    _schema.TIMING_ARRIVAL = Rdp_TimeArrival_Add.SelectedDate.Value; 
                    _schema.PLACE_VISITED = Txt_Place_Visited_Add.Text;
                    _schema.TA_BUS = Txt_Bus_Add.Text;
                    _schema.TA_RAIL = Txt_Rail_Add.Text;
                    _schema.N_STAY_HOTEL = Txt_NStay_Hotel_Add.Text;
                    _schema.N_STAY_OWN = Txt_NStay_Own_Add.Text;
                    _schema.PETROL = Txt_Petrol_Add.Text;
                    // The row total adds the same seven amounts as the update branch: morning,
                    // evening, bus, rail, hotel, own stay and petrol.
                    _schema.TOTAL =
                        Convert.ToString(
                            Convert.ToDecimal(Txt_Morning_Add.Text)
                            +
                             Convert.ToDecimal(Txt_Evening_Add.Text)
                             +
                             Convert.ToDecimal(Txt_Bus_Add.Text)
                             +
                             Convert.ToDecimal(Txt_Rail_Add.Text)
                             +
                             Convert.ToDecimal(Txt_NStay_Hotel_Add.Text)
                             +
                             Convert.ToDecimal(Txt_NStay_Own_Add.Text)
                             +
                             Convert.ToDecimal(Txt_Petrol_Add.Text));
                    // New rows start unsubmitted. SubmitActor and SaveAction_Click later flip them
                    // to "1".
                    _schema.IsSubmitted = "0";
                       

                    _ienvelope.SetMaster(_schema);

                    // The row insert result is overwritten by the chicks insert below.
                    ret = _vehicle.Insert_VehicleData(_ienvelope);


                    //Insert VEHICLE CHICKS Table

                     _ienvelope = new Envelope();

                    VehicleChicksSchema VC = new VehicleChicksSchema();
                    VC.WF_ID = rcb_WF.SelectedValue;
                    VC.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    VC.EMP_ID = CommonMethods.UserContext.EmployeeID;
                    VC.V_MONTH = txt_month.Text;
                    VC.FLD_VEHICLE_NO = txt_vehicleno.Text;
                    VC.V_CHICKS = txt_chicks.Text;
                    VC.V_FARMS = txt_farms.Text;
                    VC.V_FEED = txt_feed.Text;
                    VC.V_ADMIN = txt_admin.Text;

                    _ienvelope.SetMaster(VC);

                    // Each added day also sends a chicks insert with the page key and the current
                    // four box values.
                    ret = _vehicle.Insert_VehicleChicks(_ienvelope);


                    // The grid and chicks boxes are reloaded only when the chicks insert returns
                    // 1.
                    if (ret == 1)
                    {
                        VehicleDataSeach();
                        GridVehicleData.DataBind();
                        VehicleChicksSeach();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex_VD)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex_VD.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex_VD.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }

            #endregion
        }

        /// <summary>
        /// Griids the vehicle data_ need data source.
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="e">arguments</param>
        protected void GridVehicleData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The initial load is skipped because Page_Load binds an empty table directly. Later
            // rebinds query the stored rows for the current key.
            try
            {
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    VehicleDataSeach();
                }
            }
            catch (Exception Exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, Exp.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Griids the vehicle data_ item data bound.
        /// </summary>
        /// <param name="sender">object item</param>
        /// <param name="e">arguments</param>
        protected void GridVehicleData_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // For every data row, the km and total labels are recomputed from the other labels at
            // bind time, whatever was stored.
            if (e.Item is GridDataItem)
            {
                GridDataItem gdi = (GridDataItem)e.Item;

                Label lblMorning = (Label)gdi["MR_MORNING"].FindControl("lblMorning");
                Label lblEvening = (Label)gdi["MR_EVENING"].FindControl("lblEvening");
                Label lblTotoal_KmRun = (Label)gdi["TOTAL_KMRUN"].FindControl("lblTotal_KMRUN");
                Label lblDeparture = (Label)gdi["TIMING_DEPARTURE"].FindControl("lblDeparture");
                Label lblArrival = (Label)gdi["TIMING_ARRIVAL"].FindControl("lblArrival");
                Label lblPlace_Visited = (Label)gdi["PLACE_VISITED"].FindControl("lblPlace_Visited");
                Label lblBus = (Label)gdi["TA_BUS"].FindControl("lblBus");
                Label lblRail = (Label)gdi["TA_RAIL"].FindControl("lblRail");
                Label lblHotel = (Label)gdi["N_STAY_HOTEL"].FindControl("lblNStay_Hotel");
                Label lblOwn = (Label)gdi["N_STAY_OWN"].FindControl("lblNStay_Own");
                Label lblPetrol = (Label)gdi["PETROL"].FindControl("lblPetrol");
                Label lblTotal4rmVD = (Label)gdi["TOTAL"].FindControl("lblVD_Total");

                // A label that is empty or not numeric makes Convert.ToDecimal throw
                // FormatException, and this handler has no catch.
                lblTotoal_KmRun.Text = Convert.ToString(Convert.ToDecimal(lblMorning.Text) 
                                        +
                                        Convert.ToDecimal(lblEvening.Text)
                                        );

                // Uses the km label just set, so the displayed total is morning plus evening plus
                // the five amounts. Morning 40, evening 35, bus 100, rail 0, hotel 500, own 0 and
                // petrol 1200 show 1875.
                lblTotal4rmVD.Text = Convert.ToString(
                                                    Convert.ToDecimal(lblTotoal_KmRun.Text)
                                                    +
                                                     Convert.ToDecimal(lblBus.Text)
                                                     +
                                                     Convert.ToDecimal(lblRail.Text)
                                                     +
                                                     Convert.ToDecimal(lblHotel.Text)
                                                     +
                                                     Convert.ToDecimal(lblOwn.Text)
                                                     +
                                                     Convert.ToDecimal(lblPetrol.Text)
                                                     );

            }

        }
        #endregion

        #region Vehicle Maintainance Grid

        /// <summary>
        /// Populate vevicle maintainance grid.
        /// </summary>
        private void PopulateVevicleMaintainanceGrid()
        {

            // Builds a four-column empty table so the maintenance grid renders its header and
            // footer add row on first load.
            DataSet ds = new DataSet();

            ds.Tables.Add("Table1");
            ds.Tables[0].Columns.Add("V_NO");
            ds.Tables[0].Columns.Add("DATE");
            ds.Tables[0].Columns.Add("DETAILS");
            ds.Tables[0].Columns.Add("AMOUNT");

            // Bound directly because GridVehicleMaintainance_NeedDataSource ignores the initial
            // load.
            GridVehicleMaintainance.DataSource = ds.Tables[0];
            GridVehicleMaintainance.DataBind();
            GridVehicleMaintainance.Visible = true;

        }

        /// <summary>
        /// Grids the vehicle maintainance_ item command.
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="e">arguments</param>
        protected void GridVehicleMaintainance_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Clears the status area before running the command, like the daily grid.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);


            #region EditVM


            // Swaps the row to its date picker, details box and amount box, and shows update and
            // cancel in place of edit and delete.
            if (e.CommandName.Equals("EditVM"))
            {
                GridDataItem item = (GridDataItem)e.Item;


                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVM");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVM");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVM");
                ImageButton lnkbtn_Delete = (ImageButton)item["Action"].FindControl("lnkDeleteVM");
              

                Label LblDate = (Label)item["VM_DATE"].FindControl("lblVM_Date");
                RadDatePicker Rdp_Date_Edit = (RadDatePicker)item["VM_DATE"].FindControl("rdp_VM_Date_Edit");
                Label LblDetails_Edit = (Label)item["DETAILS"].FindControl("lblVM_Details");
                TextBox Txt_Details_Edit = (TextBox)item["DETAILS"].FindControl("txtVM_Details_Edit");
                Label LblAmount = (Label)item["AMOUNT"].FindControl("lblVM_Amount");
                RadNumericTextBox Txt_Amount_Edit = (RadNumericTextBox)item["AMOUNT"].FindControl("txtVM_Amount_Edit");

                lnkbtn_Edit.Visible = false;
                lnkbtn_Delete.Visible = false;
                lnkbtn_Update.Visible = true;
                lnkbtn_Cancel.Visible = true;

                LblDate.Visible = false;
                Rdp_Date_Edit.Visible = true;
                LblDetails_Edit.Visible = false;
                Txt_Details_Edit.Visible = true;
                LblAmount.Visible = false;
                Txt_Amount_Edit.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }


            #endregion

            #region CancelVM

            // Returns the row to labels without saving or reloading.
            if (e.CommandName.Equals("CancelVM"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVM");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVM");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVM");
                ImageButton lnkbtn_Delete = (ImageButton)item["Action"].FindControl("lnkDeleteVM");

               
                Label LblDate = (Label)item["VM_DATE"].FindControl("lblVM_Date");
                RadDatePicker Rdp_Date_Edit = (RadDatePicker)item["VM_DATE"].FindControl("rdp_VM_Date_Edit");
                Label LblDetails_Edit = (Label)item["DETAILS"].FindControl("lblVM_Details");
                TextBox Txt_Details_Edit = (TextBox)item["DETAILS"].FindControl("txtVM_Details_Edit");
                Label LblAmount = (Label)item["AMOUNT"].FindControl("lblVM_Amount");
                RadNumericTextBox Txt_Amount_Edit = (RadNumericTextBox)item["AMOUNT"].FindControl("txtVM_Amount_Edit");


                lnkbtn_Edit.Visible = true;
                lnkbtn_Delete.Visible = true;
                lnkbtn_Update.Visible = false;
                lnkbtn_Cancel.Visible = false;

               
                LblDate.Visible = true;
                Rdp_Date_Edit.Visible = false;
                LblDetails_Edit.Visible = true;
                Txt_Details_Edit.Visible = false;
                LblAmount.Visible = true;
                Txt_Amount_Edit.Visible = false;
                
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region UpdateVM
            // Defaults a missing date to today and a blank amount to "0", then updates using the
            // page key and the signed-in employee rather than the row's data keys.
            if (e.CommandName.Equals("UpdateVM"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVM");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVM");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVM");
                Label LblDate = (Label)item["VM_DATE"].FindControl("lblVM_Date");
                RadDatePicker Rdp_Date_Edit = (RadDatePicker)item["VM_DATE"].FindControl("rdp_VM_Date_Edit");
                Label LblDetails_Edit = (Label)item["DETAILS"].FindControl("lblVM_Details");
                TextBox Txt_Details_Edit = (TextBox)item["DETAILS"].FindControl("txtVM_Details_Edit");
                Label LblAmount = (Label)item["AMOUNT"].FindControl("lblVM_Amount");
                RadNumericTextBox Txt_Amount_Edit = (RadNumericTextBox)item["AMOUNT"].FindControl("txtVM_Amount_Edit");

                try
                {
                    IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
                    IEnvelope _ienvelope = new Envelope();
                    VehicleMaintainanceSchema _schema = new VehicleMaintainanceSchema();
                    int ret = 0;


                    if (!Rdp_Date_Edit.SelectedDate.HasValue) Rdp_Date_Edit.SelectedDate = DateTime.Now.Date;
                    // Whitespace-only details are stored as an empty string.
                    if (string.IsNullOrWhiteSpace(Txt_Details_Edit.Text)) Txt_Details_Edit.Text = string.Empty;
                    if (string.IsNullOrWhiteSpace(Txt_Amount_Edit.Text)) Txt_Amount_Edit.Text = "0";

                    _schema.WF_ID = rcb_WF.SelectedValue;
                    _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    _schema.EMP_ID = CommonMethods.UserContext.EmployeeID;
                    _schema.VM_MONTH = txt_month.Text;
                    _schema.FLD_VEHICLE_NO = txt_vehicleno.Text;
                    // The date chosen in the editor is sent as part of the record, reduced to the
                    // day.
                    _schema.VM_DATE = Rdp_Date_Edit.SelectedDate.Value.Date;
                    _schema.DETAILS = Txt_Details_Edit.Text;
                    _schema.AMOUNT = Txt_Amount_Edit.Text;



                    _ienvelope.SetMaster(_schema);

                    // The grid is reloaded and rebound only when the update returns 1.
                    ret = _vehicle.Update_VehicleMaintainance(_ienvelope);

                    if (ret == 1)
                    {
                        VehicleMaintainanceSeach();
                        GridVehicleMaintainance.DataBind();
                      
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex_VM)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex_VM.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex_VM.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region DeleteVM
            // Identifies the maintenance row entirely from its data keys, including details and
            // amount. All eight names must be declared as data keys, or ToString on a missing key
            // throws NullReferenceException and the error is shown.
            if (e.CommandName.Equals("DeleteVM"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkbtn_Update = (ImageButton)item["Action"].FindControl("lnkUpdateVM");
                ImageButton lnkbtn_Cancel = (ImageButton)item["Action"].FindControl("lnkCancelVM");
                ImageButton lnkbtn_Edit = (ImageButton)item["Action"].FindControl("lnkEditVM");
                Label LblDate = (Label)item["VM_DATE"].FindControl("lblVM_Date");
                Label LblDetails_Edit = (Label)item["DETAILS"].FindControl("lblVM_Details");
                Label LblAmount = (Label)item["AMOUNT"].FindControl("lblVM_Amount");
              

                try
                {
                    IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
                    IEnvelope _ienvelope = new Envelope();
                    VehicleMaintainanceSchema _schema = new VehicleMaintainanceSchema();
                    int ret = 0;

                 
                    _schema.WF_ID = item.GetDataKeyValue("WF_ID").ToString();
                    // The sequence number comes from the row, not from lblSeqNo, so the delete
                    // targets the row as it was loaded.
                    _schema.FLD_SEQUENCENO = Convert.ToInt32(item.GetDataKeyValue("FLD_SEQUENCENO").ToString());
                       _schema.EMP_ID = item.GetDataKeyValue("EMP_ID").ToString();
                    _schema.VM_MONTH = item.GetDataKeyValue("VM_MONTH").ToString();
                    _schema.FLD_VEHICLE_NO = item.GetDataKeyValue("FLD_VEHICLE_NO").ToString();
                    // The date key is round-tripped through text and parsed with the current
                    // culture before being reduced to the day.
                    _schema.VM_DATE = Convert.ToDateTime(item.GetDataKeyValue("VM_DATE").ToString()).Date;
                    _schema.DETAILS = item.GetDataKeyValue("DETAILS").ToString();
                    _schema.AMOUNT = item.GetDataKeyValue("AMOUNT").ToString();
                    

                    _ienvelope.SetMaster(_schema);

                    // A result of 1 reloads the grid. Any other result leaves the display
                    // unchanged.
                    ret = _vehicle.Delete_VehicleMaintainance(_ienvelope);

                    if (ret == 1)
                    {
                        VehicleMaintainanceSeach();
                        GridVehicleMaintainance.DataBind();
                       
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex_VM)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex_VM.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex_VM.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion

            #region AddVM
            // Two catch levels are used. The outer one handles a failed footer cast or control
            // lookup, and the inner one handles input defaults, parsing and the insert.
            if (e.CommandName.Equals("AddVM"))
            {
                try
                {

                    // Throws InvalidCastException if the command did not come from the footer row,
                    // which the outer catch reports.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadDatePicker Rdp_Date_Add = (RadDatePicker)footerItem["VM_DATE"].FindControl("rdp_VM_Date_Add");
                    TextBox Txt_Details_Add = (TextBox)footerItem["DETAILS"].FindControl("txtVM_Details_Add");
                    RadNumericTextBox Txt_Amount_Add = (RadNumericTextBox)footerItem["AMOUNT"].FindControl("txtVM_Amount_Add");
                  

                    try
                    {
                        
                         IBLVehicleForm _vehicle = EssBLFactory.GetVehicleForm();
                    IEnvelope _ienvelope = new Envelope();
                    VehicleMaintainanceSchema _schema = new VehicleMaintainanceSchema();
                    int ret = 0;


                    // Unlike the daily add, blanks get defaults here: today's date, empty details
                    // and an amount of "0".
                    if (!Rdp_Date_Add.SelectedDate.HasValue) Rdp_Date_Add.SelectedDate = DateTime.Now.Date;
                    if (string.IsNullOrWhiteSpace(Txt_Details_Add.Text)) Txt_Details_Add.Text = string.Empty;
                    if (string.IsNullOrWhiteSpace(Txt_Amount_Add.Text)) Txt_Amount_Add.Text = "0";

                    _schema.WF_ID = rcb_WF.SelectedValue;
                    _schema.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                    _schema.EMP_ID = CommonMethods.UserContext.EmployeeID;
                    _schema.VM_MONTH = txt_month.Text;
                    _schema.FLD_VEHICLE_NO = txt_vehicleno.Text;
                    _schema.VM_DATE = Rdp_Date_Add.SelectedDate.Value.Date;
                    _schema.DETAILS = Txt_Details_Add.Text;
                    _schema.AMOUNT = Txt_Amount_Add.Text;
                    // New maintenance rows start unsubmitted until a submit or action marks them.
                    _schema.IsSubmitted = "0";

                    _ienvelope.SetMaster(_schema);

                    // Stores the row under the page key and the signed-in employee. Only a result
                    // of 1 refreshes the grid.
                    ret = _vehicle.Insert_VehicleMaintainance(_ienvelope);

                    if (ret == 1)
                    {
                        VehicleMaintainanceSeach();
                        GridVehicleMaintainance.DataBind();
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                    }
                    catch (Exception ex_VM)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string msg = Utilities.GetExceptionMessage(ex_VM.Message);
                        if (msg != null)
                            Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex_VM.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                }
                catch (Exception ex_V)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex_V.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex_V.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }

            #endregion
        }

        /// <summary>
        /// Grids the vehicle maintainance_ need data source.
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="e">arguments</param>
        protected void GridVehicleMaintainance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // The initial load is skipped because PopulateVevicleMaintainanceGrid binds an
                // empty table. Other rebinds re-query the stored maintenance rows.
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    VehicleMaintainanceSeach();
                }
            }
            catch (Exception Exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, Exp.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Griids the vehicle maintainance_ item data bound.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">arguments</param>
        protected void GridVehicleMaintainance_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }
        #endregion

        #region Check Null and blank String method
        /// <summary>
        /// Returns "00:00:00" for null or empty input and any other string unchanged. Whitespace
        /// such as " " is returned as it is.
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
        /// Records whether the actor submit button was pressed during this page's lifetime: 0 by
        /// default, 1 after btnSubmitActor_Click. btnOk_Click reads it to decide whether to run the
        /// default-workflow routine.
        /// </summary>
        private int _pressSubmitBtn
        {
            // View state makes the flag survive the postback between submitting and closing the
            // popup. The unboxing cast needs a stored int.
            get { return ViewState["_pressSubmitBtn"] == null ? 0 : (int)ViewState["_pressSubmitBtn"]; }
            set { ViewState["_pressSubmitBtn"] = value; }
        }

        #endregion

    }

}
