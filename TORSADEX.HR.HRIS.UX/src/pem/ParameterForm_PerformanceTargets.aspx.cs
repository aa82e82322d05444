/*
 * Sets up a report-criteria page that picks an employee scope, a year and a status, then opens a
 * performance-targets report in a popup window. On the first load only, it fills the year list,
 * fills the employee list according to whichever team radio button is checked, and shows the
 * all-employees choice only to admin group members. Each radio handler rebuilds the employee list
 * from the business layer and stores the selected value in the shared user context. When Preview
 * is clicked, ReportCriteria turns the first list entry into a comma-separated ID list from
 * GetEmpIds, or uses the single selected ID, and builds the report URL. Errors in handlers are
 * caught and shown in lblMessage with the error image.
 */
#region Namespaces

using System;
using System.Configuration;
using System.Configuration.Provider;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;

#endregion

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ParameterForm_PerformanceTargets : BaseClass
    {
        /// <summary>
        /// Read once from the DropDownSortingOrder app setting each time the page object is
        /// created.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings.Get
            ("DropDownSortingOrder");
        #region Events
        /// <summary>
        /// On postbacks nothing is rebuilt here, so the year and employee lists keep their
        /// first-load contents until a radio handler rebinds the employee list.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Returning early keeps PopulateYear from adding the year items a second time on
                // each postback.
                if (Page.IsPostBack)
                {

                    return;
                }
                else
                {
                    // The S query string value must be present and numeric; if it is missing,
                    // ToString on null throws, and if it is not an integer Int32.Parse throws;
                    // either error goes to the catch below and the page shows an error instead of
                    // its lists.
                    UXUtilities.ShowMenus(this.Master, 2, Int32.Parse(Request.QueryString["S"].ToString()), 0);
                    UXUtilities.ShowGroups(this.Master, 2);
                    UXUtilities.Refresh(btn_preview);
                    (((HtmlGenericControl)(this.Master.FindControl("contenttitle")))).InnerText
                        = "Performance Targets";

                    HtmlGenericControl mp = (HtmlGenericControl)Master.FindControl("contentcolumn");
                    mp.Visible = true;

                    // Order matters: PopulateEmpSelection must bind the employee list before the
                    // selection below, and it reads the radio buttons' checked state from the
                    // markup because no postback has changed them yet.
                    PopulateYear();
                    // Captured as a string so it can be matched against the EMP_ID values bound
                    // into the employee list.
                    string EmpId = CommonMethods.UserContext.EmployeeID.ToString();
                    PopulateEmpSelection();
                    visibilityCheckAdmin();
                    // An empty list is skipped, because there is no item to select when the chosen
                    // team query returned nothing and no rows were added.
                    if (ddlb_Employee1.Items.Count > 0)
                    {
                        ddlb_Employee1.SelectedValue = EmpId;
                    }

                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may map the raw message to a display message; a null result
                // means no mapping, so the raw exception text is shown instead.
                string strException = Utilities.GetExceptionMessage(ex.Message);
                if (strException != null)
                    Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }




        /// <summary>
        /// Rebuilds the employee list from the functional team when that radio button changes, then
        /// records the new selection in the shared user context for later pages.
        /// </summary>
        protected void rdbFunc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This if has no braces, so only the message clear depends on the check; hiding
                // the success image always runs.
                if (rbFuncTeam1.Checked)
                    lblMessage.Text = "";
                imgsuccess.Visible = false;
                PopulateFunctionalTeamMember();
                // Runs after the rebind, so it stores the value that PopulateFunctionalTeamMember
                // just selected, normally the current user's ID.
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strException = Utilities.GetExceptionMessage(ex.Message);
                if (strException != null)
                    Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Same steps as the functional handler, but the list is built from the administrative
        /// team.
        /// </summary>
        protected void rdbAdmin_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam1.Checked)
                    lblMessage.Text = "";
                imgsuccess.Visible = false;
                PopulateAdministrativeTeamMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string strException = Utilities.GetExceptionMessage(ex.Message);
                if (strException != null)
                    Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Rebinds the list with every employee and stores the selection; unlike the team handlers
        /// it leaves the message and images as they are.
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
                string strException = Utilities.GetExceptionMessage(ex.Message);
                if (strException != null)
                    Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// Binds the current user's functional team plus the team boss and an all row. Three cases
        /// depend on GetTeamBoss: no boss row means the team rows are bound unchanged; a boss who
        /// is someone else is added together with the all row; a boss who is the current user is
        /// added with the all row only when the user is not already among the team rows.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope iEnvelope = new Envelope();
            iEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)blEmployee.GetSelectFunctionalToTeam(iEnvelope).GetMaster();
            // Only the first row of the boss result is read; other rows are ignored.
            DataSet dsBoss = (DataSet)blEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                // Compares the boss's EMP_ID as a string with the current user's ID string, so
                // both must be in the same text form for the match to hold.
                if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {

                    DataRow newRow = ds.Tables[0].NewRow();
                    // The object array fills columns by position, so the team table's column order
                    // must line up with these six values; its EMP_ID value is the marker that
                    // stands for all employees.
                    ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                    // The boss row is filled from the boss result by column name; note the source
                    // column is EMP_FULLNAME while the team table column is EMPFULLNAME.
                    newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(newRow);
                    // Binding a DataTable uses its DefaultView, so this sort sets the order of the
                    // list items; ReportCriteria treats index 0 as the all choice, so the order
                    // must keep the all row first.
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    ds.Tables[0].DefaultView.RowFilter = "";
                    // The filter builds a quoted literal from the current user's ID, so it only
                    // checks whether the user appears in the team rows; the view count is then
                    // read as that test.
                    ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + (CommonMethods.UserContext.EmployeeID.ToString()) + "'";
                    if (ds.Tables[0].DefaultView.Count == 0)
                    {
                        DataRow newRow = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(newRow);
                        // AcceptChanges only marks the added rows as unchanged; they stay in the
                        // table and still reach the list.
                        ds.AcceptChanges();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    // Clearing the filter before binding is required; otherwise the list would
                    // show only the current user's row.
                    ds.Tables[0].DefaultView.RowFilter = "";

                }
            }


            // Binds to EMPFULLNAME for text and EMP_ID for value, the column names of the team
            // query, not those of the all-employees query.
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            // Selects the current user; this assumes the user's ID is among the bound values,
            // which holds when the user is in the team or was added as boss.
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        /// <summary>
        /// Same three-case build as PopulateFunctionalTeamMember but from the administrative team,
        /// with one difference: when GetTeamBoss returns no row, the all row is still added.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope iEnvelope = new Envelope();
            iEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)blEmployee.GetSelectAdminstrativeToTeam(iEnvelope).GetMaster();
            DataSet dsBoss = (DataSet)blEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {

                    DataRow newRow = ds.Tables[0].NewRow();
                    ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                    newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(newRow);
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    ds.Tables[0].DefaultView.RowFilter = "";
                    ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + (CommonMethods.UserContext.EmployeeID.ToString()) + "'";
                    if (ds.Tables[0].DefaultView.Count == 0)
                    {
                        DataRow newRow = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(newRow);
                        ds.AcceptChanges();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    ds.Tables[0].DefaultView.RowFilter = "";

                }
            }
            else
            {
                // With no boss row the list holds only the team rows and this all row, so index 0
                // after binding depends on the unsorted row order.
                ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
            }

            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        /// <summary>
        /// Lists every employee from the workflow full-name query; items are cleared first so the
        /// rebind does not keep the previous team entries.
        /// </summary>
        private void PopulateAllMember()
        {
            this.ddlb_Employee1.Items.Clear();
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)blEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();

            // This table has a different shape: two values by position, full name and ID, so its
            // column order must match these two values.
            ds.Tables[0].Rows.Add(new object[] { "-- All --", "11111111111" });
            // The sort is on EMP_FULLNAME, so the all row's place among the names depends on how
            // the sort orders its leading dashes against the employee names.
            ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
            ddlb_Employee1.DataSource = ds.Tables[0];
            // Text comes from EMP_FULLNAME here, unlike the EMPFULLNAME column used by the team
            // lists.
            ddlb_Employee1.DataTextField = "EMP_FULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }

        /// <summary>
        /// Changing department only clears the message and both status images; no list is rebuilt.
        /// </summary>
        protected void ddlDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;

        }
        


        /// <summary>
        /// Same clearing as for the department list.
        /// </summary>
        protected void ddlReview_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;
        }
        /// <summary>
        /// Adds one year item per year from 2008 up to and including the current year, with the
        /// year string as both text and value. Selecting the value 0 asks for a value none of these
        /// items has, so the selected item comes from how the combo box handles an unmatched value.
        /// The returned 1 is constant.
        /// </summary>
        private int PopulateYear()
        {
            RadComboBoxItem item = new RadComboBoxItem();

            for (int year = 2008; year <= DateTime.Now.Year; year++)
            {
                RadComboBoxItem item1 = new RadComboBoxItem();
                item1.Text = year.ToString();
                item1.Value = year.ToString();
                ddlb_Year.Items.Add(item1);

            }
            ddlb_Year.SelectedValue = "0";

            return 1;
        }
        /// <summary>
        /// Shows the all-employees radio button only when CheckAdminGroup finds the user in the
        /// admin group; it runs once on first load, and the visibility persists through view state.
        /// </summary>
        private void visibilityCheckAdmin()
        {
            if ((CheckAdminGroup(CommonMethods.UserContext.EmployeeID)))
            {
                rbAllEmp1.Visible = true;
            }
            else
            {
                rbAllEmp1.Visible = false;
            }
        }
        /// <summary>
        /// First-load version of the three Populate methods, choosing the build from whichever
        /// radio button is checked; if none is checked, the employee list is left unbound.
        /// </summary>
        private void PopulateEmpSelection()
        {
            // Same steps as PopulateFunctionalTeamMember; the two must be changed together to keep
            // the first load and the radio rebind consistent.
            if (rbFuncTeam1.Checked)
            {
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope iEnvelope = new Envelope();
                iEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)blEmployee.GetSelectFunctionalToTeam(iEnvelope).GetMaster();
                DataSet dsBoss = (DataSet)blEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                if (dsBoss.Tables[0].Rows.Count > 0)
                {
                    if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {

                        DataRow newRow = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(newRow);
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + (CommonMethods.UserContext.EmployeeID.ToString()) + "'";
                        if (ds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow newRow = ds.Tables[0].NewRow();
                            ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                            newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                            newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            ds.Tables[0].Rows.Add(newRow);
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
            else if (rbAdminTeam1.Checked)
            {
                // Matches PopulateAdministrativeTeamMember except that with no boss row no all row
                // is added here.
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope iEnvelope = new Envelope();
                iEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)blEmployee.GetSelectAdminstrativeToTeam(iEnvelope).GetMaster();
                DataSet dsBoss = (DataSet)blEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

                if (dsBoss.Tables[0].Rows.Count > 0)
                {
                    if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {

                        DataRow newRow = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                        newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(newRow);
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + (CommonMethods.UserContext.EmployeeID.ToString()) + "'";
                        if (ds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow newRow = ds.Tables[0].NewRow();
                            ds.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- All --", " ", "-- All --" });
                            newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                            newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            ds.Tables[0].Rows.Add(newRow);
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
            else if (rbAllEmp1.Checked)
            {
                // Matches PopulateAllMember.
                this.ddlb_Employee1.Items.Clear();
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)blEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();
                ds.Tables[0].Rows.Add(new object[] { "-- All --", "11111111111" });
                ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMP_FULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
        }
        /// <summary>
        /// The selection is read only when the preview is built, so nothing needs to happen when it
        /// changes.
        /// </summary>
        protected void ddlb_Employee_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        

        /// <summary>
        /// Builds the report URL from the current selections and registers a startup script that
        /// opens it in a popup after the postback renders.
        /// </summary>
        private void ReportCriteria()
        {


            string ReportURL = string.Empty;
            string script = string.Empty;
            string empID = string.Empty;
            // Index 0 is read as the all entry, which relies on the all row being first in the
            // bound list; any other index sends just that employee's ID.
            if (ddlb_Employee1.SelectedIndex == 0)
            {
                empID = GetEmpIds();
            }
            else
            {
                empID = ddlb_Employee1.SelectedValue;
            }
            // Year comes from the item text and status from the selected value; the year text is
            // read from SelectedItem, which must exist when Preview is clicked.
            string Year = ddlb_Year.SelectedItem.Text;
            string Status = ddlb_status.SelectedValue;

            // The employee IDs, year and status are placed into the query string as they are, so a
            // comma list from GetEmpIds goes as one EmpID value.
            ReportURL = "../Home/ViewReport.aspx?ReportName=PerformanceTargets&EmpID=" + empID + "&Year=" + Year + "&Status=" + Status;

            script = "window.open('" + ReportURL + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";
            // The fixed key script means one popup script is registered per response.
            ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
        }

        /// <summary>
        /// Returns the IDs the all entry stands for, rebuilt from the business layer rather than
        /// read from the list. Functional team: team IDs plus the boss when added. Administrative
        /// team: the boss first when it is someone else, then the team. All employees: the string
        /// 0. No radio checked: an empty string.
        /// </summary>
        private string GetEmpIds()
        {
            string empID = string.Empty;
            if (rbFuncTeam1.Checked)
            {
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope iEnvelope = new Envelope();
                iEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)blEmployee.GetSelectFunctionalToTeam(iEnvelope).GetMaster();
                DataSet dsBoss = (DataSet)blEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                if (dsBoss.Tables[0].Rows.Count > 0)
                {
                    if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {

                        DataRow newRow = ds.Tables[0].NewRow();
                        // Unlike the list build, no all row is added here, so the marker ID never
                        // appears among the returned IDs.
                        newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(newRow);
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + (CommonMethods.UserContext.EmployeeID.ToString()) + "'";
                        if (ds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow newRow = ds.Tables[0].NewRow();
                            newRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            newRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                            newRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            newRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            newRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            newRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            ds.Tables[0].Rows.Add(newRow);
                            ds.AcceptChanges();

                            ds.Tables[0].DefaultView.RowFilter = "";
                            ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                        }
                        ds.Tables[0].DefaultView.RowFilter = "";

                    }
                }
                // Joins the rows in table order, not DefaultView order, so the sort and filter
                // above do not affect the result; with team IDs 5 and 7 and a boss 9 the text
                // grows to 5,7,9, and the last comma is cut, giving 5,7,9.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)

                    {

                        empID = empID + dr["EMP_ID"].ToString() + ",";
                    }
                    // Safe to cut one character because the loop ran at least once and each pass
                    // ends with a comma.
                    empID = empID.Substring(0, empID.Length - 1);
                }


            }
            else if (rbAdminTeam1.Checked)
            {
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope iEnvelope = new Envelope();
                iEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)blEmployee.GetSelectAdminstrativeToTeam(iEnvelope).GetMaster();
                DataSet dsBoss = (DataSet)blEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                // IDs are collected only when a boss row exists; with none the result stays empty
                // even if the administrative team has rows.
                if (dsBoss.Tables[0].Rows.Count > 0)
                {
                    if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {

                        // The boss comes first here: boss 9 with team 5 and 7 gives 9,5,7, and
                        // when the boss is the user the boss is not added, giving 5,7.
                        empID = empID + dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() + ",";
                    }
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        empID = empID + dr["EMP_ID"].ToString() + ",";
                    }
                    // TrimEnd removes every trailing comma, and leaves an empty string when there
                    // were no IDs.
                    empID = empID.TrimEnd(',');
                }
            }

            else if (rbAllEmp1.Checked)
            {
                // The string 0 stands for all employees when the report reads the ID.
                empID = "0";
            }

            // The caller passes this text straight into the report URL, including the empty string
            // when no IDs were found.
            return empID;

        }

        /// <summary>
        /// Returns true when the admin group lookup by employee ID returns at least one row,
        /// whatever the row holds.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup blEmployeeGroup = SetupBLFactory.GetEmployeeGroup();
            IEnvelope iEnvelope = new Envelope();
            iEnvelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)blEmployeeGroup.GetAdminGroupEmployeeByID(iEnvelope).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Returns true when the given employee has any functional team rows.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope iEnvelope = new Envelope();
            iEnvelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)blEmployee.GetSelectFunctionalToTeam(iEnvelope).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Returns true when the given employee has any administrative team rows.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope iEnvelope = new Envelope();
            iEnvelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)blEmployee.GetSelectAdminstrativeToTeam(iEnvelope).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        
        #endregion

        /// <summary>
        /// Opens the report and clears any earlier error; the success image is left as it was.
        /// </summary>
        protected void btn_preview_Click(object sender, EventArgs e)
        {
            try
            {
                // If building the criteria throws, the steps after it are skipped and the catch
                // shows the error instead.
                ReportCriteria();
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
            catch (Exception ex)
            {
                string strException = Utilities.GetExceptionMessage(ex.Message);
                if (strException != null)
                    Utilities.SetMessage(lblMessage, strException, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
