/*
 * Builds the parameter page for the benefits-information report. On first load it checks view
 * permission, sets the page chrome, and fills the employee multiselect list: every employee for
 * general-admin-group members, then the functional team if that radio starts checked. It also
 * defaults the date pickers from the query string or today. Search turns the selected employee IDs
 * into IN-clause criteria, keeps the quoted form in session and opens ViewReport.aspx in a popup
 * with the unquoted form in the URL. A manual-attendance grid lets a user edit other employees'
 * rows, recomputing flags and hours against the row's shift before saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Database = Microsoft.Practices.EnterpriseLibrary.Data.Database;
using System.Data;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Data.OleDb;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Text;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_BenefitsInfo : BaseClass
    {
        #region Событие 'Page_Load'

        protected void Page_Load(object sender, EventArgs e)
        {

            // Everything below runs only on the first request; postbacks go straight to the event
            // handlers, so list contents and picker dates set here carry over through view state
            // to later clicks.
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {

                    if (!IsPostBack)
                    {
                        // CanView receives the session token, a page permission key and the raw
                        // query string. Session["User"] must already hold a dictionary with a
                        // Token entry, or the cast or indexer throws and the catch below shows the
                        // error.
                        UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", Request.QueryString.ToString());
                        UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                        // OnLoad parses query value S as an integer for the menu, so a request
                        // without S fails here and lands in the catch.
                        OnLoad();

                        // An id in the query string reduces the list to that one employee and
                        // pre-selects it, shows the back button and opens the report popup at
                        // once. The report criteria carry only employee IDs, so the date defaults
                        // set afterwards do not affect that popup.
                        if (Request.QueryString["id"] != null)
                        {
                            divbackbutton.Visible = true;
                            SelectEmployee();
                            SearchAttendance_Click(sender, null);
                        }
                        // Date defaults: schdate sets both pickers to the same day, otherwise both
                        // get today, and Startdate/Enddate then override either case. Enddate is
                        // read whenever Startdate is present, so a URL with Startdate alone throws
                        // on the ToString call and is reported through the catch.
                        if (Request.QueryString["schdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["schdate"].ToString());
                         
                            rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["schdate"].ToString());
                        }
                        else
                        {
                            rdpFromDateSearch.SelectedDate = DateTime.Now;
                          
                            rdpToDateSearch.SelectedDate = DateTime.Now;
                        } if (Request.QueryString["Startdate"] != null)
                        {
                            rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Startdate"].ToString());

                            rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Enddate"].ToString());
                        }
                    }

                    // For general-admin-group members this shows the all-employees option and
                    // fills the list with everyone; it runs before the team radio handler below,
                    // which replaces the list when the functional-team radio starts checked.
                    CheckLoginUserHasTeamToShowAttendance();
                    divTeam.Style["display"] = "";

                    PopulateCalenderPeriod();

                    // The handler is called directly with null arguments; it reads only the radio
                    // state, never sender or e.
                    if (rbFuncTeam.Checked) rbFuncTeam_CheckedChanged(null, null);


                    // RefreshUrl needs both M and S in the query string; it is also called in the
                    // catch so buttons and menus still render after an error.
                    RefreshUrl();
                   

                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps a raw exception message to display text; null means
                    // no mapping exists, so the original message is shown instead. Every handler
                    // below repeats this pattern.
                    String exMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exMessage != null)
                        Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    RefreshUrl();
                    
                }
            }
        }
        #endregion

        #region Button Event


        /// <summary>
        /// Handles the search button and is also called from Page_Load with a null EventArgs. After
        /// the action permission check it only turns the selected employees into report criteria
        /// and opens the report popup; it runs no attendance query itself.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {

                // Two lists are built in step: Empval holds each ID quoted with embedded
                // apostrophes doubled, Empvalx holds the raw IDs; the quoted form goes to session
                // and the raw form into the URL.
                StringBuilder Empval = new StringBuilder();
                StringBuilder Empvalx = new StringBuilder();


                StringBuilder criteria = new StringBuilder();
                StringBuilder criteria1 = new StringBuilder();
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {

                    string sysID = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                    if (lsbEmployee.Text != null)
                    {
                        ListItemCollection items = lsbEmployee.Items;
                        foreach (ListItem item in items)
                        {
                            if (item.Selected)
                            {
                                Empval.Append("'" + item.Value.Replace("'", "''") + "',");
                                Empvalx.Append(item.Value + ",");
                            }
                        }

                        // Example: selected IDs 12 and 15 give Empvalx "12,15," and Empval
                        // "'12','15',". The trailing comma is dropped and each list is wrapped as
                        // PLAC.EMP_ID In(...) AND. With nothing selected both builders stay empty
                        // and the report receives no employee filter.
                        if (Empvalx.ToString().EndsWith(","))
                        {
                            Empvalx = Empvalx.Remove(Empvalx.Length - 1, 1);
                            criteria.Append("PLAC.EMP_ID In(" + Empvalx.ToString() + ") AND ");
                            Empval = Empval.Remove(Empval.Length - 1, 1);
                            criteria1.Append("PLAC.EMP_ID In(" + Empval.ToString() + ") AND ");



                        }
                        if (criteria.Length > 0)
                        {
                            // Remove(Length - 5, 4) cuts " AND" from the trailing " AND " but
                            // keeps the final space, so "PLAC.EMP_ID In(12,15) AND " becomes
                            // "PLAC.EMP_ID In(12,15) ". The length guard avoids a negative start
                            // index when nothing was selected.
                            criteria = criteria.Remove(criteria.Length - 5, 4);
                            criteria1 = criteria1.Remove(criteria1.Length - 5, 4);

                        }

                        // Session receives the StringBuilder object itself, not a string, so
                        // reading ReportData yields that type back.
                        Session["ReportData"] = criteria1;
                        ClientScriptManager CS = Page.ClientScript;
                        // The window.open call is emitted into the rendered response, so the popup
                        // opens when the page reloads in the browser; the OpenWindow key allows
                        // one registration of this block per request.
                        CS.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptbenefitsinfo&sys=" + HttpUtility.UrlEncode(criteria.ToString()) + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);
                        // Calls the client-side $.hideprogress helper so the progress overlay ends
                        // with this response; the grid handlers register the same key.
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                }
                else
                {
                    // Thrown into the local catch so the denial shows in lblMessage like any other
                    // error.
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
        /// Returns to index.aspx, carrying M and S from the current query string plus the session
        /// token as sys so the target page can rebuild the same menu state.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {

            try
            {
                string sysID = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + sysID);
            }
            catch (Exception exp)
            {
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();

            }
        }

        /// <summary>
        /// The four export handlers share one shape: a permission check against their own action
        /// key, then RefreshUrl to re-apply button and menu state. An unauthorised click shows
        /// nothing, because there is no else branch.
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
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();

            }

        }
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
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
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
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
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
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();

            }
        }
        #endregion

        #region Radio Button Event
        /// <summary>
        /// The three radio handlers share one pattern: when their radio is now checked the list is
        /// refilled with that group, and the message area is cleared either way. Rebinding the list
        /// drops any previous selection.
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
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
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
                if (rbAdminTeam.Checked) PopulateAdministrativeTeamMember();

                ClearForm();
            }
            catch (Exception ex)
            {
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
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
                if (rbAllEmployee.Checked) GetAllEmployee();

                ClearForm();
            }
            catch (Exception ex)
            {
                String exMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exMessage != null)
                    Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region Grid Event


        /// <summary>
        /// Drives inline editing without the grid's own edit mode. Each row carries both read-only
        /// labels and editor controls; EditAtten and CancelAtten only swap their visibility, while
        /// UpdateAtten validates and saves. Rows stay non-edit GridDataItems, so ItemDataBound
        /// keeps filling their editors on every bind.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {

                GridDataItem item = (GridDataItem)e.Item;



                // Controls are found by column unique name and then control ID; a missing control
                // returns null and the Visible assignments below throw.
                ImageButton btnUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdate");
                ImageButton btnCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancel");
                ImageButton btnEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEdit");


                Label lblLeaveTypeID = (Label)((GridEditableItem)item)["LT_ID"].FindControl("lblLeaveType");
                RadComboBox ddlLeaveTypeID = (RadComboBox)((GridEditableItem)item)["LT_ID"].FindControl("ddlEditLeaveType");


                RadTimePicker tpArrival = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblArrivalTime = (Label)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");

                RadTimePicker tpDeparture = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblDepartureTime = (Label)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");

                TextBox txtRemarks = (TextBox)((GridEditableItem)item)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((GridEditableItem)item)["ATD_REMARKS"].FindControl("lblRemarks");

                RadComboBox txtLateTag = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLatein = (Label)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("lblLate");

                // Edit view: hide the edit button and the five labels, show update and cancel plus
                // the five editors.
                btnEdit.Visible = false;
                lblLeaveTypeID.Visible = false;
                lblArrivalTime.Visible = false;
                lblDepartureTime.Visible = false;
                lblRemarks.Visible = false;
                lblLatein.Visible = false;

                btnUpdate.Visible = true;
                btnCancel.Visible = true;

                ddlLeaveTypeID.Visible = true;
                tpArrival.Visible = true;
                tpDeparture.Visible = true;
                txtRemarks.Visible = true;
                txtLateTag.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Cancel restores the read-only view by visibility alone; values already typed into
            // the editors are not reset.
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;



                ImageButton btnUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdate");
                ImageButton btnCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancel");
                ImageButton btnEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEdit");


                Label lblLeaveTypeID = (Label)((GridEditableItem)item)["LT_ID"].FindControl("lblLeaveType");
                RadComboBox ddlLeaveTypeID = (RadComboBox)((GridEditableItem)item)["LT_ID"].FindControl("ddlEditLeaveType");


                RadTimePicker tpArrival = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblArrivalTime = (Label)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");

                RadTimePicker tpDeparture = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblDepartureTime = (Label)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");

                TextBox txtRemarks = (TextBox)((GridEditableItem)item)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((GridEditableItem)item)["ATD_REMARKS"].FindControl("lblRemarks");

                RadComboBox txtLateTag = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLate = (Label)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("lblLate");



                btnEdit.Visible = true;
                lblLeaveTypeID.Visible = true;
                lblArrivalTime.Visible = true;
                lblDepartureTime.Visible = true;
                lblRemarks.Visible = true;

                txtLateTag.Visible = false;

                btnUpdate.Visible = false;
                btnCancel.Visible = false;

                ddlLeaveTypeID.Visible = false;
                tpArrival.Visible = false;
                tpDeparture.Visible = false;
                txtRemarks.Visible = false;

                lblLate.Visible = true;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem item = (GridDataItem)e.Item;


                RadComboBox ddlLeaveTypeID = (RadComboBox)((GridEditableItem)item)["LT_ID"].FindControl("ddlEditLeaveType");


                RadTimePicker tpArrival = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");

                RadTimePicker tpDeparture = (RadTimePicker)((GridEditableItem)item)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");

                TextBox txtRemarks = (TextBox)((GridEditableItem)item)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                RadComboBox txtLateTag = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLatein = (Label)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("lblLate");



                // All row keys come from DataKeyValues, so the grid's DataKeyNames must include
                // CLP_ID, ATS_ID, EMP_ID, ASS_ID, ATD_DISASTER_TAG, ATD_LATEIN_ALLOWED and
                // ATD_EARLYOUT_ALLOWED. A DBNull key yields an empty string; a missing key yields
                // null and ToString throws. These reads sit before the try, so such exceptions do
                // not reach lblMessage.
                string CLP_ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CLP_ID"].ToString();
                string ATS_ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATS_ID"].ToString();
                string EMP_ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                // ASS_ID must be an integer string; it becomes schema.ID for the save.
                int val = int.Parse(((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ASS_ID"].ToString());
                string AtdDisasterTag = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                string AtdLateIn = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();

                string AtdEarly = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();


                try
                {

                    IBLAttendanceSchedule scheduleBL = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLAttendanceShift shiftBL = AttendanceBLFactory.GetAttendanceShift();
                    IBLAttendanceSchedule schedulebL1 = AttendanceBLFactory.GetAttendanceSchedule();
                    IEnvelope requestEnvelope = new Envelope();
                    IEnvelope requestEnvelope1 = new Envelope();
                    IEnvelope requestSheduleEnvelope = new Envelope();
                    AttendanceScheduleSchema schema = new AttendanceScheduleSchema();
                    int queryStatus = 0;
                    DataSet dtset;

                    // The shift fetched by ATS_ID drives every flag below; only row 0 of table 0
                    // is read, so the lookup must return at least one row.
                    if (!string.IsNullOrEmpty(ATS_ID))
                    {
                        requestEnvelope1.SetMaster(ATS_ID);
                        dtset = (DataSet)shiftBL.GetByID(requestEnvelope1).GetMaster();
                    }
                    else
                        throw new Exception("There is no Shift assign");
                    // First pass sets flags from the shift's tolerance times. Arrival in
                    // [early-in, start) sets EarlyInTag, and departure from the end up to the
                    // early-out time sets EarlyOutTag. Reaching the late-in or late-out threshold
                    // sets the late tags. Start and end are mandatory; tolerance columns are
                    // optional. An empty picker converts to DateTime.MinValue, i.e. midnight, in
                    // these comparisons.
                    if (dtset.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                    {
                        if (dtset.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                            schema.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(tpArrival.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");
                    if (dtset.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                    {
                        if (dtset.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                            schema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(tpDeparture.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");

                    if (dtset.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                    {
                        schema.LateInTag = CalcualteLateIn(Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(tpArrival.SelectedDate));

                    }
                    if (dtset.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                    {
                        schema.LateOutTag = CalcualteLateOut(Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(tpDeparture.SelectedDate));
                    }

                    // Second pass overwrites first-pass tags whenever its own condition holds, so
                    // these plain comparisons with shift start and end win. Example: shift
                    // 09:00–18:00, arrival 09:20, departure 17:45, late list not 0, both
                    // allowances 0. Result: EarlyInTag 0, LateInTag 1, EarlyOutTag 1, LateOutTag
                    // 0.
                    if (tpArrival.SelectedDate != null)
                    {
                        schema.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(tpArrival.SelectedDate), Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_START_TIME"]));
                    }

                    // A late dropdown value of 0 forces LateInTag to 0. Any other value recomputes
                    // it, unless the disaster tag is 1 or 3 or late-in was allowed; in that case
                    // the first-pass value stands.
                    if (txtLateTag.SelectedValue != "0")
                    {

                        if (AtdDisasterTag != "1" && AtdDisasterTag != "3" && AtdLateIn != "1")
                        {
                            if (tpArrival.SelectedDate != null)
                            {
                                schema.LateInTag = CalcualteLatein(Convert.ToDateTime(tpArrival.SelectedDate), Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_START_TIME"]));
                            }
                        }

                    }
                    else if (txtLateTag.SelectedValue == "0")
                    {
                        schema.LateInTag = 0;
                    }



                    // Disaster tag 2 or 3, or an early-out allowance of 1, skips this recompute
                    // and keeps the first-pass EarlyOutTag; tag 1 does not.
                    if (AtdDisasterTag != "2" && AtdDisasterTag != "3" && AtdEarly != "1")
                    {
                        if (tpDeparture.SelectedDate != null)
                        {
                            schema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(tpDeparture.SelectedDate), Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_TIME_END"]));
                        }

                    }

                    if (tpDeparture.SelectedDate != null)
                    {
                        schema.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(tpDeparture.SelectedDate), Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }


                    if (!string.IsNullOrEmpty(EMP_ID))
                        schema.EmployeeID = EMP_ID;



                    // CLP_ID must parse as an int; an empty value refuses the save.
                    if (!string.IsNullOrEmpty(CLP_ID))
                        schema.PeriodID = Convert.ToInt32(CLP_ID);
                    else
                        throw new Exception("Period Id is missing");

                    // A picked arrival clears InMissTag; an empty one sets it to 1 and leaves
                    // ActualArrivalTime unassigned. Departure below follows the same rule with
                    // OutMissTag.
                    if (tpArrival.SelectedDate != null)
                    {
                        schema.ActualArrivalTime = tpArrival.SelectedDate.Value;
                        schema.InMissTag = 0;
                    }
                    else
                        schema.InMissTag = 1;
                    schema.WorkedHours = 0;

                    //Departure Time

                    if (tpDeparture.SelectedDate != null)
                    {
                        schema.ActualDepartureTime = tpDeparture.SelectedDate.Value;
                        schema.OutMissTag = 0;
                    }
                    else
                        schema.OutMissTag = 1;
                    schema.WorkedHours = 0;

                    // Leave-type rules: a row missing either time must have a leave type chosen,
                    // where value 0 is the Please Select entry added in ItemDataBound. A row with
                    // both times must not have one; that case is rejected further down.
                    if (tpArrival.SelectedDate == null && (ddlLeaveTypeID.SelectedValue == "0"))
                        throw new Exception("Please Select Leave Type");
                    if (tpDeparture.SelectedDate == null && (ddlLeaveTypeID.SelectedValue == "0"))
                        throw new Exception("Please Select Leave Type");

                    // Index 0 is the placeholder, so only a real selection is stored; otherwise
                    // LeaveTypeID is null.
                    if (ddlLeaveTypeID.SelectedIndex > 0)
                        schema.LeaveTypeID = ddlLeaveTypeID.SelectedValue;
                    else
                        schema.LeaveTypeID = null;
                    // Superseded by the computation just below, which keeps the hours only when
                    // both times were picked and sets 0 otherwise.
                    schema.WorkedHours = Convert.ToDecimal(CalculateWorkHours(schema.ActualArrivalTime, schema.ActualDepartureTime));
                    schema.Status = 1;

                    if (tpArrival.SelectedDate != null && tpDeparture.SelectedDate != null)
                        schema.WorkedHours = Convert.ToDecimal(CalculateWorkHours(schema.ActualArrivalTime, schema.ActualDepartureTime));
                    else
                        schema.WorkedHours = 0;

                    // Remarks are mandatory for every manual edit; without them nothing is saved.
                    if (!string.IsNullOrEmpty(txtRemarks.Text))
                        schema.Remarks = txtRemarks.Text;
                    else
                        throw new Exception("Please Enter Remarks");

                    if (tpArrival.SelectedDate != null && tpDeparture.SelectedDate != null)
                    {


                        if (ddlLeaveTypeID.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");

                        }
                    }
                    if (tpArrival.SelectedDate != null && tpDeparture.SelectedDate != null)
                    {


                        // Compares the full picker DateTime values, not just the time of day.
                        if (tpDeparture.SelectedDate.Value < tpArrival.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");

                    }

                    if (txtLateTag.SelectedValue != "0")
                    {
                        // LateMinutes is counted only when the late dropdown is not 0 and the
                        // arrival's time of day is after the shift start; start 09:00 with arrival
                        // 09:20 gives 20.
                        if (tpArrival.SelectedDate != null && tpArrival.SelectedDate.Value.TimeOfDay > Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                        {



                            schema.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(dtset.Tables[0].Rows[0]["ATS_START_TIME"]), schema.ActualArrivalTime));
                        }
                        else
                            schema.LateMinutes = 0;
                    }
                    else if (txtLateTag.SelectedValue == "0")
                        schema.LateMinutes = 0;




                    // The editing user's employee ID is stored with the change.
                    schema.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    schema.ID = Convert.ToInt32(val);
                    requestEnvelope.SetMaster(schema);
                    // Only a return status of 1 counts as success; any other value leaves the page
                    // with no message.
                    queryStatus = scheduleBL.EditTeamManualAttendance(requestEnvelope);




                    if (queryStatus == 1)
                    {
                        // Re-runs the attendance query for the current list selection and date
                        // range after the save.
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
                    String exMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exMessage != null)
                        Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }
        }
        protected void GridManualAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // The initial-load rebind is skipped so no query runs on first render; every other
                // rebind reason re-runs the attendance query.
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

        protected void GridManualAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Handles only data rows outside the grid's own edit mode. It fills the row's
            // leave-type editor and presets the late editor from ATD_LATE_IN. It also hides the
            // edit button on the logged-in user's own row, so nobody edits their own attendance
            // here.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {

                string EMP_ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                IBLAttendanceSchedule objSchedule = AttendanceBLFactory.GetAttendanceSchedule();

                // Leave types come from a per-row query keyed by that row's employee, so binding N
                // rows makes N calls.
                DataSet dsEmp = (DataSet)objSchedule.GetLeaveTypeByEmpId(EMP_ID).GetMaster();


                // When the employee has leave types, the combo gets the placeholder with value 0,
                // which the update checks against, then one item per LT_ID. Nothing is added when
                // the query returns no rows.
                if (dsEmp.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem objCinsgtieCombo = new RadComboBoxItem();

                    objCinsgtieCombo.Value = "0";
                    objCinsgtieCombo.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;

                    RadComboBox ddlChinstiguentItem = (RadComboBox)((GridEditableItem)item)["LT_ID"].FindControl("ddlEditLeaveType");
                    if (ddlChinstiguentItem != null)
                    {
                        ddlChinstiguentItem.Items.Add(objCinsgtieCombo);
                        foreach (DataRow row in dsEmp.Tables[0].Rows)
                        {
                            RadComboBoxItem AddressType = new RadComboBoxItem();
                            AddressType.Value = row["LT_ID"].ToString();
                            AddressType.Text = row["LT_DESCRIPTION"].ToString();

                            ddlChinstiguentItem.Items.Add(AddressType);
                        }

                        string LT_ID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();
                        // Selects the first item whose value, up to its first comma, equals the
                        // row's LT_ID; a value of "5" or "5,x" matches LT_ID 5. The placeholder is
                        // skipped.
                        foreach (RadComboBoxItem li in ddlChinstiguentItem.Items)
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

                string ATD_LATE_IN = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();
                // Only ATD_LATE_IN values 1 and 0 preselect ddlEditLate; items with those values
                // must exist in the markup for SelectedValue to take. Other values leave the
                // editor at its markup default.
                if (ATD_LATE_IN.ToString() == "1" || ATD_LATE_IN.ToString() == "0")
                {
                    RadComboBoxItem objCinsgtieCombo = new RadComboBoxItem();

                    objCinsgtieCombo.Value = "3";
                    objCinsgtieCombo.Text = "Please Select";
                    if (ATD_LATE_IN.ToString() == "1")
                    {

                        GridDataItem item = (GridDataItem)e.Item;
                        RadComboBox ddlChinstiguentItem3 = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddlChinstiguentItem3.SelectedValue = "1";

                    }
                    else if (ATD_LATE_IN.ToString() == "0")
                    {
                        GridDataItem item = (GridDataItem)e.Item;
                        RadComboBox ddlChinstiguentItem3 = (RadComboBox)((GridEditableItem)item)["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddlChinstiguentItem3.SelectedValue = "0";
                    }
                }



                string EMP_ID1 = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                GridDataItem item1 = (GridDataItem)e.Item;

                ImageButton btnEdit = (ImageButton)((GridEditableItem)item1)["Action"].FindControl("lnkEdit");
                // Compared as strings with the logged-in user's employee ID.
                if (EMP_ID1 == CommonMethods.UserContext.EmployeeID)
                    btnEdit.Visible = false;
                else
                    btnEdit.Visible = true;



            }
        }
        #endregion

        #region Method

        //Load Controlls
        private void OnLoad()
        {
            // Sets the master page title and content column, then draws menus for module 8 with
            // the submenu from query value S. Giving lsbEmployee the multiselect class lets the
            // registered jQuery call turn it into the two-pane widget; this only runs on first
            // load.
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentTitle.InnerText = "Benefits Information";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager cs = Page.ClientScript;
            cs.RegisterClientScriptBlock(this.GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);
        }
        private string CurrentWeekAttendanceCriteria()
        {
            string weekCriteria = string.Empty;
            DateTime Fromdate = DateTime.Now.Date;
            DateTime Todate = DateTime.Now.Date;
            Database DB = DatabaseFactory.CreateDatabase();
            // DayOfWeek counts Sunday as 0, so the loop steps back day - 1 days to reach Monday.
            // Thursday (4) steps back 3 days. Monday and Sunday take no steps, giving today alone.
            int day = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int a = 1; a < day; a++)
            {

                Fromdate = Fromdate.AddDays(-1);

            }
            // The result begins with a space and names no column, e.g. " BETWEEN x AND y", with
            // both dates formatted by SetDateFormat for the default database.
            weekCriteria = " BETWEEN " + GlobalVariableClass.SetDateFormat(Fromdate, DB) + " AND " + GlobalVariableClass.SetDateFormat(Todate, DB);

            return weekCriteria;
        }


        /// <summary>
        /// Null or empty input becomes "00:00:00"; any other value is returned unchanged.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string value = string.Empty;
            if (_value == "")
                value = "00:00:00";
            else if (_value == null)
                value = "00:00:00";
            else
                value = _value;
            return value;
        }



        /// <summary>
        /// Returns hours and minutes packed as H.MM, not decimal hours: 09:20 to 17:45 is 8 h 25
        /// min, giving 8.25, and 8 h 5 min gives 8.05. Zero comes back when either value renders as
        /// the US-format DateTime.MinValue text, or when out is before in. Whole days in the span
        /// are ignored because only Hours and Minutes are read.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string Wrkhrs = string.Empty;
            double newHrs = 0;
            int hrs = 0;
            int mins = 0;
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return newHrs;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return newHrs;
            }
            else
            {
                if (_in <= _out)
                {


                    TimeSpan varTime = _out.Subtract(_in);
                    hrs = varTime.Hours;
                    mins = varTime.Minutes;
                    Wrkhrs = hrs + "." + mins.ToString("00");
                    newHrs = Convert.ToDouble(Wrkhrs);
                    return newHrs;
                }
                else
                    return newHrs;
            }
        }


        /// <summary>
        /// Returns minutes late as hours*60 + minutes when _in is later than _shiftTime: 09:00 to
        /// 10:35 gives 95. The test uses full DateTime values, but only the Hours and Minutes parts
        /// of the difference count, so whole days between the two dates drop out. Equal, earlier or
        /// MinValue-text inputs give 0.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string Wrkhrs = string.Empty;
            double newHrs = 0;
            int hrs = 0;
            int mins = 0;
            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return newHrs;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return newHrs;
            }
            else
            {
                if (_in > _shiftTime)
                {


                    TimeSpan varTime = _in.Subtract(_shiftTime);
                    hrs = varTime.Hours;
                    mins = varTime.Minutes;
                    Wrkhrs = hrs + "." + mins;
                    newHrs = hrs * 60 + mins;
                    return newHrs;
                }
                else
                    return newHrs;
            }
        }


        /// <summary>
        /// Returns 1 when the arrival's time of day lies from the early-in limit up to, but not
        /// including, the shift start. With limit 08:30 and start 09:00, 08:45 gives 1 and 09:00
        /// gives 0.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// Three-parameter overload: 1 when departure's time of day is at or after the shift end
        /// and at or before the second argument's time. With end 18:00 and limit 18:30, 18:10 gives
        /// 1 and 17:50 gives 0. The two-parameter overload below applies a different test.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)

                return 1;
            else
                return 0;
        }


        /// <summary>
        /// Inclusive: an arrival exactly at the late-in threshold counts as late.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// Inclusive threshold, matching the late-in check above.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }



        /// <summary>
        /// 1 when the first argument's time of day is strictly before the second's; the update
        /// passes arrival first and shift start second.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 1 when the first time of day is strictly after the second; called with arrival and shift
        /// start, so arriving exactly on time gives 0.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;


        }
        /// <summary>
        /// 1 when the departure's time of day is strictly before the shift end; dates are ignored.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;


        }
        /// <summary>
        /// 1 when the first time of day is strictly after the second; called with departure and
        /// shift end.
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;

        }


        private int PopulateCalenderPeriod()
        {
            // Returns the period the setup layer reports for the current date.
            IBLCalenderPeriod objCP = SetupBLFactory.GetCalenderPeriod();
            return objCP.GetPeriodByCurrentDate();
        }


        /// <summary>
        /// Bind All Employees
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {

            // Queries attendance for all employees from this week's Monday through today, using
            // the criteria string from CurrentWeekAttendanceCriteria.
            IBLAttendanceSchedule scheduleBL = AttendanceBLFactory.GetAttendanceSchedule();
            string criteria = CurrentWeekAttendanceCriteria();

            DataSet dsdata = (DataSet)scheduleBL.GetAllEmployeesAttendance(criteria).GetMaster();



            if (dsdata.Tables.Count > 0)
            {




            }



        }

        private string GetOneDayPeriviousDate()
        {
            DateTime prevDate = DateTime.Now.Date;
            // Steps back to the previous weekday: Monday goes to Friday (-3), Sunday to Friday
            // (-2), any other day back one, so Saturday also lands on Friday. The result is
            // formatted MM/dd/yyyy.
            if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                prevDate = prevDate.AddDays(-3);
            else if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                prevDate = prevDate.AddDays(-2);
            else
                prevDate = prevDate.AddDays(-1);
            return prevDate.ToString("MM/dd/yyyy");
        }

        private string DateCriteria()
        {
            string criteria = string.Empty;
            DateTime datetime1 = new DateTime();
            DateTime datetime2 = new DateTime();
            datetime1 = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            datetime2 = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            // An empty picker converts to DateTime.MinValue, which the parsed "01-01-0001" also
            // equals. Both dates give Between 'from' AND 'to'; a single date gives that day twice;
            // neither gives an empty string.
            if (datetime1 != Convert.ToDateTime("01-01-0001") && datetime2 != Convert.ToDateTime("01-01-0001"))
            {
                criteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            else
            {
                if (datetime1 != Convert.ToDateTime("01-01-0001"))
                {
                    criteria = "Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                if (datetime2 != Convert.ToDateTime("01-01-0001"))
                {
                    criteria = "Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
            }
            return criteria;
        }

        /// <summary>
        /// Method for Search Employee
        /// </summary>
        private void TeamSearch()
        {
            DateTime datetime1 = new DateTime();
            DateTime datetime2 = new DateTime();
            datetime1 = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            datetime2 = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            StringBuilder criteria = new StringBuilder();
            // Limits results to the logged-in user's team through the functional or administrative
            // supervisor column, depending on the radio; with neither checked, no team clause is
            // added.
            if (rbFuncTeam.Checked) criteria.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked) criteria.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if (datetime1 != Convert.ToDateTime("01-01-0001") && datetime2 != Convert.ToDateTime("01-01-0001"))
            {
                criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }
            else
            {
                if (datetime1 != Convert.ToDateTime("01-01-0001"))
                {
                    criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
                if (datetime2 != Convert.ToDateTime("01-01-0001"))
                {
                    criteria.Append("ATD_SCHEDULE_DATE Between '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
            }

            IBLAttendanceSchedule queryBL = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet dsdata = new DataSet();
            //making query based on User Selection.
            if (criteria.Length > 5)
            {
                // Length above 5 means at least one clause ending in " AND " was appended; the
                // same Remove(Length - 5, 4) strip as the search handler then leaves a trailing
                // space.
                criteria = criteria.Remove(criteria.Length - 5, 4);
                dsdata = (DataSet)queryBL.GetTeamAttendaceByCri(criteria.ToString()).GetMaster();
            }

        }

        private void MyAttendanceSeach()
        {
        }


        //Select Employee
        private void PopulateForm()
        {
            // Only a request with an id query value narrows the list to that employee.
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }


        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee teamBL = SetupBLFactory.GetEmployee();
            IEnvelope requestEnvelope = new Envelope();
            requestEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);

            DataSet ds = (DataSet)teamBL.GetSelectFunctionalToTeam(requestEnvelope).GetMaster();

            //boss
            DataSet dsBoss = (DataSet)teamBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            // The boss row from GetTeamBoss is appended so the list also offers that person. The
            // team table must have PL_PERIOD, EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME and
            // EMPFULLNAME columns. The boss's EMP_FULLNAME is copied into EMPFULLNAME to match the
            // text field.
            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow newrow = ds.Tables[0].NewRow();
                newrow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                newrow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                newrow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                newrow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                newrow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                newrow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(newrow);
            }

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }


        private void SelectEmployee()
        {
            IBLAttendanceSchedule teamAttendanceBL = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope requestEnvelope = new Envelope();
            requestEnvelope.SetMaster(Request.QueryString["id"].ToString());
            DataSet dsdata = (DataSet)teamAttendanceBL.GetEmployee(requestEnvelope).GetMaster();
            // A data source is set only when rows exist, yet Items[0] still requires at least one
            // item. An unknown id therefore throws here and surfaces through Page_Load's catch.
            if (dsdata.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = dsdata.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
            }
            lsbEmployee.DataBind();
            lsbEmployee.Items[0].Selected = true;
        }


        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee teamBL = SetupBLFactory.GetEmployee();
            IEnvelope requestEnvelope = new Envelope();
            requestEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);

            //employee
            DataSet ds = (DataSet)teamBL.GetSelectAdminstrativeToTeam(requestEnvelope).GetMaster();

            //boss
            DataSet dsBoss = (DataSet)teamBL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            // Same boss append as the functional list, applied to the administrative-team result.
            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow newrow = ds.Tables[0].NewRow();
                newrow["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                newrow["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                newrow["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                newrow["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                newrow["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                newrow["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(newrow);
            }

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        private void GetAllEmployee()
        {

            // Cleared before rebinding; this query's text column is EMP_FULLNAME, unlike the
            // EMPFULLNAME column of the team queries.
            lsbEmployee.Items.Clear();

            //Below code is need to Get all Employee from Company
            IBLEmployee objEmp = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objEmp.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }


        /// <summary>
        /// Unlike the report search, the employee filter here uses the EMP alias with always-quoted
        /// IDs. The dates go to the query as separate arguments rather than inside the criteria
        /// string, and empty pickers pass DateTime.MinValue.
        /// </summary>
        private void SearchAttendanceBycri()
        {


            IBLAttendanceSchedule scheduleBL = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope requestEnvelope = new Envelope();
            DataSet ds = new DataSet();
            ArrayList addlist = new ArrayList();
            DateTime datetime1 = new DateTime();
            DateTime datetime2 = new DateTime();
            datetime1 = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            datetime2 = Convert.ToDateTime(rdpToDateSearch.SelectedDate);
            string value = string.Empty;
            StringBuilder Empval = new StringBuilder();
            StringBuilder criteria = new StringBuilder();
            ListItemCollection items = lsbEmployee.Items;
            foreach (ListItem item in items)
            {
                if (item.Selected)
                {
                    Empval.Append("'" + item.Value.Replace("'", "''") + "',");
                }
            }
            if (Empval.ToString().EndsWith(","))
            {
                Empval = Empval.Remove(Empval.Length - 1, 1);
                criteria.Append("EMP.EMP_ID In(" + Empval.ToString() + ") AND ");


            }

            if (criteria.Length > 0)
            {
                criteria = criteria.Remove(criteria.Length - 5, 4);

            }

            ds = (DataSet)scheduleBL.SelectAttendancebyCri(criteria.ToString(), datetime1, datetime2).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Adds a display Status column: ATD_STATUS 0 becomes Scheduled, 1 becomes
                    // Imported, and any other value leaves the cell empty.
                    ds.Tables[0].Columns.Add("Status");
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string status = row["ATD_STATUS"].ToString();

                        switch (status)
                        {
                            case "0":
                                row["Status"] = "Scheduled";

                                break;
                            case "1":

                                row["Status"] = "Imported";
                                break;
                            default:

                                break;
                        }
                    }
                }
                // Export links are shown only when attendance rows exist; an empty result sets the
                // message text instead.
                divExport.Visible = true;
            }
            else
            {
                lblMessage.Text = "There is no Attendance.";
            }

        }

        /// <summary>
        /// Search Atendance No need to optimzie as the kind of search will be triggered once on specified condition.
        /// </summary>
        private void SearchAttendance()
        {
            // rbOwn runs the own search and rbTeam the team search; any other state, such as the
            // Both radio, runs both in that order.
            if (rbOwn.Checked)
            {
                MyAttendanceSeach();
            }//If user selects "All" and Have Functional/Admin Team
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

        //Clear Form
        private void ClearForm()
        {

            // Hides both status icons and empties the message label, leaving lsbEmployee and the
            // pickers untouched.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);



        }

        /// <summary>
        /// Refresh Coding
        /// </summary> 
        private void RefreshUrl()
        {
            // Reapplies link-button state for all six buttons and redraws menus from query values
            // M and S, which must both parse as integers.
            UXUtilities.Refresh(new LinkButton[] { btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Check Admin Group
        /// </summary> 
        private bool CheckAdminGroup(string EMP_ID)
        {


            IBLEmployeeGroup objEmpGroup = SetupBLFactory.GetEmployeeGroup();
            IEnvelope requestEnvelope = new Envelope();
            requestEnvelope.SetMaster(EMP_ID);
            // True when the general-admin-group query returns any row for the employee.
            DataSet dsData = (DataSet)objEmpGroup.CheckEmpIsGeneralAdminGroup(requestEnvelope).GetMaster();
            if (dsData.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Check Admin Team
        /// </summary> 
        private bool CheckAdmintratorTeam(string EMP_ID)
        {

            IBLEmployee adminBL = SetupBLFactory.GetEmployee();
            IEnvelope requestEnvelope = new Envelope();
            requestEnvelope.SetMaster(EMP_ID);
            // True when the employee has at least one administrative-team member.
            DataSet ds = (DataSet)adminBL.GetSelectAdminstrativeToTeam(requestEnvelope).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Check functional Team
        /// </summary> 
        private bool CheckFunctionalTeam(string EMP_ID)
        {

            IBLEmployee teamBL = SetupBLFactory.GetEmployee();
            IEnvelope requestEnvelope = new Envelope();
            requestEnvelope.SetMaster(EMP_ID);
            // True when the employee has at least one functional-team member.
            DataSet ds = (DataSet)teamBL.GetSelectFunctionalToTeam(requestEnvelope).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Check Employye
        /// </summary> 
        private void CheckLoginUserHasTeamToShowAttendance()
        {
            // Only general-admin-group members get the all-employees radio and the full list; for
            // everyone else the radio keeps its markup visibility.
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmployee.Visible = true;
                GetAllEmployee();
            }


        }
        #endregion
    }
}
