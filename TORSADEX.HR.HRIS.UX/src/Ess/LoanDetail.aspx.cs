/*
 * Drives a self-service loan detail page. On first load it sets the page title and menus, defaults
 * the search range, and fills the employee combo from the user's administrative team and then the
 * functional team. Radio buttons choose between the user's own record and a team member, and the
 * hidden empid field carries the chosen employee code between postbacks. The submit handler clears
 * the message area, then works out which employee to query and raises a message when a team search
 * has no employee picked. Handler errors appear in lblMessage next to the error image.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Web.UI.WebControls.WebParts;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class LoanDetail : System.Web.UI.Page
    {
        /// <summary>
        /// Row counts from the last administrative and functional team lookups. They start at 1 and
        /// a new page instance is built for each request, so Page_Load reads them only after both
        /// bind methods have set them in that request.
        /// </summary>
        int checkDsOne = 1;
        int checkDsTwo = 1;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Setup runs only on the first request. On postbacks the controls keep whatever
                // state the handlers gave them.
                if (IsPostBack == false)
                {
                    OnLoad();
                    HideShowDateCriteria();
                    // The default range runs from today to ten days later: a load on the 5th gives
                    // the 5th to the 15th.
                    rdpFromDateSearch.SelectedDate = DateTime.Now.Date;
                    rdpToDateSearch.SelectedDate = DateTime.Now.Date.AddDays(10);
                    if (rbOwn.Checked == true)
                    {
                        ddlEmployees.Enabled = false;
                        rbFuncTeam.Enabled = false;
                        rbAdminTeam.Enabled = false;
                        // In own mode empid holds the signed-in user's employee code rather than a
                        // combo value.
                        empid.Value = CommonMethods.UserContext.EmployeeCode;
                    }
                    if (rbTeam.Checked == true)
                    {
                        ddlEmployees.Enabled = true;
                        rbFuncTeam.Enabled = true;
                        rbAdminTeam.Enabled = true;
                        empid.Value = "";
                    }
                    // Each bind clears the combo before filling it, so after these two calls the
                    // functional team list is what stays visible. Each call also records its row
                    // count for the check just below.
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);

                    //If employee, having not any user-defined Sub-Administrators or Functional Mgr hide the Team
                    if (checkDsOne == 0 && checkDsTwo == 0)
                    {
                        // Team mode is switched off only when both lookups returned zero rows.
                        rbTeam.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage supplies a mapped text for a known message. When it returns
                // null, the raw exception text is shown instead.
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Switching to own mode locks the team controls and points empid back at the user's own
        /// code.
        /// </summary>
        protected void rbOwn_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOwn.Checked == true)
            {
                empid.Value = CommonMethods.UserContext.EmployeeCode;
                ddlEmployees.Enabled = false;
                rbFuncTeam.Enabled = false;
                rbAdminTeam.Enabled = false;
                ClearForm();
            }
        }

        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebinding resets the combo to its placeholder, so any earlier team selection
                // held in empid is dropped.
                empid.Value = "";
                // A checked button loads the functional team; otherwise the combo falls back to
                // the administrative team.
                if (rbFuncTeam.Checked == true)
                {
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                }
                else
                {
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                }
                ClearForm();
            }
            catch (Exception ex)
            {
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors rbFuncTeam_CheckedChanged with the two team lists swapped.
                empid.Value = "";
                if (rbAdminTeam.Checked == true)
                {
                    BindAdminstrativeTeamToGrid(CommonMethods.UserContext.EmployeeID);
                }
                else
                {
                    BindFunctionalTeamToGrid(CommonMethods.UserContext.EmployeeID);
                }
                ClearForm();
            }
            catch (Exception ex)
            {
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Old messages are cleared first, so only the outcome of this submit is shown.
                ClearForm();
                MyLoanDetail();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Unlike the other handlers, this one shows the raw exception text without mapping
                // it, so "Please Select Any Employee" reaches the user as written.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void chk_All_CheckedChanged(object sender, EventArgs e)
        {
            HideShowDateCriteria();
        }

        protected void ddlEmployees_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // A new selection in the combo is copied straight into empid.
            empid.Value = ddlEmployees.SelectedValue;
        }

        protected void rbTeam_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTeam.Checked == true)
            {
                // Team mode unlocks the combo and the team-type buttons, then fills empid from the
                // current combo selection.
                ddlEmployees.Enabled = true;
                rbFuncTeam.Enabled = true;
                rbAdminTeam.Enabled = true;
                ClearForm();

                if (ddlEmployees.SelectedIndex == 48)
                {
                    empid.Value = "";
                }
                else
                {
                    empid.Value = ddlEmployees.SelectedValue;
                }
            }
        }

        #region User Defined Funcion

        private void BindFunctionalTeamToGrid(string _empId)
        {
            // Clearing first stops repeated binds from piling duplicate items into the combo.
            ddlEmployees.Items.Clear();
            IBLEmployee ds = SetupBLFactory.GetEmployee();
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds1 = ds.GetSelectFunctionalToTeam(Envelope).GetMaster() as DataSet;

            // A stored count of 0 here, together with an administrative count of 0, disables team
            // mode in Page_Load.
            checkDsTwo = ds1.Tables[0].Rows.Count;

            // The placeholder always sits at index 0 with a null value, and MyLoanDetail treats
            // index 0 as no employee chosen.
            RadComboBoxItem itm = new RadComboBoxItem();
            itm.Value = null;
            itm.Text = "Please Select";
            ddlEmployees.Items.Add(itm);

            if (ds1.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow DRow in ds1.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = DRow["EMP_CODE"].ToString();
                    item.Text = DRow["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(item);
                }
            }
            else
            {
                // An empty team hides the error image and blanks the message, so nothing is
                // flagged for it.
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
        }

        /// <summary>
        /// Same steps as BindFunctionalTeamToGrid, fed by the administrative team lookup, and it
        /// records its row count in checkDsOne.
        /// </summary>
        private void BindAdminstrativeTeamToGrid(string _empId)
        {
            ddlEmployees.Items.Clear();
            IBLEmployee ds = SetupBLFactory.GetEmployee();
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds1 = ds.GetSelectAdminstrativeToTeam(Envelope).GetMaster() as DataSet;

            checkDsOne = ds1.Tables[0].Rows.Count;

            RadComboBoxItem itm = new RadComboBoxItem();
            itm.Value = null;
            itm.Text = "Please Select";
            ddlEmployees.Items.Add(itm);

            if (ds1.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow DRow in ds1.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = DRow["EMP_CODE"].ToString();
                    item.Text = DRow["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(item);
                }
            }
            else
            {
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
        }

        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // Setting an empty message as Success clears the label without showing any error
            // state.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Builds a SQL BETWEEN fragment from the two pickers, in the date syntax of the configured
        /// database. Either date alone becomes a one-day range, and no dates gives an empty string.
        /// </summary>
        string DateCriteria()
        {
            string strCondition = string.Empty;
            DateTime FromDate = default(DateTime);
            DateTime ToDate = default(DateTime);

            // Convert.ToDateTime turns a null SelectedDate into DateTime.MinValue, the same value
            // "01-01-0001" parses to, so that comparison is how an unset picker is detected.
            FromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            ToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            Database database = DatabaseFactory.CreateDatabase();
            // The dialect is chosen from the provider factory's type name; any provider other than
            // Oracle or SqlClient yields an empty condition.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                if (FromDate != Convert.ToDateTime("01-01-0001") && ToDate != Convert.ToDateTime("01-01-0001"))
                {
                    // Oracle form: both dates go through TO_DATE with a yyyy-mm-dd mask.
                    strCondition = "Between TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd')";
                }
                else
                {
                    // With only one date set, both ends of BETWEEN use that date. If both were
                    // unset neither branch runs and the string stays empty.
                    if (FromDate != Convert.ToDateTime("01-01-0001")) { strCondition = "Between TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd')"; }
                    if (ToDate != Convert.ToDateTime("01-01-0001")) { strCondition = "Between TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd')"; }
                }
            }
            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                if (FromDate != Convert.ToDateTime("01-01-0001") && ToDate != Convert.ToDateTime("01-01-0001"))
                {
                    // SQL Server form: quoted literals in MM/dd/yyyy order.
                    strCondition = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                else
                {
                    if (FromDate != Convert.ToDateTime("01-01-0001")) { strCondition = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'"; }
                    if (ToDate != Convert.ToDateTime("01-01-0001")) { strCondition = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'"; }
                }
            }
            return strCondition;
        }

        private void MyLoanDetail()
        {
            string fromdate = string.Empty;
            string Todate = string.Empty;

            // SelectedDate.Value throws when a picker is empty. btnSubmit_Click catches that and
            // shows the message.
            fromdate = rdpFromDateSearch.SelectedDate.Value.ToShortDateString();
            Todate = rdpToDateSearch.SelectedDate.Value.ToShortDateString();

            string employeeID = string.Empty;

            // Own mode always queries the user's own code and skips any combo check.
            if (rbOwn.Checked == true) employeeID = CommonMethods.UserContext.EmployeeCode;
            else
            {
                // Index 0 is the "Please Select" placeholder added by both bind methods, so a team
                // search with nothing chosen stops here.
                if (ddlEmployees.SelectedIndex == 0) throw new Exception("Please Select Any Employee");
                employeeID = ddlEmployees.SelectedValue;
            }
        }

        /// <summary>
        /// Returns true when the admin-group lookup for the given ID returns at least one row, and
        /// false when the first table is empty.
        /// </summary>
        bool check(string _empId)
        {
            IBLEmployeeGroup ds = SetupBLFactory.GetEmployeeGroup();
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(_empId);
            DataSet ds1 = ds.GetAdminGroupEmployeeByID(Envelope).GetMaster() as DataSet;
            if (ds1.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {

                return false;
            }
        }

        private void HideShowDateCriteria()
        {
            // Both branches keep typed input disabled. chk_All only toggles the popup buttons, so
            // when it is checked dates can be changed only through the calendar, and when
            // unchecked they stay at the page's defaults.
            if (chk_All.Checked)
            {
                rdpToDateSearch.DateInput.Enabled = false;
                rdpFromDateSearch.DateInput.Enabled = false;
                rdpFromDateSearch.DatePopupButton.Enabled = true;
                rdpToDateSearch.DatePopupButton.Enabled = true;
            }
            else
            {
                rdpToDateSearch.DateInput.Enabled = false;
                rdpFromDateSearch.DateInput.Enabled = false;
                rdpFromDateSearch.DatePopupButton.Enabled = false;
                rdpToDateSearch.DatePopupButton.Enabled = false;
            }
        }

        void OnLoad()
        {
            // Requires the master page to hold contenttitle and contentcolumn controls. A missing
            // one gives a null here and the error lands in Page_Load's catch.
            HtmlGenericControl control = Master.FindControl("contenttitle") as HtmlGenericControl;
            control.InnerText = "Loan Detail";
            HtmlGenericControl lblControl = (HtmlGenericControl)Master.FindControl("contentcolumn");
            lblControl.Visible = true;
            // The S query-string value must parse as an integer. A missing or non-numeric S
            // throws, and Page_Load reports it.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 18);
            UXUtilities.ShowGroups(Master, 7);
        }

        #endregion
    }
}
