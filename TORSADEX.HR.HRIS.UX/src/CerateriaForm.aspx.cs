/*
 * Runs an attendance criteria page. It fills a multi-select employee list from one of several
 * sources: the logged-in user's functional or administrative team, a single employee named in the
 * query string, or every employee for general-admin users. From the selection and the date pickers
 * it builds SQL-style criteria, then opens a report window or fetches attendance rows. Page_Load
 * does its setup only on the first request; later postbacks go straight to the radio-button,
 * search and grid handlers. The session "User" dictionary supplies the token for every
 * authorization check, and CommonMethods.UserContext.EmployeeID identifies the current user for
 * team lookups and edit rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using CORE = TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using SETUPCORE = TORSADEX.HR.HRIS.SETUP.CORE;
using MODULEHRIS = TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using PROFILECORE = TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Data;
using System.Text;
using ATTENDACE = TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CerateriaForm : BaseClass
        
    {
        
        #region PageLoad
        /// <summary>
        /// All setup runs only on the first, non-postback request. A postback skips everything
        /// here, so the controls keep their view-state values and the event handlers do the work.
        /// Any exception during setup is shown in lblMessage and does not escape the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                /// Ignore javascript postbacks
            }
            else
            {
                try
                {
                    if (!IsPostBack)
                    {
                        // CanView checks the session token against this page's permission
                        // identifier, passing the full query string along. Session["User"] is cast
                        // to a string dictionary, so a missing session entry throws here and lands
                        // in the catch below.
                        UXUtilities.CanView(((Dictionary<string,string >)
                            (Session["User"]))["Token"] ,
                            "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());
                        UXUtilities.Refresh(btnSearch,btnBack);
                        // OnLoad parses S from the query string, so a missing or non-numeric S
                        // throws at this point and the catch reports it.
                        this.OnLoad();

                        // With an id in the query string the page opens for one employee. The back
                        // link is shown, that employee is bound and preselected, and the search
                        // handler runs at once, so the report window opens on the first load.
                        if (Request.QueryString["id"] != null)
                        {
                            divbackbutton.Visible = true;
                            SelectEmployee();
                            
                            // Passing null EventArgs is enough because SearchAttendance_Click
                            // reads only the list selection and the session. It runs before the
                            // dates below are set, and it does not use them.
                            this.SearchAttendance_Click(sender, null);
                        }
                        // Both pickers default to the schdate value, or to the current time when
                        // schdate is absent. A Startdate further down overrides both, so Startdate
                        // wins when both are given.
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
                        // Enddate is converted whenever Startdate is present, with no null check
                        // of its own. Both values must therefore be present and parseable,
                        // otherwise the catch shows the conversion error.
                        if (Request.QueryString["Startdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Startdate"].ToString());
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Enddate"].ToString());
                        }
                    }

                    // Only general-admin users get the All Employee option and the full list
                    // loaded here.
                    CheckLoginUserHasTeamToShowAttendance();
                    // Clearing the inline display style makes divTeam visible, whatever the markup
                    // set.
                    divTeam.Style["display"] = "";
                    PopulateCalenderPeriod();
                    // If the functional-team option is checked, its handler is called directly so
                    // the list holds the user's functional team. That DataBind replaces any list
                    // bound earlier in this method.
                    if (rbFuncTeam.Checked) 
                        rbFuncTeam_CheckedChanged(null, null);
                    RefreshUrl();
                }
                catch (Exception ex)
                {
                    // The text from GetExceptionMessage is shown when it returns one; on null the
                    // exception's own message is shown instead.
                    string _Message = Utilities.GetExceptionMessage(ex.Message);
                    if (_Message != null)
                        Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    RefreshUrl();
                }
            }
        } 
        #endregion

        #region SearchAttendance
        /// <summary>
        /// Builds an EMP.EMP_ID In(...) criterion from the selected employees and stores it in
        /// Session["ReportData"]. It then registers a script that opens ViewReport.aspx for the
        /// rptpersonalinfo report, with the same criterion in sys. A user without the action
        /// permission gets an exception whose message appears in lblMessage.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder _SbEmployee = new StringBuilder();
                StringBuilder _SbEmployeeReport = new StringBuilder();
                StringBuilder _SbEmployeeForReport = new StringBuilder();
                StringBuilder _SbSys = new StringBuilder();
                HtmlAnchor _HlAttendances = (HtmlAnchor)Master.FindControl("ChildLink1");
                HtmlAnchor _HlUploadAttendance = (HtmlAnchor)Master.FindControl("ChildLink2");
                HtmlAnchor _HlManualAttendance = (HtmlAnchor)Master.FindControl("ChildLink3");
                HtmlAnchor _HlCriteriaForm = (HtmlAnchor)Master.FindControl("ChildLink4");
                HtmlAnchor _HlScheduleCalendar = (HtmlAnchor)Master.FindControl("ChildLink5");
                HtmlAnchor _HlAttendanceReports = (HtmlAnchor)Master.FindControl("ChildLink6");
                HtmlAnchor _HlAttendanceManagement = (HtmlAnchor)Master.FindControl("ChildLink7");
                HtmlAnchor _HlManageShift = (HtmlAnchor)Master.FindControl("ChildLink8");
                HtmlAnchor _HlOverTimeApproved = (HtmlAnchor)Master.FindControl("ChildLink28");
                HtmlAnchor _HlReportsLessTime = (HtmlAnchor)Master.FindControl("ChildLink29");
                HtmlAnchor _HlLateMinutes = (HtmlAnchor)Master.FindControl("ChildLink30");
                HtmlAnchor _HlNoOFMinutesWorked = (HtmlAnchor)Master.FindControl("ChildLink31");
                // The action permission is checked with the session token before any criterion is
                // built. On failure the else branch throws, so the user sees the message.
                if (UXUtilities.IsAuthorizedForAction
                    (((Dictionary<string,string >)
                            (Session["User"]))["Token"]
                    , "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {
                    string _Token = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                    //Check Employee
                    if (lsbEmployee.Text != null)
                    {
                        System.Web.UI.WebControls.ListItemCollection _items = lsbEmployee.Items;
                        foreach (ListItem _item in _items)
                        {
                            if (_item.Selected)
                            {

                                // Each selected value is wrapped in single quotes with any
                                // embedded quote doubled, giving a comma-separated list of SQL
                                // string literals. For example, A1 and O'B become 'A1','O''B',.
                                _SbEmployeeReport.Append("'" + _item.Value.Replace("'", "''") + "',");
                                _SbEmployee.Append("'" + _item.Value.Replace("'", "''") + "',");

                            }//end for checked
                        }// end for each items
                        // A trailing comma exists only when at least one item was selected. With
                        // no selection both criteria stay empty, the session receives an empty
                        // builder, and the report opens with an empty sys.
                        if (_SbEmployee.ToString().EndsWith(","))
                        {
                            _SbEmployee = _SbEmployee.Remove(_SbEmployee.Length - 1, 1);
                            _SbSys.Append("EMP.EMP_ID In(" + _SbEmployee.ToString() + ") AND ");
                               _SbEmployeeReport = _SbEmployeeReport.Remove(_SbEmployeeReport.Length - 1, 1);
                            _SbEmployeeForReport.Append("EMP.EMP_ID In(" + _SbEmployeeReport.ToString() + ") AND ");
                          
                          }
                        if (_SbSys.Length > 0)
                        {
                            // Removes four characters starting five from the end, which is the "
                            // AND" before the final space. For example, "EMP.EMP_ID In('A1') AND "
                            // becomes "EMP.EMP_ID In('A1') ", keeping one trailing space. Both
                            // builders are trimmed the same way.
                            _SbSys = _SbSys.Remove(_SbSys.Length - 5, 4);
                              _SbEmployeeForReport = _SbEmployeeForReport.Remove(_SbEmployeeForReport.Length - 5, 4);
                        }
                        // The StringBuilder object itself is stored in the session, not a string,
                        // so the reader of ReportData receives a StringBuilder.
                        Session["ReportData"] = _SbEmployeeForReport;// Dyanmic criteria


                        ClientScriptManager cs = Page.ClientScript;
                        // The criterion is URL-encoded for the query string, then
                        // JavaScript-encoded so it can sit inside the single-quoted window.open
                        // argument. The window opens when the page renders after this postback.
                        cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptpersonalinfo&sys=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(_SbSys.ToString())) + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);
                        // Registers the client-side $.hideprogress() call to run after this
                        // postback.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }// end Authrized
                else
                {
                    throw new Exception("You are not authorize to view records");
                }
              
            }//End Try
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        } 
        #endregion

        #region Back to Index
        /// <summary>
        /// Returns to index.aspx, carrying over the M and S query values and passing the session
        /// token as sys.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string _Token = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"]
                        + "&S=" + Request.QueryString["S"]
                        + "&sys=" + _Token);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }
        #endregion

        #region WordExport
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction
                    (((Dictionary<string,string >)
                            (Session["User"]))["Token"]
                    , "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {

                    RefreshUrl();

                }// end Authrized
            }//End Try
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _Message = Utilities.GetExceptionMessage(ex.Message);
                if (_Message != null)
                    Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        } 
        #endregion

        #region PDFExport
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction
                    (((Dictionary<string,string >)
                            (Session["User"]))["Token"]
                    , "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RefreshUrl();

                }// end Authrized
            }//End Try
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _Message = Utilities.GetExceptionMessage(ex.Message);
                if (_Message != null)
                    Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        #endregion

        #region ExcelExport
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction
                    (((Dictionary<string,string >)
                            (Session["User"]))["Token"]
                    , "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    RefreshUrl();

                }// end Authrized
            }//End Try
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _Message = Utilities.GetExceptionMessage(ex.Message);
                if (_Message != null)
                    Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        #endregion

        #region CSVExport
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction
                    (((Dictionary<string,string >)
                            (Session["User"]))["Token"]
                    , "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {

                    RefreshUrl();

                }// end Authrized
            }//End Try
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _Message = Utilities.GetExceptionMessage(ex.Message);
                if (_Message != null)
                    Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        #endregion

        #region GetFunctionalTeamMember

        /// <summary>
        /// Rebinds the employee list to the functional team when this option is checked, and always
        /// clears the status message and images. Page_Load also calls it with null arguments.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                    PopulateFunctionalTeamMember();
                ClearForm();
             

            }//End Try
            catch (Exception ex)
            {
               
                string _Message = Utilities.GetExceptionMessage(ex.Message);
                if (_Message != null)
                    Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
        #endregion


        #region GetAdministrativeTeamMember

        /// <summary>
        /// Administrative-team counterpart of the functional-team handler. Its DataBind replaces
        /// the previous list, so selections made from another source are lost.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam.Checked)
                    PopulateAdministrativeTeamMember();
                ClearForm();


            }//End Try
            catch (Exception ex)
            {

                string _Message = Utilities.GetExceptionMessage(ex.Message);
                if (_Message != null)
                    Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
        #endregion


        #region GetAllEmployee

        /// <summary>
        /// Loads every employee when checked. This option is made visible only for general-admin
        /// users.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                
                if (rbAllEmployee.Checked)
                    GetAllEmployee();
                ClearForm();


            }//End Try
            catch (Exception ex)
            {

                string _Message = Utilities.GetExceptionMessage(ex.Message);
                if (_Message != null)
                    Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
        #endregion


        #region CRUDOperation


       #region Update and Cancel Attendance
        /// <summary>
        /// Handles three custom row commands. EditAtten and CancelAtten only swap visibility
        /// between a row's display labels and its editors, with no data reload. UpdateAtten reads
        /// the editors and row keys, derives the attendance tags from the shift, validates and
        /// saves. Every control is fetched by ID from a named column, so renaming a column or
        /// template control in the markup breaks these lookups.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {
                //Get the GridDataItem of the RadGrid
                GridDataItem _dataItem = (GridDataItem)e.Item;

                ImageButton _btnUpdate = (ImageButton)_dataItem["Action"].FindControl("lnkUpdate");

                ImageButton _btnCancel = (ImageButton)_dataItem["Action"].FindControl("lnkCancel");

                ImageButton _btnEdit = (ImageButton)_dataItem["Action"].FindControl("lnkEdit");
                Label _lblLT_ID = (Label)_dataItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox _ddlLT_ID = (RadComboBox)_dataItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker _ActualTimeIn = (RadTimePicker)_dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label _lblActualTimeIn = (Label)_dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker _ActualTimeOut = (RadTimePicker)_dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label _lblActualTimeOut = (Label)_dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");

                TextBox _Remarks = (TextBox)_dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label _lblRemarks = (Label)_dataItem["ATD_REMARKS"].FindControl("lblRemarks");
                
                RadComboBox _Late = (RadComboBox)_dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label _lblLate = (Label)_dataItem["ATD_LATE_IN"].FindControl("lblLate");
               
                // Hiding the labels and edit button and showing the update, cancel and editor
                // controls puts the row into an inline edit state, without using the grid's own
                // edit mode.
                _btnEdit.Visible = false;
                _lblLT_ID.Visible = false;
                _lblActualTimeIn.Visible = false;
                _lblActualTimeOut.Visible = false;
                _lblRemarks.Visible = false;
                _lblLate.Visible= false;
                _btnUpdate.Visible = true;
                _btnCancel.Visible = true;
                _ddlLT_ID.Visible = true;
                _ActualTimeIn.Visible = true;
                _ActualTimeOut.Visible = true;
              
                _Remarks.Visible = true;
                _Late.Visible=true;
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            //Check if the CommandName property of the GridCommandEventArgs is "Cancel"
            if (e.CommandName.Equals("CancelAtten"))
            {
                //Get the GridDataItem of the RadGrid
                GridDataItem _dataItem = (GridDataItem)e.Item;

                ImageButton _btnUpdate = (ImageButton)_dataItem["Action"].FindControl("lnkUpdate");

                ImageButton _btnCancel = (ImageButton)_dataItem["Action"].FindControl("lnkCancel");

                ImageButton _btnEdit = (ImageButton)_dataItem["Action"].FindControl("lnkEdit");
                Label _lblLT_ID = (Label)_dataItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox _ddlLT_ID = (RadComboBox)_dataItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker _ActualTimeIn = (RadTimePicker)_dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label _lblActualTimeIn = (Label)_dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker _ActualTimeOut = (RadTimePicker)_dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label _lblActualTimeOut = (Label)_dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");

                TextBox _Remarks = (TextBox)_dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label _lblRemarks = (Label)_dataItem["ATD_REMARKS"].FindControl("lblRemarks");
                
                RadComboBox _Late = (RadComboBox)_dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label _lblLate = (Label)_dataItem["ATD_LATE_IN"].FindControl("lblLate");
                // Restores the display state, exactly mirroring the EditAtten branch.
                _btnEdit.Visible = true;
                _lblLT_ID.Visible = true;
                _lblActualTimeIn.Visible = true;
                _lblActualTimeOut.Visible = true;
                _lblRemarks.Visible = true; ;
                _Late.Visible = false;
                _btnUpdate.Visible = false;
                _btnCancel.Visible = false;
                _ddlLT_ID.Visible = false;
                _ActualTimeIn.Visible = false;
                _ActualTimeOut.Visible = false;
                
                _Remarks.Visible = false;
                _lblLate.Visible = true;
                
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem _dataItem = (GridDataItem)e.Item;
                RadComboBox _ddlLT_ID = (RadComboBox)_dataItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker _ActualTimeIn = (RadTimePicker)_dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                RadTimePicker _ActualTimeOut = (RadTimePicker)_dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                TextBox _Remarks = (TextBox)_dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit");

                RadComboBox _Late = (RadComboBox)_dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label _lblLate = (Label)_dataItem["ATD_LATE_IN"].FindControl("lblLate");

                // Row keys come from the grid's DataKeyValues. These reads happen before the try
                // block, so a missing key, a null value or a non-numeric ASS_ID throws outside the
                // handler below and is not reported in lblMessage.
                string _PeriodID = ((Hashtable)_dataItem.OwnerTableView.DataKeyValues[_dataItem.ItemIndex])["CLP_ID"].ToString();
                string _ShiftID = ((Hashtable)_dataItem.OwnerTableView.DataKeyValues[_dataItem.ItemIndex])["ATS_ID"].ToString();
                string _EmployeeID = ((Hashtable)_dataItem.OwnerTableView.DataKeyValues[_dataItem.ItemIndex])["EMP_ID"].ToString();
                int _ScheduleID = int.Parse(((Hashtable)_dataItem.OwnerTableView.DataKeyValues[_dataItem.ItemIndex])["ASS_ID"].ToString());
                // The disaster tag and the two allowed flags are compared as strings later.
                // Disaster tag 1 or 3, or late-in allowed "1", keeps the threshold-based
                // LateInTag. Disaster tag 2 or 3, or early-out allowed "1", keeps the window-based
                // EarlyOutTag.
                string _lblDisasterTag = ((Hashtable)_dataItem.OwnerTableView.DataKeyValues[_dataItem.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                string _lateInTime = ((Hashtable)_dataItem.OwnerTableView.DataKeyValues[_dataItem.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();
                string _earlyOutTime = ((Hashtable)_dataItem.OwnerTableView.DataKeyValues[_dataItem.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();

                try
                {
                    ATTENDACE.IBLAttendanceSchedule _IBLAttendanceSchedule = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();

                    ATTENDACE.IBLAttendanceShift _IBLAttendanceShift = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceShift();

                    ATTENDACE.IBLAttendanceSchedule _IBLAttendanceShift1 = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();

                    IEnvelope _objEnvelopeMst = new Envelope();
                    IEnvelope _objEnvelopeShift = new Envelope();
                    IEnvelope _objEnvelopeEmployee = new Envelope();
                    ATTENDACE.AttendanceScheduleSchema _ATTENDACEScheduleSchema = new ATTENDACE.AttendanceScheduleSchema();

                    int _execute = 0;

                    DataSet _dsShift;
                    // A shift is required because its start, end and tolerance times drive every
                    // tag below. Only the first row of the first table is used.
                    if (!string.IsNullOrEmpty(_ShiftID))
                    {
                        _objEnvelopeShift.SetMaster(_ShiftID);
                        _dsShift = (DataSet)_IBLAttendanceShift.GetByID(_objEnvelopeShift).GetMaster();


                    }
                    else
                        throw new Exception("There is no Shift assign");



                    // When a time picker is empty, Convert.ToDateTime turns the null into
                    // DateTime.MinValue, whose TimeOfDay is midnight. The tag helpers then compare
                    // against 00:00 instead of failing.
                    if (_dsShift.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                    {

                        if (_dsShift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                            _ATTENDACEScheduleSchema.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime((_dsShift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"])), Convert.ToDateTime(_ActualTimeIn.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");


                    if (_dsShift.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                    {

                        if (_dsShift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                            _ATTENDACEScheduleSchema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime((_dsShift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"])), Convert.ToDateTime(_ActualTimeOut.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");



                    if (_dsShift.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                    {

                        // LateInTag from the shift threshold is 1 when the arrival is at or after
                        // ATS_TIME_LATEIN. For example, threshold 09:15 and arrival 09:15 give 1.
                        _ATTENDACEScheduleSchema.LateInTag = CalcualteLateIn(Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(_ActualTimeIn.SelectedDate));
                    }
                    if (_dsShift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                    {

                        // LateOutTag from the shift threshold is 1 when the departure is at or
                        // after ATS_TIME_LATEOUT.
                        _ATTENDACEScheduleSchema.LateOutTag = CalcualteLateOut(Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(_ActualTimeOut.SelectedDate));
                    }


                    // Second pass: with an arrival entered, EarlyInTag is replaced by 1 for any
                    // arrival before the shift start. The window result above therefore survives
                    // only when no arrival was entered.
                    if (_ActualTimeIn.SelectedDate != null)
                    {

                        _ATTENDACEScheduleSchema.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(_ActualTimeIn.SelectedDate), Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_START_TIME"]));
                    }
                    
                    

                    // The Late combo decides late-in. "0" forces LateInTag to 0. Any other value
                    // recomputes LateInTag as 1 for an arrival after the shift start, unless the
                    // disaster tag is 1 or 3 or late-in is allowed; in that case the threshold
                    // result stays.
                    if (_Late.SelectedValue != "0")
                    {
                        if (_lblDisasterTag != "1" && _lblDisasterTag != "3" && _lateInTime != "1")
                        {
                            if (_ActualTimeIn.SelectedDate != null)
                            {
                                _ATTENDACEScheduleSchema.LateInTag = CalcualteLatein(Convert.ToDateTime(_ActualTimeIn.SelectedDate), Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_START_TIME"]));

                            }
                        }

                    }
                    else if (_Late.SelectedValue == "0")
                    {
                        _ATTENDACEScheduleSchema.LateInTag = 0;
                    }
                    // Unless the disaster tag is 2 or 3 or early-out is allowed, an entered
                    // departure replaces EarlyOutTag through the two-argument overload. For
                    // example, end 17:00 and departure 16:40 give 1.
                    if ((_lblDisasterTag != "2" && _lblDisasterTag != "3") && (_earlyOutTime != "1"))
                    {
                        if (_ActualTimeOut.SelectedDate != null)
                        {
                            _ATTENDACEScheduleSchema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(_ActualTimeOut.SelectedDate), Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_TIME_END"]));
                        }
                    }



                    // With a departure entered, LateOutTag becomes 1 for any departure after the
                    // shift end, replacing the threshold result above.
                    if (_ActualTimeOut.SelectedDate != null)
                    {

                        _ATTENDACEScheduleSchema.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(_ActualTimeOut.SelectedDate), Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }
                    // An empty EMP_ID leaves EmployeeID unset, while an empty CLP_ID stops the
                    // save.
                    if (!string.IsNullOrEmpty(_EmployeeID))
                        _ATTENDACEScheduleSchema.EmployeeID = _EmployeeID;
                    if (!string.IsNullOrEmpty(_PeriodID))
                        _ATTENDACEScheduleSchema.PeriodID = Convert.ToInt32(_PeriodID);
                    else
                        throw new Exception("Period Id is missing");
                    // InMissTag and OutMissTag record which punch is missing: 1 when the picker is
                    // empty, 0 when a time was given and copied to the schema.
                    if (_ActualTimeIn.SelectedDate != null)
                    {
                        _ATTENDACEScheduleSchema.ActualArrivalTime = _ActualTimeIn.SelectedDate.Value;
                        _ATTENDACEScheduleSchema.InMissTag = 0;
                    }
                    else
                        _ATTENDACEScheduleSchema.InMissTag = 1;
                  
                    _ATTENDACEScheduleSchema.WorkedHours = 0;
                    if (_ActualTimeOut.SelectedDate != null)
                    {
                        _ATTENDACEScheduleSchema.ActualDepartureTime = _ActualTimeOut.SelectedDate.Value;
                        _ATTENDACEScheduleSchema.OutMissTag = 0;
                    }
                    else
                        _ATTENDACEScheduleSchema.OutMissTag = 1;
                  
                    _ATTENDACEScheduleSchema.WorkedHours = 0;


                    // An attendance with a missing punch must carry a leave type. The value "0" is
                    // the "Please Select" item added during data binding.
                    if (_ActualTimeIn.SelectedDate == null && _ddlLT_ID.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    if (_ActualTimeOut.SelectedDate == null && _ddlLT_ID.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    // Index 0 is that placeholder, so only a real choice is stored; otherwise
                    // LeaveTypeID is null.
                    if (_ddlLT_ID.SelectedIndex > 0)
                        _ATTENDACEScheduleSchema.LeaveTypeID = _ddlLT_ID.SelectedValue;
                    else
                        _ATTENDACEScheduleSchema.LeaveTypeID = null;
               
                    _ATTENDACEScheduleSchema.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_ATTENDACEScheduleSchema.ActualArrivalTime, _ATTENDACEScheduleSchema.ActualDepartureTime));
              
                    _ATTENDACEScheduleSchema.Status = 1;


                    // WorkedHours is recomputed here: the CalculateWorkHours value in H.MM form
                    // when both punches exist, otherwise 0.
                    if (_ActualTimeIn.SelectedDate != null && _ActualTimeOut.SelectedDate != null)
                        _ATTENDACEScheduleSchema.WorkedHours = Convert.ToDecimal(CalculateWorkHours(_ATTENDACEScheduleSchema.ActualArrivalTime, _ATTENDACEScheduleSchema.ActualDepartureTime));
                    else
                        _ATTENDACEScheduleSchema.WorkedHours = 0;

                    // Remarks are mandatory for every manual update.
                    if (!string.IsNullOrEmpty(_Remarks.Text))
                        _ATTENDACEScheduleSchema.Remarks = _Remarks.Text;
                    else
                        throw new Exception("Please Enter Remarks");

                    // With both punches present, a leave type is not allowed and the departure
                    // must not precede the arrival. The second check compares the full picker
                    // values, including the date.
                    if (_ActualTimeIn.SelectedDate !=null && _ActualTimeOut.SelectedDate != null)
                    {
                        if (_ddlLT_ID.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }
                   
                    if (_ActualTimeIn.SelectedDate != null && _ActualTimeOut.SelectedDate != null)
                    {
                        if (_ActualTimeOut.SelectedDate.Value < _ActualTimeIn.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");
                    }

                    if (_Late.SelectedValue != "0")
                    {
                        // LateMinutes is counted only when the Late combo is not "0" and the
                        // arrival time of day is after the shift start. CalculateMinutes then
                        // gives the gap in whole minutes; for example, start 09:00 and arrival
                        // 09:25 give 25.
                        if (_ActualTimeIn.SelectedDate != null && _ActualTimeIn.SelectedDate.Value.TimeOfDay > Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                        {

                            _ATTENDACEScheduleSchema.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(_dsShift.Tables[0].Rows[0]["ATS_START_TIME"]), _ATTENDACEScheduleSchema.ActualArrivalTime));
                        }

                        else
                            _ATTENDACEScheduleSchema.LateMinutes = 0;
                    }
                    else if (_Late.SelectedValue == "0")
                        _ATTENDACEScheduleSchema.LateMinutes = 0;


                    // The editing user's employee id is recorded as LoginUserId, and ASS_ID
                    // identifies the schedule row to change.
                    _ATTENDACEScheduleSchema.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    _ATTENDACEScheduleSchema.ID = Convert.ToInt32(_ScheduleID);
                    _objEnvelopeMst.SetMaster(_ATTENDACEScheduleSchema);
                    // A return of 1 counts as success: the search is rerun and a success message
                    // shown. Any other value leaves the page without a message.
                    _execute = _IBLAttendanceSchedule.EditTeamManualAttendance(_objEnvelopeMst);
                    if (_execute == 1)
                    {
                        SearchAttendanceBycri();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string _Message = Utilities.GetExceptionMessage(ex.Message);
                    if (_Message != null)
                        Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
        }
        #endregion 
         


        #region NeedDataSouce
        /// <summary>
        /// On InitialLoad nothing is fetched. Every other rebind reason reruns the criteria search.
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

        #endregion 
     

        #region DataBind for dropdown
        /// <summary>
        /// For each data row not in edit mode, fills the row's leave-type combo from that
        /// employee's own leave types and preselects the stored LT_ID. It also sets the Late combo
        /// from ATD_LATE_IN and hides the edit button on the user's own row. Each row triggers a
        /// separate GetLeaveTypeByEmpId call.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                if (!e.Item.IsInEditMode)
                {
                    string _EmpId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                    ATTENDACE.IBLAttendanceSchedule _IBLAttendanceSchedule = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();

                    DataSet _empLeaveType = (DataSet)_IBLAttendanceSchedule.
                       GetLeaveTypeByEmpId(_EmpId).GetMaster();

                    // The combo is filled only when the employee has leave types. Otherwise it has
                    // no "0" placeholder, so the missing-punch check in UpdateAtten, which looks
                    // for the value "0", does not fire for that row.
                    if (_empLeaveType.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem _itemSelect = new RadComboBoxItem();
                        _itemSelect.Value = "0";
                        _itemSelect.Text = "Please Select";

                        GridDataItem dataEditItem = (GridDataItem)e.Item;

                        RadComboBox _radcmbbxEmpLeaveType = (RadComboBox)dataEditItem["LT_ID"].FindControl("ddlEditLeaveType");
                        if (_radcmbbxEmpLeaveType != null)
                        {
                            // The "0" placeholder goes in first, which is why index 0 means no
                            // choice in UpdateAtten.
                            _radcmbbxEmpLeaveType.Items.Add(_itemSelect);
                            foreach (DataRow _dr in _empLeaveType.Tables[0].Rows)
                            {
                                RadComboBoxItem _item = new RadComboBoxItem();
                                _item.Value = _dr["LT_ID"].ToString();
                                _item.Text = _dr["LT_DESCRIPTION"].ToString();
                                _radcmbbxEmpLeaveType.Items.Add(_item);

                            }

                            // The stored LT_ID is matched against the part of each item value
                            // before the first comma, skipping the placeholder. The first match is
                            // selected and the loop stops.
                            String _empLeaveTypeId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();

                            //Comparing LeaveTypeID
                            foreach (RadComboBoxItem _radcombobx in _radcmbbxEmpLeaveType.Items)
                            {
                                if (_radcombobx.Value == "0")
                                {
                                    continue;

                                }
                                else if (_radcombobx.Value.Split(',')[0].Equals(_empLeaveTypeId))
                                {
                                    _radcombobx.Selected = true;
                                    break;
                                }

                            }

                        }



                    }
                    String _LateTag = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();
                    // ATD_LATE_IN values 1 and 0 select the matching Late combo item. Any other
                    // value leaves the combo's default selection.
                    if (_LateTag.ToString() == "1" || _LateTag.ToString() == "0")
                    {
                        RadComboBoxItem _itemSelect = new RadComboBoxItem();
                        _itemSelect.Value = "3";
                        _itemSelect.Text = "Please Select";
                        if (_LateTag.ToString() == "1")
                        {
                            GridDataItem dataEditItem = (GridDataItem)e.Item;
                            RadComboBox _radcmbbxLate = (RadComboBox)dataEditItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                            _radcmbbxLate.SelectedValue = "1";


                        }
                        else if (_LateTag.ToString() == "0")
                        {
                            GridDataItem dataEditItem = (GridDataItem)e.Item;
                            RadComboBox _radcmbbxLate = (RadComboBox)dataEditItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                            _radcmbbxLate.SelectedValue = "0";
                        }
                    }
                      String _EmployeeID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                                       
                          GridDataItem dataEditItem1 = (GridDataItem)e.Item;
                            ImageButton _btnedit = (ImageButton)dataEditItem1["Action"].FindControl("lnkEdit");
                           // Users cannot edit their own attendance: the edit button is hidden
                           // when the row's EMP_ID equals the logged-in employee id.
                           if (_EmployeeID == CommonMethods.UserContext.EmployeeID)
                                    _btnedit.Visible = false;
                            else
                                   _btnedit.Visible = true; 
                }
            }
        }

        #endregion

        #endregion

        #region CruiesalMethod

        #region Painting
        /// <summary>
        /// Sets the master page title to Criteria Form and shows the content column. Renders menus
        /// for group 8, with the submenu taken from S in the query string. Registers the jQuery
        /// multiselect plugin on elements with the multiselect class, which the employee list box
        /// receives just before.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            _contenttitle.InnerText = "Criteria Form";
            HtmlGenericControl _contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master
                , 8
                , int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager _cs = Page.ClientScript;
            _cs.RegisterClientScriptBlock(GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }
        #endregion

        #region CurrentWeekAttendanceCriteria
        /// <summary>
        /// Returns a BETWEEN clause from the start of the current week to today, with both dates
        /// formatted for the default database by SetDateFormat. DayOfWeek counts Sunday as 0, so
        /// the loop steps back DayOfWeek minus 1 days. Wednesday (3) goes back two days to Monday;
        /// Monday and Sunday stay on today.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string _start = string.Empty;

            DateTime _startDate = System.DateTime.Now.Date; ;
            DateTime _endDate = System.DateTime.Now.Date; ;
            Database _db = DatabaseFactory.CreateDatabase();
            int _CurrentDay = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int i = 1; i < _CurrentDay; ++i)
            {
                _startDate = _startDate.AddDays(-1);
            }
            _start = " BETWEEN " + GlobalVariableClass.SetDateFormat(_startDate, _db) + " AND " + GlobalVariableClass.SetDateFormat(_endDate, _db);
            return _start;
        } 
        #endregion

        #region CheckNullandString
        /// <summary>
        /// Maps null or empty input to "00:00:00" and returns any other value unchanged.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _returnedValue = string.Empty;
            if (_value == "")
                _returnedValue = "00:00:00";
            else if (_value == null)
                _returnedValue = "00:00:00";
            else
                _returnedValue = _value;
            return _returnedValue;
        } 
        #endregion

        #region CalculateWorkHours
        /// <summary>
        /// Returns the span from in to out as a number whose integer part is hours and whose two
        /// decimals are minutes, not a fraction of an hour. For example, 09:05 to 17:50 gives 8.45,
        /// and 8 hours 5 minutes gives 8.05. Returns 0 when either value prints as the default date
        /// or when out precedes in. Whole days in the span are dropped, because only Hours and
        /// Minutes are read.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string _strReturn = string.Empty;
            double _returnedHours = 0;
            int _HHPart = 0;
            int _MMPart = 0;

            // The check compares DateTime.ToString() under the current culture, so it detects
            // DateTime.MinValue only where that culture prints it in exactly this form.
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _returnedHours;
            }
            if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _returnedHours;
            }
            if (_in <= _out)
            {
                TimeSpan _spanTime = _out.Subtract(_in);
                _HHPart = _spanTime.Hours;
                _MMPart = _spanTime.Minutes;
                _strReturn = _HHPart + "." + _MMPart.ToString("00");
                _returnedHours = Convert.ToDouble(_strReturn);


                return _returnedHours;
            }
            else
                return _returnedHours;
        }
        #endregion

        #region CalculateMinutes
        /// <summary>
        /// Returns how many whole minutes in is after shiftTime, computed as hours times 60 plus
        /// minutes; shift 09:00 and arrival 10:15 give 75. Returns 0 when either value is the
        /// default date or in is not later. The comparison uses full DateTime values, so the date
        /// parts count, but days in the span are dropped.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string _strReturn = string.Empty;
            double _returnedMinutes = 0;
            int _HHPart = 0;
            int _MMPart = 0;
            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _returnedMinutes;
            }

            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _returnedMinutes;
            }

            if (_in > _shiftTime)
            {
                TimeSpan _spanTime = _in.Subtract(_shiftTime);
                _HHPart = _spanTime.Hours;
                _MMPart = _spanTime.Minutes;
                _strReturn = _HHPart + "." + _MMPart;
                _returnedMinutes = _HHPart * 60 + _MMPart;

                return _returnedMinutes;
            }
            else
                return _returnedMinutes;
        }
        #endregion


        #region Calcualteleavetype

        /// <summary>
        /// Each tag helper returns 1 or 0 from a TimeOfDay comparison only, so the date parts of
        /// shift and punch times never matter. This one gives 1 for an arrival at or after the
        /// early-in time but before the shift start.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if ((_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay) && (_actualin.TimeOfDay < _shiftStartTime.TimeOfDay))
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Gives 1 when the departure is at or after the shift end and no later than the early-out
        /// time.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if ((_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay) && (_shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay))
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Gives 1 for an arrival at or after the late-in threshold; an empty arrival (midnight)
        /// gives 0 unless the threshold is also midnight.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if ((_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay))
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Gives 1 for a departure at or after the late-out threshold.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if ((_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay))
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Whatever its parameter names say, callers pass the actual arrival first and the shift
        /// start second. It gives 1 when the arrival is earlier.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if ((_shifTimein.TimeOfDay < _TimeOut.TimeOfDay))
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Callers pass the arrival and the shift start; gives 1 when the arrival is later, e.g.
        /// 09:01 against 09:00.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if ((_shifTimein.TimeOfDay > _TimeOut.TimeOfDay))
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Two-argument overload taking the departure and the shift end; gives 1 when the departure
        /// is earlier.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            if ((_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay))
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Callers pass the departure and the shift end; gives 1 when the departure is later.
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if ((_shifTimein.TimeOfDay > _TimeOut.TimeOfDay))
                return 1;
            else
                return 0;
        }

        #endregion

        /// <summary>
        /// Asks the setup layer for the calendar period that contains the current date and returns
        /// the integer it reports.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            SETUPCORE.IBLCalenderPeriod _IBLEmpHireStatus = SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod();
            return _IBLEmpHireStatus.GetPeriodByCurrentDate();
        }

        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            ATTENDACE.IBLAttendanceSchedule _IBLAttendanceSchedule = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();

            string _CriteriaSearchString = CurrentWeekAttendanceCriteria();
            DataSet _ds = (DataSet)_IBLAttendanceSchedule.GetAllEmployeesAttendance(_CriteriaSearchString).GetMaster();
            if (_ds.Tables.Count > 0)
            {
            }
        }


        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy, stepping over the weekend. Monday goes
        /// back three days and Sunday two, both landing on Friday; every other day, Saturday
        /// included, goes back one.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            DateTime _startDate = System.DateTime.Now.Date;
            if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Monday)
                _startDate = _startDate.AddDays(-3);
            else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday)
                _startDate = _startDate.AddDays(-2);
            else
                _startDate = _startDate.AddDays(-1);
            return _startDate.ToString("MM/dd/yyyy");
        }


        /// <summary>
        /// Builds a Between '...' AND '...' fragment in MM/dd/yyyy from the date pickers. An empty
        /// picker converts to DateTime.MinValue, which these checks treat as missing. With both set
        /// the range runs from the from-date to the to-date; with only one set it is that single
        /// day; with neither the result is empty.
        /// </summary>
        private string DateCriteria()
        {
            string _sqlQueryCriteria = string.Empty;
            DateTime _fromDate; _fromDate = default(System.DateTime);
            DateTime _toDate; _toDate = default(System.DateTime);

            _fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            if (_fromDate != Convert.ToDateTime("01-01-0001") && _toDate != Convert.ToDateTime("01-01-0001"))
            {
                _sqlQueryCriteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                                  + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            else
            {
                if (_fromDate != Convert.ToDateTime("01-01-0001"))
                {
                    _sqlQueryCriteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                                  + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                if (_toDate != Convert.ToDateTime("01-01-0001"))
                {
                    _sqlQueryCriteria = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                                  + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
            }
            return _sqlQueryCriteria;
        }

        /// <summary>
        /// Builds a filter that requires the functional or administrative lead column, per the
        /// checked option, to equal the logged-in employee id. It adds the schedule-date range the
        /// same way DateCriteria does, trims the last AND, and queries team attendance with it.
        /// </summary>
        private void TeamSearch()
        {
            DateTime _fromDate; _fromDate = default(System.DateTime);
            DateTime _toDate; _toDate = default(System.DateTime);

            _fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder sbEmployee = new StringBuilder();
            if (rbFuncTeam.Checked)
                sbEmployee.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                sbEmployee.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            ////Check Date Range
            if (_fromDate != Convert.ToDateTime("01-01-0001") && _toDate != Convert.ToDateTime("01-01-0001"))
            {
                sbEmployee.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                                  + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }
            else
            {
                if (_fromDate != Convert.ToDateTime("01-01-0001"))
                {
                    sbEmployee.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                                  + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
                if (_toDate != Convert.ToDateTime("01-01-0001"))
                {
                    sbEmployee.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                                                  + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
            }

            ATTENDACE.IBLAttendanceSchedule _IBLAttendanceSchedule = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
            DataSet _dsAttendance = new DataSet();
            // Each clause ends with " AND ", so a length above five means at least one clause was
            // added before the trim.
            if (sbEmployee.Length > 5)
            {
                sbEmployee = sbEmployee.Remove(sbEmployee.Length - 5, 4);
                _dsAttendance = (DataSet)_IBLAttendanceSchedule.
                                        GetTeamAttendaceByCri(sbEmployee.ToString()).GetMaster();

            }
        }
        private void MyAttendanceSeach()
        {

        }
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }

        //Get Functional Team Member
        private void PopulateFunctionalTeamMember()
        {
            // Binds the list to members of the logged-in user's functional team and appends the
            // first row GetTeamBoss returns for that user as an extra entry. The team table must
            // already have every column assigned below, or the row assignments throw.
            SETUPCORE.IBLEmployee _IBLAttEmployee = SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope _objIEnvelope = new Envelope();
            _objIEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _dsguard = (DataSet)_IBLAttEmployee.GetSelectFunctionalToTeam(_objIEnvelope).GetMaster();
            DataSet _dsBoss = (DataSet)_IBLAttEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow dr = _dsguard.Tables[0].NewRow();
                dr["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                // The boss query names the column EMP_FULLNAME, while the list's text field is
                // EMPFULLNAME, so the value is copied across.
                dr["EMPFULLNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                _dsguard.Tables[0].Rows.Add(dr);
            }
            lsbEmployee.DataSource = _dsguard.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        #region Select Employee
        /// <summary>
        /// Binds the list to the employee named by the id query value and selects the first item.
        /// Items[0] assumes the list ends up with at least one item.
        /// </summary>
        private void SelectEmployee()
        {
            ATTENDACE.IBLAttendanceSchedule _IBLAttendanceSchedule = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();

            IEnvelope _objIEnvelope = new Envelope();
            _objIEnvelope.SetMaster(Request.QueryString["id"].ToString());

            DataSet _ds = (DataSet)_IBLAttendanceSchedule.GetEmployee(_objIEnvelope).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {

                lsbEmployee.DataSource = _ds.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
            }

            lsbEmployee.DataBind();
            lsbEmployee.Items[0].Selected = true;
        }
        #endregion


        //Get Administrative Team Member

        private void PopulateAdministrativeTeamMember()
        {
            // Same as the functional-team binding, but for the user's administrative team, again
            // with the GetTeamBoss row appended.
            SETUPCORE.IBLEmployee _IBLAttEmployee = SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope _objIEnvelope = new Envelope();
            _objIEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _dsguard = (DataSet)_IBLAttEmployee.GetSelectAdminstrativeToTeam(_objIEnvelope).GetMaster();
            DataSet _dsBoss = (DataSet)_IBLAttEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow dr = _dsguard.Tables[0].NewRow();
                dr["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                _dsguard.Tables[0].Rows.Add(dr);
            }
            lsbEmployee.DataSource = _dsguard.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }


        private void GetAllEmployee()
        {
            // Clearing first keeps earlier items out of the list. Text comes from EMP_FULLNAME
            // here, unlike the team bindings, which use EMPFULLNAME.
            lsbEmployee.Items.Clear();
            SETUPCORE.IBLEmployee _IBLAttEmployee = SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            DataSet _dsguard = (DataSet)_IBLAttEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();  
            lsbEmployee.DataSource = _dsguard.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        #region Search Attendance
        /// <summary>
        /// Fetches attendance for the selected employees between the two picker dates, passing the
        /// employee criterion as text and the dates as values. Rows get a Status column translated
        /// from ATD_STATUS: 0 becomes Scheduled, 1 becomes Imported, and other values stay empty.
        /// The export area is then shown; with no rows, only a message is set.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            ATTENDACE.IBLAttendanceSchedule _IBLAttendanceSchedule = ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();

            IEnvelope _objIEnvelope = new Envelope();
            DataSet _dsAttendance = new DataSet();
            ArrayList _sqlParam = new ArrayList();

            DateTime _fromDate; _fromDate = default(System.DateTime);
            DateTime _toDate; _toDate = default(System.DateTime);

            // Empty pickers become DateTime.MinValue and are passed on unchanged.
            _fromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _toDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string _sqlString = string.Empty;

            //Check Employee
            StringBuilder sbEmployee = new StringBuilder();
            StringBuilder sbSys = new StringBuilder();
            System.Web.UI.WebControls.ListItemCollection _items = lsbEmployee.Items;
            foreach (ListItem _item in _items)
            {
                if (_item.Selected)
                {

                    // Uses the same quoting as SearchAttendance_Click; with nothing selected, an
                    // empty criterion is passed.
                    sbEmployee.Append("'" + _item.Value.Replace("'", "''") + "',");

                }//end for checked
            }// end for each items
            if (sbEmployee.ToString().EndsWith(","))
            {
                sbEmployee = sbEmployee.Remove(sbEmployee.Length - 1, 1);
                sbSys.Append("EMP.EMP_ID In(" + sbEmployee.ToString() + ") AND ");

            }
            if (sbSys.Length > 0)
            {
                // Trims the final " AND" as in SearchAttendance_Click, leaving one trailing space.
                sbSys = sbSys.Remove(sbSys.Length - 5, 4);              
            }
            _dsAttendance = (DataSet)_IBLAttendanceSchedule.SelectAttendancebyCri(sbSys.ToString(), _fromDate, _toDate).GetMaster();

            if (_dsAttendance.Tables[0].Rows.Count > 0)
            {

                if (_dsAttendance.Tables[0].Rows.Count > 0)
                {
                    // The added Status column is untyped text; a row whose ATD_STATUS is DBNull
                    // gives an empty string and falls to the default case.
                    _dsAttendance.Tables[0].Columns.Add("Status");
                    foreach (DataRow _dataRow in _dsAttendance.Tables[0].Rows)
                    {
                        string _status = _dataRow["ATD_STATUS"].ToString();
                        if (_status != null)
                        {
                            switch (_status)
                            {
                                case "0":
                                    _dataRow["Status"] = "Scheduled";
                                    break;

                                case "1":
                                    _dataRow["Status"] = "Imported";
                                    break;

                                default:
                                    break;
                            }
                        }
                    }

                }

                divExport.Visible = true;
            }
            else
            {
                // Sets the label text directly, so the error and success images keep their current
                // visibility.
                lblMessage.Text = "There is no Attendance.";
            }
        }
        #endregion 

        #region Main Criteria Search Cntrols
        /// <summary>
        /// Chooses by the radio buttons: rbOwn runs the own-attendance search, rbTeam runs the team
        /// search, and any other state runs both, own first.
        /// </summary>
        private void SearchAttendance()
        {
            //Check Own Attednance
            if (rbOwn.Checked)
            {
                MyAttendanceSeach();
            }
            //Check For Team Attendance
            else if (rbTeam.Checked)
            {
                TeamSearch();
            }
            //Check For For Both
            else
            {
                MyAttendanceSeach();
                TeamSearch();
            }
        }
        #endregion

        #region Clear Form
        private void ClearForm()
        {
            // Hides both status images and empties the message. The team radio handlers call this
            // whenever the employee source changes.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);
        }
        #endregion

        #region RefreshURL
        private void RefreshUrl()
        {
            // Reapplies UXUtilities.Refresh to all six buttons and redraws menus and groups from
            // the M and S query values. Both must be numeric or int.Parse throws, including inside
            // the catch blocks that call this method.
            UXUtilities.Refresh(btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"])
                , int.Parse((Request.QueryString["S"].ToString())));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        } 
        #endregion

        #region Populate Check box for Admin

        //Check Administrator Group
        private bool CheckAdminGroup(string EMP_ID)
        {
            // Returns true when the employee belongs to the general admin group, judged only by
            // whether the lookup returns any row.
            SETUPCORE.IBLEmployeeGroup _IBLEmpGroup = SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployeeGroup();
            IEnvelope _objIEnvelope = new Envelope();
            _objIEnvelope.SetMaster(EMP_ID);
            DataSet _ds = (DataSet)_IBLEmpGroup.CheckEmpIsGeneralAdminGroup(_objIEnvelope).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        //Check Administrative Team
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            // Returns true when the administrative-team lookup for the employee returns at least
            // one row.
            SETUPCORE.IBLEmployee _IBLAttEmployee = SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope _objIEnvelope = new Envelope();
            _objIEnvelope.SetMaster(EMP_ID);
            DataSet _dsguard = (DataSet)_IBLAttEmployee.GetSelectAdminstrativeToTeam(_objIEnvelope).GetMaster();

            if (_dsguard.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        //Check Functional Team
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            // Returns true when the functional-team lookup for the employee returns at least one
            // row.
            SETUPCORE.IBLEmployee _IBLAttEmployee = SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope _objIEnvelope = new Envelope();
            _objIEnvelope.SetMaster(EMP_ID);
            DataSet _dsguard = (DataSet)_IBLAttEmployee.GetSelectFunctionalToTeam(_objIEnvelope).GetMaster();

            if (_dsguard.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only general-admin members get the All Employee option, with the list preloaded with
        /// every employee. For other users nothing changes here.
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
    }
}
