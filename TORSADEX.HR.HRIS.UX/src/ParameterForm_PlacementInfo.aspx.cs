/*
 * Drives a report-parameter page. The user picks employees from a multi-select list, filled from
 * their functional team, their administrative team or, for general admin group members, every
 * employee. Search then opens the placement report in a new browser window filtered to those
 * employees. The first request checks view rights, sets up menus and date pickers from the query
 * string, and with an id parameter preselects that employee and opens the report at once. The same
 * class handles an attendance grid whose rows can be edited, validated, tagged for early or late
 * arrival and departure against the assigned shift, and saved through the attendance business
 * layer. The handlers share the list selection, the two date pickers and the token in
 * Session["User"], and the M and S query values must be numeric because OnLoad and RefreshUrl
 * parse them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_PlacementInfo : BaseClass
    {
        #region Event

        protected void Page_Load(object sender, EventArgs e)
        {
            // Nothing is done on postback; the list box and date pickers keep the user's choices
            // through view state, and the event handlers run on their own.
            if (Page.IsPostBack)
            {
            }
            else
            {

                // Any failure during first-load setup, such as a missing or non-numeric S query
                // value, lands in the catch below and is shown in the message label instead of an
                // error page.
                try
                {
                    if (!IsPostBack)
                    {
                        //Check User Authorization to View this page
                        UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"],
                                            "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());
                        // Refresh gets only the search and back links here; RefreshUrl later
                        // passes all six links.
                        UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                        OnLoad();

                        // With an id in the query string the page opens pre-filtered: the back
                        // button appears, the list is bound to that one employee and selected, and
                        // the report window opens straight away. This happens before the date
                        // pickers are set, which does not matter because the report filter built
                        // there uses only employees.
                        if (Request.QueryString["id"] != null)
                        {
                            divbackbutton.Visible = true;
                            SelectEmployee();
                            SearchAttendance_Click(sender, null);

                        }

                        // Date defaults: schdate sets both pickers to that single day, otherwise
                        // both are today. Startdate, when present, then overrides both and expects
                        // Enddate alongside it.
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

                    // Admin-group users get the all-employees option and a full list here. If the
                    // functional-team radio is checked, that team's members then replace whatever
                    // the list holds, so the later binding wins.
                    CheckLoginUserHasTeamToShowAttendance();
                    // Setting display to an empty string removes any inline hiding so the team
                    // block renders.
                    divTeam.Style["display"] = "";
                    PopulateCalenderPeriod();

                    // The handler is called directly with null arguments; it reads only the radio
                    // buttons, so the arguments are never used.
                    if (rbFuncTeam.Checked)
                        rbFuncTeam_CheckedChanged(null, null);
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may map the raw text to another message; when it returns
                    // null, the raw exception text is shown instead.
                    string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    RefreshUrl();
                }
            }
        }

        /// <summary>
        /// Builds two versions of the same employee filter from the selected list items and opens
        /// the placement report in a new window. Example with selected values 12 and 15: expos
        /// becomes PLAC.EMP_ID In(12,15) with a trailing space and travels in the sys query
        /// parameter, while reportData becomes PLAC.EMP_ID In('12','15') and is kept in
        /// Session["ReportData"].
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder empsWithComa = new StringBuilder();
                StringBuilder emps = new StringBuilder();
                StringBuilder expos = new StringBuilder();
                StringBuilder reportData = new StringBuilder();

                // Search proceeds only when the user's token passes this action check; otherwise
                // the thrown message is shown through the catch.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                  "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {
                    string userToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                    if (lsbEmployee.Text != null)
                    {
                        ListItemCollection items = lsbEmployee.Items;

                        // Each selected value goes into both builders: quoted and passed through
                        // EscapeSqlLiteral for the session filter, and bare for the query-string
                        // filter.
                        foreach (ListItem item in items)
                        {
                            if (item.Selected)
                            {
                                empsWithComa.Append("'" + EscapeSqlLiteral(item.Value) + "',");
                                emps.Append(item.Value + ",");
                            }
                        }

                        // A trailing comma means at least one item was selected, and it is dropped
                        // before the list is wrapped in In(...). With nothing selected both
                        // filters stay empty, the session receives an empty builder and the report
                        // opens with an empty sys value.
                        if (emps.ToString().EndsWith(","))
                        {
                            emps = emps.Remove(emps.Length - 1, 1);
                            expos.Append("PLAC.EMP_ID In(" + emps.ToString() + ") AND ");

                            empsWithComa = empsWithComa.Remove(empsWithComa.Length - 1, 1);
                            reportData.Append("PLAC.EMP_ID In(" + empsWithComa.ToString() + ") AND ");
                        }

                        if (expos.Length > 0)
                        {
                            // Remove(Length - 5, 4) strips the final " AND" but keeps the last
                            // space, so "...In(12,15) AND " becomes "...In(12,15) ".
                            expos = expos.Remove(expos.Length - 5, 4);
                            reportData = reportData.Remove(reportData.Length - 5, 4);
                        }

                        // The StringBuilder object itself is stored, so whatever reads ReportData
                        // gets a StringBuilder rather than a string.
                        Session["ReportData"] = reportData;

                        ClientScriptManager script = Page.ClientScript;
                        // The script is emitted into this postback's response, so the window opens
                        // when the browser renders it.
                        script.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptplacementinfo&sys=" +
                                                               expos + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');",
                                                               true);

                        // Calls $.hideprogress on the client, the same call the grid handlers make
                        // when they finish.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                                                "$.hideprogress();", true);

                    }
                }
                else
                {
                    throw new Exception("You are not authorize to view records");
                }
            }
            catch (Exception ex)
            {
                // Unlike Page_Load, this catch shows the raw exception text without passing it
                // through GetExceptionMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Returns to index.aspx, carrying over the M and S menu values and passing the session
        /// token as sys.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string userToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"]
                                   + "&sys=" + userToken);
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
        /// Each export handler only checks its own action right and, when it is granted, refreshes
        /// links and menus; no file is produced in this class. A failed right check returns with
        /// nothing visible changed.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                      "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        /// <summary>
        /// Same pattern as the Word export, with the PDF action identifier.
        /// </summary>
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                      "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        /// <summary>
        /// Same pattern as the Word export, with the Excel action identifier.
        /// </summary>
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                      "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        /// <summary>
        /// Same pattern as the Word export, with the CSV action identifier.
        /// </summary>
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                      "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        /// <summary>
        /// Rebinds the employee list to the user's functional team plus their team boss when the
        /// radio is checked, and always clears the message area. Page_Load also calls this with
        /// null arguments.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                    PopulateFunctionalTeamMember();

                // ClearForm runs after the rebind, so an earlier message from this request is
                // wiped. If the rebind throws, ClearForm is skipped and the catch shows the error.
                ClearForm();
            }
            catch (Exception ex)
            {
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same as the functional-team handler, but uses the administrative team query.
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
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads every employee into the list; the radio for this is shown only after the
        /// admin-group check passes.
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
                string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errorMsg != null)
                    Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        /// <summary>
        /// Switches a grid row between display and edit mode and saves edits. EditAtten hides the
        /// labels and edit button and shows the leave-type combo, both time pickers, the remarks
        /// box, the late combo and Update/Cancel. CancelAtten reverses exactly those toggles, and
        /// UpdateAtten validates and saves.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                // Each control is found by column unique name and control ID; if a template
                // control is renamed, the lookup returns null and the Visible assignment below
                // throws.
                ImageButton btnUpdate = (ImageButton)(item["Action"].FindControl("lnkUpdate") as ImageButton);
                ImageButton btnCancel = (ImageButton)(item["Action"].FindControl("lnkCancel") as ImageButton);
                ImageButton btnEdit = (ImageButton)(item["Action"].FindControl("lnkEdit") as ImageButton);
                Label lblLeaveType = (Label)(item["LT_ID"].FindControl("lblLeaveType") as Label);
                RadComboBox cmbLeaveType = (RadComboBox)(item["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox);
                RadTimePicker rdpEarlyInDeAttendance = (RadTimePicker)(item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn") as RadTimePicker);
                Label lblTimeIn = (Label)(item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn") as Label);
                RadTimePicker rdpOutDeAttendance = (RadTimePicker)(item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut") as RadTimePicker);
                Label lblTimeOut = (Label)(item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut") as Label);
                TextBox txtRemarks = (TextBox)(item["ATD_REMARKS"].FindControl("txtRemarksEdit") as TextBox);
                Label lbllblRemarks = (Label)(item["ATD_REMARKS"].FindControl("lblRemarks") as Label);
                RadComboBox ddlLate = (RadComboBox)(item["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox);
                Label lblLate = (Label)(item["ATD_LATE_IN"].FindControl("lblLate") as Label);

                btnEdit.Visible = false;
                lblLeaveType.Visible = false;
                lblTimeIn.Visible = false;
                lblTimeOut.Visible = false;
                lbllblRemarks.Visible = false;
                lblLate.Visible = false;
                btnUpdate.Visible = true;
                btnCancel.Visible = true;
                cmbLeaveType.Visible = true;
                rdpEarlyInDeAttendance.Visible = true;
                rdpOutDeAttendance.Visible = true;
                txtRemarks.Visible = true;
                ddlLate.Visible = true;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                "$.hideprogress();", true);

            }
            // This check is separate from the EditAtten test, but the command names differ, so at
            // most one branch runs.
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdate = (ImageButton)(item["Action"].FindControl("lnkUpdate") as ImageButton);
                ImageButton btnCancel = (ImageButton)(item["Action"].FindControl("lnkCancel") as ImageButton);
                ImageButton btnEdit = (ImageButton)(item["Action"].FindControl("lnkEdit") as ImageButton);
                Label lblLeaveType = (Label)(item["LT_ID"].FindControl("lblLeaveType") as Label);
                RadComboBox cmbLeaveType = (RadComboBox)(item["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox);
                RadTimePicker rdpEarlyInDeAttendance = (RadTimePicker)(item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn") as RadTimePicker);
                Label lblTimeIn = (Label)(item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn") as Label);
                RadTimePicker rdpOutDeAttendance = (RadTimePicker)(item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut") as RadTimePicker);
                Label lblTimeOut = (Label)(item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut") as Label);
                TextBox txtRemarks = (TextBox)(item["ATD_REMARKS"].FindControl("txtRemarksEdit") as TextBox);
                Label lbllblRemarks = (Label)(item["ATD_REMARKS"].FindControl("lblRemarks") as Label);
                RadComboBox ddlLate = (RadComboBox)(item["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox);
                Label lblLate = (Label)(item["ATD_LATE_IN"].FindControl("lblLate") as Label);

                btnEdit.Visible = true;
                lblLeaveType.Visible = true;
                lblTimeIn.Visible = true;
                lblTimeOut.Visible = true;
                lbllblRemarks.Visible = true;
                ddlLate.Visible = false;
                btnUpdate.Visible = false;
                btnCancel.Visible = false;
                cmbLeaveType.Visible = false;
                rdpEarlyInDeAttendance.Visible = false;
                rdpOutDeAttendance.Visible = false;
                txtRemarks.Visible = false;
                lblLate.Visible = true;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                "$.hideprogress();", true);

            }
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                RadComboBox cmbLeaveType = (RadComboBox)(item["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox);
                RadTimePicker rdpEarlyInDeAttendance = (RadTimePicker)(item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn") as RadTimePicker);
                RadTimePicker rdpOutDeAttendance = (RadTimePicker)(item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut") as RadTimePicker);
                TextBox txtRemarks = (TextBox)(item["ATD_REMARKS"].FindControl("txtRemarksEdit") as TextBox);
                RadComboBox ddlLate = (RadComboBox)(item["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox);
                Label lblLate = (Label)(item["ATD_LATE_IN"].FindControl("lblLate") as Label);

                // CLP_ID, ATS_ID, EMP_ID, ASS_ID, ATD_DISASTER_TAG, ATD_LATEIN_ALLOWED and
                // ATD_EARLYOUT_ALLOWED must all be data key names on the table view, or ToString
                // on the missing value throws. These reads sit outside the try, so such a failure
                // is not reported through this handler's message label.
                string clpperiodID = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["CLP_ID"].ToString();
                string schid = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["ATS_ID"].ToString();
                string empID = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EMP_ID"].ToString();
                int asgid = int.Parse(((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["ASS_ID"].ToString());
                string disasterTag = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["ATD_DISASTER_TAG"].ToString();
                string lateInAllowed = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["ATD_LATEIN_ALLOWED"].ToString();
                string earlyOutAllowed = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["ATD_EARLYOUT_ALLOWED"].ToString();
                try
                {
                    IBLAttendanceSchedule attendacesch = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLAttendanceShift iblShift = AttendanceBLFactory.GetAttendanceShift();
                    IBLAttendanceSchedule att = AttendanceBLFactory.GetAttendanceSchedule();
                    IEnvelope schShiftenvelope = new Envelope();
                    IEnvelope shiftenvelope = new Envelope();
                    IEnvelope schenvelope = new Envelope();
                    AttendanceScheduleSchema attenschedule = new AttendanceScheduleSchema();
                    int trans = 0;
                    DataSet shiftDSet;
                    // The row's ATS_ID identifies the assigned shift, and the first row returned
                    // supplies the start, end and early/late window times used below.
                    if (!String.IsNullOrEmpty(schid))
                    {
                        shiftenvelope.SetMaster(schid);
                        shiftDSet = (DataSet)iblShift.GetByID(shiftenvelope).GetMaster();
                    }
                    else
                        throw new Exception("There is no Shift assign");



                    // First pass: tags come from the shift's window columns. Convert.ToDateTime on
                    // an empty picker yields DateTime.MinValue, whose time of day is midnight.
                    // EarlyInTag is 1 when arrival falls in [early-in, start), e.g. early-in
                    // 08:30, start 09:00, arrival 08:45 gives 1. A shift without a start time
                    // stops the update.
                    if (shiftDSet.Tables[0].Rows[0]["ATS_START_TIME"] != System.DBNull.Value)
                    {
                        if (shiftDSet.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != System.DBNull.Value)
                            attenschedule.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_START_TIME"]),
                       Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(rdpEarlyInDeAttendance.SelectedDate));

                    }

                    else
                        throw new Exception("Arrival time is missing in assigned shift");
                    // EarlyOutTag is 1 only when departure lies between the shift end and the
                    // early-out time, both inclusive. A shift without an end time stops the
                    // update.
                    if (shiftDSet.Tables[0].Rows[0]["ATS_TIME_END"] != System.DBNull.Value)
                    {
                        if (shiftDSet.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != System.DBNull.Value)
                            attenschedule.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_TIME_END"]),
                      Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(rdpOutDeAttendance.SelectedDate));

                    }

                    else
                        throw new Exception("Departure time is missing in assigned shift");

                    // LateInTag is 1 when arrival is at or after the late-in time, e.g. late-in
                    // 09:15 and arrival 09:15 gives 1. LateOutTag below works the same way against
                    // the late-out time.
                    if (shiftDSet.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != System.DBNull.Value)
                    {

                        attenschedule.LateInTag = CalcualteLateIn(Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_TIME_LATEIN"]),
                        Convert.ToDateTime(rdpEarlyInDeAttendance.SelectedDate));
                    }
                    if (shiftDSet.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != System.DBNull.Value)
                    {

                        attenschedule.LateOutTag = CalcualteLateOut(Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]),
                        Convert.ToDateTime(rdpOutDeAttendance.SelectedDate));
                    }

                    // Second pass: the tags set above are overwritten by comparisons with the
                    // plain shift start and end. With an arrival picked, EarlyInTag becomes 1
                    // whenever arrival is before the start, e.g. 08:50 against 09:00.
                    if (rdpEarlyInDeAttendance.SelectedDate.HasValue)
                    {

                        attenschedule.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(rdpEarlyInDeAttendance.SelectedDate),
                         Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_START_TIME"]));

                    }
                    // When the late combo is not 0, LateInTag is recomputed as arrival later than
                    // the start (09:05 against 09:00 gives 1). This happens only if the disaster
                    // tag is not 1 or 3 and late-in is not allowed; otherwise the first-pass value
                    // stays. Choosing 0 forces LateInTag, and later LateMinutes, to 0.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if (disasterTag != "1" && disasterTag != "3" && lateInAllowed != "1")
                        {
                            if (rdpEarlyInDeAttendance.SelectedDate.HasValue)
                            {

                                attenschedule.LateInTag = CalcualteLatein(Convert.ToDateTime(rdpEarlyInDeAttendance.SelectedDate),
                                 Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_START_TIME"]));

                            }
                        }
                    }
                    else if (ddlLate.SelectedValue == "0")
                        attenschedule.LateInTag = 0;
                    // EarlyOutTag is recomputed as departure before the shift end (16:40 against
                    // 17:00 gives 1). If the disaster tag is 2 or 3 or early-out is allowed, the
                    // first-pass value stays.
                    if (disasterTag != "2" && disasterTag != "3" && earlyOutAllowed != "1")
                    {
                        if (rdpOutDeAttendance.SelectedDate.HasValue)
                        {

                            attenschedule.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(rdpOutDeAttendance.SelectedDate),
                                Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_TIME_END"]));

                        }
                    }
                    // LateOutTag is recomputed as departure after the shift end whenever a
                    // departure is picked, with no disaster or allowance exemption.
                    if (rdpOutDeAttendance.SelectedDate.HasValue)
                    {
                        attenschedule.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(rdpOutDeAttendance.SelectedDate),
                                Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }

                    // An empty EMP_ID leaves EmployeeID unset rather than failing, while an empty
                    // CLP_ID stops the update.
                    if (!String.IsNullOrEmpty(empID))
                        attenschedule.EmployeeID = empID;
                    if (!String.IsNullOrEmpty(clpperiodID))
                        attenschedule.PeriodID = Convert.ToInt32(clpperiodID);
                    else
                        throw new Exception("Period Id is missing");
                    // A missing arrival or departure sets the matching miss tag to 1 and leaves
                    // that actual time unset on the schema.
                    if (rdpEarlyInDeAttendance.SelectedDate.HasValue)
                    {
                        attenschedule.ActualArrivalTime = (DateTime)rdpEarlyInDeAttendance.SelectedDate;
                        attenschedule.InMissTag = 0;

                    }


                    else
                        attenschedule.InMissTag = 1;




                    attenschedule.WorkedHours = 0;
                    if (rdpOutDeAttendance.SelectedDate.HasValue)
                    {
                        attenschedule.ActualDepartureTime = (DateTime)rdpOutDeAttendance.SelectedDate;
                        attenschedule.OutMissTag = 0;

                    }

                    else
                        attenschedule.OutMissTag = 1;

                    attenschedule.WorkedHours = 0;
                    // A missing time is accepted only with a leave type chosen; value 0 is the
                    // Please Select entry added in ItemDataBound.
                    if (!rdpEarlyInDeAttendance.SelectedDate.HasValue && cmbLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    if (!rdpOutDeAttendance.SelectedDate.HasValue && cmbLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    // Index 0 is that same Please Select entry, so only a real leave type is
                    // stored and anything else stores null.
                    if (cmbLeaveType.SelectedIndex > 0)
                        attenschedule.LeaveTypeID = cmbLeaveType.SelectedValue;
                    else
                        attenschedule.LeaveTypeID = null;


                    // WorkedHours is computed here and then recomputed or reset to 0 below, so
                    // only the assignment inside the both-times check decides the saved value.
                    attenschedule.WorkedHours = Convert.ToDecimal(CalculateWorkHours(attenschedule.ActualArrivalTime, attenschedule.ActualDepartureTime));
                    attenschedule.Status = 1;
                    if (rdpEarlyInDeAttendance.SelectedDate.HasValue && rdpOutDeAttendance.SelectedDate.HasValue)
                        attenschedule.WorkedHours = Convert.ToDecimal(CalculateWorkHours(attenschedule.ActualArrivalTime, attenschedule.ActualDepartureTime));
                    else
                        attenschedule.WorkedHours = 0;
                    // Remarks are mandatory for every manual edit.
                    if (!string.IsNullOrEmpty(txtRemarks.Text))
                        attenschedule.Remarks = txtRemarks.Text;
                    else
                        throw new Exception("Please Enter Remarks");

                    // Both times present together with a leave type is rejected, and so is a
                    // departure earlier than arrival. These checks throw before the save, so
                    // nothing is written when they fire.
                    if (rdpEarlyInDeAttendance.SelectedDate.HasValue && rdpOutDeAttendance.SelectedDate.HasValue)
                    {
                        if (cmbLeaveType.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }

                    if (rdpEarlyInDeAttendance.SelectedDate.HasValue && rdpOutDeAttendance.SelectedDate.HasValue)
                    {
                        if (rdpOutDeAttendance.SelectedDate.Value < rdpEarlyInDeAttendance.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");
                    }

                    // LateMinutes counts minutes from shift start to arrival only when the late
                    // combo is not 0 and arrival's time of day is after the start;
                    // CalculateMinutes itself compares the full DateTime values. Example: start
                    // 09:00 and arrival 09:47 on the same date gives 47.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if (rdpEarlyInDeAttendance.SelectedDate.HasValue && rdpEarlyInDeAttendance.SelectedDate.Value.TimeOfDay
                            > Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                        {
                            attenschedule.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(shiftDSet.Tables[0].Rows[0]["ATS_START_TIME"]), attenschedule.ActualArrivalTime));
                        }
                        else
                            attenschedule.LateMinutes = 0;
                    }
                    else if (ddlLate.SelectedValue == "0")
                        attenschedule.LateMinutes = 0;


                    // The editor's employee id is recorded, and the row's ASS_ID identifies the
                    // record; asgid is already an int, so Convert.ToInt32 leaves it unchanged.
                    attenschedule.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    attenschedule.ID = Convert.ToInt32(asgid);
                    schShiftenvelope.SetMaster(attenschedule);
                    // EditTeamManualAttendance returns an int; only 1 counts as success, and any
                    // other value ends the handler with no message.
                    trans = attendacesch.EditTeamManualAttendance(schShiftenvelope);

                    if (trans == 1)
                    {
                        // On success the attendance query is rerun with the current list selection
                        // and dates, then the success message is shown.
                        SearchAttendanceBycri();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                                "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errorMsg = Utilities.GetExceptionMessage(ex.Message);

                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip",
                            "$.hideprogress();", true);

                }
            }
        }

        /// <summary>
        /// The query is skipped on the grid's initial load; any later rebind reruns
        /// SearchAttendanceBycri.
        /// </summary>
        protected void GridManualAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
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
        /// For each display-mode data row, this fills the leave-type combo with that employee's
        /// leave types and preselects the entry matching the row's LT_ID. It also preselects the
        /// late combo from ATD_LATE_IN and hides the edit button on the logged-in user's own row.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {

                string iitemEmpId = ((Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["EMP_ID"].ToString();
                IBLAttendanceSchedule att = AttendanceBLFactory.GetAttendanceSchedule();
                // Leave types are fetched by the row's EMP_ID, so each row's combo can hold a
                // different set; with no rows returned, the combo keeps its markup items.
                DataSet attsetLY = (DataSet)att.GetLeaveTypeByEmpId(iitemEmpId).GetMaster();
                if (attsetLY.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ccb = new RadComboBoxItem();
                    ccb.Value = "0";
                    ccb.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox cmbLeaveType = (RadComboBox)(item["LT_ID"].FindControl("ddlEditLeaveType") as RadComboBox);
                    if (cmbLeaveType != null)
                    {
                        // The Please Select item with value 0 is always added first, giving it
                        // index 0; the update path relies on both facts.
                        cmbLeaveType.Items.Add(ccb);
                        foreach (DataRow r in attsetLY.Tables[0].Rows)
                        {
                            RadComboBoxItem cb = new RadComboBoxItem();
                            cb.Value = r["LT_ID"].ToString();
                            cb.Text = r["LT_DESCRIPTION"].ToString();
                            cmbLeaveType.Items.Add(cb);
                        }
                        string type = ((Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["LT_ID"].ToString();
                        foreach (RadComboBoxItem citem in cmbLeaveType.Items)
                        {
                            // Items are matched on the part of their value before the first comma,
                            // e.g. a value 5,X matches LT_ID 5; the first match is selected and
                            // the loop stops.
                            if (citem.Value == "0")
                                continue;
                            else if ((citem.Value.Split(','))[0].Equals(type))
                            {
                                citem.Selected = true;
                                break;
                            }

                        }
                    }
                }
                //ddlEdit Late
                string lateCri = ((Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["ATD_LATE_IN"].ToString();
                // Only ATD_LATE_IN values 1 and 0 preselect the late combo; any other value leaves
                // it at its markup default.
                if (lateCri.ToString() == "1" || lateCri.ToString() == "0")
                {
                    RadComboBoxItem ccb = new RadComboBoxItem();
                    ccb.Value = "3";
                    ccb.Text = "Please Select";

                    if (lateCri.ToString() == "1")
                    {
                        GridDataItem item = (GridDataItem)e.Item;
                        RadComboBox ddlLate = (RadComboBox)(item["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox);
                        ddlLate.SelectedValue = "1";
                    }
                    else if (lateCri.ToString() == "0")
                    {
                        GridDataItem item = (GridDataItem)e.Item;
                        RadComboBox ddlLate = (RadComboBox)(item["ATD_LATE_IN"].FindControl("ddlEditLate") as RadComboBox);
                        ddlLate.SelectedValue = "0";
                    }
                }
                string EmpID = ((Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["EMP_ID"].ToString();

                GridDataItem grdItem = (GridDataItem)e.Item;
                ImageButton btnEdit = (ImageButton)(grdItem["Action"].FindControl("lnkEdit") as ImageButton);
                // This runs for every bound data row, so the button is hidden on the user's own
                // row and shown again on every other row at each bind.
                if (EmpID == CommonMethods.UserContext.EmployeeID)
                    btnEdit.Visible = false;
                else
                    btnEdit.Visible = true;
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// Sets the master page title and content column, builds menus for module 8 with the
        /// submenu taken from S, and turns the employee list box into a multiselect widget through
        /// a client script keyed on its class. S must be a numeric query value or int.Parse throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl divContentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            divContentTitle.InnerText = "Placement Information";
            HtmlGenericControl divcontentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divcontentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);

            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager csm = Page.ClientScript;
            csm.RegisterClientScriptBlock(this.GetType(), "multiselect",
            "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);

        }

        /// <summary>
        /// Returns a " BETWEEN x AND y" fragment running from Monday of the current week to today,
        /// with dates formatted by SetDateFormat for the default database. The loop steps back
        /// DayOfWeek - 1 days: Thursday (4) goes back 3 days to Monday, while Sunday (0) and Monday
        /// (1) make no steps, so the range is just today.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string period = String.Empty;
            DateTime fromDate = DateTime.Now.Date;
            DateTime toDte = DateTime.Now.Date;
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            int todayDay = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int d = 1; d < todayDay; d++)
            {
                fromDate = fromDate.AddDays(-1);
            }
            period = " BETWEEN " + GlobalVariableClass.SetDateFormat(fromDate, db) + " AND " + GlobalVariableClass.SetDateFormat(toDte, db);
            return period;
        }

        /// <summary>
        /// Maps null or empty text to 00:00:00 and returns any other text unchanged.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            String value = String.Empty;
            if (_value == "")
                value = "00:00:00";
            else if (_value == null)
                value = "00:00:00";

            else value = _value;
            return value;
        }

        /// <summary>
        /// calculate total working hours
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string value = String.Empty;
            Double reValue = 0.00;
            int hours = 0;
            int minutes = 0;

            // A value whose text is 01/01/0001 12:00:00 AM, DateTime.MinValue under a US-style
            // format, counts as unset and gives 0; a departure before arrival also gives 0.
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return reValue;
            }

            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return reValue;
            }

            else
            {

                if (_in <= _out)
                {
                    // The result packs hours and minutes as h.mm, not decimal hours: 09:00 to
                    // 17:45 is 8h45m, giving 8.45 rather than 8.75. TimeSpan.Hours drops whole
                    // days, so a 25h10m span yields 1.10.
                    TimeSpan workingSpan = _out.Subtract(_in);
                    hours = workingSpan.Hours;
                    minutes = workingSpan.Minutes;
                    value = hours + "." + minutes.ToString("00");
                    reValue = Convert.ToDouble(value);
                    return reValue;
                }
                else
                    return reValue;
            }
        }

        /// <summary>
        /// Returns whole minutes from shift time to arrival when arrival is later, else 0, and
        /// unset values give 0 as in CalculateWorkHours. Seconds are ignored, and because Hours
        /// drops whole days, any full days in the span are not counted.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string value = String.Empty;
            Double reValue = 0.00;
            int hours = 0;
            int minutes = 0;

            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return reValue;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return reValue;
            }

            else
            {

                if (_in > _shiftTime)
                {
                    TimeSpan workingSpan = _in.Subtract(_shiftTime);
                    hours = workingSpan.Hours;
                    minutes = workingSpan.Minutes;
                    reValue = hours * 60 + minutes;
                    return reValue;
                }
                else
                    return reValue;
            }

        }

        /// <summary>
        /// Returns 1 when the actual arrival's time of day is at or after the early-in time and
        /// before the shift start.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when departure's time of day is at or after the shift end and at or before the
        /// early-out time.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when arrival's time of day is at or after the late-in time; equal times count
        /// as late.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when departure's time of day is at or after the late-out time.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Called with (actual arrival, shift start): returns 1 when arrival is before the start.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Called with (actual arrival, shift start): returns 1 when arrival is after the start;
        /// equal times give 0.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Two-argument overload of CalcualteEarlyOut, chosen by argument count: called with
        /// (departure, shift end), it returns 1 when departure is before the end.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {

            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Called with (departure, shift end): returns 1 when departure is after the end.
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns the calendar period id for today as given by the setup business layer.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod calendarpe = SetupBLFactory.GetCalenderPeriod();
            return calendarpe.GetPeriodByCurrentDate();
        }

        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLAttendanceSchedule attSchedule = AttendanceBLFactory.GetAttendanceSchedule();

            String periodCriteria = CurrentWeekAttendanceCriteria();

            DataSet records = (DataSet)attSchedule.GetAllEmployeesAttendance(periodCriteria).GetMaster();

            if (records.Tables.Count > 0)
            {
            }
        }

        /// <summary>
        /// Returns the previous weekday as MM/dd/yyyy: Monday, Sunday and Saturday all map to the
        /// preceding Friday, and any other day maps to yesterday.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            DateTime date = DateTime.Now.Date;

            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                date = date.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                date = date.AddDays(-2);
            else
                date = date.AddDays(-1);

            return date.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Builds a Between 'from' AND 'to' fragment in MM/dd/yyyy. An empty picker converts to
        /// DateTime.MinValue, which the 01-01-0001 comparisons detect. With one picker set, that
        /// date is used for both ends; with neither, the result is empty.
        /// </summary>
        private string DateCriteria()
        {
            string period = string.Empty;

            DateTime fromDate;
            fromDate = new DateTime();
            DateTime toDate;
            toDate = new DateTime();

            fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            if ((fromDate != Convert.ToDateTime("01-01-0001")) &&
                       (toDate != Convert.ToDateTime("01-01-0001")))
            {
                period = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                         + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                         + "'";
            }
            else
            {
                if (fromDate != Convert.ToDateTime("01-01-0001"))
                {
                    period = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                             + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                             + "'";
                }

                if (toDate != Convert.ToDateTime("01-01-0001"))
                {
                    period = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                             + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                             + "'";
                }
            }

            return period;
        }

        /// <summary>
        /// Builds a WHERE fragment limiting attendance to the user's team and to the picker date
        /// range, then runs the team attendance query. Each condition ends in " AND ", and the last
        /// one is trimmed as in SearchAttendance_Click.
        /// </summary>
        private void TeamSearch()
        {
            DateTime _fromDteValue;
            _fromDteValue = new DateTime();

            DateTime _toDteValue;
            _toDteValue = new DateTime();

            _fromDteValue = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _toDteValue = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder sbWhere = new StringBuilder();

            // The team column is compared with the logged-in user's employee id: JBT_ID_FUNC for
            // the functional radio and JBT_ID_ADMIN for the administrative one. With neither
            // checked, only the date condition remains.
            if (rbFuncTeam.Checked)
                sbWhere.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                sbWhere.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if ((_fromDteValue != Convert.ToDateTime("01-01-0001")) &&
                (_toDteValue != Convert.ToDateTime("01-01-0001")))
            {
                sbWhere.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                               + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                               + "' AND ");
            }
            else
            {
                if (_fromDteValue != Convert.ToDateTime("01-01-0001"))
                {
                    sbWhere.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                   + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                   + "' AND ");
                }
                if (_toDteValue != Convert.ToDateTime("01-01-0001"))
                {
                    sbWhere.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                   + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                   + "' AND ");
                }
            }

            IBLAttendanceSchedule attSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet records = new DataSet();

            // The length guard skips the query when no condition was added.
            if (sbWhere.Length > 5)
            {

                sbWhere = sbWhere.Remove(sbWhere.Length - 5, 4);
                records = (DataSet)attSchedule.GetTeamAttendaceByCri(sbWhere.ToString()).GetMaster();
            }
        }

        private void MyAttendanceSeach()
        {
        }

        /// <summary>
        /// Preselects the query-string employee when an id is present.
        /// </summary>
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }

        /// <summary>
        /// Binds the list to the members of the current user's functional team, then appends the
        /// first row of GetTeamBoss as one extra entry. The boss row's EMP_FULLNAME is copied into
        /// the team table's EMPFULLNAME column, which supplies the list text. records.Tables[0]
        /// must have all six target columns or the assignments throw.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee attributeHeader = SetupBLFactory.GetEmployee();
            IEnvelope attributeEnvelope = new Envelope();
            attributeEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet records = (DataSet)attributeHeader.GetSelectFunctionalToTeam(attributeEnvelope).GetMaster();
            DataSet reportOffice = (DataSet)attributeHeader.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (reportOffice.Tables[0].Rows.Count > 0)
            {
                DataRow dr = records.Tables[0].NewRow();
                dr["PL_PERIOD"] = reportOffice.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = reportOffice.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = reportOffice.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = reportOffice.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = reportOffice.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = reportOffice.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                records.Tables[0].Rows.Add(dr);

            }
            lsbEmployee.DataSource = records.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();

        }

        /// <summary>
        /// Binds the list to the employee named by the id query value and selects the first item.
        /// When the lookup returns no rows, the DataSource is left as it was; if the list is still
        /// empty, Items[0] throws and Page_Load's catch reports it.
        /// </summary>
        private void SelectEmployee()
        {
            IBLAttendanceSchedule attSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope attributeEnvelope = new Envelope();
            attributeEnvelope.SetMaster(Request.QueryString["id"].ToString());
            DataSet records = (DataSet)attSchedule.GetEmployee(attributeEnvelope).GetMaster();
            if (records.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = records.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";

            }
            lsbEmployee.DataBind();
            lsbEmployee.Items[0].Selected = true;

        }

        /// <summary>
        /// Same as PopulateFunctionalTeamMember but uses the administrative team query; the boss
        /// row is appended in the same way.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee attributeHeader = SetupBLFactory.GetEmployee();
            IEnvelope attributeEnvelope = new Envelope();
            attributeEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet records = (DataSet)attributeHeader.GetSelectAdminstrativeToTeam(attributeEnvelope).GetMaster();
            DataSet reportOffice = (DataSet)attributeHeader.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (reportOffice.Tables[0].Rows.Count > 0)
            {
                DataRow dr = records.Tables[0].NewRow();
                dr["PL_PERIOD"] = reportOffice.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = reportOffice.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = reportOffice.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = reportOffice.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = reportOffice.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = reportOffice.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                records.Tables[0].Rows.Add(dr);

            }
            lsbEmployee.DataSource = records.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Clears and rebinds the list to every employee from GetEmployeeFullNameForWorkFlow; this
        /// table's text column is EMP_FULLNAME, unlike the team lists.
        /// </summary>
        private void GetAllEmployee()
        {
            lsbEmployee.Items.Clear();
            IBLEmployee attributeHeader = SetupBLFactory.GetEmployee();
            DataSet records = (DataSet)attributeHeader.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = records.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Runs the attendance search for the selected employees and the picker dates, passing
        /// DateTime.MinValue for an empty picker. The employee condition uses the EMP alias and
        /// quoted, escaped ids, e.g. EMP.EMP_ID In('12','15') with the final AND trimmed. With no
        /// selection an empty string is passed.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            IBLAttendanceSchedule att = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope attEnv = new Envelope();
            DataSet attSet = new DataSet();

            ArrayList cri = new ArrayList();
            DateTime fromDate;
            fromDate = new DateTime();
            DateTime toDate;
            toDate = new DateTime();
            fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string empId = string.Empty;
            StringBuilder empWithString = new StringBuilder();

            StringBuilder empId3 = new StringBuilder();
            ListItemCollection items = lsbEmployee.Items;

            foreach (ListItem item in items)
            {
                if (item.Selected)
                {
                    empWithString.Append("'" + EscapeSqlLiteral(item.Value) + "',");

                }
            }
            if (empWithString.ToString().EndsWith(","))
            {
                empWithString = empWithString.Remove(empWithString.Length - 1, 1);
                empId3.Append("EMP.EMP_ID In(" + empWithString.ToString() + ") AND ");
            }
            if (empId3.Length > 0)
            {
                empId3 = empId3.Remove(empId3.Length - 5, 4);
            }
            attSet = (DataSet)att.SelectAttendancebyCri(empId3.ToString(), fromDate, toDate).GetMaster();

            if (attSet.Tables[0].Rows.Count > 0)
            {
                if (attSet.Tables[0].Rows.Count > 0)
                {
                    // Adds a display Status column: ATD_STATUS 0 becomes Scheduled, 1 becomes
                    // Imported, and any other value leaves it empty.
                    attSet.Tables[0].Columns.Add("Status");
                    foreach (DataRow dr in attSet.Tables[0].Rows)
                    {
                        string status = dr["ATD_STATUS"].ToString();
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

                // Export links appear only when rows come back; otherwise the message is set
                // directly on the label without changing the icons.
                divExport.Visible = true;
            }
            else
            {
                lblMessage.Text = "There is no Attendance.";
            }

        }

        /*
         *  Attendance Search
         */
        private void SearchAttendance()
        {
            // Runs the own search, the team search, or both when neither radio is checked.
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
        /// Doubles single quotes for a SQL string literal and turns null into an empty string, e.g.
        /// a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Hides both status icons and empties the message label.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Refreshes all six links and rebuilds menus and groups from the M and S query values;
        /// both must be present and numeric, otherwise int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnBack, btnSearch,
        btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Returns true when the employee belongs to the general admin group, judged by whether any
        /// row comes back.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup _empGrp = SetupBLFactory.GetEmployeeGroup();
            IEnvelope _enve = new Envelope();
            _enve.SetMaster(EMP_ID);
            DataSet _dset = (DataSet)_empGrp.CheckEmpIsGeneralAdminGroup(_enve).GetMaster();
            if (_dset.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the administrative team query for this employee returns any row.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee bllemp = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);
            DataSet emp = (DataSet)bllemp.GetSelectAdminstrativeToTeam(env).GetMaster();
            if (emp.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the functional team query for this employee returns any row.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee bllemp = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);
            DataSet emp = (DataSet)bllemp.GetSelectFunctionalToTeam(env).GetMaster();
            if (emp.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Only general-admin users get the all-employees radio and the full list; for everyone
        /// else the radio keeps its markup visibility.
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
