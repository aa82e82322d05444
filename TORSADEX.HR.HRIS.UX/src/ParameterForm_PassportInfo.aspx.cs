/*
 * Builds an employee-selection screen that opens a passport information report for the chosen
 * employees, and also hosts handlers for an editable attendance grid. On the first request it
 * checks view rights and sets up the menus, the date pickers and the employee list. The list holds
 * the single employee from the id query value, every employee for general-admin users, or the
 * user's functional team. The search button turns the selected list items into an EMP_ID In(...)
 * condition, keeps the quoted form in Session["ReportData"] and passes the unquoted form to a
 * ViewReport window. The grid handlers switch row controls between view and edit, derive early and
 * late tags, late minutes and worked hours from the row's shift, check the edit and save it
 * through the attendance business layer. Most handlers share one error pattern: show the friendly
 * text from Utilities.GetExceptionMessage when there is one, else the raw message, with the error
 * image shown and the success image hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using System.Collections;
using System.Data;
using System.Web.Security;
using Telerik.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_PassportInfo : BaseClass
    {
        /// <summary>
        /// Runs all first-request setup; on a postback it returns at once, so the control event
        /// handlers do the work and none of the steps below repeat.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            try
            {
                if (!IsPostBack)
                {
                    // Checks view rights for the session user's token against this screen's action
                    // identifier and the full query string; Session["User"] must already hold the
                    // user dictionary, or the cast or indexer throws into the catch below.
                    UXUtilities.CanView(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());

                    UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                    // OnLoad parses the S query value, so a missing or non-numeric S ends up in
                    // the catch below.
                    OnLoad();
                    // An id in the query string preselects that one employee, shows the back
                    // button and opens the report for them right away.
                    if (Request.QueryString["id"] != null)
                    {
                        divbackbutton.Visible = true;
                        SelectEmployee();
                        // Null event args are fine because SearchAttendance_Click never reads
                        // them, and the report condition it builds depends only on the employee
                        // list, not on the date pickers set below.
                        SearchAttendance_Click(sender, null);
                    }

                    // schdate pins both pickers to one day; without it both default to today; a
                    // Startdate value then overrides both ends with Startdate and Enddate.
                    if (Request.QueryString["schdate"] != null)
                    {
                        // Convert.ToDateTime parses with the server culture, so a schdate it
                        // cannot read raises an exception that the catch reports.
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
                        // Enddate is read without a null check, so a Startdate without an Enddate
                        // throws into the catch.
                        rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Enddate"].ToString());
                    }



                }
                // For general-admin users this shows the all-employees option and reloads the list
                // with every employee, replacing the single employee bound by SelectEmployee
                // above.
                CheckLoginUserHasTeamToShowAttendance();

                divTeam.Style["display"] = "";
                PopulateCalenderPeriod();
                //>> To Populate According to radiobutton selection
                if (rbFuncTeam.Checked) rbFuncTeam_CheckedChanged(null, null);
                // Re-applies the link buttons and menus from the M and S query values.
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // Uses the friendly text for the exception when there is one, otherwise the raw
                // message.
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Opens the passport report for the employees selected in lsbEmployee; neither the grid
        /// nor the date pickers affect it.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                // Two forms of the same selection are built: quoted values for the session copy
                // and bare values for the URL.
                System.Text.StringBuilder selectedEmployee = new StringBuilder();
                System.Text.StringBuilder selectedEmployeeId = new StringBuilder();


                System.Text.StringBuilder conditionEmp = new StringBuilder();
                System.Text.StringBuilder conditionEmpId = new StringBuilder();


                // The action must be authorized for the session token; otherwise the exception
                // below is raised and shown in lblMessage.
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {
                    string token = ((System.Collections.Generic.Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                    if (lsbEmployee.Text != null)
                    {
                        ListItemCollection items = lsbEmployee.Items;
                        foreach (ListItem listItem in items)
                        {
                            if (listItem.Selected)
                            {

                                // Each selected value gets a trailing comma, e.g. A1 and B2 give
                                // "'A1','B2'," and "A1,B2,".
                                selectedEmployee.Append("'" + listItem.Value + "',");
                                selectedEmployeeId.Append(listItem.Value + ",");

                            }

                        }

                        // This runs only when at least one item was selected. It drops the final
                        // comma and wraps the lists, giving "Passport.EMP_ID In(A1,B2) AND " and
                        // its quoted twin.
                        if (selectedEmployeeId.ToString().EndsWith(","))
                        {
                            selectedEmployeeId = selectedEmployeeId.Remove(selectedEmployeeId.Length - 1, 1);
                            conditionEmpId.Append("Passport.EMP_ID In(" + selectedEmployeeId.ToString() + ") AND ");
                            selectedEmployee = selectedEmployee.Remove(selectedEmployee.Length - 1, 1);
                            conditionEmp.Append("Passport.EMP_ID In(" + selectedEmployee.ToString() + ") AND ");

                        }


                        if (conditionEmpId.Length > 0)
                        {
                            // Remove(Length - 5, 4) deletes " AND" from the five-character " AND "
                            // suffix, so each condition ends with a single space instead of a
                            // joiner.
                            conditionEmpId = conditionEmpId.Remove(conditionEmpId.Length - 5, 4);
                            conditionEmp = conditionEmp.Remove(conditionEmp.Length - 5, 4);
                        }

                        // The quoted condition is stored in session as the StringBuilder object
                        // itself for the report page to read; with no selection it is an empty
                        // builder.
                        Session["ReportData"] = conditionEmp;


                        ClientScriptManager cs = Page.ClientScript;
                        // Opens ViewReport in a new window, passing the report name and the
                        // unquoted condition as sys; the concatenation calls ToString on the
                        // builder.
                        cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptpassportinfo&sys=" + conditionEmpId + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);
                        // Registered under the key closeRemoveToolTip, the same key the grid
                        // handlers use, so at most one such block is emitted per response.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else
                {
                    // Raised inside the try so the same catch shows it in lblMessage with the
                    // error image.
                    throw new Exception("You are not authorize to view records");
                }
            }
            catch (Exception ex)
            {
                //>> Error
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string token = ((System.Collections.Generic.Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                // Goes back to index.aspx with the same M and S menu values and the session token
                // as sys.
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
        /// Each export button checks only its own action identifier and, when allowed, re-applies
        /// the links and menus; when not allowed the handler does nothing and shows no message.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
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
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// The three scope radios share one pattern: reload lsbEmployee for the chosen scope, then
        /// clear the message and both status images; when the radio is not checked only the
        /// clearing runs.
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
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads the employees returned for the user by the administrative team query, plus the
        /// team boss row.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (rbAdminTeam.Checked) PopulateAdministrativeTeamMember();
                ClearForm();
            }
            catch (Exception ex)
            {
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Shows every employee; GetAllEmployee clears the list before binding.
        /// </summary>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (rbAllEmployee.Checked) GetAllEmployee();
                ClearForm();
            }
            catch (Exception ex)
            {
                string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                if (friendlyMessage != null)
                    Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles row commands by name. EditAtten and CancelAtten only switch control visibility
        /// in that row, UpdateAtten checks and saves, and any other command does nothing.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {


            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                // Every control is found by id inside a named grid column; a missing control makes
                // the cast or Visible assignment throw, and this branch has no try/catch.
                ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdate");
                ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancel");
                ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEdit");

                Label lblLeaveType = (Label)((GridEditableItem)item)["LT_ID"].FindControl("lblLeaveType");
                RadComboBox ddlEditLeaveType = (RadComboBox)((GridEditableItem)item)["LT_ID"].FindControl("ddlEditLeaveType");
                RadTimePicker tpEmpEditTimeIn = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblEmpTimeIn = (Label)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                RadTimePicker tpEmpEditTimeOut = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblEmpTimeOut = (Label)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtRemarks = (TextBox)((GridEditableItem)item)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((GridEditableItem)item)["ATD_REMARKS"].FindControl("lblRemarks");
                RadComboBox ddlLateIn = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("lblLate");
                // Edit mode hides the labels and the edit button and shows the editors with update
                // and cancel.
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
                txtRemarks.Visible = true;
                ddlLateIn.Visible = true;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                // Cancel is the exact inverse of EditAtten and reloads no data.
                if (e.CommandName.Equals("CancelAtten"))
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ImageButton lnkUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdate");
                    ImageButton lnkCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancel");
                    ImageButton lnkEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEdit");

                    Label lblLeaveType = (Label)((GridEditableItem)item)["LT_ID"].FindControl("lblLeaveType");
                    RadComboBox ddlEditLeaveType = (RadComboBox)((GridEditableItem)item)["LT_ID"].FindControl("ddlEditLeaveType");
                    RadTimePicker tpEmpEditTimeIn = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                    Label lblEmpTimeIn = (Label)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                    RadTimePicker tpEmpEditTimeOut = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                    Label lblEmpTimeOut = (Label)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                    TextBox txtRemarks = (TextBox)((GridEditableItem)item)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                    Label lblRemarks = (Label)((GridEditableItem)item)["ATD_REMARKS"].FindControl("lblRemarks");
                    RadComboBox ddlLateIn = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                    Label lblLate = (Label)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("lblLate");
                    lnkEdit.Visible = true;
                    lblLeaveType.Visible = true;
                    lblEmpTimeIn.Visible = true;
                    lblEmpTimeOut.Visible = true;
                    lblRemarks.Visible = true;
                    ddlLateIn.Visible = false;
                    lnkUpdate.Visible = false;
                    lnkCancel.Visible = false;
                    ddlEditLeaveType.Visible = false;
                    tpEmpEditTimeIn.Visible = false;
                    tpEmpEditTimeOut.Visible = false;
                    txtRemarks.Visible = false;
                    lblLate.Visible = true;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                else
                {
                    if (e.CommandName.Equals("UpdateAtten"))
                    {

                        GridDataItem item = (GridDataItem)e.Item;

                        RadComboBox ddlEditLeaveType = (RadComboBox)((GridEditableItem)item)["LT_ID"].FindControl("ddlEditLeaveType");
                        RadTimePicker tpEmpEditTimeIn = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                        RadTimePicker tpEmpEditTimeOut = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                        TextBox txtRemarksEdit = (TextBox)((GridEditableItem)item)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                        RadComboBox ddlLateIn = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                        Label lblLate = (Label)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("lblLate");

                        // Key values come from the grid's DataKeyValues for this row, so each of
                        // these names must be among the grid's data keys, and ASS_ID must parse as
                        // an integer. These reads sit outside the try, so a failure here is not
                        // caught by this handler.
                        string CLP_ID = (item.OwnerTableView.DataKeyValues[item.ItemIndex])["CLP_ID"].ToString();
                        string ATS_ID = (item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATS_ID"].ToString();
                        string EMP_ID = (item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                        int intASS_ID = int.Parse((item.OwnerTableView.DataKeyValues[item.ItemIndex])["ASS_ID"].ToString());
                        string DISASTER_TAG = (item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                        string LATE_ALLOWED = (item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();
                        string EARLY_ALLOWED = (item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();

                        try
                        {
                            IBLAttendanceSchedule AttendanceBL = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
                            IBLAttendanceShift BL_AttendanceShift = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceShift();
                            IBLAttendanceSchedule BL_AttendanceSchedule = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
                            IEnvelope env = new Envelope();
                            IEnvelope envHol = new Envelope();
                            IEnvelope envEmp = new Envelope();
                            TORSADEX.HR.HRIS.ATTENDANCE.CORE.AttendanceScheduleSchema att = new TORSADEX.HR.HRIS.ATTENDANCE.CORE.AttendanceScheduleSchema();
                            int result = 0;
                            DataSet dsModeSet = null;
                            // The row's shift (ATS_ID) is required; the first row of the shift
                            // record supplies the start, end and early/late threshold times used
                            // below.
                            if (!string.IsNullOrEmpty(ATS_ID))
                            {
                                envHol.SetMaster(ATS_ID);
                                dsModeSet = (DataSet)BL_AttendanceShift.GetByID(envHol).GetMaster();
                            }
                            else
                                throw new Exception("There is no Shift assign");
                            //>>To Set Early In
                            if (!dsModeSet.Tables[0].Rows[0]["ATS_START_TIME"].Equals(DBNull.Value))
                            {

                                // EarlyInTag comes from the shift's early-in window; it is skipped
                                // when the shift has no early-in threshold.
                                if (dsModeSet.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                                    att.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                            }
                            else
                                throw new Exception("Arrival time is missing in assigned shift");

                            //>>To Set Early Out
                            if (!dsModeSet.Tables[0].Rows[0]["ATS_TIME_END"].Equals(DBNull.Value))
                            {
                                // EarlyOutTag comes from the shift's early-out window; it is
                                // skipped when the shift has no early-out threshold.
                                if (dsModeSet.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                                    att.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                            }
                            else
                                throw new Exception("Departure time is missing in assigned shift");

                            //>>To Set Late In
                            if (!dsModeSet.Tables[0].Rows[0]["ATS_TIME_LATEIN"].Equals(DBNull.Value))
                            {
                                // LateInTag and LateOutTag start as threshold checks; when the
                                // shift has no such threshold they keep the schema's default.
                                att.LateInTag = CalcualteLateIn(Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate));
                            }

                            //>>To Set Late Out
                            if (!dsModeSet.Tables[0].Rows[0]["ATS_TIME_LATEOUT"].Equals(DBNull.Value))
                            {
                                att.LateOutTag = CalcualteLateOut(Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate));
                            }

                            // From here the tags are recomputed by plain comparison with shift
                            // start and end, overwriting the threshold results above whenever the
                            // picker has a time. For example, with start 09:00 and arrival 08:50,
                            // EarlyInTag becomes 1 whatever the early-in threshold is.
                            if (tpEmpEditTimeIn.SelectedDate.HasValue)
                            {
                                att.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate), Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_START_TIME"]));

                            }
                            // A late-in editor value of "0" forces LateInTag to 0. Otherwise the
                            // tag is recomputed from arrival against start, unless the row is
                            // exempt (disaster tag 1 or 3, or late-in allowed 1); an exempt row
                            // keeps the threshold value from above.
                            if (ddlLateIn.SelectedValue != "0")
                            {
                                if (DISASTER_TAG != "1" && DISASTER_TAG != "3" && LATE_ALLOWED != "1")
                                {
                                    if (tpEmpEditTimeIn.SelectedDate.HasValue)
                                    {
                                        att.LateInTag = CalcualteLatein(Convert.ToDateTime(tpEmpEditTimeIn.SelectedDate), Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_START_TIME"]));

                                    }
                                }
                            }
                            else if (ddlLateIn.SelectedValue == "0")
                            {
                                att.LateInTag = 0;
                            }
                            // Early-out is recomputed as departure before shift end, unless the
                            // disaster tag is 2 or 3 or early-out allowed is 1; those rows keep
                            // the threshold value.
                            if (DISASTER_TAG != "2" && DISASTER_TAG != "3" && EARLY_ALLOWED != "1")
                            {
                                if (tpEmpEditTimeOut.SelectedDate.HasValue)
                                {
                                    att.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate), Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_TIME_END"]));
                                }
                            }

                            // LateOutTag becomes 1 when the departure time-of-day is after shift
                            // end, e.g. end 17:00 and out 17:20.
                            if (tpEmpEditTimeOut.SelectedDate.HasValue)
                            {
                                att.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(tpEmpEditTimeOut.SelectedDate), Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_TIME_END"]));
                            }

                            // EmployeeID is set only when the key is non-empty, while CLP_ID is
                            // mandatory and must parse as an integer.
                            if (!string.IsNullOrEmpty(EMP_ID))
                                att.EmployeeID = EMP_ID;

                            if (!string.IsNullOrEmpty(CLP_ID))
                                att.PeriodID = Convert.ToInt32(CLP_ID);
                            else
                                throw new Exception("Period Id is missing");

                            // A picker with no time marks that side as missed (tag 1) and leaves
                            // the schema's time unset.
                            if (tpEmpEditTimeIn.SelectedDate.HasValue)
                            {
                                att.ActualArrivalTime = tpEmpEditTimeIn.SelectedDate.Value;
                                att.InMissTag = 0;
                            }
                            else
                                att.InMissTag = 1;
                            att.WorkedHours = 0;
                            if (tpEmpEditTimeOut.SelectedDate.HasValue)
                            {
                                att.ActualDepartureTime = tpEmpEditTimeOut.SelectedDate.Value;
                                att.OutMissTag = 0;
                            }
                            else
                                att.OutMissTag = 1;
                            att.WorkedHours = 0;
                            // A missing in or out time is accepted only with a leave type chosen;
                            // "0" is the Please Select entry added in ItemDataBound.
                            if (!tpEmpEditTimeIn.SelectedDate.HasValue && ddlEditLeaveType.SelectedValue == "0")
                                throw new Exception("Please Select Leave Type");
                            if (!tpEmpEditTimeOut.SelectedDate.HasValue && ddlEditLeaveType.SelectedValue == "0")
                                throw new Exception("Please Select Leave Type");

                            // Index 0 is that placeholder, so any later item is stored as the
                            // leave type and the placeholder stores null.
                            if (ddlEditLeaveType.SelectedIndex > 0)
                                att.LeaveTypeID = ddlEditLeaveType.SelectedValue;
                            else
                                att.LeaveTypeID = null;

                            att.WorkedHours = Convert.ToDecimal(CalculateWorkHours(att.ActualArrivalTime, att.ActualDepartureTime));
                            att.Status = 1;

                            // This decides the final worked hours: CalculateWorkHours when both
                            // times exist, otherwise 0, replacing the earlier assignments.
                            if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                                att.WorkedHours = Convert.ToDecimal(CalculateWorkHours(att.ActualArrivalTime, att.ActualDepartureTime));
                            else
                                att.WorkedHours = 0;

                            // Remarks are required; only null or empty text is rejected.
                            if (!string.IsNullOrEmpty(txtRemarksEdit.Text))
                                att.Remarks = txtRemarksEdit.Text;
                            else
                                throw new Exception("Please Enter Remarks");

                            // With both times present a leave type must not be set, so a saved row
                            // is either worked or on leave.
                            if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                            {
                                if (ddlEditLeaveType.SelectedIndex > 0)
                                {
                                    throw new Exception("Please Remove Leave Type");
                                }
                            }

                            if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeOut.SelectedDate.HasValue)
                            {
                                // Compares the full DateTime values from the pickers, so an out
                                // time equal to the in time passes.
                                if (tpEmpEditTimeOut.SelectedDate.Value < tpEmpEditTimeIn.SelectedDate.Value)
                                    throw new Exception("Time Out should be greater than Time In");
                            }

                            // Late minutes are counted only when late-in is not "0" and the
                            // arrival time-of-day is after shift start; start 09:00 and in 09:47
                            // gives 47.
                            if (ddlLateIn.SelectedValue != "0")
                            {
                                //>> Calculate LateMinutes
                                if (tpEmpEditTimeIn.SelectedDate.HasValue && tpEmpEditTimeIn.SelectedDate.Value.TimeOfDay > Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                                {
                                    att.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(dsModeSet.Tables[0].Rows[0]["ATS_START_TIME"]), att.ActualArrivalTime));
                                }
                                else
                                    att.LateMinutes = 0;
                            }
                            else if (ddlLateIn.SelectedValue == "0")
                                att.LateMinutes = 0;

                            // Records the logged-in employee as the editor and the row's ASS_ID as
                            // the record to update.
                            att.LoginUserId = CommonMethods.UserContext.EmployeeID;
                            att.ID = Convert.ToInt32(intASS_ID);
                            env.SetMaster(att);

                            result = AttendanceBL.EditTeamManualAttendance(env);

                            // Only a result of 1 re-runs the search and reports success; any other
                            // value changes neither the grid nor the message.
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
                            // Both the "Please ..." checks above and service errors end here and
                            // reach the user through lblMessage.
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            string friendlyMessage = Utilities.GetExceptionMessage(ex.Message);
                            if (friendlyMessage != null)
                                Utilities.SetMessage(lblMessage, friendlyMessage, MessageType.Error);
                            else
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Skips the initial load, so the first bind issues no attendance query; later rebinds
        /// re-run SearchAttendanceBycri.
        /// </summary>
        protected void GridManualAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (!e.RebindReason.Equals(GridRebindReason.InitialLoad))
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
        /// Runs for each data row in display mode: it fills the leave-type editor, sets the late-in
        /// editor and hides the edit button on the user's own row.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                string EmpId = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();


                IBLAttendanceSchedule AttendanceBL = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
                // One leave-type query per row, keyed by the row's EMP_ID; with no rows the editor
                // is left unfilled.
                DataSet ds = (DataSet)AttendanceBL.GetLeaveTypeByEmpId(EmpId).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem lstFirst = new RadComboBoxItem();
                    lstFirst.Value = "0";
                    lstFirst.Text = "Please Select";
                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddlGrade = (RadComboBox)((GridEditableItem)item1)["LT_ID"].FindControl("ddlEditLeaveType");
                    if (ddlGrade != null)
                    {
                        // The "Please Select" item with value "0" goes first; the update path
                        // relies on both that value and its index 0.
                        ddlGrade.Items.Add(lstFirst);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem items = new RadComboBoxItem();
                            items.Value = dr["LT_ID"].ToString();
                            items.Text = dr["LT_DESCRIPTION"].ToString();
                            ddlGrade.Items.Add(items);
                        }
                        string selGradeValues = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();
                        foreach (RadComboBoxItem item in ddlGrade.Items)
                        {
                            if (item.Value == "0")
                                continue;
                            else
                            {
                                // Matches the part of each value before the first comma against
                                // the row's LT_ID key, selects the first hit and stops; "0" is
                                // skipped so it is never chosen.
                                if (item.Value.Split(',')[0].Equals(selGradeValues))
                                {
                                    item.Selected = true;
                                    break;
                                }
                            }
                        }
                    }

                }

                // An ATD_LATE_IN of "1" or "0" preselects the same value in the late-in editor;
                // any other value leaves the editor at its default.
                string lateIn = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();
                if (lateIn.ToString() == "1" || lateIn.ToString() == "0")
                {
                    RadComboBoxItem lstFirst = new RadComboBoxItem();
                    lstFirst.Value = "3";
                    lstFirst.Text = "Please Select";
                    if (lateIn.ToString() == "1")
                    {
                        GridDataItem item1 = (GridDataItem)e.Item;
                        RadComboBox ddlG = (RadComboBox)((GridEditableItem)item1)["ATD_LATE_IN"].FindControl("ddlEditLate");

                        ddlG.SelectedValue = "1";

                    }
                    else if (lateIn.ToString() == "0")
                    {

                        GridDataItem item1 = (GridDataItem)e.Item;
                        RadComboBox ddlG = (RadComboBox)((GridEditableItem)item1)["ATD_LATE_IN"].FindControl("ddlEditLate");

                        ddlG.SelectedValue = "0";
                    }
                }

                string EMPLOYEE = (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                GridDataItem item11 = (GridDataItem)e.Item;
                ImageButton lnk = (ImageButton)((GridEditableItem)item11)["Action"].FindControl("lnkEdit");
                // Users cannot edit their own attendance: the edit button is hidden when the row's
                // EMP_ID equals the logged-in employee.
                if (EMPLOYEE == CommonMethods.UserContext.EmployeeID)
                    lnk.Visible = false;
                else
                    lnk.Visible = true;
            }
        }
        #region --Methods--

        /// <summary>
        /// Sets the page title and content area inside the master page and turns lsbEmployee into a
        /// client-side multiselect.
        /// </summary>
        private void OnLoad()
        {
            //Set Title
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Passport Information";

            //Set Content Column
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            //>> Show Main and sub Menu
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);

            // Menus and groups use the fixed module 8 here; RefreshUrl later uses the M query
            // value instead.
            UXUtilities.ShowGroups(Master, 8);

            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager cs = this.Page.ClientScript;
            // Targets every element with the multiselect class, which the line above gives to
            // lsbEmployee.
            cs.RegisterClientScriptBlock(GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }

        /// <summary>
        /// Returns " BETWEEN start AND today" for the current week, with both dates formatted for
        /// the configured database by GlobalVariableClass.SetDateFormat.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string cri = string.Empty;
            DateTime dtWeekStart = DateTime.Now.Date;
            DateTime dtWeekEnd = DateTime.Now.Date;

            Database DB = DatabaseFactory.CreateDatabase();

            // DayOfWeek counts Sunday as 0, so the loop steps back DayOfWeek - 1 days. Thursday
            // (4) goes back 3 days to Monday, while Monday (1) and Sunday (0) keep today as the
            // start.
            int iDayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int i = 1; i < iDayOfWeek; i++)
            {
                dtWeekStart = dtWeekStart.AddDays(-1);
            }

            cri = " BETWEEN " + GlobalVariableClass.SetDateFormat(dtWeekStart, DB) + " AND " + GlobalVariableClass.SetDateFormat(dtWeekEnd, DB);

            return cri;
        }

        /// <summary>
        /// Null and empty both map to "00:00:00"; any other text is returned unchanged.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string tempValue = string.Empty;
            if (_value == "")
                tempValue = "00:00:00";
            else if (_value == null)
                tempValue = "00:00:00";
            else
                tempValue = _value;
            return tempValue;
        }

        /// <summary>
        /// Returns the span from _in to _out as hours with the minutes written after the decimal
        /// point, not as a fraction: 08:00 to 16:05 gives "8.05", which becomes 8.05. The result is
        /// 0 when either value's ToString equals the literal below or when _out is before _in.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string _time = string.Empty;
            double _totalHours = 0;
            int _hours = 0;
            int _minutes = 0;

            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _totalHours;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _totalHours;
            }
            else
            {
                if (_in <= _out)
                {
                    TimeSpan t = _out.Subtract(_in);
                    // Only Hours and Minutes of the TimeSpan are read, so seconds are dropped.
                    _hours = t.Hours;
                    _minutes = t.Minutes;
                    _time = _hours + "." + _minutes.ToString("00");
                    _totalHours = Convert.ToDouble(_time);

                    return _totalHours;
                }
                else
                    return _totalHours;
            }

        }

        /// <summary>
        /// Returns minutes late as hours * 60 + minutes: a 09:00 start and a 09:47:30 arrival give
        /// 47. The result is 0 when _in is not after _shiftTime or when either value has the
        /// literal text form below.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string _time = string.Empty;
            double _late = 0;
            int _hours = 0;
            int _minutes = 0;

            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _late;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _late;
            }
            else
            {
                if (_in > _shiftTime)
                {
                    TimeSpan t = _in.Subtract(_shiftTime);
                    _hours = t.Hours;
                    _minutes = t.Minutes;
                    _time = _hours + "." + _minutes.ToString("00");
                    _late = _hours * 60 + _minutes;

                    return _late;
                }
                else
                    return _late;
            }
        }

        /// <summary>
        /// Returns 1 when the arrival time-of-day is at or after the early-in threshold and before
        /// shift start. With start 09:00 and threshold 08:30, an arrival at 08:45 gives 1 and one
        /// at 08:20 gives 0.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the departure time-of-day is between shift end and the early-out
        /// threshold, both inclusive. With end 17:00 and threshold 17:30, out at 17:10 gives 1 and
        /// out at 16:50 gives 0.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the arrival time-of-day is at or after the late-in threshold, so a 09:15
        /// threshold and a 09:15 arrival give 1.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the departure time-of-day is at or after the late-out threshold.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Called with the arrival first and shift start second; returns 1 when the first
        /// time-of-day is earlier, e.g. 08:50 against 09:00.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {

            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the first time-of-day is later; the update path passes the arrival and
        /// the shift start.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// In this two-argument overload, 1 means the departure time-of-day is before shift end,
        /// e.g. 16:45 against 17:00.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the first time-of-day (the departure) is after the second (shift end).
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// Asks the setup layer for the calendar period that covers today and returns its id.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod ItemBL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod();
            int PeriodId = ItemBL.GetPeriodByCurrentDate();

            return PeriodId;
        }

        /// <summary>
        /// Queries all employees' attendance for the current week using
        /// CurrentWeekAttendanceCriteria.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLAttendanceSchedule AttendanceBL_temp = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
            string cri = CurrentWeekAttendanceCriteria();
            DataSet ds = (DataSet)AttendanceBL_temp.GetAllEmployeesAttendance(cri).GetMaster();
            if (ds.Tables.Count > 0)
            {
            }
        }

        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy: Monday goes back three days and Sunday
        /// two, both landing on Friday, and other days go back one.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            DateTime TmpPreviousDate = DateTime.Now.Date;

            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                TmpPreviousDate = TmpPreviousDate.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                TmpPreviousDate = TmpPreviousDate.AddDays(-2);
            else
                TmpPreviousDate = TmpPreviousDate.AddDays(-1);

            return TmpPreviousDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Builds a "Between 'from' AND 'to'" fragment in MM/dd/yyyy. An empty picker converts to
        /// DateTime.MinValue, which the 01-01-0001 comparisons treat as unset. With one side set,
        /// the range is that day alone; with neither set, the result is empty.
        /// </summary>
        private string DateCriteria()
        {
            string DateCri = string.Empty;
            DateTime dtFromDate = new DateTime();
            DateTime dtToDate = new DateTime();

            dtFromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            if (dtFromDate != Convert.ToDateTime("01-01-0001") && dtToDate != Convert.ToDateTime("01-01-0001"))
            {
                DateCri = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            else
            {
                if (dtFromDate != Convert.ToDateTime("01-01-0001"))
                {
                    DateCri = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                if (dtToDate != Convert.ToDateTime("01-01-0001"))
                {
                    DateCri = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }

            }
            return DateCri;
        }

        /// <summary>
        /// Builds a team filter on PLAC.JBT_ID_FUNC or PLAC.JBT_ID_ADMIN equal to the logged-in
        /// employee id, plus an ATD_SCHEDULE_DATE range chosen as in DateCriteria, each clause
        /// ending in " AND ".
        /// </summary>
        private void TeamSearch()
        {
            DateTime dtFromDate = new DateTime();
            DateTime dtToDate = new DateTime();

            dtFromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            System.Text.StringBuilder SQL_QRY = new StringBuilder();

            if (rbFuncTeam.Checked)
                SQL_QRY.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                SQL_QRY.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if (dtFromDate != Convert.ToDateTime("01-01-0001") && dtToDate != Convert.ToDateTime("01-01-0001"))
            {
                SQL_QRY.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }
            else
            {
                if (dtFromDate != Convert.ToDateTime("01-01-0001"))
                {
                    SQL_QRY.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
                if (dtToDate != Convert.ToDateTime("01-01-0001"))
                {
                    SQL_QRY.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }

            }



            IBLAttendanceSchedule AttendanceBL = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
            DataSet ds = new DataSet();
            // A length over 5 means at least one clause was added; the last " AND" is trimmed as
            // in the search handler before the team attendance query.
            if (SQL_QRY.Length > 5)
            {
                SQL_QRY = SQL_QRY.Remove(SQL_QRY.Length - 5, 4);
                ds = (DataSet)AttendanceBL.GetTeamAttendaceByCri(SQL_QRY.ToString()).GetMaster();
            }

        }

        private void MyAttendanceSeach()
        {

        }

        /// <summary>
        /// Rebinds the single employee named by the id query value, if there is one.
        /// </summary>
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {

                SelectEmployee();
            }
        }


        /// <summary>
        /// Lists the functional team members of the logged-in user and appends one extra row for
        /// the team boss.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee BL_Employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();
            Env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)BL_Employee.GetSelectFunctionalToTeam(Env).GetMaster();


            DataSet dsLoginPrimaryEmployee = (DataSet)BL_Employee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            // Without a boss row only the team members are listed.
            if (dsLoginPrimaryEmployee.Tables[0].Rows.Count > 0)
            {
                // The new row copies the boss's values into the team table's columns, with
                // EMP_FULLNAME from the boss query going into EMPFULLNAME, the column the list
                // shows; the team table must have all six columns or the assignments throw.
                DataRow dr = ds.Tables[0].NewRow();
                dr["PL_PERIOD"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(dr);
            }

            // The list value is EMP_ID, which SearchAttendance_Click later joins into the In(...)
            // condition.
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Binds the employee named by the id query value and selects the first list item; Items[0]
        /// needs at least one item after binding.
        /// </summary>
        private void SelectEmployee()
        {

            IBLAttendanceSchedule AttendanceBL = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope envs = new Envelope();
            envs.SetMaster(Request.QueryString["id"].ToString());
            DataSet ds = (DataSet)AttendanceBL.GetEmployee(envs).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = ds.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
            }
            lsbEmployee.DataBind();
            lsbEmployee.Items[0].Selected = true;
        }

        /// <summary>
        /// Works like the functional version but uses the administrative team query, again adding
        /// the boss row when one is found.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee BL_Employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();


            IEnvelope Env = new Envelope();
            Env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)BL_Employee.GetSelectAdminstrativeToTeam(Env).GetMaster();

            DataSet dsLoginPrimaryEmployee = (DataSet)BL_Employee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (dsLoginPrimaryEmployee.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].NewRow();
                dr["PL_PERIOD"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = dsLoginPrimaryEmployee.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(dr);
            }

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();

        }

        /// <summary>
        /// Binds every employee the workflow name list returns, using EMP_FULLNAME as the text
        /// where the team lists use EMPFULLNAME.
        /// </summary>
        private void GetAllEmployee()
        {
            lsbEmployee.Items.Clear();
            IBLEmployee BL_Employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();

            DataSet ds = (DataSet)BL_Employee.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Fetches attendance for the selected employees between the two picker dates and adds a
        /// Status column for display.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            IBLAttendanceSchedule AttendanceBL = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC.AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope env = new Envelope();

            DataSet ds = new DataSet();

            ArrayList list = new ArrayList();

            DateTime dtFromDate = new DateTime();
            DateTime dtToDate = new DateTime();

            // An empty picker converts to DateTime.MinValue and is passed on in that form.
            dtFromDate = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtToDate = Convert.ToDateTime(rdpToDateSearch.SelectedDate);


            string condition = string.Empty;


            System.Text.StringBuilder selectedEmployee = new StringBuilder();
            System.Text.StringBuilder SQL_QRY = new StringBuilder();

            ListItemCollection items = lsbEmployee.Items;
            foreach (ListItem listItem in items)
            {
                if (listItem.Selected)
                {
                    selectedEmployee.Append("'" + listItem.Value + "',");
                }
            }

            // With no selection the filter stays empty, and SelectAttendancebyCri receives an
            // empty condition.
            if (selectedEmployee.ToString().EndsWith(","))
            {
                selectedEmployee = selectedEmployee.Remove(selectedEmployee.Length - 1, 1);
                SQL_QRY.Append("EMP.EMP_ID In(" + selectedEmployee.ToString() + ") AND ");
            }

            if (SQL_QRY.Length > 0)
            {
                // Uses the same suffix trim as the search handler, so "EMP.EMP_ID In('A1') AND "
                // becomes "EMP.EMP_ID In('A1') ".
                SQL_QRY = SQL_QRY.Remove(SQL_QRY.Length - 5, 4);
            }

            ds = (DataSet)AttendanceBL.SelectAttendancebyCri(SQL_QRY.ToString(), dtFromDate, dtToDate).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // An ATD_STATUS of "0" shows as Scheduled and "1" as Imported; any other value
                    // leaves Status empty.
                    ds.Tables[0].Columns.Add("Status");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string ss = dr["ATD_STATUS"].ToString();
                        switch (ss)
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
                // The export links are shown only when rows were found; otherwise the message
                // label is set directly and the status images stay as they were.
                divExport.Visible = true;

            }
            else
            {
                lblMessage.Text = "There is no Attendance.";

            }

        }

        /// <summary>
        /// Chooses the search by the rbOwn and rbTeam radios; with neither checked, both searches
        /// run.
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
        /// Hides both status images and sets an empty message.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Unlike OnLoad, the menus here use the M query value, so M must be numeric on every path
        /// that calls this.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));

            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Returns true when the general admin group query returns any row for the employee.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup BL = SetupBLFactory.GetEmployeeGroup();
            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)BL.CheckEmpIsGeneralAdminGroup(Env).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when the administrative team query returns any member for the employee.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee BL_Employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();


            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)BL_Employee.GetSelectAdminstrativeToTeam(Env).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when the functional team query returns any member for the employee.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee BL_Employee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope Env = new Envelope();
            Env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)BL_Employee.GetSelectFunctionalToTeam(Env).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }



        /// <summary>
        /// Only the general-admin check is applied here; when it passes, rbAllEmployee is shown and
        /// the list is loaded with all employees.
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
