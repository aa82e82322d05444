/*
 * Drives a report-parameter page: the user picks employees in a multiselect list and a date range,
 * and the search handler turns the selection into an EMP.EMP_ID In(...) filter that opens the
 * rptdrivingliscinfo report in a popup window. The list can be filled from several sources: the
 * whole staff for members of the general admin group, the functional or administrative team of the
 * logged-in employee, or a single employee named by the id query value. The same class also
 * handles an attendance grid. Its Edit and Cancel commands switch a row between labels and
 * editors, and Update recomputes the early and late tags, late minutes and worked hours from the
 * row's shift before saving and re-querying through SearchAttendanceBycri. State shared by all
 * handlers is the Session "User" dictionary holding the token, the M, S and id query values, and
 * the current lsbEmployee selection. Every failure path ends by writing to lblMessage and swapping
 * the success and error images.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Caching;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections;
using System.Text;
using TORSADEX.HR.HRIS.UX;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_DrivingInfo : BaseClass
    {

        /// <summary>
        /// Setup runs only on the first request; on postbacks the controls keep their state through
        /// view state and the button handlers do the work.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (this.Page.IsPostBack == true)
            {
                //do nothing
            }
            else
            {
                try
                {
                    if (!IsPostBack)
                    {
                        // Session["User"] must hold a Dictionary<String, String> with a "Token"
                        // entry. If it does not, the cast or indexer throws here and the catch
                        // below shows the error instead of the page content.
                        UXUtilities.CanView(((Dictionary<String, String>)Session["User"])["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());
                        UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                        // OnLoad parses the S query value with int.Parse, so a missing or
                        // non-numeric S ends setup here and falls into the catch.
                        OnLoad();


                        // A schdate value produces a one-day range, with both pickers set to the
                        // same date. Convert.ToDateTime parses with the current culture, and text
                        // it cannot parse throws into the catch below.
                        if (Request.QueryString["schdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime((Request.QueryString["schdate"].ToString()));
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime((Request.QueryString["schdate"].ToString()));
                        }
                        else
                        {
                            rdpFromDateSearch.SelectedDate = DateTime.Now;
                            rdpToDateSearch.SelectedDate = DateTime.Now;
                        }
                        // Startdate/Enddate take precedence over schdate because they are assigned
                        // afterwards. Startdate without Enddate makes the ToString call on a null
                        // value throw a NullReferenceException, which the catch reports.
                        if (Request.QueryString["Startdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime((Request.QueryString["Startdate"].ToString()));
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime((Request.QueryString["Enddate"].ToString()));
                        }
                        // With an id value, the page preselects that employee and opens the report
                        // at once. SearchAttendance_Click receives null EventArgs, which it never
                        // reads.
                        if (Request.QueryString["id"] != null)
                        {
                            divbackbutton.Visible = true;
                            SelectEmployee();
                            SearchAttendance_Click(sender, null);
                        }
                    }
                    CheckLoginUserHasTeamToShowAttendance();
                    divTeam.Style["display"] = "";
                    PopulateCalenderPeriod();
                    if (rbFuncTeam.Checked) rbFuncTeam_CheckedChanged(null, null);
                    RefreshUrl();

                }
                catch (Exception err)
                {
                    // When GetExceptionMessage yields null, the raw exception text is shown
                    // instead.
                    string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                    if (strMessage != null)
                        CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                    else
                        CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    // RefreshUrl parses M and S again, so if the failure came from a missing M or
                    // S, this call throws a second time and the exception escapes Page_Load.
                    RefreshUrl();
                }
            }
        }

        /// <summary>
        /// Builds the employee filter from the selected list items, stores a copy in the session
        /// and opens the report window through a registered client script. Nothing is bound on the
        /// server.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                // EmpCodes feeds the criteria placed in the report URL, while EmpCriCodes feeds
                // the copy kept in the session. Both end up holding the same text.
                StringBuilder EmpCodes = new StringBuilder();
                StringBuilder EmpCriCodes = new StringBuilder();
                StringBuilder EmpCri = new StringBuilder();

                StringBuilder EmpCri_ESS = new StringBuilder();

                // When the action check fails, the exception thrown at the bottom of this method
                // is caught locally and shown in lblMessage, so no window opens.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {
                    String token = ((Dictionary<String, String>)HttpContext.Current.Session["User"])["Token"];

                    //filter to get employees by criteria
                    if (lsbEmployee.Text != null)
                    {
                        //string to get employee code comma separated
                        foreach (ListItem l in lsbEmployee.Items)
                        {
                            // Each selected value is wrapped in single quotes with embedded quotes
                            // doubled. For example, values 7 and O'B give "'7','O''B',".
                            if (l.Selected)
                            {
                                //To show employee code in Report
                                EmpCriCodes.Append("'" + l.Value.Replace("'", "''") + "',");

                                //To Filter Reports by Employee code
                                EmpCodes.Append("'" + l.Value.Replace("'", "''") + "',");
                            }
                        }

                        // With nothing selected, the builders stay empty, this block and the next
                        // are skipped, and the report still opens with an empty sys value.
                        // Otherwise, "'7','9'," becomes "EMP.EMP_ID In('7','9') AND ".
                        if (EmpCodes.ToString().EndsWith(","))
                        {
                            //to remove the last comma from the string
                            EmpCodes = EmpCodes.Remove(EmpCodes.Length - 1, 1);
                            EmpCri.Append("EMP.EMP_ID In(" + EmpCodes.ToString() + ") AND ");

                            //to remove the last comma from the string
                            EmpCriCodes = EmpCriCodes.Remove(EmpCriCodes.Length - 1, 1);
                            EmpCri_ESS.Append("EMP.EMP_ID In(" + EmpCriCodes.ToString() + ") AND ");
                        }

                        if (EmpCri.Length > 0)
                        {
                            // Remove(Length - 5, 4) deletes " AND" but keeps the final space. For
                            // example, "EMP.EMP_ID In('7') AND " becomes "EMP.EMP_ID In('7') ".
                            EmpCri = EmpCri.Remove(EmpCri.Length - 5, 4);
                            EmpCri_ESS = EmpCri_ESS.Remove(EmpCri_ESS.Length - 5, 4);

                        }
                        // The session receives the StringBuilder object itself, not a string, so
                        // whatever reads ReportData gets a StringBuilder.
                        Session["ReportData"] = EmpCri_ESS;

                        ClientScriptManager cs = this.Page.ClientScript;
                        // HttpUtility.UrlEncode leaves apostrophes unencoded, and the URL sits
                        // inside a single-quoted JavaScript string. Replacing ' with %27 keeps the
                        // quotes around each employee id from ending that literal early.
                        cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptdrivingliscinfo&sys=" + HttpUtility.UrlEncode(EmpCri.ToString()).Replace("'", "%27") + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);

                        // Closes the client-side progress indicator that the page shows while the
                        // postback is running.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else
                {
                    throw new Exception("You are not authorize to view records");
                }

            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Returns to index.aspx, carrying the current M and S values and the session token as sys.
        /// Absent M or S values are appended as empty text.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string token = ((Dictionary<String, String>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);
            }
            catch (Exception err)
            {
                CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// When the action check passes, the only work is re-rendering the links and menus through
        /// RefreshUrl. When it fails, nothing is thrown, so the page shows no message.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);

                if (strMessage != null)
                    CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);

                RefreshUrl();
            }
        }
        /// <summary>
        /// Follows the same pattern as the Word export, but with its own action identifier.
        /// </summary>
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                if (strMessage != null)
                    CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Follows the same pattern as the Word export, but with its own action identifier.
        /// </summary>
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                if (strMessage != null)
                    CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Follows the same pattern as the Word export, but with its own action identifier.
        /// </summary>
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                if (strMessage != null)
                    CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Rebinds lsbEmployee with the functional team, dropping any earlier selection. ClearForm
        /// then hides both images and blanks the message left from a previous action.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked) PopulateFunctionalTeamMember();
                ClearForm();
            }
            catch (Exception err)
            {
                string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                if (strMessage != null)
                    CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Works like the functional-team handler, but loads the team for which the logged-in
        /// employee is the administrative lead.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam.Checked) PopulateAdministrativeTeamMember();
                ClearForm();
            }
            catch (Exception err)
            {
                string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                if (strMessage != null)
                    CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Clears the list and loads every employee. The option is made visible only for members of
        /// the general admin group, in CheckLoginUserHasTeamToShowAttendance.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAllEmployee.Checked)
                    GetAllEmployee();
                ClearForm();
            }
            catch (Exception err)
            {
                string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                if (strMessage != null)
                    CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                else
                    CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles the row commands of the attendance grid. EditAtten and CancelAtten only toggle
        /// visibility inside the row, and UpdateAtten validates, recomputes and saves the row.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            // The FindControl results are cast and used without null checks, so the row templates
            // must contain every one of these controls. Otherwise, setting Visible throws a
            // NullReferenceException.
            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem Item = (GridDataItem)e.Item;

                ImageButton lnkUpdate = ((ImageButton)(Item["Action"].FindControl("lnkUpdate")));
                ImageButton lnkCancel = ((ImageButton)(Item["Action"].FindControl("lnkCancel")));
                ImageButton lnkEdit = ((ImageButton)(Item["Action"].FindControl("lnkEdit")));
                Label lblLeaveType = ((Label)(Item["LT_ID"].FindControl("lblLeaveType")));
                RadComboBox ddlEditLeaveType = ((RadComboBox)(Item["LT_ID"].FindControl("ddlEditLeaveType")));
                RadTimePicker tpEmpEditTimeIn = ((RadTimePicker)(Item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn")));
                Label lblEmpTimeIn = ((Label)(Item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn")));
                RadTimePicker tpEmpEditTimeOut = ((RadTimePicker)(Item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut")));
                Label lblEmpTimeOut = ((Label)(Item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut")));
                TextBox txtRemarksEdit = ((TextBox)(Item["ATD_REMARKS"].FindControl("txtRemarksEdit")));
                Label lblRemarks = ((Label)(Item["ATD_REMARKS"].FindControl("lblRemarks")));
                RadComboBox ddlEditLate = ((RadComboBox)(Item["ATD_LATE_IN"].FindControl("ddlEditLate")));
                Label lblLate = ((Label)(Item["ATD_LATE_IN"].FindControl("lblLate")));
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
            // This is a plain if rather than else-if after EditAtten, but because command names
            // are distinct, at most one branch runs per command.
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem Item = (GridDataItem)e.Item;

                ImageButton lnkUpdate = ((ImageButton)(Item["Action"].FindControl("lnkUpdate")));
                ImageButton lnkCancel = ((ImageButton)(Item["Action"].FindControl("lnkCancel")));
                ImageButton lnkEdit = ((ImageButton)(Item["Action"].FindControl("lnkEdit")));
                Label lblLeaveType = ((Label)(Item["LT_ID"].FindControl("lblLeaveType")));
                RadComboBox ddlEditLeaveType = ((RadComboBox)(Item["LT_ID"].FindControl("ddlEditLeaveType")));
                RadTimePicker tpEmpEditTimeIn = ((RadTimePicker)(Item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn")));
                Label lblEmpTimeIn = ((Label)(Item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn")));
                RadTimePicker tpEmpEditTimeOut = ((RadTimePicker)(Item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut")));
                Label lblEmpTimeOut = ((Label)(Item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut")));
                TextBox txtRemarksEdit = ((TextBox)(Item["ATD_REMARKS"].FindControl("txtRemarksEdit")));
                Label lblRemarks = ((Label)(Item["ATD_REMARKS"].FindControl("lblRemarks")));
                RadComboBox ddlEditLate = ((RadComboBox)(Item["ATD_LATE_IN"].FindControl("ddlEditLate")));
                Label lblLate = ((Label)(Item["ATD_LATE_IN"].FindControl("lblLate")));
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
                // The data-key reads below run outside the try. A missing key value (null
                // ToString) or a non-numeric ASS_ID therefore escapes the handler instead of
                // appearing in lblMessage.
                GridDataItem Item = (GridDataItem)e.Item;
                RadComboBox ddlEditLeaveType = ((RadComboBox)(Item["LT_ID"].FindControl("ddlEditLeaveType")));
                RadTimePicker tpEmpEditTimeIn = ((RadTimePicker)(Item["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn")));
                RadTimePicker tpEmpEditTimeOut = ((RadTimePicker)(Item["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut")));
                TextBox txtRemarksEdit = ((TextBox)(Item["ATD_REMARKS"].FindControl("txtRemarksEdit")));
                RadComboBox ddlEditLate = ((RadComboBox)(Item["ATD_LATE_IN"].FindControl("ddlEditLate")));
                Label lblLate = ((Label)(Item["ATD_LATE_IN"].FindControl("lblLate")));
                string pId = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["CLP_ID"].ToString();
                string shId = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["ATS_ID"].ToString();
                string eMPID = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["EMP_ID"].ToString();
                int aSSId = int.Parse(((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["ASS_ID"].ToString());
                string aTD_DISASTER_TAG = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                string aTD_LATEIN_ALLOWED = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();
                string aTD_EARLYOUT_ALLOWED = ((Hashtable)Item.OwnerTableView.DataKeyValues[Item.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();
                try
                {
                    IBLAttendanceSchedule ibla;
                    ibla = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLAttendanceShift ibl;
                    ibl = AttendanceBLFactory.GetAttendanceShift();
                    IBLAttendanceSchedule iblInWorkMinutes;
                    iblInWorkMinutes = AttendanceBLFactory.GetAttendanceSchedule();
                    IEnvelope envelopAS;
                    IEnvelope envelopAS1;
                    IEnvelope envelopAS2;
                    envelopAS = new Envelope();
                    envelopAS1 = new Envelope();
                    envelopAS2 = new Envelope();
                    AttendanceScheduleSchema attb = new AttendanceScheduleSchema();
                    DataSet resultAS = new DataSet();
                    int result = 0;
                    // ATS_ID identifies the shift. Without one the update stops with an error
                    // before any tag is computed.
                    if (!String.IsNullOrEmpty(shId))
                    {
                        envelopAS2.SetMaster(shId);
                        // The code reads Rows[0] of the first table without a row count check, so
                        // a shift ID with no matching row throws an index exception, which the
                        // catch below reports.
                        resultAS = (DataSet)ibl.GetByID(envelopAS2).GetMaster();
                    }
                    else
                        throw new Exception("There is no Shift assign");
                    //---CALCULATION OF EARLY IN-------------------------
                    if (resultAS.Tables[0].Rows[0]["ATS_START_TIME"] != System.DBNull.Value)
                    {
                        if (resultAS.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != System.DBNull.Value)
                        attb.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(resultAS.Tables[0].Rows[0]["ATS_START_TIME"]),
                        Convert.ToDateTime(resultAS.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]),
                        Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");
                    //---END CALCULATION OF EARLY IN-------------------------
                    //---CALCULATION OF EARLY Out-------------------------
                    if (resultAS.Tables[0].Rows[0]["ATS_TIME_END"] != System.DBNull.Value)
                    {
                        if (resultAS.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != System.DBNull.Value)
                        attb.EarlyOutTag = CalcualteEarlyOut(
                            Convert.ToDateTime(resultAS.Tables[0].Rows[0]["ATS_TIME_END"]),
                            Convert.ToDateTime(resultAS.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]),
                            Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");
                    //---END CALCULATION OF EARLY OUT -------------------------
                    //---CALCULATION OF CALCULATEDLATEIN-------------------------ATS_TIME_LATEIN
                    if (resultAS.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != System.DBNull.Value)
                    {
                        // Sets late-in to 1 when arrival is at or after ATS_TIME_LATEIN. For
                        // example, with a bound of 09:15, arrival at 09:20 gives 1. A null bound
                        // skips this step and leaves LateInTag at the schema default.
                        attb.LateInTag = CalcualteLateIn(
                            Convert.ToDateTime(resultAS.Tables[0].Rows[0]["ATS_TIME_LATEIN"]),
                            Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                    }
                    //---END CALCULATION OF CALCULATEDLATEIN -------------------------
                    //---CALCULATION OF CALCULATEDLATE out-------------------------ATS_TIME_LATEOUT
                    if (resultAS.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != System.DBNull.Value)
                    {
                        attb.LateOutTag = CalcualteLateOut(
                            Convert.ToDateTime(resultAS.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]),
                            Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                    }
                    //---END CALCULATION OF CALCULATEDLATE OUT -------------------------
                    //---CALCULATION OF EARLY IN NEW Button-------------------------
                    if (tpEmpEditTimeIn.SelectedDate != null)
                    {
                        // Overrides the windowed result with a simple before-start test. With a
                        // start of 09:00 and arrival at 08:00, the first pass gives 0 (if the
                        // early-in bound is 08:30) but this step gives 1, and 1 is what is saved.
                        attb.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime
                            (tpEmpEditTimeIn.SelectedDate),
                            Convert.ToDateTime
                            (resultAS.Tables[0].Rows[0]["ATS_START_TIME"]));
                    }
                    if (ddlEditLate.SelectedValue != "0")
                    {
                        if (aTD_DISASTER_TAG != "1" && aTD_DISASTER_TAG != "3" && aTD_LATEIN_ALLOWED != "1")
                        {

                            if (tpEmpEditTimeIn.SelectedDate != null)
                            {
                                attb.LateInTag = CalcualteLatein(Convert.ToDateTime
                                (tpEmpEditTimeIn.SelectedDate),
                                Convert.ToDateTime
                                (resultAS.Tables[0].Rows[0]["ATS_START_TIME"]));
                            }
                        }
                    }
                    else
                        if (ddlEditLate.SelectedValue == "0")
                        {
                            attb.LateInTag = 0;
                        }
                    //---END CALCULATION OF EARLY IN NEW Button-------------------------
                    //---CALCULATION OF EARLY OUT NEW Button-------------------------                        
                    if (aTD_DISASTER_TAG != "2" && aTD_DISASTER_TAG != "3" && aTD_EARLYOUT_ALLOWED != "1")
                    {
                        // The early-out override applies only outside disaster tags 2 and 3 and
                        // when early-out is not allowed. Departure before ATS_TIME_END gives 1.
                        // For example, with an end of 17:00, leaving at 16:45 gives 1 and leaving
                        // at 17:00 gives 0.
                        if (tpEmpEditTimeOut.SelectedDate != null)
                        {
                            attb.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime
                                (tpEmpEditTimeOut.SelectedDate),
                                Convert.ToDateTime
                                (resultAS.Tables[0].Rows[0]["ATS_TIME_END"]));
                        }
                    }
                    //---END CALCULATION OF EARLY OUT NEW Button -------------------------
                    //---CALCULATION OF LATE OUT  NEW Button-------------------------                        
                    if (tpEmpEditTimeOut.SelectedDate != null)
                    {
                        attb.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime
                            (tpEmpEditTimeOut.SelectedDate),
                            Convert.ToDateTime
                            (resultAS.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }
                    //---END CALCULATION OF LATE OUT NEW Button -------------------------
                    if (!String.IsNullOrEmpty(eMPID))
                        attb.EmployeeID = eMPID;
                    // The period ID must be numeric text. Convert.ToInt32 throws a format error on
                    // anything else, which the catch shows.
                    if (!String.IsNullOrEmpty(pId))
                        attb.PeriodID = Convert.ToInt32(pId);
                    else
                        throw new Exception("Period Id is missing");
                    // A missing time-in is recorded as a missed punch, and ActualArrivalTime is
                    // left unset for the work-hour calculation.
                    if (tpEmpEditTimeIn.SelectedDate != null)
                    {
                        attb.ActualArrivalTime = (DateTime)tpEmpEditTimeIn.SelectedDate;
                        attb.InMissTag = 0;
                    }
                    else
                        attb.InMissTag = 1;
                    attb.WorkedHours = 0;
                    if (tpEmpEditTimeOut.SelectedDate != null)
                    {
                        attb.ActualDepartureTime = (DateTime)tpEmpEditTimeOut.SelectedDate;
                        attb.OutMissTag = 0;
                    }
                    else
                        attb.OutMissTag = 1;
                    attb.WorkedHours = 0;
                    //---ERR MSG IF IN OR OUT TIME IS MISSED -------------------------
                    if ((tpEmpEditTimeIn.SelectedDate == null) && ddlEditLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    // A missing time-in or time-out must be explained by a leave type. The value
                    // "0" is the "Please Select" placeholder added in ItemDataBound.
                    if ((tpEmpEditTimeOut.SelectedDate == null) && ddlEditLeaveType.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    //---END ERR MSG IF IN OR OUT TIME IS MISSED -------------------------
                    if (ddlEditLeaveType.SelectedIndex > 0)
                        attb.LeaveTypeID = ddlEditLeaveType.SelectedValue;
                    else
                        attb.LeaveTypeID = null;
                    // The final value is decided two lines below, where any row lacking either
                    // time is forced to 0 hours.
                    attb.WorkedHours = Convert.ToDecimal(CalculateWorkHours(attb.ActualArrivalTime, attb.ActualDepartureTime));
                    attb.Status = 1;
                    // Hours are recomputed only when both punches exist. CalculateWorkHours
                    // returns hours.minutes, so 8h05m is stored as 8.05.
                    if (tpEmpEditTimeIn.SelectedDate != null && tpEmpEditTimeOut.SelectedDate != null)
                        attb.WorkedHours = Convert.ToDecimal(CalculateWorkHours(attb.ActualArrivalTime, attb.ActualDepartureTime));
                    else
                        attb.WorkedHours = 0;
                    // Remarks are required on every manual edit, and empty text stops the save.
                    if (!String.IsNullOrEmpty(txtRemarksEdit.Text))
                        attb.Remarks = txtRemarksEdit.Text;
                    else
                        throw new Exception("Please Enter Remarks");
                    // When both times are present, a leave type must not be chosen. Leave is
                    // accepted only for incomplete days.
                    if (tpEmpEditTimeIn.SelectedDate != null && tpEmpEditTimeOut.SelectedDate != null)
                    {
                        if (ddlEditLeaveType.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }
                    // The comparison uses the full DateTime values from the pickers, including
                    // their date part, not just the time of day.
                    if (tpEmpEditTimeIn.SelectedDate != null && tpEmpEditTimeOut.SelectedDate != null)
                    {
                        // ---ERR MSG CHECK TIME-------------------------
                        if ((DateTime)tpEmpEditTimeOut.SelectedDate < (DateTime)tpEmpEditTimeIn.SelectedDate)
                            throw new Exception("Time Out should be greater than Time In");
                    }
                    // Late minutes are counted only when the late choice is not "0" and arrival is
                    // later than the shift start by time of day. Every other case stores 0.
                    if (ddlEditLate.SelectedValue != "0")
                    {
                        if (tpEmpEditTimeIn.SelectedDate != null && ((DateTime)tpEmpEditTimeIn.SelectedDate).TimeOfDay > Convert.ToDateTime(resultAS.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                        {
                            // For example, a shift start of 09:00 and arrival at 09:25 give 25.
                            // CalculateMinutes compares full DateTimes but drops whole days from
                            // the difference.
                            attb.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime
                            (resultAS.Tables[0].Rows[0]["ATS_START_TIME"]),
                            attb.ActualArrivalTime));
                        }
                        else
                            attb.LateMinutes = 0;
                    }
                    else
                        if (ddlEditLate.SelectedValue == "0")
                            attb.LateMinutes = 0;
                    // Records the logged-in employee as the one who made the manual change.
                    attb.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    attb.ID = Convert.ToInt32(aSSId);
                    envelopAS.SetMaster(attb);
                    // Only a return value of 1 counts as success. Any other value leaves the row
                    // in edit mode with no message shown.
                    result = ibla.EditTeamManualAttendance(envelopAS);
                    if (result == 1)
                    {
                        // Re-runs the attendance query with the current list selection and dates
                        // so that the grid data reflects the saved row.
                        SearchAttendanceBycri();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        CORE.Utilities.SetMessage(lblMessage, "Record Updated Successfully", CORE.MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception err)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMessage = CORE.Utilities.GetExceptionMessage(err.Message);
                    if (strMessage != null)
                        CORE.Utilities.SetMessage(lblMessage, strMessage, CORE.MessageType.Error);
                    else
                        CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Skips the query on the grid's initial load. Later rebinds (paging, sorting, explicit
        /// rebind) re-query with the current filter.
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
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                CORE.Utilities.SetMessage(lblMessage, err.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// For each displayed data row, fills the leave-type editor, sets the late editor from
        /// ATD_LATE_IN, and hides the edit button on the logged-in employee's own row.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                string eMPID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();

                IBLAttendanceSchedule iblEmployee;
                iblEmployee = AttendanceBLFactory.GetAttendanceSchedule();
                // Runs one leave-type query per bound row, keyed by that row's EMP_ID. When the
                // query returns no rows, the combobox gets no items at all, not even the
                // placeholder.
                DataSet dsLeaveTypes = (DataSet)iblEmployee.GetLeaveTypeByEmpId(eMPID).GetMaster();

                if (dsLeaveTypes.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cmbitemLeaveType = new RadComboBoxItem();
                    // The placeholder value "0" is what the update step tests to detect that no
                    // leave type was chosen.
                    cmbitemLeaveType.Value = "0";
                    cmbitemLeaveType.Text = "Please Select";

                    GridDataItem itemLeaveType = (GridDataItem)e.Item;
                    RadComboBox ddlEditLeaveType = ((RadComboBox)(itemLeaveType["LT_ID"].FindControl("ddlEditLeaveType")));

                    if (ddlEditLeaveType != null)
                    {
                        ddlEditLeaveType.Items.Add(cmbitemLeaveType);

                        foreach (DataRow dr in dsLeaveTypes.Tables[0].Rows)
                        {
                            RadComboBoxItem cmbitemLeaveTypePrm = new RadComboBoxItem();

                            cmbitemLeaveTypePrm.Value = dr["LT_ID"].ToString();
                            cmbitemLeaveTypePrm.Text = dr["LT_DESCRIPTION"].ToString();

                            ddlEditLeaveType.Items.Add(cmbitemLeaveTypePrm);
                        }

                        // Preselects the row's current leave type by matching LT_ID against the
                        // text before the first comma of each item value. The loop skips the
                        // placeholder and stops at the first match.
                        string LT_ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();
                        foreach (RadComboBoxItem li in ddlEditLeaveType.Items)
                        {
                            if (li.Value == "0")
                                continue;
                            if (li.Value.Split(',')[0].Equals(LT_ID))
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }
                string status = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();
                // Only the stored values "1" and "0" are copied into the late editor. Any other
                // value leaves the editor's own default selection.
                if (status.ToString() == "1" || status.ToString() == "0")
                {
                    RadComboBoxItem cmbitemLate = new RadComboBoxItem();
                    cmbitemLate.Value = "3";
                    cmbitemLate.Text = "Please Select";
                    if (status.ToString() == "1")
                    {
                        GridDataItem itemLate = (GridDataItem)e.Item;
                        RadComboBox ddlEditLate = ((RadComboBox)(itemLate["ATD_LATE_IN"].FindControl("ddlEditLate")));
                        // ddlEditLate is not null-checked, unlike the leave-type combobox, so the
                        // ATD_LATE_IN cell template must contain it.
                        ddlEditLate.SelectedValue = "1";
                    }
                    else
                        if (status.ToString() == "0")
                        {
                            GridDataItem itemLate = (GridDataItem)e.Item;
                            RadComboBox ddlEditLate = ((RadComboBox)(itemLate["ATD_LATE_IN"].FindControl("ddlEditLate")));
                            ddlEditLate.SelectedValue = "0";
                        }
                }
                string Empid = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                GridDataItem dataBoundItem = (GridDataItem)e.Item;
                ImageButton lnkEdit = ((ImageButton)(dataBoundItem["Action"].FindControl("lnkEdit")));
                // Hides the edit button on the logged-in employee's own attendance row, so users
                // cannot edit their own records here.
                if (Empid == CommonMethods.UserContext.EmployeeID)
                    lnkEdit.Visible = false;
                else
                    lnkEdit.Visible = true;
            }
        }

        #region Common Methods

        /// <summary>
        /// OnLoad
        /// </summary>
        private void OnLoad()
        {
            // The master page must expose contenttitle and contentcolumn. A missing control makes
            // the cast yield null and the next line throw.
            HtmlGenericControl divTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            divTitle.InnerText = "Driving License Information";
            HtmlGenericControl divBody = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            divBody.Visible = true;
            // Menu group 8 is fixed here, but RefreshUrl later uses the M query value for the same
            // calls.
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);

            UXUtilities.ShowGroups(Master, 8);
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager cs = this.Page.ClientScript;
            // Turns every element with the multiselect class, including lsbEmployee, into a
            // two-pane picker split at half width.
            cs.RegisterClientScriptBlock(this.GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);

        }

        /// <summary>
        /// CurrentWeekAttendanceCriteria
        /// </summary>
        /// <returns>string</returns>
        private string CurrentWeekAttendanceCriteria()
        {
            // Builds a " BETWEEN from AND to" clause covering Monday of the current week through
            // today, with each date formatted for the configured database by
            // GlobalVariableClass.SetDateFormat.
            string Criteria = string.Empty;
            DateTime dtmFromDate = DateTime.Now.Date;
            DateTime dtmToDate = DateTime.Now.Date;
            Database db;
            db = DatabaseFactory.CreateDatabase();
            // DayOfWeek counts Sunday as 0. On a Thursday (4), the loop steps back 3 days to
            // Monday. On Sunday (0) or Monday (1), it does not run, so both ends are today.
            int day = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int i = 1; i < day; i++)
            {
                dtmFromDate = dtmFromDate.AddDays(-1);
            }
            Criteria = " BETWEEN " +
                GlobalVariableClass.SetDateFormat(dtmFromDate, db) +
                " AND " + GlobalVariableClass.SetDateFormat(dtmToDate, db);
            return Criteria;
        }

        /// <summary>
        /// CheckNullAndString
        /// </summary>
        /// <param name="_value">string</param>
        /// <returns>string</returns>
        public string CheckNullAndString(string _value)
        {
            // Empty or null input becomes "00:00:00". Any other text is returned unchanged.
            string strValue = string.Empty;
            if (_value == "")
                strValue = "00:00:00";
            else if (_value == null)
                strValue = "00:00:00";
            else
                strValue = _value;
            return strValue;
        }

        /// <summary>
        /// CalculateWorkHours
        /// </summary>
        /// <param name="_in">DateTime</param>
        /// <param name="_out">DateTime</param>
        /// <returns>double</returns>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            // Returns the span from _in to _out as hours.minutes rather than fractional hours. For
            // example, 09:00 to 17:30 gives 8.30, read as 8.3, not 8.5. Reversed times return 0.
            string strWorkedHoures = string.Empty;
            double _workedhours = 0;
            int h = 0;
            int m = 0;
            // DateTime.MinValue counts as unset. This check compares culture-formatted text, so it
            // matches only when the current culture renders MinValue as exactly this string.
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _workedhours;
            }
            else
                if (_out.ToString() == "01/01/0001 12:00:00 AM")
                {
                    return _workedhours;
                }
                else
                {
                    if (_in <= _out)
                    {
                        TimeSpan ts = _out.Subtract(_in);
                        // ts.Hours is the hours component, 0 to 23, so spans of a day or more lose
                        // their whole days. For example, 25h10m yields 1.10.
                        h = ts.Hours;
                        m = ts.Minutes;
                        strWorkedHoures = h + "." + m.ToString("00");
                        _workedhours = Convert.ToDouble(strWorkedHoures);
                        return _workedhours;
                    }
                    else
                        return _workedhours;
                }
        }

        /// <summary>
        /// CalculateMinutes
        /// </summary>
        /// <param name="_shiftTime">DateTime</param>
        /// <param name="_in">DateTime</param>
        /// <returns>double</returns>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            // Returns whole minutes from the shift time to _in, or 0 when either value is unset or
            // _in is not later.
            string strWorkedHoures = string.Empty;
            double _workedhours = 0;
            int h = 0;
            int m = 0;
            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _workedhours;
            }
            else
                if (_in.ToString() == "01/01/0001 12:00:00 AM")
                {
                    return _workedhours;
                }
                else
                {
                    // Compares full DateTimes, so the date parts of both arguments affect whether
                    // any minutes are counted.
                    if (_in > _shiftTime)
                    {
                        TimeSpan ts = _in.Subtract(_shiftTime);
                        h = ts.Hours;
                        m = ts.Minutes;
                        strWorkedHoures = h + "." + m.ToString("00");
                        // Minutes are hours times 60 plus minutes, with days dropped. For example,
                        // a 09:00 start and 09:25 arrival give 25, and a gap of one day plus 25
                        // minutes also gives 25.
                        _workedhours = h * 60 + m;
                        return _workedhours;
                    }
                    else
                        return _workedhours;
                }
        }

        /// <summary>
        /// CalcualteEarlyIn
        /// </summary>
        /// <param name="_shiftStartTime">DateTime</param>
        /// <param name="_shiftearlyIn">DateTime</param>
        /// <param name="_actualin">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            // Gives 1 when arrival lies in the half-open window [early-in bound, shift start). For
            // example, with a bound of 08:30 and a start of 09:00, 08:45 gives 1 while 08:15 and
            // 09:00 give 0.
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay &&
                _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// CalcualteEarlyOut
        /// </summary>
        /// <param name="_shiftEndTime">DateTime</param>
        /// <param name="_shiftearlyOut">DateTime</param>
        /// <param name="_actualOut">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteEarlyOut
            (DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            // Gives 1 only when departure lies between the shift end and the early-out bound,
            // inclusive on both sides. For example, with an end of 17:00 and a bound of 17:30,
            // 17:10 gives 1 and 16:50 gives 0.
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay &&
                _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// CalcualteLateIn
        /// </summary>
        /// <param name="_shifLateIn">DateTime</param>
        /// <param name="_actualIn">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteLateIn
            (DateTime _shifLateIn, DateTime _actualIn)
        {
            // Inclusive test: arrival at exactly the late-in bound already counts as 1.
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// CalcualteLateOut
        /// </summary>
        /// <param name="_shifLateOut">DateTime</param>
        /// <param name="_actualOut">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteLateOut
            (DateTime _shifLateOut, DateTime _actualOut)
        {
            // Inclusive test: departure at exactly the late-out bound already counts as 1.
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// CalcualteeEarlyIn
        /// </summary>
        /// <param name="_shifTimein">DateTime</param>
        /// <param name="_TimeOut">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteeEarlyIn
            (DateTime _shifTimein, DateTime _TimeOut)
        {
            // The first argument is the actual time-in and the second the shift start, so this
            // returns 1 for any arrival strictly before the start, with no lower bound.
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// CalcualteLatein
        /// </summary>
        /// <param name="_shifTimein">DateTime</param>
        /// <param name="_TimeOut">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteLatein
            (DateTime _shifTimein, DateTime _TimeOut)
        {
            // Returns 1 when the first argument (actual time-in) is strictly later than the second
            // (shift start). Arriving exactly on time gives 0.
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// CalcualteEarlyOut
        /// </summary>
        /// <param name="_TimeOut">DateTime</param>
        /// <param name="_TimeEnd">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteEarlyOut
            (DateTime _TimeOut, DateTime _TimeEnd)
        {
            // This two-argument overload gives 1 for any departure strictly before the shift end.
            // Overload resolution picks it wherever two DateTimes are passed.
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// CalcualteLateLateOut
        /// </summary>
        /// <param name="_shifTimein">DateTime</param>
        /// <param name="_TimeOut">DateTime</param>
        /// <returns>int</returns>
        private int CalcualteLateLateOut
            (DateTime _shifTimein, DateTime _TimeOut)
        {
            // Returns 1 when departure is strictly after the shift end. For example, with an end
            // of 17:00, 17:01 gives 1 and 17:00 gives 0.
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        #endregion

        #region ess
        /// <summary>
        /// PopulateCalenderPeriod
        /// </summary>
        /// <returns>int</returns>
        private int PopulateCalenderPeriod()
        {
            // Asks the setup layer for the calendar period that contains the current date.
            IBLCalenderPeriod iblCalenderPeriod;
            iblCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            return iblCalenderPeriod.GetPeriodByCurrentDate();
        }

        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLAttendanceSchedule iblAttendanceSchedule;
            iblAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            // Uses the current-week range built from the server clock, not the page's date
            // pickers.
            string strCriteria = CurrentWeekAttendanceCriteria();
            DataSet dsAttendanceTransaction = (DataSet)iblAttendanceSchedule.GetAllEmployeesAttendance(strCriteria).GetMaster();
            if (dsAttendanceTransaction.Tables.Count > 0)
            {
            }

        }
        /// <summary>
        /// GetOneDayPeriviousDate
        /// </summary>
        /// <returns>string</returns>
        private string GetOneDayPeriviousDate()
        {
            // Returns the previous weekday, treating Saturday as a weekday too. Monday steps back
            // 3 days and Sunday 2, both landing on Friday, while every other day steps back 1.
            DateTime dt = DateTime.Now.Date;
            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                dt = dt.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                dt = dt.AddDays(-2);
            else
                dt = dt.AddDays(-1);
            // In a custom format, "/" is the culture's date separator, so the output uses "/" only
            // under cultures whose separator is "/".
            return dt.ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// DateCriteria
        /// </summary>
        /// <returns>string</returns>
        private string DateCriteria()
        {
            string strCriteria = string.Empty;
            DateTime dtmFromDate;
            dtmFromDate = new DateTime();
            DateTime dtmToDate;
            dtmToDate = new DateTime();

            // An unset picker gives a null DateTime?, which Convert.ToDateTime turns into
            // DateTime.MinValue. That is what the "01-01-0001" comparisons below detect.
            dtmFromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtmToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            // With both dates set, the range is from-date to to-date. With only one set, the
            // clause is that day to itself. With neither set, the result is empty.
            if (dtmFromDate != Convert.ToDateTime("01-01-0001") && dtmToDate != Convert.ToDateTime("01-01-0001"))
                strCriteria = "Between '" +
                Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" +
                Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            else
            {
                if (dtmFromDate != Convert.ToDateTime("01-01-0001"))
                    strCriteria = "Between '" +
                    Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                    + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                if (dtmToDate != Convert.ToDateTime("01-01-0001"))
                    strCriteria = "Between '" +
                    Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                     + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";

            }
            return strCriteria;
        }
        /// <summary>
        /// TeamSearch
        /// </summary>
        private void TeamSearch()
        {
            DateTime dtmFromDate;
            dtmFromDate = new DateTime();
            DateTime dtmToDate;
            dtmToDate = new DateTime();

            dtmFromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtmToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder criteria = new StringBuilder();


            // Filters to the team the logged-in employee leads, as functional or administrative
            // head. With neither option checked, no team filter is added.
            if (rbFuncTeam.Checked)
                criteria.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                criteria.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            // Uses the same date rules as DateCriteria, but on ATD_SCHEDULE_DATE, and each piece
            // ends with " AND " so the pieces can be chained.
            if (dtmFromDate != Convert.ToDateTime("01-01-0001") && dtmToDate != Convert.ToDateTime("01-01-0001"))
                criteria.Append("ATD_SCHEDULE_DATE Between '" +
                Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" +
                Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            else
            {
                if (dtmFromDate != Convert.ToDateTime("01-01-0001"))
                    criteria.Append("ATD_SCHEDULE_DATE Between '" +
                    Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                    + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                if (dtmToDate != Convert.ToDateTime("01-01-0001"))
                    criteria.Append("ATD_SCHEDULE_DATE Between '" +
                    Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy")
                     + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");

            }
            IBLAttendanceSchedule iblAttendanceSchedule;
            iblAttendanceSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet dsAttendanceTransaction = new DataSet();
            // Length above 5 means at least one piece was added. The trim drops the final " AND"
            // but leaves its trailing space.
            if (criteria.Length > 5)
            {
                criteria = criteria.Remove(criteria.Length - 5, 4);
                dsAttendanceTransaction = (DataSet)iblAttendanceSchedule.GetTeamAttendaceByCri(criteria.ToString()).GetMaster();
            }
        }
        /// <summary>
        /// MyAttendanceSeach
        /// </summary>
        private void MyAttendanceSeach()
        {
        }
        /// <summary>
        /// PopulateForm
        /// </summary>
        private void PopulateForm()
        {
            // Preselects the employee from the id query value when one is present.
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }

        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee ibl;
            ibl = SetupBLFactory.GetEmployee();
            IEnvelope envelopee;
            envelopee = new Envelope();
            envelopee.SetMaster(CommonMethods.UserContext.EmployeeID);
            // Lists employees whose functional team is led by the logged-in employee.
            DataSet dsl = (DataSet)ibl.GetSelectFunctionalToTeam(envelopee).GetMaster();
            DataSet dsl1 = (DataSet)ibl.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            // Appends the team boss as an extra row. Nothing checks for duplicates, so a boss who
            // is also returned as a member appears twice.
            if (dsl1.Tables[0].Rows.Count > 0)
            {
                DataRow drl;
                drl = dsl.Tables[0].NewRow();
                drl["PL_PERIOD"] = dsl1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                drl["EMP_ID"] = dsl1.Tables[0].Rows[0]["EMP_ID"].ToString();
                drl["EMP_CODE"] = dsl1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                drl["EMP_FIRSTNAME"] = dsl1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                drl["EMP_LASTNAME"] = dsl1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                // The boss query returns EMP_FULLNAME, but the member table uses EMPFULLNAME,
                // which is the bound text field, so the value is copied across columns.
                drl["EMPFULLNAME"] = dsl1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                dsl.Tables[0].Rows.Add(drl);
            }

            lsbEmployee.DataSource = dsl.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }
        private void SelectEmployee()
        {
            IBLAttendanceSchedule ibl = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope env = new Envelope();
            // Query value id must be present. Its ToString call throws when it is absent.
            env.SetMaster(Request.QueryString["id"].ToString());
            DataSet ds = (DataSet)ibl.GetEmployee(env).GetMaster();

            // When no employee comes back, the list is rebound without a new data source. If it
            // then has no items, Items[0] throws, and Page_Load's catch reports the error.
            if (ds.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = ds.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";

            }
            lsbEmployee.DataBind();
            // Always selects the first item so that the immediate report request in Page_Load has
            // an employee to filter on.
            lsbEmployee.Items[0].Selected = true;
        }

        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee ibl;
            ibl = SetupBLFactory.GetEmployee();
            IEnvelope envelopee;
            envelopee = new Envelope();
            envelopee.SetMaster(CommonMethods.UserContext.EmployeeID);
            // Lists employees whose administrative team is led by the logged-in employee. The boss
            // is appended the same way as for the functional team.
            DataSet dsl = (DataSet)ibl.GetSelectAdminstrativeToTeam(envelopee).GetMaster();
            DataSet dsl1 = (DataSet)ibl.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (dsl1.Tables[0].Rows.Count > 0)
            {
                DataRow drl;
                drl = dsl.Tables[0].NewRow();
                drl["PL_PERIOD"] = dsl1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                drl["EMP_ID"] = dsl1.Tables[0].Rows[0]["EMP_ID"].ToString();
                drl["EMP_CODE"] = dsl1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                drl["EMP_FIRSTNAME"] = dsl1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                drl["EMP_LASTNAME"] = dsl1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                drl["EMPFULLNAME"] = dsl1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                dsl.Tables[0].Rows.Add(drl);
            }

            lsbEmployee.DataSource = dsl.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        private void GetAllEmployee()
        {
            // Clears the existing items first so that a previous team list does not remain
            // alongside the full list.
            lsbEmployee.Items.Clear();
            IBLEmployee ibl;
            ibl = SetupBLFactory.GetEmployee();
            DataSet dsl = (DataSet)ibl.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = dsl.Tables[0];
            // This source names the display column EMP_FULLNAME, unlike the team lists, which bind
            // EMPFULLNAME.
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Re-queries attendance for the selected employees and the picker dates, then adds a
        /// readable Status column and shows the export buttons when rows exist.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            IBLAttendanceSchedule ibla;
            ibla = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope env = new Envelope();
            DataSet ds = new DataSet();
            ArrayList aljs = new ArrayList();

            DateTime dtmFromDate;
            dtmFromDate = new DateTime();
            DateTime dtmToDate;
            dtmToDate = new DateTime();

            // Unset pickers arrive as DateTime.MinValue and are passed through unchanged.
            dtmFromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtmToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string str = string.Empty;

            //filter to get employees by criteria
            StringBuilder EmpCodes = new StringBuilder();
            StringBuilder EmpCri = new StringBuilder();
            //string to get employee code comma separated
            foreach (ListItem l in lsbEmployee.Items)
            {
                if (l.Selected)
                {
                    // Builds the same quoted, comma-separated ID list as the report search. An
                    // empty selection leaves the criteria empty.
                    EmpCodes.Append("'" + l.Value.Replace("'", "''") + "',");
                }
            }

            if (EmpCodes.ToString().EndsWith(","))
            {
                EmpCodes = EmpCodes.Remove(EmpCodes.Length - 1, 1);
                EmpCri.Append("EMP.EMP_ID In(" + EmpCodes.ToString() + ") AND ");
            }

            if (EmpCri.Length > 0)
            {
                // Drops " AND" and leaves the trailing space, for example producing "EMP.EMP_ID
                // In('7') ".
                EmpCri = EmpCri.Remove(EmpCri.Length - 5, 4);

            }

            ds = (DataSet)ibla.SelectAttendancebyCri(EmpCri.ToString(), dtmFromDate, dtmToDate).GetMaster();
            // Reads Tables[0] directly, so the business call must always return at least one
            // table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ds.Tables[0].Columns.Add("Status");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ATD_STATUS "0" maps to Scheduled and "1" to Imported. Any other value
                        // leaves Status null.
                        switch (dr["ATD_STATUS"].ToString())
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
                // An empty result sets the label text directly, without switching the success and
                // error images.
                lblMessage.Text = "There is no Attendance.";
            }
        }

        private void SearchAttendance()
        {
            // Own-only and team-only choices run one search each, and any other choice runs both.
            if (rbOwn.Checked)
            {
                MyAttendanceSeach();
            }
            else
                if (rbTeam.Checked)
                {
                    TeamSearch();
                }
                else
                {
                    MyAttendanceSeach();
                    TeamSearch();
                }
        }

        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // Resets the label to empty text. The Success message type only sets its style.
            CORE.Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);
        }

        private void RefreshUrl()
        {
            // Re-renders every link button on the page through UXUtilities.Refresh, the same call
            // Page_Load makes for Search and Back on first load.
            UXUtilities.Refresh(new LinkButton[] {  btnBack, btnSearch, btnCsvExport,
                btnExcelExport, btnPdfExport, btnWordExport});
            // The M and S query values must be present and numeric. int.Parse throws otherwise,
            // and inside a catch block that exception escapes the handler.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]),
              int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup iblEmployeeGroup;
            iblEmployeeGroup = SetupBLFactory.GetEmployeeGroup();

            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(EMP_ID);
            DataSet dsGroup = (DataSet)iblEmployeeGroup.CheckEmpIsGeneralAdminGroup(Envelope).GetMaster();

            // Any returned row counts as membership in the general admin group.
            if (dsGroup.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee iblEmployee;
            iblEmployee = SetupBLFactory.GetEmployee();

            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(EMP_ID);
            DataSet dsTeam = (DataSet)iblEmployee.GetSelectAdminstrativeToTeam(Envelope).GetMaster();

            // Any returned row means the employee leads at least one administrative team member.
            if (dsTeam.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee iblEmployee;
            iblEmployee = SetupBLFactory.GetEmployee();

            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(EMP_ID);
            DataSet dsTeam = (DataSet)iblEmployee.GetSelectFunctionalToTeam(Envelope).GetMaster();

            // Any returned row means the employee leads at least one functional team member.
            if (dsTeam.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        private void CheckLoginUserHasTeamToShowAttendance()
        {
            // Only general admin group members see the all-employees option and get the full list
            // preloaded. Other users keep whatever the team options load.
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmployee.Visible = true;
                GetAllEmployee();
            }
        }

        #endregion
    }
}
