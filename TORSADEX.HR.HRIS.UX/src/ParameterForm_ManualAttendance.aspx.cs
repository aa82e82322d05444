/*
 * Collects parameters for a manual attendance report and opens that report in a new browser
 * window. On the first request the page checks view rights, sets up the master page panels and
 * menus, and defaults the date pickers to the current month. It also fills the employee combo from
 * the logged-in user's functional or administrative team. Radio buttons choose between the user's
 * own record and a team member, and the team-type radios refill the combo. The view button builds
 * a date-range criteria string, stores it on the shared user context, and registers a script that
 * opens ViewReport.aspx with the employee code and dates in the query string. The team and view
 * handlers clear the message area first, and Page_Load and those handlers show any exception in
 * lblMessage with the error image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using System.Text;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    public class ParameterForm_ManualAttendance : BaseClass
    {
        protected System.Web.UI.WebControls.Label lblHeading;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;
        protected System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton btnViewReport;
        protected Telerik.Web.UI.RadDatePicker rdp_ToDate;
        protected System.Web.UI.WebControls.Label Label2;
        protected Telerik.Web.UI.RadDatePicker rdp_FromDate;
        protected System.Web.UI.WebControls.RadioButton rbOwn;
        protected System.Web.UI.WebControls.RadioButton rbTeam;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.RadioButton rbFuncTeam;
        protected System.Web.UI.WebControls.RadioButton rbAdminTeam;
        protected Telerik.Web.UI.RadComboBox ddlEmployees;
        
        private string root = VirtualPathUtility.ToAbsolute("~");
        private Label lblMsg = new Label();
        /// <summary>
        /// Setup runs only on the first request; postbacks reinitialise nothing, so the dates,
        /// radio states and combo items come from the posted-back control state and the event
        /// handlers do the work.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {

            }
            else
            {
                try
                {
                    // If the session has no "User" dictionary the cast yields null and the indexer
                    // throws, and a missing "Token" key throws KeyNotFoundException; either way
                    // the catch below shows the message.
                    UXUtilities.CanView(((Dictionary<string, string>)this.Session["User"])["Token"], "F8BC8D97-28E6-42D1-8BE6-81EEA4D068DB", Request.QueryString.ToString());
                    OnLoad();
                    // Default range is the whole current month, from day 1 to DaysInMonth, so in a
                    // leap-year February it runs from the 1st to the 29th.
                    rdp_FromDate.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                    rdp_ToDate.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
                    // These two blocks keep the same enabled-state rule as rbOwn_CheckedChanged,
                    // so the first render already matches the radio that starts checked.
                    if (rbOwn.Checked)
                    {
                        ddlEmployees.Enabled = false;
                        rbFuncTeam.Enabled = false;
                        rbAdminTeam.Enabled = false;
                    }
                    if (rbTeam.Checked)
                    {
                        ddlEmployees.Enabled = true;
                        rbFuncTeam.Enabled = true;
                        rbAdminTeam.Enabled = true;
                    }                   
                    // The combo is filled even when rbOwn is checked, so switching to a team
                    // member later finds the list already loaded; the administrative list is used
                    // only when rbAdminTeam is checked.
                    if (rbAdminTeam.Checked)
                        AdmintratorTeam(CommonMethods.UserContext.EmployeeID);
                    else
                        FunctionalTeam(CommonMethods.UserContext.EmployeeID);
                    // Typing into the date boxes is turned off, so dates can be chosen only
                    // through the popup calendars.
                    rdp_ToDate.DateInput.Enabled = false;
                    rdp_FromDate.DateInput.Enabled = false;
                    rdp_FromDate.DatePopupButton.Enabled = true;
                    rdp_ToDate.DatePopupButton.Enabled = true;
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may map the raw message to a display text; a null result
                    // means there is no mapping, and the raw exception message is shown instead.
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Uses the same branch as rbAdminTeam_CheckedChanged, so a change on either team radio
        /// reloads the combo based on whether rbAdminTeam is checked.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ClearForm();
                if (rbAdminTeam.Checked)
                    AdmintratorTeam(CommonMethods.UserContext.EmployeeID);
                else
                    FunctionalTeam(CommonMethods.UserContext.EmployeeID);
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ClearForm();
                if (rbAdminTeam.Checked)
                {
                    AdmintratorTeam(CommonMethods.UserContext.EmployeeID);
                }
                else
                {
                    FunctionalTeam(CommonMethods.UserContext.EmployeeID);
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Validation failures in ReportCriteria, such as no employee or no dates, are thrown as
        /// exceptions and end up as the error message here.
        /// </summary>
        protected void btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                ClearForm();             
                ReportCriteria();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Moving the start date resets the end date to five days later, so a start on the 10th
        /// gives an end on the 15th; the user can then pick a different end date from the popup.
        /// </summary>
        protected void rdp_FromDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            ClearForm();
            DateTime dateval;
            if (rdp_FromDate.SelectedDate != null)
            {
                dateval = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                dateval = dateval.AddDays(5);
                rdp_ToDate.SelectedDate = dateval;
            }
        }

        /// <summary>
        /// Checks both rbOwn and rbTeam, so the enabled state follows whichever of the two is
        /// checked after the postback.
        /// </summary>
        protected void rbOwn_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOwn.Checked)
            {
                ddlEmployees.Enabled = false;
                rbFuncTeam.Enabled = false;
                rbAdminTeam.Enabled = false;
            }
            if (rbTeam.Checked)
            {
                ddlEmployees.Enabled = true;
                rbFuncTeam.Enabled = true;
                rbAdminTeam.Enabled = true;
            }
        }

        #region :Methods:

        /// <summary>
        /// Works out the employee code and the date strings, then hands the report off through the
        /// user context and a client-side window.open call.
        /// </summary>
        private void ReportCriteria()
        {
            StringBuilder stbCriteria = new StringBuilder();
            string EmpCode = string.Empty;
            DateTime FromDate = default(DateTime);
            DateTime ToDate = default(DateTime);
            string Fromdate = string.Empty;
            string Todates = string.Empty;
            // Unselected dates keep default(DateTime) and an empty dd/MM/yyyy string, so a missing
            // date is sent as an empty std or etd value.
            if (rdp_FromDate.SelectedDate != null)
            {
                FromDate = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                Fromdate = FromDate.ToString("dd/MM/yyyy");
            }
            if (rdp_ToDate.SelectedDate != null)
            {
                ToDate = Convert.ToDateTime(rdp_ToDate.SelectedDate);
                Todates = ToDate.ToString("dd/MM/yyyy");
            }
            // If neither rbOwn nor rbTeam is checked, EmpCode stays empty and the report URL
            // carries an empty empcode.
            if (rbOwn.Checked)
            {
                EmpCode = CommonMethods.UserContext.EmployeeCode;

            }
            if (rbTeam.Checked)
            {
                // Index 0 is the "Please Select" placeholder added by FunctionalTeam and
                // AdmintratorTeam, so only an index above 0 is a real employee.
                if (ddlEmployees.SelectedIndex > 0)
                {
                    EmpCode = ddlEmployees.SelectedValue;
                }
                else
                {
                    throw new Exception("Please Select Employee !!");
                }
            }

            // An unselected date still holds default(DateTime), which is the 01-01-0001 value
            // compared here. The branches give both dates joined by AND, only the start date, or
            // only the end date, and throw when neither was picked.
            if (FromDate != Convert.ToDateTime("01-01-0001") && ToDate != Convert.ToDateTime("01-01-0001"))
            {
                stbCriteria.Append("\'" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND  '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "\' AND  ");

            }
            else if (FromDate != Convert.ToDateTime("01-01-0001"))
            {
                stbCriteria.Append("\'" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "\' AND ");
            }
            else if (ToDate != Convert.ToDateTime("01-01-0001"))
            {
                stbCriteria.Append("\'" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "\' AND ");
            }
            else
                throw new Exception("Please Enter Date Range");
            // Reaching this line means one branch appended text, so the builder is not empty.
            // Removing four characters starting five from the end drops the trailing AND. A
            // single-date string ending in "' AND " becomes "' ", and the two-date string ending
            // in "' AND  " keeps its closing quote followed by two spaces.
            if (stbCriteria.Length != 0)
                stbCriteria = stbCriteria.Remove(stbCriteria.Length - 5, 4);
            // The dd/MMM/yyyy criteria travel through the shared user context, while the
            // dd/MM/yyyy forms go in the query string below.
            CommonMethods.UserContext.AttendaceReportCriteria = stbCriteria.ToString();
            ClientScriptManager cs = Page.ClientScript;
            // The script block, registered under the key "OpenWindow" with script tags added, runs
            // when the page returns and opens ViewReport.aspx in a named popup window. The
            // employee code and dates are appended to the URL as they are.
            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptEmployeeManualAttendance&empcode=" + EmpCode + "&std=" + Fromdate + "&etd=" + Todates + "','EmpManualAttendance','scroll=1,resizable=1,top=0, left=100,width=950,height=800,scrollbars=yes');", true);
        }
        /// <summary>
        /// Each cast or property access throws if the master page lacks the named control. A
        /// missing "S" query value gives a NullReferenceException and a non-numeric one a
        /// FormatException, and Page_Load's catch shows either.
        /// </summary>
        private void OnLoad()
        {
            // applying the settings related to page   

            HtmlGenericControl ctlControl1 = (HtmlGenericControl)this.Master.FindControl("toolspanal");
            ctlControl1.Visible = false;
            HtmlGenericControl ctlControl2 = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            ctlControl2.InnerText = "Manual Attendance";
            HtmlGenericControl ctlControl3 = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            ctlControl3.Visible = true;

            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 14);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Both FunctionalTeam and AdmintratorTeam clear and refill the combo, so when the user has
        /// both team types the later administrative call decides the final list.
        /// </summary>
        private void CheckLoginUserTeamRights()
        {

            if (AdminGroupLogin())
            {
                GetAllEmployee();
            }
            
            if (CheckFunctionalTeam(CommonMethods.UserContext.EmployeeID))
            {
                FunctionalTeam(CommonMethods.UserContext.EmployeeID);               
            }

            if (CheckAdmintratorTeam(CommonMethods.UserContext.EmployeeID))
            {
                AdmintratorTeam(CommonMethods.UserContext.EmployeeID);                
            }
        }

        /// <summary>
        /// Returns true only if the user's own EMP_ID appears among the rows returned by
        /// GetTeamBoss. A null DataSet or an empty first table gives false.
        /// </summary>
        private bool CheckLoginUserHasTeam()
        {
            IBLEmployee Employee = SetupBLFactory.GetEmployee();

            DataSet employee = (DataSet)Employee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (employee != null)
                if (employee.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow One in employee.Tables[0].Rows)
                    {
                        if (One["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                            return true;
                    }

                }
            return false;


        }

        /// <summary>
        /// Same membership scan over the performance admin group, but without a null check, so a
        /// null DataSet throws.
        /// </summary>
        private bool AdminGroupLogin()
        {
            IBLEmployeeGroup AdminGroup = SetupBLFactory.GetEmployeeGroup();

            DataSet AdminGroupDs = (DataSet)AdminGroup.PerformanceAdminGroup().GetMaster();

            foreach (DataRow One in AdminGroupDs.Tables[0].Rows)
            {
                if (One["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Hides both status images and empties the message label before a handler's new work, so
        /// an earlier error does not stay on screen.
        /// </summary>
        private void ClearForm()
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;
        }


        /// <summary>
        /// True when the functional-team query for the given EMP_ID returns at least one row in its
        /// first table.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee Employee = SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);

            DataSet employee = (DataSet)Employee.GetSelectFunctionalToTeam(Env).GetMaster();

            if (employee.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same test as CheckFunctionalTeam, run against the administrative-team query.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee Employee = SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);

            DataSet employee = (DataSet)Employee.GetSelectAdminstrativeToTeam(Env).GetMaster();
            if (employee.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The query uses the logged-in user's ID from the context, and every caller in this page
        /// passes that same ID. The placeholder with a null value always sits at index 0, ahead of
        /// the EMP_CODE/EMPFULLNAME items. With no rows, only the placeholder remains and any error
        /// display is cleared.
        /// </summary>
        private void FunctionalTeam(string EMP_ID)
        {
            ddlEmployees.Items.Clear();
            IBLEmployee Employee = SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();

            Env.SetMaster(CommonMethods.UserContext.EmployeeID);

            DataSet employee = (DataSet)Employee.GetSelectFunctionalToTeam(Env).GetMaster();
            RadComboBoxItem one = new RadComboBoxItem();
            one.Value = null;
            one.Text = "Please Select";
            ddlEmployees.Items.Add(one);
            if (employee.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow Emp in employee.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = Emp["EMP_CODE"].ToString();
                    item.Text = Emp["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(item);
                }                
            }
            else
            {
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
        }

        /// <summary>
        /// Walks the functional team tree depth-first, calling itself on each row's EMP_ID. A row
        /// equal to the current ID is skipped so a node does not recurse into itself. A DBNull
        /// EMP_ID becomes an empty string and ends that level's loop early. The return value is
        /// always 0.
        /// </summary>
        private int AddFuncChilds(string EMP_ID)
        {
            IBLEmployee Employee = SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);

            DataSet employee = (DataSet)Employee.GetSelectFunctionalToTeam(Env).GetMaster();

            if (employee.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow Emp in employee.Tables[0].Rows)
                {
                    if (Emp["EMP_ID"].ToString() != string.Empty && Emp["EMP_ID"] != null)
                    {
                        if (EMP_ID != Emp["EMP_ID"].ToString())
                        {
                            AddFuncChilds(Emp["EMP_ID"].ToString());
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Mirror of FunctionalTeam using the administrative-team query: it clears the combo, adds
        /// the null-valued placeholder first, then adds one item per row.
        /// </summary>
        private void AdmintratorTeam(string EMP_ID)
        {
            ddlEmployees.Items.Clear();
            IBLEmployee Employee = SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();

            Env.SetMaster(CommonMethods.UserContext.EmployeeID);

            DataSet employee = (DataSet)Employee.GetSelectAdminstrativeToTeam(Env).GetMaster();
            RadComboBoxItem one = new RadComboBoxItem();
            one.Value = null;
            one.Text = "Please Select";
            ddlEmployees.Items.Add(one);
            if (employee.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow Emp in employee.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = Emp["EMP_CODE"].ToString();
                    item.Text = Emp["EMPFULLNAME"].ToString();
                    ddlEmployees.Items.Add(item);
                }             
            }
            else
            {
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
        }

        /// <summary>
        /// Mirror of AddFuncChilds over the administrative-team query, with the same self-skip,
        /// stop-on-empty-ID and constant 0 return.
        /// </summary>
        private int AddAdminChilds(string EMP_ID)
        {
            IBLEmployee Employee = SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);

            DataSet employee = (DataSet)Employee.GetSelectAdminstrativeToTeam(Env).GetMaster();

            if (employee.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow Emp in employee.Tables[0].Rows)
                {
                    if (Emp["EMP_ID"].ToString() != string.Empty && Emp["EMP_ID"] != null)
                    {
                        if (EMP_ID != Emp["EMP_ID"].ToString())
                            AddAdminChilds(Emp["EMP_ID"].ToString());
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return 0;
        }

        private void GetAllEmployee()
        {
            IBLEmployee Employee = SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();
            
            DataSet ds = (DataSet)Employee.GetEmployeeFullNameForWorkFlow().GetMaster();

        }

        /// <summary>
        /// Unlike OnLoad, which uses a fixed menu index of 7, the menu and group indexes here come
        /// from the "M" query value. A missing or non-numeric "M" or "S" throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// True when GetAdminGroupEmployeeByID returns any row for the given EMP_ID.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup Employee = SetupBLFactory.GetEmployeeGroup();
            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);

            DataSet employee = (DataSet)Employee.GetAdminGroupEmployeeByID(Env).GetMaster();

            if (employee.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Counts days inclusively, and when excludeWeekends is set subtracts two days per full
        /// week plus a start-day adjustment. Casting TotalDays to int drops any time-of-day
        /// fraction. For a Monday start and an end 13 days later the count is 13 + 1 = 14, and 14 /
        /// 7 = 2 weeks removes 4, giving 10.
        /// </summary>
        private int DaysLeft(DateTime startDate, DateTime endDate, Boolean excludeWeekends)
        {
            //Total number of days left = endDate minus startDate plus 1
            int DaysLeft = (int)endDate.Subtract(startDate).TotalDays + 1;

            if (excludeWeekends)
            {
                // Excuding weekend days (Sat/Sun)
                DaysLeft -= ((int)Math.Floor((decimal)(DaysLeft / 7))) * 2;

                // A Sunday start takes off one more day and a Saturday start two more, on top of
                // the full-week deduction.
                if (startDate.DayOfWeek == System.DayOfWeek.Sunday)
                    DaysLeft--;
                if (startDate.DayOfWeek == System.DayOfWeek.Saturday)
                    DaysLeft -= 2;
            }

            return DaysLeft;

        }
        #endregion
    }

}
