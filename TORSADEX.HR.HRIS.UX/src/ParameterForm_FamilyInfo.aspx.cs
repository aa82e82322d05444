/*
 * Builds the parameter page for a family-information report and also runs a Telerik attendance
 * grid. On first load it checks view rights, sets up the menus and date pickers, and fills the
 * employee list box from the user's admin group, from a functional team or from one employee named
 * in the query string. The search button turns the selected employee ids into an SQL IN filter,
 * stores it in the session and opens ViewReport.aspx in a popup window with the same filter. The
 * grid handlers switch a row between display and edit controls, work out early, late and missing
 * flags from the row's shift, check the entry and save it through the attendance business layer.
 * The employee list, the two date pickers and the M and S query values are shared state that most
 * methods read, and RefreshUrl rebuilds the links and menus after each action.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_FamilyInfo : BaseClass 
    {
        /// <summary>
        /// Setup runs only on the first request; postbacks are left to the control event handlers.
        /// Any exception during setup is shown as the error message with the error image visible.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                //do nothing here
            }
            else
            {
                try
                {

                    if (!IsPostBack)
                    {
                        // The session user's token is checked against this page's view permission
                        // before anything else. Session["User"] must hold a string dictionary with
                        // a Token entry, or the cast or lookup throws and the catch below reports
                        // it.
                        UXUtilities.CanView(((Dictionary<string, string>)(Session["User"]))["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());
                        // Refreshes the search and back links here; RefreshUrl at the end of setup
                        // refreshes them again together with the four export links.
                        UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                        // OnLoad parses the S query value with int.Parse, so a missing or
                        // non-numeric S throws and ends setup at this point.
                        OnLoad();

                        // When an employee id comes in the query string, the back button is shown,
                        // that employee is loaded and selected, and the report opens at once. The
                        // report filter reads only the list box, so running it before the date
                        // pickers are set below does not change it.
                        if (Request.QueryString["id"] != null)
                        {
                            divbackbutton.Visible = true;
                            SelectEmployee();
                            SearchAttendance_Click(sender, null);
                        }
                        // Date order: schdate sets both pickers to one day, otherwise both default
                        // to today. Startdate then overrides both with a range, and Enddate is
                        // read whenever Startdate is present.
                        if (Request.QueryString["schdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["schdate"].ToString());
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["schdate"].ToString());
                        }
                        else
                        {
                            rdpFromDateSearch.SelectedDate = DateTime.Now;
                            rdpToDateSearch.SelectedDate = DateTime.Now;
                        }
                        if (Request.QueryString["Startdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Startdate"].ToString());
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Enddate"].ToString());
                        }
                    }
                    // For members of the general admin group this shows the all-employees option
                    // and fills the list with every employee. The functional-team refill two lines
                    // below runs afterwards, so when rbFuncTeam is checked its list replaces this
                    // one.
                    CheckLoginUserHasTeamToShowAttendance();
                    // Clearing the inline display style makes the team selection block visible.
                    divTeam.Style["display"] = "";
                    // Looks up the calendar period for today through the setup business layer.
                    PopulateCalenderPeriod();
                    // Passing nulls is fine because the handler reads neither argument.
                    if (rbFuncTeam.Checked) rbFuncTeam_CheckedChanged(null, null);
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    // Utilities.GetExceptionMessage maps the raw exception text to a display
                    // message. When it returns null, the raw text is shown instead. The same
                    // pattern repeats in the other handlers.
                    String errorMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMessage != null)
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    RefreshUrl();
                }
            }
        }

        #region Events

        /// <summary>
        /// Serves both the search button and the direct call from Page_Load. It builds an IN filter
        /// from the selected employees and opens the family-information report in a popup window.
        /// It never touches the grid or the date pickers.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder selectedEmployees = new StringBuilder();
                StringBuilder selectedEmployeesforcri = new StringBuilder();
                StringBuilder criteria = new StringBuilder();
                StringBuilder criteria1 = new StringBuilder();

                // This requires the search action permission. Without it, the thrown exception
                // lands in the catch below and becomes the error message.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26") == true)
                {
                    string Token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                    if (lsbEmployee.Text != null)
                    {
                        ListItemCollection items = lsbEmployee.Items;
                        foreach (ListItem item in items)
                        {
                            if (item.Selected)
                            {
                                // Each selected id is wrapped in single quotes, with any inner
                                // quote doubled so it stays inside its SQL literal, and is
                                // followed by a comma. Ids a and b give 'a','b', before the last
                                // comma is cut.
                                selectedEmployees.Append("'" + item.Value.Replace("'", "''") + "',");
                                selectedEmployeesforcri.Append("'" + item.Value.Replace("'", "''") + "',");
                            }
                        }

                        if (selectedEmployeesforcri.ToString().EndsWith(","))
                        {
                            selectedEmployeesforcri = selectedEmployeesforcri.Remove(selectedEmployeesforcri.Length - 1, 1);

                            // criteria goes into the report URL and criteria1 into the session.
                            // Both are built from the same ids, so they hold equal text.
                            criteria.Append("FI.EMP_ID In(" + selectedEmployeesforcri.ToString() + ") AND ");
                            //Report Parameter
                            selectedEmployees = selectedEmployees.Remove(selectedEmployees.Length - 1, 1);
                            criteria1.Append("FI.EMP_ID In(" + selectedEmployees.ToString() + ") AND ");
                        }
                        // Remove(Length - 5, 4) cuts the " AND" but keeps the final space, so
                        // "FI.EMP_ID In('a','b') AND " becomes "FI.EMP_ID In('a','b') ". With no
                        // selection both builders stay empty and the report gets an empty filter.
                        if (criteria.Length > 0)
                        {
                            criteria = criteria.Remove(criteria.Length - 5, 4);
                            criteria1 = criteria1.Remove(criteria1.Length - 5, 4);
                        }
                        // The StringBuilder object itself, not a string, is put in the session
                        // under ReportData.
                        Session["ReportData"] = criteria1;
                        ClientScriptManager csm = Page.ClientScript;
                        // The filter is URL-encoded for the query string, then
                        // JavaScript-string-encoded so it fits inside the single-quoted
                        // window.open argument. The block is registered under the key OpenWindow
                        // and runs when the returned page loads.
                        csm.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptfamilyinfo&sys=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(criteria.ToString())) + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);
                        // Registers a $.hideprogress() call under the key closeRemoveToolTip so it
                        // runs on the returned page; the grid handlers register the same key.
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }


                }
                else
                {
                    throw new Exception("You are not authorize to view records");
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }


        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The session token is passed on as the sys value of the index page URL, together
                // with the current M and S menu values and ClickTag=1.
                string Token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + Token);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Each export button checks its own action permission. When the permission is
                // granted it only refreshes the links and menus; when it is denied nothing on the
                // page changes.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454") == true)
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62") == true)
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF") == true)
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102") == true)
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Fills the employee list with the functional team when this radio is checked, then clears
        /// the status message and both images. ClearForm runs even when the event fires for the
        /// radio being unchecked.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked) PopulateFunctionalTeamMember();
                ClearForm();
            }
            catch (Exception ex)
            {
                String errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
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
                // Same flow as the functional-team handler, but the list is filled with the
                // administrative team.
                if (rbAdminTeam.Checked) PopulateAdministrativeTeamMember();
                ClearForm();
            }
            catch (Exception ex)
            {
                String errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the other scope handlers, but the list is replaced with every
                // employee from the workflow employee lookup.
                if (rbAllEmployee.Checked) GetAllEmployee();
                ClearForm();
            }
            catch (Exception ex)
            {
                String errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles the ItemCommand event of the GridManualAttendance control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridCommandEventArgs" /> instance containing the event data.</param>
        protected void GridManualAttendance_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // EditAtten swaps this row's labels for its edit controls and shows Update and Cancel
            // in place of Edit. Every control is found by ID inside its column cell. A renamed
            // column or control ID makes FindControl return null, and the Visible assignment then
            // throws.
            if (e.CommandName.Equals("EditAtten") == true)
            {
                GridDataItem gdi = (GridDataItem)e.Item;

                ImageButton ImageButtonUpdate = (ImageButton)gdi["Action"].FindControl("lnkUpdate");
                ImageButton ImageButtonCancel = (ImageButton)gdi["Action"].FindControl("lnkCancel");
                ImageButton ImageButtonEdit = (ImageButton)gdi["Action"].FindControl("lnkEdit");
                Label lblLeaveType = (Label)gdi["LT_ID"].FindControl("lblLeaveType");
                Telerik.Web.UI.RadComboBox ddlLeaveType = (Telerik.Web.UI.RadComboBox)gdi["LT_ID"].FindControl("ddlEditLeaveType");
                Telerik.Web.UI.RadTimePicker tpEmpEditTimeIn = (Telerik.Web.UI.RadTimePicker)gdi["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblEmpTimeIn = (Label)gdi["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                Telerik.Web.UI.RadTimePicker tpEmpEditTimeOut = (Telerik.Web.UI.RadTimePicker)gdi["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblEmpTimeOut = (Label)gdi["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtRemarks = (TextBox)gdi["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)gdi["ATD_REMARKS"].FindControl("lblRemarks");

                Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)gdi["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)gdi["ATD_LATE_IN"].FindControl("lblLate");

                ImageButtonEdit.Visible = false;
                lblLeaveType.Visible = false;
                lblEmpTimeIn.Visible = false;
                lblEmpTimeOut.Visible = false;
                lblRemarks.Visible = false;
                lblLate.Visible = false;
                ImageButtonUpdate.Visible = true;
                ImageButtonCancel.Visible = true;
                ddlLeaveType.Visible = true;
                tpEmpEditTimeIn.Visible = true;
                tpEmpEditTimeOut.Visible = true;
                txtRemarks.Visible = true;

                ddlLate.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }


            // CancelAtten exactly reverses EditAtten, and nothing typed into the editors is saved.
            // This check and the UpdateAtten branch form one if-else chain, separate from the
            // EditAtten check above.
            if (e.CommandName.Equals("CancelAtten") == true)
            {
                GridDataItem gdi = (GridDataItem)e.Item;

                ImageButton ImageButtonUpdate = (ImageButton)gdi["Action"].FindControl("lnkUpdate");
                ImageButton ImageButtonCancel = (ImageButton)gdi["Action"].FindControl("lnkCancel");
                ImageButton ImageButtonEdit = (ImageButton)gdi["Action"].FindControl("lnkEdit");
                Label lblLeaveType = (Label)gdi["LT_ID"].FindControl("lblLeaveType");
                Telerik.Web.UI.RadComboBox ddlLeaveType = (Telerik.Web.UI.RadComboBox)gdi["LT_ID"].FindControl("ddlEditLeaveType");
                Telerik.Web.UI.RadTimePicker tpEmpEditTimeIn = (Telerik.Web.UI.RadTimePicker)gdi["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblEmpTimeIn = (Label)gdi["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                Telerik.Web.UI.RadTimePicker tpEmpEditTimeOut = (Telerik.Web.UI.RadTimePicker)gdi["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblEmpTimeOut = (Label)gdi["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtRemarks = (TextBox)gdi["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)gdi["ATD_REMARKS"].FindControl("lblRemarks");

                Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)gdi["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)gdi["ATD_LATE_IN"].FindControl("lblLate");



                ImageButtonEdit.Visible = true;
                lblLeaveType.Visible = true;
                lblEmpTimeIn.Visible = true;
                lblEmpTimeOut.Visible = true;
                lblRemarks.Visible = true;
                ddlLate.Visible = false;
                ImageButtonUpdate.Visible = false;
                ImageButtonCancel.Visible = false;
                ddlLeaveType.Visible = false;
                tpEmpEditTimeIn.Visible = false;
                tpEmpEditTimeOut.Visible = false;
                txtRemarks.Visible = false;
                lblLate.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateAtten") == true)
            {
                GridDataItem gdi = (GridDataItem)e.Item;

                Telerik.Web.UI.RadComboBox ddlLeaveType = (Telerik.Web.UI.RadComboBox)gdi["LT_ID"].FindControl("ddlEditLeaveType");
                Telerik.Web.UI.RadTimePicker tpEmpEditTimeIn = (Telerik.Web.UI.RadTimePicker)gdi["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Telerik.Web.UI.RadTimePicker tpEmpEditTimeOut = (Telerik.Web.UI.RadTimePicker)gdi["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                TextBox txtRemarks = (TextBox)gdi["ATD_REMARKS"].FindControl("txtRemarksEdit");

                Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)gdi["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)gdi["ATD_LATE_IN"].FindControl("lblLate");

                // Keys come from the table view's DataKeyValues at this item index. CLP_ID,
                // ATS_ID, EMP_ID, ASS_ID and the three tag keys must all be listed among the
                // grid's data key names, or the lookups return null and ToString throws.
                string _cPid = ((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["CLP_ID"].ToString();
                string _attendanceSchId = ((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["ATS_ID"].ToString();
                string _employeeId = ((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["EMP_ID"].ToString();
                int _attendanceId = int.Parse(((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["ASS_ID"].ToString());

                // How the tag values act below: a disaster tag of 1 or 3 keeps the late-in flag
                // from being recomputed, 2 or 3 keeps the early-out flag, and a late-in or
                // early-out allowed tag of "1" does the same for its flag.
                string _disasterTag = ((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                string _lateInAllwedTag = ((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();
                string _earlyoutAllwedTag = ((Hashtable)gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();

                try
                {
                    IBLAttendanceSchedule BLAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLAttendanceShift BLAttendanceShift = AttendanceBLFactory.GetAttendanceShift();
                    IBLAttendanceSchedule BLAtdSchdl = AttendanceBLFactory.GetAttendanceSchedule();

                    IEnvelope MasterSource = new Envelope();
                    IEnvelope MasterEnvelope = new Envelope();
                    IEnvelope ShiftMasterEnvelope = new Envelope();
                    AttendanceScheduleSchema AttendanceScheduleSchema = new AttendanceScheduleSchema();
                    int count = 0;
                    DataSet ds;

                    // The shift row is fetched by the row's ATS_ID. Without an ATS_ID the update
                    // stops with a message before anything else is read.
                    if (!string.IsNullOrEmpty(_attendanceSchId))
                    {
                        ShiftMasterEnvelope.SetMaster(_attendanceSchId);
                        ds = (DataSet)BLAttendanceShift.GetByID(ShiftMasterEnvelope).GetMaster();

                    }
                    else
                        throw new Exception("There is no Shift assign");

                    // The shift must have a start time, or the update throws. When an early-in
                    // mark exists, EarlyInTag is 1 if the picked in time falls at or after that
                    // mark and before the start. For example, mark 08:30, start 09:00 and in 08:45
                    // give 1.
                    if (ds.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                    {
                        if (ds.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                            AttendanceScheduleSchema.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");


                    // The shift must have an end time. When an early-out mark exists, EarlyOutTag
                    // is 1 if the out time lies between the shift end and that mark. For example,
                    // end 17:00, mark 17:30 and out 17:10 give 1. An unpicked time picker converts
                    // to DateTime.MinValue, whose time of day is 00:00.
                    if (ds.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                    {
                        if (ds.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                            AttendanceScheduleSchema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");

                    //for Late in
                    if (ds.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                    {
                        // LateInTag is 1 when the in time of day is at or after the shift's
                        // late-in mark, for example mark 09:15 and in 09:20.
                        AttendanceScheduleSchema.LateInTag = CalcualteLateIn(Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                    }
                    //for Late Out
                    if (ds.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                    {
                        // LateOutTag is 1 when the out time of day is at or after the shift's
                        // late-out mark.
                        AttendanceScheduleSchema.LateOutTag = CalcualteLateOut(Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                    }
                    // The assignments from here on replace the mark-based tags above whenever a
                    // time is picked. EarlyInTag becomes 1 whenever the in time is before the
                    // shift start: with start 09:00, in 08:50 gives 1 and in 09:00 gives 0.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue)
                    {
                        AttendanceScheduleSchema.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate), Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]));
                    }

                    // When the late combo is anything but "0", LateInTag is recomputed as "in time
                    // after start". If the disaster tag is 1 or 3, or late-in is allowed, the
                    // value from the late-in mark stays instead. Choosing "0" forces the tag to 0.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if (_disasterTag != "1" && _disasterTag != "3" && _lateInAllwedTag != "1")
                        {
                            if (tpEmpEditTimeIn.SelectedDate.HasValue)
                            {
                                AttendanceScheduleSchema.LateInTag = CalcualteLatein(Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate), Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]));
                            }
                        }
                    }

                    else if (ddlLate.SelectedValue == "0")
                    {
                        AttendanceScheduleSchema.LateInTag = 0;
                    }

                    // EarlyOutTag becomes 1 when the out time is before the shift end, for example
                    // end 17:00 and out 16:40. This is skipped for disaster tags 2 and 3 or when
                    // early-out is allowed.
                    if (_disasterTag != "2" && _disasterTag != "3" && _earlyoutAllwedTag != "1")
                    {
                        if (tpEmpEditTimeOut.SelectedDate.HasValue)
                        {
                            AttendanceScheduleSchema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate), Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]));
                        }
                    }
                    // LateOutTag becomes 1 when the out time of day is after the shift end, for
                    // example end 17:00 and out 17:20; an out time of exactly 17:00 gives 0.
                    if (tpEmpEditTimeOut.SelectedDate.HasValue)
                    {
                        AttendanceScheduleSchema.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate), Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }
                    if (!string.IsNullOrEmpty(_employeeId))
                        AttendanceScheduleSchema.EmployeeID = _employeeId;

                    // The period id is required and must parse as an integer, or Convert.ToInt32
                    // throws into the catch below.
                    if (!string.IsNullOrEmpty(_cPid))
                        AttendanceScheduleSchema.PeriodID = Convert.ToInt32(_cPid);
                    else
                        throw new Exception("Period Id is missing");


                    // A missing picker sets its miss tag to 1. In that case the arrival or
                    // departure time keeps whatever value the schema object already holds.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue)
                    {
                        AttendanceScheduleSchema.ActualArrivalTime = tpEmpEditTimeIn.SelectedDate.Value;
                        AttendanceScheduleSchema.InMissTag = 0;
                    }
                    else
                        AttendanceScheduleSchema.InMissTag = 1;
                    AttendanceScheduleSchema.WorkedHours = 0;
                    if (tpEmpEditTimeOut.SelectedDate.HasValue)
                    {
                        AttendanceScheduleSchema.ActualDepartureTime = tpEmpEditTimeOut.SelectedDate.Value;
                        AttendanceScheduleSchema.OutMissTag = 0;
                    }
                    else
                        AttendanceScheduleSchema.OutMissTag = 1;
                    AttendanceScheduleSchema.WorkedHours = 0;

                    // Checks run after the flags are worked out but before saving, so any thrown
                    // message stops the save. A missing in or out time needs a leave type. Remarks
                    // are required. A leave type must be removed when both times are present. The
                    // out time may not be earlier than the in time.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue == false && ddlLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    if (tpEmpEditTimeOut.SelectedDate.HasValue == false && ddlLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");

                    // Index 0 is the "Please Select" item added in ItemDataBound, so leaving it
                    // selected stores a null leave type.
                    if (ddlLeaveType.SelectedIndex > 0)
                        AttendanceScheduleSchema.LeaveTypeID = ddlLeaveType.SelectedValue;
                    else
                        AttendanceScheduleSchema.LeaveTypeID = null;

                    AttendanceScheduleSchema.WorkedHours = System.Convert.ToDecimal(CalculateWorkHours(AttendanceScheduleSchema.ActualArrivalTime, AttendanceScheduleSchema.ActualDepartureTime));

                    AttendanceScheduleSchema.Status = 1;//status during manual attendance
                    // This is the WorkedHours value that is saved, because it overwrites the
                    // earlier assignments. In 09:00 and out 17:30 give 8.30 from
                    // CalculateWorkHours.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                        AttendanceScheduleSchema.WorkedHours = System.Convert.ToDecimal(CalculateWorkHours(AttendanceScheduleSchema.ActualArrivalTime, AttendanceScheduleSchema.ActualDepartureTime));
                    else
                        AttendanceScheduleSchema.WorkedHours = 0;
                    if (!string.IsNullOrEmpty(txtRemarks.Text))
                        AttendanceScheduleSchema.Remarks = txtRemarks.Text;
                    else
                        throw new Exception("Please Enter Remarks");
                    if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                    {
                        if (ddlLeaveType.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }
                    if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                    {
                        if (tpEmpEditTimeOut.SelectedDate.Value < tpEmpEditTimeIn.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");
                    }

                    // Late minutes are counted only when the late combo is not "0" and the in time
                    // of day is after the shift start. For example, start 09:00 and arrival 09:25
                    // give 25 through CalculateMinutes.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeIn.SelectedDate.Value.TimeOfDay > Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                        {
                            AttendanceScheduleSchema.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]), AttendanceScheduleSchema.ActualArrivalTime));
                        }
                        else
                            AttendanceScheduleSchema.LateMinutes = 0;
                    }
                    else if (ddlLate.SelectedValue == "0")
                        AttendanceScheduleSchema.LateMinutes = 0;

                    // Records the logged-in user as the editor of this attendance row.
                    AttendanceScheduleSchema.LoginUserId = CommonMethods.UserContext.EmployeeID;

                    AttendanceScheduleSchema.ID = Convert.ToInt32(_attendanceId);
                    MasterSource.SetMaster(AttendanceScheduleSchema);
                    // The business layer returns a count of affected rows. Only a count of 1
                    // triggers the re-search and the success message; any other count leaves the
                    // message as it was.
                    count = BLAttendanceSchedule.EditTeamManualAttendance(MasterSource);

                    if (count == 1)
                    {
                        SearchAttendanceBycri();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMessage != null)
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

        }

        /// <summary>
        /// Handles the NeedDataSource event of the GridManualAttendance control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs" /> instance containing the event data.</param>
        protected void GridManualAttendance_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                // On every rebind except the initial load, the attendance search runs again with
                // the current list selection and date pickers.
                if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
                {
                    SearchAttendanceBycri();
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
        /// Handles the ItemDataBound event of the GridManualAttendance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridItemEventArgs" /> instance containing the event data.</param>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Runs for display rows only. It fills the row's leave-type combo with a "Please
            // Select" item of value 0 and the employee's leave types, then preselects the type
            // matching the row's LT_ID key. Each row makes one GetLeaveTypeByEmpId call.
            if (e.Item is GridDataItem)
            {
                // populating Editable Combo Leave Type
                if (!e.Item.IsInEditMode)
                {
                    string _employeeId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                    IBLAttendanceSchedule BLAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
                    DataSet dsLeaveType = (DataSet)BLAttendanceSchedule.GetLeaveTypeByEmpId(_employeeId).GetMaster();
                    RadComboBoxItem select;
                    if (dsLeaveType.Tables[0].Rows.Count > 0)
                    {
                        select = new RadComboBoxItem();
                        select.Value = "0";
                        select.Text = "Please Select";
                        GridDataItem gdi = (GridDataItem)e.Item;
                        Telerik.Web.UI.RadComboBox ddlLeaveType = (Telerik.Web.UI.RadComboBox)gdi["LT_ID"].FindControl("ddlEditLeaveType");

                        if (ddlLeaveType != null)
                        {
                            ddlLeaveType.Items.Add(select);

                            foreach (DataRow row in dsLeaveType.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();

                                item.Value = row["LT_ID"].ToString();
                                item.Text = row["LT_DESCRIPTION"].ToString();

                                ddlLeaveType.Items.Add(item);
                            }

                            string _leaveType = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();
                            foreach (RadComboBoxItem items in ddlLeaveType.Items)
                            {
                                // The placeholder item is skipped, and only the part of each value
                                // before its first comma is compared, so a value "5,2" matches an
                                // LT_ID of 5.
                                if (items.Value == "0") continue;
                                else if (items.Value.Split(',')[0].Equals(_leaveType))
                                {
                                    items.Selected = true;
                                    break;
                                }
                            }
                        }
                    }

                    // An ATD_LATE_IN key of "1" or "0" preselects the same value in the row's late
                    // combo. Any other value leaves the combo at its default selection.
                    string ATD_LATE_IN = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();
                    if (ATD_LATE_IN.ToString() == "1" || ATD_LATE_IN.ToString() == "0")
                    {
                        select = new RadComboBoxItem();
                        select.Value = "3";
                        select.Text = "Please Select";

                        if (ATD_LATE_IN.ToString() == "1")
                        {
                            GridDataItem gdi = (GridDataItem)e.Item;
                            Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)gdi["ATD_LATE_IN"].FindControl("ddlEditLate");
                            ddlLate.SelectedValue = "1";
                        }
                        else if (ATD_LATE_IN.ToString() == "0")
                        {
                            GridDataItem gdi = (GridDataItem)e.Item;
                            Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)gdi["ATD_LATE_IN"].FindControl("ddlEditLate");
                            ddlLate.SelectedValue = "0";
                        }


                    }

                    // Do not show edit button for login user
                    string _empId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                    // The Edit button is hidden on the logged-in user's own row, so that row
                    // cannot be switched into edit mode here.
                    GridDataItem gid = (GridDataItem)e.Item;
                    ImageButton ImageButtonEdit = (ImageButton)gid["Action"].FindControl("lnkEdit");
                    if (_empId == CommonMethods.UserContext.EmployeeID) ImageButtonEdit.Visible = false;
                    else ImageButtonEdit.Visible = true;
                }
            }
        }
        #endregion

        #region Metods

        /// <summary>
        /// Called when [load].
        /// </summary>
        private void OnLoad()
        {
            // Sets the master page title, shows the content column and builds the menus for group
            // 8, with the submenu taken from the S query value. It then marks the employee list
            // with the multiselect class and registers the client script that turns it into a
            // two-pane multiselect.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Family Information";

            HtmlGenericControl column_h = (HtmlGenericControl)Master.FindControl("contentcolumn");
            column_h.Visible = true;

            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager csm = Page.ClientScript;
            csm.RegisterClientScriptBlock(GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }

        private string CurrentWeekAttendanceCriteria()
        {
            // The current week criteria start on Monday, or on today when today is Sunday or
            // Monday, and end on today.
            string _criteria = string.Empty;
            DateTime StartDate = System.DateTime.Now.Date;
            DateTime EndDate = System.DateTime.Now.Date;
            Database _database = DatabaseFactory.CreateDatabase();

            // DayOfWeek converts to 0 for Sunday through 6 for Saturday, and the loop steps back
            // one day fewer than that number. Wednesday (3) goes back 2 days to Monday, while
            // Sunday (0) and Monday (1) stay on today.
            int _currentdayOfWeek = System.Convert.ToInt32(DateTime.Now.DayOfWeek);

            for (int i = 1; i < _currentdayOfWeek; i++)
            {
                StartDate = StartDate.AddDays(-1);
            }

            // GlobalVariableClass.SetDateFormat renders each date for the default database, giving
            // text of the form " BETWEEN <start> AND <today>".
            _criteria = " BETWEEN " + GlobalVariableClass.SetDateFormat(StartDate, _database) + " AND " + GlobalVariableClass.SetDateFormat(EndDate, _database);

            return _criteria;
        }

        public string CheckNullAndString(string _value)
        {
            // Both null and the empty string become "00:00:00"; any other text is returned
            // unchanged.
            string _tempValue = string.Empty;

            if (_value == "")
                _tempValue = "00:00:00";
            else if (_value == null)
                _tempValue = "00:00:00";
            else
                _tempValue = _value;
            return _tempValue;
        }

        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            // Returns the elapsed time written as hours.minutes, not as decimal hours: 8 h 05 min
            // becomes the text "8.05" and then 8.05, and 8 h 30 min becomes 8.30. It returns 0
            // when out is before in. Only the Hours and Minutes parts of the difference are used,
            // so whole days drop out.
            string result = string.Empty;
            double finalresult = 0;
            int flag = 0;
            int flag1 = 0;

            // Either argument whose current-culture ToString text equals this fixed default-date
            // text counts as unset and yields 0.
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return finalresult;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return finalresult;
            }
            else
            {
                if (_in <= _out)
                {

                    TimeSpan t1 = _out - _in;
                    flag = t1.Hours;
                    flag1 = t1.Minutes;

                    result = flag + "." + flag1.ToString("00");

                    finalresult = Convert.ToDouble(result);

                    return finalresult;
                }
                else
                    return finalresult;
            }
        }

        /// <summary>
        /// Calculates the late time between the shift time and the arrival.
        /// </summary>
        /// <param name="_shiftTime">The _shift time.</param>
        /// <param name="_in">The _in.</param>
        /// <returns></returns>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            // Gives lateness in whole minutes as hours times 60 plus minutes, so 1 h 25 min gives
            // 85. It returns 0 when the arrival is not after the shift time, or when either
            // value's text matches the default-date text. Unlike the tag helpers, it compares full
            // DateTime values, date included.
            string result = string.Empty;
            double finalresult = 0;
            int flag = 0;
            int flag1 = 0;

            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return finalresult;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return finalresult;
            }
            else
            {
                if (_in > _shiftTime)
                {
                    TimeSpan t1 = _in - _shiftTime;
                    flag = t1.Hours;
                    flag1 = t1.Minutes;

                    result = flag + "." + flag1;

                    finalresult = flag * 60 + flag1;

                    return finalresult;
                }
                else
                    return finalresult;
            }
        }

        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            // Returns 1 when the actual in time of day lies in the half-open window from the
            // early-in mark up to, but not including, the shift start. Only time of day is
            // compared, so the date parts of all three values are ignored.
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            // Returns 1 when the actual out time of day is at or after the shift end and at or
            // before the early-out mark. With end 17:00 and mark 17:30, an out time of 17:30 still
            // gives 1.
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            // Returns 1 when the actual in time of day is at or after the late-in mark, so
            // arriving exactly on the mark counts.
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }

        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            // Returns 1 when the actual out time of day is at or after the late-out mark,
            // comparing time of day only.
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            // Returns 1 when the first time of day is strictly earlier than the second. The update
            // path passes the picked in time and the shift start.
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            // Returns 1 when the first time of day is strictly later than the second. The update
            // path passes the picked in time and the shift start.
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            // This two-argument overload returns 1 when the out time of day is strictly before the
            // shift end; the three-argument overload above tests the early-out window instead.
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            // Returns 1 when the first time of day is strictly later than the second. The update
            // path passes the picked out time and the shift end.
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        private int PopulateCalenderPeriod()
        {
            // Returns the id of the calendar period containing the current date, as given by the
            // setup business layer.
            IBLCalenderPeriod BLCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            return BLCalenderPeriod.GetPeriodByCurrentDate();
        }

        /// <summary>
        /// Binds all employees_ need data source.
        /// </summary>
        /// <param name="_empId">The _emp id.</param>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            // Fetches the attendance of all employees for the current week, using the range from
            // CurrentWeekAttendanceCriteria.
            IBLAttendanceSchedule BLAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            string _criteria = CurrentWeekAttendanceCriteria();

            DataSet ds = (DataSet)BLAttendanceSchedule.GetAllEmployeesAttendance(_criteria).GetMaster();

            if (ds.Tables.Count > 0)
            {
            }
        }

        /// <summary>
        /// Gets the date of the previous working day.
        /// </summary>
        /// <returns></returns>
        private string GetOneDayPeriviousDate()
        {
            // Gives the previous working day: Monday goes back 3 days to Friday, Sunday 2 days to
            // Friday, and any other day goes back 1 day. The result is text in MM/dd/yyyy form.
            DateTime StartDate = DateTime.Now.Date;
            if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Monday)
                StartDate = StartDate.AddDays(-3);
            else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday)
                StartDate = StartDate.AddDays(-2);
            else
                StartDate = StartDate.AddDays(-1);

            return StartDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Builds the date range criteria from the search dates.
        /// </summary>
        private string DateCriteria()
        {
            // An unpicked date picker converts to DateTime.MinValue, the same value the fixed
            // "01-01-0001" text parses to. Both dates set give a from-to range, one date set gives
            // that single day as both ends, and neither set gives an empty string.
            string StartDate = string.Empty;
            DateTime dtAttendanceStarDate;
            dtAttendanceStarDate = new DateTime();
            DateTime dtAttendanceEndDate;
            dtAttendanceEndDate = new DateTime();
            dtAttendanceStarDate = System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            // end time range

            dtAttendanceEndDate = System.Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            if (dtAttendanceStarDate != System.Convert.ToDateTime("01-01-0001") && dtAttendanceEndDate != System.Convert.ToDateTime("01-01-0001"))
                StartDate = "Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            else
            {
                if (dtAttendanceStarDate != System.Convert.ToDateTime("01-01-0001"))
                    StartDate = "Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                if (dtAttendanceEndDate != System.Convert.ToDateTime("01-01-0001"))
                    StartDate = "Between '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            return StartDate;
        }

        /// <summary>
        /// Builds team criteria. rbFuncTeam adds a PLAC.JBT_ID_FUNC match on the user's employee
        /// id, and rbAdminTeam adds a PLAC.JBT_ID_ADMIN match. The ATD_SCHEDULE_DATE range follows
        /// the same one-or-both date rules as DateCriteria, and every condition ends with " AND ".
        /// </summary>
        private void TeamSearch()
        {
            DateTime dtAttendanceStarDate;
            dtAttendanceStarDate = new DateTime();
            DateTime dtAttendanceEndDate;
            dtAttendanceEndDate = new DateTime();
            dtAttendanceStarDate = System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            // end time range
            dtAttendanceEndDate = System.Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder _criteria = new StringBuilder();
            if (rbFuncTeam.Checked) _criteria.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked) _criteria.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if (dtAttendanceStarDate != System.Convert.ToDateTime("01-01-0001") && dtAttendanceEndDate != System.Convert.ToDateTime("01-01-0001"))
                _criteria.Append("ATD_SCHEDULE_DATE " + "Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            else
            {
                if (dtAttendanceStarDate != System.Convert.ToDateTime("01-01-0001"))
                    _criteria.Append("ATD_SCHEDULE_DATE " + "Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                if (dtAttendanceEndDate != System.Convert.ToDateTime("01-01-0001"))
                    _criteria.Append("ATD_SCHEDULE_DATE " + "Between '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }
            IBLAttendanceSchedule BLAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet ds = new DataSet();

            // A length above 5 means at least one condition was added. The trailing " AND" is cut
            // the same way as in SearchAttendance_Click before GetTeamAttendaceByCri is called.
            if (_criteria.Length > 5)
            {
                _criteria = _criteria.Remove(_criteria.Length - 5, 4);

                ds = (DataSet)BLAttendanceSchedule.GetTeamAttendaceByCri(_criteria.ToString()).GetMaster();
            }
        }

        private void MyAttendanceSeach()
        {
        }

        private void PopulateForm()
        {
            // Loads and selects the employee named by the id query value, when one is present.
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();

            }
        }

        /// <summary>
        /// Populates the functional team member.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            // Lists the members of the user's functional team, then appends one row for the team
            // boss from GetTeamBoss. The boss's EMP_FULLNAME is copied into the EMPFULLNAME column
            // the list box binds to, so the team table must have every column assigned here, or
            // the row assignment throws.
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope Master = new Envelope();
            Master.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)BLEmployee.GetSelectFunctionalToTeam(Master).GetMaster();
            DataSet dsBoss = (DataSet)BLEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();//Boss's Profile

            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow normalRow = ds.Tables[0].NewRow();

                normalRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                normalRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                normalRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                normalRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                normalRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                normalRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(normalRow);
            }

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        private void SelectEmployee()
        {
            IBLAttendanceSchedule BLAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope Master = new Envelope();

            // The id query value is read without a null check, so callers reach this only when id
            // is present.
            Master.SetMaster(Request.QueryString["id"].ToString());
            DataSet ds = (DataSet)BLAttendanceSchedule.GetEmployee(Master).GetMaster();
            if(ds.Tables[0].Rows.Count > 0)
            {
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            }
            lsbEmployee.DataBind();
            // Selects the first list item, so the report Page_Load opens next filters on this
            // employee. An empty list makes Items[0] throw into Page_Load's catch.
            lsbEmployee.Items[0].Selected = true;
        }

        private void PopulateAdministrativeTeamMember()
        {
            // Same flow as the functional-team fill, but the members come from the administrative
            // team lookup; the boss row is again appended last.
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope Master = new Envelope();
            Master.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)BLEmployee.GetSelectAdminstrativeToTeam(Master).GetMaster();
            DataSet dsBoss = (DataSet)BLEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();//Boss's Profile

            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow normalRow = ds.Tables[0].NewRow();

                normalRow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                normalRow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                normalRow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                normalRow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                normalRow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                normalRow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(normalRow);
            }
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();

        }

        private void GetAllEmployee()
        {
            // The items are cleared first, so no team entries remain. This list binds on the
            // EMP_FULLNAME column, while the team lists bind on EMPFULLNAME.
            lsbEmployee.Items.Clear();
            
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)BLEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        private void SearchAttendanceBycri()
        {
            // Builds an "EMP.EMP_ID In('a','b') " filter from the selected ids and passes it to
            // SelectAttendancebyCri with the two picker dates. Unpicked dates arrive as
            // DateTime.MinValue, and with no selection the filter is an empty string.
            IBLAttendanceSchedule BLAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();

            IEnvelope Master = new Envelope();
            DataSet ds = new DataSet();

            ArrayList empArray = new ArrayList();

            DateTime dtAttendanceStarDate;
            dtAttendanceStarDate = new DateTime();
            DateTime dtAttendanceEndDate;
            dtAttendanceEndDate = new DateTime();
            dtAttendanceStarDate = System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            // end time range
            dtAttendanceEndDate = System.Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string criteria = string.Empty;
            StringBuilder empCri = new StringBuilder();
            StringBuilder empCri1 = new StringBuilder();
            ListItemCollection items = lsbEmployee.Items;
            foreach (ListItem item in items)
            {
                if (item.Selected)
                {
                    empCri.Append("'" + item.Value.Replace("'", "''") + "',");
                }
            }

            if (empCri.ToString().EndsWith(","))
            {
                // This is the same comma cut and " AND" removal as in SearchAttendance_Click, but
                // with the EMP table prefix instead of FI.
                empCri = empCri.Remove(empCri.Length - 1, 1);
                empCri1.Append("EMP.EMP_ID In(" + empCri.ToString() + ") AND ");

            }
            if (empCri1.Length > 0)
            {
                empCri1 = empCri1.Remove(empCri1.Length - 5, 4);
            }
            ds = (DataSet)BLAttendanceSchedule.SelectAttendancebyCri(empCri1.ToString(), dtAttendanceStarDate, dtAttendanceEndDate).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Adds a Status text column. ATD_STATUS 0 becomes Scheduled and 1 becomes
                    // Imported; any other value leaves Status empty, because continue in the
                    // default case moves on to the next row.
                    ds.Tables[0].Columns.Add("Status");
                    foreach (DataRow drAtnItem in ds.Tables[0].Rows)
                    {
                        string _atdStatus = drAtnItem["ATD_STATUS"].ToString();

                        switch (_atdStatus)
                        {
                            case "0":// pending to import
                                drAtnItem["Status"] = "Scheduled"; break;
                            case "1":// Imported
                                drAtnItem["Status"] = "Imported"; break;
                            default: continue;
                        }
                    }
                }
                // The export area is shown only when rows come back. Otherwise the label text is
                // set directly, without changing either image.
                divExport.Visible = true;
            }
            else
            {
                lblMessage.Text = "There is no Attendance.";
            }
            
        }

        private void SearchAttendance()
        {
            // rbOwn runs only the own-attendance search, rbTeam only the team search, and any
            // other choice runs both, own first.
            if (rbOwn.Checked)
            {
                MyAttendanceSeach();
            }
            else if (rbTeam.Checked)
            {
                TeamSearch();
            }
            else
            {
                MyAttendanceSeach();
                TeamSearch();

            }
        }

        /// <summary>
        /// Clears the form.
        /// </summary>
        private void ClearForm()
        {
            // Hides both status images and sets an empty success message. The radio handlers call
            // this after refilling the list.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        private void RefreshUrl()
        {
            // Refreshes the back, search and four export links, then rebuilds the menus and groups
            // from the M and S query values. int.Parse throws when M or S is missing, so every
            // caller depends on both being in the URL.
            UXUtilities.Refresh(new LinkButton[] { btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private bool CheckAdminGroup(string EMP_ID)
        {
            // Returns true when the general-admin-group lookup for the employee returns any row.
            IBLEmployeeGroup BLEmployeeGroup = SetupBLFactory.GetEmployeeGroup();
            IEnvelope Master = new Envelope();
            Master.SetMaster(EMP_ID);
            DataSet ds = (DataSet)BLEmployeeGroup.CheckEmpIsGeneralAdminGroup(Master).GetMaster();
            if (ds.Tables[0].Rows.Count > 0) return true;
            else return false;
        }

        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            // Returns true when the administrative team lookup for the employee returns at least
            // one row.
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope Master = new Envelope();
            Master.SetMaster(EMP_ID);
            DataSet ds = (DataSet)BLEmployee.GetSelectAdminstrativeToTeam(Master).GetMaster();
            if (ds.Tables[0].Rows.Count > 0) return true;
            else return false;
        }

        private bool CheckFunctionalTeam(string EMP_ID)
        {
            // Returns true when the functional team lookup for the employee returns at least one
            // row.
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope Master = new Envelope();
            Master.SetMaster(EMP_ID);
            DataSet ds = (DataSet)BLEmployee.GetSelectFunctionalToTeam(Master).GetMaster();
            if (ds.Tables[0].Rows.Count > 0) return true;
            else return false;
        }

        private void CheckLoginUserHasTeamToShowAttendance()
        {
            // Only general admin group members get the all-employees option and list. For everyone
            // else the option's visibility and the list are left as the markup and other handlers
            // set them.
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmployee.Visible = true;
                GetAllEmployee();
            }
        }
        #endregion
    }
}
