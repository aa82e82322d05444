/*
 * Collects a tax year, a month and an employee for the payslip report, then opens that report in a
 * popup window. On the first request the page fills several things: the year combo from the tax
 * calendar, the month combo from the periods of the selected year, the page title and menus, and
 * the employee list. It then fixes the employee to the logged-in user's code by hiding the team
 * radio buttons and disabling the list. The radio handlers rebuild the employee list from
 * functional-team, administrative-team or all-employee data and store the chosen value in the
 * shared CommonMethods.UserContext. The view button only proceeds when both combos are past their
 * "Please Select" entry, and month changes copy period ids into the HClp_id and SelPeriod_p
 * fields.
 */
#region Using Statements
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_PaySlip : BaseClass
    {
        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Returns early on postback so the combos and list are not re-bound, which would
                // replace the user's year, month and employee choices before the click and change
                // handlers read them.
                if (Page.IsPostBack == true)
                {
                    return;
                }

                if (Page.IsPostBack == false)
                {
                    // Order matters here: years must be bound before populateMonthsByYear reads
                    // the selected year, and the employee list must be bound before the user's
                    // code is selected in it below.
                    populateform();
                    populateMonthsByYear();
                    OnLoad();
                    
                    populateAllEmp();

                    // With the radio buttons hidden and the list disabled, the team handlers
                    // cannot be raised from the page and the employee stays the one selected
                    // below.
                    rbAllEmp1.Visible = false;
                    rbAdminTeam1.Visible = false;
                    rbFuncTeam1.Visible = false;
                    ddlb_Employee1.Enabled = false;

                        rbAllEmp1.Visible = false;
                        rbAdminTeam1.Visible = false;
                        rbFuncTeam1.Visible = false;
                        ddlb_Employee1.Enabled = false;

                        // Selects by EMP_CODE, which is the list's value field as bound by
                        // populateAllEmp.
                        ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeCode;
                }
            }
            catch (Exception ex)
            {
                // Prefers the text mapped by GetExceptionMessage and falls back to the raw message
                // when it returns null; only the SetMessage call belongs to the else, so the two
                // image lines run in both cases.
                string strExcepMsg = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (strExcepMsg != null)
                    Utilities.SetMessage(lblMessage, strExcepMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Binds every employee from GetEmployeeFullNameForWorkFlow, showing EMP_FULLNAME and using
        /// EMP_CODE as the value.
        /// </summary>
        private void populateAllEmp()
        {
            // Clearing first means the list holds only the rows bound below.
            ddlb_Employee1.Items.Clear();
            IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objBLEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();
            // The sort goes on DefaultView because binding a DataTable reads through its default
            // view, so the list comes out ordered by full name.
            ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMP_FULLNAME";
            ddlb_Employee1.DataValueField = "EMP_CODE";
            ddlb_Employee1.DataBind();
        }

        /// <summary>
        /// Fills the year combo from the calendar rows for the "TAX" type, showing cy_syear with
        /// cy_iperiod as the value.
        /// </summary>
        private void populateform()
        {
            IBLWF objBLWF = WFBLFactory.GetWF();
            IEnvelope objData;
            objData = objBLWF.GetCalendrForTaxType("TAX");
            DataSet ds = (DataSet)objData.GetMaster();
            rdc_Year.DataSource = ds;
            rdc_Year.DataTextField = "cy_syear";
            rdc_Year.DataValueField = "cy_iperiod";
            rdc_Year.DataBind();
            
            // The placeholder at index 0 with value "0" is what the SelectedIndex > 0 checks in
            // btnView_Click and rdc_Month_SelectedIndexChanged treat as no year chosen.
            rdc_Year.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Loads the months for whichever year item is selected in rdc_Year when this runs;
        /// rdc_Year_SelectedIndexChanged repeats the same binding on a year change.
        /// </summary>
        private void populateMonthsByYear()
        {
            // SelectedItem must not be null here, so this has to follow populateform; a null item
            // would throw and be reported by Page_Load's catch.
            string strYear = rdc_Year.SelectedItem.Text;

            IBLEmployee objBll = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(strYear);

            string mod = "TAX";

            // The year text and module "TAX" select the periods; cl_sdescription is shown, and
            // cl_iperiod becomes the value later sent as clpid and copied into SelPeriod_p.
            DataSet ds = (DataSet)objBll.GetDescriptionYearPerioddd(strYear, mod).GetMaster();
                
                rdc_Month.DataSource = ds;
                rdc_Month.DataTextField = "cl_sdescription";
                rdc_Month.DataValueField = "cl_iperiod";
                rdc_Month.DataBind();

            // Same index-0 placeholder as the year combo, which btnView_Click checks with
            // SelectedIndex > 0 before building the report link.
            rdc_Month.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Sets the master page's title text, shows its content column, then has UXUtilities show
        /// the menus and groups.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl divTitle = (HtmlGenericControl)Master.FindControl("contenttitle");

            //Set Menu Title
            divTitle.InnerText = "PaySlip Report";

            //Set Menu Column
            HtmlGenericControl divContentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divContentColumn.Visible = true;

            // The S query-string value must be present and an integer: a missing value makes
            // ToString throw NullReferenceException and a non-numeric one makes int.Parse throw
            // FormatException, both reported through Page_Load's catch.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 21);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Returns true when GetAdminGroupEmployeeByID yields at least one row for the given
        /// employee id, and false when its first table is empty.
        /// </summary>
        private Boolean CheckAdminGroup(string EMP_ID)
        {
            //Check if logged-in employee is definitly an Admin Staff
            IBLEmployeeGroup objBL = SetupBLFactory.GetEmployeeGroup();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)objBL.GetAdminGroupEmployeeByID(objEnvelope).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the employee list for whichever radio button is checked, testing functional
        /// team first, then administrative team, then all employees; with none checked the list is
        /// left as it is. The branches follow the same steps as PopulateFunctionalTeamMember,
        /// PopulateAdministrativeTeamMember and PopulateAllMember.
        /// </summary>
        private void PopulateEmpSelection()
        {
            if (rbFuncTeam1.Checked == true)
            {
                IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
                IEnvelope objBLLEnv = new Envelope();
                objBLLEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)objBLEmp.GetSelectFunctionalToTeam(objBLLEnv).GetMaster();
                DataSet dsboss = (DataSet)objBLEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                if (dsboss.Tables[0].Rows.Count > 0)
                {
                    // When the boss is another employee, a copy of the boss row is appended so the
                    // list offers the boss alongside the team.
                    if (dsboss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {
                        DataRow dr;
                        dr = ds.Tables[0].NewRow();
                        dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(dr);
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        // Here the user is the boss; filtering on the user's EMP_ID shows whether
                        // the team rows already include them, and a row is added only when the
                        // filtered count is zero.
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                        if (ds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow dr;
                            dr = ds.Tables[0].NewRow();
                            dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                            dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            ds.Tables[0].Rows.Add(dr);
                            ds.AcceptChanges();
                            ds.Tables[0].DefaultView.RowFilter = "";
                            ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                        }
                        ds.Tables[0].DefaultView.RowFilter = "";
                    }
                }
                // Text comes from EMPFULLNAME, the column name in the team tables, which is why
                // the boss rows copy EMP_FULLNAME into that column.
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_CODE";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
            else if (rbAdminTeam1.Checked == true)
            {
                IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
                IEnvelope objBLLEnv = new Envelope();
                objBLLEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)objBLEmp.GetSelectAdminstrativeToTeam(objBLLEnv).GetMaster();
                DataSet dsboss = (DataSet)objBLEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                if (dsboss.Tables[0].Rows.Count > 0)
                {
                    if (dsboss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {
                        DataRow dr;
                        dr = ds.Tables[0].NewRow();
                        dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(dr);
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                        if (ds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow dr;
                            dr = ds.Tables[0].NewRow();
                            dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                            dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            ds.Tables[0].Rows.Add(dr);
                            ds.AcceptChanges();
                            ds.Tables[0].DefaultView.RowFilter = "";
                            ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                        }
                        ds.Tables[0].DefaultView.RowFilter = "";
                    }
                }
                else
                {
                }
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_CODE";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
            else if (rbAllEmp1.Checked == true)
            {
                // Same all-employee binding as PopulateAllMember.
                ddlb_Employee1.Items.Clear();
                IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)objBLEmp.GetEmployeeFullNameForWorkFlow().GetMaster();
                ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMP_FULLNAME";
                ddlb_Employee1.DataValueField = "EMP_CODE";
                ddlb_Employee1.DataBind();

                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
        }

        /// <summary>
        /// Runs when the functional-team radio button changes. It clears an old message when the
        /// button is checked, hides the success image, rebuilds the list from the functional team,
        /// and stores the list's selected value in the shared user context.
        /// </summary>
        protected void rdbFunc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam1.Checked == true)
                    lblMessage.Text = "";

                imgsuccess.Visible = false;
                PopulateFunctionalTeamMember();
                // Read after the rebind, so SelectedEmployee reflects the newly bound list rather
                // than the previous one.
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strExcepMsg = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (strExcepMsg != null)
                    Utilities.SetMessage(lblMessage, strExcepMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same steps as rdbFunc_CheckedChanged, but the list is rebuilt from the administrative
        /// team.
        /// </summary>
        protected void rdbAdmin_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam1.Checked == true)
                    lblMessage.Text = "";

                imgsuccess.Visible = false;
                PopulateAdministrativeTeamMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strExcepMsg = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (strExcepMsg != null)
                    Utilities.SetMessage(lblMessage, strExcepMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Rebuilds the list from all employees; unlike the two team handlers it leaves lblMessage
        /// and imgsuccess as they were.
        /// </summary>
        protected void rdbAll_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateAllMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strExcepMsg = CORE.Utilities.GetExceptionMessage(ex.Message);
                if (strExcepMsg != null)
                    Utilities.SetMessage(lblMessage, strExcepMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Builds the functional-team list for the logged-in user and makes sure the team boss
        /// appears in it.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope objBLLEnv = new Envelope();
            objBLLEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)objBLEmp.GetSelectFunctionalToTeam(objBLLEnv).GetMaster();
            // GetTeamBoss may return no rows; then the team rows are bound as they come, with no
            // boss row added and no sort set.
            DataSet dsboss = (DataSet)objBLEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsboss.Tables[0].Rows.Count > 0)
            {
                // Example: if the user's EmployeeID is "E5" and the boss row has EMP_ID "E2", the
                // ids differ and the boss row is appended; if the boss row has "E5", the user is
                // the boss and the else branch runs.
                if (dsboss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {
                    DataRow dr;
                    // The new row takes the team table's schema, so that table needs the
                    // PL_PERIOD, EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME and EMPFULLNAME
                    // columns or these assignments throw.
                    dr = ds.Tables[0].NewRow();
                    dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(dr);
                    // Sorting the default view by first name places the appended boss among the
                    // team rather than at the end.
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    ds.Tables[0].DefaultView.RowFilter = "";
                    // The id is quoted in the filter, so EMP_ID is compared as text against the
                    // user's id.
                    ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                    // A zero count means the user, who is the boss, is missing from the team rows,
                    // so one row built from the boss data is added.
                    if (ds.Tables[0].DefaultView.Count == 0)
                    {
                        DataRow dr;
                        dr = ds.Tables[0].NewRow();
                        dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(dr);
                        // AcceptChanges marks the added row as unchanged; it stays in the table
                        // and shows once the filter is cleared.
                        ds.AcceptChanges();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    // The filter is cleared on every path so the bound list shows all rows, not
                    // only the user's.
                    ds.Tables[0].DefaultView.RowFilter = "";
                }
            }

            // Binding the table goes through its DefaultView, so the first-name sort set above
            // decides the list order.
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_CODE";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }

        /// <summary>
        /// Same steps as PopulateFunctionalTeamMember, but the team rows come from
        /// GetSelectAdminstrativeToTeam; when GetTeamBoss finds no boss, the empty else leaves the
        /// team rows as fetched.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope objBLLEnv = new Envelope();
            objBLLEnv.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)objBLEmp.GetSelectAdminstrativeToTeam(objBLLEnv).GetMaster();
            DataSet dsboss = (DataSet)objBLEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsboss.Tables[0].Rows.Count > 0)
            {
                if (dsboss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {
                    DataRow dr;
                    dr = ds.Tables[0].NewRow();
                    dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(dr);
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    ds.Tables[0].DefaultView.RowFilter = "";
                    ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                    if (ds.Tables[0].DefaultView.Count == 0)
                    {
                        DataRow dr;
                        dr = ds.Tables[0].NewRow();
                        dr["PL_PERIOD"] = dsboss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr["EMP_ID"] = dsboss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr["EMP_CODE"] = dsboss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr["EMP_FIRSTNAME"] = dsboss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr["EMP_LASTNAME"] = dsboss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dr["EMPFULLNAME"] = dsboss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(dr);
                        ds.AcceptChanges();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    ds.Tables[0].DefaultView.RowFilter = "";
                }
            }
            else
            {
            }
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_CODE";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }

        /// <summary>
        /// Lists every employee by full name, as populateAllEmp does, then selects the logged-in
        /// user's EmployeeID.
        /// </summary>
        private void PopulateAllMember()
        {
            ddlb_Employee1.Items.Clear();
            IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objBLEmp.GetEmployeeFullNameForWorkFlow().GetMaster();
            ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMP_FULLNAME";
            ddlb_Employee1.DataValueField = "EMP_CODE";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }


        /// <summary>
        /// Checks the selections and, when both are set, registers a startup script that opens
        /// ViewReport.aspx in a popup when the response loads in the browser.
        /// </summary>
        protected void btnView_Click(object sender, EventArgs e)
        {
             try
             {
                 // Resets both images and both labels so only this click's outcome is shown.
                 imgsuccess.Visible = false;
                 imgerror.Visible = false;
                 lblMessage.Text = string.Empty;
                 lblErrorMsg.Text = string.Empty;
                 string urlPage = string.Empty;
                 string windowFormat = string.Empty;
                 
                 // Index 0 is the "Please Select" placeholder in each combo; the year is checked
                 // first, so when both are missing only the year message appears.
                 if (rdc_Year.SelectedIndex > 0)
                 {
                     if (rdc_Month.SelectedIndex > 0)
                     {
                         // Example: employee value A1, month value 7 with text T and year text Y
                         // give
                         // ../Home/ViewReport.aspx?ReportName=payslipreport&empcode=A1&clpid=7&month=T&year=Y;
                         // the month's cl_iperiod value is sent as clpid, not the HClp_id field.
                         urlPage = "../Home/ViewReport.aspx?ReportName=payslipreport&empcode=" + ddlb_Employee1.SelectedValue.ToString() + "&clpid=" + 
                                          rdc_Month.SelectedValue + "&month=" + rdc_Month.SelectedItem.Text + "&year=" + rdc_Year.SelectedItem.Text;
                          
                         // The popup is named "popup_window" and sized 950 by 800 with scrollbars
                         // and resizing allowed.
                         windowFormat = "window.open('" + urlPage + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";
                         // The final true makes ClientScript add the script tags; a second
                         // registration under the key "script" for this page type in the same
                         // request is ignored.
                         ClientScript.RegisterStartupScript(this.GetType(), "script", windowFormat, true);
                     }
                     else
                         lblErrorMsg.Text = "Please select Month";
                 }
                 else
                     lblErrorMsg.Text = "Please select Year";
             }
             catch (Exception ex)
             {
                 // Unlike the other handlers, this shows the raw exception message without passing
                 // it through GetExceptionMessage.
                 imgsuccess.Visible = false;
                 imgerror.Visible = true;
                 Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
             }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Turns the selected month and year into a date and asks GetCalenderPeriodID for the
        /// matching calendar period, returning the first row's CLP_ID.
        /// </summary>
        private string MakeDate()
        {
            string clp_id = string.Empty;
            // The string is month-value/01/year-text and Convert.ToDateTime reads it under the
            // current culture; with a month-first culture a value of 3 gives the first day of
            // March of that year, and a string that forms no date throws FormatException.
            string dt_new = rdc_Month.SelectedValue + "/01/" + rdc_Year.SelectedItem.Text;
            DateTime dt = Convert.ToDateTime(dt_new);

            
            IBLEmployee objBLEmp = SetupBLFactory.GetEmployee();
            IEnvelope objBLLEnv = new Envelope();
            objBLLEnv.SetMaster(dt);
            DataSet ds = (DataSet)objBLEmp.GetCalenderPeriodID(objBLLEnv).GetMaster();
            // Both paths return clp_id, which stays empty when no period row matches the date.
            if (ds.Tables[0].Rows.Count > 0)
            {
                clp_id = ds.Tables[0].Rows[0]["CLP_ID"].ToString();
                return clp_id;
            }
            else
                return clp_id;
        }
        #endregion
        #region Sets and Gets
        #region Sets and Gets
        #endregion
        #endregion
        /// <summary>
        /// When both combos are past their placeholders, stores MakeDate's period id in HClp_id,
        /// using "1" when it comes back empty; there is no try/catch here, so an error from
        /// MakeDate is not turned into a page message.
        /// </summary>
        protected void rdc_Month_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Clears a "Please select" message left by btnView_Click.
            lblErrorMsg.Text = "";

            if (rdc_Year.SelectedIndex > 0)
            {
                if (rdc_Month.SelectedIndex > 0)
                {
                    string clpid = MakeDate();

                    if (string.IsNullOrEmpty(clpid))
                        clpid = "1";

                    HClp_id.Value = clpid;
                }
            }
        }
        /// <summary>
        /// Copies the selected month's cl_iperiod value into SelPeriod_p; the placeholder gives
        /// "0".
        /// </summary>
        protected void rdc_Month_SelectedIndexChanged1(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {

            SelPeriod_p.Value = rdc_Month.SelectedItem.Value;

        }
        /// <summary>
        /// Rebinds the month combo for the newly chosen year the way populateMonthsByYear does, but
        /// takes the year from rdc_Year.Text.
        /// </summary>
        protected void rdc_Year_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
  
            string strYear = rdc_Year.Text;

            IBLEmployee objBll = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(strYear);

            string mod = "TAX";

            
            DataSet ds = (DataSet)objBll.GetDescriptionYearPerioddd(strYear, mod).GetMaster();

            rdc_Month.DataSource = ds;
            rdc_Month.DataTextField = "cl_sdescription";
            rdc_Month.DataValueField = "cl_iperiod";
            rdc_Month.DataBind();

            // Re-adds the placeholder at index 0 so the SelectedIndex > 0 checks still treat index
            // 0 as no month chosen.
            rdc_Month.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
    }
}
