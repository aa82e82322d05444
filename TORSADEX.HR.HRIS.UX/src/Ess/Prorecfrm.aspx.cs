/*
 * Runs a promotion recommendation form in two modes: creating a new request, or acting on an
 * existing one when the query string carries "redirect". Page_Load fills the employee, workflow,
 * grade, designation and action combos on the first request only, and keeps the loaded DataSets in
 * ViewState so postbacks can read them. Picking an employee fills the read-only labels through
 * PopulateFormData. SaveChanges_Click validates the form and writes the request row and its first
 * history row in one transaction. SaveAction_Click records a reject, close, accept, inquiry or
 * approve step against the sequence number and stage passed in the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;

using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Transactions;
using System.Configuration;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;




namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class Prorecfrm : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the DropDownSortingOrder app setting ("1" to "4"), which decides both the label
        /// layout and the sort column of every lookup combo; it is null when the key is absent.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Holds the workflow rows bound to rcb_WF and keeps them in ViewState across postbacks,
        /// because SaveChanges_Click reads WF_NOOFSTAGES from them after GetWorkFlow has stopped
        /// running; it returns null until GetWorkFlow has run once.
        /// </summary>
        public DataSet _dsWF
        {

            get
            {
                if (ViewState["_dsWF"] != null)
                    return (System.Data.DataSet)ViewState["_dsWF"];


                else
                    return null;
            }
            set
            {
                ViewState["_dsWF"] = value;
            }
        }
        
        /// <summary>
        /// Grade rows for the selected employee from Empstatusdata.GetAll; PopulateFormData reads
        /// GRD_TITLE from row 0.
        /// </summary>
        public DataSet _dsEmp3
        {
            get
            {
                if (ViewState["_dsEmp3"] != null)
                {
                    return (DataSet)ViewState["_dsEmp3"];
                }
                else
                    return null;
            }
            set
            {
                ViewState["_dsEmp3"] = value;
            }
        }

        /// <summary>
        /// Immediate-manager rows for the logged-in employee; PopulateFormData takes EMPFULLNAME
        /// from them for the line manager label.
        /// </summary>
        public DataSet _dsEmp2
        {
            get
            {
                if (ViewState["_dsEmp2"] != null)
                {
                    return (DataSet)ViewState["_dsEmp2"];
                }
                else
                    return null;
            }
            set
            {
                ViewState["_dsEmp2"] = value;
            }
        }
        
        /// <summary>
        /// Employee list bound to ddl_emp_sel, with the computed Desc column added by selectionEmp.
        /// </summary>
        public DataSet _dsEmp6
        {
            get
            {
                if (ViewState["_dsEmp6"] != null)
                {
                    return (DataSet)ViewState["_dsEmp6"];
                }
                else
                    return null;
            }
            set
            {
                ViewState["_dsEmp6"] = value;
            }
        }


        /// <summary>
        /// Employee data of the logged-in user, looked up by the user's employee code; its first
        /// emp_id feeds the manager lookup.
        /// </summary>
        public DataSet _dsEmp
        {
            get
            {
                if (ViewState["_dsEmp"] != null)
                {
                    return (DataSet)ViewState["_dsEmp"];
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
        /// Returns 0 when nothing has been stored yet; the ViewState value must be a boxed int, or
        /// the cast throws.
        /// </summary>
        public int BasicSalary
        {
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    return (int)ViewState["BasicSalary"];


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
        /// Returns 0 before any value is stored; the stage used for saving comes from the query
        /// string, not from here.
        /// </summary>
        public int CurrentStage
        {
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    return (int)ViewState["CurrentStage"];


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
        /// Returns 0 when unset; a stored value must be a boxed double for the cast to succeed.
        /// </summary>
        public double NetSalary
        {
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    return (double)ViewState["NetSalary"];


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
        /// Returns an empty string rather than null when unset, and also when the stored object is
        /// not a string.
        /// </summary>
        public string Creator_Emp_ID
        {
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {

                    return ViewState["Creator_Emp_ID"] as string;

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
        /// Same empty-string default as Creator_Emp_ID, kept in ViewState across postbacks.
        /// </summary>
        public string Emp_ID
        {
            get
            {
                if (ViewState["Emp_ID"] != null)
                {

                    return ViewState["Emp_ID"] as string;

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
        /// Redirect mode means the "redirect" query value exists and is not blank: "?redirect=1"
        /// gives true, while a missing value or "?redirect= " gives false.
        /// </summary>
        private bool CheckRedirect()
        {
            string str = "";
            str = Request.QueryString["redirect"];
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Everything below runs only on the first GET, because the combos and ViewState DataSets
        /// keep their state across postbacks and rebinding would wipe the user's selections.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;

            // Sets the master page title and menus; it needs numeric M and S query values.
            this.OnLoad();




            // The combos must be bound before PopulateFormDataSession, which selects items in them
            // by text and value.
            selectionEmp();

            GetWorkFlow();
            GetGrade();
            GetDesignation();
            // Actions are bound in both modes, but the action combo is hidden unless the page is
            // redirected.
            BindActions();

            // In redirect mode the form shows a saved request for a workflow action, so creating a
            // new request and changing the workflow are switched off.
            if (CheckRedirect())
            {

                btn_Save.Visible = false;
                rcb_WF.Enabled = false;
                lbl_action.Visible = true;

                PopulateFormDataSession();
                ddl_emp_sel.Visible = false;   //drop down list visiblity off
            }
            else
            {
                // In create mode only the Save button is usable; the action controls are hidden.
                btn_saveAction.Visible = false;
                ddl_wfActions.Visible = false;
                lbl_action.Visible = false;
            }
        }
        /// <summary>
        /// Fills the form from the saved EmpProRec row found by the SNO query value, and takes the
        /// workflow title from the first row of the "EmpProRec" session table. Any exception is
        /// caught and dropped, so the fields set before the failure keep their new values and later
        /// fields stay as bound.
        /// </summary>
        private void PopulateFormDataSession()
        {
            try
            {

                TelleNexAdvanceLoan ObjBl = new TelleNexAdvanceLoan();
                DataRow dr = ObjBl.GetAllDataBySeqNo(Convert.ToInt32(Request.QueryString["SNO"]), "EmpProRec");
                DataTable dt = (DataTable)Session["EmpProRec"];


                // FindItemIndexByText returns -1 when no item text matches FLD_EMP_ID, which
                // leaves the combo without a selection.
                ddl_emp_sel.SelectedIndex = ddl_emp_sel.FindItemIndexByText(dr["FLD_EMP_ID"].ToString());
                rcb_WF.SelectedIndex = rcb_WF.FindItemIndexByText(dt.Rows[0]["wf_title"].ToString());

                lblhohr.Text = dr["FLD_HEAD_OF_HR"].ToString();
                txthrrec.Text = dr["FLD_HRRec"].ToString();
                lblhdasig.Text = dr["FLD_HOD_DateSign"].ToString();
                lblhodname.Text = dr["FLD_HOD_NAME"].ToString();
                txthodrec.Text = dr["FLD_HODRec"].ToString();
                txt_lmanager.Text = dr["FLD_LineMGRRec"].ToString();
                lblmgrname.Text = dr["FLD_LineMgr_Name"].ToString();
                // Grade and designation are matched by value (EMPG_ID and DSG_ID, as bound in
                // GetGrade and GetDesignation), not by the label text.
                ddl_newgrade.SelectedValue = dr["FLD_NewGrade"].ToString();
                lbldsig.Text = dr["FLD_LineMgr_DateSign"].ToString();
                lbldas.Text = dr["FLD_HEAD_OF_HR_DateSign"].ToString();
                ddl_newrecom.SelectedValue = dr["FLD_NewRecDesignation"].ToString();
                lblapas.Text = dr["FLD_AnualPerAppraisalScr"].ToString();
                lblgrade.Text = dr["FLD_CurGrade"].ToString();
                lbldoj.Text = dr["FLD_DateofJoining"].ToString();
                lbldes.Text = dr["FLD_DESIGNATION"].ToString();
                lblloc.Text = dr["FLD_EMP_LOCATION"].ToString();
                lbldep.Text = dr["FLD_EMP_DPT"].ToString();
                lblempno.Text = dr["FLD_EMP_CODE"].ToString();
                lblName.Text = dr["FLD_EMP_NAME"].ToString();


            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Runs when the employee combo changes; its value is the emp_code bound in selectionEmp,
        /// and that code is what PopulateFormData receives as emp_id.
        /// </summary>
        protected void Emp_selction_populate_frm(object sender, EventArgs e)
        {
            string emp_id = ddl_emp_sel.SelectedValue;
            Label4.Text = emp_id.ToString();
            PopulateFormData(emp_id);

        }


        /// <summary>
        /// Takes its controls from the master page by id; if "contenttitle" or "contentcolumn" is
        /// missing, the cast result is null and the property set throws.
        /// </summary>
        private void OnLoad()
        {
            //---------------------------------------------------------
            // Set the Title 
            //---------------------------------------------------------
            HtmlGenericControl oTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            oTitle.InnerText = "Promotion Recommendation Form";

            //---------------------------------------------------------
            // Show Actions Column
            //---------------------------------------------------------
            HtmlGenericControl oTemp = (HtmlGenericControl)Master.FindControl("contentcolumn");
            oTemp.Visible = true;

            //---------------------------------------------------------
            // Show Menus -- contentmenus
            // Show Groups -- contentmenugroups
            //---------------------------------------------------------
            UXUtilities.ShowMenus(Master, System.Int32.Parse(Request.QueryString["M"].ToString()), System.Int32.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, System.Int32.Parse(Request.QueryString["M"].ToString()));



        }

        /// <summary>
        /// Each check throws on the first problem it finds, and SaveChanges_Click shows that
        /// message; index 0 is always the "Please Select" placeholder inserted at the top of each
        /// combo, so picking it counts as no selection.
        /// </summary>
        private void ValidateControls()
        {
            if (ddl_emp_sel.SelectedIndex == 0)
                throw new Exception("Please Select Employee");

            if (rcb_WF.SelectedIndex == 0)
                throw new Exception("Please Select WorkFlow");

            if (string.IsNullOrWhiteSpace(txt_lmanager.Text))
                throw new Exception("Please Enter Line Manager Recommendation");

            if (ddl_newrecom.SelectedIndex == 0)
                throw new Exception("Please Select New Recommended Designation");

            if (ddl_newgrade.SelectedIndex == 0)
                throw new Exception("Please Select New Grade");

            if (string.IsNullOrWhiteSpace(txthodrec.Text))
                throw new Exception("Please Enter HOD Recommendation");

            if (string.IsNullOrWhiteSpace(txthrrec.Text))
                throw new Exception("Please Enter HR Recommendation");

            

            

        }
        /// <summary>
        /// Builds the promotion request from the form, then writes it and its first history entry
        /// as one unit.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)  //btn save
        {

            try
            {
                // Throws before anything is built when a required field is missing, so the catch
                // below only shows the message.
                ValidateControls();
               

                            PrmotionRecSchema ObjPromotionRec = new PrmotionRecSchema();
                     
                            ObjPromotionRec.FLD_HEAD_OF_HR = lblhohr.Text;
                            ObjPromotionRec.FLD_HRRec = txthrrec.Text;
                            ObjPromotionRec.FLD_HOD_DateSign = lblhdasig.Text;
                            ObjPromotionRec.FLD_HODRec = txthodrec.Text;
                            ObjPromotionRec.FLD_LineMgr_Name = lblmgrname.Text;
                            ObjPromotionRec.FLD_NewGrade = ddl_newgrade.SelectedValue;
                            ObjPromotionRec.FLD_HOD_NAME = lblhodname.Text;
                            ObjPromotionRec.FLD_LineMgr_DateSign = lbldsig.Text;
                            ObjPromotionRec.FLD_HEAD_OF_HR_DateSign = lbldas.Text;
                            ObjPromotionRec.FLD_NewRecDesignation = ddl_newrecom.SelectedValue;
                            ObjPromotionRec.FLD_LineMGRRec = txt_lmanager.Text;
                            ObjPromotionRec.FLD_AnualPerAppraisalScr = lblapas.Text;
                            ObjPromotionRec.FLD_CurGrade = lblgrade.Text;
                            ObjPromotionRec.FLD_DateofJoining = lbldoj.Text;
                            ObjPromotionRec.FLD_DESIGNATION = lbldes.Text;
                            ObjPromotionRec.FLD_EMP_LOCATION = lblloc.Text;
                            ObjPromotionRec.FLD_DEPARTMENT = lbldep.Text;
                            ObjPromotionRec.FLD_EMP_CODE = lblempno.Text;
                            ObjPromotionRec.FLD_EMP_NAME = lblName.Text;
                            // The employee ID and signature fields take the logged-in user's IDs,
                            // not the employee picked in the combo.
                            ObjPromotionRec.FLD_EMP_ID = CommonMethods.UserContext.EmployeeID;
                            ObjPromotionRec.FLD_EMP_SIG = CommonMethods.UserContext.UserID;
                            ObjPromotionRec.FLD_DATE_SUBMIT = Convert.ToString(DateTime.Now);
                            // A new request always starts not completed, not cancelled and at
                            // stage 1.
                            ObjPromotionRec.FLD_COMPLETED = 0;
                            ObjPromotionRec.FLD_CURRENT_STAGE = 1;
                            ObjPromotionRec.FLD_REQ_CANCEL = 0;
                            // The same sequence number is set on the history record, which links
                            // the two rows.
                            ObjPromotionRec.FLD_SEQUENCENO = System.Convert.ToInt32(CommonMethods.GetMaxColumnValue("EmpProRec", "FLD_SEQUENCENO"));
                            ObjPromotionRec.TMP_ID = Guid.NewGuid().ToString();
                            ObjPromotionRec.WF_ID = rcb_WF.SelectedValue;

                            IEnvelope env = new Envelope();
                            env.SetMaster(ObjPromotionRec);


                            ActionSchema objActionSchema = new ActionSchema();
                                TelleNexAdvanceLoan ObjloanRL = new TelleNexAdvanceLoan();
                                IEnvelope env3 = new Envelope(); ;


                                objActionSchema.ActorName = CommonMethods.UserContext.EmployeeName;
                                objActionSchema.Actor_ID = CommonMethods.UserContext.EmployeeID;
                                objActionSchema.ActionDate = DateTime.Now;
                                objActionSchema.SeqNo = ObjPromotionRec.FLD_SEQUENCENO;
                                // SelectedIndex - 1 skips the placeholder item: index 2 in rcb_WF
                                // maps to row 1 of _dsWF, because both keep the order of
                                // GetByTitle.
                                objActionSchema.WF_Stages = Convert.ToInt32(_dsWF.Tables[0].Rows[rcb_WF.SelectedIndex - 1]["WF_NOOFSTAGES"]);
                                objActionSchema.CURR_STG = ObjPromotionRec.FLD_CURRENT_STAGE;

                                env3.SetMaster(objActionSchema);
                                // Both inserts happen inside one scope, and Complete is called
                                // only after both succeed; if either throws, the scope is disposed
                                // without Complete and the enlisted work is rolled back.
                                using (TransactionScope TS = new TransactionScope())
                                {

                                          ObjloanRL.Insert_Prorec(env); //insertion in promotion rec table
                                          ObjloanRL.Insert_History(env3, "EmpProRec_History");
                                          Utilities.SetMessage(lblMessage, "Request has been forwarded successfully..", MessageType.Success);
                                    TS.Complete();
                                } 


                
                   
                    
                   
               
              

            }
            catch (Exception ex)
            {
                // A message is mapped through Utilities.GetExceptionMessage first; when that
                // returns null, the raw exception text is shown.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMsg != null)
                    Utilities.SetMessage(lblMessage, strErrorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

            }
        }
        /// <summary>
        /// Records one workflow step on an existing request; the sequence number, stage count and
        /// current stage all come from the query string, so these values must be present and
        /// numeric.
        /// </summary>
        protected void SaveAction_Click(object sender, EventArgs e)  //save action btn
        {
            try
            {
                ActionSchema ObjWFAction = new ActionSchema();
                TelleNexAdvanceLoan ObjloanBL = new TelleNexAdvanceLoan();

                ObjWFAction.Actor_ID = CommonMethods.UserContext.EmployeeID;
                ObjWFAction.ActorName = CommonMethods.UserContext.EmployeeName;
                ObjWFAction.ActionDate = DateTime.Now;
                ObjWFAction.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                ObjWFAction.WF_Stages = Convert.ToInt32(Request.QueryString["WF_Stages"].ToString());
                ObjWFAction.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());

                string status = "";
                // Reject and Close end the request through UpdateReject_Cancel; every other action
                // goes through UpdateForm.
                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == (int)WorkFlowAction.Reject ||
                    Convert.ToInt32(ddl_wfActions.SelectedValue) == (int)WorkFlowAction.Close) // for reject or close
                {
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == (int)WorkFlowAction.Reject)
                    {
                        status = "Rejected";
                        ObjWFAction.Reject = "Rejected";
                    }
                    else
                    {
                        status = "Closed";
                        ObjWFAction.Close = "Closed";

                    }

                    // The same envelope is written to the request table and to the history table,
                    // and both writes commit or roll back together.
                    using (TransactionScope TS = new TransactionScope())
                    {

                        IEnvelope env = new Envelope();
                        env.SetMaster(ObjWFAction);
                        ObjloanBL.UpdateReject_Cancel(env, "EmpProRec");
                        ObjloanBL.Insert_History(env, "EmpProRec_History");
                        Utilities.SetMessage(lblMessage, "Request has been "+ status +" successfully..", MessageType.Success);
                        TS.Complete();
                    }
                }
                else
                {
                    
                    // Only one of the Accept, Inquiry or Approve fields is set, which tells
                    // UpdateForm which step was taken.
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == (int)WorkFlowAction.Accept)
                    {
                        status = "Accepted";
                        ObjWFAction.Accept = "Accepted";

                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == (int)WorkFlowAction.Inquiry)
                    {
                        status = "put to Inquiry";
                        ObjWFAction.Inquiry = "Inquired";

                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == (int)WorkFlowAction.Approve)
                    {
                        status = "Approved";
                        ObjWFAction.Approve = "Approved";

                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 0)
                        throw new Exception("Please Select Action");
                    // Same pairing as the reject branch: the form update and its history row
                    // commit together.
                    using (TransactionScope TS = new TransactionScope())
                    {

                        IEnvelope env = new Envelope();
                        env.SetMaster(ObjWFAction);
                        ObjloanBL.UpdateForm(env, "EmpProRec");
                        ObjloanBL.Insert_History(env, "EmpProRec_History");
                        Utilities.SetMessage(lblMessage, "Request has been " + status + " successfully..", MessageType.Success);
                        TS.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMsg != null)
                    Utilities.SetMessage(lblMessage, strErrorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

            }

        }
        
        /// <summary>
        /// Sets work flow drop down
        /// </summary>
        private void GetWorkFlow()
        {

            // Loads the workflows titled "PromotionRecommendation" into _dsWF, whose row order
            // SaveChanges_Click relies on when it offsets by the placeholder.
            IBLWF objWf = WFBLFactory.GetWF();


            _dsWF = objWf.GetByTitle("PromotionRecommendation").GetMaster() as System.Data.DataSet;


            rcb_WF.DataSource = _dsWF;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();
            // Inserting the placeholder at index 0 after binding shifts every workflow item down
            // by one.
            rcb_WF.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        private void Populate_jobPositons()
        {

            
            
        }
        private void GetEmployeeInfo()
        {
        }

       

        /// <summary>
        /// The emp_id parameter is the selected combo value, which is an employee code. The
        /// selected employee's details come from SelectRptVuEmployee, the grade from Empstatusdata,
        /// and the line manager from the logged-in user's immediate-manager lookup.
        /// </summary>
        private void PopulateFormData(string emp_id) //perticulat employee id
        {

            IBLEmployee _objRptEmp = SetupBLFactory.GetEmployee();
            DataSet ds = _objRptEmp.SelectRptVuEmployee(emp_id).GetMaster() as DataSet;



           
            // _dsEmp must return at least one row for the logged-in user's code, or the Rows[0]
            // access below throws.
            _dsEmp = _objRptEmp.GetAllEmpDataByCode(CommonMethods.UserContext.EmployeeCode).GetMaster() as DataSet;

            string CurrentEmployeeID = _dsEmp.Tables[0].Rows[0]["emp_id"].ToString();
          
            IBLEmployee _objRptEmp_histroy = SetupBLFactory.GetEmployee();
            _dsEmp2 = _objRptEmp_histroy.GetImmediateByCurrentEmpID( CurrentEmployeeID).GetMaster() as DataSet;




            
            // When the employee view returns no rows, the labels keep their earlier text.
            if (ds.Tables[0].Rows.Count > 0)
            {


                // A label is overwritten only when its column has text, so blank columns leave the
                // previous employee's values showing.
                if (ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() != String.Empty && ds.Tables[0].Rows[0]["EMP_FIRSTNAME"] != null
                    && ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString() != String.Empty && ds.Tables[0].Rows[0]["EMP_LASTNAME"] != null)
                    lblName.Text = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                if (ds.Tables[0].Rows[0]["DPT_TITLE"].ToString() != String.Empty && ds.Tables[0].Rows[0]["DPT_TITLE"] != null)
                    lbldep.Text = ds.Tables[0].Rows[0]["DPT_TITLE"].ToString();

                if (ds.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString() != String.Empty && ds.Tables[0].Rows[0]["EMP_DESIGNATION"] != null)
                    lbldes.Text = ds.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();

                if (ds.Tables[0].Rows[0]["EMP_CODE"].ToString() != String.Empty && ds.Tables[0].Rows[0]["EMP_CODE"] != null)
                    lblempno.Text = ds.Tables[0].Rows[0]["EMP_CODE"].ToString();

                //Location
                if (ds.Tables[0].Rows[0]["LOC_TITLE"].ToString() != String.Empty && ds.Tables[0].Rows[0]["LOC_TITLE"] != null)
                    lblloc.Text = ds.Tables[0].Rows[0]["LOC_TITLE"].ToString();


                if (ds.Tables[0].Rows[0]["EMP_JOINDATE"].ToString() != String.Empty && ds.Tables[0].Rows[0]["EMP_JOINDATE"] != null)
                    lbldoj.Text = ds.Tables[0].Rows[0]["EMP_JOINDATE"].ToString();


              
                Empstatusdata objemp = new Empstatusdata();
                // Row 0 of the returned table is read with no count check, so an employee with no
                // status rows throws here.
                _dsEmp3 = objemp.GetAll(emp_id);

                

                    lblgrade.Text = _dsEmp3.Tables[0].Rows[0]["GRD_TITLE"].ToString();
               

               



                // The manager name is left unchanged when the logged-in user has no immediate
                // manager row.
                if (_dsEmp2.Tables[0].Rows.Count > 0)
                {

                    lblmgrname.Text = _dsEmp2.Tables[0].Rows[0]["EMPFULLNAME"].ToString();
               
                


                }
            }
        }

        /// <summary>
        /// Binds the employee combo with a Desc column computed from a DataColumn expression: with
        /// Fullname N and emp_code C, settings "1" and "2" give "(N) C", while "3" and "4" give "N
        /// (C)". Desc exists only for settings 1 to 4.
        /// </summary>
        private void selectionEmp()
        {


            Empstatusdata objemp = new Empstatusdata();

            _dsEmp6 = objemp.GetEmployee();

            if (_dsEmp6.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "'(' + Fullname +')'+ ' ' + emp_code");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "Fullname+ ' ' + '('+ emp_code +')'");

                // The DataView sorts what is bound without changing _dsEmp6.
                DataView dv = new DataView();
                dv.Table = _dsEmp6.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "Fullname";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "Fullname";

                ddl_emp_sel.DataSource = dv;
                ddl_emp_sel.DataTextField = "Desc";
                ddl_emp_sel.DataValueField = "emp_code";
                ddl_emp_sel.DataBind();
            }
            // The placeholder is inserted even when there are no employees, so index 0 always
            // means nothing was chosen.
            ddl_emp_sel.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }


        /// <summary>
        /// Bind drop down list for head action
        /// </summary>
        private void BindActions()
        {
            DataTable dt = new DataTable();
            TelleNexAdvanceLoan ObjLoanBL = new TelleNexAdvanceLoan();
            // A WSG_ACTORS value of "0" asks for the immediate actions at the current stage; any
            // other value, including a missing one, falls to the specific actions. Convert.ToInt32
            // turns a missing SNO or CurrStageNo into 0.
            if (Request.QueryString["WSG_ACTORS"] == "0") //WSG_ACTORS = 0 for head and 1 for actors
            {
                dt = ObjLoanBL.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]),
                                                  Convert.ToInt32(Request.QueryString["CurrStageNo"]), "EmpProRec");
                ddl_wfActions.DataSource = dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            }
            else   //Actors
            {
                dt = ObjLoanBL.GetSpecificActons(Convert.ToInt32(Request.QueryString["SNO"]), "EmpProRec");
                ddl_wfActions.DataSource = dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }

        /// <summary>
        /// Binds active grades with the value EMPG_ID. Settings "1" and "4" sort by code and "2"
        /// and "3" by title, so with setting 3 grade code G2 titled Senior shows as "Senior (G2)"
        /// in title order.
        /// </summary>
        private void GetGrade()
        {
            IBLOperations objEmpGrade = SetupBLFactory.GetEmployeeGrade();
            IEnvelope empGradeEnv = new Envelope();
            DataSet dsEmpGrade = objEmpGrade.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            if (dsEmpGrade.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsEmpGrade.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsEmpGrade.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");

                DataView dv = new DataView();
                dv.Table = dsEmpGrade.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "EMPG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "EMPG_TITLE";

                ddl_newgrade.DataSource = dv;
                ddl_newgrade.DataTextField = "Desc";
                ddl_newgrade.DataValueField = "EMPG_ID";
                ddl_newgrade.DataBind();
            }

            ddl_newgrade.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Mirrors GetGrade for active designations: DSG_ID is the value, Desc joins code and
        /// title, and the same setting picks code or title order.
        /// </summary>
        private void GetDesignation()
        {
            IBLOperations objEmpDesg = SetupBLFactory.GetDesignation();
            IEnvelope empDesgnEnv = new Envelope();
            DataSet dsEmpDesg = objEmpDesg.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            if (dsEmpDesg.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsEmpDesg.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsEmpDesg.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");

                DataView dv = new DataView();
                dv.Table = dsEmpDesg.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "DSG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "DSG_TITLE";

                ddl_newrecom.DataSource = dv;
                ddl_newrecom.DataTextField = "Desc";
                ddl_newrecom.DataValueField = "DSG_ID";
                ddl_newrecom.DataBind();
            }
            // As in the other combos, the placeholder at index 0 is what ValidateControls rejects.
            ddl_newrecom.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }


    }
}
