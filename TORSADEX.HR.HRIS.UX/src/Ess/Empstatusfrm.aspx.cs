/*
 * Runs the ASP.NET page for an employee status change request, which works in one of two modes.
 * With no redirect query value it is a new-request form: the user picks an employee and a
 * workflow, the current details are looked up into ViewState-backed DataSets, and
 * SaveChanges_Click writes the request and its first history row in one transaction. With a
 * redirect value the page reopens an existing request by its SNO sequence number, fills the
 * controls from the stored row, and lists the workflow actions that SaveAction_Click records.
 * Every dropdown is bound before any code selects an item in it by text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.ESS.DATA;
using System.Data;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using System.Transactions;
using Utilities = TORSADEX.HR.HRIS.CORE.Utilities;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    /// <summary>
    /// The protected control fields below are filled in by the page framework from the markup. All
    /// other state that must survive a postback is kept in ViewState through the properties.
    /// </summary>
    public class Empstatusfrm : System.Web.UI.Page
    {
        #region Controls

        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected Label Label4;
        protected Label lbl_action;
        protected RadComboBox ddl_wfActions;
        protected LinkButton btn_saveAction;
        protected Label Label1;
        protected RadComboBox rcb_WF;
        protected LinkButton btn_Save;
        protected Label Label5;
        protected RadComboBox ddl_emp_sel;
        protected Label lblName;
        protected Label lblempno;
        protected Label lbldep;
        protected Label lblloc;
        protected Label lbldes;
        protected Label lbldoj;
        protected RadDatePicker rdp_efdate;
        protected Label lblcurrentdes;
        protected RadComboBox ddl_Designation;
        protected TextBox txt_reas1;
        protected Label lblcdep;
        protected RadComboBox ddlDepartments;
        protected TextBox txt_reas2;
        protected Label lblcg;
        protected RadComboBox ddlEmployeeGrade;
        protected TextBox txt_reas3;
        protected Label lblcrlm;
        protected RadComboBox ddl_getlinemanager;
        protected TextBox txt_reas4;
        protected Label lblcloc;
        protected RadComboBox ddlLocation;
        protected TextBox txt_reas5;
        protected Label lblcgs;
        protected TextBox txtngs;
        protected TextBox txt_reas6;
        protected Label lblces;
        protected TextBox txt_nes;
        protected TextBox txt_reas7;
        protected TextBox txt_aoc;
        protected TextBox txt_reas8;
        protected Label lbllmsig;
        protected Label lblamsig;
        protected Label lblrhsig;
        protected Label lblchd;
        protected Label lblnhd;
        protected Label lblhohr;
        protected Label lblpc;

        #endregion

        #region DataMember

        /// <summary>
        /// Read once per page instance from the appSettings key. The dropdown binders recognise
        /// only "1" to "4". With "1" and "2" the item text is "(code) title", and with "3" and "4"
        /// it is "title (code)". "1" and "4" sort by code, while "2" and "3" sort by title. Any
        /// other value, or a missing key, adds no Desc column and applies no sort.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];

        #endregion

        #region Properties

        /// <summary>
        /// Holds the selected employee's master row set across postbacks, so that SaveChanges_Click
        /// can read the current designation, location and department captured by PopulateFormData.
        /// The getter returns null when nothing has been stored yet.
        /// </summary>
        public DataSet _dsEmp
        {
            set
            {
                ViewState["_dsEmp"] = value;
            }
            get
            {
                DataSet _dsReturn = (DataSet)ViewState["_dsEmp"];

                if (_dsReturn != null)
                    return _dsReturn;
                else
                    return null;
            }

        }
        /// <summary>
        /// Holds the current line manager lookup made in PopulateFormData.
        /// </summary>
        public DataSet _dsEmp2
        {
            set
            {
                ViewState["_dsEmp2"] = value;
            }
            get
            {
                DataSet _dsReturn2 = (DataSet)ViewState["_dsEmp2"];

                if (_dsReturn2 != null)
                    return _dsReturn2;
                else
                    return null;
            }

        }
        /// <summary>
        /// Holds the grade lookup made in PopulateFormData.
        /// </summary>
        public DataSet _dsEmp3
        {
            set
            {
                ViewState["_dsEmp3"] = value;
            }
            get
            {
                DataSet _dsReturn3 = (DataSet)ViewState["_dsEmp3"];

                if (_dsReturn3 != null)
                    return _dsReturn3;
                else
                    return null;
            }

        }
        /// <summary>
        /// Holds the gross salary lookup made in PopulateFormData.
        /// </summary>
        public DataSet _dsEmp4
        {
            set
            {
                ViewState["_dsEmp4"] = value;
            }
            get
            {
                DataSet _dsReturn4 = (DataSet)ViewState["_dsEmp4"];

                if (_dsReturn4 != null)
                    return _dsReturn4;
                else
                    return null;
            }

        }
        /// <summary>
        /// Holds the result that PopulateFormData reads the current employment status title from.
        /// </summary>
        public DataSet _dsEmp5
        {
            set
            {
                ViewState["_dsEmp5"] = value;
            }
            get
            {
                DataSet _dsReturn5 = (DataSet)ViewState["_dsEmp5"];

                if (_dsReturn5 != null)
                    return _dsReturn5;
                else
                    return null;
            }

        }
        /// <summary>
        /// Set by both GetLineManager and selectionEmp. Each call replaces the stored set with a
        /// freshly fetched one, so the later call in Page_Load wins.
        /// </summary>
        public DataSet _dsEmp6
        {
            set
            {
                ViewState["_dsEmp6"] = value;
            }
            get
            {
                DataSet _dsReturn6 = (DataSet)ViewState["_dsEmp6"];

                if (_dsReturn6 != null)
                    return _dsReturn6;
                else
                    return null;
            }

        }
        /// <summary>
        /// Reads 0 when the ViewState entry is absent. A stored value that is not a boxed int makes
        /// the cast throw.
        /// </summary>
        public int BasicSalary
        {
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    int _Val = (int)ViewState["BasicSalary"];
                    return _Val;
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
        /// Same pattern as BasicSalary: reads 0 until a value is stored.
        /// </summary>
        public int CurrentStage
        {
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    int _Val = (int)ViewState["CurrentStage"];
                    return _Val;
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
        /// Stored as a boxed double; reads 0 when absent.
        /// </summary>
        public double NetSalary
        {
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    double _Val = (double)ViewState["NetSalary"];
                    return _Val;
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
        /// Never returns null: returns an empty string both when the ViewState entry is missing and
        /// when it holds null.
        /// </summary>
        public string Creator_Emp_ID
        {
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {
                    string emp_id = (string)ViewState["Creator_Emp_ID"];
                    if (emp_id != null)
                        return emp_id;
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
        /// <summary>
        /// Same null-to-empty behaviour as Creator_Emp_ID.
        /// </summary>
        public string Emp_ID
        {
            get
            {
                if (ViewState["Emp_ID"] != null)
                {
                    string emp_id = (string)ViewState["Emp_ID"];
                    if (emp_id != null)
                        return emp_id;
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

        #endregion
        /// <summary>
        /// Decides which mode the page runs in. Any non-blank redirect query value counts as true;
        /// its content is never looked at.
        /// </summary>
        private bool CheckRedirect()
        {
            string Redirect="";
            Redirect = Request.QueryString["redirect"];

            if (String.IsNullOrWhiteSpace(Redirect))
                return false;
            else
                return true;
            
        }

        /// <summary>
        /// All binding happens on the first request only. Postbacks keep the bound items and the
        /// selected values through view state, so rebinding here would wipe the user's choices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
                // Order matters: every dropdown must be bound, with its placeholder at index 0,
                // before PopulateFormDataSession selects items by text and before ValidateControls
                // treats index 0 as "nothing chosen".
                OnLoad();
                GetGrade();
                GetLocations();
                GetWorkFlow();
                GetDesignation();
                GetDepartments();
                GetLineManager();
                selectionEmp();

                // Action mode for an existing request. The save button, workflow picker and
                // employee picker are hidden, and the stored request is shown with an action list
                // instead.
                if (CheckRedirect())
                {
                    btn_Save.Visible = false;
                    rcb_WF.Visible = false;
                    ddl_emp_sel.Visible = false;

                    lbl_action.Visible = true;
                    // Loads the stored request into the already-bound controls. BindActions then
                    // fills the action list from the same SNO.
                    PopulateFormDataSession();
                    BindActions();
                    Label1.Visible = false;
                }
                else
                {
                    // New-request mode: the action controls are hidden so only the Save path can
                    // run.
                    btn_saveAction.Visible = false;
                    ddl_wfActions.Visible = false;
                    lbl_action.Visible = false;
                }                
        }
        /// <summary>
        /// Fills the workflow action list for the request given by the SNO query value. Both
        /// branches add a "Please Select" item with value "0" at the top. SaveAction_Click does not
        /// match "0" to any named action.
        /// </summary>
        private void BindActions()
        {
            DataTable _dt = new DataTable();
            TelleNexAdvanceLoan _iBLTellenexAdvance = new TelleNexAdvanceLoan();
            // A WSG_ACTORS value of exactly "0" asks for the actions allowed at the current stage,
            // using CurrStageNo. Any other value, including a missing one, asks for the request's
            // specific actions without a stage.
            if (Request.QueryString["WSG_ACTORS"] == "0")
            {
                _dt = _iBLTellenexAdvance.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]), Convert.ToInt32(Request.QueryString["CurrStageNo"]),"EmpStatusChange");
                ddl_wfActions.DataSource = _dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));//DDL
            }
            else
            {
                _dt = _iBLTellenexAdvance.GetSpecificActons(Convert.ToInt32(Request.QueryString["SNO"]), "EmpStatusChange");
                ddl_wfActions.DataSource = _dt;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));//DDL
            }
        }

        /// <summary>
        /// Selection-changed handler for the employee picker. The selected value is the emp_code
        /// bound in selectionEmp, so PopulateFormData receives an employee code and not the
        /// internal emp_id.
        /// </summary>
        protected void Emp_selction_populate_frm(object sender, EventArgs e)
        {
            string _SelectedEmpId = ddl_emp_sel.SelectedValue;
            Label4.Text = _SelectedEmpId.ToString();
            PopulateFormData(_SelectedEmpId);
        }
        
        #region private Functions

        /// <summary>
        /// Sets the master page title and shows the content column and menus. The M and S query
        /// values must be present and numeric, or int.Parse or ToString throws and the first page
        /// load fails.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            _contenttitle.InnerText = "Employee Status Form";
            

            HtmlGenericControl _contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()),
                 int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString()));
        }
        /// <summary>
        /// Checks the fields in screen order and throws on the first one that is missing.
        /// SaveChanges_Click catches the exception and shows its text, so only one problem is
        /// reported per click. Index 0 is always the "Please Select" placeholder that the binders
        /// insert.
        /// </summary>
        private void ValidateControls()
        {

            if (ddl_emp_sel.SelectedIndex == 0)
                throw new Exception("Please Select Employee");
            if (rcb_WF.SelectedIndex == 0)
                throw new Exception("Please Select WorkFlow");
            if (rdp_efdate.SelectedDate.HasValue == false)
                throw new Exception("Please Select Effective Date");
            if (ddl_Designation.SelectedIndex == 0)
                throw new Exception("Please Select New Designation");
            if (string.IsNullOrWhiteSpace(txt_reas1.Text))
                throw new Exception("Please Enter Reason for New Designation");

             if (ddlDepartments.SelectedIndex==0)
                 throw new Exception("Please Select New Department");
            if (string.IsNullOrWhiteSpace(txt_reas2.Text))
                throw new Exception("Please Enter Reason for New Department");
            if (ddlEmployeeGrade.SelectedIndex == 0)
                throw new Exception("Please Select New Grade");
            if (string.IsNullOrWhiteSpace(txt_reas3.Text))
                throw new Exception("Please Enter Reason For New Grade");
             if (ddl_getlinemanager.SelectedIndex == 0)
                 throw new Exception("Please Select New Reporting Line/Line Manager");
            if (string.IsNullOrWhiteSpace(txt_reas4.Text))
                throw new Exception("Please Enter Reason for New Reporting Line/Line Manager");
            if (ddlLocation.SelectedIndex == 0)
                throw new Exception("Please Select New Location");
            if (string.IsNullOrWhiteSpace(txt_reas5.Text))
                throw new Exception("Please Enter Reason for New Location");
            // Only presence is checked for the salary, status and other-change texts. The gross
            // salary is not parsed as a number and is stored as text.
            if (string.IsNullOrWhiteSpace(txtngs.Text))
                throw new Exception("Please Enter New Gross Salary");
            if (string.IsNullOrWhiteSpace(txt_reas6.Text))
                throw new Exception("Please Enter Reason for New Gross Salary");
            if (string.IsNullOrWhiteSpace(txt_nes.Text))
                throw new Exception("Please Enter New Employment Status");
            if (string.IsNullOrWhiteSpace(txt_reas7.Text))
                throw new Exception("Please Enter Reason for New Employment Status");
            // Every pair is mandatory, including "any other change" and its reason, so a request
            // cannot be saved with any of them left blank.
            if (string.IsNullOrWhiteSpace(txt_aoc.Text))
                throw new Exception("Please Enter Any other Change");
            if (string.IsNullOrWhiteSpace(txt_reas8.Text))
                throw new Exception("Please Enter Reason for Any other Change");
 
        }
        /// <summary>
        /// Returns the form to its blank new-request state after a successful save. Dropdowns go
        /// back to the placeholder at index 0 rather than being cleared, so their bound items stay
        /// in place.
        /// </summary>
        private void ResetControls()
        {
        ddl_emp_sel.SelectedIndex = 0;
        rcb_WF.SelectedIndex = 0;
        lblName.Text = string.Empty;
        lblempno.Text = string.Empty;
        lbldep.Text = string.Empty;
        lblloc.Text = string.Empty;
        lbldes.Text = string.Empty;
        lbldoj.Text = string.Empty;
        lblcurrentdes.Text = string.Empty;
        lblcdep.Text = string.Empty;
        lblcg.Text = string.Empty;
        lblcrlm.Text = string.Empty;
        lblcloc.Text = string.Empty;
        lblcgs.Text = string.Empty;
        lblces.Text = string.Empty;
        lbllmsig.Text = string.Empty;
        lblamsig.Text = string.Empty;
        lblrhsig.Text = string.Empty;
        lblchd.Text = string.Empty;
        lblnhd.Text = string.Empty;
        lblhohr.Text = string.Empty;
        lblpc.Text = string.Empty;
        ddl_Designation.SelectedIndex = 0;
        ddlDepartments.SelectedIndex = 0;
        ddlEmployeeGrade.SelectedIndex = 0;
        ddl_getlinemanager.SelectedIndex = 0;
        ddlLocation.SelectedIndex = 0;
        // Setting the date to null makes HasValue false again, so the next save is blocked until a
        // date is picked.
        rdp_efdate.SelectedDate = null;
        txt_reas1.Text = string.Empty;
        txt_reas2.Text = string.Empty;
        txt_reas3.Text = string.Empty;
        txt_reas4.Text = string.Empty;
        txt_reas5.Text = string.Empty;
        txt_reas6.Text = string.Empty;
        txt_reas7.Text = string.Empty;
        txt_reas8.Text = string.Empty;
        txtngs.Text = string.Empty;
        txt_nes.Text = string.Empty;
        txt_aoc.Text = string.Empty;
        }
        #endregion
        #region Save Button Events
        /// <summary>
        /// Creates a new status change request. It validates input, builds the request record from
        /// the logged-in user, the ViewState employee set and the form, then inserts the request
        /// and its first history entry together.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateControls();

                EmpStatusSchema _dsEmpstatus = new EmpStatusSchema();
                _dsEmpstatus.WF_ID = rcb_WF.SelectedValue;
                // A fresh GUID per submission, so two saves of the same form produce distinct
                // TMP_ID values.
                _dsEmpstatus.TMP_ID = Guid.NewGuid().ToString();
                // Takes the sequence number from the current maximum FLD_SEQUENCENO in the
                // EmpStatusChange table. The same number is reused as the history SeqNo below,
                // which ties the two rows together.
                _dsEmpstatus.FLD_SEQUENCENO = Convert.ToInt32(CommonMethods.GetMaxColumnValue("EmpStatusChange", "FLD_SEQUENCENO"));
                _dsEmpstatus.FLD_REQ_CANCEL = 0;
                // A new request always starts at stage 1, not completed and not cancelled.
                _dsEmpstatus.FLD_CURRENT_STAGE = 1;
                _dsEmpstatus.FLD_COMPLETED = 0;
                _dsEmpstatus.FLD_DATE_SUBMIT = System.DateTime.Now;
                // The submitter fields come from the signed-in user's context, not from the
                // employee picked in the form.
                _dsEmpstatus.FLD_EMP_SIG = CommonMethods.UserContext.UserID;
                _dsEmpstatus.FLD_EMP_ID = CommonMethods.UserContext.EmployeeID;
                _dsEmpstatus.FLD_EMP_NAME = CommonMethods.UserContext.EmployeeName;
                _dsEmpstatus.FLD_EMP_CODE = CommonMethods.UserContext.EmployeeCode;

                // The affected employee's details come from _dsEmp, which PopulateFormData stored
                // when the employee was chosen. If no lookup ran, _dsEmp is null, and the
                // resulting exception is caught and shown like a validation error.
                _dsEmpstatus.FLD_EMPACT_ID = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString(); 
                _dsEmpstatus.FLD_EMPACT_NAME = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                _dsEmpstatus.FLD_EMPACT_CODE = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                _dsEmpstatus.FLD_DESIGNATION = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                _dsEmpstatus.FLD_EMP_LOCATION = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                _dsEmpstatus.FLD_EMP_DPT = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();

                // Safe to read Value here because ValidateControls has already thrown when no date
                // was selected.
                _dsEmpstatus.FLD_EffDateChange = Convert.ToDateTime(rdp_efdate.SelectedDate.Value);
                // Parses the label text shown on screen. If PopulateFormData left it empty, the
                // conversion throws and the catch shows the error, so the record is not saved.
                _dsEmpstatus.FLD_DateofJoining = Convert.ToDateTime(lbldoj.Text);
                _dsEmpstatus.FLD_Cur_Designation = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                // New values are stored as the display text of the chosen item, such as "(code)
                // title" under sort order "1". PopulateFormDataSession finds items by this same
                // text later, so it matches only while the sort order setting still produces the
                // same texts.
                _dsEmpstatus.FLD_NewDesignation = ddl_Designation.SelectedItem.Text;
                _dsEmpstatus.FLD_ReasonDesignation = txt_reas1.Text;
                _dsEmpstatus.FLD_CurDepartment = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                _dsEmpstatus.FLD_NewDepartment = ddlDepartments.SelectedItem.Text;
                _dsEmpstatus.FLD_ReasonDepartment = txt_reas2.Text;
                // The current grade, reporting line, salary and status are taken from the labels
                // PopulateFormData filled, not from the ViewState data sets.
                _dsEmpstatus.FLD_CurGrade = lblcg.Text;
                _dsEmpstatus.FLD_NewGrade = ddlEmployeeGrade.SelectedItem.Text;
                _dsEmpstatus.FLD_ReasonGrade = txt_reas3.Text;
                _dsEmpstatus.FLD_CurReporting = lblcrlm.Text;
                _dsEmpstatus.FLD_NewReporting = ddl_getlinemanager.SelectedItem.Text;
                _dsEmpstatus.FLD_ReasonReporting = txt_reas4.Text;
                _dsEmpstatus.FLD_CurLocation = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                _dsEmpstatus.FLD_NewLocation = ddlLocation.SelectedItem.Text;
                _dsEmpstatus.FLD_ReasonLocation = txt_reas5.Text;
                _dsEmpstatus.FLD_CurGrossSalary = lblcgs.Text;
                _dsEmpstatus.FLD_NewGrossSalary = txtngs.Text;
                _dsEmpstatus.FLD_ReasonGrossSalary = txt_reas6.Text;
                _dsEmpstatus.FLD_CurEmpStatus = lblces.Text;
                _dsEmpstatus.FLD_NewEmpStatus = txt_nes.Text;
                _dsEmpstatus.FLD_ReasonEmpStatus = txt_reas7.Text;
                _dsEmpstatus.FLD_OtherChange = txt_aoc.Text;
                _dsEmpstatus.FLD_ReasonOtherChange = txt_reas8.Text;
                // The signature and approval labels are only filled when an existing request is
                // reopened. On a new request they are normally empty, so these fields are saved
                // blank.
                _dsEmpstatus.FLD_LineMgr_NameDateSign = lbllmsig.Text;
                _dsEmpstatus.FLD_AreaMgr_NameDateSign = lblamsig.Text;
                _dsEmpstatus.FLD_RegMgr_NameDateSign = lblrhsig.Text;
                _dsEmpstatus.FLD_ApprCurHOD = lblchd.Text;
                _dsEmpstatus.FLD_NewHOD = lblnhd.Text;
                _dsEmpstatus.FLD_HeadOfHR = lblhohr.Text;
                _dsEmpstatus.FLD_PresidentCEOCOO = lblpc.Text;
                



                // The request record is wrapped in its own envelope, separate from the history
                // envelope built next, because the two inserts below take different envelopes.
                IEnvelope _evn_ISCEMP = new Envelope();
                _evn_ISCEMP.SetMaster(_dsEmpstatus);


                // The first history entry records the submitter as the actor, with the new
                // request's sequence number and stage 1.
                ActionSchema _dsAction = new ActionSchema();
                TelleNexAdvanceLoan _iBLTellenexAdvance = new TelleNexAdvanceLoan();
                IEnvelope _evn = new Envelope();

                _dsAction.ActorName = CommonMethods.UserContext.EmployeeName;
                _dsAction.Actor_ID = CommonMethods.UserContext.EmployeeID;
                _dsAction.ActionDate = DateTime.Now;
                _dsAction.SeqNo = _dsEmpstatus.FLD_SEQUENCENO;
                _dsAction.CURR_STG = _dsEmpstatus.FLD_CURRENT_STAGE;

                _evn.SetMaster(_dsAction);

                // Both inserts share one ambient transaction. If either throws, Complete is never
                // reached, so disposing the scope rolls both back and no request exists without
                // its history row.
                using (TransactionScope scope = new TransactionScope())
                {
                    _iBLTellenexAdvance.Insert_EmpStatuschange(_evn_ISCEMP);
                    
                    _iBLTellenexAdvance.Insert_History(_evn, "EmpStatusChange_History");
                    scope.Complete();
                }


                // Reached only after a committed save. The success image and message are set
                // before the form is reset.
                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                // Menus are redrawn after the postback using the same M and S query values as the
                // first load.
                UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]),
                    int.Parse(Request.QueryString["S"]));
                UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
                // Clearing happens after the message is set, so the user sees the confirmation
                // over an empty form ready for the next request.
                ResetControls();
                

            }

            catch (Exception ex)
            {
                // Shared error path for validation failures and failures during the build or save.
                // Utilities.GetExceptionMessage may give a mapped message; when it returns null
                // the raw exception text is shown.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string err = Utilities.GetExceptionMessage(ex.Message);

                if (err != null)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

            }
        }
        #endregion
        #region Save Action Buttons
        /// <summary>
        /// Records the chosen workflow action on the existing request identified by SNO, using the
        /// stage numbers passed in the query string. SNO, WF_Stages and CurrStageNo must all be
        /// present and numeric, or the conversion throws and the error is shown.
        /// </summary>
        protected void SaveAction_Click(object sender, EventArgs e)
        {
            try
            {

                ActionSchema _dsAction = new ActionSchema();
                TelleNexAdvanceLoan _iBLTellenexAdvance = new TelleNexAdvanceLoan();

                _dsAction.Actor_ID = CommonMethods.UserContext.EmployeeID;
                _dsAction.ActorName = CommonMethods.UserContext.EmployeeName;
                _dsAction.ActionDate = DateTime.Now;
                _dsAction.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                _dsAction.WF_Stages = Convert.ToInt32(Request.QueryString["WF_Stages"].ToString());
                _dsAction.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());
                
                string _sAction = "";

                // Action values 2 and 6 close the request path through UpdateReject_Cancel. Every
                // other value, including the placeholder "0", goes through UpdateForm. For
                // example, value 4 sets Approve and the message reads "Request has been Approved
                // successfully..".
                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 6)
                {
                    //--Rejected or Closed

                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2)
                    {
                        _sAction = "Rejected";
                        _dsAction.Reject = "Rejected";
                    }
                    else
                    {
                        _sAction = "Closed";
                        _dsAction.Close = "Closed";
                    }
                    // The status update and history insert commit together. The success message is
                    // set inside the scope, but an exception before Complete still replaces it
                    // with the error in the catch.
                    using (TransactionScope scope = new TransactionScope())
                    {               
                        IEnvelope _evn = new Envelope();
                        _evn.SetMaster(_dsAction);
                        _iBLTellenexAdvance.UpdateReject_Cancel(_evn, "EmpStatusChange");
                        // In this branch the history insert is passed "EmpStatusChange" as its
                        // table argument, while the other branch and SaveChanges_Click pass
                        // "EmpStatusChange_History".
                        _iBLTellenexAdvance.Insert_History(_evn, "EmpStatusChange");
                        Utilities.SetMessage(lblMessage, "Request has been " + _sAction + " successfully..", MessageType.Success);
                        scope.Complete();
                    }
                }
                else
                {
                    // Values 1, 3 and 4 each set one flag on the action record. A value matching
                    // none of them leaves every flag unset and the action word empty, so
                    // UpdateForm receives only the actor, date and stage data.
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                    {
                        _sAction = "Accepted";
                        _dsAction.Accept = "Accepted";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                    {
                        _sAction = "put to Inquiry";
                        _dsAction.Inquiry = "Inquired";
                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                    {
                        _sAction = "Approved";
                        _dsAction.Approve = "Approved";
                    }
                    // Same transactional pairing as above: the form update and its history row
                    // commit or roll back as one.
                    using (TransactionScope scope = new TransactionScope())
                    {               
                        IEnvelope _evn = new Envelope();
                        _evn.SetMaster(_dsAction);
                        _iBLTellenexAdvance.UpdateForm(_evn, "EmpStatusChange");
                        _iBLTellenexAdvance.Insert_History(_evn, "EmpStatusChange_History");
                        Utilities.SetMessage(lblMessage, "Request has been " + _sAction + " successfully..", MessageType.Success);
                        scope.Complete();
                    }


                    }


            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // Same error mapping as SaveChanges_Click. The message label shows the mapped text
                // when there is one, otherwise the raw exception text.
                string err = Utilities.GetExceptionMessage(ex.Message);

                if (err != null)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion
        #region PopulateForm
        /// <summary>
        /// Looks up the chosen employee by code and fills the current-details labels. Each DataSet
        /// is kept in ViewState for later postbacks. The first lookup yields the internal emp_id,
        /// which the line manager and salary lookups need; the grade lookup uses the code instead.
        /// Missing values do not stop the method: ThrowExMessages shows a message and returns an
        /// empty string, so the label is blanked and the later lookups still run.
        /// </summary>
        private void PopulateFormData(string emp_id)
        {
            try
            {
                // Clears any message left from a previous selection, so only problems found in
                // this lookup are shown.
                lblMessage.Text=String.Empty;
                
                #region Employee Name,Department,location,Date of Joining,Designation,Employee No
                string EmpCurId = string.Empty;

                IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                _dsEmp = (DataSet)objEmp.GetAllEmpDataByCode(emp_id).GetMaster();
                // When the employee row is missing, EmpCurId stays empty and the later lookups
                // below still run with it.
                if (_dsEmp.Tables[0].Rows.Count > 0)
                {
                    // Each field follows the same pattern: an empty column value shows a message
                    // through ThrowExMessages and sets the label to an empty string; otherwise the
                    // value is shown. Here first and last name are joined with a space.
                    lblName.Text = _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() == String.Empty ? ThrowExMessages("Employee Name Not Defined") : _dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    lblempno.Text = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString() == String.Empty ? ThrowExMessages("Emp No Not Defined") : _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    lbldes.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString() == String.Empty ? ThrowExMessages("Designation Not Defined") : _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                    lbldep.Text = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString() == String.Empty ? ThrowExMessages("Department Not Defined") : _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                    lblloc.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString() == String.Empty ? ThrowExMessages("Location Not Defined") : _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                    // A non-empty join date is parsed and shown in short date form, so the text
                    // depends on the server culture. SaveChanges_Click later parses this same
                    // label back with Convert.ToDateTime.
                    lbldoj.Text = _dsEmp.Tables[0].Rows[0]["EMP_JOINDATE"].ToString() == String.Empty ? ThrowExMessages("Employee Joining Date Not Defined") : Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_JOINDATE"].ToString()).ToShortDateString();
                    // The label is then set again from EMP_JOINDATENEW: blank when that column is
                    // empty, with no message shown, otherwise its short date.
                    lbldoj.Text = _dsEmp.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString() == String.Empty ? "" : Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()).ToShortDateString();
                    lblcdep.Text = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString() == String.Empty ? ThrowExMessages("Current Department Not Defined") : _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                    lblcloc.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString() == String.Empty ? ThrowExMessages("Current Location Not Defined") : _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                    lblcurrentdes.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString() == String.Empty ? ThrowExMessages("Current Designation Not Defined") : _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                    // EmpCurId is the internal id used as the key for the line manager and salary
                    // lookups below. The employee code passed in is used only for the master and
                    // grade lookups.
                    EmpCurId = _dsEmp.Tables[0].Rows[0]["emp_id"].ToString() == String.Empty ? ThrowExMessages("Employee ID Not Defined For Selected Employee") : _dsEmp.Tables[0].Rows[0]["emp_id"].ToString();
                }
                else
                {
                    ThrowExMessages("No Data Found For Selected Employee");
                }
                #endregion

                #region Current Reporting/Line Manager


                // Looks up the reporting manager by the internal id. A call that returns no rows
                // only shows a message, leaving lblcrlm unchanged.
                _dsEmp2 = (DataSet)objEmp.GetImmediateByCurrentEmpID(EmpCurId).GetMaster();
                if (_dsEmp2.Tables[0].Rows.Count > 0)
                {
                    lblcrlm.Text = _dsEmp2.Tables[0].Rows[0]["EMPFULLNAME"].ToString() == String.Empty ? ThrowExMessages("Current Reporting Line/Line Manager Not Defined") : _dsEmp2.Tables[0].Rows[0]["EMPFULLNAME"].ToString();
                }
                else
                {
                    ThrowExMessages("No Data Found For Current Reporting Line/Line Manager For Selected Employee");
                }
                #endregion

                #region  Current Grade
                Empstatusdata empdata = new Empstatusdata();
                
                
                // The grade lookup is keyed by the employee code passed into this method, not by
                // EmpCurId.
                _dsEmp3 = empdata.GetAll(emp_id);

                if (_dsEmp3.Tables[0].Rows.Count > 0)
                {
                    lblcg.Text = _dsEmp3.Tables[0].Rows[0]["GRD_TITLE"].ToString() == String.Empty ? ThrowExMessages("Current Grade Not Defined") : _dsEmp3.Tables[0].Rows[0]["GRD_TITLE"].ToString();
                }
                else
                {
                    ThrowExMessages("No Data Found For Current Grade For Selected Employee");
                }
                #endregion

                #region Current Gross Salary

                // Gross salary is read from the GROSS_SALARY column of the first row and shown as
                // raw text, without number formatting.
                _dsEmp4 = empdata.gross(EmpCurId);

                if (_dsEmp4.Tables[0].Rows.Count > 0)
                {
                    lblcgs.Text = _dsEmp4.Tables[0].Rows[0]["GROSS_SALARY"].ToString() == String.Empty ? ThrowExMessages("Current Gross Salary Not Defined") : _dsEmp4.Tables[0].Rows[0]["GROSS_SALARY"].ToString();
                }
                else
                {
                    ThrowExMessages("No Data Found For Current Gross Salary For Selected Employee");
                }

                #endregion
                #region  Current employment status

                // Calls the same gross lookup again and reads the employment status title from the
                // emt_title column of its first row.
                _dsEmp5 = empdata.gross(EmpCurId);

                if (_dsEmp5.Tables[0].Rows.Count > 0)
                {
                    lblces.Text = _dsEmp5.Tables[0].Rows[0]["emt_title"].ToString() == String.Empty ? ThrowExMessages("Current Employment Status Not Defined") : _dsEmp5.Tables[0].Rows[0]["emt_title"].ToString();
                }
                else
                {
                    ThrowExMessages("No Data Found For Current Employment Status For Selected Employee");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Catches whatever the field-by-field handling does not, such as a missing column
                // or a failed date parse. The labels filled before the failure keep their values.
                string err = Utilities.GetExceptionMessage(ex.Message);

                if (err != null)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }


        }
        /// <summary>
        /// Reports a problem without stopping the caller. The exception is thrown and caught at
        /// once, so the message goes through the same mapping as the other handlers. It then
        /// returns an empty string, which callers use as the label value in their conditional
        /// expressions.
        /// </summary>
        private string ThrowExMessages(string message)
        {
            try
            {
                throw new Exception(message);
            }
            catch (Exception ex)
            {

                string err = Utilities.GetExceptionMessage(ex.Message);

                if (err != null)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // The empty return value lets the call sit inside a ?: expression that needs a string.
            return "";
        }
        #endregion

        #region Populate form Session
        /// <summary>
        /// Reopens a stored request in read-back form. The request row comes from the business
        /// layer by SNO, and the workflow title comes from a DataTable in Session under
        /// "EmpStatusChange". Combo boxes are matched by item text, which is why Page_Load binds
        /// all lists first.
        /// </summary>
        private void PopulateFormDataSession()
        {
            try
            {
                TelleNexAdvanceLoan _iBLTellenexAdvance = new TelleNexAdvanceLoan();
                // The SNO query value must convert to an int, or the exception is caught below and
                // nothing is filled.
                DataRow dr = _iBLTellenexAdvance.GetAllDataBySeqNo(Convert.ToInt32(Request.QueryString["SNO"]), "EmpStatusChange");
                // Expects Session to hold a DataTable whose first row has wf_title. If the entry
                // is missing, the workflow selection throws, the catch ignores it, and the fields
                // after that step stay unfilled.
                DataTable dt = (DataTable)Session["EmpStatusChange"];
                
                // Selects by item text. The employee picker's texts come from the Desc expression
                // in selectionEmp, so the selection depends on that text matching the stored
                // FLD_EMPACT_NAME.
                ddl_emp_sel.SelectedIndex = ddl_emp_sel.Items.FindItemIndexByText(dr["FLD_EMPACT_NAME"].ToString());
                rcb_WF.SelectedIndex = rcb_WF.Items.FindItemIndexByText(dt.Rows[0]["wf_title"].ToString());
                lblName.Text = dr["FLD_EMPACT_NAME"].ToString();
                lblempno.Text = dr["FLD_EMPACT_CODE"].ToString();
                lbldep.Text = dr["FLD_EMP_DPT"].ToString();
                lblloc.Text = dr["FLD_EMP_LOCATION"].ToString();
                lbldes.Text = dr["FLD_DESIGNATION"].ToString();
                lbldoj.Text = dr["FLD_DateofJoining"].ToString();
                lblcurrentdes.Text = dr["FLD_Cur_Designation"].ToString();
                lblcdep.Text = dr["FLD_CurDepartment"].ToString();
                lblcg.Text = dr["FLD_CurGrade"].ToString();
                lblcrlm.Text = dr["FLD_CurReporting"].ToString();
                lblcloc.Text = dr["FLD_CurLocation"].ToString();
                lblcgs.Text = dr["FLD_CurGrossSalary"].ToString();
                lblces.Text = dr["FLD_CurEmpStatus"].ToString();
                lbllmsig.Text = dr["FLD_LineMgr_NameDateSign"].ToString();
                lblamsig.Text = dr["FLD_AreaMgr_NameDateSign"].ToString();
                lblrhsig.Text = dr["FLD_RegMgr_NameDateSign"].ToString();
                lblchd.Text = dr["FLD_ApprCurHOD"].ToString();
                lblnhd.Text = dr["FLD_NewHOD"].ToString();
                lblhohr.Text = dr["FLD_HeadOfHR"].ToString();
                lblpc.Text = dr["FLD_PRESIDENTCEO_COO"].ToString();
                // These selections look up the display texts that SaveChanges_Click stored from
                // SelectedItem.Text, so they depend on the lists being built with the same sort
                // order setting.
                ddl_Designation.SelectedIndex = ddl_Designation.Items.FindItemIndexByText(dr["FLD_NewDesignation"].ToString());
                ddlDepartments.SelectedIndex = ddlDepartments.Items.FindItemIndexByText(dr["FLD_NewDepartment"].ToString());
                ddlEmployeeGrade.SelectedIndex = ddlEmployeeGrade.Items.FindItemIndexByText(dr["FLD_NewGrade"].ToString());
                ddl_getlinemanager.SelectedIndex = ddl_getlinemanager.Items.FindItemIndexByText(dr["FLD_NewReporting"].ToString());
                ddlLocation.SelectedIndex = ddlLocation.Items.FindItemIndexByText(dr["FLD_NewLocation"].ToString());
                // Stored dates are converted back through their string form. An empty or
                // unparseable value throws, the catch ignores it, and the reason and new-value
                // text boxes after this step stay unfilled.
                rdp_efdate.SelectedDate = Convert.ToDateTime(dr["FLD_EffDateChange"].ToString());
                txt_reas1.Text = dr["FLD_ReasonDesignation"].ToString();
                txt_reas2.Text = dr["FLD_ReasonDepartment"].ToString();
                txt_reas3.Text = dr["FLD_ReasonGrade"].ToString();
                txt_reas4.Text = dr["FLD_ReasonReporting"].ToString();
                
                txt_reas5.Text = dr["FLD_ReasonLocation"].ToString();
                txt_reas6.Text = dr["FLD_ReasonGrossSalary"].ToString();
                txt_reas7.Text = dr["FLD_ReasonEmpStatus"].ToString();
                txt_reas8.Text = dr["FLD_ReasonOtherChange"].ToString();
                txtngs.Text = dr["FLD_NewGrossSalary"].ToString();
                txt_nes.Text = dr["FLD_NewEmpStatus"].ToString();
                // Any exception in this method is caught and ignored, so a partly filled form is
                // shown with no error message.
                txt_aoc.Text = dr["FLD_OtherChange"].ToString();

            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Get respective dropdown items
        /// <summary>
        /// Binds only workflows titled "Emp Status Change". Their WF_ID becomes the WF_ID that
        /// SaveChanges_Click stores.
        /// </summary>
        private void GetWorkFlow()
        {
            IBLWF _WF = WFBLFactory.GetWF();
            DataSet _dsWF = (DataSet)_WF.GetByTitle("Emp Status Change").GetMaster();
            rcb_WF.DataSource = _dsWF;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();
            // The placeholder is inserted after binding so it is always index 0, which
            // ValidateControls and ResetControls rely on.
            rcb_WF.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));//DDL
        }
        
        /// <summary>
        /// Binds active designations. The item text and order come from _ddlSortOrder through a
        /// computed DataColumn, and the value is DSG_ID. The placeholder is added even when no rows
        /// come back, leaving a single item.
        /// </summary>
        private void GetDesignation()
        {
            IBLOperations designa = SetupBLFactory.GetDesignation();
            IEnvelope evn = new Envelope();
            DataSet dsDes = (DataSet)designa.GetAll(RecordStatus.Active).GetMaster();
            if (dsDes.Tables[0].Rows.Count != 0)
            {
                // The Desc column is a DataColumn expression computed per row. For example,
                // DSG_CODE "D1" and DSG_TITLE "Clerk" give "(D1) Clerk" under orders "1" and "2",
                // and "Clerk (D1)" under "3" and "4".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsDes.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsDes.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");
                DataView desDV = new DataView();
                desDV.Table = dsDes.Tables[0];
                // The sort key is separate from the text layout: orders "1" and "4" sort by code,
                // "2" and "3" by title.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    desDV.Sort = "DSG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    desDV.Sort = "DSG_TITLE";
                ddl_Designation.DataSource = desDV;
                ddl_Designation.DataTextField = "Desc";
                ddl_Designation.DataValueField = "DSG_ID";
                ddl_Designation.DataBind();
            }
            // Inserted after DataBind, so index 0 is the placeholder whether or not rows were
            // bound.
            ddl_Designation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));//DDL
        }
        /// <summary>
        /// Same build as GetDesignation, using the EMPG_ columns of active employee grades. EMPG_ID
        /// is the item value.
        /// </summary>
        private void GetGrade()
        {
            IBLOperations grade = SetupBLFactory.GetEmployeeGrade();
            IEnvelope evn = new Envelope();
            DataSet dsGrade = (DataSet)grade.GetAll(RecordStatus.Active).GetMaster();
            if (dsGrade.Tables[0].Rows.Count != 0)
            {
                // For example, EMPG_CODE "G2" and EMPG_TITLE "Senior" give "(G2) Senior" under
                // orders "1" and "2".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGrade.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGrade.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
                DataView gradeDV = new DataView();
                gradeDV.Table = dsGrade.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    gradeDV.Sort = "EMPG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    gradeDV.Sort = "EMPG_TITLE";
                ddlEmployeeGrade.DataSource = gradeDV;
                ddlEmployeeGrade.DataTextField = "Desc";
                ddlEmployeeGrade.DataValueField = "EMPG_ID";
                ddlEmployeeGrade.DataBind();
            }
            ddlEmployeeGrade.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills the new line manager list from the full employee list returned by
        /// Empstatusdata.GetEmployee. Only the Fullname column is used, for the text, the sort and
        /// the value.
        /// </summary>
        private void GetLineManager()
        {
            Empstatusdata empdata = new Empstatusdata();
            // Stores the list in _dsEmp6. selectionEmp runs after this in Page_Load and replaces
            // it with its own fetch, so the Desc column added here stays on this fetch only.
            _dsEmp6 = empdata.GetEmployee();

            if (_dsEmp6.Tables[0].Rows.Count != 0)
            {
                // Both parts of the text use Fullname. For a Fullname of "A B", orders "1" and "2"
                // give "(A B) A B" and orders "3" and "4" give "A B (A B)". Every order sorts by
                // Fullname.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "'(' + Fullname +')'+ ' ' + Fullname");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "Fullname+ ' ' + '('+ Fullname +')'");
                DataView LmDV = new DataView();
                LmDV.Table = _dsEmp6.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    LmDV.Sort = "Fullname";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    LmDV.Sort = "Fullname";
                ddl_getlinemanager.DataSource = LmDV;
                ddl_getlinemanager.DataTextField = "Desc";
                // The value is the name itself. SaveChanges_Click stores the item text, not this
                // value, as the new reporting line.
                ddl_getlinemanager.DataValueField = "Fullname";
                ddl_getlinemanager.DataBind();
            }
            ddl_getlinemanager.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));//DDL
        }
        /// <summary>
        /// Binds active locations straight from the table, with LOC_TITLE as text and LOC_ID as
        /// value. It does not use the sort order setting and adds no computed column.
        /// </summary>
        private void GetLocations()
        {
            IBLOperations locations = SetupBLFactory.GetLocation();
            IEnvelope evn = new Envelope();
            DataSet dsLocations = (DataSet)locations.GetAll(RecordStatus.Active).GetMaster();
            // Binds the table even when it is empty. The placeholder inserted afterwards is then
            // the only item.
            ddlLocation.DataSource = dsLocations.Tables[0];
            ddlLocation.DataTextField = "LOC_TITLE";
            ddlLocation.DataValueField = "LOC_ID";
            ddlLocation.DataBind();
            ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Same build as GetDesignation over active departments, with the DPT_ columns and DPT_ID
        /// as value.
        /// </summary>
        private void GetDepartments()
        {
            IBLOperations departments = SetupBLFactory.GetDepartment();
            IEnvelope evn = new Envelope();
            DataSet dsDepartments = (DataSet)departments.GetAll(RecordStatus.Active).GetMaster();
            // With no rows the Desc column is never added, and only the placeholder ends up in the
            // list.
            if (dsDepartments.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsDepartments.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsDepartments.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
                DataView dptDV = new DataView();
                dptDV.Table = dsDepartments.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dptDV.Sort = "DPT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dptDV.Sort = "DPT_TITLE";
                ddlDepartments.DataSource = dptDV;
                ddlDepartments.DataTextField = "Desc";
                ddlDepartments.DataValueField = "DPT_ID";
                ddlDepartments.DataBind();
            }
            ddlDepartments.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Builds the employee picker that starts a new request. The item value is emp_code, which
        /// the selection-changed handler passes to PopulateFormData as the lookup key.
        /// </summary>
        private void selectionEmp()
        {
            Empstatusdata empdata = new Empstatusdata();
            // Fetches the employee list again and overwrites _dsEmp6, so the Desc column added
            // here does not clash with the one GetLineManager added to its own DataSet.
            _dsEmp6 = empdata.GetEmployee();

            if (_dsEmp6.Tables[0].Rows.Count != 0)
            {
                // Here the text pairs the name and code. For example, Fullname "A B" with emp_code
                // "E7" gives "(A B) E7" under orders "1" and "2", and "A B (E7)" under "3" and
                // "4". Every order sorts by Fullname.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "'(' + Fullname +')'+ ' ' + emp_code");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "Fullname+ ' ' + '('+ emp_code +')'");
                DataView LmDV = new DataView();
                LmDV.Table = _dsEmp6.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    LmDV.Sort = "Fullname";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    LmDV.Sort = "Fullname";
                ddl_emp_sel.DataSource = LmDV;
                ddl_emp_sel.DataTextField = "Desc";
                // PopulateFormData receives this value, so it must be the employee code that
                // GetAllEmpDataByCode expects.
                ddl_emp_sel.DataValueField = "emp_code";
                ddl_emp_sel.DataBind();
            }
            // The placeholder's value "0" at index 0 is what ValidateControls rejects as "Please
            // Select Employee".
            ddl_emp_sel.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));//DDL
        }

        #endregion
    }
}
