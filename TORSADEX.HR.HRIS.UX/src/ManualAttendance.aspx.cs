/*
 * Drives a manual attendance screen where a date range and employees are chosen, schedule rows
 * load into a RadGrid, and one row's times, leave type, late flag and remarks are edited inline.
 * Page_Load works only on the first request, setting the date pickers from the query string and
 * filling the employee list by team or admin membership. Search builds an employee IN clause and
 * passes it with both dates to the attendance business layer, and grid rebinds repeat that query.
 * Saving reads the row's data keys and assigned shift, derives tags, minutes and worked hours,
 * validates, writes and re-queries.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ManualAttendance : BaseClass
    {
        /// <summary>
        /// Initial setup. The order matters: the pickers and employee list must be filled before
        /// the search that an id query value triggers, because SearchAttendanceBycri reads both.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On any postback the whole method returns here. Everything below, including the team
            // list and RefreshUrl, runs only on the first GET of the page.
            if (this.Page.IsPostBack)
            {
                return;
            }

            try
            {
                if(!IsPostBack)
                {
                    // Checks that the session user's token may view this screen. The fixed
                    // identifier names the screen, and the raw query string is passed along with
                    // it.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", this.Request.QueryString.ToString());
                    // Refreshes the two link buttons shown before any search has run. RefreshUrl
                    // later refreshes the full set, including the export buttons.
                    UXUtilities.Refresh(new[] { btnSearch, btnBack});
                    OnLoad();

                    // A schdate value sets both pickers to the same day, so the search covers a
                    // single date. Without it, both pickers default to today.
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

                    // Startdate overrides the range set above because it runs afterwards. Enddate
                    // must be present whenever Startdate is, or the ToString call throws and the
                    // catch below shows the error.
                    if (Request.QueryString["Startdate"] != null)
                    {
                        rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Startdate"].ToString());
                        rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Enddate"].ToString());
                    }

                    // An id value means the page was opened for one employee. The back button is
                    // shown, that employee is loaded and selected in the list, and the search runs
                    // at once with null event args.
                    if (Request.QueryString["id"] != null)
                    {
                        divbackbutton.Visible = true;
                        this.SelectEmployee();
                        this.SearchAttendance_Click(sender, null);
                    }
                }

                // Only members of the general admin group get the all-employees option and a full
                // employee list. For everyone else the list stays as set above.
                CheckLoginUserHasTeamToShowAttendance();
                // Clears any inline display style so the team selection panel is shown.
                divTeam.Style["display"] = "";
                PopulateCalenderPeriod();
                // If the functional team option is already checked in the markup, the list is
                // filled with that team through the same handler a user click would use. That
                // handler also clears any message.
                if(rbFuncTeam.Checked)
                rbFuncTeam_CheckedChanged(null, null);
                // Re-applies button URLs and menus. It needs numeric M and S values in the query
                // string.
                this.RefreshUrl();
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may map a raw message to display text. When it returns null,
                // the raw exception message is shown instead.
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
        }
        /// <summary>
        /// Search button handler, also called directly from Page_Load. Without the search action
        /// right it throws, so the catch shows the denial like any other error.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26") == true)
                {
                    // Sets the grid's data source from the current pickers and list selection.
                    // DataBind then renders it, because the grid's own NeedDataSource skips the
                    // initial load.
                    SearchAttendanceBycri();
                    this.GridManualAttendance.DataBind();
                    this.GridManualAttendance.Visible = true;
                    this.RefreshUrl();
                }
                else
                {
                    throw new Exception("You are not authorize to search records");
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
        /// Returns to the index page for the current module and submodule, passing the session
        /// token as sys.
        /// </summary>
        protected void btnBack_Click(object sender, System.EventArgs e)
        {
            try
            {
                string lToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M="+Request.QueryString["M"] +"&S=" + Request.QueryString["S"] +"&sys=" + lToken);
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
        /// Word export. With no export right the click does nothing and shows no message.
        /// </summary>
        protected void btnWordExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454") == true)
                {
                    // Hides the row Action column and the pager before exporting, so the file
                    // holds only data rows. OpenInNewWindow sends the file as an attachment rather
                    // than replacing the page.
                    GridManualAttendance.MasterTableView.GetColumn("Action").Visible = false;
                    GridManualAttendance.ExportSettings.OpenInNewWindow = true;
                    GridManualAttendance.PagerStyle.Visible = false;                   
                    this.GridManualAttendance.MasterTableView.ExportToWord();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// PDF export follows the same flow as the Word export, with an explicit page size and
        /// margins.
        /// </summary>
        protected void btnPdfExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62") == true)
                {
                    // A very large page of 650 by 600 mm keeps all grid columns on one PDF page
                    // width. The left margin is 15 mm and the right margin is zero.
                    this.GridManualAttendance.ExportSettings.Pdf.PageWidth = new Unit(650, UnitType.Mm);
                    this.GridManualAttendance.ExportSettings.Pdf.PageHeight = new Unit(600, UnitType.Mm);
                    this.GridManualAttendance.ExportSettings.Pdf.PageLeftMargin = new Unit(15, UnitType.Mm);
                    this.GridManualAttendance.ExportSettings.Pdf.PageRightMargin = new Unit(0);
                    GridManualAttendance.MasterTableView.GetColumn("Action").Visible = false;
                    GridManualAttendance.PagerStyle.Visible = false;
                    GridManualAttendance.ExportSettings.OpenInNewWindow = true;
                   
                    this.GridManualAttendance.MasterTableView.ExportToPdf();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Excel export. It hides the same column and pager as the other exports and is gated by
        /// its own action right.
        /// </summary>
        protected void btnExcelExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF") == true)
                {
                    GridManualAttendance.MasterTableView.GetColumn("Action").Visible = false;
                    GridManualAttendance.ExportSettings.OpenInNewWindow = true;
                    GridManualAttendance.PagerStyle.Visible = false;                   
                    this.GridManualAttendance.MasterTableView.ExportToExcel();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// CSV export. It uses the same pattern as the other exports, under a separate action
        /// right.
        /// </summary>
        protected void btnCsvExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102") == true)
                {
                    GridManualAttendance.MasterTableView.GetColumn("Action").Visible = false;
                    GridManualAttendance.ExportSettings.OpenInNewWindow = true;
                    GridManualAttendance.PagerStyle.Visible = false;
                    this.GridManualAttendance.MasterTableView.ExportToCSV();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Refills the employee list with the login user's functional team when that option becomes
        /// checked, then hides both status icons and blanks the message. Page_Load calls it with
        /// null arguments.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                    PopulateFunctionalTeamMember();
                ClearForm();
            }
            catch (Exception ex)
            {
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                 imgerror.Visible = true;
                 imgsuccess.Visible = false;
            }
        }



        /// <summary>
        /// Refills the employee list with the login user's administrative team, plus the team boss,
        /// when that option is checked. It clears the message either way.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rbAdminTeam.Checked)
                    PopulateAdministrativeTeamMember();
                ClearForm();
            }
            catch (Exception ex)
            {
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads every employee into the list when the all-employees option is checked. That option
        /// is only visible to admin group members.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rbAllEmployee.Checked)
                    GetAllEmployee();
                ClearForm();
            }
            catch (Exception ex)
            {
                string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strErrorMessage != null)
                    Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles the row commands. EditAtten and CancelAtten only swap which controls are visible
        /// in the row; UpdateAtten validates the edited values and saves them. Control ids must
        /// match the grid templates, or the FindControl casts give null and the visibility calls
        /// throw.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Switches a row into edit mode on the client side only. Labels and the Edit button
            // are hidden, and the leave type, time pickers, remarks box, late combo and
            // Update/Cancel buttons are shown. No data is reloaded.
            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem dataItem = e.Item as GridDataItem;
                ImageButton buttonUpdate = dataItem["Action"].FindControl("lnkUpdate") as ImageButton;
                ImageButton buttonCancel = dataItem["Action"].FindControl("lnkCancel") as ImageButton;
                ImageButton buttonEdit = dataItem["Action"].FindControl("lnkEdit") as ImageButton;
                System.Web.UI.WebControls.Label lbltype = dataItem["LT_ID"].FindControl("lblLeaveType") as Label;
                RadComboBox lbltype1 = dataItem["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox;
                RadTimePicker timein = dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn") as RadTimePicker;
                System.Web.UI.WebControls.Label lbltimein = dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn") as Label;
                RadTimePicker timeout = dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut") as RadTimePicker;
                System.Web.UI.WebControls.Label lbltimeout = dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut") as Label;
                TextBox remarksedit = dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit") as TextBox;
                System.Web.UI.WebControls.Label remarks = dataItem["ATD_REMARKS"].FindControl("lblRemarks") as System.Web.UI.WebControls.Label;

                RadComboBox lateatten = dataItem["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox;
                System.Web.UI.WebControls.Label latetag = dataItem["ATD_LATE_IN"].FindControl("lblLate") as System.Web.UI.WebControls.Label;

                buttonEdit.Visible = false;
                lbltype.Visible = false;
                lbltimein.Visible = false;
                lbltimeout.Visible = false;
                remarks.Visible = false;
                latetag.Visible = false;
                buttonUpdate.Visible = true;
                buttonCancel.Visible = true;
                lbltype1.Visible = true;
                timein.Visible = true;
                timeout.Visible = true;
                remarksedit.Visible = true;
                lateatten.Visible = true;
             
                // Runs the client-side $.hideprogress() call so the progress indicator started by
                // the click is closed. Every branch registers it under the same key.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // The exact reverse of EditAtten. The editors are hidden and the labels shown again,
            // and no values are reset or saved.
            if (e.CommandName.Equals("CancelAtten"))
            {

                GridDataItem dataItem = e.Item as GridDataItem;
                ImageButton buttonUpdate = dataItem["Action"].FindControl("lnkUpdate") as ImageButton;
                ImageButton buttonCancel = dataItem["Action"].FindControl("lnkCancel") as ImageButton;
                ImageButton buttonEdit = dataItem["Action"].FindControl("lnkEdit") as ImageButton;
                System.Web.UI.WebControls.Label lbltype = dataItem["LT_ID"].FindControl("lblLeaveType") as Label;
                RadComboBox lbltype1 = dataItem["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox;

                RadTimePicker timein = dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn") as RadTimePicker;
                System.Web.UI.WebControls.Label lbltimein = dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn") as Label;
                RadTimePicker timeout = dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut") as RadTimePicker;
                System.Web.UI.WebControls.Label lbltimeout = dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut") as Label;
                TextBox remarksedit = dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit") as TextBox;
                System.Web.UI.WebControls.Label remarks = dataItem["ATD_REMARKS"].FindControl("lblRemarks") as System.Web.UI.WebControls.Label;

                RadComboBox lateattenedit = dataItem["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox;
                System.Web.UI.WebControls.Label latetag = dataItem["ATD_LATE_IN"].FindControl("lblLate") as System.Web.UI.WebControls.Label;

                buttonEdit.Visible = true;
                lbltype.Visible = true;
                lbltimein.Visible = true;
                lbltimeout.Visible = true;
                remarks.Visible = true;
                lateattenedit.Visible = false;
                buttonUpdate.Visible = false;
                buttonCancel.Visible = false;
                lbltype1.Visible = false;
                timein.Visible = false;
                timeout.Visible = false;
                remarksedit.Visible = false;
                latetag.Visible = true;
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }

            else if (e.CommandName.Equals("UpdateAtten"))
            {
                // Save path. Only the edit controls are looked up here; their current posted
                // values become the new attendance record.
                GridDataItem dataItem = e.Item as GridDataItem;

                RadComboBox lbltype1 = dataItem["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox;
                RadTimePicker timein = dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn") as RadTimePicker;
                RadTimePicker timeout = dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut") as RadTimePicker;
                TextBox remarksedit = dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit") as TextBox;

                RadComboBox lateatten = dataItem["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox;
                System.Web.UI.WebControls.Label latetag = dataItem["ATD_LATE_IN"].FindControl("lblLate") as System.Web.UI.WebControls.Label;

                // Row keys come from the grid's DataKeyValues for this item index, so the grid
                // must declare each of these names as a data key. ass_id must parse as an integer,
                // because it becomes the record ID.
                string CLP_ID = ((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["CLP_ID"].ToString();
                string ATS_ID = ((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["ATS_ID"].ToString();
                string EMP_ID = ((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["EMP_ID"].ToString();
                int ass_id = int.Parse(((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["ASS_ID"].ToString());
                // The disaster tag and the shift's late-in and early-out allowance flags decide
                // below whether late-in and early-out tags are recomputed or left as the shift
                // windows set them.
                string disaster = ((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["ATD_DISASTER_TAG"].ToString();
                string shiftLateInTag = ((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["ATD_LATEIN_ALLOWED"].ToString();
                string shiftEarlyOutTag = ((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["ATD_EARLYOUT_ALLOWED"].ToString();
                try
                {
                    // attBL performs the save and _AttendanceShift loads the assigned shift.
                    IBLAttendanceSchedule attBL = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLAttendanceShift _AttendanceShift = AttendanceBLFactory.GetAttendanceShift();
                    IBLAttendanceSchedule _itemBL = AttendanceBLFactory.GetAttendanceSchedule();


                    IEnvelope _input = new Envelope();
                    IEnvelope _shiftInput = new Envelope();
                    IEnvelope _output = new Envelope();

                    AttendanceScheduleSchema _scheduleCol = new AttendanceScheduleSchema();

                    int _count = 0;
                    DataSet dataSet;
                    // A row without an assigned shift cannot be saved. The else branch throws the
                    // shift message.
                    if(!string.IsNullOrEmpty(ATS_ID))
                    {
                        _shiftInput.SetMaster(ATS_ID);
                        // Loads the assigned shift. Only the first row of the first table is read,
                        // so GetByID must return at least one row.
                        dataSet = _AttendanceShift.GetByID(_shiftInput).GetMaster() as DataSet;
                        // A shift start time is required. The early-in window tag is set only when
                        // the shift also has an early-in time; for example, start 09:00, early-in
                        // 08:30 and arrival 08:45 give 1.
                        if (dataSet.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                        {
                            if (dataSet.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                                _scheduleCol.EarlyInTag = CalcualteEarlyIn(System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_START_TIME"]), System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), System.Convert.ToDateTime(timein.SelectedDate));
                        }
                        else
                            throw new Exception("Arrival time is missing in assigned shift");
                        // A shift end time is required. The early-out window uses
                        // ATS_TIME_EARLYOUT as the window's upper bound.
                        if (dataSet.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                        {
                            // Gives 1 when departure falls between the shift end and
                            // ATS_TIME_EARLYOUT, both inclusive. A missing time-out converts to
                            // DateTime.MinValue, whose time of day is 00:00.
                            _scheduleCol.EarlyOutTag = CalcualteEarlyOut(System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_TIME_END"]), System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), System.Convert.ToDateTime(timeout.SelectedDate));
                        }
                        else
                            throw new Exception("Departure time is missing in assigned shift");
                        // The late-in and late-out window tags are set only when the shift defines
                        // those times. Later steps may overwrite them.
                        if (dataSet.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                        {
                            _scheduleCol.LateInTag = CalcualteLateIn(System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), System.Convert.ToDateTime(timein.SelectedDate));
                        }
                        if (dataSet.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                        {
                            _scheduleCol.LateOutTag = CalcualteLateOut(System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), System.Convert.ToDateTime(timeout.SelectedDate));
                        }
                        // Overwrites the window-based early-in tag with a plain comparison. For
                        // example, arrival 08:50 against start 09:00 gives 1, and 09:00 or later
                        // gives 0.
                        if (timein.SelectedDate.HasValue)
                        {
                            _scheduleCol.EarlyInTag = CalcualteeEarlyIn(System.Convert.ToDateTime(timein.SelectedDate), System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_START_TIME"]));
                        }


                        // A late combo value of "0" forces the late tag to 0. Any other value
                        // recomputes it, unless a disaster tag of 1 or 3 or the shift's late-in
                        // allowance applies; in that case the window tag from above is kept.
                        if (lateatten.SelectedValue != "0")
                        {
                            if (disaster != "1" && disaster != "3" && shiftLateInTag != "1")
                            {
                                if (timein.SelectedDate.HasValue)
                                {
                                    _scheduleCol.LateInTag = CalcualteLatein(System.Convert.ToDateTime(timein.SelectedDate), System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_START_TIME"]));
                                }
                            }
                        }
                        else if (lateatten.SelectedValue == "0")
                        {
                            // Clearing the late flag by hand always wins over the times entered.
                            _scheduleCol.LateInTag = 0;
                        }
                        // Disaster tags 2 and 3, or a shift early-out allowance of 1, keep the
                        // window-based early-out tag. Otherwise leaving before the shift end gives
                        // 1, for example 16:30 against 17:00.
                        if (disaster != "2" && disaster != "3" && shiftEarlyOutTag != "1")
                        {
                            if (timeout.SelectedDate.HasValue)
                            {
                                _scheduleCol.EarlyOutTag = CalcualteEarlyOut(System.Convert.ToDateTime(timeout.SelectedDate), System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_TIME_END"]));
                            }
                        }
                        // Late-out becomes 1 only when departure is after the shift end by time of
                        // day, for example 17:10 against 17:00. This replaces any window-based
                        // value.
                        if (timeout.SelectedDate.HasValue)
                        {
                            _scheduleCol.LateOutTag = CalcualteLateLateOut(System.Convert.ToDateTime(timeout.SelectedDate), System.Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_TIME_END"]));
                        }

                        if (!string.IsNullOrEmpty(EMP_ID))
                            _scheduleCol.EmployeeID = EMP_ID; 

                    }
                    else
                    {
                        throw new Exception("There is no Shift assign");
                    }

                    // CLP_ID must be an integer string. An empty value aborts the save with a
                    // message.
                    if (!string.IsNullOrEmpty(CLP_ID))
                        _scheduleCol.PeriodID = Convert.ToInt32(CLP_ID);
                    else
                        throw new Exception("Period Id is missing");
                    // A missing time-in sets the in-miss tag instead of an arrival time. The next
                    // block does the same for time-out.
                    if (timein.SelectedDate.HasValue)
                    {
                        _scheduleCol.ActualArrivalTime = timein.SelectedDate.Value;
                        _scheduleCol.InMissTag = 0;
                    }
                    else
                        _scheduleCol.InMissTag = 1;
                    _scheduleCol.WorkedHours = 0;
                    if (timeout.SelectedDate.HasValue)
                    {
                        _scheduleCol.ActualDepartureTime = timeout.SelectedDate.Value;
                        _scheduleCol.OutMissTag = 0;
                    }
                    else
                        _scheduleCol.OutMissTag = 1;
                    _scheduleCol.WorkedHours = 0;

                    // A row missing either time must carry a leave type. The placeholder value "0"
                    // counts as none.
                    if (!timein.SelectedDate.HasValue && lbltype1.SelectedValue == "0")                    
                        throw new Exception("Please Select Leave Type");

                    if (!timeout.SelectedDate.HasValue && lbltype1.SelectedValue == "0")                    
                        throw new Exception("Please Select Leave Type");


                    // Index 0 is the "Please Select" item added in ItemDataBound, so only real
                    // choices are stored. Otherwise the leave type is set to null.
                    if(lbltype1.SelectedIndex > 0)
                        _scheduleCol.LeaveTypeID= lbltype1.SelectedValue;
                    else
                        _scheduleCol.LeaveTypeID= null;

                    // First worked-hours value. It is replaced below once both times are known to
                    // be present.
                    _scheduleCol.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_scheduleCol.ActualArrivalTime, _scheduleCol.ActualDepartureTime));


                    _scheduleCol.Status = 1;

                    // Worked hours are computed only when both times are present; a missing time
                    // yields 0. For example, 09:00 to 17:45 gives 8.45.
                    if (timein.SelectedDate.HasValue && timeout.SelectedDate.HasValue)

                        _scheduleCol.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_scheduleCol.ActualArrivalTime, _scheduleCol.ActualDepartureTime));
                    else
                        _scheduleCol.WorkedHours = 0;


                    // Remarks are mandatory for every manual change.
                    if (!string.IsNullOrEmpty(remarksedit.Text))
                        _scheduleCol.Remarks = remarksedit.Text;
                    else
                        throw new Exception("Please Enter Remarks");

                    // When both times are entered the record is a worked day, so any selected
                    // leave type must be removed first.
                    if (timein.SelectedDate.HasValue && timeout.SelectedDate.HasValue)
                    {
                        if (lbltype1.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }

                    if (timein.SelectedDate.HasValue && timeout.SelectedDate.HasValue)
                    {
                               
                        // Compares full DateTime values, date included. A time-out earlier than
                        // the time-in is rejected.
                        if (timeout.SelectedDate.Value < timein.SelectedDate.Value)
                        throw new Exception("Time Out should be greater than Time In");
                    }


                    // Late minutes count arrival past the shift start by time of day. For example,
                    // start 09:00 and arrival 09:37 give 37. A late combo value of "0" or an
                    // on-time arrival gives 0.
                    if (lateatten.SelectedValue != "0")
                    {
                        if (timein.SelectedDate.HasValue && timein.SelectedDate.Value.TimeOfDay > Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                        {
                            _scheduleCol.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(dataSet.Tables[0].Rows[0]["ATS_START_TIME"]), _scheduleCol.ActualArrivalTime));
                        }
                        else
                            _scheduleCol.LateMinutes = 0;
                    }
                    else  if (lateatten.SelectedValue == "0")
                        _scheduleCol.LateMinutes = 0;



                    // Records who made the change, and targets the record by ass_id from the row
                    // keys.
                    _scheduleCol.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    _scheduleCol.ID = System.Convert.ToInt32(ass_id);

                    _input.SetMaster(_scheduleCol);
                    // The business layer returns a count. The code treats exactly 1 as success.
                    _count = attBL.EditTeamManualAttendance(_input);
                    
             
                    // On success the grid is re-queried and rebound so the saved values show. Any
                    // other count leaves the page unchanged with no message.
                    if (_count == 1)
                    {
                        SearchAttendanceBycri();
                        this.GridManualAttendance.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);                    
                    }
                    
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strErrorMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strErrorMessage != null)
                        Utilities.SetMessage(lblMessage, strErrorMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);                    
                }
            }
        }       
        /// <summary>
        /// Grid rebinds for paging, sorting and similar actions run here. The initial load is
        /// skipped so the grid stays empty until Search is clicked.
        /// </summary>
        protected void GridManualAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                       SearchAttendanceBycri();
                       GridManualAttendance.Visible = true;
                       // Stores the current page size for this user under the screen name held in
                       // HScreenName, so the page size change is kept.
                       UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, GridManualAttendance.PageSize);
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
        /// Prepares each data row's edit controls while the row is in view mode. It fills the leave
        /// type combo, presets the late combo from ATD_LATE_IN and hides Edit on the user's own
        /// row.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
           {
                // Each row triggers its own leave type lookup for that row's employee.
                string EMP_ID = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["EMP_ID"].ToString();
                IBLAttendanceSchedule _attendanceBL = AttendanceBLFactory.GetAttendanceSchedule();


                DataSet _dsLeaveTypes = _attendanceBL.GetLeaveTypeByEmpId(EMP_ID).GetMaster() as DataSet;

                if (_dsLeaveTypes.Tables[0].Rows.Count > 0)
                {
                   
                        // The "Please Select" item with value "0" is added first, so it sits at
                        // index 0. UpdateAtten relies on that for SelectedIndex > 0 and the value
                        // "0" check.
                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";
                        GridDataItem dataItem = e.Item as GridDataItem;
                        RadComboBox temp = dataItem["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox;
                        if (temp != null)
                        {
                            temp.Items.Add(item);                          
                            foreach (DataRow _row in _dsLeaveTypes.Tables[0].Rows)
                            {
                                RadComboBoxItem _item = new RadComboBoxItem();
                                _item.Value = _row["LT_ID"].ToString();
                                _item.Text = _row["LT_DESCRIPTION"].ToString();
                                temp.Items.Add(_item);
                            }
                            // Preselects the row's current leave type. Item values may hold
                            // comma-separated parts, and only the part before the first comma is
                            // compared with LT_ID.
                            string _LT_ID = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["LT_ID"].ToString();
                            foreach (RadComboBoxItem item1 in temp.Items)
                            {
                                if (item1.Value == "0")
                                {
                                    continue;
                                }
                                string[] lstvalue1 = item1.Value.Split(',');
                                string lsValue = lstvalue1[0];
                                if (lsValue.Equals(_LT_ID))
                                {
                                    item1.Selected = true;
                                    break; 
                                }
                            }
                        }                  
                }
        
                // Only the values "1" and "0" preset the late combo. Any other ATD_LATE_IN value
                // leaves the combo's default selection.
                string latein = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["ATD_LATE_IN"].ToString();


                if (latein.ToString() == "1" || latein.ToString() == "0")
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "3";
                    item.Text = "Please Select";

                    if (latein.ToString() == "1")
                    {
                        GridDataItem dataItem = e.Item as GridDataItem;
                        RadComboBox temp = dataItem["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox;
                        temp.SelectedValue = "1";
                    }
                    else if (latein.ToString() == "0")
                    {
                        GridDataItem dataItem = e.Item as GridDataItem;
                        RadComboBox temp = dataItem["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox;
                        temp.SelectedValue = "0";
                    }

                }

                // Users cannot edit their own attendance row. Edit is hidden when the row's EMP_ID
                // matches the login user's employee id.
                string rowEmployeeId = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["EMP_ID"].ToString();
                GridDataItem dataItem1 = e.Item as GridDataItem;
                ImageButton buttonEdit = dataItem1["Action"].FindControl("lnkEdit") as ImageButton;
                if (rowEmployeeId == CommonMethods.UserContext.EmployeeID)
                    buttonEdit.Visible = false;
                else
                    buttonEdit.Visible = true;
              
            }
        }
        #region "Private Methods"
        /// <summary>
        /// One-time page chrome. It sets the title, shows the content column, the menus for module
        /// 8 and submodule S, and the groups, and turns the employee list into a multiselect widget
        /// through its class.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl imgFirst = (HtmlGenericControl)Master.FindControl("contenttitle");
            imgFirst.InnerText = "Manual Attendance";

            HtmlGenericControl btnSearch = (HtmlGenericControl)Master.FindControl("contentcolumn");
            btnSearch.Visible = true;
            //Show Menu and Group            
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);

            // The script selects by the multiselect class, so the class must be set on the list
            // box before the script runs on the client. The divider splits the widget in half.
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager _obj = this.Page.ClientScript;
            _obj.RegisterClientScriptBlock(GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }
        /// <summary>
        /// Builds a BETWEEN clause from this week's Monday to today, with dates formatted for the
        /// configured database.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string _criteria = string.Empty;

            DateTime _firstDate = DateTime.Now.Date;
            DateTime _lastDate = DateTime.Now.Date;

            Database dataBase = DatabaseFactory.CreateDatabase();
            int _currentDay = Convert.ToInt32(DateTime.Now.DayOfWeek);

            // DayOfWeek counts Sunday as 0 up to Saturday as 6. On Thursday (4) the loop steps
            // back 3 days to Monday. On Monday or Sunday it does not run, so the range is today
            // only.
            for (int i = 1; i < _currentDay; i++)
            {
                _firstDate = _firstDate.AddDays(-1);
            }

            _criteria = " BETWEEN " + GlobalVariableClass.SetDateFormat(_firstDate, dataBase) + " AND " + GlobalVariableClass.SetDateFormat(_lastDate, dataBase);
            return _criteria;
        }
        /// <summary>
        /// Turns null or empty into "00:00:00" and returns any other value unchanged.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _resultant = string.Empty;
            if (_value == "")
                _resultant = "00:00:00";
            else if (_value == null)
                _resultant = "00:00:00";
            else
                _resultant = _value;
            return _resultant;
        }
        /// <summary>
        /// Returns hours and minutes packed into one number, not decimal hours. For example, 09:00
        /// to 17:45 gives "8.45", which is 8.45. If out is before in, it returns 0.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string _time = string.Empty;
            double _hours = 0;
            int _outhours = 0;
            int _outmunite = 0;

            // A value whose text matches the default DateTime counts as not entered, and the
            // method returns 0.
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }
            if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }

            if (_in <= _out)
            {

                TimeSpan Difference = _out.Subtract(_in);
                _outhours = Difference.Hours;
                _outmunite = Difference.Minutes;
                // TimeSpan.Hours excludes whole days, so a 25h30m span gives 1.30. Minutes are
                // padded to two digits, so 5 minutes gives x.05.
                _time = _outhours + "." + _outmunite.ToString("00");
                _hours = Convert.ToDouble(_time);
                return _hours;

            }
            else
                return _hours;
        }
        /// <summary>
        /// Returns the minutes by which _in is later than _shiftTime, comparing time of day only.
        /// The dates are ignored.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string _time = string.Empty;
            double _hours = 0;
            int _outhours = 0;
            int _outmunite = 0;

            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }

            if (_in.TimeOfDay > _shiftTime.TimeOfDay)
            {

                TimeSpan Difference = _in.TimeOfDay.Subtract(_shiftTime.TimeOfDay);
                _outhours = Difference.Hours;
                _outmunite = Difference.Minutes;
                // For example, shift 09:00 and arrival 10:05 give a difference of 1h05m, which is
                // 1*60+5 = 65 minutes.
                _hours = (_outhours * 60) + _outmunite;
                return _hours;

            }
            else
                return _hours;
        }
        /// <summary>
        /// Returns 1 when arrival falls in the early-in window: at or after the early-in time and
        /// before the shift start. For example, window 08:30 and start 09:00 with arrival 08:45
        /// give 1, and 09:00 gives 0.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime,DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay<_shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }
         
        /// <summary>
        /// Returns 1 when departure falls between the shift end and the early-out time, both
        /// inclusive. For example, end 17:00 and early-out 17:30 with departure 17:15 give 1.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime,DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when arrival is at or after the shift late-in time, by time of day.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay>=_shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when departure is at or after the shift late-out time, by time of day.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if ( _actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when the first time of day is earlier than the second. It is called with
        /// (arrival, shift start).
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when the first time of day is later than the second. It is called with
        /// (arrival, shift start), so 09:01 against 09:00 gives 1.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Two-argument overload: returns 1 when the time-out is earlier than the shift end by time
        /// of day.
        /// </summary>
        private int CalcualteEarlyOut( DateTime _TimeOut, DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when the first time of day is later than the second. It is called with
        /// (departure, shift end).
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns the period id the setup layer reports for today's date.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod pBL = SetupBLFactory.GetCalenderPeriod();
            return pBL.GetPeriodByCurrentDate();
        }
        /// <summary>
        /// Binds every employee's attendance for the current week straight to the grid. The grid is
        /// shown only if the result has a table.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLAttendanceSchedule attBL = AttendanceBLFactory.GetAttendanceSchedule();

            string _pdCriteria = this.CurrentWeekAttendanceCriteria();

            DataSet _dsAllEmp = attBL.GetAllEmployeesAttendance(_pdCriteria).GetMaster() as DataSet;
            if (_dsAllEmp.Tables.Count > 0)
            {
                GridManualAttendance.DataSource = _dsAllEmp.Tables[0];
                GridManualAttendance.Visible = true;
            }
        }
        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy. Monday goes back 3 days to Friday and
        /// Sunday back 2 to Friday; every other day, including Saturday, goes back 1.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {

            DateTime _firstDate = DateTime.Now.Date;
            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                _firstDate = _firstDate.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                _firstDate = _firstDate.AddDays(-2);
            else
                _firstDate = _firstDate.AddDays(-1);

            return _firstDate.ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// Builds a quoted BETWEEN clause from the pickers. An empty picker converts to
        /// DateTime.MinValue, which equals the "01-01-0001" value compared here.
        /// </summary>
        private string DateCriteria()
        {
            string _resultant = string.Empty;
            DateTime _firstDate;
            _firstDate = new DateTime();
            DateTime _lastDate;
            _lastDate = new DateTime();
            _firstDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _lastDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);



            // With both dates set the range is from to to. With only one set it becomes a
            // single-day range on that date. With neither set the result is an empty string.
            if (_firstDate != Convert.ToDateTime("01-01-0001") && _lastDate != Convert.ToDateTime("01-01-0001"))
            {
                _resultant = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            else
            {
                if (_firstDate != Convert.ToDateTime("01-01-0001"))
                { 
                    _resultant = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                if (_lastDate != Convert.ToDateTime("01-01-0001"))
                { 
                    _resultant = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                 }
            }
            return _resultant;
        }
        /// <summary>
        /// Builds a team filter from the radio choice and the date pickers, then binds the grid
        /// directly. Every clause ends in " AND " so the last one can be trimmed.
        /// </summary>
        private void TeamSearch()
        {
            DateTime _firstDate;
            _firstDate = new DateTime();
            DateTime _lastDate;
            _lastDate = new DateTime();
            _firstDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _lastDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);


            StringBuilder _criteria = new StringBuilder();

            // The functional or administrative team filter matches the login user's employee id
            // against the placement's team head column.
            if (rbFuncTeam.Checked)
                _criteria.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                _criteria.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            // The same date rules as DateCriteria apply, but as ATD_SCHEDULE_DATE clauses.
            if (_firstDate != Convert.ToDateTime("01-01-0001") && _lastDate != Convert.ToDateTime("01-01-0001"))
                _criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            else
            {
                if (_firstDate != Convert.ToDateTime("01-01-0001"))
                    _criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");

                if (_lastDate != Convert.ToDateTime("01-01-0001"))
                    _criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }

            IBLAttendanceSchedule attBL = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet _ds = new DataSet();

            // Remove(Length-5, 4) drops the word "AND" and its leading space from the final " AND
            // ", leaving one trailing space. For example, "X AND " becomes "X ". The query runs
            // only when some clause was added.
            if (_criteria.Length > 5)
            {
                _criteria = _criteria.Remove(_criteria.Length - 5, 4);
                _ds = attBL.GetTeamAttendaceByCri(_criteria.ToString()).GetMaster() as DataSet;
            }

            GridManualAttendance.DataSource = _ds.Tables[0];
            GridManualAttendance.DataBind();
            GridManualAttendance.Visible = true;
        }
        private void MyAttendanceSeach()
        {
        }
        /// <summary>
        /// Loads and selects the query-string employee when an id value is present.
        /// </summary>
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }

        /// <summary>
        /// Fills the employee list with the login user's functional team. The team boss row is
        /// appended so the head appears in the list too.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(CommonMethods.UserContext.EmployeeID);

            DataSet _dsEmps = employeeBL.GetSelectFunctionalToTeam(_envelope).GetMaster() as DataSet;
            // Only the first boss row is used. Its EMP_FULLNAME is copied into the EMPFULLNAME
            // column, which the team table uses as the list text field.
            DataSet _dsBoss = employeeBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster() as DataSet;
            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                // The new row follows the team table's schema, so that table must have every
                // column set here or the assignment throws.
                DataRow row = _dsEmps.Tables[0].NewRow();
                row["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                row["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                row["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                row["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                row["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                row["EMPFULLNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                _dsEmps.Tables[0].Rows.Add(row);
            }

            lsbEmployee.DataSource = _dsEmps.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }
        /// <summary>
        /// Fills the list from the employee named by the id query value and selects the first
        /// entry. At least one item must result, or the Items[0] access throws.
        /// </summary>
        private void SelectEmployee()
        {
            IBLAttendanceSchedule attBL = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope _input = new Envelope();
            _input.SetMaster(Request.QueryString["id"].ToString());
            DataSet _ds = attBL.GetEmployee(_input).GetMaster() as DataSet;
            if (_ds.Tables[0].Rows.Count > 0)
            {

                lsbEmployee.DataSource = _ds.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
            }
            lsbEmployee.DataBind();
            // Selecting the entry makes SearchAttendanceBycri include this employee in its IN
            // clause.
            lsbEmployee.Items[0].Selected = true;
        }

        /// <summary>
        /// Same as the functional team fill, but uses the administrative team query before
        /// appending the boss row.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(CommonMethods.UserContext.EmployeeID);

            DataSet _dsEmps = employeeBL.GetSelectAdminstrativeToTeam(_envelope).GetMaster() as DataSet;

            DataSet _dsBoss = employeeBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster() as DataSet;
            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow row = _dsEmps.Tables[0].NewRow();
                row["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                row["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                row["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                row["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                row["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                row["EMPFULLNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                _dsEmps.Tables[0].Rows.Add(row);
            }

            lsbEmployee.DataSource = _dsEmps.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Clears and refills the list with every employee. The text field here is EMP_FULLNAME,
        /// not the EMPFULLNAME used by the team lists.
        /// </summary>
        private void GetAllEmployee()
        {
            lsbEmployee.Items.Clear();
            IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
            DataSet _dsEmps = employeeBL.GetEmployeeFullNameForWorkFlow().GetMaster() as DataSet;
            lsbEmployee.DataSource = _dsEmps.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }
        /// <summary>
        /// Main search. It builds an IN clause from the selected employees, queries with the picker
        /// dates, adds a readable Status column and sets the grid's data source. Callers or the
        /// grid's own rebind do the binding.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            IBLAttendanceSchedule _AttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope _input = new Envelope();
            DataSet _ds = new DataSet();
            ArrayList dtlist = new ArrayList();

            DateTime _firstDate;
            _firstDate = new DateTime();
            DateTime _lastDate;
            _lastDate = new DateTime();
            // An empty picker converts to DateTime.MinValue, and that value is passed to the query
            // as is.
            _firstDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _lastDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string empId = string.Empty;
            StringBuilder sbDataitems1 = new StringBuilder();
            StringBuilder stbCr = new StringBuilder();

            ListItemCollection items = lsbEmployee.Items;
            foreach (ListItem item in items)
            {
                if (item.Selected)
                {
                    // Each selected value is wrapped in single quotes with any inner quote
                    // doubled. Two selections give "'A','B',".
                    sbDataitems1.Append("'" + item.Value.Replace("'", "''") + "',");
                }
            }

             // Drops the trailing comma and wraps the list. For example, "'A','B'" becomes
             // "EMP.EMP_ID In('A','B') AND ".
             if (sbDataitems1.ToString().EndsWith(","))
            {
                sbDataitems1 = sbDataitems1.Remove(sbDataitems1.Length - 1, 1);
                stbCr.Append("EMP.EMP_ID In(" + sbDataitems1.ToString() + ") AND ");
            }

             if (stbCr.Length > 0)
             {
                 // Trims the final " AND " the same way TeamSearch does. With nothing selected the
                 // criteria string stays empty.
                 stbCr = stbCr.Remove(stbCr.Length - 5, 4);
             }

             _ds = _AttendanceSchedule.SelectAttendancebyCri(stbCr.ToString(), _firstDate, _lastDate).GetMaster() as DataSet;
            if (_ds.Tables[0].Rows.Count > 0)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    // Maps ATD_STATUS to text: 0 becomes Scheduled and 1 becomes Imported. Any
                    // other code leaves Status empty.
                    _ds.Tables[0].Columns.Add("Status");
                    foreach(DataRow row in _ds.Tables[0].Rows)
                    {
                        string _id = row["ATD_STATUS"].ToString();
                        switch (_id)
                        {
                            case "0":
                                row["Status"] = "Scheduled";
                                break;
                            case "1":
                                row["Status"] = "Imported";
                                break;
                        }
                    }
                }
                // The export buttons are shown only once a search returns rows.
                GridManualAttendance.DataSource = _ds.Tables[0];
                divExport.Visible = true;
            }
            else
            {
                // With no rows the grid is emptied and bound at once. The message is written
                // straight to the label, so the status icons keep their previous state.
                GridManualAttendance.DataSource = null;
                this.GridManualAttendance.DataBind();
                lblMessage.Text = "There is no Attendance.";
            }
        }
        /// <summary>
        /// Dispatches by scope: own attendance, team attendance, or both when neither radio is
        /// checked.
        /// </summary>
        private void SearchAttendance()
        {

            if (rbOwn.Checked)
            {
                this.MyAttendanceSeach();
            }
            else if (rbTeam.Checked)
            {
                this.TeamSearch();
            }
            else
            {
                this.MyAttendanceSeach();
                this.TeamSearch();
            }
        }

        /// <summary>
        /// Hides both status icons and sets an empty message.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Refreshes all link buttons and redraws the menus and groups for the module M and
        /// submodule S in the query string. Both values must parse as integers.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// True when the employee appears in the general admin group, meaning the first returned
        /// table has any rows.
        /// </summary>
        private bool CheckAdminGroup(String EMP_ID)
        {
            IBLEmployeeGroup employeeBL = SetupBLFactory.GetEmployeeGroup();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet _dsEmps = employeeBL.CheckEmpIsGeneralAdminGroup(_envelope).GetMaster() as DataSet;
            if (_dsEmps.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True when the administrative team query for this employee returns any rows.
        /// </summary>
        private bool CheckAdmintratorTeam(String EMP_ID)
        {
            IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet _dsEmps = employeeBL.GetSelectAdminstrativeToTeam(_envelope).GetMaster() as DataSet;
            if (_dsEmps.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True when the functional team query for this employee returns any rows.
        /// </summary>
        private bool CheckFunctionalTeam(String EMP_ID)
        {
            IBLEmployee employeeBL = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet _dsEmps = employeeBL.GetSelectFunctionalToTeam(_envelope).GetMaster() as DataSet;
            if (_dsEmps.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Shows the all-employees option and loads every employee only for general admin group
        /// members. Others keep whatever the team radios provide.
        /// </summary>
        private void CheckLoginUserHasTeamToShowAttendance()
        {
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmployee.Visible = true;
                GetAllEmployee();
            }
        }

        #endregion
    }
}
