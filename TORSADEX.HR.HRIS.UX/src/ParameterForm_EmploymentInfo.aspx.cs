/*
 * Serves a page where a user picks employees from a list and opens an employment-information
 * report for them. The same page also holds handlers for a Telerik grid that edits one attendance
 * row at a time. On the first request Page_Load checks view rights, sets up the page and date
 * pickers, and fills the employee list from the query string or from the user's teams; later
 * postbacks reach only the button, radio and grid handlers. The list's selected values feed both
 * the report criterion, passed through the URL and Session["ReportData"], and the attendance
 * search that the grid reruns after a save. For a saved row, the shift times from the business
 * layer and the row's edited times decide the early and late flags, late minutes and worked hours
 * sent to EditTeamManualAttendance.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;

    /// <summary>
    /// Page class whose handlers all read the "Token" entry of the session "User" dictionary for
    /// permission checks. A request without that session entry fails before any work is done.
    /// Failures are shown in lblMessage with the error image, and RefreshUrl is usually called
    /// afterwards.
    /// </summary>
    public class ParameterForm_EmploymentInfo : BaseClass
    {
        protected HtmlImage imgedit;
        protected LinkButton btnSearch;
        protected HtmlGenericControl divbackbutton;
        protected LinkButton btnBack;
        /// <summary>
        /// rbBoth, rbOwn and rbTeam only choose which branch SearchAttendance takes.
        /// </summary>
        protected RadioButton rbBoth;
        protected RadioButton rbOwn;
        protected RadioButton rbTeam;
        /// <summary>
        /// Search range pickers. An empty picker converts through Convert.ToDateTime to
        /// DateTime.MinValue. DateCriteria and TeamSearch treat that value as unset, while
        /// SearchAttendanceBycri passes it on unchanged.
        /// </summary>
        protected RadDatePicker rdpFromDateSearch;
        protected RadDatePicker rdpToDateSearch;
        /// <summary>
        /// imgerror and imgsuccess are set opposite to each other whenever lblMessage gets a
        /// result; only ClearForm hides both.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlGenericControl divTeam;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected HtmlGenericControl divAllCri;
        protected HtmlTable tbCri;
        protected Label Label19;
        /// <summary>
        /// rbFuncTeam, rbAdminTeam and rbAllEmployee choose which query fills lsbEmployee.
        /// rbAllEmployee is made visible here only for members of the general admin group.
        /// </summary>
        protected RadioButton rbFuncTeam;
        protected RadioButton rbAdminTeam;
        protected RadioButton rbAllEmployee;
        protected Label Label2;
        /// <summary>
        /// Multi-select list whose item values are EMP_ID strings. Its selected items are the only
        /// employee filter for both the report and the attendance search.
        /// </summary>
        protected ListBox lsbEmployee;
        protected HtmlAnchor hide;
        protected HtmlImage Img3;
        protected HtmlAnchor show;
        protected HtmlImage Img4;
        /// <summary>
        /// Holds the four export buttons; SearchAttendanceBycri makes it visible once a search
        /// returns rows.
        /// </summary>
        protected HtmlGenericControl divExport;
        protected LinkButton btnWordExport;
        protected LinkButton btnExcelExport;
        protected LinkButton btnCsvExport;
        protected LinkButton btnPdfExport;

        /// <summary>
        /// Sets up the page on the first request only: checks view rights, prepares menus and the
        /// list plugin, preselects an employee from the id query value, sets the date range and
        /// fills the employee list for the user's role.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // On postbacks the method does nothing, and the list and pickers keep their view-state
            // values for the control handlers.
            if (this.Page.IsPostBack)
            { }
            else 
            { 
                try
                {
                    if (!IsPostBack)
                    {
                        // View rights are checked before any data is loaded. The whole query
                        // string is passed along with the user's token.
                        UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());

                        // Refreshes the search and back buttons before OnLoad, which shows the
                        // menus.
                        UXUtilities.Refresh(btnSearch, btnBack);
                        // OnLoad must run before the list is filled, because it tags lsbEmployee
                        // with the multiselect class. It also needs the S query value to be an
                        // integer.
                        OnLoad();

                        // An id in the query string shows the back button, loads and selects that
                        // single employee, and opens the report for that employee at once.
                        if (Request.QueryString["id"] != null)
                        {
                            divbackbutton.Visible = true;
                            SelectEmployee();
                            // Called directly with a null EventArgs, which the handler never
                            // reads.
                            SearchAttendance_Click(sender, null);
                        }

                        // Both pickers default to a single day: the schdate value if given,
                        // otherwise today.
                        if (Request.QueryString["schdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["schdate"].ToString());
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["schdate"].ToString());
                        }
                        else
                        {
                            rdpFromDateSearch.SelectedDate = System.DateTime.Now;
                            rdpToDateSearch.SelectedDate = System.DateTime.Now;
                        }

                        // A Startdate overrides whatever was set above, so it wins over schdate.
                        // Enddate is read together with it and must also be present and parseable;
                        // otherwise the conversion throws and the catch shows the message.
                        if (Request.QueryString["Startdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Startdate"].ToString());
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Enddate"].ToString());
                        }
                    }

                    // Only members of the general admin group get the all-employees radio and a
                    // list of every employee at this point.
                    CheckLoginUserHasTeamToShowAttendance();
                    divTeam.Style["display"] = "";
                    PopulateCalenderPeriod();

                    // If the functional-team radio starts checked, its handler is reused to fill
                    // the list with that team. DataBind then replaces any all-employee list loaded
                    // just before.
                    if (rbFuncTeam.Checked)
                        rbFuncTeam_CheckedChanged(null, null);
                    // Shows menus and refreshes the button links; this needs integer M and S query
                    // values.
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may map the raw message to a display text. When it
                    // returns null, the raw message is shown instead.
                    string strMesg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMesg != null)
                        Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    // Runs in the error path too, so the menus still render after a failure.
                    RefreshUrl();
                }
            }
        }

        /// <summary>
        /// Builds an EMP_ID filter from the selected list items and opens the
        /// employment-information report with it in a new browser window. Two versions of the
        /// filter are built: a quoted one stored in Session["ReportData"] and an unquoted one sent
        /// in the URL as sys.
        /// </summary>
        protected void SearchAttendance_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Text.StringBuilder _sbMultiId = new System.Text.StringBuilder();
                System.Text.StringBuilder _sbMultiName = new System.Text.StringBuilder();
                System.Text.StringBuilder _sb = new System.Text.StringBuilder();
                System.Text.StringBuilder _sbreport = new System.Text.StringBuilder();

                // The action permission is checked before any criterion is built. A refusal is
                // turned into an exception so it follows the same message path as other failures.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {
                    string loginEmployeeID = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                    // ListControl.Text returns the selected value, which is an empty string rather
                    // than null when nothing is picked. With no selection, both builders stay
                    // empty and the window still opens, with an empty sys value.
                    if (lsbEmployee.Text != null)
                    {
                        System.Web.UI.WebControls.ListItemCollection _empList = lsbEmployee.Items;
                        foreach (System.Web.UI.WebControls.ListItem item in _empList)
                        {
                            if (item.Selected)
                            {
                                // Each selected value is wrapped in single quotes, with any
                                // embedded quote doubled. For example, selecting 101 and 205 gives
                                // '101','205', in the quoted builder and 101,205, in the plain
                                // one.
                                _sbMultiId.Append("'" + item.Value.Replace("'", "''") + "',");
                                _sbMultiName.Append(item.Value + ",");
                            }
                        }

                        // Runs only when something was selected. It drops the trailing comma from
                        // both lists and wraps each as EMP.EMP_ID In(...) followed by " AND ".
                        if (_sbMultiName.ToString().EndsWith(","))
                        {
                            _sbMultiName = _sbMultiName.Remove(_sbMultiName.Length - 1, 1);
                            _sb.Append("EMP.EMP_ID In(" + _sbMultiName.ToString() + ") AND ");
                            _sbMultiId = _sbMultiId.Remove(_sbMultiId.Length - 1, 1);
                            _sbreport.Append("EMP.EMP_ID In(" + _sbMultiId.ToString() + ") AND ");
                        }

                        // Removes four characters starting five from the end, which is " AND" but
                        // not the final space. For example, "EMP.EMP_ID In(101,205) AND " becomes
                        // "EMP.EMP_ID In(101,205) ".
                        if (_sb.Length > 0)
                        {
                            _sb = _sb.Remove(_sb.Length - 5, 4);
                            _sbreport = _sbreport.Remove(_sbreport.Length - 5, 4);
                        }

                        // The StringBuilder object itself is stored in session, not a string;
                        // whatever reads ReportData gets the quoted criterion.
                        Session["ReportData"] = _sbreport;
                        ClientScriptManager cScriptManager = Page.ClientScript;
                        // The plain criterion becomes the sys query value of ViewReport.aspx. The
                        // window is named Report, so repeated searches reuse the same browser
                        // window.
                        cScriptManager.RegisterClientScriptBlock(Page.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptemployementinfo&sys=" + _sb + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);
                        // Calls the client $.hideprogress function once the postback's script
                        // runs.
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
                // Unlike Page_Load, this path shows the raw exception text without passing it
                // through GetExceptionMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Returns to index.aspx, carrying the current M and S values, ClickTag=1 and the session
        /// token as sys.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + sys);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }


        /// <summary>
        /// Checks the Word-export permission and, if it is granted, only refreshes the button links
        /// and menus. A refused check returns false and leaves the page as it is, with no message.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMesg = Utilities.GetExceptionMessage(ex.Message);
                if (strMesg != null)
                    Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Same pattern as the Word export, with the PDF-export permission.
        /// </summary>
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMesg = Utilities.GetExceptionMessage(ex.Message);
                if (strMesg != null)
                    Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Same pattern as the Word export, with the Excel-export permission.
        /// </summary>
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMesg = Utilities.GetExceptionMessage(ex.Message);
                if (strMesg != null)
                    Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Same pattern as the Word export, with the CSV-export permission.
        /// </summary>
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMesg = Utilities.GetExceptionMessage(ex.Message);
                if (strMesg != null)
                    Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// When the radio becomes checked, refills lsbEmployee with the current user's functional
        /// team plus that user's team boss. Page_Load also calls it with null arguments on the
        /// first request.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                    PopulateFunctionalTeamMember();
                // Runs whether or not the radio is checked, so any earlier message is cleared on
                // every change.
                ClearForm();
            }
            catch (Exception ex)
            {
                string strMesg = Utilities.GetExceptionMessage(ex.Message);
                if (strMesg != null)
                    Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// When the radio becomes checked, refills lsbEmployee with the current user's
        /// administrative team plus the team boss, then clears any earlier message.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam.Checked)
                    PopulateAdministrativeTeamMember();
                ClearForm();
            }
            catch (Exception ex)
            {
                string strMesg = Utilities.GetExceptionMessage(ex.Message);
                if (strMesg != null)
                    Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// When the radio becomes checked, replaces the list with every employee, then clears any
        /// earlier message.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAllEmployee.Checked)
                    GetAllEmployee();
                ClearForm();
            }
            catch (Exception ex)
            {
                string strMesg = Utilities.GetExceptionMessage(ex.Message);
                if (strMesg != null)
                    Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles three row commands on the attendance grid. EditAtten swaps a row's labels for
        /// editors, CancelAtten swaps them back, and UpdateAtten validates the editors, derives
        /// flags, minutes and hours, and saves the row. Editors are found by control ID inside the
        /// LT_ID, arrival, departure, remarks, late and Action cells, so those IDs must match the
        /// grid's templates.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem editedItem = (GridDataItem)e.Item;
                ImageButton imageUpdateBtn = (ImageButton)editedItem["Action"].FindControl("lnkUpdate");
                ImageButton imageCancelBtn = (ImageButton)editedItem["Action"].FindControl("lnkCancel");
                ImageButton imageEditBtn = (ImageButton)editedItem["Action"].FindControl("lnkEdit");
                Label _lblLeaveType = (Label)editedItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox _ddlLeaveType = (RadComboBox)editedItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker _txtEarlyIn = (RadTimePicker)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label _lblEditEarlyIn = (Label)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker _txtEarlyOut = (RadTimePicker)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label _lblEditEarlyOut = (Label)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox _txtRemarks = (TextBox)editedItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label _lblEditRemarks = (Label)editedItem["ATD_REMARKS"].FindControl("lblRemarks");
                RadComboBox _ddLateIn = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label _lblLate = (Label)editedItem["ATD_LATE_IN"].FindControl("lblLate");

                // Edit mode is produced by toggling Visible on controls already in the row, not by
                // the grid's own edit mode. ItemDataBound therefore fills the editors while the
                // row still counts as not in edit mode.
                imageEditBtn.Visible = false;
                _lblLeaveType.Visible = false;
                _lblEditEarlyIn.Visible = false;
                _lblEditEarlyOut.Visible = false;
                _lblEditRemarks.Visible = false;
                _lblLate.Visible = false;

                imageUpdateBtn.Visible = true;
                imageCancelBtn.Visible = true;
                _ddlLeaveType.Visible = true;
                _txtEarlyIn.Visible = true;
                _txtEarlyOut.Visible = true;
                _txtRemarks.Visible = true;
                _ddLateIn.Visible = true;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }


            // A separate if rather than else-if after EditAtten; the command names differ, so at
            // most one branch runs per command.
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem editedItem = (GridDataItem)e.Item;

                ImageButton imageUpdateBtn = (ImageButton)editedItem["Action"].FindControl("lnkUpdate");
                ImageButton imageCancelBtn = (ImageButton)editedItem["Action"].FindControl("lnkCancel");
                ImageButton imageEditBtn = (ImageButton)editedItem["Action"].FindControl("lnkEdit");
                Label _lblLeaveType = (Label)editedItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox _ddlLeaveType = (RadComboBox)editedItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker _txtEarlyIn = (RadTimePicker)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label _lblEditEarlyIn = (Label)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker _txtEarlyOut = (RadTimePicker)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label _lblEditEarlyOut = (Label)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox _txtRemarks = (TextBox)editedItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label _lblRemarks = (Label)editedItem["ATD_REMARKS"].FindControl("lblRemarks");
                RadComboBox _ddLateIn = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label _lblLate = (Label)editedItem["ATD_LATE_IN"].FindControl("lblLate");

                // Restores the read-only labels and edit button and hides every editor, the
                // reverse of EditAtten.
                imageEditBtn.Visible = true;
                _lblLeaveType.Visible = true;
                _lblEditEarlyIn.Visible = true;
                _lblEditEarlyOut.Visible = true;
                _lblRemarks.Visible = true;

                _ddLateIn.Visible = false;
                imageUpdateBtn.Visible = false;
                imageCancelBtn.Visible = false;
                _ddlLeaveType.Visible = false;
                _txtEarlyIn.Visible = false;
                _txtEarlyOut.Visible = false;
                _txtRemarks.Visible = false;
                _lblLate.Visible = true;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                // Saves one edited row. Row keys come from the grid, editor values from the row's
                // controls, and rule times from the shift named by ATS_ID.
                GridDataItem editedItem = (GridDataItem)e.Item;
                RadComboBox ddlLeaveType = (RadComboBox)editedItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker txtEarlyIn = (RadTimePicker)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                RadTimePicker txtEarlyOut = (RadTimePicker)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                TextBox txtRemarks = (TextBox)editedItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                RadComboBox ddlLate = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)editedItem["ATD_LATE_IN"].FindControl("lblLate");

                // Row keys are read from DataKeyValues by item index, so CLP_ID, ATS_ID, EMP_ID,
                // ASS_ID and the three tag columns must all be data keys. These reads sit before
                // the try, and ASS_ID must parse as an int.
                string _CLP_ID = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["CLP_ID"].ToString();
                string _ATS_ID = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["ATS_ID"].ToString();
                string _EMP_ID = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["EMP_ID"].ToString();
                int _attendanceId = int.Parse(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["ASS_ID"].ToString());
                string _DisastertTag = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["ATD_DISASTER_TAG"].ToString();
                string _LateALlowed = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["ATD_LATEIN_ALLOWED"].ToString();
                string _EarlyOutAllowed = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["ATD_EARLYOUT_ALLOWED"].ToString();

                try
                {
                    IBLAttendanceSchedule _empSchBL = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLAttendanceShift _empShiftBL = AttendanceBLFactory.GetAttendanceShift();
                    IBLAttendanceSchedule _emSchBL = AttendanceBLFactory.GetAttendanceSchedule();

                    IEnvelope objEnvelope = new Envelope();
                    IEnvelope objEnvelopeNew = new Envelope();
                    IEnvelope objEnvelopeNewCheck = new Envelope();
                    AttendanceScheduleSchema _aScedule = new AttendanceScheduleSchema();
                    int intOutput = 0;
                    DataSet _dsEmpShift;

                    // A row without an ATS_ID cannot be saved, because the shift supplies every
                    // time the flags are compared against.
                    if (!string.IsNullOrEmpty(_ATS_ID))
                    {
                        objEnvelopeNew.SetMaster(_ATS_ID);
                        _dsEmpShift = (DataSet)_empShiftBL.GetByID(objEnvelopeNew).GetMaster();
                    }
                    else
                    {
                        throw new Exception("There is no Shift assign");
                    }

                    //for early in flag
                    if(_dsEmpShift.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                    {
                        // Shift start is mandatory and ATS_TIME_EARLYIN is optional. With both
                        // present, this provisional early-in flag is 1 when the arrival time lies
                        // at or after early-in and before the start. For example, early-in 08:30,
                        // start 09:00 and arrival 08:45 give 1. An empty arrival converts to
                        // DateTime.MinValue, whose time of day is 00:00.
                        if (_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                            _aScedule.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(txtEarlyIn.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");
                    //for early out flag
                    if (_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                    {
                        // Shift end is mandatory. With ATS_TIME_EARLYOUT set, the three-argument
                        // CalcualteEarlyOut gives 1 when the departure time lies from the shift
                        // end up to the early-out time. For example, end 17:00, early-out 17:30
                        // and departure 17:10 give 1.
                        if (_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                            _aScedule.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(txtEarlyOut.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");
                    //for late in flag
                    if (_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                        _aScedule.LateInTag = CalcualteLateIn(Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(txtEarlyIn.SelectedDate));
                    //for late out flag
                    if (_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                        _aScedule.LateOutTag = CalcualteLateOut(Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(txtEarlyOut.SelectedDate));
                    // The flags set from the shift's early and late columns above are provisional:
                    // from here on, each is replaced whenever the matching time was entered and
                    // the conditions hold. With an arrival given, EarlyInTag becomes 1 for any
                    // arrival before the shift start, for example 08:50 against 09:00.
                    if (txtEarlyIn.SelectedDate.HasValue)
                        _aScedule.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(txtEarlyIn.SelectedDate), Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_START_TIME"]));

                    // A late choice of "0" forces LateInTag to 0. Any other choice recomputes it
                    // as 1 for an arrival after the shift start, unless ATD_DISASTER_TAG is "1" or
                    // "3" or ATD_LATEIN_ALLOWED is "1"; in those cases the value from
                    // ATS_TIME_LATEIN stays.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if (_DisastertTag != "1" && _DisastertTag != "3" && _LateALlowed != "1")
                        { 
                            if (txtEarlyIn.SelectedDate.HasValue)
                            {
                                _aScedule.LateInTag = CalcualteLatein(Convert.ToDateTime(txtEarlyIn.SelectedDate), Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_START_TIME"]));
                            }
                        }
                    }
                    else if (ddlLate.SelectedValue == "0")
                    {
                        _aScedule.LateInTag = 0;
                    }
                    // EarlyOutTag becomes 1 for a departure before the shift end, for example
                    // 16:40 against 17:00. This is skipped when ATD_DISASTER_TAG is "2" or "3" or
                    // ATD_EARLYOUT_ALLOWED is "1".
                    if (_DisastertTag != "2" && _DisastertTag != "3" && _EarlyOutAllowed != "1")
                    { 
                        if (txtEarlyOut.SelectedDate.HasValue)                       
                            _aScedule.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(txtEarlyOut.SelectedDate), Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }
                    // LateOutTag becomes 1 for any departure after the shift end, for example
                    // 17:20 against 17:00, and 0 otherwise.
                    if (txtEarlyOut.SelectedDate.HasValue)
                    {
                        _aScedule.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(txtEarlyOut.SelectedDate), Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }

                    if (!string.IsNullOrEmpty(_EMP_ID))
                        _aScedule.EmployeeID = _EMP_ID;
                    // CLP_ID is required and must parse as an int.
                    if (!string.IsNullOrEmpty(_CLP_ID))
                        _aScedule.PeriodID = Convert.ToInt32(_CLP_ID);
                    else
                        throw new Exception("Period Id is missing");


                    // An empty arrival leaves ActualArrivalTime at its default value and sets
                    // InMissTag to 1; the departure below follows the same rule with OutMissTag.
                    if (txtEarlyIn.SelectedDate.HasValue)
                    {
                        _aScedule.ActualArrivalTime = txtEarlyIn.SelectedDate.Value;
                        _aScedule.InMissTag = 0;
                    }
                    else
                        _aScedule.InMissTag = 1;

                    _aScedule.WorkedHours = 0;

                    if (txtEarlyOut.SelectedDate.HasValue)
                    {
                        _aScedule.ActualDepartureTime = txtEarlyOut.SelectedDate.Value;
                        _aScedule.OutMissTag = 0;
                    }
                    else
                        _aScedule.OutMissTag = 1;

                    _aScedule.WorkedHours = 0;

                    // These checks run after the flags are set but before the save, so a failing
                    // rule stops the update with nothing written. A missing arrival or departure
                    // is allowed only when a leave type other than the "0" placeholder is chosen.
                    if (!txtEarlyIn.SelectedDate.HasValue && ddlLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");

                    if (!txtEarlyOut.SelectedDate.HasValue && ddlLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");

                    // Index 0 is the "Please Select" item added in ItemDataBound, so only a real
                    // leave type is stored; otherwise LeaveTypeID is null.
                    if (ddlLeaveType.SelectedIndex > 0)
                        _aScedule.LeaveTypeID = ddlLeaveType.SelectedValue;
                    else
                        _aScedule.LeaveTypeID = null;                  

                    _aScedule.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_aScedule.ActualArrivalTime, _aScedule.ActualDepartureTime));

                    // Every manual update is written with Status 1.
                    _aScedule.Status = 1;

                    // Worked hours count only when both times are given. For example, 09:00 to
                    // 17:45 gives 8.45, which means hours.minutes, not a decimal fraction.
                    if (txtEarlyIn.SelectedDate.HasValue && txtEarlyOut.SelectedDate.HasValue)
                        _aScedule.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_aScedule.ActualArrivalTime, _aScedule.ActualDepartureTime));
                    else
                        _aScedule.WorkedHours = 0;

                    // Remarks are required for every update.
                    if (!string.IsNullOrEmpty(txtRemarks.Text))
                    {
                        _aScedule.Remarks = txtRemarks.Text;
                    }
                    else throw new Exception("Please Enter Remarks");

                    // When both times are entered, a selected leave type is rejected.
                    if (txtEarlyIn.SelectedDate.HasValue && txtEarlyOut.SelectedDate.HasValue)
                    {
                        if (ddlLeaveType.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }

                    // Compares the full DateTime values; equal times pass and only an earlier
                    // departure is rejected.
                    if (txtEarlyIn.SelectedDate.HasValue && txtEarlyOut.SelectedDate.HasValue)
                    {
                        if (txtEarlyOut.SelectedDate.Value < txtEarlyIn.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");
                    }

                    // Late minutes follow the late choice. A choice of "0" gives 0; otherwise they
                    // are the minutes from shift start to arrival when the arrival's time of day
                    // is later. For example, start 09:00 and arrival 10:05 give 65.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if ((txtEarlyIn.SelectedDate.HasValue) && (txtEarlyIn.SelectedDate.Value.TimeOfDay > (Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)))
                        {
                            _aScedule.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(_dsEmpShift.Tables[0].Rows[0]["ATS_START_TIME"]), _aScedule.ActualArrivalTime));
                        }
                        else _aScedule.LateMinutes = 0;
                    }
                    else if (ddlLate.SelectedValue == "0") _aScedule.LateMinutes = 0;

                    // The editing user is recorded, and ASS_ID identifies the attendance row to
                    // update.
                    _aScedule.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    _aScedule.ID = Convert.ToInt32(_attendanceId);

                    objEnvelope.SetMaster(_aScedule);
                    intOutput = _empSchBL.EditTeamManualAttendance(objEnvelope);

                    // Only a return of 1 counts as success; any other value sets no message.
                    if (intOutput == 1)
                    {
                        // The search is rerun before the success message is set.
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
                    string strMesg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMesg != null)
                        Utilities.SetMessage(lblMessage, strMesg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Skips the initial load, so no query runs until the grid is rebound for another reason
        /// such as paging, sorting or an explicit rebind.
        /// </summary>
        protected void GridManualAttendance_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != GridRebindReason.InitialLoad)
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
        /// For each data row not in grid edit mode, fills the row's leave-type editor, presets its
        /// late editor and hides the edit button on the user's own row. Leave types are fetched per
        /// row by EMP_ID, so a page of n rows makes n business-layer calls.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                string _EMP_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();
                IBLAttendanceSchedule BL = AttendanceBLFactory.GetAttendanceSchedule();
                DataSet dsAtttype = (DataSet)BL.GetLeaveTypeByEmpId(_EMP_ID).GetMaster();
                // If the employee has no leave types, the editor stays empty and no selection is
                // made.
                if (dsAtttype.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem objstatus = new RadComboBoxItem();
                    objstatus.Value = "0";
                    objstatus.Text = "Please Select";
                    GridDataItem editedItem = (GridDataItem)e.Item;
                    RadComboBox ddlLeaveType = (RadComboBox)editedItem["LT_ID"].FindControl("ddlEditLeaveType");
                    if (ddlLeaveType != null)
                    {
                        // The "Please Select" item with value "0" comes first. UpdateAtten relies
                        // on it through its SelectedIndex and "0" value checks.
                        ddlLeaveType.Items.Add(objstatus);
                        foreach (DataRow dr in dsAtttype.Tables[0].Rows)
                        {
                            RadComboBoxItem objstatus2 = new RadComboBoxItem();
                            objstatus2.Value = dr["LT_ID"].ToString();
                            objstatus2.Text = dr["LT_DESCRIPTION"].ToString();
                            ddlLeaveType.Items.Add(objstatus2);
                        }

                        string _LeavetypeId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LT_ID"].ToString();

                        // Selects the first item whose value, up to the first comma, equals the
                        // row's LT_ID; the placeholder is skipped while searching.
                        foreach (RadComboBoxItem c in ddlLeaveType.Items)
                        {
                            if (c.Value == "0")
                            { }
                            else if (c.Value.Split(',')[0].Equals(_LeavetypeId))
                            {
                                c.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //For Late
                string _lateTypeId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ATD_LATE_IN"].ToString();
                // Only the stored late values "1" and "0" preset the late editor; any other value
                // leaves its selection untouched.
                if (_lateTypeId.ToString() == "1" || _lateTypeId.ToString() == "0")
                {
                    RadComboBoxItem objstatus = new RadComboBoxItem();
                    objstatus.Value = "3";
                    objstatus.Text = "Please Select";
                    if (_lateTypeId.ToString() == "1")
                    {
                        GridDataItem editedItem = (GridDataItem)e.Item;
                        RadComboBox ddllate = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddllate.SelectedValue = "1";
                    }
                    else if (_lateTypeId.ToString() == "0")
                    {
                        GridDataItem editedItem = (GridDataItem)e.Item;
                        RadComboBox ddllate = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddllate.SelectedValue = "0";
                    }
                }

                // Users cannot edit their own attendance: the edit button is hidden when the row's
                // EMP_ID equals the logged-in employee.
                string _empid = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton imageEditBtn = (ImageButton)item["Action"].FindControl("lnkEdit");
                if (_empid == CommonMethods.UserContext.EmployeeID)
                    imageEditBtn.Visible = false;
                else
                    imageEditBtn.Visible = true;
            }
        }

        #region PRIVATE METHODS
        /// <summary>
        /// Sets the master page title and content column, shows menu 8 with the S submenu and its
        /// groups, and registers the client multiselect plugin for every element with the
        /// multiselect class. S must be present and an integer.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl lblLeaveSetupLbl = (HtmlGenericControl)Master.FindControl("contenttitle");
            lblLeaveSetupLbl.InnerText = "Employment Information";
            HtmlGenericControl divContentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divContentColumn.Visible = true;
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager cScriptManager = Page.ClientScript;
            cScriptManager.RegisterClientScriptBlock(Page.GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }

        /// <summary>
        /// Builds a BETWEEN clause from the Monday of the current week to today. The dates are
        /// formatted for the default Enterprise Library database by
        /// GlobalVariableClass.SetDateFormat.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string _stringBetween = string.Empty;
            System.DateTime _firstWeekDate = System.DateTime.Now.Date;
            System.DateTime _lastWeekDate = System.DateTime.Now.Date;
            Microsoft.Practices.EnterpriseLibrary.Data.Database db =
                Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            // DayOfWeek numbers Sunday as 0 and Monday as 1, so the loop steps back i-1 days. On
            // Wednesday (3) it steps back 2 days to Monday; on Sunday or Monday it does not move,
            // and the range is today alone.
            int i = Convert.ToInt32((int)System.DateTime.Now.DayOfWeek);

            for (int j = 1; j < i; j++)
            {
                _firstWeekDate = _firstWeekDate.AddDays(-1);
            }

            _stringBetween = " BETWEEN " + GlobalVariableClass.SetDateFormat(_firstWeekDate, db) + " AND " + GlobalVariableClass.SetDateFormat(_lastWeekDate, db);

            return _stringBetween;
        }

        /// <summary>
        /// Maps null or empty input to "00:00:00" and returns anything else unchanged, including
        /// whitespace.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string checkValue = string.Empty;

            if (_value == "")
                checkValue = "00:00:00";
            else if (_value == null)
                checkValue = "00:00:00";
            else
                checkValue = _value;

            return checkValue;
        }

        /// <summary>
        /// Returns the span from _in to _out as hours.minutes packed into a double; for example,
        /// 09:00 to 17:45 gives "8.45" and then 8.45. It returns 0 when either value's ToString
        /// equals the default DateTime text tested below, or when _out is earlier than _in.
        /// TimeSpan.Hours drops whole days, so a 25-hour span gives 1.00.
        /// </summary>
        private double CalculateWorkHours(System.DateTime _in, System.DateTime _out)
        {
            string _hr;
            double _wrkHr = 0;
            int _hours = 0, _mins = 0;

            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _wrkHr;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _wrkHr;
            }
            else
            {
                if (_in <= _out)
                {
                    TimeSpan _ts = _out.Subtract(_in);
                    _hours = _ts.Hours;
                    _mins = _ts.Minutes;
                    // Minutes are padded to two digits, so 8 hours 5 minutes gives 8.05 rather
                    // than 8.5.
                    _hr = _hours + "." + _mins.ToString("00");
                    _wrkHr = Convert.ToDouble(_hr);
                    return _wrkHr;
                }
                else
                    return _wrkHr;
            }
        }

        /// <summary>
        /// Counts the minutes from _shiftTime to _in when _in is later, using the span's hours and
        /// minutes; for example, 09:00 to 10:05 gives 65. It returns 0 for an equal or earlier _in
        /// or for a default value, and whole days and seconds are dropped.
        /// </summary>
        private double CalculateMinutes(System.DateTime _shiftTime, System.DateTime _in)
        {
            string _hr;
            double _wrkHr = 0;
            int _hours = 0, _mins = 0;

            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _wrkHr;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _wrkHr;
            }
            else
            {
                if (_in > _shiftTime)
                {
                    TimeSpan _ts = _in.Subtract(_shiftTime);
                    _hours = _ts.Hours;
                    _mins = _ts.Minutes;
                    _hr = _hours + "." + _mins;
                    _wrkHr = _hours * 60 + _mins;
                    return _wrkHr;
                }
                else
                    return _wrkHr;
            }
        }
        #endregion

        /// <summary>
        /// Returns 1 when _actualin's time of day lies in the half-open window from _shiftearlyIn
        /// up to, but not including, _shiftStartTime. Only times of day are compared; dates are
        /// ignored.
        /// </summary>
        private int CalcualteEarlyIn(System.DateTime _shiftStartTime, System.DateTime _shiftearlyIn, System.DateTime _actualin)
        {
            if ((_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay) && (_actualin.TimeOfDay < _shiftStartTime.TimeOfDay))
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when _actualOut's time of day is at or after _shiftEndTime and at or before
        /// _shiftearlyOut. For example, with end 17:00 and early-out 17:30, 17:30 gives 1 and 16:59
        /// gives 0.
        /// </summary>
        private int CalcualteEarlyOut(System.DateTime _shiftEndTime, System.DateTime _shiftearlyOut, System.DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when the arrival's time of day is at or after the shift's late-in time; for
        /// example, late-in 09:15 and arrival 09:15 give 1.
        /// </summary>
        private int CalcualteLateIn(System.DateTime _shifLateIn, System.DateTime _actualIn)
        { 
        if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay )
            return 1;
        else
            return 0;

        }

        /// <summary>
        /// Returns 1 when the departure's time of day is at or after the shift's late-out time,
        /// comparing times of day only.
        /// </summary>
        private int CalcualteLateOut(System.DateTime _shifLateOut, System.DateTime _actualOut)
        {
            if ( _actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;

        }


        /// <summary>
        /// UpdateAtten passes the arrival first and the shift start second. Returns 1 when the
        /// arrival's time of day is strictly earlier than the start.
        /// </summary>
        private int CalcualteeEarlyIn(System.DateTime _shifTimein, System.DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;

        }

        /// <summary>
        /// UpdateAtten passes the arrival first and the shift start second. Returns 1 only when the
        /// arrival is strictly later, so arriving exactly at the start gives 0.
        /// </summary>
        private int CalcualteLatein(System.DateTime _shifTimein, System.DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;

        }

        /// <summary>
        /// Two-argument overload, separate from the three-argument one above. Returns 1 when the
        /// departure's time of day is strictly before the shift end.
        /// </summary>
        private int CalcualteEarlyOut(System.DateTime _TimeOut, System.DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;

        }

        /// <summary>
        /// UpdateAtten passes the departure first and the shift end second. Returns 1 when the
        /// departure's time of day is strictly later than the end.
        /// </summary>
        private int CalcualteLateLateOut(System.DateTime _shifTimein, System.DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// Asks the setup business layer for the calendar period of the current date and returns
        /// that value.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod BL = SetupBLFactory.GetCalenderPeriod();
            return BL.GetPeriodByCurrentDate();
        }

        /// <summary>
        /// Loads all employees' attendance for the current week, using the BETWEEN clause from
        /// CurrentWeekAttendanceCriteria.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLAttendanceSchedule _scheduleBL = AttendanceBLFactory.GetAttendanceSchedule();
            string _strbetween = CurrentWeekAttendanceCriteria();
            DataSet _dsOut = (DataSet)_scheduleBL.GetAllEmployeesAttendance((_strbetween)).GetMaster();
            if (_dsOut.Tables.Count > 0)
            {
            }
        }

        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy, skipping the weekend. Monday goes back 3
        /// days and Sunday 2 days, both to Friday; any other day goes back 1, so Saturday also
        /// gives Friday.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            System.DateTime _dayBefore = System.DateTime.Now.Date;

            if (System.DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                _dayBefore = _dayBefore.AddDays(-3);
            else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                _dayBefore = _dayBefore.AddDays(-2);
            else
                _dayBefore = _dayBefore.AddDays(-1);

            return _dayBefore.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Builds a Between clause with quoted MM/dd/yyyy dates from the two pickers. When only one
        /// picker is set, its date is used for both ends; when neither is set, the result is an
        /// empty string. An empty picker converts to DateTime.MinValue, which the "01-01-0001"
        /// comparisons detect.
        /// </summary>
        private string DateCriteria()
        {
            string _stringBetween = string.Empty;

            System.DateTime _from;
            _from = new System.DateTime();
            System.DateTime _to;
            _to = new System.DateTime();

            _from = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _to = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            if (_from != Convert.ToDateTime("01-01-0001") && _to != Convert.ToDateTime("01-01-0001"))
                _stringBetween = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            else
            {
                if (_from != Convert.ToDateTime("01-01-0001"))
                    _stringBetween = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                if (_to != Convert.ToDateTime("01-01-0001"))
                    _stringBetween = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }

            return _stringBetween;
        }

        /// <summary>
        /// Builds a team attendance criterion: the current employee as functional or administrative
        /// team owner, depending on the radio, then ATD_SCHEDULE_DATE over the picker range. The
        /// one-picker rules are the same as in DateCriteria. Each part ends with " AND ", which is
        /// trimmed as in SearchAttendance_Click before GetTeamAttendaceByCri is called.
        /// </summary>
        private void TeamSearch()
        {
            System.DateTime _from;
            _from = new System.DateTime();
            System.DateTime _to;
            _to = new System.DateTime();

            _from = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _to = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            //  Filtering Attendance For Team or All Employees
            System.Text.StringBuilder _sb = new System.Text.StringBuilder();

            if (rbFuncTeam.Checked)
                _sb.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                _sb.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if (_from != Convert.ToDateTime("01-01-0001") && _to != Convert.ToDateTime("01-01-0001"))
                _sb.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            else
            {
                if (_from != Convert.ToDateTime("01-01-0001"))
                    _sb.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                if (_to != Convert.ToDateTime("01-01-0001"))
                    _sb.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }

            //  Calling Business Logic For Searching Attendance

            IBLAttendanceSchedule _scheduleBL = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet _dsOut = new DataSet();
            // A length above 5 means at least one part was appended; with no team radio checked
            // and no dates, no query runs.
            if (_sb.Length > 5)
            {
                _sb = _sb.Remove(_sb.Length - 5, 4);
                _dsOut = (DataSet)_scheduleBL.GetTeamAttendaceByCri((_sb.ToString())).GetMaster();
            }


        }

        private void MyAttendanceSeach()
        {
        }

        /// <summary>
        /// Preselects the employee named by the id query value, if one is given.
        /// </summary>
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }

        //This method populate functional team members
        private void PopulateFunctionalTeamMember()
        {
            // The team table comes from GetSelectFunctionalToTeam for the logged-in employee. If
            // GetTeamBoss returns a row, the boss is appended as one extra row and so appears in
            // the list too.
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_BL.GetSelectFunctionalToTeam(objEnvelope).GetMaster();
            DataSet _dsBoss = (DataSet)_BL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow dr;
                // NewRow needs the team table to have every column copied here. The boss table's
                // EMP_FULLNAME goes into EMPFULLNAME, the display column the list binds to.
                dr = _ds.Tables[0].NewRow();
                dr["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                _ds.Tables[0].Rows.Add(dr);
            }

            // DataBind replaces the list items, so any earlier selection is lost.
            lsbEmployee.DataSource = _ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Binds the list to the employee returned for the id query value. Items[0] is then
        /// selected unconditionally, so the list must hold at least one item at that point.
        /// </summary>
        private void SelectEmployee()
        {
            IBLAttendanceSchedule objEmployeeManager = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(Request.QueryString["id"].ToString());
            DataSet _dsEmp = (DataSet)objEmployeeManager.GetEmployee(objEnvelope).GetMaster();

            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = _dsEmp.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
            }
            lsbEmployee.DataBind();
            lsbEmployee.Items[0].Selected = true;
        }

        //This method populate administrative team members
        private void PopulateAdministrativeTeamMember()
        {
            // Same as the functional version, but the team comes from
            // GetSelectAdminstrativeToTeam; the boss row is appended the same way.
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_BL.GetSelectAdminstrativeToTeam(objEnvelope).GetMaster();
            DataSet _dsBoss = (DataSet)_BL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow dr;
                dr = _ds.Tables[0].NewRow();
                dr["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                _ds.Tables[0].Rows.Add(dr);
            }
            lsbEmployee.DataSource = _ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        //This method populate all employee for mass searching
        private void GetAllEmployee()
        {
            // Clears the list first, then binds all employees from GetEmployeeFullNameForWorkFlow.
            // This query names its display column EMP_FULLNAME, unlike the team queries.
            lsbEmployee.Items.Clear();
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            DataSet _dsAllEmp = (DataSet)_BL.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = _dsAllEmp.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Queries attendance for the selected employees between the two picker dates and labels
        /// each row's status. The employee criterion is built and trimmed as in
        /// SearchAttendance_Click. With nothing selected an empty string is passed, and an empty
        /// picker passes DateTime.MinValue.
        /// </summary>
        private void SearchAttendanceBycri()
        {
           
            IBLAttendanceSchedule objEmployeeManager = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope objEnvelope = new Envelope();
            DataSet dsAttFilter = new DataSet();
            ArrayList _forceduri = new ArrayList();
            
            DateTime _from;
            _from = new DateTime();
            DateTime _to;
            _to = new DateTime();
            _from = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _to = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string _empName = string.Empty;

            System.Text.StringBuilder _employee = new System.Text.StringBuilder();
            System.Text.StringBuilder _employeeFirstName = new System.Text.StringBuilder();

                DataSet _dsOut = new DataSet();

            System.Web.UI.WebControls.ListItemCollection _empList = lsbEmployee.Items;
            foreach (System.Web.UI.WebControls.ListItem item in _empList)
            {
                if (item.Selected)
                {
                    _employee.Append("'" + item.Value.Replace("'", "''") + "',");
                }
            }

            if (_employee.ToString().EndsWith(","))
            {
                //strip trailing commas			
                _employee = _employee.Remove(_employee.Length - 1, 1);
                _employeeFirstName.Append("EMP.EMP_ID In(" + _employee.ToString() + ") AND ");
            }

            if (_employeeFirstName.Length > 0)
            {
                _employeeFirstName = _employeeFirstName.Remove(_employeeFirstName.Length - 5, 4);
            }

               _dsOut = (DataSet)objEmployeeManager.SelectAttendancebyCri(_employeeFirstName.ToString(),_from, _to).GetMaster();

            // Adds a Status text column: ATD_STATUS "0" becomes Scheduled, "1" becomes Imported,
            // and any other value leaves it null. The export buttons appear only when rows exist.
            if (_dsOut.Tables[0].Rows.Count > 0)
                {
                    if (_dsOut.Tables[0].Rows.Count > 0)
                    {
                        _dsOut.Tables[0].Columns.Add("Status");
                        foreach (DataRow dr in _dsOut.Tables[0].Rows)
                        {
                            String status = dr["ATD_STATUS"].ToString();
                            switch (status)
                            {
                                case "0":
                                    dr["Status"] = "Scheduled";
                                    break;
                                case "1":
                                    dr["Status"] = "Imported";
                                    break;
                             
                            }
                        }
                    }
                    divExport.Visible = true;
                }
                else
                {
                    // Sets the label text directly, so the status images keep whatever state they
                    // had.
                    lblMessage.Text = "There is no Attendance.";
                }
        }

        /// <summary>
        /// Dispatches on the ownership radios: own, team, or both searches in turn when neither of
        /// those two radios is checked.
        /// </summary>
        private void SearchAttendance()
        {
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
        /// Hides both status images and empties the message through SetMessage.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Refreshes every button link and redraws the menus and groups for the M and S query
        /// values; both must be present integers, or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Returns true when CheckEmpIsGeneralAdminGroup returns any row for the employee.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        { 
                IBLEmployeeGroup _BL = SetupBLFactory.GetEmployeeGroup();
                IEnvelope objEnvelope = new Envelope();
                objEnvelope.SetMaster(EMP_ID);
                DataSet _ds = (DataSet)_BL.CheckEmpIsGeneralAdminGroup(objEnvelope).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                    return true;
                else
                    return false;
        }

        /// <summary>
        /// Returns true when the employee has at least one administrative team member.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        { 
                IBLEmployee _BL = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                objEnvelope.SetMaster(EMP_ID);
                DataSet _ds = (DataSet)_BL.GetSelectAdminstrativeToTeam(objEnvelope).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                    return true;
                else
                    return false;
           
        }

        /// <summary>
        /// Returns true when the employee has at least one functional team member.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
                IBLEmployee _BL = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                objEnvelope.SetMaster(EMP_ID);
                DataSet _ds = (DataSet)_BL.GetSelectFunctionalToTeam(objEnvelope).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                    return true;
                else
                    return false;
         }

        /// <summary>
        /// Only a member of the general admin group gets the all-employees radio made visible and
        /// the list filled with every employee.
        /// </summary>
        private void CheckLoginUserHasTeamToShowAttendance()
        {
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmployee.Visible = true;
                GetAllEmployee();
            }
        }
    }
}
