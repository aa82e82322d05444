/*
 * Drives a web page where a user picks employees and opens a qualification report for them in a
 * popup window. The same page also carries an editable grid of team attendance rows. On the first
 * request it checks view permission, sets the title, menus and a jQuery multiselect employee list,
 * seeds the date pickers from the query string, and fills the list according to the user's team or
 * admin-group membership. The search button turns the selected employee IDs into filter text,
 * stores one form of it in session and passes another in the report URL. On update, grid commands
 * recompute a row's early and late tags, worked hours and late minutes from its shift before
 * saving through the attendance schedule logic.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Transactions;
using System.Data;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using SetUpCons = TORSADEX.HR.HRIS.SETUP.CORE;
using SetUpBLFactory = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory;
using CommonMethods = TORSADEX.HR.HRIS.UX.CommonMethods;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Collections;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Page code-behind. It relies on the Master page holding contenttitle and contentcolumn
    /// controls, and most handlers finish through RefreshUrl.
    /// </summary>
    public class ParameterForm_Qualification : BaseClass
    {
        protected HtmlImage imgedit;
        protected LinkButton btnSearch;
        protected HtmlGenericControl divbackbutton;
        protected LinkButton btnBack;
        protected RadioButton rbBoth;
        protected RadioButton rbOwn;
        protected RadioButton rbTeam;
        /// <summary>
        /// Date range pickers. Page_Load seeds them, and DateCriteria, TeamSearch and
        /// SearchAttendanceBycri read them. An empty picker is treated as the year-one default
        /// date.
        /// </summary>
        protected RadDatePicker rdpFromDateSearch;
        protected RadDatePicker rdpToDateSearch;
        /// <summary>
        /// Error and success icons. Handlers set one of them visible and the other hidden whenever
        /// they write to lblMessage.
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
        protected RadioButton rbFuncTeam;
        protected RadioButton rbAdminTeam;
        protected RadioButton rbAllEmployee;
        protected Label Label2;
        /// <summary>
        /// Multi-select employee list. Its selected values feed both the report filter and the
        /// attendance search, and OnLoad styles it as a jQuery multiselect.
        /// </summary>
        protected ListBox lsbEmployee;
        protected HtmlAnchor hide;
        protected HtmlImage Img3;
        protected HtmlAnchor show;
        protected HtmlImage Img4;
        /// <summary>
        /// Export button container, made visible when SearchAttendanceBycri finds attendance rows.
        /// </summary>
        protected HtmlGenericControl divExport;
        protected LinkButton btnWordExport;
        protected LinkButton btnExcelExport;
        protected LinkButton btnCsvExport;
        protected LinkButton btnPdfExport;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every postback returns here, so the permission check, query-string seeding and list
            // population below run only on the first request. Postback events then depend on view
            // state for the list contents and picker values.
            if (this.Page.IsPostBack)
            {
                return;
            }

            try
            {
                // Postbacks have already returned above, so this block always runs when reached.
                if (!IsPostBack)
                    {
                        // Checks view permission for this page's fixed identifier using the
                        // session token. The session must hold a "User" dictionary with a "Token"
                        // entry, and any exception raised here lands in the catch below.
                        UXUtilities.CanView(((Dictionary<string, string>)(Session["User"]))["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());
                        UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                        // OnLoad runs before the list is filled, so the multiselect class and
                        // script are in place for the first render.
                        OnLoad();

                        // An "id" query value means the page was opened for one employee, so it
                        // shows Back, loads and selects that employee, and runs the report search
                        // at once. The report filter uses only the selected employees, so running
                        // it before the dates are set below doesn't change what it builds.
                        if (Request.QueryString["id"] != null)
                        {
                            divbackbutton.Visible = true;
                            SelectEmployee();
                            SearchAttendance_Click (sender, null);
                        }
                        // "schdate" sets both pickers to a single day; otherwise both default to
                        // the current time. "Startdate" is read afterwards and overrides either
                        // choice. It needs "Enddate" as well: a missing Enddate makes ToString
                        // throw, and the catch reports it.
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
                    // Admin-group members get the all-employees option and the full list. Other
                    // users keep whatever the radio handlers load.
                    CheckLoginUserHasTeamToShowAttendance();
                divTeam.Style["display"] = "";
                    PopulateCalenderPeriod();
                    // When the functional-team radio is already checked, the handler is called
                    // directly to load that team. The handler also clears the message area.
                    if (rbFuncTeam.Checked)
                        rbFuncTeam_CheckedChanged(null, null);
                    
                    RefreshUrl();
            }
            catch (Exception ex)
            {
                // Maps the exception text to a screen-specific or standard message. A null result
                // means there is no mapping, so the raw text is shown instead.
                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
        }
        #region Events
              
        /// <summary>
        /// Builds the employee filter for the qualification report from the selected list items and
        /// opens the report in a popup. Two forms are kept: stbRes holds raw IDs for the URL's sys
        /// parameter, and stbempres holds each ID quoted with single quotes doubled, for
        /// Session["ReportData"]. Example: selecting 12 and 15 gives "EmpQual.EMP_ID In(12,15) "
        /// and "EmpQual.EMP_ID In('12','15') ". With nothing selected, both stay empty.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder stbemp = new StringBuilder();

                StringBuilder stbRes = new StringBuilder();

                StringBuilder stbempres = new StringBuilder();

                StringBuilder stbres = new StringBuilder();

                // Action permission for running the report. Without it, the thrown message is
                // shown through the catch below.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                    {
                        string Token = ((Dictionary<string, string>)(HttpContext.Current.Session["User"]))["Token"];
                        // ListControl.Text returns the selected value or an empty string, never
                        // null, so this branch always runs.
                        if (lsbEmployee.Text != null)
                        {
                            ListItemCollection oList = lsbEmployee.Items;
                            foreach (ListItem item in oList)
                            {
                                if (item.Selected)
                                {
                                    stbres.Append("'" + item.Value.Replace("'", "''") + "',");
                                    stbemp.Append(item.Value + ",");
                                }
                            }
                            // Runs only when at least one item was selected. It drops the trailing
                            // comma and wraps the list in an In(...) clause followed by " AND ".
                            if (stbemp.ToString().EndsWith(","))
                            {
                                stbemp = stbemp.Remove(stbemp.Length - 1, 1);
                                stbRes.Append("EmpQual.EMP_ID In(" + stbemp.ToString() + ") AND ");
                                stbres = stbres.Remove(stbres.Length - 1, 1);
                                stbempres.Append("EmpQual.EMP_ID In(" + stbres.ToString() + ") AND ");
                            }
                            // Remove(Length - 5, 4) strips " AND" from the trailing " AND ",
                            // leaving a single trailing space. The same offsets work for both
                            // builders because both end in the same suffix.
                            if (stbRes.Length > 0)
                            {
                                stbRes = stbRes.Remove(stbRes.Length - 5, 4);
                                stbempres = stbempres.Remove(stbempres.Length - 5, 4);
                            }


                            // Stores the StringBuilder object itself in session, not its string
                            // value.
                            Session["ReportData"] = stbempres; 
                            
                            ClientScriptManager cs = Page.ClientScript;
                            // Concatenating stbRes calls its ToString, so the URL carries the
                            // unquoted filter. The script is registered under the "OpenWindow"
                            // key, and a second registration with the same type and key in one
                            // response is ignored.
                            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptqualificationinfo&sys=" + stbRes + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);
                            // Hides the client progress indicator through the page's
                            // $.hideprogress function.
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            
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
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);

            }
        }
       
        /// <summary>
        /// Returns to index.aspx, keeping the M and S menu values from the query string and passing
        /// the session token as sys.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string Token = ((Dictionary<string, string>)(HttpContext.Current.Session["User"]))["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + Token);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        #endregion
        #region Export
        /// <summary>
        /// Word export. When the user holds this action permission, the buttons and menus are
        /// refreshed. Any failure shows the mapped or raw message and still refreshes.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    RefreshUrl();
                }

            }
            catch (System.Exception exc)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string strmsg = Utilities.GetExceptionMessage(exc.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exc.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message

                RefreshUrl();
            }

        }

        /// <summary>
        /// Same pattern as the Word export, using the PDF export permission identifier.
        /// </summary>
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RefreshUrl();
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message

                RefreshUrl();
            }


        }

        /// <summary>
        /// Same pattern as the Word export, using the Excel export permission identifier.
        /// </summary>
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    RefreshUrl();
                }

            }
            catch (System.Exception exc)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string strmsg = Utilities.GetExceptionMessage(exc.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exc.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message

                RefreshUrl();
            }
        }

        /// <summary>
        /// Same pattern as the Word export, using the CSV export permission identifier.
        /// </summary>
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)(Session["User"]))["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {
                    RefreshUrl();
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message

                RefreshUrl();
            }
        }

        #endregion
        /// <summary>
        /// Loads the user's functional team into the list when this radio is checked, then clears
        /// any earlier message. Page_Load calls it with null arguments, which it never reads.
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
                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads the user's administrative team into the list when this radio is checked. ClearForm
        /// runs whether or not the radio is checked.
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
                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads every employee into the list when this radio is checked. ClearForm runs whether or
        /// not the radio is checked.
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
                string strmsg = Utilities.GetExceptionMessage(ex.Message);
                if (strmsg != null) // To show the screen specific or standard message
                    Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Handles three row commands of the attendance grid. EditAtten hides the row's labels and
        /// Edit button and shows the editors with Update and Cancel, CancelAtten reverses that, and
        /// UpdateAtten validates and saves. Edit and Cancel are tested with separate ifs and Update
        /// hangs off Cancel's else, but the command names differ, so at most one block runs. Every
        /// FindControl result is cast and used directly, so the row template must contain each
        /// named control in the named column.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem editedItem = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)editedItem["Action"].FindControl("lnkUpdate");
                ImageButton btnCancel = (ImageButton)editedItem["Action"].FindControl("lnkCancel");
                ImageButton btnEdit = (ImageButton)editedItem["Action"].FindControl("lnkEdit");
                Label lblLeavetype = (Label)editedItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox ddlLeaveType = (RadComboBox)editedItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker TimePickerin = (RadTimePicker)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblin = (Label)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker TimePickerout = (RadTimePicker)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblout = (Label)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtremarks = (TextBox)editedItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)editedItem["ATD_REMARKS"].FindControl("lblRemarks");
                RadComboBox ddllate = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lbllate = (Label)editedItem["ATD_LATE_IN"].FindControl("lblLate");


                btnEdit.Visible = false;
                lblLeavetype.Visible = false;
                lblin.Visible = false;
                lblout.Visible = false;
                lblRemarks.Visible = false;
                lbllate.Visible = false;


                btnUpdate.Visible = true;
                btnCancel.Visible = true;
                ddlLeaveType.Visible = true;
                TimePickerin.Visible = true;
                TimePickerout.Visible = true;
                txtremarks.Visible = true;
                ddllate.Visible = true;

                // Each path hides the client progress indicator once the server work is done.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem editedItem = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)editedItem["Action"].FindControl("lnkUpdate");
                ImageButton btnCancel = (ImageButton)editedItem["Action"].FindControl("lnkCancel");
                ImageButton btnEdit = (ImageButton)editedItem["Action"].FindControl("lnkEdit");
                Label lblLeavetype = (Label)editedItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox ddlLeaveType = (RadComboBox)editedItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker TimePickerin = (RadTimePicker)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblin = (Label)editedItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker TimePickerout = (RadTimePicker)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblout = (Label)editedItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtremarks = (TextBox)editedItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)editedItem["ATD_REMARKS"].FindControl("lblRemarks");
                RadComboBox ddllate = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lbllate = (Label)editedItem["ATD_LATE_IN"].FindControl("lblLate");

                btnEdit.Visible = true;
                lblLeavetype.Visible = true;
                lblin.Visible = true;
                lblout.Visible = true;
                lblRemarks.Visible = true;
                // Cancel hides the late combo and shows its label along with the other labels,
                // returning the row to display state.
                ddllate.Visible = false;

                btnUpdate.Visible = false;
                btnCancel.Visible = false;
                ddlLeaveType.Visible = false;
                TimePickerin.Visible = false;
                TimePickerout.Visible = false;
                txtremarks.Visible = false;
                lbllate.Visible = true;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                RadComboBox ddlLType = (RadComboBox)item["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker TimePickerin = (RadTimePicker)item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                RadTimePicker TimePickerout = (RadTimePicker)item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                TextBox txtremarks = (TextBox)item["ATD_REMARKS"].FindControl("txtRemarksEdit");
                RadComboBox ddl = (RadComboBox)item["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)item["ATD_LATE_IN"].FindControl("lblLate");

                // Reads the row's data keys. The grid must declare CLP_ID, ATS_ID, EMP_ID, ASS_ID,
                // ATD_DISASTER_TAG, ATD_LATEIN_ALLOWED and ATD_EARLYOUT_ALLOWED as key names. A
                // DBNull key becomes an empty string through ToString, and ASS_ID must parse as an
                // integer.
                string CLP_ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CLP_ID"].ToString();
                string Shift = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATS_ID"].ToString();
                string EMP_ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                int AssId = int.Parse(((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ASS_ID"].ToString());
                string disastertag = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                string LateinExcuse = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();
                string Earlyoutexcuse = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();

                IBLAttendanceSchedule oBLASch;
                IBLAttendanceShift oBLASft;
                IBLAttendanceSchedule oBLASchadjustment;
                IEnvelope _env, _envShift, _endShiftforAdjustment;

                AttendanceScheduleSchema _oSch;
                int status;
                DataSet dsTime;
                try
                {

                    oBLASch = AttendanceBLFactory.GetAttendanceSchedule();
                    oBLASft = AttendanceBLFactory.GetAttendanceShift();
                    oBLASchadjustment = AttendanceBLFactory.GetAttendanceSchedule();
                    _env = new Envelope();
                    _envShift = new Envelope();
                    _endShiftforAdjustment = new Envelope();
                    _oSch = new AttendanceScheduleSchema();
                    status = 0;
                    

                    // The row's shift ID loads the shift definition. With no shift, the update
                    // stops before anything is saved.
                    if (Shift != "")
                    {
                        _envShift.SetMaster(Shift);
                        dsTime = (DataSet)oBLASft.GetByID(_envShift).GetMaster();
                    }
                    else
                        throw new Exception("There is no Shift assign");
                    #region Attendance Process

                    #region Calcaulte Early In Early out-Late In-Late Out
                    // First pass of tags, taken from the shift's window columns. EarlyInTag is 1
                    // when arrival falls in [ATS_TIME_EARLYIN, ATS_START_TIME). A missing start or
                    // end time aborts the update, while missing window columns just leave the tag
                    // unset. An unset time picker converts to the year-one date, whose time of day
                    // is midnight.
                    if (dsTime.Tables[0].Rows[0]["ATS_START_TIME"] != System.DBNull.Value)
                    {
                        if (dsTime.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != System.DBNull.Value)
                            _oSch.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(TimePickerin.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");

                    if (dsTime.Tables[0].Rows[0]["ATS_TIME_END"] != System.DBNull.Value)
                    {
                        if (dsTime.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != System.DBNull.Value)
                            _oSch.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(TimePickerout.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");
                    // LateInTag and LateOutTag are 1 when the actual time reaches the shift's late
                    // threshold, compared by time of day only.
                    if (dsTime.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != System.DBNull.Value)
                    {
                        _oSch.LateInTag = CalcualteLateIn(Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(TimePickerin.SelectedDate));
                    }
                    if (dsTime.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != System.DBNull.Value)
                    {
                        _oSch.LateOutTag = CalcualteLateOut(Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(TimePickerout.SelectedDate));
                    }

                    
                    // Second pass, which replaces a first-pass tag whenever its own condition
                    // holds. Here EarlyInTag becomes 1 when arrival is before the shift start.
                    // Example: with start 09:00 and arrival 08:50 the tag is 1, whatever the
                    // early-in window.
                    if (TimePickerin.SelectedDate.HasValue)
                        {
                            _oSch.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(TimePickerin.SelectedDate), Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_START_TIME"]));
                        }
                   // A late combo set to "0" forces LateInTag to 0. Otherwise the tag is
                   // recomputed as "arrival after shift start". That recompute is skipped when the
                   // disaster tag is "1" or "3" or late-in was excused, so the first-pass value
                   // stays.
                   if (ddl.SelectedValue != "0")
                   {

                       if (disastertag != "1" && disastertag != "3" && LateinExcuse != "1")
                       {
                           if (TimePickerin.SelectedDate.HasValue)
                           {
                               _oSch.LateInTag = CalcualteLatein(Convert.ToDateTime(TimePickerin.SelectedDate), Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_START_TIME"]));
                           }
                       }
                     }
                   else if (ddl.SelectedValue == "0")
                   {
                       _oSch.LateInTag = 0;
                   }
                   // EarlyOutTag becomes 1 when departure is before the shift end. This is skipped
                   // for disaster tags "2" and "3" or an excused early out, which keeps the
                   // first-pass value.
                   if (disastertag != "2" && disastertag != "3" && Earlyoutexcuse != "1")
                   {
                       if (TimePickerout.SelectedDate.HasValue)
                       {
                           _oSch.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(TimePickerout.SelectedDate), Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_TIME_END"]));
                       }
                   }
                    // LateOutTag becomes 1 when departure is after the shift end, with no excuse
                    // or disaster checks.
                    if (TimePickerout.SelectedDate.HasValue)
                    {
                        _oSch.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(TimePickerout.SelectedDate), Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }
                                      
                    #endregion Calcaulte Early In Early out-Late In-Late Out
                    // An empty EMP_ID leaves the schema's employee unset, while an empty CLP_ID
                    // aborts the update.
                    if (EMP_ID != "")
                        _oSch.EmployeeID = EMP_ID;
                    if (CLP_ID != "")
                        _oSch.PeriodID = Convert.ToInt32(CLP_ID);
                    else
                        throw new Exception("Period Id is missing");
                    // A missing arrival or departure sets the matching miss tag to 1 and leaves
                    // that actual time at its default value.
                    if (TimePickerin.SelectedDate.HasValue)
                    {
                        _oSch.ActualArrivalTime = TimePickerin.SelectedDate.Value;

                        _oSch.InMissTag = 0;
                    }
                    else
                        _oSch.InMissTag = 1;
                    _oSch.WorkedHours = 0;
                    if (TimePickerout.SelectedDate.HasValue)
                    {
                        _oSch.ActualDepartureTime = TimePickerout.SelectedDate.Value;
                        _oSch.OutMissTag = 0;
                    }
                    else
                        _oSch.OutMissTag = 1;
                    _oSch.WorkedHours = 0;

                    // A missing arrival or departure requires a leave type. The placeholder item
                    // carries value "0".
                    if (TimePickerin.SelectedDate == null && ddlLType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    if (TimePickerout.SelectedDate == null && ddlLType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");

                    // Index 0 is the placeholder, so only a real leave type is stored; otherwise
                    // the field is null.
                    if (ddlLType.SelectedIndex > 0)
                    {                      
                            _oSch.LeaveTypeID = ddlLType.SelectedValue;                       
                    }
                    else
                        _oSch.LeaveTypeID = null;

                    _oSch.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_oSch.ActualArrivalTime, _oSch.ActualDepartureTime));

                    _oSch.Status = 1;
                    // Worked hours count only when both times exist, and this is the assignment
                    // that stands. Example: 09:00 to 17:30 gives 8.30, meaning 8 hours 30 minutes,
                    // not 8.3 hours.
                    if (TimePickerin.SelectedDate.HasValue && TimePickerout.SelectedDate.HasValue)
                        _oSch.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_oSch.ActualArrivalTime, _oSch.ActualDepartureTime));
                    else
                        _oSch.WorkedHours = 0;

                    // Remarks are mandatory. The checks below also reject a leave type when both
                    // times exist, and a departure earlier than the arrival. Every one of these
                    // throws before EditTeamManualAttendance, so a failed check saves nothing.
                    if (txtremarks.Text != "")
                        _oSch.Remarks = txtremarks.Text;
                    else
                        throw new Exception("Please Enter Remarks");
                    if (TimePickerin.SelectedDate.HasValue && TimePickerout.SelectedDate.HasValue)
                    {
                        if (ddlLType.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }
                    if (TimePickerin.SelectedDate.HasValue && TimePickerout.SelectedDate.HasValue)
                    {
                        if (TimePickerout.SelectedDate.Value < TimePickerin.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");
                    }
                    // Late minutes count only when the late combo isn't "0" and arrival's time of
                    // day is after the shift start. Example: start 09:00 and arrival 09:40 give
                    // 40.
                    if (ddl.SelectedValue != "0")
                    {
                        if (TimePickerin.SelectedDate.HasValue && TimePickerin.SelectedDate.Value.TimeOfDay > Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                        {
                            _oSch.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(dsTime.Tables[0].Rows[0]["ATS_START_TIME"]), _oSch.ActualArrivalTime));
                        }
                        else
                            _oSch.LateMinutes = 0;
                    }
                    else if (ddl.SelectedValue == "0")
                        _oSch.LateMinutes = 0;

                    

                    // Records the logged-in employee as the editor and the row's ASS_ID as the
                    // record ID, then sends the schema.
                    _oSch.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    _oSch.ID = Convert.ToInt32(AssId);
                    _env.SetMaster(_oSch);
                    status = oBLASch.EditTeamManualAttendance(_env);
                    #endregion

                    // A status of 1 re-runs the attendance search and shows success. Any other
                    // value leaves the message area unchanged.
                    if (status == 1)
                    {
                        SearchAttendanceBycri();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strmsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strmsg != null) // To show the screen specific or standard message
                        Utilities.SetMessage(lblMessage, strmsg, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error); //System Generated Message
                    // Errors also hide the progress indicator, so it doesn't keep showing after a
                    // failed update.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
        }
        /// <summary>
        /// Skips the initial load. Every later rebind re-runs SearchAttendanceBycri with the
        /// current pickers and list selection.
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
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// For each data row in display mode: fills the leave-type editor with a "Please Select"
        /// item (value "0") plus the employee's leave types, and preselects the row's LT_ID. It
        /// also sets the late combo from ATD_LATE_IN and hides Edit on the user's own row. The
        /// leave-type lookup runs once per row.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !(e.Item.IsInEditMode))
            {
                string empId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                IBLAttendanceSchedule oBLPRSch = AttendanceBLFactory.GetAttendanceSchedule();
                DataSet dslType = (DataSet)oBLPRSch.GetLeaveTypeByEmpId(empId).GetMaster();
                if (dslType.Tables[0].Rows.Count > 0)
                {

                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem editedItem = (GridDataItem)e.Item;
                    RadComboBox ddllType = (RadComboBox)editedItem["LT_ID"].FindControl("ddlEditLeaveType");
                    if (ddllType != null)
                    {
                        ddllType.Items.Add(item);
                        foreach (DataRow row in dslType.Tables[0].Rows)
                        {

                            item = new RadComboBoxItem();
                            item.Value = row["LT_ID"].ToString();
                            item.Text = row["LT_DESCRIPTION"].ToString();
                            ddllType.Items.Add(item);
                        }


                        string LTId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();
                        foreach (RadComboBoxItem itm in ddllType.Items)
                        {
                            // Matches on the part of the item value before the first comma, skips
                            // the placeholder, and stops at the first match.
                            if (itm.Value == "0")
                                continue;
                            else if (itm.Value.Split(',')[0].Equals(LTId))
                            {
                                itm.Selected = true;
                                break;
                            }
                        }
                    }

                }
                string LateIn = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();
                // Only "1" and "0" select a late-combo value; any other value leaves the combo at
                // its default.
                if (LateIn.ToString() == "1" || LateIn.ToString() == "0")
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "3";
                    item.Text = "Please Select";
                    if (LateIn.ToString() == "1")
                    {
                        GridDataItem editedItem = (GridDataItem)e.Item;
                        RadComboBox ddllLate = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddllLate.SelectedValue = "1";
                    }
                    else if(LateIn.ToString() =="0")
                    {
                        GridDataItem editedItem = (GridDataItem)e.Item;
                        RadComboBox ddllLate = (RadComboBox)editedItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddllLate.SelectedValue = "0";
                    }

                }

                string emp_id = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                GridDataItem editedItemedit = (GridDataItem)e.Item;
                ImageButton btnEdit = (ImageButton)editedItemedit["Action"].FindControl("lnkEdit");

                // Users can't edit their own attendance row: Edit is hidden when the row's EMP_ID
                // equals the logged-in employee's ID.
                if (emp_id == CommonMethods.UserContext.EmployeeID)

                    btnEdit.Visible = false;

                else

                    btnEdit.Visible = true;
            }
        }
        #region Helper_Method
        /// <summary>
        /// Sets the Master page's title to "Qualification", shows the content column, menus and
        /// groups, and turns the employee list into a jQuery multiselect with its divider at half
        /// width. The Master page must contain contenttitle and contentcolumn, and S must be an
        /// integer query value.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Qualification";
            HtmlGenericControl divcontent = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divcontent.Visible = true;
            UXUtilities.ShowMenus(Master, 8, int.Parse(Convert.ToString(Request.QueryString["S"])), 0);
            UXUtilities.ShowGroups(Master, 8);

            //Change ListBox Min-Max selection to Check Box
            lsbEmployee.Attributes.Add("class", "multiselect");
            //Created JavaScript for Jquery CheckBox
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }
        #region Criteria
        /// <summary>
        /// Builds " BETWEEN &lt;from&gt; AND &lt;today&gt;", running from Monday of the current
        /// week to today. Each date is formatted for the configured database by
        /// GlobalVariableClass.SetDateFormat. DayOfWeek numbers Sunday 0 and Monday 1, and the loop
        /// steps back dayofweek - 1 days. Example: on Thursday (4) it steps back three days to
        /// Monday, while on Monday and Sunday it doesn't step, so the range is today alone.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
          
            string strCri = string.Empty;
            DateTime dtcurrentDate = System.DateTime.Now.Date;
            DateTime dtnextDate = System.DateTime.Now.Date;
            Database appDB = DatabaseFactory.CreateDatabase();

            int dayofweek=Convert.ToInt32(System.DateTime.Now.DayOfWeek);
           
            for (int i = 1; i < dayofweek; i++)
            {
                dtcurrentDate=dtcurrentDate.AddDays(-1);
            }

            strCri = " BETWEEN " + GlobalVariableClass.SetDateFormat(dtcurrentDate, appDB) + " AND " + GlobalVariableClass.SetDateFormat(dtnextDate, appDB);
                   
            return strCri;
        }
        /// <summary>
        /// Returns "00:00:00" for null or empty input, and the input unchanged otherwise.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string timevalue = string.Empty;
            if (_value == "")
                timevalue = "00:00:00";
            else if (_value == null)
                timevalue = "00:00:00";
            else
                timevalue = _value;

            return timevalue;
        }
        /// <summary>
        /// Returns the span from _in to _out as hours and minutes packed into a double, so 1 hour
        /// 30 minutes becomes "1.30", read as 1.3. It returns 0 when either argument equals the
        /// default DateTime (matched by its text form) or when _out is before _in. Only the Hours
        /// and Minutes components are used, so whole days in the span are dropped. Example: 08:00
        /// to 17:05 gives 9.05.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string hours = string.Empty;
            double _hours = 0;
            int hh = 0;
            int mm = 0;
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }
            else
            {
                if (_in <= _out)
                {
                    TimeSpan ts = _out.Subtract(_in);
                    hh = ts.Hours;
                    mm = ts.Minutes;
                    hours = hh + "." + mm.ToString("00");
                    _hours = Convert.ToDouble(hours);

                    return _hours;
                }
                else
                    return _hours;
            }

        }
        /// <summary>
        /// Returns whole minutes from _shiftTime to _in as hours*60 + minutes. It returns 0 when
        /// either argument is the default DateTime or _in isn't later, comparing full date and
        /// time. Example: 09:00 to 09:25 gives 25. As in CalculateWorkHours, whole days in the span
        /// are dropped.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string hours = string.Empty;
            double _hours = 0;
            int hh = 0;
            int mm = 0;
            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _hours;
            }
            else
            {
                if (_in > _shiftTime)
                {
                    TimeSpan ts = _in.Subtract(_shiftTime);
                    hh = ts.Hours;
                    mm = ts.Minutes;
                    hours = hh + "." + mm;
                    _hours = hh * 60 + mm;

                    return _hours;
                }
                else
                    return _hours;
            }

        }
        /// <summary>
        /// Returns 1 when arrival's time of day lies in [_shiftearlyIn, _shiftStartTime). Example:
        /// with window 08:30 and start 09:00, arrival 08:45 gives 1, while 08:15 or 09:00 gives 0.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when departure's time of day lies between the shift end and _shiftearlyOut,
        /// both ends inclusive. Example: with end 17:00 and bound 17:30, departure 17:10 gives 1
        /// and 16:50 gives 0.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when arrival's time of day is at or after the late-in threshold. A 09:15
        /// threshold with a 09:15 arrival gives 1.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when departure's time of day is at or after the late-out threshold, inclusive
        /// like CalcualteLateIn.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when the first argument's time of day is strictly before the second's. The
        /// update passes arrival, then shift start.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when the first argument's time of day is strictly after the second's. The
        /// update passes arrival, then shift start, so arriving exactly on time gives 0.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Two-argument overload, chosen over the three-argument one by argument count. Returns 1
        /// when departure's time of day is before the shift end.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns 1 when the first argument's time of day is strictly after the second's. The
        /// update passes departure, then shift end.
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Asks the setup logic for the period ID of the current date and returns it.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            SetUpCons.IBLCalenderPeriod oBLCPeri = SetUpBLFactory.GetCalenderPeriod();
            return oBLCPeri.GetPeriodByCurrentDate();
        }
        /// <summary>
        /// Fetches every employee's attendance for the current-week range built by
        /// CurrentWeekAttendanceCriteria.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {

            IBLAttendanceSchedule oBLatSch = AttendanceBLFactory.GetAttendanceSchedule();

            string criteria = CurrentWeekAttendanceCriteria();

            DataSet dsAllemp = (DataSet)oBLatSch.GetAllEmployeesAttendance(criteria).GetMaster();
            if (dsAllemp.Tables.Count > 0)
            {
            }
        }
        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy, treating the weekend as non-working.
        /// Monday goes back 3 days and Sunday 2 to reach Friday; every other day, Saturday
        /// included, goes back 1.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            DateTime dtPreviousDate = System.DateTime.Now.Date;
            if (System.DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                dtPreviousDate = dtPreviousDate.AddDays(-3);
            else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                dtPreviousDate = dtPreviousDate.AddDays(-2);
            else
                dtPreviousDate = dtPreviousDate.AddDays(-1);

            return dtPreviousDate.ToString("MM/dd/yyyy");
        }

        #region TooltipTime
        /// <summary>
        /// Builds a "Between 'from' AND 'to'" clause in MM/dd/yyyy from the pickers. An empty
        /// picker converts to the year-one date, so when only one is set the range collapses to
        /// that single day. With neither set, the result is empty. The two inner ifs can't both
        /// apply, since that branch runs only when at least one picker is empty.
        /// </summary>
        private string DateCriteria()
        {
            string strCriteria = string.Empty;
            DateTime dtCurrentDate;

            dtCurrentDate = new DateTime();
            DateTime dtTodate;
            dtTodate = new DateTime();
            dtCurrentDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtTodate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            if (dtCurrentDate != Convert.ToDateTime("01-01-0001") && dtTodate != Convert.ToDateTime("01-01-0001"))
            {
                strCriteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            else
            {
                if (dtCurrentDate != Convert.ToDateTime("01-01-0001"))
                {
                    strCriteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                if (dtTodate != Convert.ToDateTime("01-01-0001"))
                {
                    strCriteria = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
            }

            return strCriteria;
        }
        #endregion
        #region Team Search
        /// <summary>
        /// Builds a team attendance filter. It matches the user's employee ID against
        /// PLAC.JBT_ID_FUNC or PLAC.JBT_ID_ADMIN depending on the radio, and adds an
        /// ATD_SCHEDULE_DATE range built the same way as in DateCriteria; each part ends in " AND
        /// ". The Length &gt; 5 check confirms at least one part was added, after which the
        /// trailing " AND" is stripped and the filter goes to GetTeamAttendaceByCri.
        /// </summary>
        private void TeamSearch()
        {
            DateTime dtCurrentDate;
            dtCurrentDate = new DateTime();
            DateTime dtTodate;
            dtTodate = new DateTime();
            dtCurrentDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtTodate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder sbTeam = new StringBuilder();

            if (rbFuncTeam.Checked)
                sbTeam.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                sbTeam.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if (dtCurrentDate != Convert.ToDateTime("01-01-0001") && dtTodate != Convert.ToDateTime("01-01-0001"))
            {
                sbTeam.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + @"' AND ");
            }
            else
            {
                if (dtCurrentDate != Convert.ToDateTime("01-01-0001"))
                {
                    sbTeam.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString ("MM/dd/yyyy") + @"' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + @"' AND ");
                }
                if (dtTodate != Convert.ToDateTime("01-01-0001"))
                {
                    sbTeam.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString ("MM/dd/yyyy") + @"' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + @"' AND ");
                }
            }
            IBLAttendanceSchedule oBLSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet dsattendance = new DataSet();
            if (sbTeam.Length > 5)
            {
                sbTeam = sbTeam.Remove(sbTeam.Length - 5, 4);
                dsattendance = (DataSet)oBLSchedule.GetTeamAttendaceByCri(sbTeam.ToString()).GetMaster();
            }
        }
        #endregion
        #region Own Search
        private void MyAttendanceSeach()
        {
          
        }
        #endregion

        /// <summary>
        /// Loads and selects the employee named by the "id" query value, when one is present.
        /// </summary>
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }


        }
        /// <summary>
        /// Fills the list with the user's functional team and appends the user's team boss as an
        /// extra row, so both can be picked. The boss row is copied column by column, with
        /// EMP_FULLNAME from the boss data mapped to EMPFULLNAME, so the team table must have all
        /// six columns. With no boss row, the list holds the team alone.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            SetUpCons.IBLEmployee oBLBll = SetUpBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dsEmp = (DataSet)oBLBll.GetSelectFunctionalToTeam(_env).GetMaster();
            DataSet dsBoss = (DataSet)oBLBll.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow drEmp = dsEmp.Tables[0].NewRow();
                drEmp["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                drEmp["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                drEmp["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                drEmp["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                drEmp["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                drEmp["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                dsEmp.Tables[0].Rows.Add(drEmp);
            }
            lsbEmployee.DataSource = dsEmp.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();


        }
        /// <summary>
        /// Binds the single employee given by "id" and selects the first item. The list must end up
        /// with at least one item; otherwise Items[0] throws and Page_Load's catch shows the error.
        /// </summary>
        private void SelectEmployee()
        {
            #region pop
            IBLAttendanceSchedule oBLSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope env = new Envelope();
            env.SetMaster(Request.QueryString["id"].ToString());
            DataSet ds = (DataSet)oBLSchedule.GetEmployee(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = ds.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
              
            }
            lsbEmployee.DataBind();
            lsbEmployee.Items[0].Selected = true;

            #endregion

        }

        /// <summary>
        /// Same as PopulateFunctionalTeamMember, but for the administrative team. The boss row is
        /// appended the same way and the same six columns are required.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            SetUpCons.IBLEmployee oBLBll = SetUpBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dsEmp = (DataSet)oBLBll.GetSelectAdminstrativeToTeam(_env).GetMaster();
            DataSet dsBoss = (DataSet)oBLBll.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow drEmp = dsEmp.Tables[0].NewRow();
                drEmp["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                drEmp["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                drEmp["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                drEmp["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                drEmp["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                drEmp["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                dsEmp.Tables[0].Rows.Add(drEmp);
            }
            lsbEmployee.DataSource = dsEmp.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();

        }
        /// <summary>
        /// Clears the list first so no earlier team rows remain, then binds every employee using
        /// EMP_FULLNAME as the text.
        /// </summary>
        private void GetAllEmployee()
        {
            lsbEmployee.Items.Clear();
            SetUpCons.IBLEmployee oBLBll = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            DataSet dtempls = (DataSet)oBLBll.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = dtempls.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
            
        }
        #region Attendance
        /// <summary>
        /// Runs the attendance query for the selected employees and the picker dates. Selected IDs
        /// are quoted with single quotes doubled, giving "EMP.EMP_ID In('a','b') ", and with no
        /// selection the criteria string is empty. Each row gets a Status column: ATD_STATUS "0"
        /// becomes Scheduled, "1" becomes Imported, and anything else stays empty. Found rows show
        /// the export buttons; an empty result writes a no-attendance message without changing the
        /// icons.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            IBLAttendanceSchedule oBLPR = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope _env = new Envelope();
            DataSet dsAtt = new DataSet();
            ArrayList arr = new ArrayList();          

            DateTime dtCurrentDate;
            dtCurrentDate = new DateTime();           
            DateTime dtTodate;
            dtTodate = new DateTime();          
            // An empty picker passes through as the year-one date.
            dtCurrentDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtTodate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string Srpstr = string.Empty;
            StringBuilder stbemp = new StringBuilder();        
            StringBuilder stbteam = new StringBuilder();
            
            ListItemCollection oList = lsbEmployee.Items;
            foreach (ListItem item in oList)
            {
                if (item.Selected)
                {
                    stbemp.Append("'" + item.Value.Replace("'", "''") + "',");
                }
            }
            if (stbemp.ToString().EndsWith(","))
            {
                stbemp = stbemp.Remove(stbemp.Length - 1, 1);
                stbteam.Append("EMP.EMP_ID In(" + stbemp.ToString() + ") AND ");
            }
            if (stbteam.Length > 0)
            {
                stbteam = stbteam.Remove(stbteam.Length - 5, 4);
            }

            dsAtt = (DataSet)oBLPR.SelectAttendancebyCri(stbteam.ToString(), dtCurrentDate, dtTodate).GetMaster();          
            
            if (dsAtt.Tables[0].Rows.Count > 0)
            {
                if (dsAtt.Tables[0].Rows.Count > 0)
                {
                    dsAtt.Tables[0].Columns.Add("Status");

                    foreach (DataRow dr in dsAtt.Tables[0].Rows)
                    {
                        switch (dr["ATD_STATUS"].ToString())
                        {
                            case "0":
                                dr["Status"] = "Scheduled";
                                break;
                            case "1":
                                dr["Status"] = "Imported";
                                break;
                            default:
                                break;
                        }
                    }

                }
                divExport.Visible = true;

            }
            else
            {
                lblMessage.Text = "There is no Attendance.";
            }
        }
        #endregion

        /// <summary>
        /// Runs the own search for rbOwn, the team search for rbTeam, and both when neither is
        /// checked.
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
        /// Hides both icons and empties the message, using the success style.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", TORSADEX.HR.HRIS.CORE.MessageType.Success);
        }
        /// <summary>
        /// Re-applies UXUtilities.Refresh to all six link buttons, then redraws menus and groups
        /// from the M and S query values. Both values must be present integers, or int.Parse
        /// throws.
        /// </summary>
        private void RefreshUrl()
        {
          
            UXUtilities.Refresh(new LinkButton[] { btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Convert.ToString(Request.QueryString["S"])));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #region Admin_or_Team_Initiailzation
        /// <summary>
        /// Returns true when the general-admin-group lookup returns any row for the employee.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            SetUpCons.IBLEmployeeGroup oBLEmpGroup = SetUpBLFactory.GetEmployeeGroup();
            IEnvelope oenvelope = new Envelope();
            oenvelope.SetMaster(EMP_ID);
            DataSet dsTable = (DataSet)oBLEmpGroup.CheckEmpIsGeneralAdminGroup(oenvelope).GetMaster();

            if (dsTable.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns true when the employee has at least one administrative team member row.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            SetUpCons.IBLEmployee objBLEmployee = SetUpBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)objBLEmployee.GetSelectAdminstrativeToTeam(_env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns true when the employee has at least one functional team member row.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            SetUpCons.IBLEmployee objBLEmployee = SetUpBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)objBLEmployee.GetSelectFunctionalToTeam(_env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Only admin-group members see the all-employees radio, and their list starts with every
        /// employee. For other users nothing changes here.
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
        #endregion
        #endregion
    }
}
