/*
 * Drives a web page that lets a user pick employees from a multi-select list and either open the
 * secondary-contact report for them or search and edit their attendance rows in a grid. On first
 * load the page checks view rights, fills the list with the user's functional team, or with every
 * employee for members of the general admin group, and sets the date pickers from the query string
 * or to today. The search button turns the selected employee IDs into a filter string, stores a
 * quoted copy in Session["ReportData"] and opens the report window with an unquoted copy in its
 * URL. The grid handlers switch a row between display and edit controls, rebuild its leave-type
 * list on data binding, and on update recompute early, late, missing and worked-hour values from
 * the assigned shift before saving through the attendance business layer. Almost every handler
 * calls RefreshUrl at the end to rebuild the buttons and menus from the M and S query-string
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Code-behind for the secondary-contact page; the protected fields are bound to the matching
    /// server controls in the markup by ID, so renaming one requires the same change in the markup.
    /// </summary>
    public class ParameterForm_SecondaryContact : BaseClass
    {
        protected HtmlImage imgedit;
        protected LinkButton btnSearch;
        protected HtmlGenericControl divbackbutton;
        protected LinkButton btnBack;
        protected RadioButton rbBoth;
        protected RadioButton rbOwn;
        protected RadioButton rbTeam;
        /// <summary>
        /// Start of the date range; an empty picker converts to DateTime.MinValue, which the
        /// criteria builders treat as "no date".
        /// </summary>
        protected Telerik.Web.UI.RadDatePicker rdpFromDateSearch;
        protected Telerik.Web.UI.RadDatePicker rdpToDateSearch;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlGenericControl divTeam;
        /// <summary>
        /// Hidden inputs that round-trip values in the posted form; none of them is read by the
        /// code in this class.
        /// </summary>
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
        /// Multi-select list whose selected values (EMP_ID) drive both the report filter and the
        /// grid search; it is filled by whichever team radio button is active.
        /// </summary>
        protected ListBox lsbEmployee;
        protected HtmlAnchor hide;
        protected HtmlImage Img3;
        protected HtmlAnchor show;
        protected HtmlImage Img4;
        /// <summary>
        /// Export bar, hidden until SearchAttendanceBycri returns at least one row.
        /// </summary>
        protected HtmlGenericControl divExport;
        protected LinkButton btnWordExport;
        protected LinkButton btnExcelExport;
        protected LinkButton btnCsvExport;
        protected LinkButton btnPdfExport;

        #region Events

        /// <summary>
        /// Runs all setup only on the first request; postbacks return at once, so the list
        /// contents, radio states and picker values are carried across postbacks by view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

            try
            {
                if (!IsPostBack)
                {
                    // Checks view rights for this page's GUID and passes along the raw query
                    // string; when this call throws, the catch below shows the error and the rest
                    // of the setup is skipped.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "2CE04091-080F-4AEE-8E4F-4FA49F21B377", this.Request.QueryString.ToString());
                    UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBack });
                    // Sets the title and menus and registers the multiselect script before any
                    // list binding below.
                    OnLoad();

                    // An "id" in the query string means the page was opened for one employee: that
                    // employee is selected and the report opens at once.
                    if (Request.QueryString["id"] != null)
                    {
                        divbackbutton.Visible = true;


                        SelectEmployee();
                        // Runs before the pickers are assigned below; the report URL built there
                        // holds only the employee filter, so the dates play no part in it.
                        SearchAttendance_Click(sender, null);
                    }

                    // A "schdate" value sets both pickers to that single day; without it both
                    // default to the current date and time.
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

                    // Startdate overrides the schdate or default values, and Enddate must come
                    // with it; without Enddate the ToString call throws and the catch reports the
                    // error.
                    if (Request.QueryString["Startdate"] != null)
                    {
                        rdpFromDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Startdate"].ToString());
                        rdpToDateSearch.SelectedDate = Convert.ToDateTime(Request.QueryString["Enddate"].ToString());
                    }
                }

                // For general admin group members this shows the all-employees option and replaces
                // the list with every employee.
                CheckLoginUserHasTeamToShowAttendance();

                // Clears any inline display setting so the team criteria block is visible.
                divTeam.Style["display"] = "";
                PopulateCalenderPeriod();
                // A checked functional-team button reloads the list with the user's functional
                // team and clears any message; this runs after the admin check, so when both apply
                // the team list is the one that stays bound.
                if (rbFuncTeam.Checked)
                    rbFuncTeam_CheckedChanged(null, null);
                RefreshUrl();
            }
            catch (Exception ex)
            {

                // GetExceptionMessage maps a raw message to a display text; when it returns null
                // the raw message is shown instead, the same pattern every handler uses.
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                RefreshUrl();
            }
        }

        /// <summary>
        /// Builds the employee filter for the report and opens it in a popup window; the dates are
        /// not part of the filter.
        /// </summary>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                System.Text.StringBuilder stremployee = new StringBuilder();
                System.Text.StringBuilder strRptCriteria = new StringBuilder();
                System.Text.StringBuilder sys = new StringBuilder();
                System.Text.StringBuilder sb = new StringBuilder();
                // View privilege check; when it fails, the exception thrown below is caught and
                // its text becomes the page message.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {// View Privilege
                    string Sys = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

                    // Each selected item feeds two builders: strRptCriteria gets quoted values for
                    // the session copy, stremployee gets bare values for the URL copy.
                    if (lsbEmployee.Text != null)
                    {
                        ListItemCollection lc = lsbEmployee.Items;
                        foreach (ListItem li in lc)
                        {
                            if (li.Selected)
                            {
                                strRptCriteria.Append("'" + li.Value + "',");
                                stremployee.Append(li.Value + ",");
                            }
                        }
                        // Trims the trailing comma only when something was selected; with no
                        // selection both filters stay empty and the report still opens, with an
                        // empty sys parameter.
                        if (stremployee.ToString().EndsWith(","))
                        {
                            stremployee = stremployee.Remove(stremployee.Length - 1, 1);
                            sys.Append("CP.EMP_ID In(" + stremployee.ToString() + ") AND ");
                            strRptCriteria = strRptCriteria.Remove(strRptCriteria.Length - 1, 1);
                            sb.Append("CP.EMP_ID In(" + strRptCriteria.ToString() + ") AND ");

                        }

                        if (sys.Length > 0)
                        {
                            // Removing 4 characters at Length - 5 cuts " AND" but keeps the final
                            // space, e.g. "CP.EMP_ID In(7,9) AND " becomes "CP.EMP_ID In(7,9) ".
                            // The Length > 0 guard prevents a negative index when nothing was
                            // selected.
                            sys = sys.Remove(sys.Length - 5, 4);
                            sb = sb.Remove(sb.Length - 5, 4);
                        }
                        // The quoted filter goes into session as a StringBuilder object, so
                        // anything that reads Session["ReportData"] must cast it to StringBuilder,
                        // not string.
                        Session["ReportData"] = sb;

                        #region "Report Code"
                        ClientScriptManager cs = Page.ClientScript;
                        // The unquoted filter is appended to the ViewReport.aspx URL without
                        // encoding, so its spaces and parentheses go into the query string as they
                        // are.
                        cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptsecondarycontact&sys=" + sys + "','Report','top=150,left=450,scrollbars=1,resizable=1, width=1200, height=900');", true);

                        #endregion
                        // Queues $.hideprogress() in the browser; the grid handlers register the
                        // same type and key, and ASP.NET registers a script block only once per
                        // key, so only one copy is emitted per response.
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip",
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
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Returns to index.aspx with the same M and S menu values and passes the session user
        /// token as sys.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string user_token = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

                // Response.Redirect ends the response; the catch is reached only when building the
                // URL fails, for example when Session["User"] is missing.
                Response.Redirect("index.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + user_token);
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
        /// Each export button checks its own privilege GUID; when it passes, the handler only
        /// rebuilds buttons and menus through RefreshUrl, and when it fails nothing happens and no
        /// message is shown.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454")) //Word Privilege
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
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62")) //Pdf Privilege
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
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF")) //Excell Privilege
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
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102")) //CSV Privilege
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
        #endregion

        /// <summary>
        /// Fires when the functional-team radio button changes; the list is reloaded only when it
        /// became checked, while the message is cleared either way.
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
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same flow as the functional-team handler, but loads the administrative team into the
        /// list.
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
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        /// <summary>
        /// Loads every employee, using the workflow full-name query, into the list when this option
        /// is checked.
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
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        /// <summary>
        /// Handles three custom row commands: EditAtten and CancelAtten only toggle which controls
        /// of the row are visible, and UpdateAtten validates and saves the edited values.
        /// </summary>
        protected void GridManualAttendance_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditAtten"))
            {
                // Every FindControl below expects the named column (Action, LT_ID,
                // ATD_ACTUAL_ARRIVAL_TIME, ATD_ACTUAL_DEPARTURE_TIME, ATD_REMARKS, ATD_LATE_IN)
                // and control ID in the grid template; a missing one returns null and the Visible
                // assignment throws.
                Telerik.Web.UI.GridDataItem dataItem = e.Item as Telerik.Web.UI.GridDataItem;
                ImageButton updateButton = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkUpdate");
                ImageButton cancelButton = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkCancel");
                ImageButton editButton = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkEdit");
                Label lblLeaveType = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["LT_ID"].FindControl("lblLeaveType");
                Telerik.Web.UI.RadComboBox ddlLeaveEdit = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["LT_ID"].FindControl("ddlEditLeaveType");
                Telerik.Web.UI.RadTimePicker tpInMTS = (Telerik.Web.UI.RadTimePicker)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblIn = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                Telerik.Web.UI.RadTimePicker tpOutMTS = (Telerik.Web.UI.RadTimePicker)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblOut = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtRemarks = (TextBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_REMARKS"].FindControl("lblRemarks");
                Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLateStatus = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("lblLate");

                // Hides the read-only labels and the edit button and shows the pickers, combos and
                // update/cancel buttons, so the row is edited in place without the grid's own edit
                // mode.
                editButton.Visible = false;
                lblLeaveType.Visible = false;
                lblIn.Visible = false;
                lblOut.Visible = false;
                lblRemarks.Visible = false;
                lblLateStatus.Visible = false;
                updateButton.Visible = true;
                cancelButton.Visible = true;
                ddlLeaveEdit.Visible = true;
                tpInMTS.Visible = true;
                tpOutMTS.Visible = true;
                txtRemarks.Visible = true;
                ddlLate.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip",
                                        "$.hideprogress();", true);
            }

            // Reverses the edit toggle; the values typed into the hidden controls are not cleared,
            // so they are still there if the row is edited again before rebinding.
            if (e.CommandName.Equals("CancelAtten"))
            {
                Telerik.Web.UI.GridDataItem dataItem = e.Item as Telerik.Web.UI.GridDataItem;
                ImageButton updateButton = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkUpdate");
                ImageButton cancelButton = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkCancel");
                ImageButton editButton = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkEdit");
                Label lblLeaveType = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["LT_ID"].FindControl("lblLeaveType");
                Telerik.Web.UI.RadComboBox ddlLeaveEdit = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["LT_ID"].FindControl("ddlEditLeaveType");
                Telerik.Web.UI.RadTimePicker tpInMTS = (Telerik.Web.UI.RadTimePicker)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Label lblIn = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("lblEmpTimeIn");
                Telerik.Web.UI.RadTimePicker tpOutMTS = (Telerik.Web.UI.RadTimePicker)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                Label lblOut = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("lblEmpTimeOut");
                TextBox txtRemarks = (TextBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_REMARKS"].FindControl("lblRemarks");
                Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLateStatus = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("lblLate");

                editButton.Visible = true;
                lblLeaveType.Visible = true;
                lblIn.Visible = true;
                lblOut.Visible = true;
                lblRemarks.Visible = true;

                ddlLate.Visible = false;
                updateButton.Visible = false;
                cancelButton.Visible = false;
                ddlLeaveEdit.Visible = false;
                tpInMTS.Visible = false;
                tpOutMTS.Visible = false;
                txtRemarks.Visible = false;
                lblLateStatus.Visible = true;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip",
                                             "$.hideprogress();", true);
            }

            else if (e.CommandName.Equals("UpdateAtten"))
            {
                Telerik.Web.UI.GridDataItem dataItem = e.Item as Telerik.Web.UI.GridDataItem;
                Telerik.Web.UI.RadComboBox ddlLeaveEdit = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["LT_ID"].FindControl("ddlEditLeaveType");
                Telerik.Web.UI.RadTimePicker tpInMTS = (Telerik.Web.UI.RadTimePicker)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_ARRIVAL_TIME"].FindControl("tpEmpEditTimeIn");
                Telerik.Web.UI.RadTimePicker tpOutMTS = (Telerik.Web.UI.RadTimePicker)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_ACTUAL_DEPARTURE_TIME"].FindControl("tpEmpEditTimeOut");
                TextBox txtRemarks = (TextBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("ddlEditLate");
                Label lblLateStatus = (Label)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("lblLate");
                // Each data key read here must be listed in the grid's DataKeyNames; a missing key
                // yields null from the Hashtable and ToString throws. The ASS_ID key becomes the
                // record ID that is saved.
                string periodId = ((Hashtable)((Telerik.Web.UI.GridItem)dataItem).OwnerTableView.DataKeyValues[dataItem.ItemIndex])["CLP_ID"].ToString();
                string ATS_ID = ((Hashtable)((Telerik.Web.UI.GridItem)dataItem).OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATS_ID"].ToString();
                string EMP_ID = ((Hashtable)((Telerik.Web.UI.GridItem)dataItem).OwnerTableView.DataKeyValues[dataItem.ItemIndex])["EMP_ID"].ToString();
                int ATD_ID = int.Parse(((Hashtable)((Telerik.Web.UI.GridItem)dataItem).OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ASS_ID"].ToString());
                string disasterTag = ((Hashtable)((Telerik.Web.UI.GridItem)dataItem).OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATD_DISASTER_TAG"].ToString();
                string lateInAllowed = ((Hashtable)((Telerik.Web.UI.GridItem)dataItem).OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATD_LATEIN_ALLOWED"].ToString();
                string earlyOutAllowed = ((Hashtable)((Telerik.Web.UI.GridItem)dataItem).OwnerTableView.DataKeyValues[dataItem.ItemIndex])["ATD_EARLYOUT_ALLOWED"].ToString();
                IBLAttendanceSchedule IBLSchedule;
                IBLAttendanceShift IBLShift;
                IBLAttendanceSchedule its;
                IEnvelope enelope;
                IEnvelope envelopeAttendance;
                IEnvelope generic;
                AttendanceScheduleSchema schema;
                int result;
                DataSet xdsShift;
                try
                {
                    IBLSchedule = AttendanceBLFactory.GetAttendanceSchedule();
                    IBLShift = AttendanceBLFactory.GetAttendanceShift();
                    its = AttendanceBLFactory.GetAttendanceSchedule();
                    enelope = new Envelope();
                    envelopeAttendance = new Envelope();
                    generic = new Envelope();
                    schema = new AttendanceScheduleSchema();
                    result = 0;

                    // A shift is required; without ATS_ID nothing can be computed and the user
                    // sees the "no Shift" message.
                    if (!(string.IsNullOrEmpty(ATS_ID)))
                    {
                        envelopeAttendance.SetMaster(ATS_ID);
                        // Only the first row of the returned shift table is used by every check
                        // below.
                        xdsShift = (DataSet)IBLShift.GetByID(envelopeAttendance).GetMaster();
                    }
                    else
                        throw new Exception("There is no Shift assign");


                    // The shift start time is required. The early-in window tag is 1 when arrival
                    // falls in [early-in, start), e.g. early-in 08:30, start 09:00 and arrival
                    // 08:45 gives 1. A missing picker converts to MinValue, i.e. 00:00.
                    if (xdsShift.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                    {
                        if (xdsShift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                            schema.EarlyInTag = CalcualteEarlyIn(Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_START_TIME"]), Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]), Convert.ToDateTime(tpInMTS.SelectedDate));
                    }
                    else
                        throw new Exception("Arrival time is missing in assigned shift");

                    // The shift end time is required; the tag here is 1 only when departure lies
                    // between the shift end and the early-out time, both inclusive.
                    if (xdsShift.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                    {
                        if (xdsShift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                            schema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_TIME_END"]), Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]), Convert.ToDateTime(tpOutMTS.SelectedDate));
                    }
                    else
                        throw new Exception("Departure time is missing in assigned shift");

                    // Late-in tag from the shift's late-in threshold: 1 when arrival time-of-day
                    // is at or after it. It can be replaced further down when the late combo is
                    // set.
                    if (xdsShift.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                    {
                        schema.LateInTag = CalcualteLateIn(Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_TIME_LATEIN"]), Convert.ToDateTime(tpInMTS.SelectedDate));
                    }

                    if (xdsShift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                    {
                        schema.LateOutTag = CalcualteLateOut(Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]), Convert.ToDateTime(tpOutMTS.SelectedDate));
                    }

                    // Overrides the window-based early-in tag whenever an arrival time exists: now
                    // any arrival before the shift start counts, e.g. start 09:00 and arrival
                    // 08:00 gives 1 here, where the window check with early-in 08:30 gave 0.
                    if (tpInMTS.SelectedDate.HasValue)
                    {
                        schema.EarlyInTag = CalcualteeEarlyIn(Convert.ToDateTime(tpInMTS.SelectedDate), Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_START_TIME"]));
                    }

                    // Late combo "0" forces the tag to 0. Any other value recomputes lateness
                    // against the shift start, unless the disaster tag is 1 or 3 or late-in is
                    // allowed; in that case the threshold-based value from above stays.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if (disasterTag != "1" && disasterTag != "3" && lateInAllowed != "1")
                        {
                            if (tpInMTS.SelectedDate.HasValue)
                            {
                                schema.LateInTag = CalcualteLatein(Convert.ToDateTime(tpInMTS.SelectedDate), Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_START_TIME"]));
                            }
                        }
                    }
                    else if (ddlLate.SelectedValue == "0")
                    {
                        schema.LateInTag = 0;
                    }

                    // Early-out is recomputed as "left before shift end" unless the disaster tag
                    // is 2 or 3 or early-out is allowed; otherwise the window-based value from
                    // above stays.
                    if (disasterTag != "2" && disasterTag != "3" && earlyOutAllowed != "1")
                    {
                        if (tpOutMTS.SelectedDate.HasValue)
                        {
                            schema.EarlyOutTag = CalcualteEarlyOut(Convert.ToDateTime(tpOutMTS.SelectedDate), Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_TIME_END"]));
                        }
                    }

                    // Late-out is recomputed against the shift end whenever a departure time
                    // exists, replacing the threshold-based value from above.
                    if (tpOutMTS.SelectedDate.HasValue)
                    {
                        schema.LateOutTag = CalcualteLateLateOut(Convert.ToDateTime(tpOutMTS.SelectedDate), Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }


                    if (!(string.IsNullOrEmpty(EMP_ID)))
                        schema.EmployeeID = EMP_ID;

                    // The period key is required and must parse as Int32; a non-numeric value
                    // makes Convert throw, and the catch shows that message.
                    if (!(string.IsNullOrEmpty(periodId)))
                        schema.PeriodID = Convert.ToInt32(periodId);
                    else
                        throw new Exception("Period Id is missing");

                    // A missing arrival leaves ActualArrivalTime at its default value and sets the
                    // in-miss flag, which makes CalculateWorkHours return 0.
                    if (tpInMTS.SelectedDate.HasValue)
                    {
                        schema.ActualArrivalTime = tpInMTS.SelectedDate.Value;
                        schema.InMissTag = 0;
                    }
                    else
                        schema.InMissTag = 1;

                    schema.WorkedHours = Convert.ToDecimal(0);

                    if (tpOutMTS.SelectedDate.HasValue)
                    {
                        schema.ActualDepartureTime = tpOutMTS.SelectedDate.Value;
                        schema.OutMissTag = 0;
                    }
                    else
                        schema.OutMissTag = 1;

                    schema.WorkedHours = Convert.ToDecimal(0);
                    // With either time missing, a real leave type must be picked; "0" is the
                    // "Please Select" item added first in ItemDataBound.
                    if (!tpInMTS.SelectedDate.HasValue && ddlLeaveEdit.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");
                    if (!tpOutMTS.SelectedDate.HasValue && ddlLeaveEdit.SelectedValue == "0")
                        throw new Exception("Please Select Leave Type");

                    // SelectedIndex 0 is that placeholder, so only index 1 and up stores a leave
                    // type.
                    if (ddlLeaveEdit.SelectedIndex > 0)
                        schema.LeaveTypeID = ddlLeaveEdit.SelectedValue;
                    else
                        schema.LeaveTypeID = null;

                    schema.WorkedHours = Convert.ToDecimal(CalculateWorkHours(schema.ActualArrivalTime, schema.ActualDepartureTime));
                    schema.Status = 1;

                    // This is the value that is saved: worked hours only when both times exist,
                    // otherwise 0, replacing the earlier assignments.
                    if (tpInMTS.SelectedDate.HasValue && tpOutMTS.SelectedDate.HasValue)
                        schema.WorkedHours = Convert.ToDecimal(CalculateWorkHours(schema.ActualArrivalTime, schema.ActualDepartureTime));
                    else
                        schema.WorkedHours = 0;
                    // Remarks are required for every update; all the checks from here on throw
                    // before the save call, so nothing is written when one fails.
                    if (!string.IsNullOrEmpty(txtRemarks.Text))
                        schema.Remarks = txtRemarks.Text;
                    else
                        throw new Exception("Please Enter Remarks");

                    // A full day with both times must not also carry a leave type.
                    if ((tpInMTS.SelectedDate.HasValue) && (tpOutMTS.SelectedDate.HasValue))
                    {
                        if (ddlLeaveEdit.SelectedIndex > 0)
                        {
                            throw new Exception("Please Remove Leave Type");
                        }
                    }

                    // Compares full DateTime values, so the picker date parts count as well as the
                    // times.
                    if ((tpInMTS.SelectedDate.HasValue) && (tpOutMTS.SelectedDate.HasValue))
                    {
                        if (tpOutMTS.SelectedDate.Value < tpInMTS.SelectedDate.Value)
                            throw new Exception("Time Out should be greater than Time In");


                    }

                    // Late minutes are computed only when the late combo is not "0" and arrival
                    // time-of-day is after the shift start, e.g. start 09:00 and arrival 09:25
                    // gives 25.
                    if (ddlLate.SelectedValue != "0")
                    {
                        if (tpInMTS.SelectedDate.HasValue && (tpInMTS.SelectedDate.Value.TimeOfDay > Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay))
                        {
                            schema.LateMinutes = Convert.ToDecimal(CalculateMinutes(Convert.ToDateTime(xdsShift.Tables[0].Rows[0]["ATS_START_TIME"]), schema.ActualArrivalTime));
                        }
                        else
                            schema.LateMinutes = 0;
                    }
                    else if (ddlLate.SelectedValue == "0")
                        schema.LateMinutes = 0;

                    // Records the signed-in employee as the editor and the ASS_ID data key as the
                    // record ID.
                    schema.LoginUserId = CommonMethods.UserContext.EmployeeID;
                    schema.ID = Convert.ToInt32(ATD_ID);
                    enelope.SetMaster(schema);
                    result = IBLSchedule.EditTeamManualAttendance(enelope);

                    // Only a result of 1 rebuilds the search data and shows success; any other
                    // result leaves the page without a message.
                    if (result == 1)
                    {
                        SearchAttendanceBycri();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip",
                                 "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string errorMessage1 = Utilities.GetExceptionMessage(ex.Message);
                    if (errorMessage1 != null)
                        Utilities.SetMessage(lblMessage, errorMessage1, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip",
                             "$.hideprogress();", true);
                }
            }
        }
        /// <summary>
        /// On any rebind except the first load, the search is rerun with the current pickers and
        /// list selection.
        /// </summary>
        protected void GridManualAttendance_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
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
        /// Prepares each displayed row's edit controls while they are still hidden; rows already in
        /// grid edit mode are skipped.
        /// </summary>
        protected void GridManualAttendance_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if ((e.Item is Telerik.Web.UI.GridDataItem) && !(e.Item.IsInEditMode))
            {
                string empId = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                IBLAttendanceSchedule its = AttendanceBLFactory.GetAttendanceSchedule();
                // One business call per row, so binding a page of N rows queries leave types N
                // times.
                DataSet lstLeaveType = (DataSet)its.GetLeaveTypeByEmpId(empId).GetMaster();

                if (lstLeaveType.Tables[0].Rows.Count > 0)
                {
                    // The placeholder uses value "0" at index 0, the value and index the update
                    // handler checks for "no leave type".
                    Telerik.Web.UI.RadComboBoxItem rcboDefault = new Telerik.Web.UI.RadComboBoxItem();
                    rcboDefault.Value = "0";
                    rcboDefault.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem dataItem = e.Item as Telerik.Web.UI.GridDataItem;
                    Telerik.Web.UI.RadComboBox ddlLeaveEdit = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["LT_ID"].FindControl("ddlEditLeaveType");

                    if (ddlLeaveEdit != null)
                    {
                        ddlLeaveEdit.Items.Add(rcboDefault);
                        foreach (DataRow dr in lstLeaveType.Tables[0].Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                            item.Value = dr["LT_ID"].ToString();
                            item.Text = dr["LT_DESCRIPTION"].ToString();
                            ddlLeaveEdit.Items.Add(item);
                        }

                        // Preselects the row's stored leave type by comparing the part of each
                        // item value before the first comma, e.g. an item value "5,2" matches a
                        // stored LT_ID of "5"; the placeholder is skipped.
                        string selectedLeaveType = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LT_ID"].ToString();

                        foreach (Telerik.Web.UI.RadComboBoxItem item in ddlLeaveEdit.Items)
                        {
                            if (item.Value == "0")
                                continue;

                            if (item.Value.Split(',')[0].Equals(selectedLeaveType))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // A stored late flag of "1" or "0" preselects the same value in the late combo;
                // any other value leaves the combo on its markup default.
                string lateIn = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ATD_LATE_IN"].ToString();

                if (lateIn.ToString() == "1" || lateIn.ToString() == "0")
                {
                    Telerik.Web.UI.RadComboBoxItem rcboDefault1 = new Telerik.Web.UI.RadComboBoxItem();
                    rcboDefault1.Value = "3";
                    rcboDefault1.Text = "Please Select";
                    if (lateIn.ToString() == "1")
                    {
                        Telerik.Web.UI.GridDataItem dataItem = e.Item as Telerik.Web.UI.GridDataItem;
                        Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddlLate.SelectedValue = "1";
                    }
                    else if (lateIn.ToString() == "0")
                    {
                        Telerik.Web.UI.GridDataItem dataItem = e.Item as Telerik.Web.UI.GridDataItem;
                        Telerik.Web.UI.RadComboBox ddlLate = (Telerik.Web.UI.RadComboBox)((Telerik.Web.UI.GridEditableItem)dataItem)["ATD_LATE_IN"].FindControl("ddlEditLate");
                        ddlLate.SelectedValue = "0";
                    }
                }

                // Hides the edit button on the signed-in user's own rows, so users cannot edit
                // their own attendance here.
                string employeeID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                Telerik.Web.UI.GridDataItem dataItem1 = e.Item as Telerik.Web.UI.GridDataItem;
                ImageButton editButton = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem1)["Action"].FindControl("lnkEdit");

                if (employeeID == CommonMethods.UserContext.EmployeeID)
                    editButton.Visible = false;
                else
                    editButton.Visible = true;
            }
        }


        #region Methods

        /// <summary>
        /// First-load setup: sets the master page title, shows the content column and builds menus
        /// for group 8 with the S query value. S must be present and numeric or Int32.Parse throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Secondary Contacts";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 8, Int32.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);
            // The "multiselect" class is what the registered jQuery call targets; dividerLocation
            // 0.5 splits the widget into two equal panes.
            lsbEmployee.Attributes.Add("class", "multiselect");
            ClientScriptManager cs = Page.ClientScript;
            cs.RegisterClientScriptBlock(GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);



        }
        /// <summary>
        /// Builds a " BETWEEN from AND to" SQL fragment from the Monday of this week to today,
        /// formatted for the default configured database.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string strdateCri = string.Empty;
            System.DateTime resultdatefrom = System.DateTime.Now.Date;
            System.DateTime resultdateto = System.DateTime.Now.Date;
            Microsoft.Practices.EnterpriseLibrary.Data.Database dbGlobal = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            // DayOfWeek counts Sunday as 0, so the loop steps back reminder - 1 days: Wednesday
            // (3) goes back 2 days to Monday, Monday goes back 0, and on Sunday the loop does not
            // run, so the range is Sunday to Sunday.
            int reminder = Convert.ToInt32(DateTime.Now.DayOfWeek);
            for (int j = 1; j < reminder; j++)
            {
                resultdatefrom = resultdatefrom.AddDays(-1);
            }

            strdateCri = " BETWEEN " + TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(resultdatefrom, dbGlobal) + " AND " + TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(resultdateto, dbGlobal);
            return strdateCri;
        }
        /// <summary>
        /// Returns "00:00:00" for null or empty input and the value unchanged otherwise.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _calcHour = string.Empty;

            if (_value == "")
                _calcHour = "00:00:00";
            else if (_value == null)
                _calcHour = "00:00:00";
            else
                _calcHour = _value;

            return _calcHour;
        }
        /// <summary>
        /// Returns hours and minutes packed as hours.minutes, not as a fraction: 8 h 5 min gives
        /// "8.05" and then 8.05, not 8.083. Whole days in the span are dropped because only Hours
        /// is read, so 26 h gives 2.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string _calcHour = string.Empty;
            double _return = 0;
            int Hours = 0;
            int minutes = 0;

            // Treats DateTime.MinValue, an unset arrival or departure, as missing; the string
            // match works only where the culture formats it as "01/01/0001 12:00:00 AM", as en-US
            // does.
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _return;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _return;
            }

            // Departure before arrival returns 0 instead of a negative value.
            if (_in <= _out)
            {
                TimeSpan span = _out.Subtract(_in);
                Hours = span.Hours;
                minutes = span.Minutes;

                _calcHour = Hours + "." + minutes.ToString("00");

                _return = Convert.ToDouble(_calcHour);
                return _return;
            }

            return _return;

        }
        /// <summary>
        /// Returns minutes from the shift time to arrival, e.g. 1 h 25 min gives 85; whole days are
        /// ignored and an arrival at or before the shift time gives 0.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string _calcHour = string.Empty;
            double _return = 0;
            int Hours = 0;
            int minutes = 0;
            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _return;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return _return;
            }
            if (_in > _shiftTime)
            {
                TimeSpan span = _in.Subtract(_shiftTime);
                Hours = span.Hours;
                minutes = span.Minutes;

                _calcHour = Hours + "." + minutes;

                _return = Hours * 60 + minutes;
                return _return;
            }

            return _return;

        }
        /// <summary>
        /// 1 when arrival time-of-day is at or after the early-in time and strictly before the
        /// shift start; only the times of day are compared.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// 1 only when departure time-of-day lies between the shift end and the early-out time,
        /// both inclusive; e.g. end 17:00, early-out 17:30 and departure 17:10 gives 1.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// 1 when arrival is at or after the late-in threshold, e.g. threshold 09:15 and arrival
        /// 09:15 gives 1.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// 1 when departure is at or after the late-out threshold.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Despite the parameter names, the first argument is the actual arrival and the second the
        /// shift start: 1 when arrival is strictly earlier.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// First argument is the actual arrival, second the shift start: 1 when arrival is strictly
        /// later, so arriving exactly on time gives 0.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Two-argument overload: 1 when departure is strictly before the shift end, e.g. end 17:00
        /// and departure 16:59 gives 1.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// First argument is the actual departure, second the shift end: 1 when departure is
        /// strictly after the end.
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Asks the setup layer for the calendar period matching the current date and returns its
        /// number.
        /// </summary>
        private int PopulateCalenderPeriod()
        {
            IBLCalenderPeriod its = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod();

            int periodvalue = its.GetPeriodByCurrentDate();

            return periodvalue;
        }

        /// <summary>
        /// Fetches all employees' attendance for the current week's range built by
        /// CurrentWeekAttendanceCriteria.
        /// </summary>
        private void BindAllEmployees_NeedDataSource(string _empId)
        {
            IBLAttendanceSchedule its = AttendanceBLFactory.GetAttendanceSchedule();

            string strdateCri = CurrentWeekAttendanceCriteria();

            DataSet xds = (DataSet)its.GetAllEmployeesAttendance(strdateCri).GetMaster();

            if ((xds.Tables.Count > 0))
            {
            }
        }

        /// <summary>
        /// Returns the previous working day as MM/dd/yyyy: Monday goes back 3 days and Sunday 2
        /// days to Friday, and any other day goes back 1, so Saturday also gives Friday.
        /// </summary>
        private string GetOneDayPeriviousDate()
        {
            System.DateTime resultdate = System.DateTime.Now.Date;
            if (System.DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                resultdate = resultdate.AddDays(-3);
            else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                resultdate = resultdate.AddDays(-2);
            else resultdate = resultdate.AddDays(-1);

            return resultdate.ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// Builds a "Between 'from' AND 'to'" fragment in MM/dd/yyyy. When only one picker has a
        /// date it is used for both bounds, and when neither has one the result is empty.
        /// </summary>
        private string DateCriteria()
        {
            string strdate = string.Empty;
            System.DateTime resultdatefrom;
            resultdatefrom = default(System.DateTime);
            System.DateTime resultdateto;
            resultdateto = default(System.DateTime);
            resultdatefrom = System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            resultdateto = System.Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            // An empty picker converts to DateTime.MinValue, which equals the parsed "01-01-0001",
            // so this comparison means "both dates chosen".
            if (resultdatefrom != Convert.ToDateTime("01-01-0001") && resultdateto != Convert.ToDateTime("01-01-0001"))
            {
                strdate = "Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
            }
            else
            {
                if (resultdatefrom != Convert.ToDateTime("01-01-0001"))
                {
                    strdate = "Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
                if (resultdateto != Convert.ToDateTime("01-01-0001"))
                {
                    strdate = "Between '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
            }
            return strdate;
        }

        /// <summary>
        /// Builds a team attendance filter: the team link column matching the signed-in user, plus
        /// the schedule date range with the same one-date rules as DateCriteria.
        /// </summary>
        private void TeamSearch()
        {
            System.DateTime resultdatefrom;
            resultdatefrom = default(System.DateTime);
            System.DateTime resultdateto;
            resultdateto = default(DateTime);
            resultdatefrom = System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            resultdateto = System.Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            System.Text.StringBuilder strboss = new System.Text.StringBuilder();

            if (rbFuncTeam.Checked)
                strboss.Append(" PLAC.JBT_ID_FUNC='" + CommonMethods.UserContext.EmployeeID + "' AND ");
            else if (rbAdminTeam.Checked)
                strboss.Append(" PLAC.JBT_ID_ADMIN='" + CommonMethods.UserContext.EmployeeID + "' AND ");

            if (resultdatefrom != Convert.ToDateTime("01-01-0001") && resultdateto != Convert.ToDateTime("01-01-0001"))
            {
                strboss.Append("ATD_SCHEDULE_DATE Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }
            else
            {
                if (resultdatefrom != Convert.ToDateTime("01-01-0001"))
                {
                    strboss.Append("ATD_SCHEDULE_DATE Between '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
                if (resultdateto != Convert.ToDateTime("01-01-0001"))
                {
                    strboss.Append("ATD_SCHEDULE_DATE Between '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + System.Convert.ToDateTime(rdpToDateSearch.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
            }

            IBLAttendanceSchedule its = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet xds = new DataSet();
            // Length > 5 means at least one clause was added; removing 4 characters at Length - 5
            // drops the trailing " AND" but keeps a space.
            if (strboss.Length > 5)
            {
                strboss = strboss.Remove(strboss.Length - 5, 4);
                xds = (DataSet)its.GetTeamAttendaceByCri(strboss.ToString()).GetMaster();
            }
        }

        private void MyAttendanceSeach()
        {
        }




        /// <summary>
        /// Selects the employee named by the "id" query value, when there is one.
        /// </summary>
        private void PopulateForm()
        {
            if (Request.QueryString["id"] != null)
            {
                SelectEmployee();
            }
        }

        /// <summary>
        /// Fills the list with the user's functional team and appends one extra row for the team
        /// boss taken from the first row of GetTeamBoss.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee _BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope enelope = new Envelope();
            enelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet xds = (DataSet)_BL.GetSelectFunctionalToTeam(enelope).GetMaster();

            DataSet xds1 = (DataSet)_BL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (xds1.Tables[0].Rows.Count > 0)
            {

                // The new row takes the team table's schema, so that table must have the
                // PL_PERIOD, EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME and EMPFULLNAME
                // columns; the boss's EMP_FULLNAME is copied into EMPFULLNAME.
                DataRow dr = xds.Tables[0].NewRow();
                dr["PL_PERIOD"] = xds1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = xds1.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = xds1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = xds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = xds1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = xds1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                xds.Tables[0].Rows.Add(dr);

            }
            lsbEmployee.DataSource = xds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Binds the list to the single employee from the "id" query value and selects it.
        /// </summary>
        private void SelectEmployee()
        {
            IBLAttendanceSchedule its = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope enelope = new Envelope();
            enelope.SetMaster(Request.QueryString["id"].ToString());
            DataSet xds = (DataSet)its.GetEmployee(enelope).GetMaster();

            // With no matching employee the data source is left unchanged, so the bind below keeps
            // whatever source the list already had.
            if (xds.Tables[0].Rows.Count > 0)
            {
                lsbEmployee.DataSource = xds.Tables[0];
                lsbEmployee.DataTextField = "EMPFULLNAME";
                lsbEmployee.DataValueField = "EMP_ID";
            }

            lsbEmployee.DataBind();
            // Needs at least one item; with an empty list this throws ArgumentOutOfRangeException,
            // which the caller's catch reports.
            lsbEmployee.Items[0].Selected = true;

        }


        /// <summary>
        /// Same as the functional-team loader but for the administrative team, again adding the
        /// boss row from GetTeamBoss.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee _BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope enelope = new Envelope();
            enelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet xds = (DataSet)_BL.GetSelectAdminstrativeToTeam(enelope).GetMaster();

            DataSet xds1 = (DataSet)_BL.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (xds1.Tables[0].Rows.Count > 0)
            {

                DataRow dr = xds.Tables[0].NewRow();
                dr["PL_PERIOD"] = xds1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = xds1.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = xds1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = xds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = xds1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                dr["EMPFULLNAME"] = xds1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                xds.Tables[0].Rows.Add(dr);

            }
            lsbEmployee.DataSource = xds.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }


        /// <summary>
        /// Clears existing items first, then binds every employee; this source names its text
        /// column EMP_FULLNAME, not EMPFULLNAME as the team lists do.
        /// </summary>
        private void GetAllEmployee()
        {
            lsbEmployee.Items.Clear();
            IBLEmployee _BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();

            DataSet ds = (DataSet)_BL.GetEmployeeFullNameForWorkFlow().GetMaster();

            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }
        /// <summary>
        /// Loads attendance for the selected employees and the picker range, adds a readable Status
        /// column, and shows the export bar when rows come back.
        /// </summary>
        private void SearchAttendanceBycri()
        {
            IBLAttendanceSchedule its = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope enelope = new Envelope();
            DataSet xds = new DataSet();
            ArrayList _crilist = new ArrayList();

            System.DateTime resultdatefrom;
            resultdatefrom = default(DateTime);
            System.DateTime resultdateto;
            resultdateto = default(DateTime);
            resultdatefrom = System.Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            resultdateto = System.Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            string idlist = string.Empty;

            System.Text.StringBuilder strids = new System.Text.StringBuilder();
            System.Text.StringBuilder stremp = new System.Text.StringBuilder();

            ListItemCollection lc = lsbEmployee.Items;
            foreach (ListItem li in lc)
            {
                if (li.Selected)
                {
                    strids.Append("'" + li.Value + "',");
                }
            }

            // Quoted IDs form "EMP.EMP_ID In('a','b') AND ", then the trim below leaves a trailing
            // space; with no selection the filter passed on is empty.
            if (strids.ToString().EndsWith(","))
            {
                strids = strids.Remove(strids.Length - 1, 1);
                stremp.Append("EMP.EMP_ID In(" + strids.ToString() + ") AND ");
            }

            if (stremp.Length > 0)
            {
                stremp = stremp.Remove(stremp.Length - 5, 4);
            }

            // Empty pickers reach the business call as DateTime.MinValue, since Convert maps a
            // null picker value to it.
            xds = (DataSet)its.SelectAttendancebyCri(stremp.ToString(), resultdatefrom, resultdateto).GetMaster();

            if (xds.Tables[0].Rows.Count > 0)
            {
                if (xds.Tables[0].Rows.Count > 0)
                {
                    // Adds a text Status column filled from ATD_STATUS: "0" becomes Scheduled, "1"
                    // becomes Imported, and any other value stays empty.
                    xds.Tables[0].Columns.Add("Status");
                    foreach (DataRow dr in xds.Tables[0].Rows)
                    {
                        string status = dr["ATD_STATUS"].ToString();
                        if (status != null)
                        {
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
                }

                divExport.Visible = true;
            }
            else
            {
                // Sets the label text directly, so the error and success images keep whatever
                // visibility they had before.
                lblMessage.Text = "There is no Attendance.";
            }
        }
        /// <summary>
        /// Routes the search by radio button: own, team, or both when neither of those is checked.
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
        /// Hides both status images and writes an empty message through SetMessage.
        /// </summary>
        private void ClearForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Re-applies UXUtilities.Refresh to all six link buttons and rebuilds the menus. M and S
        /// must be numeric in the query string, or Int32.Parse throws, inside whichever catch is
        /// calling this.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnBack, btnSearch, btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport });

            UXUtilities.ShowMenus(this.Master, Int32.Parse(this.Request.QueryString["M"]), Int32.Parse(this.Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, Int32.Parse(this.Request.QueryString["M"]));
        }


        /// <summary>
        /// True when the general-admin-group query returns any row for the employee.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup its = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployeeGroup();
            IEnvelope enelope = new Envelope();
            enelope.SetMaster(EMP_ID);
            DataSet xds = (DataSet)its.CheckEmpIsGeneralAdminGroup(enelope).GetMaster();

            if (xds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when the employee has at least one administrative team member.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee _BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope enelope = new Envelope();
            enelope.SetMaster(EMP_ID);
            DataSet xds = (DataSet)_BL.GetSelectAdminstrativeToTeam(enelope).GetMaster();

            if (xds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when the employee has at least one functional team member.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee _BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope enelope = new Envelope();
            enelope.SetMaster(EMP_ID);
            DataSet xds = (DataSet)_BL.GetSelectFunctionalToTeam(enelope).GetMaster();

            if (xds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The all-employees option stays in its markup default state unless the user is in the
        /// general admin group, in which case it is shown and the list is filled with every
        /// employee.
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
