/*
 * Builds a page where a user picks a leave template, an optional date range and an employee, and
 * then opens a report window of leave application details. On the first request Page_Load sets up
 * the master page and fills the template list from the workflow service. It then fills the
 * employee list according to whichever radio option is checked, and enables that choice only when
 * CheckAdminGroup finds the user in an admin group. Postbacks skip that setup, so later changes
 * come from the radio handlers, which rebuild the list through the Populate methods and copy the
 * selection into CommonMethods.UserContext. btnView_click turns the current selections into a
 * query string for the report page and emits script that opens it in a popup.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    /// <summary>
    /// Keeps no state of its own beyond the control fields; the selected employee is shared with
    /// other code through CommonMethods.UserContext.SelectedEmployee.
    /// </summary>
    public class LeaveApplicationDetail : System.Web.UI.Page
    {
        /// <summary>
        /// The protected control fields are matched by ID to controls in the page markup and
        /// assigned before Page_Load runs, so a field renamed here but not in the markup stays
        /// null.
        /// </summary>
        protected HtmlGenericControl divTeam;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected HtmlInputHidden Tmp_tblName;
        /// <summary>
        /// Each item has TMP_TABLENAME as its value and TMP_NAME as its text; the value is what
        /// btnView_click sends to the report as tmptbname.
        /// </summary>
        protected RadComboBox ddltemplates;
        protected Label Label3;
        /// <summary>
        /// When checked, the report gets the two picker dates; when unchecked, it gets 0 for both
        /// dates.
        /// </summary>
        protected CheckBox chk_FilterDates;
        protected Label Label2;
        /// <summary>
        /// rdp_Date is the start of the range and toDate is its end.
        /// </summary>
        protected RadDatePicker rdp_Date;
        protected Label Label1;
        protected RadDatePicker toDate;
        protected System.Web.UI.WebControls.Button btnView;
        protected RadioButton rbFuncTeam1;
        protected RadioButton rbAdminTeam1;
        protected RadioButton rbAllEmp1;
        /// <summary>
        /// Its value is an EMP_ID, set to the current user by default, and it is sent to the report
        /// as EmpID.
        /// </summary>
        protected RadComboBox ddlb_Employee1;

        /// <summary>
        /// Runs setup once, on the first request; any exception in those steps is caught, shown in
        /// lblMessage with the error image, and the remaining steps are skipped.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Setup must not run again on postback: GetTemplates appends without clearing the
                // list, and the dates and the employee choice would be reset.
                if (Page.IsPostBack)
                {

                    return;
                }

                if (!Page.IsPostBack)
                {
                    // OnLoad runs first and parses the S query value; if it throws, neither the
                    // templates nor the employee list get filled.
                    OnLoad();
                    GetTemplates();

                    // Loads the list that matches the radio button checked in the markup; if none
                    // is checked, nothing is bound here.
                    PopulateEmpSelection();
                    // Initialize the dates filter
                    rdp_Date.SelectedDate = DateTime.Today;
                    // The end of the range defaults to two days after the start.
                    toDate.SelectedDate = DateTime.Today.AddDays(2);

                    // Only the typed text input is disabled; the pickers themselves stay enabled,
                    // so a date is chosen through the picker rather than typed.
                    rdp_Date.DateInput.Enabled = false;
                    toDate.DateInput.Enabled = false;

                    // Enable the employee selection only for admin group members
                    if (this.CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                    {
                        this.rbAllEmp1.Enabled = true;
                        this.rbAdminTeam1.Enabled = true;
                        this.rbFuncTeam1.Enabled = true;
                        this.ddlb_Employee1.Enabled = true;
                    }
                    else
                    {
                        // Self-service view: the selection stays disabled
                        this.rbAllEmp1.Enabled = false;
                        this.rbAdminTeam1.Enabled = false;
                        this.rbFuncTeam1.Enabled = false;
                        this.ddlb_Employee1.Enabled = false;
                    }

                    // Default selection is the current user
                    ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;

                }
            }
            catch (Exception ex)
            {
                // When GetExceptionMessage returns null, the raw exception text is shown instead.
                string strMessage = "";
                strMessage = Utilities.GetExceptionMessage(ex.Message);

                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                // The error image is shown and the success image hidden, so only one status icon
                // is visible.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        // Checks whether the user is a member of an admin group
        private bool CheckAdminGroup(string EMP_ID)
        {
            // Sends the employee ID as the envelope's master value and treats any row in the first
            // returned table as membership; no columns are read, and an empty table gives false.
            IBLEmployeeGroup IBL = SetupBLFactory.GetEmployeeGroup();
            IEnvelope objEnv = new Envelope();

            objEnv.SetMaster(EMP_ID);
            DataSet ds = (DataSet)IBL.GetAdminGroupEmployeeByID(objEnv).GetMaster();


            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        // Populates the employee list according to the selected option
        private void PopulateEmpSelection()
        {
            // Used only on first load. Its branches repeat PopulateFunctionalTeamMember,
            // PopulateAdministrativeTeamMember and PopulateAllMember, so a change to one list's
            // rules has to be made in both places; the administrative branch here adds no "-- All
            // --" row when there is no boss row.
            IBLEmployee IBL;
            IEnvelope objEnv;
            DataSet ds;

            DataSet dsTeamBoss;

            //To select the employees functionally related to the logged on user
            if (rbFuncTeam1.Checked == true)
            {
                IBL = SetupBLFactory.GetEmployee();
                objEnv = new Envelope();
                objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
                ds = (DataSet)IBL.GetSelectFunctionalToTeam(objEnv).GetMaster();
                // GetTeamBoss takes the raw employee ID rather than an envelope, and its first row
                // is read as the current user's boss.
                dsTeamBoss = (DataSet)IBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

                // With no boss row, the team list is bound just as returned.
                if (dsTeamBoss.Tables[0].Rows.Count > 0)
                {
                    // When the boss is someone else, an "-- All --" row and a row copied from the
                    // boss are appended, so the user can pick the whole team or the boss.
                    if (dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {
                        // NewRow only creates a detached row with the table's schema. The Add on
                        // the next line appends a separate "-- All --" row whose values fill the
                        // columns by position, so their order must match the columns the service
                        // returns.
                        DataRow r = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        // The copied row joins the table only here. EMPFULLNAME is taken from the
                        // boss table's EMP_FULLNAME, since the two tables name that column
                        // differently.
                        ds.Tables[0].Rows.Add(r);
                        // A bound DataTable is read through its DefaultView, so this sort sets the
                        // order of the combo items.
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        // When the user is their own boss, the view is filtered to the user's
                        // EMP_ID to test whether the team list already holds them. Example: user
                        // 42 with boss row 42 and no row 42 in the team list gives Count 0, so the
                        // "-- All --" row and the user's own row are added.
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                        if (ds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow r = ds.Tables[0].NewRow();
                            ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                            r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                            r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            ds.Tables[0].Rows.Add(r);
                            // AcceptChanges marks the added rows as unchanged; it does not change
                            // which rows get bound.
                            ds.AcceptChanges();
                            ds.Tables[0].DefaultView.RowFilter = "";
                            ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                        }
                        // The filter must be cleared before binding, or the combo would show only
                        // the user's row.
                        ds.Tables[0].DefaultView.RowFilter = "";
                    }
                }
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                // Set after DataBind, so it selects the current user when their EMP_ID is among
                // the bound items.
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
                //To populate all the employees for which the current user is a team admin of their administrative level
            else if (rbAdminTeam1.Checked == true)
            {
                IBL = SetupBLFactory.GetEmployee();
                objEnv = new Envelope();
                objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
                ds = (DataSet)IBL.GetSelectAdminstrativeToTeam(objEnv).GetMaster();
                dsTeamBoss = (DataSet)IBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

                if (dsTeamBoss.Tables[0].Rows.Count > 0)
                {
                    if (dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {
                        DataRow r = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(r);
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                        if (ds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow r = ds.Tables[0].NewRow();
                            ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                            r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                            r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            ds.Tables[0].Rows.Add(r);
                            ds.AcceptChanges();
                            ds.Tables[0].DefaultView.RowFilter = "";
                            ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                        }
                        ds.Tables[0].DefaultView.RowFilter = "";
                    }
                }
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
                //To populate all the employees currently in the company
            else if (rbAllEmp1.Checked == true)
            {
                // The list is cleared first because it is bound from a different service whose
                // table names the text column EMP_FULLNAME.
                ddlb_Employee1.Items.Clear();
                IBL = SetupBLFactory.GetEmployee();
                ds = (DataSet)IBL.GetEmployeeFullNameForWorkFlow().GetMaster();
                // This table's "-- All --" row fills only its first two columns, by position, so
                // it depends on that column order.
                ds.Tables[0].Rows.Add(new object[] { "-- All --", "11111111111" });
                ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMP_FULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
        }

        // Functional team option selected
        protected void rdbFunc_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the functional team list and then stores the selected value, the current
            // user if present, in the shared user context.
            try
            {
                // Clear the message when selecting the functional team member
                if (rbFuncTeam1.Checked == true)
                    lblMessage.Text = "";
                // The success image is hidden whatever the radio state; an error image left from
                // an earlier failure stays as it is.
                imgsuccess.Visible = false;
                // Repopulates whether or not this option is the one now checked.
                PopulateFunctionalTeamMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strMessage = "";
                strMessage = Utilities.GetExceptionMessage(ex.Message);

                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        // Administrative team option selected
        protected void rdbAdmin_OnCheckedChanged(object sender, EventArgs e)
        {
            // Follows the same steps as rdbFunc_CheckedChanged, but for the administrative team
            // list.
            try
            {
                // Clear the message when selecting the administrative team member
                if (rbAdminTeam1.Checked == true)
                    lblMessage.Text = "";
                imgsuccess.Visible = false;
                PopulateAdministrativeTeamMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strMessage = "";
                strMessage = Utilities.GetExceptionMessage(ex.Message);

                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        // All employees option selected
        protected void rdbAll_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other two handlers, this leaves lblMessage and the status images
                // untouched.
                PopulateAllMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strMessage = "";
                strMessage = Utilities.GetExceptionMessage(ex.Message);

                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        #region " Populate Employee For Good "
        // Populates employees for the functional team option
        private void PopulateFunctionalTeamMember()
        {
            // Fetches the functional team of the current user and the user's boss, then adds the
            // same "-- All --" and boss rows as PopulateEmpSelection before binding.
            IBLEmployee IBL = SetupBLFactory.GetEmployee();
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)IBL.GetSelectFunctionalToTeam(objEnv).GetMaster();
            DataSet dsTeamBoss = (DataSet)IBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            // With no boss row, no "-- All --" row is added for this option.
            if (dsTeamBoss.Tables[0].Rows.Count > 0)
            {
                if (dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {
                    DataRow r = ds.Tables[0].NewRow();
                    ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                    r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(r);
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    ds.Tables[0].DefaultView.RowFilter = "";
                    ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                    if (ds.Tables[0].DefaultView.Count == 0)
                    {
                        DataRow r = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(r);
                        ds.AcceptChanges();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    // Clears the filter so that every team row is bound, not only the user's.
                    ds.Tables[0].DefaultView.RowFilter = "";
                }
            }
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        // Populates employees for the administrative team option
        private void PopulateAdministrativeTeamMember()
        {
            // Works like PopulateFunctionalTeamMember, but reads the administrative team list
            // instead.
            IBLEmployee IBL = SetupBLFactory.GetEmployee();
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)IBL.GetSelectAdminstrativeToTeam(objEnv).GetMaster();
            DataSet dsTeamBoss = (DataSet)IBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsTeamBoss.Tables[0].Rows.Count > 0)
            {
                if (dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {
                    DataRow r = ds.Tables[0].NewRow();
                    ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                    r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(r);
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    ds.Tables[0].DefaultView.RowFilter = "";
                    ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                    if (ds.Tables[0].DefaultView.Count == 0)
                    {
                        DataRow r = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        r["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        r["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        r["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        r["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        r["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        r["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(r);
                        ds.AcceptChanges();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    ds.Tables[0].DefaultView.RowFilter = "";
                }
            }
            else
                ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        // Populates all employees of the company
        private void PopulateAllMember()
        {
            // Binds every employee from the workflow employee service, adds an "-- All --" row by
            // position into the first two columns, and sorts by EMP_FULLNAME.
            ddlb_Employee1.Items.Clear();
            IBLEmployee IBL = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)IBL.GetEmployeeFullNameForWorkFlow().GetMaster();
            ds.Tables[0].Rows.Add(new object[] { "-- All --", "11111111111" });
            ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMP_FULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            // The current user stays selected after the rebind when their EMP_ID is in the list.
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        #endregion

        protected void btnView_click(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier status before the URL is built.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Text = string.Empty;

                string fromdate = string.Empty;
                string todate = string.Empty;
                string empid = string.Empty;

                string sURL = string.Empty;
                string openwindow = string.Empty;

                // Both dates are formatted before the checkbox is read, so an empty picker makes
                // Value throw and the catch shows that message even when the filter is off. The
                // format gives a two-digit day, the abbreviated month name in the current culture
                // and a four-digit year.
                fromdate = rdp_Date.SelectedDate.Value.ToString("dd-MMM-yyyy");
                todate = toDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
                if (chk_FilterDates.Checked == true)
                {
                    // ToString on an empty nullable date returns an empty string, so this test
                    // passes only when both pickers hold a date.
                    if (!string.IsNullOrEmpty(rdp_Date.SelectedDate.ToString()) &&
                    !string.IsNullOrEmpty(toDate.SelectedDate.ToString()))
                    {
                        // tmptbname carries the template's TMP_TABLENAME and EmpID carries the
                        // combo value, which can be the "-- All --" row's value.
                        sURL = "../Home/ViewReport.aspx?ReportName=LeaveApplicationDetail&tmptbname=" +
                            ddltemplates.SelectedValue + "&frmdate=" + fromdate + "&todate=" + todate + "&EmpID=" + this.ddlb_Employee1.SelectedValue;
                    }
                    else if (rdp_Date.SelectedDate.HasValue && rdp_Date.SelectedDate.Value != DateTime.MinValue &&
                        toDate.SelectedDate.HasValue && toDate.SelectedDate.Value != DateTime.MinValue)
                    {
                        sURL = "../Home/ViewReport.aspx?ReportName=LeaveApplicationDetail&tmptbname=" +
                            ddltemplates.SelectedValue + "&frmdate=" + fromdate + "&todate=" + todate + "&EmpID=" + this.ddlb_Employee1.SelectedValue;
                    }
                }
                else
                {
                    // With the filter off, 0 is sent for both dates instead of formatted dates.
                    sURL = "../Home/ViewReport.aspx?ReportName=LeaveApplicationDetail&tmptbname=" +
                            ddltemplates.SelectedValue + "&frmdate=0&todate=0&EmpID=" + this.ddlb_Employee1.SelectedValue;
                }

                // The window name is the same on every click, so the browser reuses one popup
                // window; its size and position are fixed in the features string.
                openwindow = "window.open('" + sURL + "', 'popup_window', " +
                    "'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";
                // Passing true wraps the code in script tags, and startup scripts run as the
                // returned page loads, so the popup opens after the postback completes.
                ClientScript.RegisterStartupScript(this.GetType(), "script", openwindow, true);
            }
            catch (Exception exp)
            {
                // Unlike Page_Load, this shows the raw exception message without passing it
                // through GetExceptionMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
            }
        }

        #region " Methods "

        /// <summary>
        /// Takes no parameters, so it is a separate method from Page.OnLoad(EventArgs), not an
        /// override, and runs only when Page_Load calls it.
        /// </summary>
        private void OnLoad()
        {
            // The cast assumes the master page has an HtmlGenericControl with ID contenttitle; if
            // FindControl returns null, the next line throws.
            HtmlGenericControl Span1 = (HtmlGenericControl)Master.FindControl("contenttitle");
            Span1.InnerText = "Leave Application Detail";

            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contentcolumn");
            div.Visible = true;

            // The S query value must be present and an integer, or this line throws and
            // Page_Load's catch reports the error; the other arguments are passed as they stand.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 21);
            UXUtilities.ShowGroups(Master, 7);
        }

        private void GetTemplates()
        {
            IBLWFTemplate ibaTmpl = WFBLFactory.GetWFTemplate();
            IEnvelope dataEnv = new Envelope();
            // Adds one item per template returned, with no clearing beforehand, so calling this
            // twice duplicates the items; an empty table leaves the combo with no items.
            DataSet dstLeaveTemplates = (DataSet)ibaTmpl.GetAllLeaveTemplates().GetMaster();
            if (dstLeaveTemplates.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dtrow in dstLeaveTemplates.Tables[0].Rows)
                {
                    RadComboBoxItem li = new RadComboBoxItem();
                    li.Value = dtrow["TMP_TABLENAME"].ToString();
                    li.Text = dtrow["TMP_NAME"].ToString();
                    ddltemplates.Items.Add(li);
                }
            }
        }
        #endregion

    }
}
