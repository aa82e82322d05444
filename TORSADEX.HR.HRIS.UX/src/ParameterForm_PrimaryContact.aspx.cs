/*
 * Drives a Web Forms page titled "Primary Contacts" where a user picks employees and opens the
 * rptprimarycontact report for them in a popup window. On first load it checks view rights and
 * reads the query string (id, schdate, Startdate/Enddate, M, S) to preselect an employee and set
 * the date pickers. It then fills the multi-select employee list from the user's functional team,
 * the administrative team or, for general admin group members, every employee. The search button
 * turns the selected IDs into an "EMP.EMP_ID In(...)" filter, stores it in Session["ReportData"]
 * and passes it to ViewReport.aspx. The class also handles a Telerik attendance grid: edit and
 * cancel swap labels and editors in a row, and update recomputes early/late tags, late minutes and
 * worked hours against the row's shift before saving through the attendance business layer. Every
 * handler reads the token from Session["User"], and RefreshUrl needs integer M and S query values.
 */
#region Using Directives
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Code-behind class whose protected control fields are bound by ASP.NET to the server controls
    /// with the same IDs in the page markup, so renaming a field needs the matching markup ID
    /// changed too.
    /// </summary>
    public class ParameterForm_PrimaryContact : BaseClass
    {
        #region [===== CONTROLS =====]
        protected HtmlImage imgedit;
        protected LinkButton btnSearch;
        protected HtmlGenericControl divbackbutton;
        protected LinkButton btnBack;
        protected RadioButton rbBoth;
        protected RadioButton rbOwn;
        protected RadioButton rbTeam;
        /// <summary>
        /// The search range pickers are read by SearchAttendanceBycri, DateCriteria and TeamSearch.
        /// An empty picker converts to DateTime.MinValue and counts as unset there.
        /// </summary>
        protected RadDatePicker rdpFromDateSearch;
        protected RadDatePicker rdpToDateSearch;
        /// <summary>
        /// imgerror and imgsuccess are always toggled as opposites next to lblMessage: error paths
        /// show imgerror and hide imgsuccess, and ClearForm hides both.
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
        /// Multi-select list whose item values are EMP_ID. SelectEmployee, the two team populators
        /// and GetAllEmployee all rebind it, and its selected values become the IN filter in
        /// SearchAttendance_Click and SearchAttendanceBycri.
        /// </summary>
        protected ListBox lsbEmployee;
        protected HtmlAnchor hide;
        protected HtmlImage Img3;
        protected HtmlAnchor show;
        protected HtmlImage Img4;
        /// <summary>
        /// Made visible only when SearchAttendanceBycri finds at least one attendance row.
        /// </summary>
        protected HtmlGenericControl divExport;
        protected LinkButton btnWordExport;
        protected LinkButton btnExcelExport;
        protected LinkButton btnCsvExport;
        protected LinkButton btnPdfExport;
        #endregion

        #region [===== LOAD EVENT =====]
        /// <summary>
        /// Does all setup on the first request only. Postbacks return at once, so values the
        /// browser posts back into the controls are not overwritten by the defaults set here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;
            try
            {
                if (!IsPostBack)
                {

                    // Passes the session token, a fixed identifier and the raw query string to
                    // UXUtilities.CanView before anything else. Session["User"] must already hold
                    // a dictionary with a Token key, or the cast or lookup throws into the catch
                    // below.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());
                    UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                    OnLoad();
                    // An id in the query string shows the back button, binds and selects that one
                    // employee, and opens the report popup at once. This runs before the date
                    // pickers are set, which does not matter because SearchAttendance_Click reads
                    // only the employee list.
                    if (Request.QueryString["id"] != null)
                    {
                        divbackbutton.Visible = true;
                         SelectEmployee();
                        SearchAttendance_Click(sender, null);
                        

                    }
                    
                    // Date precedence: schdate sets both pickers to that one day, otherwise both
                    // default to today, and Startdate/Enddate override either. If Startdate is
                    // present without Enddate, ToString on the null value throws and the catch
                    // shows that error.
                    if (Request.QueryString["schdate"] != null)
                    {
                        rdpFromDateSearch.SelectedDate=Convert.ToDateTime(Request.QueryString["schdate"].ToString());
                        rdpToDateSearch.SelectedDate=Convert.ToDateTime(Request.QueryString["schdate"].ToString());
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
                
                // For admin-group members this rebinds the list to all employees, which replaces
                // the single employee that SelectEmployee preselected above.
                CheckLoginUserHasTeamToShowAttendance();

                
                // Clears any inline display style so the team selection block is rendered.
                divTeam.Style["display"] = "";
                PopulateCalenderPeriod();
                // When the markup leaves the functional-team radio checked, the list is filled by
                // invoking its handler directly. The handler does not read its null arguments.
                if (rbFuncTeam.Checked) rbFuncTeam_CheckedChanged(null, null);
                RefreshUrl();
                
                
               
            }
            catch (Exception ex)
            {
                // Shows the text returned by Utilities.GetExceptionMessage when that is non-null,
                // otherwise the raw exception message. The same pattern repeats in most handlers
                // below.
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
        }
        #endregion

        #region [===== BUTTON EVENTS =====]
        /// <summary>
        /// Builds the report filter from the selected employees and opens the report popup.
        /// Page_Load also calls it with a null EventArgs, which it never reads, and it does not
        /// look at the date pickers.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            // _emploeeId collects the quoted IDs for the filter and _emploeeIds the same IDs
            // unquoted. _attendanceCriteria goes into the popup URL and _sysCriteriarpt into the
            // session, and both receive identical text.
            StringBuilder _emploeeId = new StringBuilder();
            StringBuilder _emploeeIds = new StringBuilder();
            StringBuilder _attendanceCriteria = new StringBuilder();
            StringBuilder _sysCriteriarpt = new StringBuilder();

            try
            {
                // A user without this action permission reaches the throw below, and its message
                // is shown in lblMessage by the catch.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {
                  
                    string token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                        

                    // ListControl.Text returns the selected value, or an empty string when nothing
                    // is selected. This block is therefore entered even with no selection, and it
                    // then produces an empty filter.
                    if (lsbEmployee.Text != null)
                    {
                        ListItemCollection _ddlCollection = lsbEmployee.Items;
                        foreach (ListItem _item in _ddlCollection)
                        {
                            if (_item.Selected)
                            {
                                // Each value is wrapped in single quotes with embedded quotes
                                // doubled, so the values E1 and A'B give 'E1','A''B', before the
                                // trailing comma is trimmed below.
                                _emploeeId.Append("'" + _item.Value.Replace("'", "''") + "'" + ",");
                                _emploeeIds.Append(_item.Value + ",");

                            }
                        }
                        // A trailing comma exists only when at least one item was selected, so an
                        // empty selection skips the IN clause entirely.
                        if (_emploeeIds.ToString().EndsWith(","))
                        {
                            _emploeeIds = _emploeeIds.Remove(_emploeeIds.Length - 1, 1);

                            _emploeeId = _emploeeId.Remove(_emploeeId.Length - 1, 1);
                            _attendanceCriteria.Append("EMP.EMP_ID In(" + _emploeeId.ToString() + ") AND ");
                            _sysCriteriarpt.Append("EMP.EMP_ID In(" + _emploeeId.ToString() + ") AND ");
                        }

                        if(_attendanceCriteria.Length >0)
                        {
                            // Removes four characters starting five from the end, which is " AND"
                            // but not the final space, so "EMP.EMP_ID In('E1') AND " becomes
                            // "EMP.EMP_ID In('E1') ". The length is at least 5 here because the
                            // only appended text ends in " AND ".
                            _attendanceCriteria = _attendanceCriteria.Remove(_attendanceCriteria.Length - 5, 4);
                            _sysCriteriarpt=_sysCriteriarpt.Remove(_sysCriteriarpt.Length -5, 4);
                        }
                        

                        // Stores the StringBuilder object itself, not a string, so readers of
                        // Session["ReportData"] receive a StringBuilder. With no selection it is
                        // empty.
                        Session["ReportData"] = _sysCriteriarpt;

                        ClientScriptManager script = Page.ClientScript;
                        // The filter is URL-encoded for the query string, then
                        // JavaScript-string-encoded so it can sit inside the single-quoted
                        // window.open literal. The popup opens ViewReport.aspx with
                        // ReportName=rptprimarycontact and the filter as sys.
                        script.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptprimarycontact&sys=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(_attendanceCriteria.ToString())) + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);

                        // Registers a call to $.hideprogress() under the key closeRemoveToolTip.
                        // The grid handlers reuse the same type and key, so only one such block is
                        // emitted per response.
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
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Redirects to index.aspx, carrying the current M and S values and the session token as
        /// sys. A missing Session["User"] throws into the catch, which shows the error and
        /// refreshes the menus.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);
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
        /// Each export handler checks its own action permission and, when it is granted, only calls
        /// RefreshUrl. A click without permission does nothing and shows no message.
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
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Follows the same pattern as btnWordExport_Click, with a different action identifier.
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
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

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
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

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
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        #endregion

        #region [===== EVENTS =====]
        /// <summary>
        /// Fills the list from the functional team only while this radio is checked, then clears
        /// any status message. Page_Load also calls it directly with null arguments.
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
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same as rbFuncTeam_CheckedChanged, but fills the list from the administrative team.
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
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }


        /// <summary>
        /// Same pattern, binding every employee through GetAllEmployee while the all-employees
        /// radio is checked.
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
                string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                if (escapeMessage != null)
                    Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        
        /// <summary>
        /// Handles the row commands of the manual attendance grid. EditAtten and CancelAtten only
        /// swap visibility between the display labels and the edit controls of the clicked row. The
        /// controls named here must exist in the Action, LT_ID, ATD_ACTUAL_ARRIVAL_TIME,
        /// ATD_ACTUAL_DEPARTURE_TIME, ATD_REMARKS and ATD_LATE_IN columns, or the casts and Visible
        /// assignments throw.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdate");
                ImageButton lnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancel");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEdit");
                Label lblLeaveType = (Label)dataItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox ddlEditLeaveType = (RadComboBox)dataItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker tpEmpEditTimeIn = (RadTimePicker)dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblEmpTimeIn = (Label)dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker tpEmpEditTimeOut = (RadTimePicker)dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblEmpTimeOut = (Label)dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtRemarksEdit = (TextBox)dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)dataItem["ATD_REMARKS"].FindControl("lblRemarks");
                RadComboBox ddlEditLate = (RadComboBox)dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)dataItem["ATD_LATE_IN"].FindControl("lblLate");
                lnkEdit.Visible = false;
                lblLeaveType.Visible = false;
                lblEmpTimeIn.Visible = false;
                lblEmpTimeOut.Visible = false;
                lblRemarks.Visible = false;
                lblLate.Visible = false;
                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                ddlEditLeaveType.Visible = true;
                tpEmpEditTimeIn.Visible = true;
                tpEmpEditTimeOut.Visible = true;
                txtRemarksEdit.Visible = true;
                ddlEditLate.Visible = true;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // This if starts a separate chain from the EditAtten check. An EditAtten command is
            // also tested here and matches neither branch.
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdate");
                ImageButton lnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancel");
                ImageButton lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEdit");
                Label lblLeaveType = (Label)dataItem["LT_ID"].FindControl("lblLeaveType");
                RadComboBox ddlEditLeaveType = (RadComboBox)dataItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker tpEmpEditTimeIn = (RadTimePicker)dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblEmpTimeIn = (Label)dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker tpEmpEditTimeOut = (RadTimePicker)dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblEmpTimeOut = (Label)dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtRemarksEdit = (TextBox)dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)dataItem["ATD_REMARKS"].FindControl("lblRemarks");
                RadComboBox ddlEditLate = (RadComboBox)dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)dataItem["ATD_LATE_IN"].FindControl("lblLate");
                lnkEdit.Visible = true;
                lblLeaveType.Visible = true;
                lblEmpTimeIn.Visible = true;
                lblEmpTimeOut.Visible = true;
                lblRemarks.Visible = true;
                ddlEditLate.Visible = false;
                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                ddlEditLeaveType.Visible = false;
                tpEmpEditTimeIn.Visible = false;
                tpEmpEditTimeOut.Visible = false;
                txtRemarksEdit.Visible = false;
                lblLate.Visible = true;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                RadComboBox ddlEditLeaveType = (RadComboBox)dataItem["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker tpEmpEditTimeIn = (RadTimePicker)dataItem["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                RadTimePicker tpEmpEditTimeOut = (RadTimePicker)dataItem["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                TextBox txtRemarksEdit = (TextBox)dataItem["ATD_REMARKS"].FindControl("txtRemarksEdit");
                RadComboBox ddlEditLate = (RadComboBox)dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)dataItem["ATD_LATE_IN"].FindControl("lblLate");
                // The row's data keys are read before the try block, so a missing key or a null
                // value here throws past this handler's own error display. ASS_ID must parse as an
                // int because it becomes schs.ID.
                string _clpId = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["CLP_ID"].ToString();
                string _shiftId = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATS_ID"].ToString();
                string _empId = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["EMP_ID"].ToString();
                int _id = int.Parse(((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ASS_ID"].ToString());
                string atd_disastertag = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                string atd_lateIn = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();
                string atd_earlyOut = ((Hashtable)dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();
                try
                {
                    IBLAttendanceSchedule ibl = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLAttendanceShift ibls = AttendanceBLFactory.GetAttendanceShift();
                    IBLAttendanceSchedule iblea = AttendanceBLFactory.GetAttendanceSchedule();
                    IEnvelope enve = new Envelope();
                    IEnvelope shiftEnvelope = new Envelope();
                    IEnvelope chkleave = new Envelope();
                    AttendanceScheduleSchema schs = new AttendanceScheduleSchema();
                    int result = 0;
                    DataSet shiftData;
                    // The shift is loaded by ATS_ID. An empty shift id stops the update with a
                    // message, and the result is expected to contain at least one row.
                    if (!string.IsNullOrEmpty(_shiftId))
                    {
                        shiftEnvelope.SetMaster(_shiftId);
                        shiftData = (DataSet)ibls.GetByID(shiftEnvelope).GetMaster();
                    }
                    else
                        throw new Exception("There is no Shift assign");

                    // First pass of tags, taken from the shift's window columns. An empty picker
                    // passed through Convert.ToDateTime gives DateTime.MinValue, so its time of
                    // day compares as 00:00. A shift without ATS_START_TIME rejects the update.
                    if (shiftData.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                    {
                        if (shiftData.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                            schs.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");
                    // Early-out window check. A shift without ATS_TIME_END rejects the update, and
                    // EarlyOutTag is set here only when ATS_TIME_EARLYOUT is defined.
                    if (shiftData.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                    {
                        if (shiftData.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                            schs.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");

                    // LateInTag and LateOutTag start from the shift's threshold columns when those
                    // are present. The passes below can overwrite them.
                    if (shiftData.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                    {
                        schs.LateInTag = CalcualteLateIn(Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                    }
                    if (shiftData.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                    {
                        schs.LateOutTag = CalcualteLateOut(Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                    }
                    // Second pass: when a time in is given, EarlyInTag is replaced by a plain
                    // comparison with the shift start, so the window result above only survives
                    // when time in is empty. Start 09:00 with in 08:50 gives 1, and in 09:00 gives
                    // 0.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue)
                    {
                        schs.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate), Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_START_TIME"]));
                    }
                    // A late selection other than "0" recomputes LateInTag as in > start. When
                    // ATD_DISASTER_TAG is 1 or 3 or ATD_LATEIN_ALLOWED is 1, the threshold result
                    // from the first pass stays instead. Selecting "0" forces LateInTag to 0.
                    // Start 09:00, in 09:20 and both tags 0 gives LateInTag 1.
                    if (ddlEditLate.SelectedValue != "0")
                    {
                        if (atd_disastertag != "1" && atd_disastertag != "3" && atd_lateIn != "1")
                        {
                            if (tpEmpEditTimeIn.SelectedDate.HasValue)
                            {
                                schs.LateInTag = CalcualteLatein(Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate), Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_START_TIME"]));
                            }
                        }
                    }
                    else if (ddlEditLate.SelectedValue == "0")
                    {
                        schs.LateInTag = 0;
                    }
                    // EarlyOutTag is recomputed as out < end through the two-argument overload,
                    // unless ATD_DISASTER_TAG is 2 or 3 or ATD_EARLYOUT_ALLOWED is 1. End 18:00
                    // with out 17:30 gives 1.
                    if (atd_disastertag != "2" && atd_disastertag != "3" && atd_earlyOut != "1")
                    {
                        if (tpEmpEditTimeOut.SelectedDate.HasValue)
                        {
                            schs.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate), Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_TIME_END"]));
                        }
                    }
                    // LateOutTag becomes out > end whenever a time out is given, with no exemption
                    // for the disaster or allowance tags.
                    if (tpEmpEditTimeOut.SelectedDate.HasValue)    
                    {
                        schs.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate), Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }
                    if (!string.IsNullOrEmpty(_empId))
                        schs.EmployeeID = _empId;
                    // The period id from CLP_ID is required. An empty value stops the update, and
                    // a non-numeric one throws in Convert.ToInt32.
                    if (!string.IsNullOrEmpty(_clpId))
                        schs.PeriodID = Convert.ToInt32(_clpId);
                    else
                        throw new Exception("Period Id is missing");
                    // An empty picker sets the miss tag to 1 and leaves the actual time at its
                    // default, which CalculateWorkHours then treats as missing.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue)
                    {
                        schs.ActualArrivalTime = (DateTime)tpEmpEditTimeIn.SelectedDate;
                        schs.InMissTag = 0;

                    }
                    else
                        schs.InMissTag = 1;
                    schs.WorkedHours = Convert.ToDecimal("0");
                    if (tpEmpEditTimeOut.SelectedDate.HasValue)
                    {
                        schs.ActualDepartureTime = (DateTime)tpEmpEditTimeOut.SelectedDate;
                        schs.OutMissTag = 0;

                    }
                    else
                        schs.OutMissTag = 1;
                    schs.WorkedHours = Convert.ToDecimal("0");


                    // Missing either time requires a leave type. The combo's first item, "Please
                    // Select", has the value "0", added in ItemDataBound.
                    if (!tpEmpEditTimeIn.SelectedDate.HasValue && ddlEditLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    if (!tpEmpEditTimeOut.SelectedDate.HasValue && ddlEditLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    // Index 0 is the placeholder, so only a real choice is saved. An empty combo
                    // has SelectedIndex −1 and also saves null.
                    if (ddlEditLeaveType.SelectedIndex > 0)
                        schs.LeaveTypeID = ddlEditLeaveType.SelectedValue;
                    else
                        schs.LeaveTypeID = null;
                    schs.WorkedHours = Convert.ToDecimal(CalculateWorkHours(schs.ActualArrivalTime, schs.ActualDepartureTime));
                    schs.Status = 1;//Import
                    // WorkedHours is assigned several times above. The value that stands is this
                    // one: CalculateWorkHours when both times are present, otherwise 0.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                        schs.WorkedHours = Convert.ToDecimal(CalculateWorkHours(schs.ActualArrivalTime, schs.ActualDepartureTime));
                    else
                        schs.WorkedHours=Convert.ToDecimal(0);

                    // Remarks are mandatory. All validations throw before the save call, so a
                    // rejected edit stores nothing.
                    if (!string.IsNullOrEmpty(txtRemarksEdit.Text))
                        schs.Remarks = txtRemarksEdit.Text;
                    else
                        throw new Exception("Please Enter Remarks");
                    // A row with both times present cannot also carry a leave type.
                    if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                    {
                        if (ddlEditLeaveType.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }

                    if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                    {
                        // Compares the full DateTime values from the two pickers, so time out must
                        // not be earlier than time in.
                        if (tpEmpEditTimeOut.SelectedDate.Value < tpEmpEditTimeIn.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");
                    }
                    // LateMinutes is the gap from shift start to arrival when the late combo is
                    // not "0" and the arrival time of day is after the start. A 09:00 start and
                    // 09:20 in gives 20. Unlike LateInTag, it ignores the disaster and allowance
                    // tags.
                    if (ddlEditLate.SelectedValue != "0")
                    {
                        if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeIn.SelectedDate.Value.TimeOfDay > (Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_START_TIME"])).TimeOfDay)
                        {
                            schs.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(shiftData.Tables[0].Rows[0]["ATS_START_TIME"]), schs.ActualArrivalTime));
                        }
                        else
                            schs.LateMinutes = 0;
                    }
                    else if (ddlEditLate.SelectedValue == "0")
                        schs.LateMinutes = 0;

                    // The editor is taken from CommonMethods.UserContext, and the record is
                    // identified by the row's ASS_ID.
                    schs.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    schs.ID = Convert.ToInt32(_id);
                    enve.SetMaster(schs);
                    // Only a result of 1 counts as success: it reloads the data and shows the
                    // success message. Any other result leaves no message.
                    result = ibl.EditTeamManualAttendance(enve);
                    if (result == 1)
                    {
                        SearchAttendanceBycri();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string escapeMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (escapeMessage != null)
                        Utilities.SetMessage(lblMessage, escapeMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Hides the progress indicator on failure as well, so the client is not left
                    // waiting.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Skips the initial load, so the data is only fetched on rebinds that happen after it.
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
        /// For each display-mode data row, this fills the row's leave type combo, presets the late
        /// combo from ATD_LATE_IN and hides the edit button on the logged-in user's own row. As a
        /// result, users cannot edit their own attendance here.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                string _empId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                IBLAttendanceSchedule iblat = AttendanceBLFactory.GetAttendanceSchedule();
                // One business-layer call per bound row, keyed by that row's EMP_ID. The combo is
                // only filled when the employee has at least one leave type.
                DataSet levl = (DataSet)iblat.GetLeaveTypeByEmpId(_empId).GetMaster();
                if (levl.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem lvl1 = new RadComboBoxItem();
                    lvl1.Value = "0";
                    lvl1.Text = "Please Select";
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // The placeholder with value "0" goes in first, which UpdateAtten treats as no
                    // leave type because it sits at index 0.
                    if (dataItem["LT_ID"].FindControl("ddlEditLeaveType") != null)
                    {
                        ((RadComboBox)dataItem["LT_ID"].FindControl("ddlEditLeaveType")).Items.Add(lvl1);
                        foreach (DataRow drlvl in levl.Tables[0].Rows)
                        {
                            RadComboBoxItem lvl2 = new RadComboBoxItem();
                            lvl2.Value = drlvl["LT_ID"].ToString();
                            lvl2.Text = drlvl["LT_DESCRIPTION"].ToString();
                            ((RadComboBox)dataItem["LT_ID"].FindControl("ddlEditLeaveType")).Items.Add(lvl2);
                        }

                        string selectedID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();
                        // Leave type values are matched on the text before the first comma, so a
                        // value "5,x" is selected for an LT_ID of 5. The placeholder is skipped,
                        // and the first match wins.
                        foreach (RadComboBoxItem lvl in ((RadComboBox)dataItem["LT_ID"].FindControl("ddlEditLeaveType")).Items)
                        {
                            if (lvl.Value == "0")
                            {
                                continue;
                            }
                            else if (lvl.Value.Split(',')[0].Equals(selectedID))
                            {
                                lvl.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Only ATD_LATE_IN values "1" and "0" preset ddlEditLate. Any other value leaves
                // the combo's markup default.
                string latein = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();
                if (latein.ToString() == "1" || latein.ToString() == "0")
                {
                    RadComboBoxItem lvln = new RadComboBoxItem();
                    lvln.Value = "3";
                    lvln.Text = "Please Select";
                    if (latein.ToString() == "1")
                    {
                        GridDataItem dataItem = (GridDataItem)e.Item;
                        RadComboBox ddlEditLate = (RadComboBox)dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddlEditLate.SelectedValue = "1";
                    }
                    else if (latein.ToString() == "0")
                    {
                        GridDataItem dataItem = (GridDataItem)e.Item;
                        RadComboBox ddlEditLate = (RadComboBox)dataItem["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddlEditLate.SelectedValue = "0";
                    }
                }

                string empidstr = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                GridDataItem dataItem1 = (GridDataItem)e.Item;
                ImageButton lnkEdit = (ImageButton)dataItem1["Action"].FindControl("lnkEdit");
                // The edit button is hidden only when the row's employee is the logged-in user.
                if (empidstr == CommonMethods.UserContext.EmployeeID)
                    lnkEdit.Visible = false;
                else
                    lnkEdit.Visible = true;
            }
        }

        #endregion

        #region [===== PRIVATE METHODS =====]

        /// <summary>
        /// Sets the master page title and shows its content column, then builds the menus with a
        /// fixed group 8 and the S query value. Master must contain contenttitle and contentcolumn,
        /// and S must be an integer. It also registers the jQuery multiselect initializer, which
        /// reaches lsbEmployee through its multiselect class.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl htmlTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            htmlTitle.InnerText = "Primary Contacts";
            HtmlGenericControl htmlDiv = (HtmlGenericControl)Master.FindControl("contentcolumn");
            htmlDiv.Visible = true;
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager script = Page.ClientScript;
            script.RegisterClientScriptBlock(this.GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }
        /// <summary>
        /// Builds a " BETWEEN start AND today" fragment that starts at the Monday of the current
        /// week. DayOfWeek runs from Sunday=0 to Saturday=6, and the loop steps back dayofweek−1
        /// days. Thursday (4) steps back 3 days to Monday, while Monday (1) and Sunday (0) step
        /// back none, so on Sunday the range is that single day. Both dates are formatted for the
        /// configured database by GlobalVariableClass.SetDateFormat.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string _criteria = string.Empty;
            DateTime _myStartDate;
            _myStartDate = DateTime.Now.Date;
            DateTime _myEndDate = DateTime.Now.Date;
            Database DB = DatabaseFactory.CreateDatabase();
            int _dayofweek = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int i = 1; i < _dayofweek; i++)
            {
                _myStartDate = _myStartDate.AddDays(-1);

            }
            _criteria = " BETWEEN " + GlobalVariableClass.SetDateFormat(_myStartDate, DB) + " AND " + GlobalVariableClass.SetDateFormat(_myEndDate, DB);
            return _criteria;
        }

        /// <summary>
        /// Returns "00:00:00" for null or empty input and the value unchanged otherwise.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _returnValue = string.Empty;
            if (_value == "")
                _returnValue = "00:00:00";
            else if (_value == null)
                _returnValue = "00:00:00";
            else
                return _value;
            return _returnValue;
        }

        /// <summary>
        /// Returns the span from in to out as hours.minutes, not as decimal hours: 08:00 to 17:30
        /// builds "9.30", which converts to 9.3. It returns 0 when either time's text equals that
        /// DateTime.MinValue rendering or when out is earlier than in. Only the Hours and Minutes
        /// parts of the span are used, so whole days drop out.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string _decmTime = string.Empty;
            double dec = 00;
            int hours = 00;
            int minutes = 00;
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return dec;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return dec;
            }
            else if (_in <= _out)
            {
                TimeSpan _shiftWorkHours = _out.Subtract(_in);
                hours = _shiftWorkHours.Hours;
                minutes = _shiftWorkHours.Minutes;
                _decmTime = hours.ToString() + "." + minutes.ToString("00");
                dec = Convert.ToDouble(_decmTime);
                return dec;
            }
            else
                return dec;
        }

        /// <summary>
        /// Returns lateness in whole minutes as hours×60+minutes when _in is later than _shiftTime,
        /// otherwise 0. For example, 09:00 to 10:15 gives 75. Only the Hours and Minutes parts of
        /// the span are read, so whole days in it are dropped.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string _decmTime = string.Empty;
            double dec = 00;
            int hours = 00;
            int minutes = 00;
            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return dec;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return dec;
            }
            else if (_in > _shiftTime)
            {
                TimeSpan _shiftWorkHours = _in.Subtract(_shiftTime);
                hours = _shiftWorkHours.Hours;
                minutes = _shiftWorkHours.Minutes;
                _decmTime = hours.ToString() + "." + minutes.ToString();
                dec = hours * 60 + minutes;
                return dec;
            }

            else
                return dec;
        }

        /// <summary>
        /// Returns 1 when the actual time of day is at or after the early-in bound and before the
        /// shift start. With bound 08:30 and start 09:00, an arrival at 08:45 gives 1 and one at
        /// 09:00 gives 0.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)

                return 1;
            else
                return 0;

        }

        /// <summary>
        /// Returns 1 when the actual out is at or after the shift end and no later than the
        /// ATS_TIME_EARLYOUT value. With end 18:00 and bound 18:30, out 18:10 gives 1 and out 17:50
        /// gives 0.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;

        }
        /// <summary>
        /// Inclusive threshold check on time of day: with a threshold of 09:15, an arrival at
        /// exactly 09:15 gives 1.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Inclusive threshold check on time of day, mirroring CalcualteLateIn for departures.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Strict less-than on time of day only. At its call site the first argument is the actual
        /// arrival and the second is the shift start.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Strict greater-than on time of day, called with the actual arrival and the shift start.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Two-argument overload, chosen by argument count: returns 1 when out is strictly before
        /// the shift end.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Strict greater-than on time of day, called with the actual departure and the shift end.
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Asks the setup business layer for the calendar period of the current date and returns
        /// its result.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod iblClePeriod = SetupBLFactory.GetCalenderPeriod();
            return iblClePeriod.GetPeriodByCurrentDate();
        }

        /// <summary>
        /// Queries every employee's attendance for the current-week range built by
        /// CurrentWeekAttendanceCriteria.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLAttendanceSchedule ibl = AttendanceBLFactory.GetAttendanceSchedule();
            string criteria = CurrentWeekAttendanceCriteria();
            DataSet ds = (DataSet)ibl.GetAllEmployeesAttendance(criteria).GetMaster();
            if (ds.Tables.Count > 0)
            {

            }
        }

        /// <summary>
        /// Returns the previous working day: Monday goes back 3 days and Sunday 2, both to Friday,
        /// and any other day goes back 1, so Saturday also gives Friday. In the format, "/" is the
        /// current culture's date separator.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            DateTime _myStartDate;
            _myStartDate = DateTime.Now.Date;
            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                _myStartDate = _myStartDate.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                _myStartDate = _myStartDate.AddDays(-2);
            else
                _myStartDate = _myStartDate.AddDays(-1);
            return _myStartDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Returns "Between 'from' AND 'to'" in MM/dd/yyyy. If only one picker has a date, it is
        /// used for both ends, and with neither the result is empty. An empty picker converts to
        /// DateTime.MinValue, which equals the parsed "01-01-0001".
        /// </summary>
        private string DateCriteria()
        {
            string criteria = string.Empty;
            DateTime dFrom; dFrom = new DateTime();
            DateTime dTo; dTo = new DateTime();
            dFrom = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dTo = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            if (dFrom != Convert.ToDateTime("01-01-0001") && dTo != Convert.ToDateTime("01-01-0001"))
            {
                criteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            else
            {
                if (dFrom != Convert.ToDateTime("01-01-0001"))
                {
                    criteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                if (dTo != Convert.ToDateTime("01-01-0001"))
                {
                    criteria = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
            }
            return criteria;
        }
        /// <summary>
        /// Builds a filter that limits rows to the user's functional or administrative team, chosen
        /// by the radios, plus the schedule date range, and then queries GetTeamAttendaceByCri.
        /// Functional team with both dates gives " PLAC.JBT_ID_FUNC='&lt;id&gt;' AND
        /// ATD_SCHEDULE_DATE Between 'from' AND 'to' ", after the trailing " AND" is stripped as in
        /// SearchAttendance_Click. With no team radio and no dates the builder stays empty and no
        /// query runs.
        /// </summary>
        private void TeamSearch()
        {
            DateTime dFrom; dFrom = new DateTime();
            DateTime dTo; dTo = new DateTime();
            dFrom = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dTo = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            StringBuilder _criteria = new StringBuilder();
            if (rbFuncTeam.Checked)
                _criteria.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                _criteria.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if (dFrom != Convert.ToDateTime("01-01-0001") && dTo != Convert.ToDateTime("01-01-0001"))
            {
                _criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }
            else
            {
                if (dFrom != Convert.ToDateTime("01-01-0001"))
                {
                    _criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
                if (dTo != Convert.ToDateTime("01-01-0001"))
                {
                    _criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
            }

            IBLAttendanceSchedule iblAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();

            DataSet ds = new DataSet();
            if (_criteria.Length > 5)
            {
                _criteria = _criteria.Remove(_criteria.Length - 5, 4);
                ds = (DataSet)iblAttendanceSchedule.GetTeamAttendaceByCri(_criteria.ToString()).GetMaster();
                
            }
        }

        private void MyAttendanceSeach()
        {
            
        }

        /// <summary>
        /// Binds and selects the query-string employee when an id is present.
        /// </summary>
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }

        /// <summary>
        /// Binds the list to the current user's functional team and appends one extra row for the
        /// team boss, taken from the first row of GetTeamBoss. The team table must have the
        /// PL_PERIOD, EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME and EMPFULLNAME columns. The
        /// boss's EMP_FULLNAME is copied into EMPFULLNAME so it displays like the other entries.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {

            IBLEmployee iblEmp = SetupBLFactory.GetEmployee();
            IEnvelope enve = new Envelope();
            enve.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)iblEmp.GetSelectFunctionalToTeam(enve).GetMaster();
            DataSet dsteam = (DataSet)iblEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsteam.Tables[0].Rows.Count > 0)
            {

                DataRow newrow = ds.Tables[0].NewRow();
                newrow["PL_PERIOD"] = dsteam.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                newrow["EMP_ID"] = dsteam.Tables[0].Rows[0]["EMP_ID"].ToString();
                newrow["EMP_CODE"] = dsteam.Tables[0].Rows[0]["EMP_CODE"].ToString();
                newrow["EMP_FIRSTNAME"] = dsteam.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                newrow["EMP_LASTNAME"] = dsteam.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                newrow["EMPFULLNAME"] = dsteam.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(newrow);
            }

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Binds the list to the single employee named by the id query value and selects the first
        /// item. If no row comes back, DataSource is not set here, and a list that then has no
        /// items makes Items[0] throw ArgumentOutOfRangeException.
        /// </summary>
        private void SelectEmployee()
        {
            IBLAttendanceSchedule iblfull = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope _env = new Envelope();
            _env.SetMaster(Request.QueryString["id"].ToString());
            DataSet _dsEmp = (DataSet)iblfull.GetEmployee(_env).GetMaster();
            if (_dsEmp.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = _dsEmp.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
            }
            lsbEmployee.DataBind();
            lsbEmployee.Items[0].Selected = true;
        }

        /// <summary>
        /// Same as PopulateFunctionalTeamMember, but the team comes from the administrative team
        /// query.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {

            IBLEmployee iblEmp = SetupBLFactory.GetEmployee();
            IEnvelope enve = new Envelope();
            enve.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)iblEmp.GetSelectAdminstrativeToTeam(enve).GetMaster();
            DataSet dsteam = (DataSet)iblEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsteam.Tables[0].Rows.Count > 0)
            {

                DataRow newrow = ds.Tables[0].NewRow();
                newrow["PL_PERIOD"] = dsteam.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                newrow["EMP_ID"] = dsteam.Tables[0].Rows[0]["EMP_ID"].ToString();
                newrow["EMP_CODE"] = dsteam.Tables[0].Rows[0]["EMP_CODE"].ToString();
                newrow["EMP_FIRSTNAME"] = dsteam.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                newrow["EMP_LASTNAME"] = dsteam.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                newrow["EMPFULLNAME"] = dsteam.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(newrow);
            }

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Clears the list first, then binds every employee. Unlike the team lists, the text column
        /// here is EMP_FULLNAME.
        /// </summary>
        private void GetAllEmployee()
        {
            lsbEmployee.Items.Clear();
            IBLEmployee iblEMP = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)iblEMP.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Reloads attendance for the selected employees between the two picker dates. It uses the
        /// same IN filter as SearchAttendance_Click and passes the dates separately to
        /// SelectAttendancebyCri. With no selection the filter is empty, and empty pickers go in as
        /// DateTime.MinValue.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            IBLAttendanceSchedule ibl = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope _env = new Envelope();
            DataSet ds = new DataSet();
            ArrayList _ddlCollections = new ArrayList();
            DateTime _dFrom; _dFrom = new DateTime();
            DateTime _dTo; _dTo = new DateTime();
            _dFrom = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            _dTo =Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            string _criteria = string.Empty;
            StringBuilder _emploeeId = new StringBuilder();
            StringBuilder _attendanceCriteria = new StringBuilder();
            
            ListItemCollection _ddlCollection = lsbEmployee.Items;
            foreach (ListItem _item in _ddlCollection)
            {
                if (_item.Selected)
                {
                    _emploeeId.Append("'" + _item.Value.Replace("'", "''") + "'" + ",");
                }

            }
            if (_emploeeId.ToString().EndsWith(","))
            {
                _emploeeId = _emploeeId.Remove(_emploeeId.Length - 1, 1);
                _attendanceCriteria.Append("EMP.EMP_ID In(" + _emploeeId.ToString() + ") AND ");
            }
            if (_attendanceCriteria.Length > 0)
            {
                _attendanceCriteria = _attendanceCriteria.Remove(_attendanceCriteria.Length - 5, 4);
            }

            ds = (DataSet)ibl.SelectAttendancebyCri(_attendanceCriteria.ToString(), _dFrom, _dTo).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Adds a text Status column that maps ATD_STATUS 0 to Scheduled and 1 to
                    // Imported. Any other code leaves the column empty.
                    ds.Tables[0].Columns.Add("Status");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string _status = dr["ATD_STATUS"].ToString();
                       if (_status != null)
                        {
                            switch (_status)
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
                }
                divExport.Visible = true;
            

            }
            else
            {
                // Writes straight to lblMessage, without Utilities.SetMessage and without toggling
                // the icons.
                lblMessage.Text = "There is no Attendance.";
            }

        }

        /// <summary>
        /// Dispatches on the radios: own, team, or both when neither is checked.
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
        /// Hides both icons and sets an empty success message through Utilities.SetMessage.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
          
        }

        /// <summary>
        /// Refreshes the page's link buttons through UXUtilities.Refresh and rebuilds the master
        /// menus from the M and S query values. Both must be integers, or int.Parse throws. OnLoad
        /// uses the fixed group 8, while this method uses M.
        /// </summary>
        private void RefreshUrl()
        {

            UXUtilities.Refresh(new LinkButton[]{btnBack,btnSearch,btnCsvExport,btnExcelExport,btnPdfExport,btnWordExport});
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Returns true when the employee belongs to the general admin group, judged by whether the
        /// query returns any row.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup ibl = SetupBLFactory.GetEmployeeGroup();
            IEnvelope enve = new Envelope();
            enve.SetMaster(EMP_ID);
            DataSet ds = (DataSet)ibl.CheckEmpIsGeneralAdminGroup(enve).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when the administrative team query for this employee returns any row.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {

            IBLEmployee iblEmp = SetupBLFactory.GetEmployee();
            IEnvelope enve = new Envelope();
            enve.SetMaster(EMP_ID);
            DataSet ds = (DataSet)iblEmp.GetSelectAdminstrativeToTeam(enve).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when the functional team query for this employee returns any row.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {

            IBLEmployee iblEmp = SetupBLFactory.GetEmployee();
            IEnvelope enve = new Envelope();
            enve.SetMaster(EMP_ID);
            DataSet ds = (DataSet)iblEmp.GetSelectFunctionalToTeam(enve).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the admin-group case changes anything: it shows the all-employees radio and binds
        /// every employee. For other users the radio's visibility and the list stay as they were.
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
    #endregion
}
