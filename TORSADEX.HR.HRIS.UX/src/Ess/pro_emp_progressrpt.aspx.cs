/*
 * Drives a self-service page for a probationary employee progress report, which either files a new
 * report or records a workflow action on one already filed. On a first request, Page_Load fills
 * the workflow and employee combos and then picks a mode from the query string. In new-report
 * mode, picking an employee fills labels from employee and assessment data, and SaveChanges_Click
 * writes the report plus a "Submitted" history row in one transaction. In redirect mode, the
 * stored report is shown read-only, and SaveAction_Click applies the chosen action and logs
 * history. The datasets and values kept in ViewState carry state across postbacks, because
 * Page_Load does nothing on a postback.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class pro_emp_progressrpt : System.Web.UI.Page
	{
        #region Properties
        /// <summary>
        /// Holds the workflow rows bound to rcb_WF; SaveChanges_Click reads WF_NOOFSTAGES from it
        /// by combo index, so it must stay in the same row order as the combo items.
        /// </summary>
        public DataSet _dsWF
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsWF"];
                if (ds != null)
                    return ds;
                else
                    return null;
            }
            set
            {
                ViewState["_dsWF"] = value;
            }
        }

        /// <summary>
        /// Holds the employee row used by PopulateFormData to find the emp_id passed to the
        /// assessment query; null until an employee has been picked.
        /// </summary>
        public DataSet _dsEm
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsEm"];
                if (ds != null)
                    return ds;
                else
                    return null;
            }
            set
            {
                ViewState["_dsEm"] = value;
            }
        }

        /// <summary>
        /// Holds the employee row whose name, designation, department, location and dates
        /// PopulateFormData copies into the labels.
        /// </summary>
        public DataSet _dsEmp
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsEmp"];
                if (ds != null)
                    return ds;
                else
                    return null;
            }
            set
            {
                ViewState["_dsEmp"] = value;
            }
        }

        /// <summary>
        /// Holds the assessment rows; PopulateFormData reads titles and scores from its first four
        /// rows.
        /// </summary>
        public DataSet _dsEmp1
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsEmp1"];
                if (ds != null)
                    return ds;
                else
                    return null;
            }
            set
            {
                ViewState["_dsEmp1"] = value;
            }
        }
        /// <summary>
        /// Holds the employee list bound to ddl_emp_sel, extended by selectionEmp with a computed
        /// "Desc" column.
        /// </summary>
        public DataSet _dsEmp6
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsEmp6"];
                if (ds != null)
                    return ds;
                else
                    return null;
            }
            set
            {
                ViewState["_dsEmp6"] = value;
            }
        }
        /// <summary>
        /// The getter returns 0 when nothing is stored; a value stored under this key with another
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public int BasicSalary
        {
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    int val = (int)ViewState["BasicSalary"];
                    return val;
                }
                else
                    return 0;
            }
            set
            {
                ViewState["BasicSalary"] = value;
            }
        }
        public int CurrentStage
        {
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    int val = (int)ViewState["CurrentStage"];
                    return val;
                }
                else
                    return 0;
            }
            set
            {
                ViewState["CurrentStage"] = value;
            }
        }
        public double NetSalary
        {
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    double val = (double)ViewState["NetSalary"];
                    return val;
                }
                else
                    return 0.0;
            }
            set
            {
                ViewState["NetSalary"] = value;
            }
        }
        /// <summary>
        /// Returns an empty string, never null, whether the key is missing or holds null.
        /// </summary>
        public string Creator_Emp_ID
        {
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {
                    string val = (string)ViewState["Creator_Emp_ID"];
                    if (val != null)
                        return val;
                    else
                        return "";
                }
                else
                    return "";
            }
            set
            {
                ViewState["Creator_Emp_ID"] = value;
            }
        }
        public string Emp_ID
        {
            get
            {
                if (ViewState["Emp_ID"] != null)
                {
                    string val = (string)ViewState["Emp_ID"];
                    if (val != null)
                        return val;
                    else
                        return "";
                }
                else
                    return "";
            }
            set
            {
                ViewState["Emp_ID"] = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// Any non-blank "redirect" query value switches the page into action mode; the value
        /// itself is never read.
        /// </summary>
        private bool CheckRedirect()
        {
            string test = "";
            test = Request.QueryString["redirect"];
            if (string.IsNullOrWhiteSpace(test))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Runs only on the first request, so every value needed on a postback must come from
        /// control state or the ViewState properties.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;

            // OnLoad parses the "M" and "S" query values with int.Parse, so a page opened without
            // them throws before any binding happens.
            OnLoad();

            // Both combos have to be bound before PopulateFormDataDB, because that method sets
            // their SelectedValue and needs the items to already exist.
            GetWorkFlow();
            selectionEmp();
            if (CheckRedirect())
            {
                btn_Save.Visible = false;
                rcb_WF.Enabled = false;
                lbl_action.Visible = true;
                ddl_emp_sel.Enabled = false;
                rcb_WF.Enabled = false;

                PopulateFormDataDB();
                BindActions();
            }
            else
            {
                // New-report mode hides the action controls, so only the Save button can post back
                // here.
                btn_saveAction.Visible = false;
                ddl_wfActions.Visible = false;
                lbl_action.Visible = false;
            }


        }

        /// <summary>
        /// Fills ddl_wfActions with WAC_TITLE/WAC_ID rows for request SNO; SaveAction_Click later
        /// maps the WAC_ID values 1, 2, 3, 4 and 6 to actions.
        /// </summary>
        private void BindActions()
        {
            DataTable tbl = new DataTable();
            TelleNexAdvanceLoan obj = new TelleNexAdvanceLoan();

            // If Employee then show employee assigned actions in current stage

            if (Request.QueryString["WSG_ACTORS"] == "0")
            {
                tbl = obj.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]),
                    Convert.ToInt32(Request.QueryString["CurrStageNo"]),
                    "EmpProbProgress");
                ddl_wfActions.DataSource = tbl;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                // The placeholder has value "0", which SaveAction_Click rejects with "Please
                // Select Action" because it matches none of the known action ids.
                ddl_wfActions.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            }


                // If Appraiser appear in any stage then show all actions in current stage
            else
            {
                tbl = obj.GetSpecificActons(Convert.ToInt32(Request.QueryString["SNO"]),
                    "EmpProbProgress");
                ddl_wfActions.DataSource = tbl;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            }
        }

        /// <summary>
        /// Reloads every employee-derived label for the chosen code; choosing the placeholder
        /// passes "0", and if no row comes back, the Rows[0] read throws and PopulateFormData
        /// reports it.
        /// </summary>
        protected void Emp_selction_populate_frm(object sender, EventArgs e)
        {

            String EmpId = ddl_emp_sel.SelectedValue;
            // Label4 shows the raw selected employee code.
            Label4.Text = EmpId.ToString();
            PopulateFormData(EmpId);

        }

		#region Utility Methods
		/// <summary>
		/// Sets the master page title, shows the content column and highlights the menu and group
		/// given by the query values "M" and "S".
		/// </summary>
		private void OnLoad()
		{
			HtmlGenericControl header = (HtmlGenericControl)Master.FindControl("contenttitle");
			header.InnerText = "PROBATIONARY EMPLOYEE PROGRESS REPORT";
			HtmlGenericControl divMsgCtrl = (HtmlGenericControl)Master.FindControl("contentcolumn");
			divMsgCtrl.Visible = true;
			UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()), 1);
			UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString()));
		}
		#endregion

		#region Form Events
		/// <summary>
		/// Index 0 of both combos is the "Please Select" placeholder, so index 0 means nothing was
		/// chosen; the thrown message is shown to the user by the caller's catch.
		/// </summary>
		private void ValidateControls()
		{
            if (ddl_emp_sel.SelectedIndex == 0)
                throw new Exception("Please Select Employee");
            if (rcb_WF.SelectedIndex == 0)
                throw new Exception("Please Select WorkFlow");
            if (string.IsNullOrWhiteSpace(txt_appraiser_comment.Text))
                throw new Exception("Please Enter Appraisers Comments & Remarks at the end of Probation Period");
		}
        /// <summary>
        /// Builds a new report at stage 1, not completed and not cancelled, together with a
        /// "Submitted" history entry, and stores both together. Any failure, including validation
        /// or a number that won't parse, ends up in the catch and is shown in lblMessage.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {


                ValidateControls();
                // General Information
                AdvanceLoanSchema objEntity = new AdvanceLoanSchema();

                IEnvelope EnvelopeObj = new Envelope();
                objEntity.WF_ID										= rcb_WF.SelectedValue;
                objEntity.TMP_ID									= Guid.NewGuid().ToString();
                // The sequence number ties the report to its history row, since lObj.SeqNo below
                // copies it, and redirect mode later looks the report up again by this value
                // through the SNO query value.
                objEntity.FLD_SEQUENCENO							= Convert.ToInt32(CommonMethods.GetMaxColumnValue("EmpProbProgress", "FLD_SEQUENCENO"));
                objEntity.FLD_REQ_CANCEL							= 0;
                objEntity.FLD_CURRENT_STAGE							= 1;
                objEntity.FLD_COMPLETED								= 0;
                objEntity.Sig_Applicant								= CommonMethods.UserContext.UserID;
                // The employee id is the signed-in user's, while the selected employee's code goes
                // into FLD_EMP_CODE further down.
                objEntity.FLD_EMP_ID								= CommonMethods.UserContext.EmployeeID;
                objEntity.FLD_EMP_NAME								= lblName.Text;
                objEntity.FLD_EMP_LOCATION							= lblloc.Text;
                objEntity.FLD_EMP_DPT								= lbldep.Text;
                objEntity.FLD_DATE_JOIN								= lbldoj.Text;
                objEntity.FLD_DESIGNATION							= lbldes.Text;
                // Both HRRecom and AppComments take the same appraiser comment text.
                objEntity.HRRecom									= txt_appraiser_comment.Text;
                objEntity.AppComments								= txt_appraiser_comment.Text;
                objEntity.FLD_Prob_Salary							= Convert.ToDouble(txt_salary_after.Text);
              
                objEntity.FLD_Prob_Comp_Date						= lblCompletion_date_probation.Text;
                objEntity.FLD_Job_Res1								= Convert.ToDouble(lbl_jobres1.Text); 
                objEntity.FLD_Job_Res2								= Convert.ToDouble(lbl_jobres2.Text);
                objEntity.FLD_Job_Res3								= Convert.ToDouble(lbl_jobres3.Text);
                objEntity.FLD_Job_Res4								= Convert.ToDouble(lbl_jobres4.Text);
                objEntity.FLD_Job_Res1Q								= lbl_jobres1Q.Text;
                objEntity.FLD_Job_Res2Q								= lbl_jobres2Q.Text; 
                objEntity.FLD_Job_Res3Q								= lbl_jobres3Q.Text;
                objEntity.FLD_Job_Res4Q								= lbl_jobres4Q.Text;
                objEntity.FLD_EMP_CODE                              = ddl_emp_sel.SelectedValue;
                EnvelopeObj.SetMaster(objEntity);

                ActionSchema lObj = new ActionSchema();
                TelleNexAdvanceLoan lobjService = new TelleNexAdvanceLoan();
                IEnvelope lObjHistory = new Envelope();

                #region Fill the History Object

                lObj.Actor_ID = CommonMethods.UserContext.EmployeeID;
                lObj.ActorName = CommonMethods.UserContext.EmployeeName;
                lObj.ActionDate = System.DateTime.Now;
                lObj.SeqNo = objEntity.FLD_SEQUENCENO;
                lObj.Submit = "Submitted";
                // Combo index 1 is the first real workflow, which is row 0 of _dsWF, so
                // subtracting 1 skips the placeholder; for example, selected index 2 reads row 1.
                lObj.WF_Stages = Convert.ToInt32(_dsWF.Tables[0].Rows[rcb_WF.SelectedIndex - 1]["WF_NOOFSTAGES"]);
                lObj.CURR_STG = objEntity.FLD_CURRENT_STAGE;
                lObjHistory.SetMaster(lObj);

                #endregion Fill the History Object
                // If either insert throws, Complete is skipped and disposing the scope rolls back
                // work that enlisted in the ambient transaction, so no report is kept without its
                // history.
                using (TransactionScope scope = new TransactionScope())
                {
                    lobjService.Insert_Prob_Report(EnvelopeObj);

                    //Insert History
                    lobjService.Insert_History(lObjHistory, "EmpProbProgress_History");
                    Utilities.SetMessage(lblMessage, "Request has been forwarded successfully..", MessageType.Success);
                    scope.Complete();
                }
                    
               
            }

            catch (Exception ex)
            {

                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage may give a friendlier text; when it returns null, the raw
                // exception message is shown instead.
                string Errmsg = Utilities.GetExceptionMessage(ex.Message);
                if (Errmsg != null)
                    Utilities.SetMessage(lblMessage, Errmsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Records the chosen workflow action against an existing request, taking the request, its
        /// total stage count and its current stage from the SNO, WF_Stages and CurrStageNo query
        /// values.
        /// </summary>
        protected void SaveAction_Click(object sender, EventArgs e)
        {
            try
            {

                ActionSchema lObj = new ActionSchema();
                TelleNexAdvanceLoan lobjService = new TelleNexAdvanceLoan();

                lObj.Actor_ID = CommonMethods.UserContext.EmployeeID;
                lObj.ActorName = CommonMethods.UserContext.EmployeeName;
                lObj.ActionDate = System.DateTime.Now;
                // A missing SNO, WF_Stages or CurrStageNo makes ToString throw
                // NullReferenceException, which the catch below turns into an error message.
                lObj.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                lObj.WF_Stages = Convert.ToInt32(Request.QueryString["WF_Stages"].ToString());
                lObj.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());
                string msg = "";
                // Action 2 (Rejected) and action 6 (Closed) end the request through
                // UpdateReject_Cancel, while the other actions go through UpdateForm.
                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 6)
                {
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2)
                    {
                        msg = "Rejected";
                        lObj.Reject = "Rejected";
                    }
                    else
                    {
                        msg = "Closed";
                        lObj.Close = "Closed";
                    }
                    

                    // The status update and its history row succeed or fail together, just as in
                    // SaveChanges_Click.
                    using (TransactionScope scope = new TransactionScope())
                    {

                        IEnvelope lObjSchema = new Envelope();
                        lObjSchema.SetMaster(lObj);

                        // Update with IsClose or IsReject at rejected node
                        lobjService.UpdateReject_Cancel(lObjSchema, "EmpProbProgress");
                        //Insert in History
                        lobjService.Insert_History(lObjSchema, "EmpProbProgress_History");
                        Utilities.SetMessage(lblMessage, "Request has been " + msg + " successfully..", MessageType.Success);
                        scope.Complete();
                    }
                       
                }
                else
                {
                    // Only action ids 1, 3 and 4 are accepted here; any other value, including the
                    // "0" placeholder, throws before a transaction is opened.
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                    {
                        msg = "Accepted";
                        lObj.Accept = "Accepted";

                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                    {
                        msg = "put to Inquiry";
                        lObj.Inquiry = "Inquired";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                    {
                        msg = "Approved";
                        lObj.Approve = "Approved";

                    }
                    else
                        throw new Exception("Please Select Action");

                    // UpdateForm receives lObj with exactly one of Accept, Inquiry or Approve set,
                    // together with the stage values from the query string.
                    using (TransactionScope scope = new TransactionScope())
                    {

                        IEnvelope lObjHistory = new Envelope();
                        lObjHistory.SetMaster(lObj);
                        lobjService.UpdateForm(lObjHistory, "EmpProbProgress");
                        lobjService.Insert_History(lObjHistory, "EmpProbProgress_History");
                        Utilities.SetMessage(lblMessage, "Request has been " + msg + " successfully..", MessageType.Success);
                        scope.Complete();
                    }
                }
                
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string Errmsg = Utilities.GetExceptionMessage(ex.Message);
                if (Errmsg != null)
                    Utilities.SetMessage(lblMessage, Errmsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
		#endregion
		#region Utility Methods
        /// <summary>
        /// Loads the workflows titled "PROBATIONARY EMPLOYEE PROGRESS" into _dsWF and rcb_WF, bound
        /// in the same row order.
        /// </summary>
        private void GetWorkFlow()
        {
            IBLWF ibl = WFBLFactory.GetWF();
            // Keeping the DataSet in ViewState lets SaveChanges_Click read WF_NOOFSTAGES on a
            // postback without querying again.
            _dsWF = (DataSet)ibl.GetByTitle("PROBATIONARY EMPLOYEE PROGRESS").GetMaster();
            
            rcb_WF.DataSource = _dsWF;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();

            // Inserting the placeholder at index 0 moves every workflow item down by one, which is
            // the offset that SaveChanges_Click undoes.
            rcb_WF.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            
        }
        /// <summary>
        /// Fills the form for one employee code from two sources: the employee master record and
        /// that employee's assessment scores. Any failure, such as a missing row, stops the filling
        /// and shows the error message instead.
        /// </summary>
        private void PopulateFormData(string emp_id)
        {
            try
            {

                IBLEmployee iblemployee = SetupBLFactory.GetEmployee();

                Empstatusdata empobj = new Empstatusdata();
                // The emp_id read from this row, not the code from the combo, is the key passed to
                // the assessment query.
                _dsEm = (DataSet)iblemployee.GetAllEmpDataByCode(emp_id).GetMaster();
                string empcode = _dsEm.Tables[0].Rows[0]["emp_id"].ToString();
                _dsEmp1 = empobj.assesment(empcode);
                #region Value Of JobRes
           
                // Exactly four assessment rows are read by fixed index; with fewer than four, the
                // Rows access throws, which leaves the labels filled so far and shows the error.
                lbl_jobres1Q.Text = _dsEmp1.Tables[0].Rows[0]["ASTPPRPARM_TITLE"].ToString();
                lbl_jobres2Q.Text = _dsEmp1.Tables[0].Rows[1]["ASTPPRPARM_TITLE"].ToString();
                lbl_jobres3Q.Text = _dsEmp1.Tables[0].Rows[2]["ASTPPRPARM_TITLE"].ToString();
                lbl_jobres4Q.Text = _dsEmp1.Tables[0].Rows[3]["ASTPPRPARM_TITLE"].ToString();
               
               
                
                lbl_jobres1.Text = _dsEmp1.Tables[0].Rows[0]["ASMPRM_SCORE"].ToString();
                lbl_jobres2.Text = _dsEmp1.Tables[0].Rows[1]["ASMPRM_SCORE"].ToString();
                lbl_jobres3.Text = _dsEmp1.Tables[0].Rows[2]["ASMPRM_SCORE"].ToString();
                lbl_jobres4.Text = _dsEmp1.Tables[0].Rows[3]["ASMPRM_SCORE"].ToString();
                #endregion Value Of JobRes
                // The employee record is fetched a second time with the same code and kept in
                // _dsEmp for the detail labels.
                _dsEmp = (DataSet)iblemployee.GetAllEmpDataByCode(emp_id).GetMaster();
                lblName.Text = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                lbldes.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                lbldep.Text = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                lblloc.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                // The probation completion label comes from EMP_JOINDATENEW, rendered as a short
                // date in the current culture; a value that isn't a date throws FormatException.
                lblCompletion_date_probation.Text = (Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString())).ToShortDateString();
                lbldoj.Text = (Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_JOINDATE"].ToString())).ToShortDateString();
              
                
            }
            catch (Exception ex)
            {
                string Errmsg = Utilities.GetExceptionMessage(ex.Message);
                if (Errmsg != null)
                    Utilities.SetMessage(lblMessage, Errmsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Shows a stored report read-only by looking up the SNO query value in EmpProbProgress and
        /// copying its fields into the controls.
        /// </summary>
        private void PopulateFormDataDB()
        {
            try
            {
                TelleNexAdvanceLoan compObj = new TelleNexAdvanceLoan();
                // dr is the single row for that sequence number; SaveChanges_Click filled it
                // through the FLD_ fields it set.
                DataRow dr = compObj.GetAllDataBySeqNo(Convert.ToInt32(Request.QueryString["SNO"]), "EmpProbProgress");
                DataTable _tbl = (DataTable)Session["EmpProbProgress"];

                lblName.Text = dr["FLD_EMP_NAME"].ToString();
                // This only selects an item if selectionEmp already bound that employee code.
                ddl_emp_sel.SelectedValue = dr["FLD_EMP_CODE"].ToString();
                lbldes.Text = dr["FLD_DESIGNATION"].ToString();
                lbldep.Text = dr["FLD_EMP_DPT"].ToString();
                lbldoj.Text = dr["FLD_DATE_JOIN"].ToString();
                lbl_jobres1Q.Text = dr["FLD_Job_Res1Q"].ToString();
                lbl_jobres2Q.Text = dr["FLD_Job_Res2Q"].ToString();
                
                lbl_jobres3Q.Text = dr["FLD_Job_Res3Q"].ToString();
                lbl_jobres4Q.Text = dr["FLD_Job_Res4Q"].ToString();
               
                lbl_jobres1.Text = dr["FLD_Job_Res1"].ToString();
                lbl_jobres2.Text = dr["FLD_Job_Res2"].ToString();
                lbl_jobres3.Text = dr["FLD_Job_Res3"].ToString();
                lbl_jobres4.Text = dr["FLD_Job_Res4"].ToString();
                
                lbldoj.Text = dr["FLD_DATE_JOIN"].ToString();
                lblloc.Text = dr["FLD_EMP_LOCATION"].ToString();
                lblCompletion_date_probation.Text = dr["FLD_DATE_PRO_CONFIRM"].ToString();
                txt_appraiser_comment.Text = dr["FLD_RemarksProbPerEnd"].ToString();
                txt_salary_after.Text = dr["FLD_SalAfterReview"].ToString();

                // This restores the workflow that the report was filed under; it needs GetWorkFlow
                // to have bound rcb_WF first.
                rcb_WF.SelectedValue = dr["WF_ID"].ToString();

            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Read once per page instance from the app settings; values "1" to "4" choose the label
        /// format and sort order in selectionEmp.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Binds ddl_emp_sel to the employee list with a display text built from Fullname and
        /// emp_code, then adds the placeholder at index 0.
        /// </summary>
        private void selectionEmp()
        {
            Empstatusdata empobj = new Empstatusdata();
            _dsEmp6 = empobj.GetEmployee();
            // With no employees, binding is skipped and the combo holds only the placeholder.
            if (_dsEmp6.Tables[0].Rows.Count != 0)
            {

                // The computed "Desc" column is a DataColumn expression: with Fullname "Ana" and
                // emp_code "17", settings 1 or 2 give "(Ana) 17" and settings 3 or 4 give "Ana
                // (17)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                {
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "'(' + Fullname +')'+ ' ' + emp_code");

                }
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    //Employee First Name - (EmpCode)
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "Fullname+ ' ' + '('+ emp_code +')'");

                }
                // Settings 1 to 4 all sort by Fullname; any other value leaves the view in table
                // order.
                DataView dv= new DataView(); dv.Table = _dsEmp6.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "Fullname";

                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "Fullname";


                ddl_emp_sel.DataSource = dv;
                ddl_emp_sel.DataTextField = "Desc";
                ddl_emp_sel.DataValueField = "emp_code";
                ddl_emp_sel.DataBind();
            }
            // The placeholder is inserted after DataBind so that it stays at index 0, the index
            // that ValidateControls treats as "no employee".
            ddl_emp_sel.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
       
		#endregion
	}
}
